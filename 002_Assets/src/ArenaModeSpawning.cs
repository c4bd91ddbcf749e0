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

    }

    public void beginround1(int roundnum)
    {

    }

    public void decreasecount()
    {

    }

    public void roundincrease()
    {

    }


    public void REALLYpause()
    {

    }

    void LateUpdate()
    {

    }

    IEnumerator spawnEnemies()
    {
        yield break;
    }
    [System.Serializable]
    public struct EnemiesByRound
    {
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
