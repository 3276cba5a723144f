/*
 * Runs the setup's custom install and uninstall steps for a Windows service. Install re-registers
 * QuarkFilter.dll with regsvr32, starts the service, stores a timestamp in the registry if none is
 * there yet, and then runs ConfigureLicense.exe. Uninstall unregisters the DLL and, when the
 * product is licensed, unregisters the license. Every step catches its own exceptions and shows
 * them in a message box, so a failed step does not abort or roll back the setup. Each external
 * tool is run from the assembly's folder, because the current directory is set there first.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObbeLia;
using LicenseManager = ObbeLia.LicenseManager;

namespace SelraZo
{
	/// <summary>
	/// Marks this class so the installation tooling creates and runs it as a custom installer.
	/// </summary>
	[RunInstaller(true)]
	public class InstallerHandler : System.Configuration.Install.Installer
	{
		private System.ComponentModel.IContainer components;
        private Common.Product product=new Common.Product(Common.ProductType.PreviewService);
		
		private static string ServiceName = "QuarkIndexingService";
		/// <summary>
		/// Shared by StartService and StopService; if the service does not reach the target status
		/// within 2000 ms, WaitForStatus throws, and the catch shows that message.
		/// </summary>
		private static int timeoutMilliseconds = 2000;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public InstallerHandler()
		{
			InitializeComponent();
            // Sets the product type before Install, SetRegistryKey or UnRegisterProduct read
            // LicenseManager.ProductLicense.
            LicenseManager.SetProductType(Common.ProductType.PreviewService);
		}

		public static void StartService() 
		{
			ServiceController serviceController = new ServiceController(ServiceName);

			try 
			{
				TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
				serviceController.Start();
				serviceController.WaitForStatus(ServiceControllerStatus.Running, timeout);
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message, ServiceName);
			}
				
		}

		public static void StopService() 
		{
			ServiceController serviceController = new ServiceController(ServiceName);
			try 
			{
				TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
				serviceController.Stop();
				serviceController.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message, ServiceName);
			}		
		}

		public override void Install(IDictionary stateSaver)
		{
			try
			{
				// The base installer steps run first, and the custom steps follow only if they
				// succeed.
				base.Install(stateSaver);

				// The filter is registered before the service starts.
				this.ReInstallQuarkFilter();
				StartService();
				SetRegistryKey();
                ShowRegisterWindow();
			}
			catch(System.Exception ex ) 
			{
				MessageBox.Show(ex.Message, ServiceName);	
			}
		}

		private void SetRegistryKey()
		{
			string path=@"SOFTWARE\Microsoft\Preview";
			object regvalue=SystemManager.GetRegistrySubKeyValue(path,LicenseManager.ProductLicense.CLSID);
			// Writes only when the value is missing or an empty string, so a reinstall keeps the
			// timestamp from the first install.
			if(regvalue==null || (regvalue is string && string.IsNullOrEmpty(((string)regvalue))))
			{
				string date=DateTime.Now.ToString("ddMMyyyyHHMMdd");
				SystemManager.ADDRegistrySubKeyValue(path,
					LicenseManager.ProductLicense.CLSID,date);
			}
		}

		private void ReInstallQuarkFilter() 
		{
			//First do un-install for any prevoius instaltion
			Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);	

			// One Process object is used for both runs, unregister first and then register; each
			// run has its own catch, so registration is still tried when unregistering fails.
			Process process=new Process();
			try 
			{
				process.StartInfo.FileName="regsvr32";
				// /u unregisters the DLL and /s suppresses regsvr32's dialog boxes.
				process.StartInfo.Arguments="/u /s QuarkFilter.dll";
				process.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
				process.Start();
				process.WaitForExit();
			}catch(Exception ex) 
			{
				MessageBox.Show(ex.Message, ServiceName);
			}		

			try 
			{
				process.StartInfo.FileName="regsvr32";
				process.StartInfo.Arguments="/s QuarkFilter.dll";
				process.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
				process.Start();
				process.WaitForExit();
			}catch(Exception ex) 
			{
				MessageBox.Show(ex.Message, ServiceName);
			}
		}

		private void UnInstallQuarkFilter() 
		{
			//Unregister Indexing Service Plugins For Quark
			try 
			{
				Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);	
			
				Process process=new Process();
				process.StartInfo.FileName="regsvr32";
				process.StartInfo.Arguments= " /u /s QuarkFilter.dll";
				process.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
				process.Start();
				process.WaitForExit();
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message, ServiceName);
			}

		}

		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall (savedState);
		}   
  
		public override void Uninstall(IDictionary savedState)
		{
			try
			{
                base.Uninstall(savedState);

				UnInstallQuarkFilter();

				// A false result becomes an InstallException, but the catch below only displays
				// it, so the uninstall still completes.
				if(!this.UnRegisterProduct())
				{
					throw new InstallException("Failed to uninstall Windows Quark File Search and Indexing service");
				}
			}
			catch(System.Exception ex ) 
			{
				MessageBox.Show(ex.Message,ServiceName);	
			}
		}
		private bool UnRegisterProduct()
		{
			bool isUnregister=true;
			// Only the LICENSED mode calls LicenseManager; in every other mode the method reports
			// success.
			if(LicenseManager.ProductLicense.mode==LicenseMode.LICENSED)
			{
				isUnregister=LicenseManager.UnRegisterProduct();
			}
			return isUnregister;
		}
		public void ShowRegisterWindow()
		{
            try
            {
                Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                Process process = new Process();
                process.StartInfo.FileName = "ConfigureLicense.exe";
                process.StartInfo.Arguments = "-n";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
                // Install blocks here until the license tool exits.
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one shows the full exception text, with the
                // product name as the caption.
                MessageBox.Show(ex.ToString(), product.PRODUCTNAME);
            }

		}
	}
}
