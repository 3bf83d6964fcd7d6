using UnityEngine;

/// <summary>
/// Critically damped spring pulling position to target; delta is the last Update's move. It stops
/// by itself once settled within a thousandth of its range.
/// </summary>
public class ScrollSpring
{
    public float position;
    public float target;
    public float delta;

    public bool active { get; protected set; }

    protected const float stiffness = 150f;
    // Twice the square root of the stiffness: critical damping.
    protected const float damping = 24.5f;

    protected float _range;
    protected float _velocity;

    public ScrollSpring(float range)
    {
        _range = range;
    }

    public void Start(float velocity)
    {
        _velocity = velocity;
        active = true;
    }

    public void Update()
    {
        float dt = Time.deltaTime;
        _velocity += ((target - position) * stiffness - _velocity * damping) * dt;
        delta = _velocity * dt;
        position += delta;

        float settle = _range * 0.001f;
        if (Mathf.Abs(target - position) < settle && Mathf.Abs(_velocity) < settle * 10f) {
            delta += target - position;
            position = target;
            Stop();
        }
    }

    public void Stop()
    {
        _velocity = 0f;
        active = false;
    }
}
