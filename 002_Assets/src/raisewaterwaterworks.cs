/*
 * Animates a fill in steps, one per child. Start records each child's local position and flattens
 * it to 0.001 on Y. Each add() raises currentfill, resets multiplyby to 1 and plays the sound.
 * LateUpdate moves the whole object to the recorded position for the current fill and eases child
 * heights. Once the fill reaches the child count, it sets every child to 0.1 height, runs the
 * quest action and destroys the object.
 */
using UnityEngine;

public class raisewaterwaterworks : MonoBehaviour
{
    public Vector3[] positions;
    public int currentfill;
    public float multiplyby;
    public GameObject switchoffobject;
    public AudioSource aus;
    public QuestAction el;
    void Start(){
        positions = new Vector3[transform.childCount];
        for(int i = 0; i < transform.childCount; i++){
            positions[i] = transform.GetChild(i).transform.localPosition;
            transform.GetChild(i).transform.localScale = new Vector3(transform.GetChild(i).transform.localScale.x,0.001f,transform.GetChild(i).transform.localScale.z);
        }
        
    }
    public void add()
    {
        currentfill++;
        multiplyby=1;
        if(aus){
            aus.Play();
            }
    }
    void LateUpdate()
    {
        if(currentfill>=transform.childCount){
            for(int i = 0; i < transform.childCount; i++){
                // Each pass overwrites the object's position, so it ends at the last child's
                // recorded position.
                transform.localPosition = positions[i];
                transform.GetChild(i).transform.localScale = new Vector3(transform.GetChild(i).transform.localScale.x,0.1f,transform.GetChild(i).transform.localScale.z);
            }
            if(el!=null)
            {
                el.useQuestObject();
            }
            Destroy(gameObject);
        }
        // Clamped to the last entry, e.g. 3 children and a fill of 5 use positions[2]; this still
        // runs in the frame of Destroy, because Unity removes the object only at the end of the
        // frame.
        transform.localPosition = positions[Mathf.Min(currentfill,positions.Length-1)];
        for(int i = 0; i < transform.childCount; i++){
            // The last child eases toward multiplyby and the others toward 1; t = deltaTime·150 is
            // 2.5 at 60 fps, and since Lerp clamps t to 1 the target is reached at once.
            transform.GetChild(i).transform.localScale = new Vector3(transform.GetChild(i).transform.localScale.x,Mathf.Lerp(transform.GetChild(i).transform.localScale.y,(i==transform.childCount-1)? multiplyby:1f,Time.deltaTime*150),transform.GetChild(i).transform.localScale.z);
        }
    }
}
