/*
 * Switches between the skin variants in playModelList, picked by the 1-based MarieVersion, and
 * hands this object's renderer lists to the scene's CameraPivot, RainFollow and light-control
 * arrays so those systems hide or show the right parts. setMarie switches off the last two first-
 * and third-person models of the first three entries, switches on those of the current version,
 * and then pushes the lists again. nextMarie steps the version and is registered as a console
 * command. setFirstThirdPerson leaves only one perspective's renderers enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class playerSkins : MonoBehaviour
{
    //Consolidates the inspector view placement of all the Renderers of a model into one place
    [System.Serializable]
    public struct playerModels
    {
        public string name;
        /// <summary>
        /// In each model array, only the last two objects are switched on and off by setMarie, so
        /// every array needs at least two.
        /// </summary>
        public GameObject[] firstPersonModels;
        public GameObject[] thirdPersonModels;
        public Renderer[] firstPersonRenderers;
        public Renderer[] thirdPersonRenderers;
        public ItemInfo.rendererMaterials[] rendererMaterials;
    }

    /// <summary>
    /// 1-based, and every lookup uses MarieVersion - 1 as the index.
    /// </summary>
    public int MarieVersion = 1;

    [HideInInspector]
    public int switchVersion = 1;

    List<Transform> playerPrefabs;
    bool started;

    public playerModels[] playModelList;
    public MeshRenderer[] augSelectEyes;

    public Renderer[] cameraPivotArmParts;
    public Renderer[] cameraPivotOnlyTPParts;
    public Renderer[] cameraPivotHideElements;
    public Renderer[] cameraPivotRotationHideparts;
    public GameObject[] cameraPivotCoatParts;
    public Renderer cameraPivotFullCoat;

    public Collider[] lightControllerPlayerColliders;
    public MeshRenderer[] lightControllerMarieFace;

    public Transform lightControllerPlayerMesh;

    public Renderer[] rainFollowCoatParts; //coat parts that should be moved into first person

    void Start()
    {
        onStart();
    }

    public void onStart()
    {
        setMeshes();

        ConsoleCommandsDatabase.RegisterCommand("marieNext", "", "Toggle through the playable Marie skin forms.", nextMarie);
    }

    public void setMarie()
    {
        //turn off any already active skins
        for (int i = 0; i < 3; i++)
        {
            // Only entries 0 to 2 are cleared here, so playModelList needs at least three entries.
            playModelList[i].thirdPersonModels[playModelList[i].thirdPersonModels.Length - 1].SetActive(false);
            playModelList[i].thirdPersonModels[playModelList[i].thirdPersonModels.Length - 2].SetActive(false);
            playModelList[i].firstPersonModels[playModelList[i].firstPersonModels.Length - 1].SetActive(false);
            playModelList[i].firstPersonModels[playModelList[i].firstPersonModels.Length - 2].SetActive(false);
        }

        playModelList[MarieVersion - 1].thirdPersonModels[playModelList[MarieVersion - 1].thirdPersonModels.Length - 2].SetActive(true);
        playModelList[MarieVersion - 1].thirdPersonModels[playModelList[MarieVersion - 1].thirdPersonModels.Length - 1].SetActive(true);
        playModelList[MarieVersion - 1].firstPersonModels[playModelList[MarieVersion - 1].firstPersonModels.Length - 2].SetActive(true);
        playModelList[MarieVersion - 1].firstPersonModels[playModelList[MarieVersion - 1].firstPersonModels.Length - 1].SetActive(true);
        
        if (subcutaneous.instance)
        {
            subcutaneous.instance.setFiringLayer();
        }

        setMeshes();
    }

    private void setMeshes()
    {
        setGlobalMeshes();
    }

    private void setGlobalMeshes()
    {
        // Requires a CameraPivot in the scene, and the arrays below are written straight onto it.
        CameraPivot camPivot = FindObjectOfType<CameraPivot>();

        camPivot.arms = cameraPivotArmParts;

        camPivot.characterparts = cameraPivotOnlyTPParts;
        camPivot.hideElements = cameraPivotHideElements;

        camPivot.rotationhideparts = cameraPivotRotationHideparts;

        // The same arm array fills both arms and cpMarieSpecificArms, and cameraPivotHideElements
        // also fills rotatehideparts.
        camPivot.cpMarieSpecificArms = cameraPivotArmParts;
        camPivot.cpMarieSpecificCoat = cameraPivotCoatParts;

        camPivot.rotatehideparts = cameraPivotHideElements;

        CameraPivot.coat = cameraPivotFullCoat;


        // The list is rebuilt each call, so repeated calls do not stack duplicate coat parts.
        FindObjectOfType<RainFollow>().coatParts = new List<Renderer>();
        foreach(Renderer r in rainFollowCoatParts)
        {
            FindObjectOfType<RainFollow>().coatParts.Add(r);
        }

        GameObject[] playerColliders = GameObject.FindGameObjectsWithTag("PlayerCollider");
        lightControllerPlayerColliders = new Collider[playerColliders.Length];
        for (int i = 0; i < playerColliders.Length; i++)
        {
            // Copied in reverse of the order the tag search returns. With three colliders, slot 0
            // gets the third one found.
            lightControllerPlayerColliders[i] = playerColliders[playerColliders.Length - 1 - i].GetComponent<Collider>();
        }

        lightControllerMarieFace = new MeshRenderer[augSelectEyes.Length];
        for (int i = 0; i < augSelectEyes.Length; i++)
        {
            lightControllerMarieFace[i] = augSelectEyes[i];
        }

    }

    public void setFirstThirdPerson(bool firstPerson)
    {
        // Both perspectives of the current version and of entry 0 are cleared before one set is
        // enabled, so entry 0 stays hidden while another version is active.
        foreach(Renderer r in playModelList[MarieVersion - 1].firstPersonRenderers)
        {
            r.enabled = false;
        }
        foreach(Renderer r in playModelList[MarieVersion - 1].thirdPersonRenderers)
        {
            r.enabled = false;
        }
        foreach(Renderer r in playModelList[0].thirdPersonRenderers)
        {
            r.enabled = false;
        }
        foreach(Renderer r in playModelList[0].firstPersonRenderers)
        {
            r.enabled = false;
        }

        foreach (Renderer r in (firstPerson ? playModelList[MarieVersion - 1].firstPersonRenderers : playModelList[MarieVersion - 1].thirdPersonRenderers))
        {
            r.enabled = true;
        }

        GetComponent<ItemInfo>().setStatus();
    }

    public void SetFirstPersonFoV(double calculatedFPVFoV, float obstacleDistance)
    {
        foreach (Shoot s in FindObjectsOfType<Shoot>())
        {
            // The focus distance moves 12.5% toward obstacleDistance per call, from the stored
            // lerpDist. For example, 10 toward 2 gives 9.
            s.depthOfField.focusDistance.value = Mathf.Lerp(s.lerpDist, obstacleDistance, 0.125f);
            s.lerpDist = s.depthOfField.focusDistance.value;
        }
        GetComponentInChildren<BackZoom>().fieldOfView = (float)calculatedFPVFoV;
    }

    public void nextMarie()
    {
        MarieVersion++;
        // Wraps back to 1. Stepping from 3, 6 or 9 gives 1, so starting from 1 the cycle visits
        // only 1, 2 and 3.
        if (MarieVersion is 4 or 5 or 7 or 8 or > 9) { MarieVersion = 1; }
        setMarie();
        // Takes the pastelscripts under the first Player-tagged object if one exists, otherwise
        // every pastelscript in the scene.
        foreach (pastelscript ps in GameObject.FindGameObjectsWithTag("Player").Length > 0 ? GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<pastelscript>() : FindObjectsOfType<pastelscript>())
        {
            ps.setGroundParameters(!ps.IsAirborne);
        }
    }

    public void SetGameObjectPrefabRendererDependancies(bool fromDeath = false)
    {
        // The true argument includes inactive objects. Items whose name contains "Item", or that
        // set disableDelayedStart, are skipped.
        foreach(ItemInfo pp in FindObjectsOfType<ItemInfo>(true))
        {
            if (pp.gameObject.name.Contains("Item") || pp.disableDelayedStart) continue;
            pp.RunRenderers(true, false, fromDeath);
        }
    }
}
