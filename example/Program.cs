// The start: plays the engine's part. It loads the scene, runs each job of the game's scripts once
// the way its caller does, and prints what each gave. The stand-ins print what they were asked.
using System;
using UnityEngine;
using UnityEngine.UI;

// Building the scene adds each component to its object, and on active objects that runs Awake at
// once, so every static Instance read below is filled here.
var scene = new Scene();

Console.WriteLine("== hold the chosen level");
// TargetHolder.level is static and is set before Start arrives, so the printout shows whether
// Start keeps it; the tests expect it kept.
TargetHolder.level = 1;
scene.Holder.SendMessage("Start");
Console.WriteLine("level " + TargetHolder.level);

Console.WriteLine("== place the level's character");
// BossType.None places the red hat, which the tests expect to be a clone of RedHatPrefeb under
// Level at CharacterPosition, scaled 0.6.
scene.Field.InitCharacter(BossType.None);
var redHat = Character.Instance;
Console.WriteLine($"{redHat.name} under {redHat.transform.parent.name} at {redHat.transform.localPosition}, scale {redHat.transform.localScale}");
// Placing the wolf is expected to destroy the red hat and copy AnalyticalLevelData's numbers into
// the boss: 30, 2, 3, 4, 5.
scene.Field.InitCharacter(BossType.BigGrayWolf);
var wolf = Boss.Instance;
Console.WriteLine($"{wolf.name} under {wolf.transform.parent.name} at {wolf.transform.localPosition}, scale {wolf.transform.localScale}");
// (bool)redHat uses Object's bool conversion, which turns false once Destroy has marked the
// object.
Console.WriteLine($"boss hp {wolf.hp}, first attack round {wolf.firstAttackRound}, attack frequency {wolf.attackFrequency}, obstacle attacks {wolf.obstacleAttackNum}, resistance {wolf.resistance}; red hat left {(bool)redHat}");

Console.WriteLine("== end of the field's opening animation");
// SendMessage reaches each component on the field's object that has this method; level 1 is in
// tutorialLevels, so the mask and the tutorial should both turn on.
scene.Field.gameObject.SendMessage("EndAnimGamField");
Console.WriteLine($"mask active {scene.Mask.activeSelf}, tutorial started {scene.Tutorial.activeSelf}");

Console.WriteLine("== the pre-failed popup");
// Switching the popup off first makes the next SetActive(true) a fresh activation, which is what
// runs its enable logic here; on the first call it is already off.
void OpenPreFailed()
{
    scene.PreFailedPopup.SetActive(false);
    scene.PreFailedPopup.SetActive(true);
    var free = scene.PreFailedPopup.transform.Find("Banner/Free");
    Console.WriteLine($"free boosts used {ADHelper.Instance.GetFreeBoostCount} of {ADHelper.Instance.FREE_BOOST_COUNT}: " +
        $"Buy interactable {scene.PreFailedPopup.transform.Find("Banner/Buy").GetComponent<Button>().interactable}, " +
        $"Free active {free.gameObject.activeSelf}, material {free.GetComponent<Image>().material.name}, interactable {free.GetComponent<Button>().interactable}");
}
OpenPreFailed();
// With every free boost used, the second opening shows the limit case: gray material and a Free
// button that can't be pressed.
ADHelper.Instance.GetFreeBoostCount = ADHelper.Instance.FREE_BOOST_COUNT;
OpenPreFailed();

Console.WriteLine("== grant a reward");
var reward = scene.RewardPopup.GetComponent<Reward>();
// 100 gems from the scene plus 50 gives 150, and the popup shows X50.
Reward.GetReward(RewardType.Gems, 50);
Console.WriteLine($"gems {InitScript.Instance.gems}; popup open {scene.RewardPopup.activeSelf}: {reward.icon.sprite.name} {reward.Count.text}");
// Boosts cost nothing here, so gems stay at 150 while the bomb counter rises by 2.
Reward.GetReward(RewardType.Bomb, 2);
Console.WriteLine($"bombs {InitScript.Instance.boostCount[(int)BoostType.Bomb]}, gems {InitScript.Instance.gems}; popup: {reward.icon.sprite.name} {reward.Count.text}");

Console.WriteLine("== the curtain between menu and level");
foreach (var state in new[] { GameState.Default, GameState.OnLoad, GameState.Playing, GameState.Complete })
{
    LevelManager.Instance.gameStatus = state;
    // The flag is set again on each pass so the printout shows which states clear it; Complete and
    // Playing are expected to end with it false.
    LevelManager.Instance.MainCoroutineRunning = true;
    // From Default this spends a life (5 to 4), closes the menu and moves to OnLoad, so the OnLoad
    // pass then changes nothing.
    scene.Curtain.SendMessage("ToScenesOrMap");
    Console.WriteLine($"{state}: lives {InitScript.Instance.lives}, state {LevelManager.Instance.gameStatus}, main coroutine running {LevelManager.Instance.MainCoroutineRunning}, " +
        $"menu open {scene.MenuPlay.activeSelf}, particle active {scene.Particle.activeSelf}");
}
scene.Curtain.SendMessage("SetFalse");
Console.WriteLine("curtain shown " + scene.Curtain.activeSelf);

Console.WriteLine("== the SDK's lifecycle");
// The listener already exists, because ADHelper's Awake asked for it while the scene was built.
var listener = RiseSdkListener.Instance.gameObject;
Console.WriteLine($"listener object {listener.name}");
// The tests expect pause true to forward OnPause, focus true OnResume, and quit OnStop then
// OnDestroy.
listener.SendMessage("OnApplicationPause", true);
listener.SendMessage("OnApplicationPause", false);
listener.SendMessage("OnApplicationFocus", true);
listener.SendMessage("OnApplicationQuit");

Console.WriteLine("== the SDK's callbacks");
RiseSdkListener.OnPaymentFailureEvent += (id, text) => Console.WriteLine($"OnPaymentFailureEvent {id} \"{text}\"");
RiseSdkListener.OnAdShowEvent += (id, text) => Console.WriteLine($"OnAdShowEvent {id} \"{text}\"");
RiseSdkListener.GetRewardAdSuccessEvent += amount => Console.WriteLine($"GetRewardAdSuccessEvent {amount}");
RiseSdkListener.OnCloudHasNewMailEvent += hasMail => Console.WriteLine($"OnCloudHasNewMailEvent {hasMail}");
RiseSdkListener.OnCloudVerifiedEvent += verified => Console.WriteLine($"OnCloudVerifiedEvent {verified}");
RiseSdkListener.OnCloudSalesClickEvent += id => Console.WriteLine($"OnCloudSalesClickEvent {id}");
RiseSdkListener.OnAlertDlgBtnClickEvent += msg => Console.WriteLine($"OnAlertDlgBtnClickEvent \"{msg}\"");
RiseSdkListener.OnLoadAchievementsCompleteEvent += json => Console.WriteLine($"OnLoadAchievementsCompleteEvent {json}");
RiseSdkListener.OnBannerShowEvent += data => Console.WriteLine($"OnBannerShowEvent {data}");
RiseSdkListener.OnFacebookLoginSuccessEvent += id => Console.WriteLine($"OnFacebookLoginSuccessEvent {id}");
RiseSdkListener.OnCloudSignInEvent += (ok, data) => Console.WriteLine($"OnCloudSignInEvent {ok} {data}");
// Each pair is a receiver name and the text the native layer would send. Per the tests, "abc"
// gives reward 0, " 1 " gives true, "true" gives false, "" gives 0, and null gives "" for the
// alert and "{}" for achievements.
var callbacks = new[]
{
    ("PaymentOnFailure", "3:unpaid:declined"), ("OnAdShow", "2:video"), ("GetRewardAdSuccess", "abc"),
    ("OnCloudHasNewMail", " 1 "), ("OnCloudVerified", "true"), ("OnCloudSalesClick", ""),
    ("OnAlertDlgBtnClick", null), ("OnLoadAchievementsComplete", null), ("OnBannerShow", "1:top"),
    ("facebookLoginSuccess", "1001"), ("OnCloudSignInSuccess", "player"), ("OnCloudSignInFailure", "offline"),
};
foreach (var (receiver, data) in callbacks)
{
    Console.WriteLine($"-> {receiver}({(data == null ? "null" : "\"" + data + "\"")})");
    listener.SendMessage(receiver, data);
}
