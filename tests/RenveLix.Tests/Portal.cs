using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace RenveLix.Tests
{
    /// <summary>Portal do próprio teste no endereço do UpdateUrl configurado: serve os arquivos dados.</summary>
    internal sealed class Portal : IDisposable
    {
        private readonly HttpListener _http = new HttpListener();

        public Portal(Dictionary<string, byte[]> files)
        {
            _http.Prefixes.Add(new Uri(LauncherConfig.UpdateUrl).GetLeftPart(UriPartial.Authority) + "/");
            _http.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var c = _http.GetContext();
                        byte[] body;
                        c.Response.StatusCode = files.TryGetValue(c.Request.Url.AbsolutePath, out body) ? 200 : 404;
                        if (body != null) c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }
                catch { } // listener fechado
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { _http.Close(); }
    }
}
