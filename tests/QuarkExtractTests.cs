/*
 * Runs QuarkFileExtract.FetchQXPInfo on a document written as text lines and checks the XML it
 * writes; a missing document must give a nonzero result and no XML.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QXPExtractor;
using Xunit;

namespace ADOVIEW.Tests
{
    public class QuarkExtractTests
    {
        /// <summary>
        /// A fresh GUID name for each test instance keeps each test's XML apart and means the file
        /// does not exist beforehand.
        /// </summary>
        private readonly string xmlPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        [Fact]
        public void FetchQXPInfoWritesTheDocumentsInformation()
        {
            string document = Path.GetTempFileName();
            // The Layout, ParaStyle and Font lines interleave, so the ordered assertions below
            // show that each list keeps its own lines in file order.
            File.WriteAllLines(document, new[] { "Version: 8.0", "Width: 612", "Height: 792", "Layout: Print", "ParaStyle: Normal", "Font: Arial",
                "Layout: Web", "ParaStyle: Heading", "CharStyle: Emphasis", "Font: Times New Roman" });

            Assert.Equal(0, new QuarkFileExtract().FetchQXPInfo(document, xmlPath));

            XDocument xml = XDocument.Load(xmlPath);
            Assert.Equal("8.0", xml.Root.Element("DocVersion").Value);
            Assert.Equal(new[] { "Print", "Web" }, xml.Descendants("LayoutName").Select(e => e.Value));
            Assert.Equal(new[] { "Normal", "Heading" }, xml.Descendants("ParaStyleName").Select(e => e.Value));
            Assert.Equal(new[] { "Emphasis" }, xml.Descendants("CharStyleName").Select(e => e.Value));
            Assert.Equal(new[] { "Arial", "Times New Roman" }, xml.Descendants("FontName").Select(e => e.Value));
            // The Image element holds the preview as Base64; decoding it must give a 612 by 792
            // picture, the Width and Height given.
            using (Bitmap preview = new Bitmap(new MemoryStream(Convert.FromBase64String(xml.Root.Element("Image").Value))))
            {
                Assert.Equal(new Size(612, 792), preview.Size);
            }
        }

        [Fact]
        public void FetchQXPInfoWritesNoXmlForAMissingDocument()
        {
            Assert.NotEqual(0, new QuarkFileExtract().FetchQXPInfo(Path.Combine(Path.GetTempPath(), "no-such.qxp"), xmlPath));
            Assert.False(File.Exists(xmlPath));
        }
    }
}
