using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class AIController : MonoBehaviour
{

    public float AICullDistance = 65f;
    public int allowedRaycasts = 5;
    float distance;
    Vector2 lookVector;
    Vector3 posDiff, targetpos;
    Vector2 enemyPosition;
    float minDist;
    float dist;
    float peripheralAngle;
    float peripheralAngleDiff;
    [HideInInspector]
    public shotEffectBatch effBatch;
    float soundThreat;
    bool friendly;
    private float dot;
    float threat;
    float soundrange;
    float multiplier;
    public List<doorScript> doors;
    float doortimer;
    public bool doorCoroutineRunning = false;
    public LayerMask raycastLayers, playerMask, goreMask;
    private float playerSoundHidden;


    void Start()
    {
    }
    public void onStart()
    {
    }


    public void addDoor(doorScript door)
    {
    }


    public void AddNPC(EnemyController ec)
    {
    }
    public void AddTarget(AITarget target)
    {
    }
    public void RemoveNPC(EnemyController ec)
    {
    }
    public void RemoveTarget(AITarget target)
    {
    }
    factionMemberData createMemberData(object member)
    {
        return default(factionMemberData);
    }

    public void changeStanding()
    {
    }


    public void LateUpdate()
    {
    }


    public void settingPath()
    {
    }

    IEnumerator switchDoors()
    {
        yield break;
    }

    IEnumerable updateAIStatus()
    {
        yield break;
    }
    private HealthScript healthScr;
    [System.Serializable]
    public struct factionStandings
    {
        [HideInInspector]
        public string name;
        public float standing;
    }
    factionStandings[] standingsPrefab;
    [System.Serializable]
    public struct faction
    {
        public string name;
        public factionStandings[] standings;
    }
    [System.Serializable]
    public struct factionMemberData
    {
        public bool alive;
        public Transform trans;
        public EnemyController con;
        public Senses senses;
        public AITarget AITar;
        public HealthScript HP;
        public damageScript DMG;
        public HitBoxes hboxes;
        public GameObject GO;
        public Transform centerOfMass;
        public bool goodToGo;
        public float sight;
        public float snipper;
        public Vector3 pos;
        public string test;
        public string timeOfCreation;
        public Transform head;
    }
    factionMemberData[][] memberLists;
    [HideInInspector]
    public EffectPool pool;
    public faction[] factions;
    Dictionary<factionMemberData, int> factionMembers;
    Dictionary<Transform, int> factionMembersReductable;
    factionMemberData[][] factionMemberLists;
    int factionCount;


    private LightController lightcontrol;
    private float lightness;
    public HashSet<AISoundSource> suspiciousSounds;

    public List<GasCloud> GasClouds;




    int enemiesChecked;
    private SoundController soundController;
    Ray visibilityRay;
    RaycastHit soundhit;
    RaycastHit visiHit;




    public bool CoroutineOff = false;
    public float ProcessTime;

    private float calculatedProcessTime;
    public bool modifiedFactions;
    private List<AIController.factionMemberData> removeNPCs;
    public int currentDoorsOpen;
    bool ModifyNextCycle = false;


    HitBox visiHitHitBox;
    Transform aimedat;
    EnemyController ec;

    public AISoundSource[] soundList;


    factionMemberData m1, m2;
    bool firstLoop;
    Ray checkPlayerRay;
    List<factionMemberData> factionMemberList;

    bool started = false;

    bool recheckPositions;

    public Transform aieffector;
    [System.Serializable]
    private struct aiEffector
    {
        public Transform transform;
        public ParticleSystemForceField effector;
        public float time;
    }
    private aiEffector[] aieffectors;
    private int currenteffector;

    PlayerMovement playerObstacle
    {
        get
        {
            return PlayerController.instance.move;
        }
    }



    private List<ParticleSystem> roachors;
    private Collider raycastColl;
    Coroutine possiblyActiveCoroutine;

    #region Spatial Grid
    private struct SpatialEntry
    {
        public int faction;
        public int index;
    }

    private int spatialCellSize = 10;
    private bool spatialCellSizeDirty = true;
    private System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<SpatialEntry>> spatialGrid;
    private System.Collections.Generic.List<System.Collections.Generic.List<SpatialEntry>> spatialListPool;
    private int spatialListPoolCursor = 0;
    private System.Collections.Generic.List<SpatialEntry> spatialQueryResults;
    private System.Collections.Generic.List<AISoundSource> cachedNulledSounds;

    private long spatialKey(int cx, int cz)
    {
        return 0L;
    }

    private void buildSpatialGrid()
    {
    }

    private void getNearbyMembers(Vector3 pos, int targetFaction, List<SpatialEntry> results)
    {
    }
    #endregion

    #region Combat AI

    void checkGasClouds(factionMemberData[] list)
    {
    }

    #region AI Check Methods
    void checkBodies(factionMemberData[] list)
    {
    }
    void checkBody(factionMemberData looking, factionMemberData seen, float distance)
    {
    }


    void checkSuspiciousSounds(factionMemberData[] list, int faction)
    {
    }



    void CheckVisionCones(factionMemberData enemy1, factionMemberData enemy2, float distance, bool isplayer, float standing)
    {
    }

    void checkCone(factionMemberData source, factionMemberData target, float distance, bool isplayer, float standing)
    {
    }

    void checkSniperArea(factionMemberData source, factionMemberData target, bool isplayer, Vector3 lookDirection, float distance, float standing)
    {
    }

    private float calculateThreat(EnemyController enemy, Transform source, Transform target, Vector3 lookDirection, float dot, float distance, float elevation, bool isplayer)
    {
        return 0f;
    }


    #endregion
    #endregion

    #region Misc. methods
    public factionMemberData[] getFactionMembers(int factionNumber)
    {
        return null;
    }
    public bool FactionMemberContained(factionMemberData data)
    {
        return false;
    }
    public void onGuiFactionCheck()
    {
    }
    public void turnOffFactionDoors(int faction)
    {
    }
    public void addCustomTarget(bool add, Transform centerOfMass, float sightRange = -1, int fact = -1, EnemyController ec = null, HealthScript HP = null, damageScript dmg = null, AITarget aiTarget = null, Senses senses = null, HitBoxes hboxes = null)
    {
    }

    public void addNPCtoRemove(factionMemberData data)
    {
    }
    public void scareRoachor(Vector3 position)
    {
    }

    public void getEffectors(ParticleSystem PS)
    {
    }

    public void addDeadBody(ParticleSystemForceField attractor)
    {
    }
    #endregion

    public void LoadInNewPlayer()
    {
    }

    public void Kickstart()
    {
    }
    public void ResetGrid()
    {
    }
    public void totalReset()
    {
    }
}
