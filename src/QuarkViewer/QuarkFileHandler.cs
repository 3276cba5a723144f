/*
 * Gathers details about a Quark document for preview by having an external extractor write an XML
 * summary to one fixed temporary file, then reading that XML into a QuarkFileInformation. The temp
 * path is the same for every call, so the delete, extract and read steps run under one static
 * lock. Each handler lazily creates a single info object and fills it in place; lists are appended
 * to, not cleared, so loading twice on one handler accumulates entries.
 */
using System;
using System.Collections.Generic;
using QXPExtractor;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Windows.Media.Imaging;
using Common;
namespace QuarkPreviewHandler
{
    public class QuarkFileInformation
    {
        public QuarkFileInformation()
        {
            Layouts = new List<string>();
            ParaStyles = new List<string>();
            CharStyles = new List<string>();
            Fonts = new List<string>();
        }
        public string DocVer { get; set; }
        public string DocWidth { get; set; }
        public string DocHeight { get; set; }
        public List<string> Layouts { get; set; }
        public List<string> ParaStyles { get; set; }
        public List<string> CharStyles { get; set; }
        public List<string> Fonts { get; set; }
        public BitmapImage Image { get; set; }
        public string fileName { get; set; }
        public string Size { get; set; }
        public string CreatedOn { get; set; }
        public string ModifiedOn { get; set; }
        public string CreatorTool { get; set; }

    }
    /// <summary>
    /// Wraps one QuarkFileInformation that LoadQuarkDocument and SetFileNameAndSize both write into
    /// through the lazy QuarkFileInfo property.
    /// </summary>
    public class QuarkFileHandler
    {
        QuarkFileInformation quarkFileInfo;
        /// <summary>
        /// Static so that all handler instances share it, because every load uses the same temp XML
        /// path.
        /// </summary>
        private static object dllLock = new object();
        public  QuarkFileInformation QuarkFileInfo
        {
            get
            {
                if (quarkFileInfo == null)
                {
                    quarkFileInfo = new QuarkFileInformation();
                }
                return quarkFileInfo;
            }

        }
        public QuarkFileInformation LoadQuarkDocument(string filePath)
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                // The XML goes to a QADOVIEW folder under the user's internet cache, created on
                // first use.
                string ImagePath = System.IO.Path.Combine(path, "QADOVIEW");
                if (!Directory.Exists(ImagePath))
                {
                    System.IO.Directory.CreateDirectory(ImagePath);
                }
                string sourceFilePath = System.IO.Path.Combine(ImagePath, "TempQxp.xml");

                lock (dllLock)
                {
                    // A leftover XML from an earlier run is removed first, so a failed extraction
                    // cannot be followed by reading stale data.
                    if (System.IO.File.Exists(sourceFilePath))
                    {
                        System.IO.File.Delete(sourceFilePath);
                    }

                    QuarkFileExtract quarkFileExtract = new QuarkFileExtract();
                    int res = quarkFileExtract.FetchQXPInfo(filePath, sourceFilePath);
                    // Only a zero result leads to parsing; any other value returns the info object
                    // without new fields.
                    if (res == 0)
                    {
                        XmlDocument doc = new XmlDocument();
                        // Clearing the resolver stops the loader from fetching external DTDs or
                        // entities referenced by the XML.
                        doc.XmlResolver = null;
                        doc.Load(sourceFilePath);
                        SetFileNameAndSize(filePath);                    
                        QuarkFileInfo.fileName = System.IO.Path.GetFileName(filePath);
                        XmlNodeList docVersion = doc.GetElementsByTagName("DocVersion");
                        // The XmlNodeList indexer returns null when the element is absent, so a
                        // missing DocVersion, DocWidth, DocHeight or Image element throws here and
                        // is reported by the catch below.
                        if (!string.IsNullOrEmpty(docVersion[0].InnerText))
                        {
                            QuarkFileInfo.DocVer = docVersion[0].InnerText;
                        }
                        XmlNodeList docWidth = doc.GetElementsByTagName("DocWidth");
                        if (!string.IsNullOrEmpty(docWidth[0].InnerText))
                        {
                            QuarkFileInfo.DocWidth = docWidth[0].InnerText;
                        }
                        XmlNodeList docHeight = doc.GetElementsByTagName("DocHeight");
                        if (!string.IsNullOrEmpty(docHeight[0].InnerText))
                        {
                            QuarkFileInfo.DocHeight = docHeight[0].InnerText;
                        }
                        XmlNodeList layouts = doc.GetElementsByTagName("LayoutName");
                        // Only the first node is checked; if it is empty none are added, otherwise
                        // every node is added, including later empty ones.
                        if (layouts.Count > 0 && !string.IsNullOrEmpty(layouts[0].InnerXml))
                        {
                            foreach (XmlNode node in layouts)
                            {
                                QuarkFileInfo.Layouts.Add(node.InnerText);
                            }
                        }
                        XmlNodeList paraStyles = doc.GetElementsByTagName("ParaStyleName");
                        if (paraStyles.Count > 0 && !string.IsNullOrEmpty(paraStyles[0].InnerXml))
                        {
                            foreach (XmlNode node in paraStyles)
                            {
                                QuarkFileInfo.ParaStyles.Add(node.InnerText);
                            }
                        }
                        XmlNodeList charStyles = doc.GetElementsByTagName("CharStyleName");
                        if (charStyles.Count > 0 && !string.IsNullOrEmpty(charStyles[0].InnerXml))
                        {
                            foreach (XmlNode node in charStyles)
                            {
                                QuarkFileInfo.CharStyles.Add(node.InnerText);
                            }
                        }
                        XmlNodeList fonts = doc.GetElementsByTagName("FontName");
                        if (fonts.Count > 0 && !string.IsNullOrEmpty(fonts[0].InnerXml))
                        {
                            foreach (XmlNode node in fonts)
                            {
                                QuarkFileInfo.Fonts.Add(node.InnerText);
                            }
                        }
                        XmlNodeList Image = doc.GetElementsByTagName("Image");
                        if (!string.IsNullOrEmpty(Image[0].InnerText))
                        {
                            // The element text is turned into bytes by ImageHelper and then
                            // decoded into the BitmapImage.
                            byte[] imageSource = ImageHelper.GetBitmapImageSource(Image[0].InnerText);
                            QuarkFileInfo.Image = ImageHelper.GetBitmapImage(imageSource);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than rethrown, and whatever fields were
                // already set are still returned.
                MessageBox.Show(ex.ToString());
            }
            return QuarkFileInfo;
        }

        public void SetFileNameAndSize(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            // A zero-length file leaves Size, fileName and CreatedOn untouched; fileName is still
            // set afterwards by LoadQuarkDocument.
            if (fileInfo.Length > 0)
            {
                // Bytes are divided by 1048576 as a float, so 3145728 bytes gives "3 MB" and
                // 1572864 bytes gives "1.5 MB".
                var length = fileInfo.Length / 1048576.0f;
                QuarkFileInfo.Size = length.ToString() + " MB";
                QuarkFileInfo.fileName = fileInfo.Name;
                QuarkFileInfo.CreatedOn = fileInfo.CreationTime.ToString();
            }
        }
    }
}
