/*
 * Runs wave-based arena spawning. beginround1 starts at a given round. LateUpdate then spawns that
 * round's enemies at random zones on a timer, up to a cap on live enemies. Each spawned enemy's
 * arenadeathtrigger calls decreasecount when it dies. Once a fully spawned round is cleared,
 * roundincrease waits that round's delay and moves to the next round. After the last round it
 * either ends through the quest action or repeats the last round in infinite mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ArenaModeSpawning : MonoBehaviour
{
    public Transform[] spawnzones;
    public int round;
    public float difficulty;
    public float maxenemies;
    public float currentenemies;
    private float spawntimer;
    private float roundtimer;
    public GameObject enemyspawned;
    public bool begin;
    private float spawnedsofar;
    private bool atcapacity;
    public bool gamestarted;
    public AIController ai;
    public Text timeleft;
    public GameObject roundcounter;
    public Text roundcounted;
    public EnemyController EC;
    public Vector3 oldspawn;
    public AudioSource calmmusic;
    public AudioSource fightmusic;
    public float secondsToFade;
    public QuestAction ending;
    public bool infiniteround;
    public bool dontreloadscene;
    public squadAIController aicon;
    private Transform prevenemy;
    private int ranenemies;
    private int ranspawn;
    private bool runningCoroutine;
    private bool countdown;
    private bool pausespawning;
    public arenadeathtrigger[] arenaenemiesforpause;
    public List<EnemiesByRound> enemieslist;

    void Start()
    {

    }

    public void PauseAllSpawning(bool pause)
    {
        pausespawning = pause;
    }

    /// <summary>
    /// Resets the per-round counters but leaves currentenemies as it is.
    /// </summary>
    public void beginround1(int roundnum)
    {
        round = roundnum;
        begin = true;
        gamestarted = true;
        spawnedsofar = 0;
        spawntimer = 0f;
    }

    public void decreasecount()
    {
        currentenemies--;
        // The round advances only when nothing is alive and the whole quota has spawned. With
        // tospawn 5 and 5 spawned, the last death brings the count to 0 and advances the round.
        if (currentenemies <= 0 && spawnedsofar >= enemieslist[round].tospawn)
            roundincrease();
    }

    public void roundincrease()
    {
        // The delay comes from the round just finished, before the index moves on.
        roundtimer = enemieslist[round].rounddelay;
        round++;
        spawnedsofar = 0;
        if (round >= enemieslist.Count)
        {
            if (infiniteround)
                round = enemieslist.Count - 1;
            else
            {
                begin = false;
                ending.useQuestObject();
            }
        }
    }


    public void REALLYpause()
    {
        PauseAllSpawning(true);
        foreach (arenadeathtrigger a in arenaenemiesforpause)
            a.gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        if (!begin || pausespawning)
            return;
        // Nothing spawns while the delay between rounds counts down.
        if (roundtimer > 0f)
        {
            roundtimer -= Time.deltaTime;
            return;
        }
        EnemiesByRound r = enemieslist[round];
        spawntimer += Time.deltaTime;
        // At the cap, spawntimer keeps running, so the next spawn happens as soon as a slot frees
        // up.
        atcapacity = currentenemies >= maxenemies;
        if (spawntimer >= r.spawndelay && !atcapacity && spawnedsofar < r.tospawn)
        {
            spawntimer = 0f;
            ranenemies = Random.Range(0, r.enemiesround1.Length);
            ranspawn = Random.Range(0, spawnzones.Length);
            // The prefab must have an arenadeathtrigger among its children, since the next line
            // links it back to this arena.
            prevenemy = Instantiate(r.enemiesround1[ranenemies], spawnzones[ranspawn].position, spawnzones[ranspawn].rotation).transform;
            prevenemy.GetComponentInChildren<arenadeathtrigger>().arena = this;
            currentenemies++;
            spawnedsofar++;
        }
    }

    IEnumerator spawnEnemies()
    {
        yield break;
    }
    [System.Serializable]
    public struct EnemiesByRound
    {
        /// <summary>
        /// Compared with the spawnedsofar counter to decide when the round's quota is done.
        /// </summary>
        public float tospawn;
        public float spawndelay;
        public float rounddelay;
        public GameObject[] enemiesround1;
        public AudioClip roundmusic;
    }
    public Transform playertrans
    {
        get
        {
            return null;
        }
    }
    public HealthScript playerh
    {
        get
        {
            return null;
        }
    }
}
