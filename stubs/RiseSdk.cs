// Stand-in for the RiseSdk native services layer (ads, banners, payments, cloud): it only logs what
// it was asked. The native layer's answers reach RiseSdkListener's receivers by name (SendMessage).
using UnityEngine;

public class RiseSdk
{
    public static readonly RiseSdk Instance = new RiseSdk();

    public void OnStart() { Debug.Log("RiseSdk.OnStart"); }

    public void OnPause() { Debug.Log("RiseSdk.OnPause"); }

    public void OnResume() { Debug.Log("RiseSdk.OnResume"); }

    public void OnStop() { Debug.Log("RiseSdk.OnStop"); }

    public void OnDestroy() { Debug.Log("RiseSdk.OnDestroy"); }

    public void CloseBanner() { Debug.Log("RiseSdk.CloseBanner"); }

    public void TrackEvent(string category, string action) { Debug.Log("RiseSdk.TrackEvent " + category + " " + action); }
}
