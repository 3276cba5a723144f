/*
 * Checks AlroViaLicense against a private registry: the install date it reads, the seven-day trial
 * rule, the other modes, and a licence surviving a DataContractSerializer round trip through LIC.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Common;
using ObbeLia;
using Xunit;

namespace ADOVIEW.Tests
{
    /// <summary>
    /// Shares an xUnit collection with the other registry tests, so they do not run in parallel on
    /// the one registry folder.
    /// </summary>
    [Collection("Registry")]
    public class LicenceTests
    {
        private const string PREVIEW = @"SOFTWARE\Microsoft\Preview";
        private static readonly string CLSID = new Product(ProductType.QUARK).CLSID;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from an emptied SOFTWARE
        /// key that holds only this one value.
        /// </summary>
        public LicenceTests()
        {
            TestRegistry.Clear();
            TestRegistry.Set(@"SOFTWARE\Microsoft", "Installed", "yes");
        }

        private static DateTime RecordInstall(double daysAgo)
        {
            DateTime installed = DateTime.Now.AddDays(-daysAgo);
            // Removing the key first, without throwing if it is absent, leaves only the date
            // written next.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(PREVIEW, false);
            SystemManager.ADDRegistrySubKeyValue(PREVIEW, CLSID, installed.ToString(Constant.Format));
            // The returned value keeps only the hour, the precision the tests expect
            // InstallationDate to have once the date is parsed back.
            return new DateTime(installed.Year, installed.Month, installed.Day, installed.Hour, 0, 0);
        }

        [Fact]
        public void ANewLicenceIsATrialFromTheRecordedInstallDate()
        {
            DateTime installed = RecordInstall(3);

            AlroViaLicense licence = new AlroViaLicense(ProductType.QUARK);

            Assert.Equal(LicenseMode.TRIAL, licence.mode);
            Assert.Equal(installed, licence.InstallationDate);
        }

        [Fact]
        public void ATrialIsValidForSevenDays()
        {
            RecordInstall(1);
            Assert.True(new AlroViaLicense(ProductType.QUARK).ISValid());

            // Eight days back, the install date plus seven days lies about a day in the past, so
            // Now is not before it and the trial is over.
            RecordInstall(8);
            Assert.False(new AlroViaLicense(ProductType.QUARK).ISValid());
        }

        [Fact]
        public void OnlyALicensedProductOutlivesTheTrial()
        {
            RecordInstall(8);
            AlroViaLicense licence = new AlroViaLicense(ProductType.QUARK);

            licence.mode = LicenseMode.LICENSED;
            Assert.True(licence.ISValid());
            licence.mode = LicenseMode.EXPIRED;
            Assert.False(licence.ISValid());
            licence.mode = LicenseMode.INVALID;
            Assert.False(licence.ISValid());
        }

        [Fact]
        public void ASavedLicenceComesBackAsItWas()
        {
            DateTime installed = RecordInstall(3);
            AlroViaLicense licence = new AlroViaLicense(ProductType.QUARK);
            licence.mode = LicenseMode.LICENSED;
            licence.Key = "AB1CD-EF2GH-IJ3KL-MN4OP-QR5ST";
            DataContractSerializer serializer = new DataContractSerializer(typeof(LIC));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, LIC.GetLIC(licence));
            // Moving the registry date to five days back shows that the loaded date comes from the
            // saved data, not from the constructor's registry read.
            RecordInstall(5);
            stream.Position = 0;

            AlroViaLicense loaded = ((LIC)serializer.ReadObject(stream)).GetLicence();

            Assert.Equal(LicenseMode.LICENSED, loaded.mode);
            Assert.Equal("AB1CD-EF2GH-IJ3KL-MN4OP-QR5ST", loaded.Key);
            Assert.Equal(CLSID, loaded.CLSID);
            Assert.Equal(installed, loaded.InstallationDate);
        }
    }
}
