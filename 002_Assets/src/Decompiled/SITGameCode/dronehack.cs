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

	private PlayerMovement playerMovement => null;

	private void Start()
	{
	}

	public void teleportplayer(GameObject teleportto)
	{
	}

	public void submitconsolecommand()
	{
	}

	private void Update()
	{
	}
}
