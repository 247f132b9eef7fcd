using System;
using System.Collections.Generic;
using System.Runtime.Remoting;

using SybeVan.ImageManager.Interface;

/// <summary>
/// Queue of agent events.
/// </summary>
namespace SybeVan.ImageManager.Server
{
	public class AgentEventQueue : MarshalByRefObject, IAgentEventQueue
	{
    /// <summary>
    /// Gets the most reent event in the queue.
    /// </summary>
    public AgentEvent NewestEvent
    {
      get
      {
        lock (m_events)
        {
          return m_events.Count > 0 ? m_events[m_events.Count - 1] : null;
        }
      }
    }
    /// <summary>
    /// Gets the oldest event in the queue.
    /// </summary>
    public AgentEvent OldestEvent
    {
      get
      {
        lock (m_events)
        {
          return m_events.Count > 0 ? m_events[0] : null;
        }
      }
    }
    /// <summary>
    /// Find all events following the given event.
    /// </summary>
    /// <param name="event">Base event. If null then all events in the queue are returned.</param>
    /// <returns>An event queue.</returns>
    public Queue<AgentEvent> FindAllAfter(AgentEvent @event)
    {
      lock (m_events)
      {
        var eventQ = new Queue<AgentEvent>();
        // Matching is by Id rather than by reference. If the base event is no longer in the list,
        // FindLastIndex gives -1, so the loop starts at 0 and every event is returned.
        int start = @event != null ? m_events.FindLastIndex(e => e.Id == @event.Id) + 1 : 0;
        for (int i = start; i < m_events.Count; i++)
        {
          eventQ.Enqueue(m_events[i]);
        }
        return eventQ;
      }
    }
    /// <summary>
    /// Add an event.
    /// </summary>
    /// <param name="eventType">Event type</param>
    /// <param name="folderId">Folder associated with event.</param>
    public void Add(AgentEventType eventType, System.Guid folderId)
    {
      lock (m_events)
      {
        // Capacity is fixed at 500 by the constructor, and the removal happens before the add, so
        // the list never grows. Once it is full, the oldest event is dropped.
        if (m_events.Count == m_events.Capacity)
        {
          m_events.RemoveAt(0);
        }
        m_events.Add(new AgentEvent(eventType, folderId));
      }
    }
    /// <summary>
    /// Returns null to prevent de-activation.
    /// </summary>
    /// <returns></returns>
    public override object InitializeLifetimeService()
    {
      // A null lease keeps this remoted object alive for the life of the application domain.
      return null;
    }
    private List<AgentEvent> m_events = new List<AgentEvent>(500);
  }
}
