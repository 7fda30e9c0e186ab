// The tests' way into the app: a fresh player in its own temporary data folder, driven by the commands a
// user types, as the host builds the scenes. The player is one per process, so tests run one at a time.
using System;
using System.IO;
using Host;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class App : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        public readonly Session Session;
        public readonly string Data;
        int mark;

        /// <summary>The user's home, where GlobalInfo finds the Documents and Pictures folders at the first launch: a
        /// temporary folder of this test run.</summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "mannequins-test-home-" + Guid.NewGuid().ToString("N"));

        static App()
        {
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
        }

        public App()
        {
            Data = Path.Combine(Path.GetTempPath(), "mannequins-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Data);
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Data);
            UnityEngine.Debug.Quiet = true;
            Session = new Session(output);
            Session.Start();
        }

        /// <summary>Runs the commands; returns what was printed for them.</summary>
        public string Run(params string[] commands)
        {
            foreach (var c in commands) Session.Execute(c);
            var all = output.ToString();
            var part = all.Substring(mark);
            mark = all.Length;
            return part;
        }

        /// <summary>The main menu's grid, the free mannequin selected and started: Level1 with it loaded.</summary>
        public string StartFreeMannequin() =>
            Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_7", "click MenuPackage.Button_Go");

        public string File(string relative) => Path.Combine(Data, relative);

        public void Dispose()
        {
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }
    }
}
