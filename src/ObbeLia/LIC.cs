/*
 * Keeps a licence in a form DataContractSerializer can write: GetLIC copies the four saved fields
 * out of an AlroViaLicense, and GetLicence builds a new one from them.
 */
namespace ObbeLia
{
    using Common;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The licence as it is kept in the licence file
    /// </summary>
    [DataContract]
    public class LIC
    {
        [DataMember]
        private ProductType product;
        [DataMember]
        private LicenseMode mode;
        [DataMember]
        private string key;
        [DataMember]
        private DateTime installationDate;

        public static LIC GetLIC(AlroViaLicense licence)
        {
            LIC lic = new LIC();
            lic.product = licence.productType;
            lic.mode = licence.mode;
            lic.key = licence.Key;
            lic.installationDate = licence.InstallationDate;
            return lic;
        }

        public AlroViaLicense GetLicence()
        {
            // The constructor reads the registry install date first; the saved date set just below
            // replaces it, so a loaded licence keeps the date it was saved with.
            AlroViaLicense licence = new AlroViaLicense(product);
            licence.mode = mode;
            licence.Key = key;
            licence.InstallationDate = installationDate;
            return licence;
        }
    }
}
