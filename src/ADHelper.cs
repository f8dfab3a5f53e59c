using UnityEngine;

public class ADHelper : MonoBehaviour
{
    public static ADHelper Instance;

    public int FREE_BOOST_COUNT;
    /// <summary>
    /// The free boosts used so far.
    /// </summary>
    public int GetFreeBoostCount;

    void Awake()
    {
        Instance = this;
        // Nothing else creates the SDK's listener; the first use makes it and starts the SDK.
        _ = RiseSdkListener.Instance;
    }

    public void CloseBanner()
    {
        RiseSdk.Instance.CloseBanner();
    }
}
