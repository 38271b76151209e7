using UnityEngine;

public static class Util
{
    /// <summary>
    /// Eases in and out (smoothstep) from start to end; t is clamped to 0..1.
    /// </summary>
    public static float Hermite(float start, float end, float t)
    {
        t = Mathf.Clamp01(t);
        return start + (end - start) * t * t * (3f - 2f * t);
    }

    /// <summary>
    /// Boing ease: overshoots end, springs back and settles on it exactly at t = 1; t is clamped to 0..1.
    /// </summary>
    public static float Berp(float start, float end, float t)
    {
        t = Mathf.Clamp01(t);
        float v = 1f - (1f - t) * (1f - t) * Mathf.Cos(t * Mathf.PI * 2.5f);
        return start + (end - start) * v;
    }
}
