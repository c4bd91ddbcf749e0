using UnityEngine;

public class PlayerFX : MonoBehaviour
{
    public float fadeTime = 1f;
    [HideInInspector]
    public float fadeAlpha;
    bool fadingIn;

    public void fadeIn()
    {
        fadingIn = true;
    }

    void Update()
    {
        if (fadingIn)
        {
            fadeAlpha = Mathf.MoveTowards(fadeAlpha, 0f, Time.deltaTime / fadeTime);
            fadingIn = fadeAlpha > 0f;
        }
    }
}
