using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace RenveLix.Tests
{
    public class StatusTests
    {
        private static readonly byte[] InfoRequest = { 6, 0, 0xFF, 0xFF, (byte)'i', (byte)'n', (byte)'f', (byte)'o' };

        /// <summary>Porta de status do próprio teste no ServerHost/ServerPort configurado: responde uma vez.</summary>
        private static TcpListener Listen(string reply)
        {
            var l = new TcpListener(IPAddress.Parse(LauncherConfig.ServerHost), LauncherConfig.ServerPort);
            l.Start();
            Task.Factory.StartNew(() =>
            {
                using (var c = l.AcceptTcpClient())
                {
                    var s = c.GetStream();
                    var request = new byte[8];
                    for (int n = 0; n < 8; ) n += s.Read(request, n, 8 - n);
                    if (!request.SequenceEqual(InfoRequest)) return;
                    var b = Encoding.UTF8.GetBytes(reply);
                    s.Write(b, 0, b.Length);
                }
            }, TaskCreationOptions.LongRunning); // thread própria: não disputa o pool com o QueryAsync
            return l;
        }

        [Fact]
        public void WindowShowsOnlineWithPlayerCount()
        {
            var l = Listen("<tsqp version=\"1.0\"><players online=\"7\" max=\"500\" peak=\"9\"/></tsqp>");
            try
            {
                LauncherWindow.Run(f =>
                    Assert.True(f.WaitFor(() => f.Get<bool?>("_serverOnline") == true && f.Get<int?>("_players") == 7)));
            }
            finally { l.Stop(); }
        }

        [Theory]
        [InlineData("<tsqp version=\"1.0\"><serverinfo servername=\"RenveLix\"/></tsqp>", true)]
        [InlineData(null, false)] // porta fechada
        public async Task StatusWithoutPlayerCount(string reply, bool online)
        {
            var l = reply == null ? null : Listen(reply);
            var st = await ServerStatus.QueryAsync(LauncherConfig.ServerHost, LauncherConfig.ServerPort, 2000);
            if (l != null) l.Stop();
            Assert.Equal(online, st.Online);
            Assert.Null(st.Players);
        }
    }
}
