/*
 * The base for save components: subclasses serialize and deserialize at a path and rebuild
 * components from two integer ids.
 */
using UnityEngine;

public abstract class AbstractSaveHandler : MonoBehaviour
{
    protected abstract string DebugCallsign { get; }

    public abstract void Serialize(string fp);

    public abstract void Deserialize(string fp);

    protected abstract void DeserializeMetaInfo(string str);

    public abstract bool InstantiateFromID(int pid, int iid, out SaveSystemComponent sc);
}
