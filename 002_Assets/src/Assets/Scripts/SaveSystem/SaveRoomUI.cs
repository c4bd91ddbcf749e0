/*
 * Shows a save-room icon whose sprite switches whenever SaveHandler.IsClearWithSaveRooms changes,
 * staying fully visible for 2 seconds before fading over about one second.
 */
using UnityEngine;
using UnityEngine.UI;
public class SaveRoomUI : MonoBehaviour
{
    public Image logImage; // sprite changes

    public Sprite[] sprites;

    //fades sprite in/out
    public float alphaColor;
    public float timer;
    SaveHandler saveHandler;
    bool wasClear;

    // Use this for initialization
    void Start()
    {
        saveHandler = FindObjectOfType<SaveHandler>();
    }

    // Update is called once per frame
    void Update()
    {
        bool clear = saveHandler.IsClearWithSaveRooms();
        if (clear != wasClear)
        {
            wasClear = clear;
            // Uses sprites[1] when saving is allowed and sprites[0] otherwise, so at least two
            // sprites are needed.
            logImage.sprite = sprites[clear ? 1 : 0];
            alphaColor = 1f;
            timer = 2f;
        }
        timer -= Time.deltaTime;
        if (timer < 0f) alphaColor = Mathf.Max(0f, alphaColor - Time.deltaTime);
        logImage.color = new Color(logImage.color.r, logImage.color.g, logImage.color.b, alphaColor);
    }
}
