/// <summary>
/// Names the two axes, vertical and horizontal, a list can run along.
/// </summary>
public enum ListOrientation
{
    VERTICAL,
    HORIZONTAL
}
