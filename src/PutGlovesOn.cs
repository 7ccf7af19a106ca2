/// <summary>
/// Raised when the gloves are put on.
/// </summary>
public delegate void PutGlovesOn();
