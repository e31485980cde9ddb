/*
 * Shows a loading bar while the main scene loads additively, then fades out a background panel and
 * a title panel and destroys itself. The LoadView coroutine, started from Start, updates the bar
 * and percentage text each frame. It also sets fadeStartAt, the timestamp Update reads to drive
 * the fade.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Main : MonoBehaviour
{
    public GameObject BgPanel;
    public GameObject TitlePanel;

    float fadeStartAt = 0;
    const float FADE_DURATION = 2.0f;

    public Slider loadingBar;
    public Text progressText;

    private void Start()
    {
        StartCoroutine("LoadView");
    }

    private void Update()
    {
        if (fadeStartAt == 0) return;

        var bg = BgPanel.GetComponent<CanvasRenderer>();
        var canvas = TitlePanel.GetComponent<CanvasGroup>();
        float duration = 1.0f;
        // The background fades over the first second and the title over the next; at 1.5 s, bg
        // alpha is already 0 and title alpha is 0.5.
        float newAlphaBg = (Time.time - fadeStartAt) / duration;
        float newAlphaTitle = (Time.time - fadeStartAt - duration) / duration;

        bg.SetColor(new Color(1, 1, 1, 1 - newAlphaBg));
        canvas.alpha = (1 - newAlphaTitle);

        // Reached just after 2 s from fadeStartAt, when both panels are fully transparent.
        if (newAlphaTitle > 1)
        {
            Destroy(gameObject);
        }    
    }

    IEnumerator LoadView()
    {
        //シーンの非同期読み込み
        AsyncOperation async = Application.LoadLevelAdditiveAsync("SceneMainPC");

        //ローディング画面を表示
        while (!async.isDone)
        {
            // Refreshed every frame while loading, so elapsed time stays near zero and both panels
            // stay opaque.
            fadeStartAt = Time.time;
            //読み込みの進捗状況を取得
            var progressVal = async.progress;
            //ロードバーに現在の進捗具合を反映
            loadingBar.value = progressVal;
            //パーセンテージ表記に変えて表示
            float progressPercent = (progressVal / 0.9f) * 100;
            // Unity reports progress up to 0.9 before activation, so dividing by 0.9 maps that to
            // 100; 0.45 shows 50%.
            progressText.text = ((int)progressPercent).ToString() + "%";
            //画面表示おわり、次のフレームに処理を移す
            yield return null;
        }

        // Zero keeps Update from fading while the title waits.
        fadeStartAt = 0;
        yield return new WaitForSeconds(FADE_DURATION);
        // Setting a nonzero time here starts the fade in Update.
        fadeStartAt = Time.time;
    }
}
