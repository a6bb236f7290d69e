/*
 * When the player collides with this object, it plays a click sound, recolors the button and
 * starts a coroutine. The coroutine fires the fade-in animation and calls FadeMusic(1f) on the
 * music source, then loads the configured scene once the fade image is opaque. The buttonTriggered
 * flag limits this to once per instance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class MenuButtonBehavior : MonoBehaviour
{
    [SerializeField] private Image buttonImage;
    [SerializeField] private Color buttonTriggeredColor;
    [SerializeField] private AudioManager musicSource;
    [SerializeField] private AudioClip clickedSFX;

    [Header("Screen Fade")]
    [SerializeField] private Animator screenFadeAnimator;
    [SerializeField] private Image screenFadeImage;
    private bool buttonTriggered = false;
    AudioSource audioSource;

    [SerializeField] private int sceneToLoad = 1;
    
    void Start()
    {
        audioSource = GetComponent<AudioSource>();    
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == Tags.Player && !buttonTriggered)
        {
            audioSource.PlayOneShot(clickedSFX);
            buttonImage.color = buttonTriggeredColor;
            StartCoroutine(TransitionLevel());
            buttonTriggered = true;
        }
    }

    IEnumerator TransitionLevel()
    {
        screenFadeAnimator.SetTrigger("FadeIn");
        musicSource.FadeMusic(1f);
        // This is checked every frame, and the scene loads only when alpha equals exactly 1.
        yield return new WaitUntil(() => screenFadeImage.color.a == 1);
        SceneManager.LoadScene(sceneToLoad);
    }
}
