/*
 * Runs the pre-install programs under Mono against the private registry and checks which msiexec
 * quiet uninstall commands they print.
 */
using Xunit;

namespace ADOVIEW.Tests
{
    [Collection("Registry")]
    public class PreInstallTests
    {
        private const string PRODUCTS = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products";

        public PreInstallTests()
        {
            TestRegistry.Clear();
        }

        [Fact]
        public void AlriToUninstallsThePreviousADOVIEW()
        {
            // A product code stored under the old product's key is the code the uninstall command
            // is expected to use.
            TestRegistry.Set(@"SOFTWARE\Alrovia\QADOVIEW", "ProductCode", "{0A1B2C3D-1111-2222-3333-444455556666}");

            Assert.Contains("msiexec.exe /x{0A1B2C3D-1111-2222-3333-444455556666} /qn", TestRegistry.Run("AlriTo.exe"));
        }

        [Fact]
        public void AlriToRunsNothingWithoutAPreviousInstall()
        {
            TestRegistry.Set(PRODUCTS + @"\5EA5AE56\InstallProperties", "DisplayName", "Other Product");

            Assert.DoesNotContain("msiexec.exe", TestRegistry.Run("AlriTo.exe"));
        }

        [Fact]
        public void QuarkFilterPrerequesiteFallsBackToItsBuiltInCode()
        {
            // Only an unrelated product is listed, yet an uninstall is still expected, using a
            // product code that appears nowhere in the registry.
            TestRegistry.Set(PRODUCTS + @"\5EA5AE56\InstallProperties", "DisplayName", "Other Product");

            Assert.Contains("msiexec.exe /x{65EA5AE5-1FE8-4844-9550-758D226ED359} /qn", TestRegistry.Run("QuarkFilterPrerequesite.exe"));
        }
    }
}
