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

        public string Phase { get { return Get<object>("_phase").ToString(); } }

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

        // Uma thread de UI para todos os testes, como a do Program (o Mono liga o contexto
        // de sincronização do WinForms à primeira thread que cria controles).
        private static readonly Control Ui = StartUiThread();

        private static Control StartUiThread()
        {
            var ready = new ManualResetEvent(false);
            Control ui = null;
            var t = new Thread(() =>
            {
                ui = new Control();
                ui.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            return ui;
        }

        /// <summary>Abre a janela como o Program faz, na thread de UI.</summary>
        public static void Run(Action<LauncherWindow> body)
        {
            ExceptionDispatchInfo error = null;
            Ui.Invoke(new Action(() =>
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
            }));
            if (error != null) error.Throw();
        }
    }
}
