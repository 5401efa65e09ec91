/*
 * Fades this object's sprite from its current alpha to zero over fadeOutTime seconds, starting as
 * soon as it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeOutObjects : MonoBehaviour
{
    public float fadeOutTime = 1.0f;

    void Start()
    {
        StartCoroutine(FadeOut(GetComponent<SpriteRenderer>()));
    }

    public IEnumerator FadeOut(SpriteRenderer _sprite)
    {
        Color tmpColor = _sprite.color;
        while (tmpColor.a > 0f)
        {
            // With fadeOutTime 1, full alpha drops about 0.0167 per frame at 60 fps; the line
            // after the loop writes the clamped zero.
            tmpColor.a -= (Time.deltaTime / fadeOutTime);
            _sprite.color = tmpColor;
            if (tmpColor.a <= 0) tmpColor.a = 0f;
            yield return null;
        }
        _sprite.color = tmpColor;
    }
}
