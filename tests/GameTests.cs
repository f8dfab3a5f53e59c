using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's singletons are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a fresh scene and reads what the stand-ins were asked from the log.
/// </summary>
public class GameTests
{
    readonly StringWriter log = new StringWriter();
    readonly Scene scene;

    public GameTests()
    {
        Console.SetOut(log);
        scene = new Scene();
    }

    string[] Lines() { return log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }

    int Asked(string line) { return Lines().Count(l => l == line); }

    static void Send(string receiver, string data) { RiseSdkListener.Instance.gameObject.SendMessage(receiver, data); }

    [Fact]
    public void J1_InitCharacter_PlacesRedHatThenWolf()
    {
        scene.Field.InitCharacter(BossType.None);
        var redHat = Character.Instance;
        Assert.NotSame(scene.RedHatPrefeb, redHat.gameObject);
        Assert.Same(scene.Level.transform, redHat.transform.parent);
        Assert.Equal(Vector3.one * 0.6f, redHat.transform.localScale);
        Assert.Equal(scene.Field.CharacterPosition, redHat.transform.localPosition);

        scene.Field.InitCharacter(BossType.BigGrayWolf);
        var wolf = Boss.Instance;
        Assert.False(redHat);
        Assert.NotSame(scene.BigGrayWolfPrefeb, wolf.gameObject);
        Assert.Same(scene.Level.transform, wolf.transform.parent);
        Assert.Equal(Vector3.one * 0.9f, wolf.transform.localScale);
        Assert.Equal(scene.Field.CharacterPosition, wolf.transform.localPosition);
        Assert.Equal(new[] { 30, 2, 3, 4, 5 }, new[] { wolf.hp, wolf.firstAttackRound, wolf.attackFrequency, wolf.obstacleAttackNum, wolf.resistance });
    }

    [Fact]
    public void J2_EndOfFieldAnimation_ShowsMaskAndStartsListedTutorial()
    {
        TargetHolder.level = 1;
        scene.Field.gameObject.SendMessage("EndAnimGamField");
        Assert.True(scene.Mask.activeSelf);
        Assert.True(scene.Tutorial.activeSelf);
    }

    [Fact]
    public void J3_PreFailedPopup_BelowLimitOffersFreeBoost()
    {
        scene.PreFailedPopup.SetActive(true);
        var free = scene.PreFailedPopup.transform.Find("Banner/Free");
        Assert.Equal(1, Asked("SoundBase PlayOneShot gameOver"));
        Assert.True(scene.PreFailedPopup.transform.Find("Banner/Buy").GetComponent<Button>().interactable);
        Assert.True(free.gameObject.activeSelf);
        Assert.Same(UIManager.Instance.UIShaderMaterial, free.GetComponent<Image>().material);
        Assert.True(free.GetComponent<Button>().interactable);
        Assert.True(scene.PreFailedPopup.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void J4_GemsReward_AddsGemsAndShowsPopup()
    {
        Reward.GetReward(RewardType.Gems, 50);
        var reward = scene.RewardPopup.GetComponent<Reward>();
        Assert.Equal(150, InitScript.Instance.gems);
        Assert.Same(reward.sprites[(int)SpritesGem.SpriteName.Gem], reward.icon.sprite);
        Assert.Equal("X50", reward.Count.text);
        Assert.True(scene.RewardPopup.activeSelf);
    }

    [Fact]
    public void J5_CurtainFromMenu_StartsLevelLoadThenHides()
    {
        scene.Curtain.SendMessage("ToScenesOrMap");
        Assert.False(scene.MenuPlay.activeSelf);
        Assert.Equal(1, Asked("SoundBase PlayOneShot click"));
        Assert.Equal(4, InitScript.Instance.lives);
        Assert.Equal(GameState.OnLoad, LevelManager.Instance.gameStatus);
        Assert.Equal(1, Asked("Resources.UnloadUnusedAssets"));
        Assert.Equal(1, Asked("RiseSdk.CloseBanner"));

        scene.Curtain.SendMessage("SetFalse");
        Assert.False(scene.Curtain.activeSelf);
    }

    [Fact]
    public void J6_TargetHolder_KeepsLevelAndObject()
    {
        TargetHolder.level = 5;
        scene.Holder.SendMessage("Start");
        Assert.Equal(5, TargetHolder.level);
        Assert.Equal(1, Asked("DontDestroyOnLoad TargetHolder"));
    }

    [Fact]
    public void J7_Listener_MadeOnceAndForwardsLifecycle()
    {
        UnityEngine.Object.Destroy(RiseSdkListener.Instance.gameObject);
        log.GetStringBuilder().Clear();
        new Scene();
        Assert.Equal("RiseSdkListener", RiseSdkListener.Instance.name);
        Assert.Equal(1, Asked("RiseSdk.OnStart"));

        log.GetStringBuilder().Clear();
        var listener = RiseSdkListener.Instance.gameObject;
        listener.SendMessage("OnApplicationPause", true);
        listener.SendMessage("OnApplicationFocus", true);
        listener.SendMessage("OnApplicationQuit");
        Assert.Equal(new[] { "RiseSdk.OnPause", "RiseSdk.OnResume", "RiseSdk.OnStop", "RiseSdk.OnDestroy" }, Lines());
    }

    [Fact]
    public void J8_PaymentCallback_RaisesNumberAndText()
    {
        int id = -1;
        string text = null;
        RiseSdkListener.OnPaymentSuccessEvent += (n, t) => { id = n; text = t; };
        Send("PaymentOnSuccess", "3:abc:def");
        Assert.Equal(3, id);
        Assert.Equal("abc", text);
    }
}
