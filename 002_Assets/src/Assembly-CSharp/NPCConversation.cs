using UnityEngine;
using VIDE_Data;
using UnityEngine.Events;

[ExecuteInEditMode]
public class NPCConversation : MonoBehaviour {

	//We will add custom comments in the timeline when writing this dialogue (edit global dialogue->custom comment "Example")
	//This <Serializable> struct will allow us to:
	//+ jump to a different node
	//+ set this node to only play once
	//+ OR toggle a different node (from player->NPC)
	[System.Serializable]
	public struct VIDE_Comment_Overrides {
		public string note;		//this is just to give it a name / note in the inspector; not actually used
		public int nodeNumber;
		public int commentNumber;
		public bool boolToSet;
	}

	//This will compare the set of vide comments and see if the global dialogue said to change it
	public VIDE_Comment_Overrides[] questOverrides;
	public QuestLog.questLogItem[] questLogItems;

	[System.Serializable]
	public struct bark {
		[TextArea]
		public string Text;
		[Tooltip("lines will change based on the above 'currentSituation' value selected")]
		public int situation;
		[HideInInspector] public bool played;
		[Tooltip("How long the line will appear on screen. If left at 0, display tome will be auto-calculated")]
		public float displayTime;
		[Tooltip("these will only show up once and in succession")]
		public bool playOnce;
	}


	[Tooltip("Determines which set of barks is played")]
	public int currentSituation;
	public bark[] randomBarks;
	 int currentBark = 0;
	public EnemyController EC;
	public GameObject[] CustomCameras;
	bool started;


	public VIDE_Assign assign;
	public string NPCName;
	public MarkovTest markovGenerator;
	public TextAsset markovContent;
	bool generateMarkovContent;

	private UIConversationPanel panel {
        get
        {
			// panel and questLog search the scene with FindObjectOfType on every access, and
			// either may be null.
			return FindObjectOfType<UIConversationPanel>();
        }
    }
	private QuestLog questLog {
        get
        {
			return FindObjectOfType<QuestLog>();
        }
    }
	private Transform playerTransform {
        get
        {
			return PlayerController.instance.transform;
        }
    }

	// Use this for initialization
	void Start() {
		// ExecuteInEditMode also runs Start in the editor. This guard keeps onStart and its writes
		// to VD data to play mode.
		if (Application.isPlaying)
			onStart();
	}

	public void onStart() {

		if (generateMarkovContent)
			walldoor2.markovMenu = true;
		started = true;
		VD.NPCInfo defaultNPC = VD.assignedDefaultNPC;
		string markovNPCname = defaultNPC.nickname;

		if (markovGenerator != null)
			markovContent = Resources.Load<TextAsset>("MarkovContent/" + markovGenerator.name);

		// When NPCName contains the default NPC's nickname and Markov text was loaded, both names
		// become NPCName and the first comment is replaced with the loaded text.
		if (NPCName.Contains(markovNPCname) && markovContent != null) {
			Debug.Log("Markov markov markov mar");

			VD.NodeData nodeData = VD.nodeData;

			nodeData.commentIndex = 0;

			defaultNPC.name = NPCName;
			//Add the resources needed
			defaultNPC.nickname = NPCName;
			defaultNPC.comments[0] = markovContent.text;
			nodeData.nodes.Location = defaultNPC.comments;
		}
	}

	public void StartConversation()
    {
		VIDE_Assign assigned = assign;
        
		// The escorted NPC itself uses index 0. An NPC without an EnemyController uses 4 while
		// anyone is escorted. Every other case uses currentSituation.
		if(EC != null && PlayerController.instance.escortingNPC == EC)
        {
			assigned.assignedIndex = 0;
		}
		else if (PlayerController.instance.escortingNPC != null && EC == null)
			assigned.assignedIndex = 4;
		else
			assigned.assignedIndex = currentSituation;
		// The index has to be assigned before convoInit and BeginDialogue so the dialogue starts
		// from the chosen set.
		VD.Assign(assigned);
		convoInit();
        //Start the conversation
        if (EC)
        {
            ECconvo();
        }
        VD.BeginDialogue(assign);
        panel.startConversation(this);
    }

	private void ECconvo(bool bark = false) {
		if (EC && PlayerController.instance.escortingNPC != EC) {
			if (!PlayerController.instance.talkedBefore.Contains(EC)) {

				EC.RotateToPlayerStart();
				// Any sign of hostility switches to the anger lines: running, attacked, angered,
				// or the squad in Angered or AngerZone. A bark uses insult lines instead.
				if(EC.getRunning() || EC.attacked || EC.becameAngered || EC.squadController.squaddies[EC.squadNumber].State == SquadStates.Angered || EC.squadController.squaddies[EC.squadNumber].State == SquadStates.AngerZone)
                {
                        if(bark)
                            EC.insultConvo();
                        else
						    EC.angerConvo();
				} else {
					if (bark)
						currentSituation = Random.Range(0, 5);
					EC.normalConvo();
				}
			}
		} else if(EC && PlayerController.instance.escortingNPC == EC) {
			EC.stayConvo();
		}
		if (EC && EC.notDefault)
			EC.newConversationStart();
	}

	public void setSituation(int situation)
    {
		currentSituation = situation;
    }

    private void convoInit() {
		// Every conversation starts at node 3. All custom cameras are switched off so an earlier
		// override does not stay visible.
		VD.SetNode(3);
		foreach(UnityEngine.GameObject g in CustomCameras)
        {
			g.SetActive(false);
        }
	}

	public void VIDE_Override(int nodenumber) {
		VD.OverrideActionNode(new VD.Action(nodenumber));
	}

	public void SetQuestLog(int questLogEntry) {
		if (questLog != null)
        {
			questLog.addObjective(questLogItems[questLogEntry], gameObject, questLogEntry);
		}
	}
	public void RemoveQuestLog(int questLogEntry) {
		if (questLog != null) {
			questLog.removedObjective(questLogItems[questLogEntry]);
		}
	}
	/// <summary>
	/// A one-argument call binds to the overload above, because C# prefers the candidate with no
	/// omitted optional parameters. This one runs only with an explicit bool.
	/// </summary>
	public void SetQuestLog(int questLogEntry, bool fromAdapter = false) {
		if (questLog != null) {
			questLog.addObjective(questLogItems[questLogEntry], gameObject, questLogEntry, fromAdapter);
		}
	}
	public void RemoveQuestLog(int questLogEntry, bool fromAdapter = false) {
		if (questLog != null) {
			questLog.removedObjective(questLogItems[questLogEntry]);
		}
	}

	public void VIDE_Comment_Override(int overrideNumber) {
		VD.SetNode(questOverrides[overrideNumber].nodeNumber, questOverrides[overrideNumber].commentNumber);
	}

	//this is used by the global dialogue; there's probably a better way of doing it.
	public void jumpcomment(int commentvalue) {
		VD.OverrideCommentNode(new VD.Comment(commentvalue));
	}

	public void pissed() {
		if (NPCName.ToLower().Contains("kyle") || NPCName.ToLower().Contains("heather"))
			VD.OverrideCommentNode(new VD.Comment(2));
	}

	/// <summary>
	/// Override/Activate a custom camera in Timeline (Comments, _cam X). Call before conversation starts/at beginning of conversation.
	/// First element in CustomCameras array is used/overridden by first _cam found or specified.
	///	ex. give NPC an array of cameras (size of 4), first NPC conversation script with "_cam 4" will activate cameras[3]
	/// </summary>
	public void setCustomCamera(int cameraNumber) {
		// Camera number n becomes comment n + 2. endCustomCamera subtracts the same 2 from
		// VD.CameraOverride to index CustomCameras, so 1 becomes 3 and then slot 1.
		VD.OverrideCommentNode(new VD.Comment(cameraNumber + 2));
    }

	public void endCustomCamera(){
		CustomCameras[VD.CameraOverride - 2].SetActive(false);
	}
}
