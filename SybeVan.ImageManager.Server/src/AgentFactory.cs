using System;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

using SybeVan.ImageManager.Interface;

/// <summary>
/// Remote object to create agent sessions.
/// </summary>
namespace SybeVan.ImageManager.Server
{
	public class AgentFactory : MarshalByRefObject, IAgentFactory
	{
    /// <summary>
    /// Intializes the factory. Must be called before the factory is contacted.
    /// </summary>
    /// <param name="port">Port number to listen on.</param>
    /// <param name="agent">An agent implementation can be supplied here.</param>
    public static void Start(int port, IAgent agent)
    {
      if (port < 1 || port > 65535)
      {
        throw new ArgumentOutOfRangeException("AgentFactory.Start(..., port)");
      }
      if (agent == null)
      {
        throw new ArgumentNullException("AgentFactory(agent)");
      }
      if (s_channel != null)
      {
        throw new System.NotSupportedException("Cannot start AgentFactory more than once.");
      }

      // Create the server channel.
      IDictionary props = new Hashtable();
      props["port"] = port;

      var cspp = new BinaryClientFormatterSinkProvider();
      var sspp = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Low };

      s_channel = new TcpChannel(props, cspp, sspp);
      ChannelServices.RegisterChannel(s_channel, s_channel is ISecurableChannel);

      RemotingConfiguration.ApplicationName = "ShadowProtect ImageManager";
      RemotingConfiguration.CustomErrorsMode = System.Runtime.Remoting.CustomErrorsModes.Off;
      RemotingConfiguration.RegisterWellKnownServiceType(typeof(AgentFactory), "ImageManager4", WellKnownObjectMode.Singleton);
      s_agent = agent;
    }
    /// <summary>
    /// New a user session.
    /// </summary>
    /// <param name="password">Password.</param>
    /// <returns>Agent or null if password is incorrect.</returns>
    public IAgent Create(string password)
    {
      return s_agent.Password == password ? s_agent : null;
    }
    #region Private

    private static IChannel s_channel;
    private static IAgent s_agent;

    #endregion
  }
}
