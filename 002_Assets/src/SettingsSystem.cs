/// <summary>
/// A serializable plain class, not a component, that holds one useScaledTime flag.
/// </summary>
[System.Serializable]
public class SettingsSystem
{
    public bool useScaledTime;
}
