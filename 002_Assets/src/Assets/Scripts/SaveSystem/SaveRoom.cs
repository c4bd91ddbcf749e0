/*
 * Trigger volume that registers itself with the SaveHandler while the Player-tagged collider is
 * inside, permitting saves when save rooms are in use.
 */
using UnityEngine;

public class SaveRoom : MonoBehaviour {
	public Collider collision;

	private SaveHandler saveHandler {get => FindObjectOfType<SaveHandler>();}

	// Use this for initialization
	void Start () {
	
	}

	public void OnEnable(){
	}

	public void OnDisable(){

	}

	void OnTriggerEnter(Collider other){
		if (other.CompareTag("Player")) EnableSaves();
	}

	void OnTriggerExit(Collider other){
		if (other.CompareTag("Player")) DisableSaves();
	}

	public void EnableSaves () { saveHandler.EnableSaveRoom(this); }
	public void DisableSaves () { saveHandler.DisableSaveRoom(this); }
}
