/*
 * Five button handlers, each opening one fixed web page in the system's default browser through
 * Application.OpenURL.
 */
using UnityEngine;

public class patreon : MonoBehaviour {
    public void Patreon()
    {
        Application.OpenURL("https://patreon.com/examplestudio");
    }
    public void Website()
    {
        Application.OpenURL("https://studio.example");
    }
    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }
    public void Steam()
    {
        Application.OpenURL("https://store.steampowered.com/app/000000/");
    }
    public void discord()
    {
        Application.OpenURL("https://discordapp.com/invite/EXAMPLE");
    }
}
