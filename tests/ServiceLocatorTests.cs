/*
 * Checks that ServiceLocator builds a folder service from the agent it holds and the folder id
 * asked for. It must return that same instance for the folder until RemoveAll, and it must reject
 * Guid.Empty.
 */
using System;

using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Server;
using Xunit;

namespace SybeVan.Tests
{
  public class ServiceLocatorTests
  {
    [Fact]
    public void FindMakesOneServiceEachFolderUntilRemoveAll()
    {
      var agent = new TestAgent("secret");
      var locator = new ServiceLocator(agent);
      Guid folder = Guid.NewGuid();

      var service = locator.Find<TestFolderService>(folder);
      Assert.Same(agent, service.Agent);
      Assert.Equal(folder, service.FolderId);
      Assert.Same(service, locator.Find<TestFolderService>(folder));
      Assert.NotSame(service, locator.Find<TestFolderService>(Guid.NewGuid()));
      // Asking by the IFolderService interface must yield the instance already made as a
      // TestFolderService for this folder.
      Assert.Same(service, locator.Find<IFolderService>(folder));

      locator.RemoveAll(folder);
      Assert.NotSame(service, locator.Find<TestFolderService>(folder));
      var error = Assert.Throws<ArgumentOutOfRangeException>(() => locator.Find<TestFolderService>(Guid.Empty));
      Assert.Equal("ServiceLocator(folderId)", error.ParamName);
    }
  }
}
