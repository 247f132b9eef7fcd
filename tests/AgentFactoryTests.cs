/*
 * Checks that AgentFactory.Start rejects a zero port and a null agent. It then checks that the
 * factory serves IAgentFactory over TCP at the ImageManager4 URI and refuses to start a second
 * time.
 */
using System;
using System.Net;
using System.Net.Sockets;

using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Server;
using Xunit;

namespace SybeVan.Tests
{
  public class AgentFactoryTests
  {
    [Fact]
    public void StartRefusesBadArgumentsThenServesSessionsOverTcpOnce()
    {
      var agent = new TestAgent("secret");
      Assert.Throws<ArgumentOutOfRangeException>(() => AgentFactory.Start(0, agent));
      Assert.Throws<ArgumentNullException>(() => AgentFactory.Start(8765, null));

      // Binding to port 0 lets the system choose a free port. The listener is stopped so that
      // Start can bind that port itself.
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      AgentFactory.Start(port, agent);

      var factory = (IAgentFactory)Activator.GetObject(typeof(IAgentFactory), string.Format("tcp://localhost:{0}/ImageManager4", port));
      Assert.Equal("secret", factory.Create("secret").Password);
      Assert.Null(factory.Create("wrong"));
      // Once started, a second call throws NotSupportedException, even when it asks for another
      // port.
      Assert.Throws<NotSupportedException>(() => AgentFactory.Start(port + 1, agent));
    }
  }
}
