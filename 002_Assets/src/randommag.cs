/*
 * On objects whose renderer is on layer 9, chooses one of the given materials and records its
 * index in randommagnum. It waits for the SaveHandler's post-load list while a save is loading.
 * The integer Random.Range excludes its upper bound, so the pick is 0 to Length−1.
 */
using UnityEngine;

public class randommag : MonoBehaviour
{
    public Material[] materials;
    public MeshRenderer objrend;
    public int randommagnum;
    // Start is called before the first frame update
    void Start()
    {
        SaveHandler sh = FindObjectOfType<SaveHandler>();
        if(sh.currentlyLoadingGame){
            sh.postSaveLoadEvent.Add(onStart);
        } else {
            onStart();
        }
    }

    void onStart() {
        if (objrend.gameObject.layer != 9)
        {
            return;
        }
        randommagnum = Random.Range(0, materials.Length);
        // Level 70 Janitor forces index 1, or 2 for a renderer named "blue"; otherwise the random
        // pick is used.
        int chosenMat = ((Inventory3D.level == 70 && Inventory3D.classOf == Inventory3D.ClassInShape.Janitor) ? (objrend.name != "blue") ? 1 : 2 : randommagnum); //supression
        // Index 2, whether forced or random, is turned into 0.
        if (chosenMat == 2)
        {
            chosenMat = 0;
        }
        setMaterial(chosenMat);
        // These name, level and class matches override the choice with material 1, as do names
        // containing "TUT" below.
        if ((objrend.gameObject.transform.parent.name == "Mag2" && objrend.name == "blue2"&&Inventory3D.level==60 && Inventory3D.classOf == Inventory3D.ClassInShape.Cultist)|| (objrend.gameObject.transform.parent.name == "Mag2 (1)" && objrend.name == "blue2"))
        {
            setMaterial(1);
        }
        if (objrend.gameObject.name.Contains("TUT"))
        {
            setMaterial(1);
        }
    }

    public void setMaterial(int i){
        objrend.material = materials[i];
        randommagnum = i;
    }
}
