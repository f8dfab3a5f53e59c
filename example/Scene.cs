// The host's part: builds the objects that the game's scene holds, with their public fields set,
// as the engine does when it loads the scene.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public GameObject Level, Mask, Tutorial, Particle, RedHatPrefeb, BigGrayWolfPrefeb;
    public GameObject PreFailedPopup, RewardPopup, Curtain, MenuPlay, Holder;
    public GameFieldAnim Field;

    /// <summary>
    /// The active flag is set before the component is added, so Awake runs at once only on active
    /// objects; inactive ones wait for their first SetActive(true).
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        var go = new GameObject(name);
        go.SetActive(active);
        if (parent != null) go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    public Scene()
    {
        // The AudioSource is added first so that SoundBase's Awake, which runs inside
        // AddComponent, finds it.
        var sound = Add<AudioSource>("SoundBase").gameObject.AddComponent<SoundBase>();
        sound.click = new AudioClip { name = "click" };
        sound.gameOver = new[] { new AudioClip { name = "gameOver" } };

        var ui = Add<UIManager>("UIManager");
        ui.UIShaderMaterial = new Material { name = "UIShader" };
        ui.GrayShaderMaterial = new Material { name = "GrayShader" };

        // Fields set after Add are filled in after Awake has already run, so Awake must not depend
        // on them.
        Add<ADHelper>("ADHelper").FREE_BOOST_COUNT = 3;
        Add<LevelManager>("LevelManager");
        Add<GameAnalytics>("GameAnalytics");

        Mask = new GameObject("Mask");
        // The mask starts off so that the end of the field animation visibly turns it on.
        Mask.SetActive(false);
        var particles = Add<ParticleManager>("ParticleManager");
        particles.mask = Mask;
        Particle = new GameObject("Particle");
        // The particle is a child of ParticleManager, and ReCollectParticleSystem turns off that
        // object's children.
        Particle.transform.parent = particles.transform;

        Tutorial = new GameObject("Tutorial");
        Tutorial.SetActive(false);
        var tutorials = Add<TutorialManager>("TutorialManager");
        tutorials.tutorialLevels = new List<int> { 1 };
        tutorials.tutorial = Tutorial;

        var data = Add<AnalyticalLevelData>("AnalyticalLevelData");
        data.bossHP = 30;
        data.firstAttckRound = 2;
        data.attFrequence = 3;
        data.obstacleAttNum = 4;
        data.resistance = 5;

        Level = new GameObject("Level");
        // The prefabs are live and active, so their Awake points Character.Instance and
        // Boss.Instance at them until a placed clone takes over.
        RedHatPrefeb = Add<Character>("RedHat").gameObject;
        BigGrayWolfPrefeb = Add<Boss>("BigGrayWolf").gameObject;
        Field = Add<GameFieldAnim>("GameField", Level);
        Field.RedHatPrefeb = RedHatPrefeb;
        Field.BigGrayWolfPrefeb = BigGrayWolfPrefeb;
        Field.CharacterPosition = new Vector3(0, 3, 0);

        // The popup starts off so that switching it on runs its opening; Free also starts off and
        // is expected to appear at that point.
        PreFailedPopup = Add<Animation>("PreFailed", null, false).gameObject;
        PreFailedPopup.AddComponent<PreFailed>();
        var banner = new GameObject("Banner");
        banner.transform.parent = PreFailedPopup.transform;
        Add<Button>("Buy", banner);
        Add<Button>("Free", banner, false).gameObject.AddComponent<Image>();

        var reward = Add<Reward>("RewardPopup", null, false);
        reward.sprites = new Sprite[5];
        // Sprite i is named after SpriteName value i, so the array follows that enum's order.
        for (int i = 0; i < 5; i++) reward.sprites[i] = new Sprite { name = ((SpritesGem.SpriteName)i).ToString() };
        reward.icon = Add<Image>("Icon", reward.gameObject);
        reward.Count = Add<Text>("Count", reward.gameObject);
        RewardPopup = reward.gameObject;

        var init = Add<InitScript>("InitScript");
        init.gems = 100;
        init.lives = 5;
        // InitScript.ShowReward reaches the popup through this field.
        init.rewardPopup = RewardPopup;

        MenuPlay = Add<MenuPlayForm>("MenuPlay").gameObject;
        var curtain = Add<CurtainClose>("Curtain");
        curtain.menuPlay = MenuPlay;
        curtain.menuComplete = new GameObject("MenuComplete");
        Curtain = curtain.gameObject;

        Holder = Add<TargetHolder>("TargetHolder").gameObject;
    }
}
