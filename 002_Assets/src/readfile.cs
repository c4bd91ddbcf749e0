using UnityEngine;
using UnityEngine.Events;

public class readfile : MonoBehaviour
{
    public string path;
    public string filename;
    public string wordtosearchfor;
    string username;
    string theWholeFileAsOneLongString;

    [System.Serializable]public struct Trigger {
        public string note;
        public UnityEngine.Events.UnityEvent assign;
    }

    public Trigger[] Triggers;
    
    public void readafile()
    {
    }
}
