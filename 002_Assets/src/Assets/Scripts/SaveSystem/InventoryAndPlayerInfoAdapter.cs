public class InventoryAndPlayerInfoAdapter : AbstractSaveAdapter
{
}
