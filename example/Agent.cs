using System;

using SybeVan.ImageManager.Interface;

namespace SybeVan.Example
{
  /// <summary>
  /// The host's agent: opens a session for the password given on the command line.
  /// </summary>
  public class Agent : MarshalByRefObject, IAgent
  {
    public Agent(string password)
    {
      m_password = password;
    }
    public string Password { get { return m_password; } }

    #region Private

    private string m_password;

    #endregion
  }
}
