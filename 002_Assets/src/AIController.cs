/*
 * Keeps a roster of NPCs and targets for each faction and, on each LateUpdate, lets each living
 * NPC that can see check hostile members by sight, dead allies by line of sight and queued sounds
 * by distance. The results go into EnemyController calls. Members join through AddNPC or
 * AddTarget, which run onStart lazily so the roster arrays exist before the first append. Removal
 * filters the arrays of every faction. A negative standing from faction a toward faction b makes
 * b's members vision targets for a's NPCs. Sounds queued in suspiciousSounds are cleared after
 * each LateUpdate, and a coroutine opens doors near NPCs every quarter second.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class AIController : MonoBehaviour
{

    /// <summary>
    /// Pairs farther apart than this many world units skip the vision test in LateUpdate, whatever
    /// the looker's sight range.
    /// </summary>
    public float AICullDistance = 65f;
    public int allowedRaycasts = 5;
    float distance;
    Vector2 lookVector;
    Vector3 posDiff, targetpos;
    Vector2 enemyPosition;
    float minDist;
    /// <summary>
    /// Scratch field overwritten for every looker/target pair in LateUpdate.
    /// </summary>
    float dist;
    float peripheralAngle;
    float peripheralAngleDiff;
    [HideInInspector]
    public shotEffectBatch effBatch;
    float soundThreat;
    bool friendly;
    /// <summary>
    /// Scratch for checkCone: the cosine between the looker's forward and the direction to the
    /// target.
    /// </summary>
    private float dot;
    float threat;
    float soundrange;
    float multiplier;
    /// <summary>
    /// Polled by switchDoors. addDoor appends without a duplicate check, so a door added twice is
    /// simply polled twice.
    /// </summary>
    public List<doorScript> doors;
    float doortimer;
    public bool doorCoroutineRunning = false;
    /// <summary>
    /// raycastLayers are the layers that block line of sight in the body, cone and sniper checks.
    /// </summary>
    public LayerMask raycastLayers, playerMask, goreMask;
    private float playerSoundHidden;


    /// <summary>
    /// The guard keeps a controller already started by an early AddNPC or AddTarget from running
    /// onStart again, which would replace memberLists and drop the members registered so far.
    /// </summary>
    void Start()
    {
        if (!started)
            onStart();
    }
    public void onStart()
    {
        started = true;
        factionCount = factions.Length;
        // Each faction's roster starts as an empty array and grows by a full copy on every add.
        memberLists = new factionMemberData[factionCount][];
        for (int i = 0; i < factionCount; i++)
        {
            memberLists[i] = new factionMemberData[0];
            // Resize keeps any standings already set and pads or cuts the row to factionCount, so
            // standings[j] always lines up with factions[j]. The names are then overwritten to
            // match.
            System.Array.Resize(ref factions[i].standings, factionCount);
            for (int j = 0; j < factionCount; j++)
                factions[i].standings[j].name = factions[j].name;
        }
        // A HashSet, so a sound activated several times before the next LateUpdate is still heard
        // only once per listener.
        suspiciousSounds = new HashSet<AISoundSource>();
        // lightcontrol may be null. LateUpdate then uses a lightness of 1.
        lightcontrol = FindObjectOfType<LightController>();
        // Door polling starts here and loops for the life of the component.
        possiblyActiveCoroutine = StartCoroutine(switchDoors());
    }


    public void addDoor(doorScript door)
    {
        doors.Add(door);
    }


    public void AddNPC(EnemyController ec)
    {
        if (!started)
            onStart();
        // FactionNo must be a valid index into factions. Adding the same component twice gives two
        // entries.
        memberLists[ec.FactionNo] = memberLists[ec.FactionNo].Append(createMemberData(ec)).ToArray();
    }
    public void AddTarget(AITarget target)
    {
        if (!started)
            onStart();
        memberLists[target.FactionNo] = memberLists[target.FactionNo].Append(createMemberData(target)).ToArray();
    }
    public void RemoveNPC(EnemyController ec)
    {
        // Every faction is scanned, so the entry is found whatever faction it was filed under, and
        // all duplicates go with it.
        for (int i = 0; i < factionCount; i++)
            memberLists[i] = memberLists[i].Where(m => m.con != ec).ToArray();
    }
    public void RemoveTarget(AITarget target)
    {
        for (int i = 0; i < factionCount; i++)
            memberLists[i] = memberLists[i].Where(m => m.AITar != target).ToArray();
    }
    /// <summary>
    /// con and AITar are filled by type test, so an entry made from an EnemyController has a null
    /// AITar and an entry made from an AITarget has a null con. LateUpdate needs con on lookers and
    /// AITar on targets.
    /// </summary>
    factionMemberData createMemberData(Component c)
    {
        factionMemberData d = new factionMemberData();
        d.con = c as EnemyController;
        d.AITar = c as AITarget;
        d.GO = c.gameObject;
        d.trans = c.transform;
        d.HP = c.GetComponent<HealthScript>();
        d.DMG = c.GetComponent<damageScript>();
        d.hboxes = c.GetComponent<HitBoxes>();
        d.senses = c.GetComponent<Senses>();
        // Falls back to the root transform when there are no HitBoxes or the point is unset, so
        // ray endpoints are never null.
        d.centerOfMass = d.hboxes != null && d.hboxes.centerOfMass != null ? d.hboxes.centerOfMass : d.trans;
        d.head = d.hboxes != null && d.hboxes.head != null ? d.hboxes.head : d.trans;
        // Entries without an EnemyController get a sight of 0, but they never act as lookers.
        d.sight = d.con != null ? d.con.sightRange : 0f;
        d.alive = true;
        d.goodToGo = true;
        return d;
    }

    public void changeStanding()
    {
    }


    public void LateUpdate()
    {
        // lightness later scales how much threat the player raises in calculateThreat.
        lightness = lightcontrol != null ? lightcontrol.LerpedAttenuation : 1f;
        for (int a = 0; a < factionCount; a++)
        {
            // Sounds and bodies are handled per faction before the vision loop for that faction.
            checkSuspiciousSounds(memberLists[a], a);
            checkBodies(memberLists[a]);
            foreach (factionMemberData m1 in memberLists[a])
            {
                if (m1.con == null || !m1.con.isActiveAndEnabled || m1.con.blind || m1.HP.HP <= 0)
                    continue;
                for (int b = 0; b < factionCount; b++)
                {
                    float standing = factions[a].standings[b].standing;
                    // Only negative standings lead to vision checks, so zero and positive
                    // standings are skipped. For example, a standing of -0.5 toward faction b
                    // makes each active b target within AICullDistance a candidate.
                    if (standing >= 0f)
                        continue;
                    foreach (factionMemberData m2 in memberLists[b])
                    {
                        dist = Vector3.Distance(m1.trans.position, m2.trans.position);
                        // Only entries with an AITarget whose object is active in the hierarchy
                        // can be seen.
                        if (m2.AITar != null && m2.GO.activeInHierarchy && dist < AICullDistance)
                            CheckVisionCones(m1, m2, dist, m2.trans == GameplaySystem.playerTransform, standing);
                    }
                }
            }
        }
        // Cleared after every faction has had its chance to hear, so a queued sound is processed
        // in one frame only unless it is queued again.
        suspiciousSounds.Clear();
    }


    public void settingPath()
    {
    }

    /// <summary>
    /// Every 0.25 seconds, opens each closed door within 2 units of any NPC entry and recounts
    /// currentDoorsOpen. Doors are never closed here.
    /// </summary>
    IEnumerator switchDoors()
    {
        doorCoroutineRunning = true;
        while (true)
        {
            currentDoorsOpen = 0;
            foreach (doorScript door in doors)
            {
                foreach (factionMemberData[] list in memberLists)
                    foreach (factionMemberData m in list)
                        if (m.con != null && !door.open && Vector3.Distance(m.trans.position, door.transform.position) < 2f)
                            door.OpenDoor();
                if (door.open)
                    currentDoorsOpen++;
            }
            yield return new WaitForSeconds(0.25f);
        }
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
        /// <summary>
        /// Indexed by the other faction's number. onStart resizes the row to the faction count.
        /// </summary>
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
    /// <summary>
    /// Indexed [faction][member]. Each add or remove replaces the array, so a foreach already
    /// running over the old array is not disturbed.
    /// </summary>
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
    /// <summary>
    /// AISoundSource.activateSound fills the set and LateUpdate empties it.
    /// </summary>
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
            return null;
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
    /// <summary>
    /// Checks every pair inside one faction's list, so the cost grows with the square of the list
    /// length. Only a living, non-blind NPC looks, and only dead members that have an
    /// EnemyController are seen.
    /// </summary>
    void checkBodies(factionMemberData[] list)
    {
        foreach (factionMemberData looking in list)
            if (looking.con != null && !looking.con.blind && looking.HP.HP > 0)
                foreach (factionMemberData seen in list)
                    if (seen.con != null && seen.con != looking.con && seen.HP != null && seen.HP.HP <= 0)
                        checkBody(looking, seen, Vector3.Distance(looking.trans.position, seen.trans.position));
    }
    void checkBody(factionMemberData looking, factionMemberData seen, float distance)
    {
        // A body counts when it is within sight range with a clear line from the head to its
        // center of mass. No view cone applies. The second argument says whether the body is not
        // yet in the looker's bodiesSeen.
        if (distance < looking.sight && !Physics.Linecast(looking.head.position, seen.centerOfMass.position, raycastLayers))
            looking.con.sawBody(seen.HP, !looking.con.bodiesSeen.Contains(seen.HP));
    }


    /// <summary>
    /// Each sound reaches a living NPC whose distance is at most range × volumeModifier. For
    /// example, range 10 with a modifier of 0.5 reaches 5 units. The flag passed on tells whether
    /// this faction is non-hostile toward the sound's faction.
    /// </summary>
    void checkSuspiciousSounds(factionMemberData[] list, int faction)
    {
        foreach (AISoundSource s in suspiciousSounds)
            foreach (factionMemberData m in list)
                if (m.con != null && m.HP.HP > 0 && Vector3.Distance(m.trans.position, s.transform.position) <= s.range * s.volumeModifier)
                    m.con.heardSound(s.transform, s.ThreatMultiplier, factions[faction].standings[s.faction].standing >= 0f);
    }



    void CheckVisionCones(factionMemberData source, factionMemberData target, float distance, bool isplayer, float standing)
    {
        // Beyond sight range, only a sniper overwatch zone can detect the target. Within it, the
        // normal cone test applies.
        if (distance > source.sight)
            checkSniperArea(source, target, isplayer, source.trans.forward, distance, standing);
        else
            checkCone(source, target, distance, isplayer, standing);
    }

    void checkCone(factionMemberData source, factionMemberData target, float distance, bool isplayer, float standing)
    {
        posDiff = target.centerOfMass.position - source.head.position;
        dot = Vector3.Dot(source.trans.forward, posDiff.normalized);
        // angleCosine is the cosine of the cone's half-angle. For example, 0.5 admits targets
        // within 60° of the body's forward.
        if (dot < source.con.angleCosine)
            return;
        // A hit on any part of the target's own hierarchy still counts as seen. Anything else in
        // between blocks the view.
        if (Physics.Linecast(source.head.position, target.centerOfMass.position, out visiHit, raycastLayers) && !visiHit.transform.IsChildOf(target.trans))
            return;
        source.con.raiseSuspicion(calculateThreat(source.con, source.trans, target.trans, source.trans.forward, dot, distance, posDiff.y, isplayer), target.trans);
    }

    void checkSniperArea(factionMemberData source, factionMemberData target, bool isplayer, Vector3 lookDirection, float distance, float standing)
    {
        SniperZone zone = source.con.SniperOverwatchZone;
        // The target must lie inside the zone collider's axis-aligned bounds and be visible under
        // the same ray rule as checkCone.
        if (zone != null && zone.GetComponent<Collider>().bounds.Contains(target.trans.position) && (!Physics.Linecast(source.head.position, target.centerOfMass.position, out visiHit, raycastLayers) || visiHit.transform.IsChildOf(target.trans)))
            source.con.raiseSuspicion(Time.deltaTime / source.con.sniperReactionTime, target.trans);
    }

    private float calculateThreat(EnemyController enemy, Transform source, Transform target, Vector3 lookDirection, float dot, float distance, float elevation, bool isplayer)
    {
        // A target straighter ahead and nearer raises more threat. Example: dot 1, distance 5,
        // sightRange 20 and deltaTime 0.02 give 2 × 0.02 × 2 × 0.75 = 0.06.
        threat = 2f * Time.deltaTime * (1f + dot) * (1f - distance / enemy.sightRange);
        if (isplayer)
            threat *= 0.2f + lightness;
        return threat;
    }


    #endregion
    #endregion

    #region Misc. methods
    public factionMemberData[] getFactionMembers(int factionNumber)
    {
        // Returns the live array. Later adds and removals replace it, so a caller's reference goes
        // stale.
        return memberLists[factionNumber];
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
