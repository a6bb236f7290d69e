/*
 * Any trigger entry eases Time.timeScale toward a target over a duration counted in unscaled time,
 * so the slowdown never slows its own timer, and the physics step is scaled along with it.
 */
using System.Collections;
using UnityEngine;

public class SlowTimeField : MonoBehaviour
{
    [SerializeField] private float transitionDuration = .5f;
    [SerializeField] private float timeScaleTarget = .05f;

    private void OnTriggerEnter2D(Collider2D other) 
    {
        StartCoroutine(SlowTime());
    }

    public IEnumerator SlowTime()
    {
        float timer = 0f;
        while (timer < transitionDuration)
        {
            timer += Time.unscaledDeltaTime;
            Time.timeScale = Mathf.Lerp(Time.timeScale, timeScaleTarget, timer / transitionDuration);
            // With the default target, a scale of 0.05 gives a physics step of 0.001 seconds.
            Time.fixedDeltaTime = Time.timeScale * 0.02f;
            yield return null;
        }
        yield return null;
    }
}
