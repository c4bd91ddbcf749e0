// Stand-in for the third-party SickDev DevConsole's command database: registered commands by name, run by nothing
// here but the host. Not the game.
using System.Collections.Generic;

public static class ConsoleCommandsDatabase
{
    public static Dictionary<string, System.Action> commands = new Dictionary<string, System.Action>();

    public static void RegisterCommand(string name, string signature, string description, System.Action method)
    {
        commands[name] = method;
    }
}
