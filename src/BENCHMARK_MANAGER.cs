/*
 * Runs a scripted benchmark. Start applies the saved graphics settings and shows only the tutorial
 * panel. START_TEST hides that panel and turns on the camera path, the FPS graph and the music.
 * Update then polls the path's progress every 30th frame to move the progress bar and text. Once
 * rounded progress passes 98 percent, Update stops the run, fills the min, average and max FPS
 * labels and a verdict from the GraphyManager on GRAPH, and sets FINISH so this happens only once.
 * QUIT returns to scene 0, while QUIT_AFTER_END first stores the integer average FPS under
 * "BENCHMARK".
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Tayx.Graphy;


public class BENCHMARK_MANAGER : MonoBehaviour
{
    public Image FILL;
    public GameObject POLOSA;
    public GameObject GRAPH;
    public GameObject CAMERA_PATH;
    public Text PROGRES_TXT;
    private float G;

    public GameObject PREOGRESS;

    public GameObject FPS_TUTORIAL;
    public GameObject FPS_RESULT;

    public AudioClip CLICK;

    /// <summary>
    /// Set once the results are shown, so that later polls in Update do not rebuild the result
    /// panel or touch the audio and objects again.
    /// </summary>
    bool FINISH;

    public Text FPS_MIN;
    public Text FPS_AV;
    public Text FPS_MAX;
    public Text RESULT_TEXT;

    private void Start()
    {
        POLOSA.SetActive(false);
        FILL.fillAmount = 0;
        G = 0;
        FINISH = false;

        // Saved VIEW_DISTANCE levels 0 to 3 each set a far clip plane with a fog band that starts
        // 20 to 30 units before it. Any other value leaves the scene's own camera and fog
        // settings.
        if (ES2.Load<int>("VIEW_DISTANCE") == 0)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 110;
            RenderSettings.fogStartDistance = 90;
            RenderSettings.fogEndDistance = 110;
        }
        if (ES2.Load<int>("VIEW_DISTANCE") == 1)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 140;
            RenderSettings.fogStartDistance = 120;
            RenderSettings.fogEndDistance = 150;
        }
        if (ES2.Load<int>("VIEW_DISTANCE") == 2)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 170;
            RenderSettings.fogStartDistance = 150;
            RenderSettings.fogEndDistance = 180;
        }
        if (ES2.Load<int>("VIEW_DISTANCE") == 3)
        {
            RenderSettings.fog = true;
            Camera.main.farClipPlane = 220;
            RenderSettings.fogStartDistance = 190;
            RenderSettings.fogEndDistance = 225;
        }

        // The main camera must carry an FxPro component, since both branches dereference it.
        if (ES2.Load<int>("BLOOMFX") == 1)
        {
            Camera.main.GetComponent<FxPro>().enabled = true;
        }
        else
        {
            Camera.main.GetComponent<FxPro>().enabled = false;
        }

        if (ES2.Load<int>("FILTER") == 0)
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        }
        else
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
        }

        // TERRAIN levels 0 to 3 lower heightmapPixelError from 130 to 15, so higher levels draw
        // the active terrain's heightmap with more detail. basemapDistance is 170 at every level.
        if (ES2.Load<int>("TERRAIN") == 0)
        {
            Terrain.activeTerrain.heightmapPixelError = 130;
            Terrain.activeTerrain.basemapDistance = 170;
        }
        if (ES2.Load<int>("TERRAIN") == 1)
        {
            Terrain.activeTerrain.heightmapPixelError = 90;
            Terrain.activeTerrain.basemapDistance = 170;
        }
        if (ES2.Load<int>("TERRAIN") == 2)
        {
            Terrain.activeTerrain.heightmapPixelError = 60;
            Terrain.activeTerrain.basemapDistance = 170;
        }
        if (ES2.Load<int>("TERRAIN") == 3)
        {
            Terrain.activeTerrain.heightmapPixelError = 15;
            Terrain.activeTerrain.basemapDistance = 170;
        }

        // Until START_TEST runs, only the tutorial panel is visible and the progress bar and graph
        // stay hidden.
        FPS_TUTORIAL.SetActive(true);
        FPS_RESULT.SetActive(false);
        GRAPH.SetActive(false);
        PREOGRESS.SetActive(false);
    }

    public void START_TEST()
    {
        POLOSA.SetActive(true);
        FILL.fillAmount = 0;
        PREOGRESS.SetActive(true);
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position, 0.8f);
        FPS_TUTORIAL.SetActive(false);
        // Update reads CameraPathAnimator.percentage from this object, so it tracks the run's
        // progress.
        CAMERA_PATH.SetActive(true);
        GRAPH.SetActive(true);
        // This object's AudioSource plays during the run; Update stops it when the run finishes.
        this.gameObject.GetComponent<AudioSource>().Play();
    }
    public void QUIT()
    {
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position, 0.8f);
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Works like QUIT, but first saves the average FPS, truncated to an int, under the BENCHMARK
    /// key. GRAPH is read before the scene reload destroys it.
    /// </summary>
    public void QUIT_AFTER_END()
    {
        ES2.Save<int>((int)GRAPH.GetComponent<GraphyManager>().AverageFPS, "BENCHMARK");
        AudioSource.PlayClipAtPoint(CLICK, Camera.main.transform.position, 0.8f);
        Application.LoadLevel(0);
    }

    private void Update()
    {
        // The frame-rate cap is re-applied at 60 on every frame, and the verdict bands below top
        // out at above 55.
        Application.targetFrameRate = 60;

        // Progress and the finish check run only on every 30th frame, which is about twice a
        // second at 60 FPS.
        if (Time.frameCount % 30 == 0)
        {
            if (MENU_MANAGER.LANGUAGE == 0)
            {
                // percentage is a fraction from 0 to 1, and ×10000/100 turns it into a percent.
                // For example, 0.426 gives 42.6, which is shown as 43%.
                PROGRES_TXT.text = "PROGRESS: " + Mathf.Round(CAMERA_PATH.GetComponent<CameraPathAnimator>().percentage * 10000 / 100) + "%";
            }
            else
            {
                PROGRES_TXT.text = "ПРОГРЕСС: " + Mathf.Round(CAMERA_PATH.GetComponent<CameraPathAnimator>().percentage * 10000 / 100) + "%";
            }

            // The bar fill uses the raw fraction directly.
            FILL.fillAmount = CAMERA_PATH.GetComponent<CameraPathAnimator>().percentage;

            // The run finishes when the rounded percent is above 98, that is from 99 on. A
            // percentage of 0.99 gives 99 and triggers it; 0.984 gives 98 and does not.
            if (Mathf.Round(CAMERA_PATH.GetComponent<CameraPathAnimator>().percentage * 10000 / 100) > 98 & !FINISH)
            {
                POLOSA.SetActive(false);
                PREOGRESS.SetActive(false);
                this.gameObject.GetComponent<AudioSource>().Stop();
                CAMERA_PATH.SetActive(false);
                FPS_RESULT.SetActive(true);

                // The three checks run in order and the last match wins. MinFPS 40 stays green, 20
                // is yellow, and 12 matches both lower checks and ends red.
                if ((int)GRAPH.GetComponent<GraphyManager>().MinFPS > 29)
                {
                    FPS_MIN.color = new Color(0, 1, 0);
                }
                if ((int)GRAPH.GetComponent<GraphyManager>().MinFPS < 30)
                {
                    FPS_MIN.color = new Color(1, 1, 0);
                }
                if ((int)GRAPH.GetComponent<GraphyManager>().MinFPS < 15)
                {
                    FPS_MIN.color = new Color(1, 0, 0);
                }
                FPS_MIN.text = (int)GRAPH.GetComponent<GraphyManager>().MinFPS + " FPS";

                // Average and max use 45 and 30 as their color bands, instead of the 30 and 15
                // used for the minimum.
                if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 44)
                {
                    FPS_AV.color = new Color(0, 1, 0);
                }
                if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS < 45)
                {
                    FPS_AV.color = new Color(1, 1, 0);
                }
                if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS < 30)
                {
                    FPS_AV.color = new Color(1, 0, 0);
                }
                FPS_AV.text = (int)GRAPH.GetComponent<GraphyManager>().AverageFPS + " FPS";

                if ((int)GRAPH.GetComponent<GraphyManager>().MaxFPS > 44)
                {
                    FPS_MAX.color = new Color(0, 1, 0);
                }
                if ((int)GRAPH.GetComponent<GraphyManager>().MaxFPS < 45)
                {
                    FPS_MAX.color = new Color(1, 1, 0);
                }
                if ((int)GRAPH.GetComponent<GraphyManager>().MaxFPS < 30)
                {
                    FPS_MAX.color = new Color(1, 0, 0);
                }
                FPS_MAX.text = (int)GRAPH.GetComponent<GraphyManager>().MaxFPS + " FPS";

                // LANGUAGE 1 picks the Russian verdicts; any other value picks the English ones.
                if (MENU_MANAGER.LANGUAGE == 1)
                {
                    // Thresholds rise, and each later match overwrites the text and color, so the
                    // highest threshold passed wins. An average of 47 passes 10, 20, 30 and 40 and
                    // ends in the fourth band. An average of 10 or less matches none and leaves
                    // RESULT_TEXT as it was.
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 10)
                    {
                        RESULT_TEXT.color = new Color(1, 0, 0);
                        RESULT_TEXT.text = "РЕЗУЛЬТАТ: Ужасно";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 20)
                    {
                        RESULT_TEXT.color = new Color(1, 0.2f, 0);
                        RESULT_TEXT.text = "РЕЗУЛЬТАТ: Слабо";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 30)
                    {
                        RESULT_TEXT.color = new Color(1, 0.7f, 0);
                        RESULT_TEXT.text = "РЕЗУЛЬТАТ: СРЕДНЕ";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 40)
                    {
                        RESULT_TEXT.color = new Color(1, 1, 0);
                        RESULT_TEXT.text = "РЕЗУЛЬТАТ: ХОРОШО";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 50)
                    {
                        RESULT_TEXT.color = new Color(0.6f, 1, 0);
                        RESULT_TEXT.text = "РЕЗУЛЬТАТ: ОТЛИЧНО";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 55)
                    {
                        RESULT_TEXT.color = new Color(0, 1, 0);
                        RESULT_TEXT.text = "РЕЗУЛЬТАТ: ИДЕАЛЬНО";
                    }
                }
                else
                {
                    // These are the same bands as the Russian branch; for example, an average of
                    // 57 ends at PERFECT.
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 10)
                    {
                        RESULT_TEXT.color = new Color(1, 0, 0);
                        RESULT_TEXT.text = "RESULT: Very bad";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 20)
                    {
                        RESULT_TEXT.color = new Color(1, 0.2f, 0);
                        RESULT_TEXT.text = "RESULT: Bad";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 30)
                    {
                        RESULT_TEXT.color = new Color(1, 0.7f, 0);
                        RESULT_TEXT.text = "RESULT: Normal";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 40)
                    {
                        RESULT_TEXT.color = new Color(1, 1, 0);
                        RESULT_TEXT.text = "RESULT: Good";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 50)
                    {
                        RESULT_TEXT.color = new Color(0.6f, 1, 0);
                        RESULT_TEXT.text = "RESULT: Very good";
                    }
                    if ((int)GRAPH.GetComponent<GraphyManager>().AverageFPS > 55)
                    {
                        RESULT_TEXT.color = new Color(0, 1, 0);
                        RESULT_TEXT.text = "RESULT: PERFECT";
                    }
                }
                // The graph is hidden only after its stats are read, and QUIT_AFTER_END still
                // reads AverageFPS from its component later.
                GRAPH.SetActive(false);
                FINISH = true;
            }
        }

    }
}
