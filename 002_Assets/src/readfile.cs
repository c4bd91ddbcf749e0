/*
 * Reads a text file and fires every trigger's event once when the text contains the search word; a
 * missing file does nothing.
 */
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
    
    //the path may hold "username", the player's own user name
    public void readafile()
    {
        username = System.Environment.UserName;
        // Every "username" substring in path is replaced before the file name is joined on.
        string file = System.IO.Path.Combine(path.Replace("username", username), filename);
        if (!System.IO.File.Exists(file))
            return;
        theWholeFileAsOneLongString = System.IO.File.ReadAllText(file);
        if (theWholeFileAsOneLongString.Contains(wordtosearchfor))
            foreach (Trigger t in Triggers)
                t.assign.Invoke();
    }
}
