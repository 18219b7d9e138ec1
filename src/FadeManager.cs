/*
 * Fades the screen to black over a given time, loads the next scene at full black, then fades back
 * in. A single instance is made on first use of Instance and kept across scene loads. LoadScene
 * only records the request, Update moves fadeAlpha a step each frame, and OnGUI draws a
 * full-screen black texture at that alpha.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 画面をだんだん暗くしてからシーンを読み込み、また明るくする。シーンをまたいで残る。
/// </summary>
public class FadeManager : MonoBehaviour
{
    private static FadeManager instance;

    private float fadeAlpha = 0;
    private bool isFading = false;
    private bool isFadeOut = false;
    private float fadeInterval;
    private string nextScene;

    public static FadeManager Instance
    {
        get
        {
            //最初に使われたときに自分のGameObjectを作りたい
            if (instance == null)
            {
                GameObject obj = new GameObject("FadeManager");
                // The scene load that this object triggers unloads everything not kept, so without
                // this line the fade-in half would never run.
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<FadeManager>();
            }
            return instance;
        }
    }

    public void LoadScene(string scene, float interval)
    {
        //フェード中なら何もしない
        if (isFading)
        {
            // A second request during a fade is dropped, so only the first scene is loaded.
            return;
        }
        nextScene = scene;
        fadeInterval = interval;
        fadeAlpha = 0;
        isFadeOut = true;
        isFading = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isFading)
        {
            return;
        }

        if (isFadeOut)
        {
            //暗くし終わったらシーンを読み込みたい
            fadeAlpha = Mathf.Clamp01(fadeAlpha + Time.deltaTime / fadeInterval);
            if (fadeAlpha >= 1)
            {
                SceneManager.LoadScene(nextScene);
                // Clearing isFadeOut here makes the load happen once and turns the following
                // frames into the fade-in.
                isFadeOut = false;
            }
        }
        else
        {
            fadeAlpha = Mathf.Clamp01(fadeAlpha - Time.deltaTime / fadeInterval);
            if (fadeAlpha <= 0)
            {
                isFading = false;
            }
        }
    }

    void OnGUI()
    {
        //画面全体に黒を重ねたい
        GUI.color = new Color(0, 0, 0, fadeAlpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
    }
}
