namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Remote object to create agent sessions.
  /// </summary>
  public interface IAgentFactory
  {
    /// <summary>
    /// New a user session.
    /// </summary>
    /// <param name="password">Password.</param>
    /// <returns>Agent or null if password is incorrect.</returns>
    IAgent Create(string password);
  }
}
