using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace RenveLix
{
    /// <summary>Status do servidor OpenTibia (protocolo "info" na porta de status).</summary>
    public class ServerStatus
    {
        // tamanho 6, 0xFF 0xFF, "info"
        private static readonly byte[] InfoRequest = { 0x06, 0x00, 0xFF, 0xFF, 0x69, 0x6E, 0x66, 0x6F };

        public bool Online;
        public int? Players;

        /// <summary>Nunca lança: recusado, host desconhecido ou timeout = offline.</summary>
        public static Task<ServerStatus> QueryAsync(string host, int port, int timeoutMs)
        {
            return Task.Run(() =>
            {
                var st = new ServerStatus();
                try
                {
                    using (var tcp = new TcpClient())
                    {
                        if (!tcp.ConnectAsync(host, port).Wait(timeoutMs)) return st;
                        st.Online = true;
                        tcp.ReceiveTimeout = timeoutMs;
                        var stream = tcp.GetStream();
                        stream.Write(InfoRequest, 0, InfoRequest.Length);
                        // resposta: <tsqp ...><players online="N" max="M" peak="P"/>...</tsqp>, até fechar
                        string xml = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                        var players = XDocument.Parse(xml).Descendants("players").FirstOrDefault();
                        if (players != null) st.Players = (int?)players.Attribute("online");
                    }
                }
                catch { }
                return st;
            });
        }
    }
}
