/*
 * Names one key and reads whether it is held, went down this frame or came up this frame.
 */
using UnityEngine;

[System.Serializable]
public class Keybind
{
    public string name;
    public KeyCode Key;

    public bool held => Input.GetKey(Key);
    public bool pressed => Input.GetKeyDown(Key);
    public bool released => Input.GetKeyUp(Key);

    public Keybind(string bindName, KeyCode key)
    {
        name = bindName;
        Key = key;
    }
}
