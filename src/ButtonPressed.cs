/// <summary>
/// Raised when the button is pressed, before it counts as pressed.
/// </summary>
public delegate void ButtonPressed();
