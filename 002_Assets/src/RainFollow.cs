/*
 * Drives rain visuals and audio around the player. Each frame runSim decays and refreshes a
 * wetness value from a downward raycast and pushes it to shaders and coat renderers. It then
 * copies the first rain particle system's particles into the others, emits screen rain and eases
 * three ambient volumes. Every fourth frame calculateRainPosition samples upward raycasts around
 * the player's floored (x, z) cell and caches the highest and lowest hit heights per cell in
 * rainMinMax. runSim reads that cache to set the _MinHeight and _cutoffheight shader globals.
 * Start needs at least one particle system named RainGround or RainGround_noforcefield in the
 * scene, or rains[0] throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class RainFollow : MonoBehaviour
{
    /// <summary>
    /// Both properties look the player up again on every access, so they follow whatever
    /// GameplaySystem currently points at.
    /// </summary>
    public Transform player => GameplaySystem.playerTransform;
    PlayerMovement movement => GameplaySystem.playerManager.GetComponent<PlayerMovement>();
    public List<Renderer> coatParts;
    public LayerMask layersDetected;
    public Transform cam;
    ParticleSystem PS;

    List<ParticleSystem> rains = new List<ParticleSystem>();
    Vector2Int rowManipulated;
    private void Start()
    {
        materialProps = new MaterialPropertyBlock();
        // When the player's first child has four or more children, coatParts[0] is replaced by the
        // renderer at child 0 → child 0 → child 6; that path must exist or GetChild throws.
        if (player.GetChild(0).childCount >= 4)
        {
            coatParts[0] = player.GetChild(0).GetChild(0).GetChild(6).GetComponent<Renderer>();
        }
        if(cam == null){
            cam = player.GetComponentInChildren<Camera>().transform;
        }
        // The first match found becomes PS, the simulated source; every other match only mirrors
        // its particles in runSim.
        foreach (ParticleSystem ps in FindObjectsOfType<ParticleSystem>())
        {
            if (ps.gameObject.name == "RainGround" || ps.gameObject.name == "RainGround_noforcefield")
            {
                rains.Add(ps);
            }
        }
        PS = rains[0];
        // These module structs act as handles into the particle system, so setting their
        // properties in Update changes PS itself.
        PartivleV = rains[0].velocityOverLifetime;
        particleNois = rains[0].noise;
        cameraPivot = cam.GetComponentInParent<CameraPivot>();
        // Passing true forces a first sample even though the rounded position has not changed yet.
        calculateRainPosition(true);
        
    }
    public Vector3Int playerPosRounded;
    public Vector3Int currentPos = new Vector3Int(0, 0, 0);
    public float wetness = 0;

    /// <summary>
    /// Offsets in x and z from the cell corner, 25 in all: the centre first, then diagonal rings at
    /// about 0.58 and 1.17, axis points at 1.17 and 2.17, and eight points at 0.82/1.82.
    /// </summary>
    public Vector2[] checkPositions = new Vector2[] {
        new Vector2(0, 0),
        new Vector2(.5833f, .5833f),
        new Vector2(.5833f, -.5833f),
        new Vector2(-.5833f, .5833f),
        new Vector2(-.5833f, -.5833f),
        new Vector2(1.1666f,1.1666f),
        new Vector2(1.1666f,-1.1666f),
        new Vector2(-1.1666f, 1.1666f),
        new Vector2(-1.1666f, -1.1666f),
        new Vector2(0, 1.1666f),
        new Vector2(1.1666f, 0),
        new Vector2(0, -1.1666f),
        new Vector2(-1.1666f, 0),
        new Vector2(0, 2.1666f),
        new Vector2(2.1666f, 0),
        new Vector2(0, -2.1666f),
        new Vector2(-2.1666f, 0),
        new Vector2(0.8235f, 1.8235f),
        new Vector2(0.8235f, -1.8235f),
        new Vector2(-0.8235f, 1.8235f),
        new Vector2(-0.8235f, -1.8235f),
        new Vector2(1.8235f, .8235f),
        new Vector2(1.8235f, -.8235f),
        new Vector2(-1.8235f, .8235f),
        new Vector2(-1.8235f, -.8235f)
    };
    /// <summary>
    /// Keyed by floored (x, z); x holds the highest hit height and y the lowest. Entries are never
    /// removed, so each cached cell is sampled once.
    /// </summary>
    public Dictionary<Vector2Int, Vector2> rainMinMax = new Dictionary<Vector2Int, Vector2>();
    public Dictionary<Vector2Int, Vector3[]> rainPoints = new Dictionary<Vector2Int, Vector3[]>();
    MaterialPropertyBlock materialProps;
    public ParticleSystem ScreenRain;
    public ParticleSystemForceField SpeedGravity;
    CameraPivot cameraPivot;
    ParticleSystem.VelocityOverLifetimeModule PartivleV;
    ParticleSystem.NoiseModule particleNois;
    public float pitchValue;
    private void Update()
    {
        runSim();
        // Sampling every fourth frame keeps the up to 50 raycasts per sample out of most frames.
        if (Time.frameCount % 4 == 0)
        {
            calculateRainPosition();
        }
        // Speed modifier = sqrt(speed)/2 plus Vector2.Dot(forward, velocity)/20; e.g. speed 16
        // with a zero dot gives 4/2 = 2.
        PartivleV.speedModifier = new ParticleSystem.MinMaxCurve(1f * ((Mathf.Sqrt(movement.rb2d.velocity.magnitude) / 2) + (Vector2.Dot(transform.forward, movement.rb2d.velocity) / 20)));
        // Frequency = speed/10 plus the size of the cross product of the camera's forward and the
        // movement direction, which grows when moving sideways to the view.
        particleNois.frequency = (movement.rb2d.velocity.magnitude / 10) + (Vector3.Cross(cam.forward, movement.rb2d.velocity.normalized).magnitude);

        // The lerp runs from identity each frame rather than from the current rotation, so it
        // lands at a small fraction of the target: speed 20 → 10°, and at 60 fps t ≈ 0.033 gives
        // about 0.33°.
        SpeedGravity.transform.localRotation = Quaternion.Lerp(Quaternion.identity, Quaternion.Euler(new Vector3(movement.rb2d.velocity.magnitude / 2, 0, 0)), Time.deltaTime * 2);
        ScreenRain.transform.localRotation = cameraPivot.transform.localRotation;
        // runSim also sets pitchValue earlier in the frame; this later assignment is the value
        // left after Update.
        pitchValue = Mathf.Sqrt(movement.rb2d.velocity.magnitude) / 50;
    }
    public bool screenRainOn = true;

    public AudioSource outsideSource;
    public AudioSource insideSource;
    public AudioSource roofSource;

    bool SimRunning = false;
    List<Vector3> localPoints;
    void calculateRainPosition(bool initialCheck = false)
    {
        // roundPlayerPos returns a new value only while flying, so on foot a sample happens only
        // on the initial call or while SimRunning is set.
        if (playerPosRounded != roundPlayerPos() || initialCheck || SimRunning)
        {
            playerPosRounded = roundPlayerPos();
            // The cache key uses floored coordinates, while the change test above uses ceiled
            // ones.
            currentPos = new Vector3Int(Mathf.FloorToInt(player.position.x), Mathf.FloorToInt(player.position.y), Mathf.FloorToInt(player.position.z));
            rowManipulated = new Vector2Int(currentPos.x, currentPos.z);
            //cheecklike multiple points
            if (!rainMinMax.ContainsKey(rowManipulated))
            {
                localPoints = new List<Vector3>();
                //cycle through check points
                for (int i = 0; i <= checkPositions.Length - 1; i++)
                {
                    RaycastHit hit;
                    //send ray into the air
                    if (Physics.Raycast(new Vector3(currentPos.x + checkPositions[i].x, currentPos.y + 0.5f, currentPos.z + checkPositions[i].y), transform.up, out hit, Mathf.Infinity, layersDetected))
                    {
                        localPoints.Add(hit.point); //when it hits , we should add the height oif the hit to the list
                        if (i == 0)
                        {
                            break;
                        }
                    }
                    else if (localPoints.Count == 0 && i == checkPositions.Length - 1) //no ground found, check holes
                    {
                        // Reached only when no upward ray hit by the last offset; this pass
                        // collects downward hits at every offset with no layer filter.
                        for (int j = 0; j <= checkPositions.Length - 1; j++)
                        {
                            RaycastHit passThroughHit; //send ray into ground
                            if (Physics.Raycast(new Vector3(currentPos.x + checkPositions[j].x, currentPos.y + 0.5f, currentPos.z + checkPositions[j].y), -transform.up, out passThroughHit, Mathf.Infinity))
                            {
                                localPoints.Add(passThroughHit.point);
                            }
                        }
                    }
                }
                // Counts from 1 to 24 are stored and sorted highest first. For hits at 7.1, 5.2
                // and 3.0 the entry is (7.1, 3.0). With 0 or 25 points nothing is stored, and the
                // cell is sampled again next time.
                if (localPoints.Count > 0 && localPoints.Count < checkPositions.Length - 1) //we found a hit thats not the first 2 positions
                {
                    //sort
                    localPoints.Sort((a, b) => a.y.CompareTo(b.y));
                    //reverse
                    localPoints.Reverse();
                    //assign
                    rainMinMax.Add(rowManipulated, new Vector2(localPoints[0].y, localPoints[localPoints.Count - 1].y));
                }
                else if (localPoints.Count == checkPositions.Length - 1)//go to min max
                {
                    localPoints.Sort((a, b) => a.y.CompareTo(b.y));
                    localPoints.Reverse();
                    rainMinMax.Add(rowManipulated, new Vector2(localPoints[0].y, localPoints[localPoints.Count - 1].y));
                }
            }
        }
    }
    Vector3 ppos;
    /// <summary>
    /// While flying this returns the ceiled position; otherwise it returns the stored value, so the
    /// comparison in calculateRainPosition sees no change.
    /// </summary>
    private Vector3Int roundPlayerPos()
    {
        if (movement.flying)
        {
            ppos = player.position;
            return new Vector3Int(Mathf.CeilToInt(player.position.x), Mathf.CeilToInt(player.position.y), Mathf.CeilToInt(player.position.z));
        }
        else
        {
            return playerPosRounded;
        }
    }
    bool underroof = false;
    public float outside;
    public float inside;
    public float roof;
    void runSim()
    {
        // Wetness eases toward 0 by deltaTime/5 of the gap each frame.
        wetness = Mathf.Lerp(wetness, 0, Time.deltaTime / 5);
        // Downward ray from just above the player, lowered by the riding height when riding; its
        // reach of 10 is shortened by the same amount.
        if (Physics.Raycast(player.position + new Vector3(0,.1f,0) - (movement.rideMode? new Vector3(0,movement.ridingHeight,0):Vector3.zero), -transform.up, out RaycastHit wetHit, 10 - ((movement.rideMode)? movement.ridingHeight:0), layersDetected))
        {
            float dist = Vector3.Distance(player.position, wetHit.point)/10;
            // With d = distance/10, wetness = 1 − d·(1 − wetness); e.g. distance 5 and wetness 0.2
            // give 1 − 0.5·0.8 = 0.6, and ground at distance 0 gives 1.
            wetness = 1-(dist*(1-wetness));
            
        }

        // Default cutoff every frame, overwritten below when the current cell is cached.
        Shader.SetGlobalFloat("_cutoffheight", 2f);
        Shader.SetGlobalFloat("wetness", wetness);
        materialProps.SetFloat("wetness", wetness);
        foreach (Renderer r in coatParts)
        {
            r.SetPropertyBlock(materialProps);

        }
        // Cutoff is the player's height rounded up and the minimum is the cell's lowest hit
        // rounded down, e.g. y 3.4 → 4 and lowest 1.7 → 1.
        if (rainMinMax.ContainsKey(rowManipulated))
        {
            float maximum = Mathf.Ceil(player.position.y);
            float minimum = Mathf.Floor(rainMinMax[rowManipulated].y);

            Shader.SetGlobalFloat("_MinHeight", minimum);
            Shader.SetGlobalFloat("_cutoffheight", maximum);
            underroof = true;
        } else {
            underroof = false;
        }
        // Sized to the current count, so a new array is allocated every frame; the other rain
        // systems receive the same particles and show them as well.
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[PS.particleCount];
        int particleCount = PS.GetParticles(particles);
        pitchValue=((movement.rb2d.velocity.magnitude/5))/3;

        if (rains.Count > 1)
        {
            for (int i = 1; i <= rains.Count - 1; i++)
            {
                rains[i].SetParticles(particles, particleCount);
            }
        }
        if(screenRainOn){
            // Emits the square of the source's rate multiplier each frame, e.g. multiplier 3 → 9
            // particles.
            ScreenRain.Emit(((int)(PS.emission.rateOverTimeMultiplier * PS.emission.rateOverTimeMultiplier)));
        }
        
        
        
        // All three volumes ease toward their targets with t = deltaTime·2. outside rises toward 1
        // when an upward ray from the player hits something.
        if(Physics.Raycast(player.position +new Vector3(0,.5f,0),transform.up,out RaycastHit insideGround,Mathf.Infinity,layersDetected)){
            outside = Mathf.Lerp(outside,1,Time.deltaTime*2f);

        } else 
        outside = Mathf.Lerp(outside,0,Time.deltaTime*2f);
            
        if(underroof){
            inside = Mathf.Lerp(inside,1,Time.deltaTime*2f);
        } else 
        inside = Mathf.Lerp(inside,0,Time.deltaTime*2f);

        // roof rises only when something is overhead and the current cell has no cached entry.
        if(!underroof && Physics.Raycast(player.position +new Vector3(0,.5f,0),transform.up,out RaycastHit roofGround,Mathf.Infinity,layersDetected)){
            roof = Mathf.Lerp(roof,1,Time.deltaTime*2f);
        }
        else 
        roof = Mathf.Lerp(roof,0,Time.deltaTime*2f);

        outsideSource.volume=(outside);
        // The inside source peaks at 0.8 rather than 1.
        insideSource.volume=(inside*.8f);
        roofSource.volume=(roof);
        
        
    }

    
    public bool debug = false;
}
