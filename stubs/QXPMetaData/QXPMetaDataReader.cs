// STAND-IN for the native Quark document reader (QXPMetaData), which can't be had here.
// It reads a document written as text, one "Key: value" a line: Version, Width and Height
// (in points) and any number of Layout, ParaStyle, CharStyle and Font lines, and draws the
// page preview as a blank white page of that width and height.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace QUARK.QXPMETADATA
{
    public class QXPMetaDataReader
    {
        #region Document Data
        public string Version { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public List<string> Layouts = new List<string>();
        public List<string> ParaStyles = new List<string>();
        public List<string> CharStyles = new List<string>();
        public List<string> Fonts = new List<string>();
        #endregion

        /// <summary>
        /// Reads the document; throws when it is missing or is not a document.
        /// </summary>
        /// <param name="filePath">Path of the document</param>
        public QXPMetaDataReader(string filePath)
        {
            foreach (string line in File.ReadAllLines(filePath))
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                int idx = line.IndexOf(':');
                if (idx < 0)
                {
                    throw new InvalidDataException("Not a Quark document: " + filePath);
                }
                string value = line.Substring(idx + 1).Trim();
                switch (line.Substring(0, idx).Trim())
                {
                    case "Version": Version = value; break;
                    case "Width": Width = (int)double.Parse(value, CultureInfo.InvariantCulture); break;
                    case "Height": Height = (int)double.Parse(value, CultureInfo.InvariantCulture); break;
                    case "Layout": Layouts.Add(value); break;
                    case "ParaStyle": ParaStyles.Add(value); break;
                    case "CharStyle": CharStyles.Add(value); break;
                    case "Font": Fonts.Add(value); break;
                    default: throw new InvalidDataException("Not a Quark document: " + filePath);
                }
            }
            if (Version == null || Width <= 0 || Height <= 0)
            {
                throw new InvalidDataException("Not a Quark document: " + filePath);
            }
        }

        /// <summary>
        /// Draws the page preview: a blank white page of the document's size.
        /// </summary>
        /// <returns>Bitmap of Width x Height</returns>
        public Bitmap GetPreview()
        {
            Bitmap page = new Bitmap(Width, Height);
            using (Graphics graphics = Graphics.FromImage(page))
            {
                graphics.Clear(Color.White);
            }
            return page;
        }
    }
}
