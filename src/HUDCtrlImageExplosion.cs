using System.Collections;
using UnityEngine;

/// <summary>
/// Makes an image burst: after a delay it grows and shrinks back over a few frames.
/// </summary>
public class HUDCtrlImageExplosion : MonoBehaviour
{
    private const float SCALE_MAX = 1.5f;
    private const float TIME = 0.3f;

    public void play(float in_delay)
    {
        StopAllCoroutines();
        StartCoroutine(explode(in_delay));
    }

    private IEnumerator explode(float in_delay)
    {
        yield return new WaitForSeconds(in_delay);
        for (float t = 0.0f; t < TIME; t += Time.deltaTime)
        {
            float scale = Mathf.Lerp(SCALE_MAX, 1.0f, t / TIME);
            transform.localScale = new Vector3(scale, scale, 1.0f);
            yield return null;
        }
        transform.localScale = Vector3.one;
    }
}
