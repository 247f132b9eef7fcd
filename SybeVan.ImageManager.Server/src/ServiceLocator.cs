using System;
using System.Collections.Generic;
using System.Runtime.Remoting;

using SybeVan.ImageManager.Interface;

/// <summary>
/// Service for locating IFolderServices in a Folder.
/// </summary>
namespace SybeVan.ImageManager.Server
{
	public class ServiceLocator : MarshalByRefObject, IFolderServiceLocator
	{
    public ServiceLocator(IAgent agent)
    {
      m_agent = agent;
    }
    /// <summary>
    /// Find the service of the given type.
    /// </summary>
    /// <typeparam name="T">Any service implementation type that descends from IFolderService.</typeparam>
    /// <param name="folderId">Folder identifier.</param>
    /// <returns>Service</returns>
    public T Find<T>(Guid folderId) where T : IFolderService
    {
      if (folderId == Guid.Empty)
      {
        throw new ArgumentOutOfRangeException("ServiceLocator(folderId)", "Folder ID cannot be Guid.Empty.");
      }
      IFolderService service = m_services.ContainsKey(folderId)
        ? m_services[folderId].Find(s => s is T)
        : null;
      if (service == null)
      {
        Type type = Array.Find(m_agent.GetType().Assembly.GetTypes(), t => typeof(T).IsAssignableFrom(t));
        if (type == null)
        {
          throw new Exception(string.Format("{0} implementation does not exist in agent assembly.", typeof(T).Name));
        }
        service = (IFolderService)Activator.CreateInstance(type, m_agent, folderId);
        if (!m_services.ContainsKey(folderId))
        {
          m_services.Add(folderId, new List<IFolderService>());
        }
        m_services[folderId].Add(service);
      }
      return (T)service;
    }
    public void RemoveAll(Guid folderId)
    {
      if (m_services.ContainsKey(folderId))
      {
        m_services.Remove(folderId);
      }
    }
    /// <summary>
    /// Returns null to prevent de-activation.
    /// </summary>
    /// <returns></returns>
    public override object InitializeLifetimeService()
    {
      return null;
    }
    #region Private

    private IAgent m_agent;
    private Dictionary<Guid, List<IFolderService>> m_services = new Dictionary<Guid, List<IFolderService>>();

    #endregion
  }
}
