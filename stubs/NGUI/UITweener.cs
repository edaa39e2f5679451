// Stands in for NGUI's tweens: UITweener, TweenPosition, TweenScale and TweenAlpha, with only what
// the scripts and the host call.
using System.Collections.Generic;
using UnityEngine;

/// <summary>While enabled, waits out delay, then moves from "from" to "to" over duration, ending
/// exactly on "to"; at the end of a Once tween it turns itself off and sends each name in onFinished
/// to its own GameObject (the scene fills that list, as the inspector's On Finished does).</summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once
    }

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<string> onFinished = new List<string>();
    float fElapsed;

    public void ResetToBeginning()
    {
        fElapsed = 0f;
        sample(0f);
    }

    public void Play()
    {
        enabled = true;
    }

    void Update()
    {
        fElapsed += Time.deltaTime;
        if (fElapsed < delay) return;
        float fFactor = 0f < duration ? System.Math.Min(1f, (fElapsed - delay) / duration) : 1f;
        sample(fFactor);
        if (1f <= fFactor && Style.Once == style)
        {
            enabled = false;
            foreach (string strName in onFinished)
            {
                gameObject.SendMessage(strName);
            }
        }
    }

    protected virtual void sample(float fFactor)
    {
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void sample(float fFactor)
    {
        transform.localPosition = from * (1f - fFactor) + to * fFactor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void sample(float fFactor)
    {
        transform.localScale = from * (1f - fFactor) + to * fFactor;
    }
}

public class TweenAlpha : UITweener
{
}
