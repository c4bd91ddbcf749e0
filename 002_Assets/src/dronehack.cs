/*
 * Developer console. The back-quote key shows or hides an input field in the editor, or in builds
 * with the flag or cheats on, and submitted text is matched against three commands. "teleport
 * <name>" moves the player to a GameObject found by name, "debug" toggles debugmode, and
 * "blocksaves" blocks saving on this scene through the SaveHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class dronehack : MonoBehaviour
{
	public CameraPivot pivot;

	public int skipframe;

	public questmanagerTUTORIAL tut;

	public InputField console;

	public Text listofcommands;

	public bool consolecommandenabledinbuild;

	public bool blocksaves;

	public bool debugmode;

	private PlayerMovement playerMovement => PlayerMovement.INSTANCE;

	private void Start()
	{
		debugmode = PeriTools.IsGameInDebugMode();
		// |= keeps an inspector value of true even when cheats are off.
		consolecommandenabledinbuild |= PeriTools.AreCheatsEnabled();
		listofcommands.text = "teleport <object>\ndebug\nblocksaves";
		console.gameObject.SetActive(false);
	}

	public void teleportplayer(GameObject teleportto)
	{
		if (teleportto != null)
			playerMovement.TeleportPlayer(teleportto.transform.position);
	}

	public void submitconsolecommand()
	{
		string command = console.text;
		if (command.StartsWith("teleport "))
		{
			// Substring(9) drops the nine characters of "teleport ". An unknown name finds null,
			// and teleportplayer then does nothing.
			teleportplayer(GameObject.Find(command.Substring(9)));
		}
		else if (command == "debug")
		{
			debugmode = !debugmode;
		}
		else if (command == "blocksaves")
		{
			blocksaves = true;
			FindObjectOfType<SaveHandler>().blockSavesOnThisScene = true;
		}
		// The field is cleared after any input, whether it was a known command or not.
		console.text = "";
	}

	private void Update()
	{
		if ((Application.isEditor || consolecommandenabledinbuild) && Input.GetKeyDown(KeyCode.BackQuote))
		{
			console.gameObject.SetActive(!console.gameObject.activeSelf);
		}
	}
}
