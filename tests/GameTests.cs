/*
 * Drives the game's scripts through the stubbed engine with xUnit. The constructor captures the
 * console and then builds a Scene, and each test checks object state or counts exact logged lines.
 * Static fields outlive a test, so a test that needs a known level sets TargetHolder.level itself.
 * Event handlers added to the listener's static events stay attached for the tests that run later.
 */
using System;
using System.Collections.Generic;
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
        // Output is captured before the scene is built, so lines logged during Awake are counted
        // too.
        Console.SetOut(log);
        scene = new Scene();
    }

    /// <summary>
    /// Blank lines are dropped, so Lines holds only the messages.
    /// </summary>
    string[] Lines() { return log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }

    /// <summary>
    /// Only whole-line matches count, so the expected text must match exactly.
    /// </summary>
    int Asked(string line) { return Lines().Count(l => l == line); }

    static void Send(string receiver, string data) { RiseSdkListener.Instance.gameObject.SendMessage(receiver, data); }

    [Fact]
    public void InitCharacter_PlacesRedHatThenWolf()
    {
        scene.Field.InitCharacter(BossType.None);
        var redHat = Character.Instance;
        // NotSame proves that a clone was placed rather than the prefab itself.
        Assert.NotSame(scene.RedHatPrefeb, redHat.gameObject);
        Assert.Same(scene.Level.transform, redHat.transform.parent);
        // Vector3.one * 0.6f is (0.6, 0.6, 0.6), and the struct is compared field by field.
        Assert.Equal(Vector3.one * 0.6f, redHat.transform.localScale);
        Assert.Equal(scene.Field.CharacterPosition, redHat.transform.localPosition);

        scene.Field.InitCharacter(BossType.BigGrayWolf);
        var wolf = Boss.Instance;
        // Assert.False goes through the bool conversion, which is false once the red hat has been
        // destroyed.
        Assert.False(redHat);
        Assert.NotSame(scene.BigGrayWolfPrefeb, wolf.gameObject);
        Assert.Same(scene.Level.transform, wolf.transform.parent);
        Assert.Equal(Vector3.one * 0.9f, wolf.transform.localScale);
        Assert.Equal(scene.Field.CharacterPosition, wolf.transform.localPosition);
        // These are the values Scene gives AnalyticalLevelData.
        Assert.Equal(new[] { 30, 2, 3, 4, 5 }, new[] { wolf.hp, wolf.firstAttackRound, wolf.attackFrequency, wolf.obstacleAttackNum, wolf.resistance });
    }

    [Fact]
    public void EndOfFieldAnimation_ShowsMaskAndStartsListedTutorial()
    {
        // Level 1 is in the scene's tutorialLevels list.
        TargetHolder.level = 1;
        scene.Field.gameObject.SendMessage("EndAnimGamField");
        Assert.True(scene.Mask.activeSelf);
        Assert.True(scene.Tutorial.activeSelf);
    }

    [Fact]
    public void PreFailedPopup_BelowLimitOffersFreeBoost()
    {
        // The popup starts inactive, so this first activation runs its Awake and OnEnable.
        scene.PreFailedPopup.SetActive(true);
        var free = scene.PreFailedPopup.transform.Find("Banner/Free");
        Assert.Equal(1, Asked("SoundBase PlayOneShot gameOver"));
        Assert.True(scene.PreFailedPopup.transform.Find("Banner/Buy").GetComponent<Button>().interactable);
        Assert.True(free.gameObject.activeSelf);
        // With 0 of 3 free boosts used, Free keeps the normal UI material.
        Assert.Same(UIManager.Instance.UIShaderMaterial, free.GetComponent<Image>().material);
        Assert.True(free.GetComponent<Button>().interactable);
        Assert.True(scene.PreFailedPopup.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void GemsReward_AddsGemsAndShowsPopup()
    {
        Reward.GetReward(RewardType.Gems, 50);
        var reward = scene.RewardPopup.GetComponent<Reward>();
        // The scene's 100 gems plus 50.
        Assert.Equal(150, InitScript.Instance.gems);
        Assert.Same(reward.sprites[(int)SpritesGem.SpriteName.Gem], reward.icon.sprite);
        Assert.Equal("X50", reward.Count.text);
        Assert.True(scene.RewardPopup.activeSelf);
    }

    [Fact]
    public void CurtainFromMenu_StartsLevelLoadThenHides()
    {
        // gameStatus starts at Default, the enum's zero value.
        scene.Curtain.SendMessage("ToScenesOrMap");
        Assert.False(scene.MenuPlay.activeSelf);
        Assert.Equal(1, Asked("SoundBase PlayOneShot click"));
        // The scene starts with 5 lives, and one is spent.
        Assert.Equal(4, InitScript.Instance.lives);
        Assert.Equal(GameState.OnLoad, LevelManager.Instance.gameStatus);
        Assert.Equal(1, Asked("Resources.UnloadUnusedAssets"));
        Assert.Equal(1, Asked("RiseSdk.CloseBanner"));

        scene.Curtain.SendMessage("SetFalse");
        Assert.False(scene.Curtain.activeSelf);
    }

    [Fact]
    public void TargetHolder_KeepsLevelAndObject()
    {
        // Start must leave a level set beforehand unchanged.
        TargetHolder.level = 5;
        scene.Holder.SendMessage("Start");
        Assert.Equal(5, TargetHolder.level);
        Assert.Equal(1, Asked("DontDestroyOnLoad TargetHolder"));
    }

    [Fact]
    public void Listener_MadeOnceAndForwardsLifecycle()
    {
        // Destroy marks the listener and its components as destroyed, so the next scene must make
        // a new one; the SDK should start exactly once for it.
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
        // Lines must equal this sequence exactly, so no other line may be logged.
        Assert.Equal(new[] { "RiseSdk.OnPause", "RiseSdk.OnResume", "RiseSdk.OnStop", "RiseSdk.OnDestroy" }, Lines());
    }

    [Fact]
    public void PaymentCallback_RaisesNumberAndText()
    {
        int id = -1;
        string text = null;
        RiseSdkListener.OnPaymentSuccessEvent += (n, t) => { id = n; text = t; };
        // The number before the first colon becomes the id and the second field becomes the text;
        // "def" is not passed on.
        Send("PaymentOnSuccess", "3:abc:def");
        Assert.Equal(3, id);
        Assert.Equal("abc", text);
    }

    [Fact]
    public void GameFieldAnim_RedHatAfterWolfClearsBoss_UnlistedLevelHasNoTutorial()
    {
        scene.Field.InitCharacter(BossType.BigGrayWolf);
        var wolf = Boss.Instance;
        scene.Field.InitCharacter(BossType.None);
        // The old wolf is destroyed, and Instance itself goes back to null rather than pointing at
        // the dead object.
        Assert.False(wolf);
        Assert.Null(Boss.Instance);

        // Level 2 is not listed, so only the mask turns on.
        TargetHolder.level = 2;
        scene.Field.gameObject.SendMessage("EndAnimGamField");
        Assert.True(scene.Mask.activeSelf);
        Assert.False(scene.Tutorial.activeSelf);
    }

    [Fact]
    public void PreFailed_AtLimitGraysFreeBoost_ReopeningResetsBuy()
    {
        // At the limit of 3, Free goes gray and can't be pressed.
        ADHelper.Instance.GetFreeBoostCount = ADHelper.Instance.FREE_BOOST_COUNT;
        scene.PreFailedPopup.SetActive(true);
        var free = scene.PreFailedPopup.transform.Find("Banner/Free");
        Assert.Same(UIManager.Instance.GrayShaderMaterial, free.GetComponent<Image>().material);
        Assert.False(free.GetComponent<Button>().interactable);

        var buy = scene.PreFailedPopup.transform.Find("Banner/Buy").GetComponent<Button>();
        buy.interactable = false;
        // Closing and reopening counts as a new activation, which resets Buy and plays the
        // game-over clip a second time.
        scene.PreFailedPopup.SetActive(false);
        scene.PreFailedPopup.SetActive(true);
        Assert.True(buy.interactable);
        Assert.Equal(2, Asked("SoundBase PlayOneShot gameOver"));
    }

    [Fact]
    public void Reward_EachBoostGoesToItsOwnSpriteAndCounterAtNoPrice()
    {
        var reward = scene.RewardPopup.GetComponent<Reward>();
        for (int type = (int)RewardType.ExtraMoves; type <= (int)RewardType.Bomb; type++)
        {
            // The amount equals the type number, 1 to 4, so the array [1, 2, 3, 4] holds only if
            // RewardType n lands on BoostType n - 1; gems staying at 100 shows that no price was
            // taken.
            Reward.GetReward((RewardType)type, type);
            Assert.Same(reward.sprites[type], reward.icon.sprite);
        }
        Assert.Equal(new[] { 1, 2, 3, 4 }, InitScript.Instance.boostCount);
        Assert.Equal(100, InitScript.Instance.gems);
    }

    [Fact]
    public void CurtainClose_OnLoadCompleteAndPlayingBranches()
    {
        scene.Curtain.SendMessage("ToScenesOrMap");
        // The second call, now in OnLoad, changes nothing: still 4 lives and one click.
        scene.Curtain.SendMessage("ToScenesOrMap");
        Assert.Equal(4, InitScript.Instance.lives);
        Assert.Equal(GameState.OnLoad, LevelManager.Instance.gameStatus);
        Assert.Equal(1, Asked("SoundBase PlayOneShot click"));

        LevelManager.Instance.gameStatus = GameState.Complete;
        LevelManager.Instance.MainCoroutineRunning = true;
        // Complete stops LevelManager's coroutines, resets the state and the flag, and leaves the
        // particle active.
        scene.Curtain.SendMessage("ToScenesOrMap");
        Assert.Equal(GameState.Default, LevelManager.Instance.gameStatus);
        Assert.False(LevelManager.Instance.MainCoroutineRunning);
        Assert.Equal(1, Asked("LevelManager StopAllCoroutines"));
        Assert.True(scene.Particle.activeSelf);

        TargetHolder.level = 7;
        LevelManager.Instance.gameStatus = GameState.Playing;
        LevelManager.Instance.MainCoroutineRunning = true;
        // Playing reports the level being left, 7, turns the particle off and costs no life.
        scene.Curtain.SendMessage("ToScenesOrMap");
        Assert.Equal(1, Asked("RiseSdk.TrackEvent level 7"));
        Assert.False(scene.Particle.activeSelf);
        Assert.Equal(GameState.Default, LevelManager.Instance.gameStatus);
        Assert.False(LevelManager.Instance.MainCoroutineRunning);
        Assert.Equal(2, Asked("LevelManager StopAllCoroutines"));
        Assert.Equal(4, InitScript.Instance.lives);
    }

    [Fact]
    public void Listener_InSceneStartsAndIsReused_LosingFocusOrResumingForwardsNothing()
    {
        // Together with the next line, this returns to a state where no listener exists. The
        // private field is found by its name as a string, so if the field is renamed, GetField
        // returns null and the test throws.
        UnityEngine.Object.Destroy(RiseSdkListener.Instance.gameObject);
        // As at launch, when nothing has asked for Instance yet.
        typeof(RiseSdkListener).GetField("RiseSdk", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        log.GetStringBuilder().Clear();
        // Adding to an active object runs Awake at once, and a listener placed this way is
        // expected to become Instance and start the SDK.
        var placed = new GameObject("Placed").AddComponent<RiseSdkListener>();
        Assert.Same(placed, RiseSdkListener.Instance);
        placed.gameObject.SendMessage("OnApplicationPause", false);
        placed.gameObject.SendMessage("OnApplicationFocus", false);
        placed.gameObject.SendMessage("OnApplicationPause", true);
        // Pause false and focus false forward nothing; only the later pause true reaches the SDK.
        Assert.Equal(new[] { "RiseSdk.OnStart", "RiseSdk.OnPause" }, Lines());
    }

    [Fact]
    public void Listener_UnparsableRewardGivesZero_NoSubscriberIsLogged()
    {
        int amount = -1;
        Action<int> handler = n => amount = n;
        RiseSdkListener.GetRewardAdSuccessEvent += handler;
        // An amount that can't be parsed is raised as 0.
        Send("GetRewardAdSuccess", "abc");
        Assert.Equal(0, amount);

        RiseSdkListener.GetRewardAdSuccessEvent -= handler;
        // With no subscriber left, the amount is not delivered and the listener logs this line
        // instead.
        Send("GetRewardAdSuccess", "5");
        Assert.Equal(0, amount);
        Assert.Equal(1, Asked("GetRewardAdSuccessEvent Length = 0"));
    }

    [Fact]
    public void Listener_PayloadRules()
    {
        var raised = new List<object>();
        RiseSdkListener.OnCloudHasNewMailEvent += b => raised.Add(b);
        RiseSdkListener.OnCloudVerifiedEvent += b => raised.Add(b);
        RiseSdkListener.OnCloudSalesClickEvent += n => raised.Add(n);
        RiseSdkListener.OnAlertDlgBtnClickEvent += s => raised.Add(s);
        RiseSdkListener.OnLoadAchievementsCompleteEvent += s => raised.Add(s);
        Send("OnCloudHasNewMail", " 1 ");
        Send("OnCloudVerified", "true");
        Send("OnCloudSalesClick", "");
        Send("OnAlertDlgBtnClick", null);
        Send("OnLoadAchievementsComplete", null);
        // Values arrive in send order. " 1 " gives true while "true" gives false, "" gives 0, and
        // null gives "" for the alert but "{}" for achievements.
        Assert.Equal(new object[] { true, false, 0, "", "{}" }, raised);
    }
}
