/*
 * Gives other code fade controls: FadeOut fires the fade-out animation, and FadeIn fires the
 * fade-in animation, then loads the given scene build index once the fade image's alpha reaches
 * exactly 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScreenFader : MonoBehaviour
{
    [Header("Screen Fader")]
    [SerializeField] private Animator screenFadeAnimator;
    [SerializeField] private Image screenFadeImage;

    public void FadeIn(int scene)
    {
        StartCoroutine(TransitionLevel(scene));
    }

    public void FadeOut()
    {
        screenFadeAnimator.SetTrigger("FadeOut");
    }

    IEnumerator TransitionLevel(int scene)
    {
        screenFadeAnimator.SetTrigger("FadeIn");
        yield return new WaitUntil(() => screenFadeImage.color.a == 1);
        SceneManager.LoadScene(scene);
    }
}
