//This is an object that listens to message from RiseSdk
using System;
using UnityEngine;

/// <summary>
/// Turns incoming string messages into typed static events. Each handler below takes one string,
/// converts it to a bool flag, an int, or a code plus text, and raises the matching event. Its
/// Unity lifecycle callbacks forward pause, resume and quit to the RiseSdk singleton held in a
/// static field.
/// </summary>
public class RiseSdkListener : MonoBehaviour {

  /// <summary>
  /// The events are static, so subscribers attach without a reference to the listener object and
  /// stay attached even if the listener is replaced.
  /// </summary>
  public static event Action OnExitCanceledEvent;

  public static event Action<string> GoogleAuthResultEvent;

  public static event Action<bool, string> OnGoogleCloudLoadResultEvent;

  public static event Action<int> GetRewardAdSuccessEvent;

  /// <summary>
  /// The four payment events and the five ad events get an int parsed from the text before the
  /// first colon, plus the text between the first and second colons.
  /// </summary>
  public static event Action<int, string> OnPaymentTimesOutEvent;
  public static event Action<int, string> OnPaymentSuccessEvent;
  public static event Action<int, string> OnPaymentFailureEvent;
  public static event Action<int, string> OnPaymentCancelEvent;

  public static event Action<string> OnAlertDlgBtnClickEvent;
  public static event Action<string> OnLoadAchievementsCompleteEvent;
  public static event Action<string> OnSdkInitCompleteEvent;
  public static event Action<int, string> OnAdShowEvent;
  public static event Action<int, string> OnAdHideEvent;
  public static event Action<int, string> OnAdFailedEvent;
  public static event Action<int, string> OnAdClickEvent;
  public static event Action<int, string> OnAdLoadedEvent;

  public static event Action<string, string> OnGetRankEvent;
  public static event Action<string, string> OnGetLevelRankEvent;
  public static event Action<string, string> OnGetMyselfRankEvent;

  /// <summary>
  /// Most cloud events pair a Success and a Failure handler that share one event and differ only in
  /// the bool. HasNewMail, VerifyMail, Verified and SalesClick instead decode the string itself.
  /// </summary>
  public static event Action<bool, string> OnCloudSubmitScoreEvent;
  public static event Action<bool, string> OnCloudSubmitNameEvent;
  public static event Action<bool, string> OnCloudGetNameEvent;
  public static event Action<bool, string> OnCloudGetLeaderBoardsEvent;
  public static event Action<bool, string> OnCloudGetAllLeaderBoardsEvent;
  public static event Action<bool, string> OnCloudGetLeaderBoardsCountEvent;
  public static event Action<bool, string> OnCloudGetLeaderBoardsTitlesEvent;
  public static event Action<bool, string> OnCloudGetAllLeaderBoardsTitlesEvent;
  public static event Action<bool, string> OnCloudSignInEvent;
  public static event Action<bool, string> OnCloudFeedbackEvent;
  public static event Action<bool, string> OnCloudGetMailEvent;
  /// <summary>
  /// Raised with true only when the trimmed message is exactly "1".
  /// </summary>
  public static event Action<bool> OnCloudHasNewMailEvent;
  public static event Action<bool> OnCloudVerifyMailEvent;
  public static event Action<bool, string> OnCloudGetNoticeEvent;
  public static event Action<int> OnCloudSalesClickEvent;
  public static event Action<bool, string> OnCloudGetSalesEvent;
  public static event Action<bool, string> OnCloudGetExtraEvent;
  public static event Action<bool, string> OnCloudGetMSecTimeEvent;
  public static event Action<bool> OnCloudVerifiedEvent;

  public static event Action<string> OnBannerShowEvent;
  public static event Action<string> OnBannerHideEvent;
  public static event Action<string> OnBannerFailedEvent;
  public static event Action<string> OnBannerClickEvent;
  public static event Action<string> OnBannerLoadedEvent;

  public static event Action<string> OnFacebookLoginSuccessEvent;
  public static event Action<string> OnFacebookLoginFailureEvent;
  public static event Action<string> OnFacebookLoginCancelEvent;
  public static event Action<string> OnFacebookShareSuccessEvent;
  public static event Action<string> OnFacebookShareFailureEvent;
  public static event Action<string> OnFacebookShareCancelEvent;
  public static event Action<string> OnFacebookInviteSuccessEvent;
  public static event Action<string> OnFacebookInviteFailureEvent;
  public static event Action<string> OnFacebookInviteCancelEvent;
  public static event Action<string> OnFacebookChallengeSuccessEvent;
  public static event Action<string> OnFacebookChallengeFailureEvent;
  public static event Action<string> OnFacebookChallengeCancelEvent;

  /// <summary>
  /// Unity's overloaded bool test treats a destroyed listener as false, so Instance finds or
  /// creates a new one after the cached one is destroyed.
  /// </summary>
  private static RiseSdkListener _instance;

  /// <summary>
  /// The field shares its type's name. In "RiseSdk.Instance", C# binds the name to the type, so the
  /// static singleton is fetched.
  /// </summary>
  private static RiseSdk RiseSdk;

  /// <summary>
  /// Returns the cached listener if there is one, otherwise one already in the scene, otherwise one
  /// created on a new GameObject.
  /// </summary>
  public static RiseSdkListener Instance
  {
    get
    {
      if (!_instance)
      {
        // A listener found here is not marked DontDestroyOnLoad, so it lasts only as long as its
        // scene.
        _instance = FindObjectOfType(typeof(RiseSdkListener)) as RiseSdkListener;


        if (!_instance)
        {
          var obj = new GameObject("RiseSdkListener");
        // The field is set before AddComponent, which runs Awake at once; Awake sets it too, for a
        // listener already placed in the scene.
        RiseSdk = RiseSdk.Instance;
          _instance = obj.AddComponent<RiseSdkListener>();
          // Keeps the created listener alive across scene loads, so lifecycle forwarding and the
          // handlers keep running.
          DontDestroyOnLoad(obj);
        }
      }

      return _instance;
    }
  }

  /// <summary>
  /// Parses a decimal integer and returns 0, logging the exception message, when parsing fails. "5"
  /// gives 5, while null, "", "abc" or "99999999999" (overflow) all give 0.
  /// </summary>
  private static int parseInt(string data)
  {
    int state = 0;
    try
    {
      state = int.Parse(data);
    }
    catch (Exception e)
    {
      state = 0;
      Debug.Log(e.Message);

    }

    return state;
  }

  /// <summary>
  /// Only the pause transition (true) is forwarded. Unpausing sends nothing; OnResume is sent when
  /// focus returns in OnApplicationFocus.
  /// </summary>
  void OnApplicationPause(bool pauseStatus)
  {
    if (pauseStatus)
    {
      RiseSdk.OnPause();
    }
  }

  /// <summary>
  /// Only gaining focus is forwarded.
  /// </summary>
  void OnApplicationFocus(bool focusStatus)
  {
    if (focusStatus)
    {
      RiseSdk.OnResume();
    }
  }

  /// <summary>
  /// Stops the SDK and then destroys it, in that order.
  /// </summary>
  void OnApplicationQuit()
  {
    RiseSdk.OnStop();
    RiseSdk.OnDestroy();
  }

  /// <summary>
  /// Runs on every listener that wakes, whether it was created by Instance or placed in a scene, so
  /// each one calls RiseSdk.OnStart.
  /// </summary>
  void Awake()
  {
    RiseSdk = RiseSdk.Instance;
    RiseSdk.OnStart();
  }

  // 点击返回按钮，弹出提示对话框时，用户选择了取消按钮。
  void OnExitCanceled(string data)
  {
    // The message is ignored, since the event carries no data.
    OnExitCanceledEvent();
  }

  void GoogleAuthResult(string data)
  {
    GoogleAuthResultEvent(data);
  }

  /// <summary>
  /// Fail and Success share one event, passing false or true with the raw string.
  /// </summary>
  void OnGoogleCloudLoadResultFail(string data)
  {
    OnGoogleCloudLoadResultEvent(false, data);
  }

  void OnGoogleCloudLoadResultSuccess(string data)
  {
    OnGoogleCloudLoadResultEvent(true, data);
  }

  /// <summary>
  /// Unlike the other handlers, this checks for subscribers first; with none, it logs and drops the
  /// reward instead of raising. Parsing goes through parseInt, so "10" raises 10 and a non-numeric
  /// message raises 0.
  /// </summary>
  void GetRewardAdSuccess(string data)
  {
      Debug.Log("GetRewardAdSuccess + " + data);
      int state = parseInt(data);

      if(null != GetRewardAdSuccessEvent && GetRewardAdSuccessEvent.GetInvocationList().Length > 0)
      {
          GetRewardAdSuccessEvent(state);
      }
      else
      {
          Debug.Log("GetRewardAdSuccessEvent Length = 0");
      }
      
      Debug.Log("GetRewardAdSuccess complete");
  }


  /// <summary>
  /// Expects "code:text": "3:sku" raises (3, "sku"). A second colon cuts the text, so "3:a:b"
  /// raises (3, "a"). int.Parse is used directly rather than parseInt, so a non-numeric code throws
  /// instead of becoming 0.
  /// </summary>
  void PaymentOnTimesOut(string data)
  {
    string[] dataArray = data.Split(':');
    OnPaymentTimesOutEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  void PaymentOnSuccess(string data)
  {
    string[] dataArray = data.Split(':');
    OnPaymentSuccessEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  void PaymentOnFailure(string data)
  {
    string[] dataArray = data.Split(':');
    OnPaymentFailureEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  void PaymentOnCancel(string data)
  {
    string[] dataArray = data.Split(':');
    OnPaymentCancelEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  /// <summary>
  /// A null message is passed on as an empty string.
  /// </summary>
  void OnAlertDlgBtnClick(string msg)
  {
    msg = msg == null ? "" : msg;

    OnAlertDlgBtnClickEvent(msg);
  }

  void OnLoadAchievementsComplete(string json)
  {
    // A null payload becomes "{}", so subscribers get an empty JSON object rather than null.
    json = json == null ? "{}" : json;

    OnLoadAchievementsCompleteEvent(json);
  }

  void SdkInitComplete(string data)
  {
    data = (data == null)? "" : data;
    OnSdkInitCompleteEvent(data);
  }

  /// <summary>
  /// Uses the same "code:text" split as the payment handlers: "1:video" raises (1, "video").
  /// </summary>
  void OnAdShow(string data)
  {
    string[] dataArray = data.Split(':');
    OnAdShowEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  void OnAdHide(string data)
  {
    string[] dataArray = data.Split(':');
    OnAdHideEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  void OnAdFailed(string data)
  {
    string[] dataArray = data.Split(':');
    OnAdFailedEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  void OnAdClick(string data)
  {
    string[] dataArray = data.Split(':');
    OnAdClickEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  void OnAdLoaded(string data)
  {
    string[] dataArray = data.Split(':');
    OnAdLoadedEvent(int.Parse(dataArray[0]), dataArray[1]);
  }

  /// <summary>
  /// Banner messages pass through unchanged, with no splitting or parsing.
  /// </summary>
  void OnBannerShow(string data)
  {
    OnBannerShowEvent(data);
  }

  void OnBannerHide(string data)
  {
    OnBannerHideEvent(data);
  }

  void OnBannerFailed(string data)
  {
    OnBannerFailedEvent(data);
  }

  void OnBannerClick(string data)
  {
    OnBannerClickEvent(data);
  }

  void OnBannerLoaded(string data)
  {
    OnBannerLoadedEvent(data);
  }

    //Event for Cloud
    void OnCloudSubmitScoreSuccess(string data)
    {
        // Each Success and Failure handler raises the same event with true or false and the
        // unchanged message.
        OnCloudSubmitScoreEvent(true, data);
    }

    void OnCloudSubmitScoreFailure(string data)
    {
        OnCloudSubmitScoreEvent(false, data);
    }

    void OnCloudGetLeaderBoardsSuccess(string data)
    {
        OnCloudGetLeaderBoardsEvent(true, data);
    }
    
    void OnCloudGetLeaderBoardsFailure(string data)
    {
        OnCloudGetLeaderBoardsEvent(false, data);
    }

    void OnCloudGetAllLeaderBoardsSuccess(string data)
    {
        OnCloudGetAllLeaderBoardsEvent(true, data);
    }
    
    void OnCloudGetAllLeaderBoardsFailure(string data)
    {
        OnCloudGetAllLeaderBoardsEvent(false, data);
    }

    void OnCloudGetLeaderBoardsCountSuccess(string data)
    {
        OnCloudGetLeaderBoardsCountEvent(true, data);
    }

    void OnCloudGetLeaderBoardsCountFailure(string data)
    {
        OnCloudGetLeaderBoardsCountEvent(false, data);
    }

    void OnCloudGetLeaderBoardsTitlesSuccess(string data)
    {
        OnCloudGetLeaderBoardsTitlesEvent(true, data);
    }

    void OnCloudGetLeaderBoardsTitlesFailure(string data)
    {
        OnCloudGetLeaderBoardsTitlesEvent(false, data);
    }

    void OnCloudGetAllLeaderBoardsTitlesSuccess(string data)
    {
        OnCloudGetAllLeaderBoardsTitlesEvent(true, data);
    }

    void OnCloudGetAllLeaderBoardsTitlesFailure(string data)
    {
        OnCloudGetAllLeaderBoardsTitlesEvent(false, data);
    }

    void OnCloudSignInSuccess(string data)
    {
        OnCloudSignInEvent(true, data);
    }

    void OnCloudSignInFailure(string data)
    {
        OnCloudSignInEvent(false, data);
    }

    void OnCloudFeedbackSuccess(string data)
    {
        OnCloudFeedbackEvent(true, data);
    }

    void OnCloudFeedbackFailure(string data)
    {
        OnCloudFeedbackEvent(false, data);
    }

    void OnCloudGetMailSuccess(string data)
    {
        OnCloudGetMailEvent(true, data);
    }

    void OnCloudGetMailFailure(string data)
    {
        OnCloudGetMailEvent(false, data);
    }

    void OnCloudHasNewMail(string data)
    {
        // Trims whitespace first, so " 1" or "1\n" raise true, while "0", "", "true" or "01" raise
        // false.
        OnCloudHasNewMailEvent(data.Trim().Equals("1"));
    }

    void OnCloudVerifyMail(string data)
    {
        OnCloudVerifyMailEvent(data.Trim().Equals("1"));
    }

    void OnCloudGetNoticeSuccess(string data)
    {
        OnCloudGetNoticeEvent(true, data);
    }

    void OnCloudGetNoticeFailure(string data)
    {
        OnCloudGetNoticeEvent(false, data);
    }

    void OnCloudSalesClick(string data)
    {
        // Null or empty text becomes "0", so the event gets 0. Any other text goes to int.Parse,
        // so a non-numeric value throws instead of defaulting to 0 as parseInt would.
        data = (data == null || data.Length < 1) ? "0" : data;
        OnCloudSalesClickEvent(int.Parse(data));
    }

    void OnCloudGetSalesSuccess(string data)
    {
        OnCloudGetSalesEvent(true, data);
    }

    void OnCloudGetSalesFailure(string data)
    {
        OnCloudGetSalesEvent(false, data);
    }

    void OnCloudGetExtraSuccess(string data)
    {
        OnCloudGetExtraEvent(true, data);
    }

    void OnCloudGetExtraFailure(string data)
    {
        OnCloudGetExtraEvent(false, data);
    }

    void OnCloudGetMSecTimeSuccess(string data)
    {
        OnCloudGetMSecTimeEvent(true, data);
    }

    void OnCloudGetMSecTimeFailure(string data)
    {
        OnCloudGetMSecTimeEvent(false, data);
    }

    /// <summary>
    /// Uses the same trimmed "1" test as the mail handlers.
    /// </summary>
    void OnCloudVerified(string data)
    {
        OnCloudVerifiedEvent(data.Trim().Equals("1"));
    }

    void OnCloudSubmitNameSuccess(string data)
    {
        OnCloudSubmitNameEvent(true, data);
    }

    void OnCloudSubmitNameFailure(string data)
    {
        OnCloudSubmitNameEvent(false, data);
    }

    void OnCloudGetNameSuccess(string data)
    {
        OnCloudGetNameEvent(true, data);
    }

    void OnCloudGetNameFailure(string data)
    {
        OnCloudGetNameEvent(false, data);
    }

  //Events for Facebook
  private void facebookLoginSuccess(string id)
  {
    // Each Facebook handler passes its string to its event unchanged: an id for success, a message
    // for failure and cancel.
    OnFacebookLoginSuccessEvent(id);
  }

  private void facebookLoginFailure(string msg)
  {
    OnFacebookLoginFailureEvent(msg);
  }

  private void facebookLoginCancel(string msg)
  {
    OnFacebookLoginCancelEvent(msg);
  }

  private void facebookShareSuccess(string id)
  {
    OnFacebookShareSuccessEvent(id);
  }

  private void facebookShareFailure(string msg)
  {
    OnFacebookShareFailureEvent(msg);
  }

  private void facebookShareCancel(string msg)
  {
    OnFacebookShareCancelEvent(msg);
  }

  private void facebookInviteSuccess(string id)
  {
    OnFacebookInviteSuccessEvent(id);
  }

  private void facebookInviteFailure(string msg)
  {
    OnFacebookInviteFailureEvent(msg);
  }

  private void facebookInviteCancel(string msg)
  {
    OnFacebookInviteCancelEvent(msg);
  }

  private void facebookChallengeSuccess(string id)
  {
    OnFacebookChallengeSuccessEvent(id);
  }

  private void facebookChallengeFailure(string msg)
  {
    OnFacebookChallengeFailureEvent(msg);
  }

  private void facebookChallengeCancel(string msg)
  {
    OnFacebookChallengeCancelEvent(msg);
  }
}
