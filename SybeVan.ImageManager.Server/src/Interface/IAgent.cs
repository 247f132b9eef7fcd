namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Agent of a user session, supplied by the host.
  /// </summary>
  public interface IAgent
  {
    /// <summary>
    /// Get the password that opens a session.
    /// </summary>
    string Password { get; }
  }
}
