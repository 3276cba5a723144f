/*
 * Removes an earlier installation of the search-and-indexing product. Main calls one routine that
 * looks for an msiexec command line in three places, in order: the vendor's own registry key, then
 * the Windows Installer product records of the local system account, then a fixed product code. It
 * rewrites that command into a quiet removal, runs it and waits for it to finish. Any exception is
 * swallowed, and the exit code is always 0.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace QUARKPreRequsite
{
    class QUARKPreRequisite
    {
        /// <summary>
        /// Returns 0 whether or not the removal ran or succeeded.
        /// </summary>
        static int Main(string[] args)
        {
            UnInstallPreviousVersion();
            return 0;
        }

        static void UnInstallPreviousVersion()
        {
            try
            {
                // IntPtr.Size is 8 in a 64-bit process, and this only affects the message printed.
                if (IntPtr.Size == 8)
                {
                    Console.WriteLine("64 Bit windows OS detected");
                }
                else
                {
                    Console.WriteLine("32 Bit windows OS detected");
                }
                string strCmdLineToUninstall = string.Empty;
                string strProdName = "Quark File Search & Indexing";
                RegistryKey pRK = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Alrovia");
                if (pRK != null)
                {
                    pRK = pRK.OpenSubKey(strProdName);

                    if (pRK != null)
                    {
                        if (pRK.GetValue("ProductCode").ToString().Trim().Length > 0)
                            strCmdLineToUninstall = "msiexec.exe /I" + pRK.GetValue("ProductCode").ToString();
                    }
                }
                if (strCmdLineToUninstall.Trim().Length == 0)
                {
                    RegistryKey pInstallerRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Windows").OpenSubKey("CurrentVersion").OpenSubKey("Installer").OpenSubKey("UserData").OpenSubKey("S-1-5-18").OpenSubKey("Products");
                    string[] pArrProductCode = pInstallerRegKey.GetSubKeyNames();
                    for (int i = 0; i < pArrProductCode.Length; i++)
                    {
                        RegistryKey pTempRegKey = pInstallerRegKey.OpenSubKey(pArrProductCode[i]).OpenSubKey("InstallProperties");
                        if (pTempRegKey != null)
                        {
                            // The "" default keeps a record that has no DisplayName from matching
                            // and from failing ToString.
                            if (pTempRegKey.GetValue("DisplayName", "").ToString() == strProdName)
                            {
                                object pUninstallString = pTempRegKey.GetValue("UninstallString");
                                if (pUninstallString == null)
                                {
                                    strCmdLineToUninstall = string.Empty;
                                }
                                else
                                {
                                    strCmdLineToUninstall = pUninstallString.ToString();
                                }
                                // Setting i past the end stops the scan at the first matching
                                // product.
                                i = pArrProductCode.Length;
                            }
                        }
                    }

                    if (strCmdLineToUninstall.Trim().Length == 0)
                    {
                        // This branch always leaves a non-empty command, so the removal step below
                        // runs.
                        strCmdLineToUninstall = "msiexec.exe /I{65EA5AE5-1FE8-4844-9550-758D226ED359}";
                    }

                }
                if (strCmdLineToUninstall.Trim().Length > 0)
                {
                    Console.WriteLine("Another installed version detected");
                    Console.WriteLine("Uninstallation of the installed version inprocess.....");
                    Console.Write("Please wait.....");

                    Process pProc = new Process();
                    // Takes the text after the first "/" and splits it on the characters 'I' and
                    // '{'. For example, "msiexec.exe /I{ABC}" gives "I{ABC}", then ["", "",
                    // "ABC}"], so the arguments become "/x{ABC} /qn".
                    string strArg = "/x{" + strCmdLineToUninstall.Split("/".ToCharArray())[1].Split("I{".ToCharArray())[2] + " /qn";
                    // Takes the text before the first "/", trimmed, so "msiexec.exe /I{ABC}" runs
                    // "msiexec.exe".
                    pProc.StartInfo.FileName = strCmdLineToUninstall.Split("/".ToCharArray())[0].Trim();
                    pProc.StartInfo.Arguments = strArg;
                    pProc.StartInfo.CreateNoWindow = false;
                    pProc.StartInfo.UseShellExecute = false;
                    pProc.Start();
                    // Blocks until msiexec exits, so the program does not end before the removal
                    // finishes.
                    pProc.WaitForExit();
                    pProc.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
