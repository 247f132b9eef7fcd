using System;

using SybeVan.ImageManager.Interface;

namespace SybeVan.Tests
{
  /// <summary>
  /// The host's agent, handed to the server.
  /// </summary>
  public class TestAgent : MarshalByRefObject, IAgent
  {
    public TestAgent(string password)
    {
      m_password = password;
    }
    public string Password { get { return m_password; } }

    #region Private

    private string m_password;

    #endregion
  }
}
