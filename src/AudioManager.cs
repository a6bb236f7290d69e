/*
 * Fades the object's AudioSource volume linearly to zero over the given seconds, counting unscaled
 * time so a changed Time.timeScale does not slow it; Start must run first because it fetches the
 * source.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
    private AudioSource musicSource;

    void Start()
    {
        musicSource = GetComponent<AudioSource>();
    }

    public void FadeMusic(float seconds)
    {
        StartCoroutine(FadeOut(seconds));
    }

    IEnumerator FadeOut(float seconds)
    {
        float startVolume = musicSource.volume;
        float timer = 0f;
        while (timer < seconds)
        {
            timer += Time.unscaledDeltaTime;
            // With volume 1, one second and 0.1-second frames, this gives 0.9, 0.8 and so on down
            // to 0; with seconds at 0 or below, the loop never runs.
            musicSource.volume = Mathf.Lerp(startVolume, 0f, timer / seconds);
            yield return null;
        }
    }
}
