using System;

namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Event raised by the agent, passed to clients by value.
  /// </summary>
  [Serializable]
  public class AgentEvent
  {
    /// <summary>
    /// Create an event with a new unique identifier.
    /// </summary>
    /// <param name="eventType">Event type</param>
    /// <param name="folderId">Folder associated with event.</param>
    public AgentEvent(AgentEventType eventType, Guid folderId)
    {
      m_id = Guid.NewGuid();
      m_eventType = eventType;
      m_folderId = folderId;
    }
    /// <summary>
    /// Get the event identifier.
    /// </summary>
    public Guid Id { get { return m_id; } }
    /// <summary>
    /// Get the event type.
    /// </summary>
    public AgentEventType EventType { get { return m_eventType; } }
    /// <summary>
    /// Get the folder associated with the event.
    /// </summary>
    public Guid FolderId { get { return m_folderId; } }

    #region Private

    private Guid m_id;
    private AgentEventType m_eventType;
    private Guid m_folderId;

    #endregion
  }
}
