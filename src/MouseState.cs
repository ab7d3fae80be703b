/// <summary>
/// Values of Lab3D.mouseState: 0 while no button is held, 1 while the left button is held.
/// </summary>
public enum MouseState
{
    MouseClick = 1
}
