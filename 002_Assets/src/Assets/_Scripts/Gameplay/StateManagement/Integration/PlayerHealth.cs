/*
 * Tracks HP for five limbs in HealthAmounts (left arm, right arm, left leg, right leg, torso) and
 * for the head's HitBox. onStart builds a 17-slot hitbox table in that order, with the head at
 * slot 16, and tells each box its index, which TakeDMG later maps back to a limb. After a change
 * the totals go to HealthScript, the coat tatter shader and the migraine volume. Arm HP drives
 * PlayerShootScript.camMod and leg HP drives PlayerMovement.dmgJumpModifier. Serialize packs
 * everything into seven ints.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Rendering;

public class PlayerHealth : MonoBehaviour
{
    public float baseScuffAmount; //base amount which factors the speed of Maries movement to add to the tatter shader

    public HitBoxes playerHitboxes;
    public SpriteRenderer[] MarieParts;              //assignment of hitbox names to depending bodyparts
    [HideInInspector]
    public string[] MariePartNames;
    public Image[] pixMarieParts;       //assignment of HP to pixelated body parts

    public TextMeshPro[] HPvalues;  //assignment of the different HP UI TMPs
    
    //hitboxes 
    public HitBox head;
    public HitBox[] leftArm;
    public HitBox[] rightArm;
    public HitBox[] leftLeg;
    public HitBox[] rightLeg;
    public HitBox[] torso;
    private HitBox[] hitboxes;
    public Texture2D hpColors;

    public int[] HealthAmounts;
    public int[] maxHealthAmounts;
    private int maxHP;
    private int hbNumber;

    public Renderer CoatFull;
    public Renderer CoatUpper;
    public Renderer CoatLower;

    public Volume migraineVolume;

    HealthScript playerHealth => FindObjectOfType<HealthScript>();
    PlayerMovement playerMovement => gameObject.GetComponent<PlayerMovement>();
    private bool started = false;

    // Use this for initialization
    void Start () {
        if (!started) onStart();
    }

    public void onStart()
    {
        //Add in all Hitboxes, body left to right, then the head.
        hitboxes = new HitBox[17];
        // Slots fill in sequence from hbNumber, so the limb arrays may total at most 16 boxes and
        // leave slot 16 for the head.
        addHbox(leftArm);
        addHbox(rightArm);
        addHbox(leftLeg);
        addHbox(rightLeg);
        addHbox(torso);
        hitboxes[16] = head;
        // Empty slots are skipped, and each box learns its slot index.
        for (int i = 0; i < hitboxes.Length; i++) if (hitboxes[i]) hitboxes[i].assignPlayerHitbox(i);
        started = true;
        
        for (int i = 0; i < HealthAmounts.Length; i++)
        {
            // The starting HP is taken as each limb's maximum.
            maxHealthAmounts[i] = HealthAmounts[i];
            maxHP += HealthAmounts[i];
        }


        //for other custom classes setting different maxHP health values
        if (playerHealth.healthValue == 999)
        {
            // The 999 value of healthValue switches the limb maximums to 16, 17, 18, 19 and 20.
            for (int i = 0; i < maxHealthAmounts.Length; i++)
            {
                maxHealthAmounts[i] = 16 + i;
            }
        }

        playerHealth.MaxHP = maxHP;
        hpColors = Resources.Load<Texture2D>("Textures/hp_values");
        drawLimbs();
        effectsUpdate();
    }

    public void healLimb(int limb, int healAmount)
    {
        HealthAmounts[limb] += healAmount;
    }

    public void healthEffectUpdate()
    {
        int allhealth = 0, allmaxhealth = 0;
        for (int i = 0; i < 5; i++)
        {
            // A limb below 1 counts as 1 toward the total. For example, limbs 10, 0, 10, -5 and 20
            // sum to 42. The head is not included.
            if (HealthAmounts[i] < 1)
            {
                allhealth += 1;
                allmaxhealth += maxHealthAmounts[i];
            }
            else
            {
                allhealth += HealthAmounts[i];
                allmaxhealth += maxHealthAmounts[i];
            }
        }
        playerHealth.HP = allhealth;
        playerHealth.MaxHP = allmaxhealth;
        tatterCoat();
        UpdateMigraine();
    }

    //the health sums, coat and migraine, and the legs' and arms' effects follow the limbs' HP
    void effectsUpdate()
    {
        healthEffectUpdate();
        legsEffect();
        aimEffect();
    }

    public void tatterCoat()
    {
        // For example, a base of 0.1 with 42 of 84 HP gives 0.6, so tatter grows as HP falls.
        float tatter = baseScuffAmount + 1f - (float)playerHealth.HP / playerHealth.MaxHP;
        foreach (Renderer coat in new[] { CoatFull, CoatUpper, CoatLower })
            if (coat) coat.material.SetFloat("_Tatter", tatter);
    }

    public int TakeDMG(int DMG, int assignedHbox, bool fire)
    {
        HitBox hb = hitboxes[assignedHbox];
        // Head hits skip the limb effects and the limb display.
        if (hb == head)
        {
            head.HP -= DMG;
            healthEffectUpdate();
            return head.HP;
        }
        // The limb comes from the hitbox's flags. A box with none of them counts as torso.
        int limb = hb.leftArm ? 0 : hb.rightArm ? 1 : hb.leftLeg ? 2 : hb.rightLeg ? 3 : 4;
        HealthAmounts[limb] -= DMG;
        if (limb < 2) aimEffect();
        else if (limb < 4) legsEffect();
        drawLimbs();
        healthEffectUpdate();
        return HealthAmounts[limb];
    }

    public void drawLimbs()
    {
        drawLimb(HealthAmounts[0], maxHealthAmounts[0], 0);
        drawLimb(HealthAmounts[1], maxHealthAmounts[1], 1);
        drawLimb(HealthAmounts[2], maxHealthAmounts[2], 3);
        drawLimb(HealthAmounts[3], maxHealthAmounts[3], 2);
        drawLimb(HealthAmounts[4], maxHealthAmounts[4], 4);
        //head is separate from all the drawLimbs
    }

    //hurt arms make the aim sway
    public void aimEffect()
    {
        // Full arms give 0 and half gives 0.5. The value is not clamped, so arms below zero push
        // it above 1.
        GetComponent<PlayerShootScript>().camMod = 1f - (float)(HealthAmounts[0] + HealthAmounts[1]) / (maxHealthAmounts[0] + maxHealthAmounts[1]);
    }
    //hurt legs jump lower
    public void legsEffect()
    {
        // For example, legs at 10 and 5 of 15 each give 0.5, so the jump reaches half its take-off
        // speed.
        playerMovement.dmgJumpModifier = Mathf.Clamp01((float)(HealthAmounts[2] + HealthAmounts[3]) / (maxHealthAmounts[2] + maxHealthAmounts[3]));
    }

    void drawLimb(int amount, int max, int hbox)
    {
        //HP amount strings added to the game's GUI, representing the amount of HP in each limb
        for (int i = 0; i < HPvalues.Length; i++)
        {
            // Shows each limb's HP floored at 0, so HPvalues must not be longer than
            // HealthAmounts.
            HPvalues[i].text = Mathf.Max(0, HealthAmounts[i]).ToString();
        }
    }

    void UpdateMigraine()
    {
        float mod = ((float)head.HP / head.MaxHP);
        // Full migraine below half of the head's HP, none otherwise. For example, 4 of 10 turns it
        // on.
        migraineVolume.weight = mod < 0.5f ? 1f : 0f;
    }

    void addHbox(HitBox[] boxes)
    {
        foreach (HitBox j in boxes)
        {
            hitboxes[hbNumber] = j;
            hbNumber++;
        }
    }

    public void heal(int healamount)
    {
        //All limbs are added HP in equal amounts
        int[] healvals = { 0,0,0,0,0 };
        // Hands out one point per limb in turn. idle counts consecutive full limbs, so the loop
        // ends once the heal is spent or all five are full, and any leftover is lost. For example,
        // 7 points with missing amounts 0, 3, 0, 1, 5 give 0, 3, 0, 1, 3.
        for(int i = 0, idle = 0; healamount > 0 && idle < 5; i = (i + 1) % 5)
        {
            if(HealthAmounts[i] + healvals[i] < maxHealthAmounts[i])
            {
                healvals[i]+= 1;
                healamount -= 1;
                idle = 0;
            }
            else idle++;
        }

        for (int i = 0; i < 5; i++)
        {
            HealthAmounts[i] += Mathf.Max(healvals[i],0);
        }
        drawLimbs();
        effectsUpdate();
    }

    public int[] Serialize()
    {
        // Slots 0 to 4 hold the limbs, slot 5 the head's HP, and slot 6 the teeth flag as 1 or 0.
        int[] health = new int[7];
        for(int i = 0; i<5; i++)
        {
            health[i] = HealthAmounts[i];
        }
        health[5] = head.HP;
        health[6] = playerHealth.teeth ? 1 : 0;
        
        return health;
    }

    public void Deserialize(int[] newValues)
    {
        for (int i = 0; i<5; i++)
        {
            HealthAmounts[i] = newValues[i];
        }
        head.HP = newValues[5];
        playerHealth.teeth = newValues[6] == 1 ? true : false;
        if (playerHealth.teeth)
        {
            // teethObject is only switched on here, never off.
            playerHealth.teethObject.SetActive(true);
        }
        //draw time
        drawLimbs();
        effectsUpdate();
    }

    public void LoadInNewPlayer(PlayerHealth oldPH)
    {
        for (int i = 0; i < 5; i++)
        {
            HealthAmounts[i] = oldPH.HealthAmounts[i];
        }
        head.HP = oldPH.head.HP;
        playerHealth.teeth = oldPH.playerHealth.teeth;
        if (playerHealth.teeth)
        {
            playerHealth.teethObject.SetActive(true);
        }
        //draw time
        drawLimbs();
        effectsUpdate();
    }
}
