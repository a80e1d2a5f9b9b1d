using System;
using System.IO;

namespace Fennovel.BP.Tests.Harness
{
    /// <summary>
    /// Runs a scenario in a fresh AppDomain, so the program's static registries (views, data,
    /// transports) start empty as in a new process. The working folder, where the program keeps
    /// its INI file, is the given folder or a new empty one.
    /// </summary>
    internal static class Domain
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fennovel-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// scenario must be a static method; pass its inputs as name/value pairs, read them in the
        /// scenario with Arg&lt;T&gt;(name).
        /// </summary>
        public static void Run(CrossAppDomainDelegate scenario, string workDir = null, params object[] args)
        {
            string oldDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = workDir ?? NewFolder();
            AppDomain domain = AppDomain.CreateDomain("scenario", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory
            });
            try
            {
                for (int i = 0; i + 1 < args.Length; i += 2)
                {
                    domain.SetData((string)args[i], args[i + 1]);
                }
                domain.SetData("scenario.failure", null);
                domain.DoCallBack(new Runner(scenario).Run);
                string failure = (string)domain.GetData("scenario.failure");
                if (failure != null)
                {
                    throw new ScenarioException(failure);
                }
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.CurrentDirectory = oldDir;
            }
        }

        public static T Arg<T>(string name)
        {
            return (T)AppDomain.CurrentDomain.GetData(name);
        }

        [Serializable]
        private class Runner
        {
            private readonly CrossAppDomainDelegate scenario;

            public Runner(CrossAppDomainDelegate scenario)
            {
                this.scenario = scenario;
            }

            /// <summary>
            /// Test failures cross back as text, since not every exception type can be marshalled.
            /// </summary>
            public void Run()
            {
                try
                {
                    scenario();
                }
                catch (Exception e)
                {
                    AppDomain.CurrentDomain.SetData("scenario.failure", e.ToString());
                }
                finally
                {
                    Session.StopBackgroundTimers();
                }
            }
        }
    }

    public class ScenarioException : Exception
    {
        public ScenarioException(string message) : base(message)
        {
        }
    }
}
