using UnityEngine;

public class SaveRoom : MonoBehaviour {
	public Collider collision;

	private SaveHandler saveHandler {get => null;}

	// Use this for initialization
	void Start () {
	
	}

	public void OnEnable(){
	}

	public void OnDisable(){

	}

	public void EnableSaves () {}
	public void DisableSaves () {}
}
