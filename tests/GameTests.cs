/*
 * xUnit tests drive the scripts through the stub engine. They seed PlayerPrefs, write private
 * fields with With, call Start through Started and step coroutines with Frame. Then they assert on
 * texts, saved prefs, velocities, volumes and the loaded scene index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

// One class: the engine's state is static.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this runs before each one: it clears prefs and
    /// sets the scene index to -1, meaning none has been loaded yet.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.loadedScene = -1;
    }

    /// <summary>
    /// Wires only the points text and does not start the initializer; callers start it or pass it
    /// on.
    /// </summary>
    static StatsInitializer Stats(TMP_Text points) => Create<StatsInitializer>().With("pointsText", points);

    /// <summary>
    /// Builds a blocker with the skin number as its name, starts it, tries UnlockSprite and reports
    /// whether the blocker object is still active, that is, still locked.
    /// </summary>
    static bool Locked<T>(string name) where T : Component
    {
        GameObject skinLock = new GameObject();
        Create<T>(name).With("blocker", skinLock).Started().gameObject.SendMessage("UnlockSprite");
        return skinLock.activeSelf;
    }

    [Fact]
    public void StatsShowSavedPointsAndHighScore()
    {
        PlayerPrefs.SetInt("Points", 12);
        PlayerPrefs.SetInt("HighScore", 4321);
        TMP_Text points = Create<TMP_Text>(), highScore = Create<TMP_Text>();
        Stats(points).With("highestScoreText", highScore).Started();
        // The high score is expected with group separators in the current culture, for example
        // "4,321" in en-US.
        Assert.Equal(("12", 4321.ToString("n0")), (points.text, highScore.text));
    }

    [Fact]
    public void PlayerSkinIsBoughtOnceForFiftyPoints()
    {
        PlayerPrefs.SetInt("Points", 49);
        // 49 points are one short of the price, so the skin stays locked.
        Assert.True(Locked<BlockerPlayerBehavior>("3"));
        PlayerPrefs.SetInt("Points", 73);
        Assert.False(Locked<BlockerPlayerBehavior>("3"));
        // 73 − 50 leaves 23 points, and skin 3 is expected to join the open list as "03".
        Assert.Equal((23, "03"), (PlayerPrefs.GetInt("Points"), PlayerPrefs.GetString("OpenPlayerSkins")));
        PlayerPrefs.SetInt("Points", 50);
        Assert.False(Locked<BlockerPlayerBehavior>("3"));
        // Once a skin is bought, unlocking it again costs nothing, so the points stay at 50.
        Assert.Equal(50, PlayerPrefs.GetInt("Points"));
    }

    [Fact]
    public void ArrowSkinOpensOnlyWhenListed()
    {
        Assert.False(Locked<BlockerArrowBehavior>("0"));
        PlayerPrefs.SetString("OpenArrowSkins", "13");
        // "13" lists skins 1 and 3, so skin 0, which is open when nothing is saved, now stays
        // locked while 3 opens.
        Assert.Equal((true, false), (Locked<BlockerArrowBehavior>("0"), Locked<BlockerArrowBehavior>("3")));
    }

    [Fact]
    public void ClickedSpriteBecomesThePlayersFavourite()
    {
        Sprite[] sprites = { new Sprite(), new Sprite() };
        SpritesDB spritesDB = new SpritesDB().With("sprites", sprites);
        PlayerController player = Create<PlayerController>().With("spritesDB", spritesDB).Started();
        Button unlockable = Create<Button>();
        unlockable.gameObject.AddComponent<Image>();
        TMP_Text points = Create<TMP_Text>();
        Transform second = Create<SpriteSelector>().With("spritesDB", spritesDB).With("unlockablePrefab", unlockable.gameObject)
            .With("player", player).With("statsInitializer", Stats(points)).Started().transform.GetChild(1);
        Assert.Same(sprites[1], second.GetComponent<Image>().sprite);
        second.GetComponent<Button>().onClick.Invoke();
        // Points were never set, so the text shows the default 0.
        Assert.Equal("0", points.text);
        Assert.Same(sprites[1], player.GetComponent<SpriteRenderer>().sprite);
        // A fresh controller also picks sprites[1], so the choice must have been saved to
        // FavSprite and not just set on the renderer.
        Assert.Same(sprites[1], Create<PlayerController>().With("spritesDB", spritesDB).Started().GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void FinishedAdAddsItsRewardOnceTheServiceIsReady()
    {
        PlayerPrefs.SetInt("Points", 12);
        TMP_Text points = Create<TMP_Text>();
        AdManager ads = Create<AdManager>().With("statsInitializer", Stats(points));
        ads.PlayAd();
        // PlayAd before Start gives no reward yet, so the text stays null.
        Frame();
        Assert.Null(points.text);
        ads.Started();
        Frame();
        // After Start, the next frame delivers the reward without a second PlayAd call: 12 + 5 =
        // 17.
        Assert.Equal("17", points.text);
    }

    [Fact]
    public void MenuButtonFadesThenLoadsItsSceneOnce()
    {
        Image image = Create<Image>(), fade = Create<Image>();
        Animator animator = fade.gameObject.AddComponent<Animator>();
        AudioManager music = Create<AudioManager>().Started();
        MenuButtonBehavior button = Create<MenuButtonBehavior>().With("buttonImage", image).With("buttonTriggeredColor", new Color { a = 1 })
            .With("musicSource", music).With("screenFadeAnimator", animator).With("screenFadeImage", fade).Started();
        Collision2D hit = new Collision2D { gameObject = new GameObject { tag = "Player" } };
        button.gameObject.SendMessage("OnCollisionEnter2D", hit);
        // The second hit must be ignored, as the single played sound below shows.
        button.gameObject.SendMessage("OnCollisionEnter2D", hit);
        // One 1.5-second frame is expected to bring the music to volume 0, while the scene waits
        // because the fade alpha is still 0.
        Frame(1.5f);
        Assert.Equal((1, 1f, "FadeIn", 0f, -1), (button.GetComponent<AudioSource>().played.Count, image.color.a, animator.trigger,
            music.GetComponent<AudioSource>().volume, SceneManager.loadedScene));
        // Making the fade image opaque lets the next frame load scene 1.
        fade.color.a = 1;
        Frame();
        Assert.Equal(1, SceneManager.loadedScene);
    }

    [Fact]
    public void ScreenFaderLoadsOnlyAfterFadingIn()
    {
        Image fade = Create<Image>();
        Animator animator = fade.gameObject.AddComponent<Animator>();
        ScreenFader fader = Create<ScreenFader>().With("screenFadeAnimator", animator).With("screenFadeImage", fade);
        fader.FadeOut();
        Assert.Equal("FadeOut", animator.trigger);
        fader.FadeIn(2);
        Frame();
        Assert.Equal(-1, SceneManager.loadedScene);
        fade.color.a = 1;
        Frame();
        Assert.Equal(2, SceneManager.loadedScene);
    }

    [Fact]
    public void BoostPadLaunchesOnlyThePlayer()
    {
        BoostPadBehavior pad = Create<BoostPadBehavior>().Started();
        // This is a unit vector, and the expected velocity (12, 16) is 20 times it; the enemy
        // collider leaves its body at rest and plays no sound.
        pad.transform.up = new Vector3 { x = 0.6f, y = 0.8f };
        Rigidbody2D enemy = Create<Rigidbody2D>("Enemy", Tags.Enemy), player = Create<Rigidbody2D>("Player", Tags.Player);
        pad.gameObject.SendMessage("OnTriggerEnter2D", enemy.gameObject.AddComponent<BoxCollider2D>());
        pad.gameObject.SendMessage("OnTriggerEnter2D", player.gameObject.AddComponent<BoxCollider2D>());
        Assert.Single(pad.GetComponent<AudioSource>().played);
        Assert.Equal((0f, 12f, 16f), (enemy.velocity.y, player.velocity.x, player.velocity.y));
    }

    [Fact]
    public void SlowTimeFieldEasesTimeScaleInUnscaledTime()
    {
        // Time is static and the constructor does not reset it, so the scale is set here.
        Time.timeScale = 1;
        // SendMessage passes the null as the collider.
        Create<SlowTimeField>().gameObject.SendMessage("OnTriggerEnter2D", null);
        Frame(0.6f);
        Assert.Equal(0.05f, Time.timeScale, 5);
        // 0.001 is the default fixedDeltaTime 0.02 scaled by the eased time scale 0.05.
        Assert.Equal(0.001f, Time.fixedDeltaTime, 5);
    }
}
