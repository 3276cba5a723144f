/*
 * Keeps one cached product license, loading it from a serialized file under the user's
 * application-data folder or building and saving a new one when no readable file exists, and
 * registers or unregisters it with a SOAP web service. SetProductType must be called before
 * ProductLicense is first read on a machine without a file, since building a new license reads
 * ProductType, which throws while the type is INVALID. GetLicense marks a stored license EXPIRED
 * when it fails its own validity check. SaveLicense writes the cached license back and hides the
 * file and folder. A successful unregister deletes the file and clears the cache.
 */
namespace ObbeLia
{
    using Common;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Windows.Media.Imaging;

    public class LicenseManager
    {
        /// <summary>
        /// One image per remaining-day count from zero to seven, loaded through ImageHelper each
        /// time a LicenseManager instance is created; the static members below do not touch them.
        /// </summary>
        public BitmapImage ONE_DAY_LEFT = ImageHelper.GetImageFile("Images/1.jpg");
        public BitmapImage TWO_DAY_LEFT = ImageHelper.GetImageFile("Images/2.jpg");
        public BitmapImage THREE_DAY_LEFT = ImageHelper.GetImageFile("Images/3.jpg");
        public BitmapImage FOUR_DAY_LEFT = ImageHelper.GetImageFile("Images/4.jpg");
        public BitmapImage FIVE_DAY_LEFT = ImageHelper.GetImageFile("Images/5.jpg");
        public BitmapImage SIX_DAY_LEFT = ImageHelper.GetImageFile("Images/6.jpg");
        public BitmapImage SEVEN_DAY_LEFT = ImageHelper.GetImageFile("Images/7.jpg");
        public BitmapImage ZERO_DAY_LEFT = ImageHelper.GetImageFile("Images/0.jpg");
        private const string file = "Quark.Data";
        /// <summary>
        /// Number of days added to the installation date when TrialDaysLeft is computed.
        /// </summary>
        private static double TrialPeriod = 7.0;
        /// <summary>
        /// Service client created in the static constructor and recreated by the register methods
        /// if it is null.
        /// </summary>
        private static GarvaTia.GarvaTia LicenseWS;
        /// <summary>
        /// Cleared before each service call and set to the first error description the service
        /// returns on failure.
        /// </summary>
        public static string errorString = "";
        /// <summary>
        /// Starts as INVALID so the ProductType property throws until SetProductType has been
        /// called.
        /// </summary>
        private static ProductType _productType = ProductType.INVALID;
        /// <summary>
        /// Folder holding the license file; SaveLicense marks both this folder and the file Hidden
        /// and System.
        /// </summary>
        private static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AlroVia\Preview");
        /// <summary>
        /// Cached license: null until ProductLicense is first read, and reset to null by
        /// RemoveLicenseFile.
        /// </summary>
        private static AlroViaLicense productLicense;

        /// <summary>
        /// The resolve handler is attached before CreateInstance, so a request for the "ObbeLia"
        /// assembly while creating that instance can be answered by the handler below.
        /// </summary>
        static LicenseManager()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(LicenseManager.CurrentDomain_AssemblyResolve);
            AppDomain.CurrentDomain.CreateInstance("ObbeLia.dll", "GarvaTia.GarvaTia");
            LicenseWS = new GarvaTia.GarvaTia("http://licensing.example/services/LicenseService.asmx");
        }

        /// <summary>
        /// Answers any requested assembly name containing "ObbeLia" with the currently executing
        /// assembly, loaded from its own location; other names, or a failed load, return null so
        /// the runtime's normal failure for that request follows.
        /// </summary>
        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            System.Reflection.Assembly assembly = null;

            try
            {
                string str = "ObbeLia";

                if (args.Name.IndexOf(str) != -1)
                {
                    assembly = System.Reflection.Assembly.LoadFrom(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
            }
            catch
            {

            }

            return assembly;
        }

        public static void SetProductType(ProductType productType)
        {
            _productType = productType;
        }

        /// <summary>
        /// Guards every path that builds a new license: reading it before SetProductType throws
        /// instead of producing a license for an INVALID type.
        /// </summary>
        private static ProductType ProductType
        {
            get
            {
                if (_productType == ProductType.INVALID)
                {
                    throw new Exception("Invalid product Type");
                }

                return _productType;
            }
        }

        public static AlroViaLicense ProductLicense
        {
            get
            {
                if (productLicense == null)
                {
                    // The new license is stored in the field before SaveLicense runs, because
                    // SaveLicense reads ProductLicense itself; with the field still null, that
                    // read would build another license and call SaveLicense again without end.
                    productLicense = GetLicense();

                    if (productLicense == null)
                    {
                        productLicense = new AlroViaLicense(ProductType);
                        SaveLicense();
                    }
                }

                return productLicense;
            }
        }

        public static int TrialDaysLeft
        {
            get
            {
                // Whole days from today until the installation date plus TrialPeriod. For example,
                // installed on day 10 with a period of 7 gives day 17: on day 15 the result is 2,
                // on day 17 it is 0, and on day 20 it is -3.
                return (ProductLicense.InstallationDate.AddDays(TrialPeriod) - DateTime.Today).Days;
            }
        }

        #region LICENSE METHODS
        /// <summary>
        /// Reads the license file with DataContractSerializer as a LIC and converts it through
        /// GetLicence. It returns null when the file is missing, when the deserialized object or
        /// the conversion is null, or when any step throws, after showing the exception. The cached
        /// field is left unchanged.
        /// </summary>
        public static AlroViaLicense GetLicense()
        {
            try
            {
                string path = System.IO.Path.Combine(filePath, file);
                if (File.Exists(path))
                {
                    AlroViaLicense licence = null;
                    FileStream stream = new FileStream(path, FileMode.Open);

                    DataContractSerializer serializer = new DataContractSerializer(typeof(LIC));

                    LIC lic = (LIC)serializer.ReadObject(stream);
                    stream.Close();

                    if (lic != null)
                    {
                        licence = lic.GetLicence();
                    }

                    if (licence != null && !licence.ISValid())
                    {
                        licence.mode = LicenseMode.EXPIRED;
                    }
                    return licence;
                }
                return null;
            }
            catch (Exception e)
            {
                MessageHelper.ShowMessage(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns true without writing when the file already holds a LICENSED license, so this
        /// call never replaces a licensed file. It returns false without writing when the stored
        /// mode equals the cached one. Otherwise it writes: when there is no file, the file cannot
        /// be read, or the modes differ. For example, a stored TRIAL with a cached LICENSED is
        /// written over.
        /// </summary>
        public static bool SaveLicense()
        {
            try
            {
                AlroViaLicense current = GetLicense();
                if (current != null && current.mode == LicenseMode.LICENSED)
                {
                    return true;
                }
                else if (current != null && current.mode == ProductLicense.mode)
                {
                    return false;
                }

                Directory.CreateDirectory(filePath);
                string path = System.IO.Path.Combine(filePath, file);

                //Remove Hidden attribute
                if (File.Exists(path))
                {
                    // The Hidden and System attributes from an earlier save are cleared first,
                    // because opening a hidden file with FileMode.Create fails with an access
                    // error.
                    System.IO.File.SetAttributes(filePath, FileAttributes.Normal);
                    System.IO.File.SetAttributes(path, FileAttributes.Normal);
                }



                FileStream stream = new FileStream(path, FileMode.Create);
                DataContractSerializer serializer = new DataContractSerializer(typeof(LIC));

                // LIC.GetLIC wraps the cached license in the same serializable form that
                // GetLicense reads back.
                serializer.WriteObject(stream, LIC.GetLIC(ProductLicense));
                stream.Close();

                //Add Hidden attribute
                File.SetAttributes(filePath, FileAttributes.Hidden | FileAttributes.System);
                File.SetAttributes(path, FileAttributes.Hidden | FileAttributes.System);

                return true;
            }
            catch (Exception e)
            {
                MessageHelper.ShowMessage(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Changes only the in-memory license; ProductLicense must have been read first or the
        /// field is null, and the change is kept on disk only after a later SaveLicense.
        /// </summary>
        public static void SetLicenseMode(LicenseMode licenseMode)
        {
            productLicense.mode = licenseMode;
        }

        public static void SetLicenseKEY(string licensekey)
        {
            productLicense.Key = licensekey;
        }

        /// <summary>
        /// Sends the MAC address, the CPU identifier, the license key with its dashes removed (for
        /// example "AB-CD-EF" becomes "ABCDEF") and the product's ID and code. It succeeds only
        /// when the response has isError false and status code 0. A service failure sets
        /// errorString, and an exception is shown; either returns false. Nothing is saved here.
        /// </summary>
        public static bool RegisterProduct()
        {
            try
            {
                if (LicenseWS == null)
                {
                    LicenseWS = new GarvaTia.GarvaTia("http://licensing.example/services/LicenseService.asmx");
                }

                GarvaTia.MRegisterRequest request = new GarvaTia.MRegisterRequest();
                request.MACAddress = SystemManager.MACID;
                request.CYVATRA_CPUSerialnNo = SystemManager.CPUID;
                request.CYVATRA_LicenseNO = ProductLicense.Key.Replace("-", "");
                request.product = new GarvaTia.MProduct();
                request.product.ProductID = ProductLicense.ProductID.ToString();
                request.product.ProductName = ProductLicense.ProductCode;

                errorString = "";
                GarvaTia.MRegisterResponse response = LicenseWS.DoRegister(request);
                if ((bool)response.isError == false && response.statuscode == 0)
                {
                    return true;
                }
                else
                {
                    errorString = response.error.error[0].description;
                }
            }
            catch (Exception e)
            {
                MessageHelper.ShowMessage(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Sends only the CPU identifier and the product. CPUID must therefore yield the same value
        /// it gave at registration. On success the file is deleted and the cache cleared, so the
        /// next ProductLicense read builds and saves a new license.
        /// </summary>
        public static bool UnRegisterProduct()
        {
            try
            {
                if (LicenseWS == null)
                {
                    LicenseWS = new GarvaTia.GarvaTia("http://licensing.example/services/LicenseService.asmx");
                }

                GarvaTia.MUnRegisterRequest request  = new GarvaTia.MUnRegisterRequest();
                request.CYVATRA_CPUSerialNO = SystemManager.CPUID;
                request.product = new GarvaTia.MProduct();
                request.product.ProductID = ProductLicense.ProductID.ToString();
                request.product.ProductName = ProductLicense.ProductCode;

                errorString = "";
                GarvaTia.MUnRegisterResponse response = LicenseWS.DoUnRegister(request);
                if ((bool)response.isError == false && response.statuscode == 0)
                {
                    RemoveLicenseFile();
                    return true;
                }
                else
                {
                    errorString = response.error.error[0].description;
                }
            }
            catch (Exception e)
            {
                MessageHelper.ShowMessage(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Clears the attributes SaveLicense set before deleting. The cache is cleared only when a
        /// file existed.
        /// </summary>
        private static void RemoveLicenseFile()
        {
            string path = System.IO.Path.Combine(filePath, file);

            //Remove Hidden attribute
            if (File.Exists(path))
            {
                System.IO.File.SetAttributes(filePath, FileAttributes.Normal);
                System.IO.File.SetAttributes(path, FileAttributes.Normal);
                System.IO.File.Delete(path);

                productLicense = null;
            }
        }
        #endregion
    }
}
