using System;
using System.Configuration;
using System.IO;

namespace RenveLix
{
    /// <summary>Configurações do launcher (appSettings do RenveLix.exe.config).</summary>
    public static class LauncherConfig
    {
        public static bool AutoCheckUpdates { get { return Flag("AutoCheckUpdates"); } }
        public static bool MinimizeOnLaunch { get { return Flag("MinimizeOnLaunch"); } }
        public static string UpdateUrl { get { return ConfigurationManager.AppSettings["UpdateUrl"]; } }
        public static string NewsUrl { get { return ConfigurationManager.AppSettings["NewsUrl"]; } }
        public static string ServerHost { get { return ConfigurationManager.AppSettings["ServerHost"]; } }
        public static int ServerPort { get { return int.Parse(ConfigurationManager.AppSettings["ServerPort"]); } }

        // ausente ou invalido = ligado
        private static bool Flag(string key)
        {
            bool v;
            return !bool.TryParse(ConfigurationManager.AppSettings[key], out v) || v;
        }
    }

    /// <summary>Preferências do jogador, guardadas na pasta do launcher.</summary>
    public static class UserPrefs
    {
        private static readonly string PrefsPath =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "renderer.txt");

        /// <summary>Renderer escolhido no seletor (false = DirectX).</summary>
        public static bool UseOpenGL
        {
            get { try { return File.ReadAllText(PrefsPath).Trim() == "OPENGL"; } catch { return false; } }
            set { try { File.WriteAllText(PrefsPath, value ? "OPENGL" : "DIRECTX"); } catch { } }
        }
    }
}
