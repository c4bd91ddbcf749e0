// Stand-in for Unity's ProBuilder mesh component (UnityEngine.ProBuilder): keeps nothing but its place; nothing
// is built or drawn. Not the game.
namespace UnityEngine.ProBuilder
{
    public sealed class ProBuilderMesh : MonoBehaviour
    {
        public void ToMesh() { }
        public void Refresh() { }
    }
}
