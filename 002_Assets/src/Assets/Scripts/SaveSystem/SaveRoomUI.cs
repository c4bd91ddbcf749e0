using UnityEngine;
using UnityEngine.UI;
public class SaveRoomUI : MonoBehaviour
{
    public Image logImage; // sprite changes

    public Sprite[] sprites;

    //fades sprite in/out
    public float alphaColor;
    public float timer;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
