/*
 * Switches the game to another scene. The save-system path loads directly; otherwise an
 * asynchronous load fills a progress bar. isloading blocks further loadLevel calls once a load has
 * begun. LateUpdate moves a fade timer and lets a key press, when the cursor is hidden or over UI,
 * force an immediate LoadScene. While fading is set, it also fades the UI images and loads once
 * alpha drops below 0.1. Start registers this with the MainMenu on the GameplayMenu object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering.HighDefinition;
using UnityEngine.EventSystems;

public class LoadingScreen : MonoBehaviour
{
    public Image bar;
    public Image bg;
    public Image barbg;
    private bool fading;
    private float fadeTime;
    private float maxFadeTime;
    string levelToLoad;
    MainMenu mainMenu;
    public int currentLevelNumber;
    public Camera mainCamera;
    void Start()
    {
        mainMenu = FindObjectOfType<GameplayMenu>()?.GetComponent<MainMenu>();
        if (mainMenu != null)
        {
            mainMenu.loadScreen = this;
        }
    }
    public void loadLevel(string levelname, bool fromSaveSystem = false)
    {
        if (isloading == false)
        {
            // soundOn is only assigned inside AsyncLoad, so before any async load it is still
            // false and the music stop event is posted.
            if (soundOn == false)
            {
                LiveMusicManager.EVNEVO.PostEvent("StopMusicMenu");
            }

            levelToLoad = levelname;

            if (fromSaveSystem)
            {
                currentlyLoading = true;
                isloading = true;
                loadLevelAfterFade();
            }
            else StartCoroutine(AsyncLoad(levelname));
        }



    }

    bool forceFade = false;
    public bool currentlyLoading;
    private bool isloading;
    TimeController timecontrol;
    bool paused;
    private bool soundOn;
    private static bool loadingSave;
    PlayerMovement player => FindObjectOfType<PlayerMovement>();

    private void LateUpdate()
    {
        float alpha;
        if (isloading)
        {
            // Input.anyKey includes mouse buttons.
            if (Input.anyKey && !forceFade)
            {
                if (!Cursor.visible || EventSystem.current.IsPointerOverGameObject())
                    forceFade = true;
            }
        }
        if (fading)
        {
            fadeTime += Time.unscaledDeltaTime;
            alpha = (fadeTime / maxFadeTime);
        }
        else
        {
            fadeTime -= Time.unscaledDeltaTime;
            alpha = (fadeTime / maxFadeTime);
        }
        // Subtracting 0.5 means any alpha under 0.6 triggers a synchronous LoadScene of
        // levelToLoad on this frame.
        if (forceFade)
        {
            alpha -= 0.5f;

            if (alpha < 0.1f)
            {
                alpha = 0.1f;
                forceFade = false;
                SceneManager.LoadScene(levelToLoad);
            }
        }
        if (fading == true)
        {
            bool finished = false;
            if (bar != null)
            {
                bar.color = new Color(bar.color.r, bar.color.g, bar.color.b, alpha);
                bg.color = new Color(bg.color.r, bg.color.g, bg.color.b, alpha);
                barbg.color = new Color(barbg.color.r, barbg.color.g, barbg.color.b, alpha);
                if (alpha < 0.1f)
                {

                    finished = true;
                }
            }
            else
            {
                if (alpha < 0.1f)
                {
                    finished = true;
                }
            }
            // The stop event and LoadScene run on every frame that the alpha stays under 0.1 while
            // fading.
            if (finished == true)
            {
                LiveMusicManager.EVNEVO.PostEvent("StopMainMenu");
                SceneManager.LoadScene(levelToLoad);
            }

        }
    }
    void loadLevelAfterFade()
    {
        // The stop event is posted only when the child MainMenu reports soundOn as true.
        switch (GetComponentInChildren<MainMenu>().soundOn)
        {
            case true:
                LiveMusicManager.EVNEVO.PostEvent("StopMainMenu");
                break;

        }

        SceneManager.LoadScene(levelToLoad);
    }


    IEnumerator AsyncLoad(string levelname)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelname);
        // soundOn is taken from a MainMenu on this same object, if there is one.
        if (GetComponent<MainMenu>() != null)
        {
            soundOn = GetComponent<MainMenu>().soundOn;
        }
        if (soundOn == false)
        {
            LiveMusicManager.EVNEVO.PostEvent("StopMainMenu");
        }

        isloading = true;
        while (!operation.isDone)
        {

            // AsyncOperation.progress stays at 0.9 until scene activation, so dividing by 0.9 maps
            // that to a full bar; 0.45 shows half.
            bar.fillAmount = Mathf.Clamp01(operation.progress / 0.9f);

            yield return null;
        }


        yield break;
    }


}
