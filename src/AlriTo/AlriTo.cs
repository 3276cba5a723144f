/*
 * Looks for an installed copy of the QADOVIEW product and, if one is found, runs msiexec to remove
 * it quietly. The command line comes first from a ProductCode value under the vendor's HKLM
 * SOFTWARE key. If that gives nothing, it comes from the UninstallString of a matching entry in
 * the Windows Installer per-machine product list. Any exception during lookup or launch is
 * swallowed, so the program exits the same way whether or not removal happened.
 */
using System;
using System.Diagnostics;

using Microsoft.Win32;

namespace AlriTo
{
    class CYVATRAPreRequisite
    {
        /// <summary>
        /// Always returns 0, since UnInstallPreviousVersion catches every exception raised inside
        /// it.
        /// </summary>
        static int Main(string[] args)
        {
            UnInstallPreviousVersion();

            return 0;
        }

        private static void UnInstallPreviousVersion()
        {
            try
            {
                if (IntPtr.Size == 8)
                    Console.WriteLine("64 Bit windows OS detected");
                else
                    Console.WriteLine("32 Bit windows OS detected");

                //For CYVATRA
                String cmdLineToUninstall = String.Empty;
                // Serves both as the vendor subkey name and as the DisplayName matched in the
                // installer fallback search.
                string sKeyForApp = "QADOVIEW";
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Alrovia");
                if (regKey != null)
                {
                    regKey = regKey.OpenSubKey(sKeyForApp);
                    if (regKey != null)
                    {
                        if (regKey.GetValue("ProductCode").ToString().Trim().Length > 0)
                            cmdLineToUninstall = "msiexec.exe /I" + regKey.GetValue("ProductCode").ToString();
                    }
                }


                // The fallback search runs only when the vendor key produced no command line.
                if (cmdLineToUninstall.Trim().Length == 0)
                {
                    // S-1-5-18 is the LocalSystem account, under which per-machine installations
                    // are listed.
                    RegistryKey reg = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Windows").OpenSubKey("CurrentVersion").OpenSubKey("Installer").OpenSubKey("UserData").OpenSubKey("S-1-5-18").OpenSubKey("Products");
                    string[] installedInstalls = reg.GetSubKeyNames();
                    for (int i = 0; i < installedInstalls.Length; i++)
                    {
                        RegistryKey key = reg.OpenSubKey(installedInstalls[i]).OpenSubKey("InstallProperties");
                        if (key != null && key.GetValue("DisplayName", "").ToString() == sKeyForApp)
                        {
                            object value = key.GetValue("UninstallString");
                            if (value == null)
                                cmdLineToUninstall = string.Empty;
                            else
                                cmdLineToUninstall = value.ToString();

                            // Forces the loop to end after the first matching product.
                            i = installedInstalls.Length;
                        }
                    }
                }

                if (cmdLineToUninstall.Trim().Length > 0)
                {
                    Console.WriteLine("Another installed version detected");
                    Console.WriteLine("Uninstallation of the installed version inprocess.....");
                    Console.Write("Please wait.....");

                    Process p = new Process();
                    // For "msiexec.exe /I{ABC}", splitting on '/' gives "I{ABC}", and splitting
                    // that on 'I' and '{' yields "", "", "ABC}", so the arguments become "/x{ABC}
                    // /qn" for a quiet uninstall.
                    string arguments = "/x{" + cmdLineToUninstall.Split("/".ToCharArray())[1].Split("I{".ToCharArray())[2] + " /qn";
                    // The text before the first '/' is taken as the executable, here
                    // "msiexec.exe".
                    p.StartInfo.FileName = cmdLineToUninstall.Split("/".ToCharArray())[0].Trim();
                    p.StartInfo.Arguments = arguments;
                    p.StartInfo.CreateNoWindow = false;
                    p.StartInfo.UseShellExecute = false;
                    p.Start();
                    // Blocks until the uninstall finishes, so the method returns only after
                    // removal ends.
                    p.WaitForExit();
                    p.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
