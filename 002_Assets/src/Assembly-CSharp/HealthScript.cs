/*
 * Holds a character's health data: current and maximum HP, mass, body type, and a serialized
 * HealthSeed carrying a persistent ID and pose flags. NPCpissedoff passes hostility on to an
 * EnemyController on the same object.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour
{
    public enum BodyTypes { Human, Honey }

    [System.Serializable]
    public class HealthSeed
    {
        public int persistentID;
        public int hp;
        public bool sleeping;
        public bool sitting;
        public Animator anim;
    }

    public int HP;
    public int MaxHP;
    public int healthValue;
    public float mass = 1;
    public BodyTypes bodyType;
    public HealthSeed seeded;

    public bool sleeping;
    public bool isPossessed;
    public bool doDestroy;
    public bool ForceDamageAnimation;
    public bool teeth;
    public GameObject teethObject;

    public void NPCpissedoff()
    {
        // Needs an EnemyController on this GameObject; without one, GetComponent returns null and
        // the call throws a NullReferenceException.
        GetComponent<EnemyController>().becomeHostileToPlayer();
    }

    public void tryToBendNPC()
    {
    }
}
