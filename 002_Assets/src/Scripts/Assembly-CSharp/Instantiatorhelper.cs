/// <summary>
/// clones prefab assets, whose scene is invalid; scene objects come back unchanged.
/// </summary>
public class Instantiatorhelper : UnityEngine.MonoBehaviour
{
	public static UnityEngine.GameObject checkIfPrefab(UnityEngine.GameObject go)
	{
		return go.scene.IsValid() ? go : Instantiate(go);
	}
}
