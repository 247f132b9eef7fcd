using System;

using SybeVan.ImageManager.Interface;

namespace SybeVan.Tests
{
  /// <summary>
  /// A folder service of the agent's assembly.
  /// </summary>
  public class TestFolderService : IFolderService
  {
    public TestFolderService(IAgent agent, Guid folderId)
    {
      Agent = agent;
      FolderId = folderId;
    }
    public IAgent Agent { get; private set; }
    public Guid FolderId { get; private set; }
  }
}
