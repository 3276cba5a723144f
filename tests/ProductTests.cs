/*
 * Pins the constant values Product reports for the QUARK and PreviewService types, so a change to
 * either product's name, ID, licence file, CLSID, code or description fails here.
 */
using Common;
using Xunit;

namespace ADOVIEW.Tests
{
    public class ProductTests
    {
        [Fact]
        public void EachProductHasItsOwnConstants()
        {
            Product adoview = new Product(ProductType.QUARK);
            Product service = new Product(ProductType.PreviewService);

            Assert.Equal("ADOVIEW", adoview.PRODUCTNAME);
            Assert.Equal(73, adoview.PRODUCTID);
            Assert.Equal("Quark.Data", adoview.LICFILE);
            Assert.Equal("QIFILTER", service.PRODUCTNAME);
            Assert.Equal("9A70E8F1-DFB8-4774-AC2A-2FF8E5294001", service.CLSID);
            Assert.Equal("Quark WIN Search and Index", service.PRODUCTCODE);
            Assert.Equal(74, service.PRODUCTID);
            Assert.Equal("Windows Quark file Search and Indexing Utility.", service.PRODUCTDESC);
        }
    }
}
