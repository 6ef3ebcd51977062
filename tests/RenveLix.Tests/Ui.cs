using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenveLix.Tests
{
    /// <summary>O Form1 do programa, com o mouse simulado em coordenadas de design.</summary>
    internal class LauncherWindow : Form1
    {
        public void ClickAt(int x, int y)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
        }

        public string Phase { get { return typeof(Form1).GetField("_phase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this).ToString(); } }

        /// <summary>Processa mensagens até a condição valer ou o tempo acabar.</summary>
        public bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Abre a janela como o Program faz, numa thread de UI própria.</summary>
        public static void Run(Action<LauncherWindow> body)
        {
            ExceptionDispatchInfo error = null;
            var t = new Thread(() =>
            {
                try
                {
                    using (var f = new LauncherWindow())
                    {
                        f.Show();
                        body(f);
                    }
                }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) error.Throw();
        }
    }
}
