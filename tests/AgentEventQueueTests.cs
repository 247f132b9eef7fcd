/*
 * Checks AgentEventQueue through its IAgentEventQueue members. An empty queue gives null at both
 * ends. Added events come back oldest first, and FindAllAfter returns only the events added after
 * the given one. When 501 events are added, the queue keeps just the newest 500.
 */
using System;
using System.Linq;

using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Server;
using Xunit;

namespace SybeVan.Tests
{
  public class AgentEventQueueTests
  {
    [Fact]
    public void QueueGivesNewestOldestAndThoseAfterAnEvent()
    {
      var queue = new AgentEventQueue();
      Assert.Null(queue.NewestEvent);
      Assert.Null(queue.OldestEvent);

      Guid[] folders = { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
      foreach (Guid folder in folders)
      {
        // AgentEventType declares no members, so every event uses the default type and only the
        // folder id tells events apart in the assertions.
        queue.Add(default(AgentEventType), folder);
      }
      Assert.Equal(folders[0], queue.OldestEvent.FolderId);
      Assert.Equal(folders[2], queue.NewestEvent.FolderId);
      Assert.Equal(folders, queue.FindAllAfter(null).Select(e => e.FolderId));
      Assert.Equal(folders.Skip(1), queue.FindAllAfter(queue.OldestEvent).Select(e => e.FolderId));
    }

    [Fact]
    public void QueueKeepsTheNewest500()
    {
      var queue = new AgentEventQueue();
      var folders = new Guid[501];
      for (int i = 0; i < folders.Length; i++)
      {
        folders[i] = Guid.NewGuid();
        queue.Add(default(AgentEventType), folders[i]);
      }
      // 501 adds against a limit of 500 drop the very first event, so FindAllAfter(null) yields
      // folders 1 through 500.
      Assert.Equal(folders.Skip(1), queue.FindAllAfter(null).Select(e => e.FolderId));
    }
  }
}
