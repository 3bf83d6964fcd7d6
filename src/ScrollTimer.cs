using UnityEngine;

/// <summary>
/// Momentum glide: from a start position and velocity, the velocity falls evenly to zero over
/// time. Finished until started.
/// </summary>
public class ScrollTimer
{
    public float position;
    public float velocity;

    public bool finished { get { return _elapsed >= _time; } }

    protected float _time;
    protected float _elapsed;
    protected float _startVelocity;

    public ScrollTimer(float time)
    {
        _time = time;
        _elapsed = time;
    }

    public void Start(float startPosition, float startVelocity)
    {
        position = startPosition;
        velocity = _startVelocity = startVelocity;
        _elapsed = 0f;
    }

    public void Update()
    {
        _elapsed = Mathf.Min(_elapsed + Time.deltaTime, _time);
        velocity = _startVelocity * (1f - _elapsed / _time);
        position += velocity * Time.deltaTime;
    }

    public void Stop()
    {
        _elapsed = _time;
        velocity = 0f;
    }
}
