using System;
using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Queue of agent events.
  /// </summary>
  public interface IAgentEventQueue
  {
    /// <summary>
    /// Gets the most recent event in the queue.
    /// </summary>
    AgentEvent NewestEvent { get; }
    /// <summary>
    /// Gets the oldest event in the queue.
    /// </summary>
    AgentEvent OldestEvent { get; }
    /// <summary>
    /// Find all events following the given event.
    /// </summary>
    /// <param name="event">Base event. If null then all events in the queue are returned.</param>
    /// <returns>An event queue.</returns>
    Queue<AgentEvent> FindAllAfter(AgentEvent @event);
    /// <summary>
    /// Add an event.
    /// </summary>
    /// <param name="eventType">Event type</param>
    /// <param name="folderId">Folder associated with event.</param>
    void Add(AgentEventType eventType, Guid folderId);
  }
}
