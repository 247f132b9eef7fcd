namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Type of an agent event.
  /// </summary>
  public enum AgentEventType
  {
  }
}
