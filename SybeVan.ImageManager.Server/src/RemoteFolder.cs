using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;

using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Server
{
  /// <summary>
  /// Simplified folder information.
  /// </summary>
	public class RemoteFolder : MarshalByRefObject, IRemoteFolder
	{
    /// <summary>
    /// Get a list of all folders.
    /// </summary>
    /// <returns>List of remote folders.</returns>
    public static List<IRemoteFolder> FindAll()
    {
      // Only fixed drives are listed. Removable, network and optical drives are skipped.
      DriveInfo[] drives = Array.FindAll(
        DriveInfo.GetDrives(), 
        d => d.DriveType == DriveType.Fixed);
      return new List<IRemoteFolder>(
        Array.ConvertAll(drives, d => new RemoteFolder(d.Name)));
    }
    /// <summary>
    /// Create a remote folder.
    /// </summary>
    /// <param name="path">Path to a local directory.</param>
    public RemoteFolder(string path)
    {
      if (string.IsNullOrEmpty(path))
      {
        throw new ArgumentNullException("RemoteFolder(path)");
      }
      if (!Directory.Exists(path))
      {
        throw new DirectoryNotFoundException(string.Format("Remote folder '{0}' does not exist.", path));
      }
      // Only a drive root such as C:\ is three characters long and ends in ":\". The asterisk only
      // sets the length.
      m_isRoot = path.Length == "*:\\".Length && path.EndsWith(":\\");
      m_path = path;
      // Path.GetFileName returns an empty string for a drive root, so roots use the full path as
      // their name.
      m_name = m_isRoot ? m_path : System.IO.Path.GetFileName(m_path);
    }
    /// <summary>
    /// Get the folder path.
    /// </summary>
    public string Path { get { return m_path; } }
    /// <summary>
    /// Get the folder name.
    /// </summary>
    public string Name { get { return m_name; } }
    /// <summary>
    /// Get whether this is the root folder.
    /// </summary>
    public bool IsRoot { get { return m_isRoot; } }
    /// <summary>
    /// Get folders under this folder.
    /// </summary>
    public List<IRemoteFolder> Folders
    {
      get
      {
        // Each subfolder is checked for existence again when it is constructed, so one removed
        // after listing makes the whole call throw.
        return new List<IRemoteFolder>(
          Array.ConvertAll(Directory.GetDirectories(m_path), d => new RemoteFolder(d)));
      }
    }

    #region Private

    private string m_path;
    private string m_name;
    private bool m_isRoot;

    #endregion
  }
}
