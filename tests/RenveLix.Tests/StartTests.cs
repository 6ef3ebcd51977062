using System.Drawing;
using Xunit;

namespace RenveLix.Tests
{
    public class StartTests
    {
        [Fact]
        public void WindowOpensAndPaints()
        {
            LauncherWindow.Run(f =>
            {
                Assert.True(f.WaitFor(() => f.Visible));
                Assert.Equal(new Size(1000, 600), f.ClientSize);
                using (var bmp = new Bitmap(1000, 600))
                {
                    f.DrawToBitmap(bmp, new Rectangle(0, 0, 1000, 600));
                    // o botao JOGAR foi pintado sobre o fundo
                    Assert.NotEqual(Theme.Bg0.ToArgb(), bmp.GetPixel(851, 524).ToArgb());
                }
            });
        }
    }
}
