using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace RenveLix.Tests
{
    public class UpdateTests
    {
        private static readonly string Root = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string VersionFile = Path.Combine(Root, "version.txt");
        private static readonly string Installed = Path.Combine(Root, "data", "notas.txt");

        public UpdateTests()
        {
            File.Delete(VersionFile);
            File.Delete(Installed);
        }

        private static byte[] Zip(string entry)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var w = new StreamWriter(zip.CreateEntry(entry).Open()))
                    w.Write("versão 1.1");
                return ms.ToArray();
            }
        }

        private static string Sha256(byte[] data)
        {
            using (var sha = SHA256.Create()) return BitConverter.ToString(sha.ComputeHash(data)).Replace("-", "");
        }

        private static Portal Serve(byte[] zip, string sha)
        {
            string manifest = "<updates><update><version>1.1</version><file>up.zip</file>"
                + (sha == null ? "" : "<sha256>" + sha + "</sha256>") + "</update></updates>";
            return new Portal(new Dictionary<string, byte[]>
            {
                { "/Updates/Updates.xml", Encoding.UTF8.GetBytes(manifest) },
                { "/Updates/up.zip", zip }
            });
        }

        [Fact]
        public void NewerUpdateIsDownloadedCheckedAndInstalled()
        {
            var zip = Zip("data/notas.txt");
            using (Serve(zip, Sha256(zip)))
                LauncherWindow.Run(f =>
                {
                    Assert.True(f.WaitFor(() => f.Phase == "Ready"));
                    Assert.Equal("1.1", File.ReadAllText(VersionFile));
                    Assert.Equal("versão 1.1", File.ReadAllText(Installed));
                    Assert.Equal("1.1", f.Get<string>("_clientVersion"));
                });
        }

        [Theory]
        [InlineData("sha errado", "Error")]
        [InlineData("sem sha", "Error")]
        [InlineData("zip escapa da pasta", "Error")]
        [InlineData("portal fora do ar", "Warning")]
        public void FailedUpdateInstallsNothing(string fault, string phase)
        {
            var zip = Zip(fault == "zip escapa da pasta" ? "../notas.txt" : "data/notas.txt");
            string sha = fault == "sha errado" ? Sha256(new byte[1]) : fault == "sem sha" ? null : Sha256(zip);
            using (fault == "portal fora do ar" ? null : Serve(zip, sha))
                LauncherWindow.Run(f =>
                {
                    Assert.True(f.WaitFor(() => f.Phase == phase));
                    Assert.Equal("1.0", File.ReadAllText(VersionFile));
                    Assert.False(File.Exists(Installed));
                    Assert.False(File.Exists(Path.Combine(Root, "..", "notas.txt")));
                });
        }
    }
}
