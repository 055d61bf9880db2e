using System;
using System.IO;
using System.Net;
using System.Threading;
using JalteTor.DBConnectionLayer;

namespace BriveTec.Tests
{
    /// <summary>The PARIS stand-in, started in-process on a free loopback port with a temporary database.</summary>
    public class ParisFixture
    {
        public readonly int Port;
        public readonly PARISConnector Connector;

        public ParisFixture()
        {
            ParisServer.Server server = new ParisServer.Server(0, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db"));
            new Thread(server.Run) { IsBackground = true }.Start();
            Port = server.Port;
            Connector = new PARISConnector(IPAddress.Loopback, Port);
        }
    }
}
