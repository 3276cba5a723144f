/*
 * Holds fixed identifying strings, a numeric ID, a help file name and two web addresses for a
 * search and indexing utility, as constants only; the class keeps no state and has no methods.
 */
using System;
using System.Timers;
using System.Windows;
using System.Security.Principal;
using Microsoft.Win32;

namespace Common
{
    class QuarkFileSearchIndexing
    {
        /// <summary>
        /// The GUID is stored without surrounding braces.
        /// </summary>
        internal const string QuarkFileSearchCLSID = "9A70E8F1-DFB8-4774-AC2A-2FF8E5294001";
        internal const string QuarkFileSearchProductCode = "Quark WIN Search and Index";
        internal const string QuarkFileSearchProductDesc = "Windows Quark file Search and Indexing Utility.";
        /// <summary>
        /// The internal constants are visible only inside this assembly, while the public ones
        /// below can be read from other assemblies.
        /// </summary>
        internal const int QuarkFileSearchProductID = 74;
        public const string PRODUCTNAME = "QIFILTER";
        public const string HELPFILE = "QIFILTER.pdf";
        public const string ONLINEHELPFILE = "http://vendor.example/products/win-preview-handler-ind.php";
        public const string BUYFROMURL = "http://vendor.example/products/";
    }
}
