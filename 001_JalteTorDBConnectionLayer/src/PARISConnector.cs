using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace JalteTor.DBConnectionLayer
{
    /// <summary>
    /// Sends one command per connection to the PARIS information server and returns the data of its
    /// reply.
    /// </summary>
    public class PARISConnector
    {
        private IPEndPoint endPoint;

        public PARISConnector(IPAddress address, int port)
        {
            endPoint = new IPEndPoint(address, port);
        }

        /// <summary>
        /// Sends "CMD" + name + "|" + argument + "/CMD" and returns the server's reply
        /// "CMDRET|" + data + "|END/CMD" without its 7-character head and 8-character tail.
        /// </summary>
        public string ExecuteCommend(string name, string argument)
        {
            using (TcpClient client = new TcpClient())
            {
                client.Connect(endPoint);
                NetworkStream stream = client.GetStream();
                byte[] request = Encoding.Default.GetBytes("CMD" + name + "|" + argument + "/CMD");
                stream.Write(request, 0, request.Length);
                // The server closes the connection after its reply.
                MemoryStream reply = new MemoryStream();
                stream.CopyTo(reply);
                string text = Encoding.Default.GetString(reply.ToArray());
                return text.Substring(7, text.Length - 15);
            }
        }
    }
}
