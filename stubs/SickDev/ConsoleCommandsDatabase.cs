// Stand-in for the third-party SickDev DevConsole's command database: RegisterCommand accepts a command; there is
// no console here to run it. Not the game.
public static class ConsoleCommandsDatabase
{
    public static void RegisterCommand(string name, string signature, string description, System.Action method) { }
}
