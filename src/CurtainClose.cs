/*
 * Branches on the shared game state in ToScenesOrMap: from Default it closes the play menu, plays
 * a click, spends one life and moves to OnLoad, while from Complete or any state but OnLoad it
 * resets to Default, stops the level manager's coroutines and clears its running flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurtainClose : MonoBehaviour
{
    public GameObject menuPlay;
    public GameObject menuComplete;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ToScenesOrMap()
    {
        if (LevelManager.Instance.gameStatus == GameState.Default)
        {
            Debug.Log("进入游戏");
            menuPlay.GetComponent<MenuPlayForm>().CloseMenu();
            SoundBase.Instance.SoundBaseAudioSource.PlayOneShot(SoundBase.Instance.click);
            // The life is spent just before the state becomes OnLoad, so a repeat call while
            // loading lands in the do-nothing branch and spends none.
            InitScript.Instance.SpendLife(1);
            LevelManager.Instance.gameStatus = GameState.OnLoad;
            Resources.UnloadUnusedAssets();
            ADHelper.Instance.CloseBanner();
        }
        else if (LevelManager.Instance.gameStatus == GameState.Complete)
        {
            Debug.Log("游戏完成==" + LevelManager.Instance.gameStatus);
            LevelManager.Instance.gameStatus = GameState.Default;
            LevelManager.Instance.StopAllCoroutines();
            LevelManager.Instance.MainCoroutineRunning = false;
        }
        else if (LevelManager.Instance.gameStatus == GameState.OnLoad)
        {
            Debug.Log("什么都不做");
        }
        else
        {
            // Only states other than Default, Complete and OnLoad submit analytics and recollect
            // particle systems before the same reset as Complete.
            GameAnalytics.Instance.SubmitData();
            ParticleManager.Instance.ReCollectParticleSystem();
            LevelManager.Instance.gameStatus = GameState.Default;
            LevelManager.Instance.StopAllCoroutines();
            LevelManager.Instance.MainCoroutineRunning = false;

        }
    }
    public void SetFalse()
    {
        this.gameObject.SetActive(false);
    }
}
