using UnityEngine;

public class GameAnalytics : MonoBehaviour
{
    public static GameAnalytics Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Sends the level being left.
    /// </summary>
    public void SubmitData()
    {
        RiseSdk.Instance.TrackEvent("level", TargetHolder.level.ToString());
    }
}
