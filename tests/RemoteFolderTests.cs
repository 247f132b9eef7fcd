/*
 * Checks RemoteFolder against the real file system. FindAll gives one folder per fixed drive, in
 * DriveInfo order. Folders lists the named subdirectories of a path, with full paths and no root
 * flag.
 */
using System;
using System.IO;
using System.Linq;

using SybeVan.ImageManager.Server;
using Xunit;

namespace SybeVan.Tests
{
  public class RemoteFolderTests
  {
    [Fact]
    public void FindAllGivesOneFolderForEachFixedDrive()
    {
      var fixedDrives = DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed).Select(d => d.Name);
      Assert.Equal(fixedDrives, RemoteFolder.FindAll().Select(f => f.Path));
    }

    [Fact]
    public void FoldersGivesSubdirectoriesAndBadPathsAreRefused()
    {
      // A fresh directory named by a GUID under the temp path keeps the listing free of folders
      // from other runs.
      string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
      Directory.CreateDirectory(Path.Combine(root, "a"));
      Directory.CreateDirectory(Path.Combine(root, "b"));
      try
      {
        var folders = new RemoteFolder(root).Folders.OrderBy(f => f.Name).ToList();
        Assert.Equal(new[] { "a", "b" }, folders.Select(f => f.Name));
        Assert.Equal(Path.Combine(root, "a"), folders[0].Path);
        Assert.False(folders[0].IsRoot);
      }
      finally
      {
        Directory.Delete(root, true);
      }
      // These refusals run after the finally block has deleted root. An empty path gives
      // ArgumentNullException and the now missing directory gives DirectoryNotFoundException.
      Assert.Throws<ArgumentNullException>(() => new RemoteFolder(""));
      Assert.Throws<DirectoryNotFoundException>(() => new RemoteFolder(root));
    }
  }
}
