/// <summary>
/// A worker at height who can be secured with a vest.
/// </summary>
public interface IReneAtHeightController
{
    bool IsSecured { get; }

    void Secure();
}
