/*
 * Marks a trigger zone owned by one or more squads and escalates those squads while the player is
 * inside it. When the player enters, their CharacterController is recorded. Each listed squad is
 * then put into the anger-zone state, or into the angered state once the zone itself is angered,
 * and the zone is registered with the shared trespass controller. Leaving, die or disabling drops
 * recorded colliders, and the zone unregisters once none remain. becomeAngered lets outside code
 * flip the zone to angered, so later entries go straight to the angered state.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCBadAreaDetect : MonoBehaviour {
	/// <summary>
	/// Squad numbers passed to the squad controller; a number listed twice is signalled twice on
	/// each entry.
	/// </summary>
	public int[] squadsInzone;
	public bool angered;
	
    private squadAIController squadController;
    private bool playerEntered;
    private TrespassControl tressControl;
    private List<Collider> collisions;
	
	// Start is called before the first frame update
	void Start() {
		onStart();
	}

	/// <summary>
	/// The collider list and both controllers set here are used by every trigger and exit path
	/// below.
	/// </summary>
	private void onStart() {
		playerEntered = false;
		squadController = GameController.instance.squadController;
		collisions = new List<Collider>();
		tressControl = GameController.instance.tressControl;
	}

    private void OnTriggerEnter(Collider collision) {
        if (PlayerController.instance != null && collision.gameObject == PlayerController.instance.gameObject) {
            triggerEnterMethod();
        }
    }

    private void triggerEnterMethod() {
        // The list keeps at most one entry per collider, so repeated enters don't need a matching
        // number of exits.
        if (PlayerController.instance != null && !collisions.Contains(PlayerController.instance.CC)) {
            collisions.Add(PlayerController.instance.CC);
        }
        playerEntered = true;
        if (!angered) {
            foreach (int squad in squadsInzone) {
                squadController.becomeAngerZone(squad);
            }
        } else {
            foreach (int squad in squadsInzone) {
                squadController.becomeAngered(squad);
            }
        }
        tressControl.add(this);
    }

    /// <summary>
    /// With force set, the list is emptied outright so the zone always unregisters; otherwise only
    /// the given collider is removed, and the zone stays registered while any other entry remains.
    /// </summary>
    private void triggerExitMethod(Collider collision, bool force = false) {
        if (force)
            collisions.Clear();

        else if (collisions.Contains(collision))
            collisions.Remove(collision);

        if (collisions.Count == 0) {
            playerEntered = false;
            tressControl.remove(this);
        }
    }

    private void OnTriggerExit(Collider collision) {
        if (collision == PlayerController.instance.CC)
            triggerExitMethod(collision);
    }

    /// <summary>
    /// Only acts when the given squad is listed here; the other listed squads are angered at once
    /// only if the player is currently inside.
    /// </summary>
    public void becomeAngered(int squad) {
        foreach (int x in squadsInzone) {
            if (x == squad) {
                if (playerEntered) {
                    foreach (int squadNumber in squadsInzone) {
                        squadController.becomeAngered(squadNumber);
                    }
                }
                angered = true;
            }
        }
    }

    public void die() {
        foreach (Collider coll in collisions.ToArray()) {
            triggerExitMethod(coll);
        }
    }

    private void OnDisable() {
        triggerExitMethod(PlayerController.instance.CC, true);
    }
}
