/*
 * Keeps one shared list of named key binds with their default keys, and two keyboard axes. Callers
 * look entries up by name; UIConversationPanel fetches Interact this way.
 */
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
        new Keybind("Jump", KeyCode.Space),
        new Keybind("Sprint", KeyCode.LeftShift),
        new Keybind("Crouch", KeyCode.LeftControl),
        new Keybind("Interact", KeyCode.E),
        new Keybind("Inventory", KeyCode.Tab),
        new Keybind("Rotate Left", KeyCode.Z),
        new Keybind("Rotate Right", KeyCode.X),
        new Keybind("Slot 1", KeyCode.Alpha1),
        new Keybind("Slot 2", KeyCode.Alpha2),
        new Keybind("Slot 3", KeyCode.Alpha3),
        new Keybind("Aug Wheel", KeyCode.Q),
        new Keybind("Aug Slot 1", KeyCode.F1),
        new Keybind("Aug Slot 2", KeyCode.F2),
        new Keybind("Aug Slot 3", KeyCode.F3),
    };

    public List<Axisbind> axes = new List<Axisbind>
    {
        new Axisbind { axis = "Vertical", positive = KeyCode.W, negative = KeyCode.S },
        new Axisbind { axis = "Horizontal", positive = KeyCode.D, negative = KeyCode.A },
    };

    public Axisbind loadNamedAxis(string axisName)
    {
        // Returns null when no axis has that name, since List.Find gives the default value for a
        // reference type.
        return axes.Find(a => a.axis == axisName);
    }

    //returns the bind saved under that name, an unbound one if there is none
    public Keybind loadNamedBind(string bindName)
    {
        // Find returns the first match, so if a name appears twice the earlier entry wins.
        Keybind bind = binds.Find(b => b.name == bindName);
        if (bind == null)
        {
            // The new KeyCode.None bind is stored in the list, so later lookups of the same name
            // return this same object and see any key later assigned to it.
            bind = new Keybind(bindName, KeyCode.None);
            binds.Add(bind);
        }
        return bind;
    }
}
