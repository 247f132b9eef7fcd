namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Service of a folder, implemented in the agent's assembly.
  /// </summary>
  public interface IFolderService
  {
  }
}
