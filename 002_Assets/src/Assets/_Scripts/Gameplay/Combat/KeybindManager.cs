using System.Collections.Generic;
using UnityEngine;

public class KeybindManager
{
    public static KeybindManager instance = new KeybindManager();

    public List<Keybind> binds = new List<Keybind>
    {
        new Keybind("Fire1", KeyCode.Mouse0),
        new Keybind("Fire2", KeyCode.Mouse1),
        new Keybind("Reload", KeyCode.R),
        new Keybind("Fire Switch", KeyCode.B),
        new Keybind("Cancel", KeyCode.Escape),
    };

    //returns the bind saved under that name, an unbound one if there is none
    public Keybind loadNamedBind(string bindName)
    {
        Keybind bind = binds.Find(b => b.name == bindName);
        if (bind == null)
        {
            bind = new Keybind(bindName, KeyCode.None);
            binds.Add(bind);
        }
        return bind;
    }
}
