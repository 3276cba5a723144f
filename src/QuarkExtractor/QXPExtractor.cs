/*
 * Reads a Quark document's metadata through QXPMetaDataReader and writes it to an XML file, with
 * the preview image embedded as Base64 PNG text. FetchQXPInfo does all the work in one call and
 * reports failure as -1 instead of throwing. The class also carries the standard dispose pattern.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QUARK.QXPMETADATA;

namespace QXPExtractor
{
    public class QuarkFileExtract : IDisposable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public QuarkFileExtract()
        {
        }

        /// <summary>
        /// Reads a Quark document and writes its information as XML.
        /// </summary>
        /// <param name="filePath">Path of the Quark document</param>
        /// <param name="xmlPath">Path of the XML to write</param>
        /// <returns>0 on success, -1 when the document can't be read</returns>
        public int FetchQXPInfo(string filePath, string xmlPath)
        {
            // Any exception, whether from reading, encoding the preview or saving the XML, is
            // caught below and becomes -1.
            try
            {
                QXPMetaDataReader reader = new QXPMetaDataReader(filePath);
                string image;
                // Both the bitmap and the stream are disposed as soon as the Base64 text is built.
                using (Bitmap preview = reader.GetPreview())
                using (MemoryStream stream = new MemoryStream())
                {
                    preview.Save(stream, ImageFormat.Png);
                    image = Convert.ToBase64String(stream.ToArray());
                }

                // The root holds version, width and height, then one element per layout, paragraph
                // style, character style and font, and finally the image.
                XElement info = new XElement("QXPInfo",
                    new XElement("DocVersion", reader.Version),
                    new XElement("DocWidth", reader.Width),
                    new XElement("DocHeight", reader.Height),
                    reader.Layouts.Select(name => new XElement("LayoutName", name)),
                    reader.ParaStyles.Select(name => new XElement("ParaStyleName", name)),
                    reader.CharStyles.Select(name => new XElement("CharStyleName", name)),
                    reader.Fonts.Select(name => new XElement("FontName", name)),
                    new XElement("Image", image));
                info.Save(xmlPath);
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private void cleanUp()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
               cleanUp();
            }
        }

        public void Dispose()
        {
            // After managed cleanup, no finalizer needs to run for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
