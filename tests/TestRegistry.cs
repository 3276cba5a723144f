/*
 * Points Mono's file-based registry at a fresh temporary folder for this test process and for each
 * program it starts, and offers helpers to empty and fill HKLM\SOFTWARE there.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace ADOVIEW.Tests
{
    /// <summary>
    /// Gives the tests a Mono registry folder of their own, and starts the programs on it.
    /// </summary>
    public static class TestRegistry
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "adoview-registry-" + Guid.NewGuid().ToString("N"));

        static TestRegistry()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder);
        }

        public static void Clear()
        {
            // CreateSubKey opens SOFTWARE, making it if it is absent, and each top-level subkey
            // tree under it is deleted.
            using (RegistryKey software = Registry.LocalMachine.CreateSubKey("SOFTWARE"))
            {
                foreach (string name in software.GetSubKeyNames())
                {
                    software.DeleteSubKeyTree(name);
                }
            }
        }

        public static void Set(string keyPath, string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Starts a program as a user does: on Mono, with stubs/ on PATH; returns what it printed.
        /// </summary>
        public static string Run(string program)
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test binaries' folder to the first ancestor that holds a stubs
            // folder.
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
            {
                stubs = Path.GetDirectoryName(stubs);
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // The child gets the same registry folder, so it sees what the test set, and stubs
            // comes first on PATH so its programs are found before others.
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Folder;
            start.EnvironmentVariables["PATH"] = Path.Combine(stubs, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            using (Process process = Process.Start(start))
            {
                // Reading all output before WaitForExit stops a full output pipe from blocking the
                // child while the parent waits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
