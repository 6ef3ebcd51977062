using System;
using System.IO;
using Xunit;

namespace RenveLix.Tests
{
    public class PlayTests
    {
        private static readonly string ClientLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "client.log");

        [Theory]
        [InlineData(0, "RenveLix_DX.exe")]
        [InlineData(1, "RenveLix_GL.exe")]
        public void PlayStartsTheChosenClientAndTheChoiceIsKept(int segment, string exe)
        {
            File.Delete(ClientLog);
            UserPrefs.UseOpenGL = segment == 0; // começa no outro renderer
            LauncherWindow.Run(f =>
            {
                f.ClickAt(segment == 0 ? 790 : 910, 576); // seletor DIRECTX | OPENGL
                Assert.True(f.WaitFor(() => f.Get<PlayButton>("_play").Enabled));
                f.ClickAt(851, 524); // JOGAR
                Assert.True(f.WaitFor(() => File.Exists(ClientLog) && File.ReadAllText(ClientLog).Contains(exe)));
            });
            LauncherWindow.Run(f => Assert.Equal(segment, f.Get<Segmented>("_renderer").Selected));
        }
    }
}
