// The start: plays the engine's part and prints what the scripts did.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.Engine;

class Program
{
    /// <summary>
    /// The fade image and its Animator share one object; Frames reads that Animator's last trigger
    /// to decide which way the image's alpha moves.
    /// </summary>
    static readonly Image fade = Create<Image>();
    static readonly Animator fadeAnimator = fade.gameObject.AddComponent<Animator>();

    // Plays the fade clips too: opaque, or clear, over four frames.
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each frame moves the alpha 0.25 up when the last trigger was FadeIn and down
            // otherwise, clamped to 0..1, so four frames take it from 0 to 1: 0.25, 0.5, 0.75, 1.
            fade.color.a = Math.Clamp(fade.color.a + (fadeAnimator.trigger == "FadeIn" ? 0.25f : -0.25f), 0, 1);
            // The alpha changes before the frame runs, so any routine resumed in this frame
            // already sees the new value.
            Frame();
        }
    }

    static void Main()
    {
        // These are set before any script starts, so the stats texts and the skin purchase below
        // read them.
        PlayerPrefs.SetInt("Points", 120);
        PlayerPrefs.SetInt("HighScore", 4321);
        TMP_Text points = Create<TMP_Text>(), highScore = Create<TMP_Text>();
        StatsInitializer stats = Create<StatsInitializer>().With("pointsText", points).With("highestScoreText", highScore).Started();
        Console.WriteLine($"Points {points.text}, high score {highScore.text}");
        GameObject arrowLock = new GameObject();
        Create<BlockerArrowBehavior>("0").With("blocker", arrowLock).Started();
        Create<BlockerPlayerBehavior>("2").With("blocker", new GameObject()).Started().UnlockSprite();
        Console.WriteLine($"Arrow 0 locked {arrowLock.activeSelf}; skin 2 bought: open skins {PlayerPrefs.GetString("OpenPlayerSkins")}, points {PlayerPrefs.GetInt("Points")}");
        // SpritesDB is a ScriptableObject rather than a Component, so it is built with new, and
        // With writes its private sprites field by reflection.
        SpritesDB spritesDB = new SpritesDB().With("sprites", new[] { new Sprite { name = "Red" }, new Sprite { name = "Blue" } });
        PlayerController player = Create<PlayerController>("Player", "Player").With("spritesDB", spritesDB).Started();
        Button unlockable = Create<Button>();
        unlockable.gameObject.AddComponent<Image>();
        // GetChild(1) is the unlockable made for the second sprite, Blue; invoking its onClick
        // acts as a click on it.
        Create<SpriteSelector>().With("spritesDB", spritesDB).With("unlockablePrefab", unlockable.gameObject).With("player", player)
            .With("statsInitializer", stats).Started().transform.GetChild(1).GetComponent<Button>().onClick.Invoke();
        Create<AdManager>().With("statsInitializer", stats).Started().PlayAd();
        Console.WriteLine($"Sprite on the player {player.GetComponent<SpriteRenderer>().sprite.name}; ad watched: points {points.text}");

        AudioManager music = Create<AudioManager>().Started();
        // SendMessage hands the player's object to OnCollisionEnter2D as if the player had hit the
        // button.
        Create<MenuButtonBehavior>().With("buttonImage", Create<Image>()).With("musicSource", music).With("screenFadeAnimator", fadeAnimator)
            .With("screenFadeImage", fade).Started().gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = player.gameObject });
        // Ten frames of 0.1 unscaled seconds drive the music fade and the screen-fade alpha before
        // the volume and scene are printed.
        Frames(10);
        Console.WriteLine($"Play hit: music volume {music.GetComponent<AudioSource>().volume}, scene {SceneManager.loadedScene}");

        ScreenFader fader = Create<ScreenFader>().With("screenFadeAnimator", fadeAnimator).With("screenFadeImage", fade);
        fader.FadeOut();
        Rigidbody2D body = player.gameObject.AddComponent<Rigidbody2D>();
        Collider2D collider = player.gameObject.AddComponent<BoxCollider2D>();
        Create<BoostPadBehavior>().Started().gameObject.SendMessage("OnTriggerEnter2D", collider);
        Create<SlowTimeField>().gameObject.SendMessage("OnTriggerEnter2D", collider);
        // Under the FadeOut trigger, six frames take the alpha from 1 down to 0; the four frames
        // after FadeIn(2) are enough to raise it back to 1 if that call sets FadeIn.
        Frames(6);
        fader.FadeIn(2);
        Frames(4);
        Console.WriteLine($"Boosted to ({body.velocity.x}, {body.velocity.y}), time scale {Time.timeScale}, scene {SceneManager.loadedScene}");
    }
}
