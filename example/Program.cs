using System;

using SybeVan.ImageManager.Server;

namespace SybeVan.Example
{
  /// <summary>
  /// Host of the server: starts the agent factory and waits until Enter.
  /// Usage: Example.exe PORT PASSWORD
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      int port = int.Parse(args[0]);
      AgentFactory.Start(port, new Agent(args[1]));
      Console.WriteLine("Listening on tcp://localhost:{0}/ImageManager4; press Enter to stop.", port);
      Console.ReadLine();
    }
  }
}
