/*
 * Holds the string constants shared across the program: online license settings, user interface
 * messages and help links, and the four document tab names. Product reads PRODUCTNAME from here
 * for the QUARK product type.
 */
namespace Common
{
    public class Constant
    {
        #region Online License Parameters
        public const string Format = "ddMMyyyyHHMMdd";
        public const string ServiceURL = "http://license.example/service/LicenseWebServices.asmx";
        #endregion

        #region UI Strings
        /// <summary>
        /// These are const, so their values are copied into every assembly that references them at
        /// compile time. Changing one means rebuilding those assemblies too, not only this one.
        /// </summary>
        public const string PRODUCTNAME = "ADOVIEW";
        public const string HELPFILE = "ADOVIEWHELP.pdf";
        public const string ONLINEHELPFILE = "http://www.vendor.example/products/win-preview-handler-qrk.php";
        public const string BUYFROMURL = "http://www.vendor.example/products/win-preview-handler-qrk.php";
        public const string MSG_UNREGISTERSUCESSFUL = "ADOVIEW has been successfully unregistered.";
        public const string MSG_FAILEDTOREGISTER = "Invalid Licence Key.";
        public const string MSG_REGISTERSUCESSFUL = "ADOVIEW has been successfully registered.";
        public const string MSG_TRIALEXPIRED = "ADOVIEW Trial Expired. Please buy a Licence to continue the use.";
        /// <summary>
        /// The \n puts the rest of the banner text on a second line.
        /// </summary>
        public const string MSG_BANNER = "ADOVIEW \n(Preview Handler for Quark document.)";
        public const string MSG_NETWORKCONNFAILED = "ADOVIEW has failed to connect with its License server. Please make sure you are connected with Internet.";
        public const string MSG_FAILEDTOUNREG = "Failed to unregister.";
        public const string MSG_UNREGCONF = "Are you sure you want to unregister ADOVIEW? ";
        public const string MSG_REGCONF = "Register ADOVIEW \n(A Preview Handler for Quark document.)";
        public const string MSG_CONTINUEFAILEDUNREG = " Would you like to Continue anyway.";
        #endregion

        #region Document Tabs
        /// <summary>
        /// Unlike the constants above, these are mutable static fields. Any code can reassign them
        /// at run time, and readers see the current value rather than one fixed at compile time.
        /// </summary>
        public static string Layouts = "Layouts";
        public static string ParaStyles = "ParaStyles";
        public static string Fonts = "Fonts"; 
        public static string CharStyles = "CharStyles";
        #endregion
    }
}
