using System.Collections.Generic;

namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Simplified folder information.
  /// </summary>
  public interface IRemoteFolder
  {
    /// <summary>
    /// Get the folder path.
    /// </summary>
    string Path { get; }
    /// <summary>
    /// Get the folder name.
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Get whether this is the root folder.
    /// </summary>
    bool IsRoot { get; }
    /// <summary>
    /// Get folders under this folder.
    /// </summary>
    List<IRemoteFolder> Folders { get; }
  }
}
