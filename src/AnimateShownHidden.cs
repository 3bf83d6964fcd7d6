using UnityEngine;

/// <summary>
/// Widget that slides in from hiddenOffset to its resting position when shown, and slides out and
/// deactivates when hidden; callbacks come when the animation is done.
/// </summary>
public class AnimateShownHidden : MonoBehaviour
{
    // <------------ EDITOR VARIABLES ------------>
    public Vector3 hiddenOffset = new Vector3(10f, 0f, 0f);
    public float animateTime = 0.25f;

    // <------------ PRIVATE/PROTECTED VARIABLES ------------>
    protected Transform _transform;
    protected Vector3 _defaultPosition;

    // How far shown, from 0 (hidden) to 1 (shown), and where it is heading.
    protected float _shown = 1f;
    protected float _target = 1f;
    protected float _delay;
    protected bool _animating = false;
    protected System.Action _callback;

    // <------------ UNITY FUNCTIONS ------------>
    protected virtual void Awake()
    {
        _transform = transform;
        _defaultPosition = _transform.localPosition;
    }

    void Start()
    {
        OnStart();
    }

    protected virtual void OnStart()
    {

    }

    void Update()
    {
        if (!_animating)
        {
            return;
        }
        if (_delay > 0f)
        {
            _delay -= Time.deltaTime;
            return;
        }
        float step = Time.deltaTime / animateTime;
        _shown = _target > _shown ? Mathf.Min(_shown + step, _target) : Mathf.Max(_shown - step, _target);
        Apply(_shown);
        if (_shown == _target)
        {
            Finish();
        }
    }

    // <------------ PUBLIC FUNCTIONS ------------>
    public virtual void Show(System.Action callback)
    {
        ShowDelayed(callback, 0f);
    }

    public virtual void Hide(System.Action callback)
    {
        HideDelayed(callback, 0f);
    }

    public virtual void Show()
    {
        Show(null);
    }

    public void Hide()
    {
        Hide(null);
    }

    public void ShowDelayed(System.Action callback, float delay)
    {
        _shown = 0f;
        gameObject.SetActive(true);
        Animate(1f, callback, delay);
    }

    public void HideDelayed(System.Action callback, float delay)
    {
        Animate(0f, callback, delay);
    }

    public void SnapShow()
    {
        _shown = 1f;
        gameObject.SetActive(true);
        Animate(1f, null, 0f);
    }

    public void SnapHide()
    {
        _shown = 0f;
        Animate(0f, null, 0f);
        gameObject.SetActive(false);
    }

    // <------------ PROTECTED FUNCTIONS ------------>
    protected void Animate(float target, System.Action callback, float delay)
    {
        _target = target;
        _callback = callback;
        _delay = delay;
        _animating = gameObject.activeInHierarchy;
        if (!_animating)
        {
            // Nothing runs frames for an object that is not active, so it gets there at once.
            _shown = target;
            Finish();
            return;
        }
        Apply(_shown);
    }

    /// Places the widget for how far it is shown.
    protected virtual void Apply(float shown)
    {
        _transform.localPosition = _defaultPosition + hiddenOffset * (1f - shown);
    }

    protected void Finish()
    {
        _animating = false;
        if (_target == 0f)
        {
            gameObject.SetActive(false);
        }
        System.Action callback = _callback;
        _callback = null;
        if (callback != null)
        {
            callback();
        }
    }
}
