using System;

namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Service for locating IFolderServices in a Folder.
  /// </summary>
  public interface IFolderServiceLocator
  {
    /// <summary>
    /// Find the service of the given type.
    /// </summary>
    /// <typeparam name="T">Any service implementation type that descends from IFolderService.</typeparam>
    /// <param name="folderId">Folder identifier.</param>
    /// <returns>Service</returns>
    T Find<T>(Guid folderId) where T : IFolderService;
    /// <summary>
    /// Forget all services of the folder.
    /// </summary>
    /// <param name="folderId">Folder identifier.</param>
    void RemoveAll(Guid folderId);
  }
}
