using UnityEngine;

/// <summary>
/// Widget that fades its renderer's material in and out, up to the alpha it starts with, rather
/// than sliding.
/// </summary>
public class AnimateShownHiddenFade : AnimateShownHidden
{
    protected Material _material;
    protected float _alpha;

    protected override void Awake()
    {
        base.Awake();
        _material = GetComponent<Renderer>().material;
        _alpha = _material.color.a;
    }

    protected override void Apply(float shown)
    {
        Color color = _material.color;
        color.a = _alpha * shown;
        _material.color = color;
    }
}
