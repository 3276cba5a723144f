/*
 * Turns image data into WPF BitmapImage objects. A Base64 string is decoded to bytes, which
 * GetBitmapImage can wrap in a frozen bitmap, while GetImageFile loads a picture from a relative
 * URI. Each ImageHelper instance loads its own full set of named icons through GetImageFile when
 * it is constructed. GetColorCode is a separate helper that formats one clamped color component as
 * two hex digits.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Common
{
    public class ImageHelper
    {
        /// <summary>
        /// This method will decode the Base64 thumbnail into a byte[].
        /// </summary>
        /// <param name="propValue">Base64 string</param>
        /// <returns>byte[]</returns>
        public static byte[] GetBitmapImageSource(string propValue)
        {
            // Throws FormatException if the text is not valid Base64 and ArgumentNullException if
            // it is null. The result is the raw image bytes, ready for GetBitmapImage.
            return Convert.FromBase64String(propValue);
        }

        /// <summary>
        /// This method will convert the byte[] into BitmapImage
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <returns>BitmapImage</returns>
        public static BitmapImage GetBitmapImage(byte[] buffer)
        {
            BitmapImage image = new BitmapImage();
            // IgnoreImageCache makes the decoder read this buffer fresh instead of reusing an
            // image already held in the WPF image cache.
            image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            image.BeginInit();
            // The MemoryStream is not disposed because, with CacheOption None, the bitmap reads
            // pixel data from the stream on demand. Closing it would break later rendering.
            image.StreamSource = new MemoryStream(buffer);
            image.CacheOption = BitmapCacheOption.None;
            image.EndInit();
            // Freezing makes the bitmap read-only, so it can be used from threads other than the
            // one that created it.
            image.Freeze();
            return image;
        }

        /// <summary>
        /// This method will create image object from a relative image path
        /// </summary>
        /// <param name="Url">String object(From where image object has to be created) </param>
        /// <returns>BitmapImage Object</returns>
        public static BitmapImage GetImageFile(string Url)
        {
            // With UriKind.Relative, a string that is an absolute URI throws UriFormatException,
            // so callers must pass paths such as Images/font.png.
            Uri imageFileUrl=new Uri(Url,UriKind.Relative);
            return new BitmapImage(imageFileUrl);
        }

        /// <summary>
        /// Field initializers run on every new ImageHelper, so each instance creates 25 fresh
        /// BitmapImage objects rather than sharing one set.
        /// </summary>
        public BitmapImage CHAR_STYLE_ICON = GetImageFile("Images/char.png");
        public BitmapImage FONT_ICON = GetImageFile("Images/font.png");
        public BitmapImage PARA_STYLE_ICON = GetImageFile("Images/para.png");
        public BitmapImage LAYOUT_ICON = GetImageFile("Images/layout.png");
        public BitmapImage OPEN_TYPE_FONT = GetImageFile("Images/Font_Open_Type.png");
        public BitmapImage TRUE_TYPE_FONT = GetImageFile("Images/Font_true_type.png");
        public BitmapImage SUCESS_ICON = GetImageFile("Images/Check_icon.png");
        public BitmapImage ERROR_ICON = GetImageFile("Images/Error_Icon.png");
        public BitmapImage CHARS_ICON = GetImageFile("Images/btn_CharStyles.png");
        public BitmapImage CHARS_ICON_SELECTED = GetImageFile("Images/btn_CharStyles_over.png");
        public BitmapImage FONTS_ICON = GetImageFile("Images/btn_Fonts.png");
        public BitmapImage FONTS_ICON_SELECTED = GetImageFile("Images/btn_Fonts_over.png");
        public BitmapImage PARA_STYLES_ICON = GetImageFile("Images/btn_ParaStyles.png");
        public BitmapImage PARA_STYLES_SELECTED = GetImageFile("Images/btn_ParaStyles_over.png");
        public BitmapImage LAYOUTS_ICON = GetImageFile("Images/btn_Layouts.png");
        public BitmapImage LAYOUTS_ICON_SELECTED = GetImageFile("Images/btn_Layouts_over.png");
        public BitmapImage FITTO_WIDTH_ICON = GetImageFile("Images/icon_fitoWidth.png");
        public BitmapImage FITTO_WIDTH_ICON_SELECTED = GetImageFile("Images/icon_fitoWidth_selected.png");
        public BitmapImage FITTO_HEIGHT_ICON = GetImageFile("Images/icon_fitoHeight.png");
        public BitmapImage FITTO_HEIGHT_ICON_SELECTED = GetImageFile("Images/icon_fitoHeight_Selected.png");
        public BitmapImage BOOKVIEW_ICON = GetImageFile("Images/icon-BookView.png");
        public BitmapImage BOOKVIEW_ICON_SELECTED = GetImageFile("Images/icon-BookView-selected.png");
        public BitmapImage HAND_ICON = GetImageFile("Images/icon_hand.png");
        public BitmapImage HAND_ICON_SELECTED = GetImageFile("Images/icon_handSelected.png");
        public BitmapImage LICENSE_EXPIRED = GetImageFile("Images/expired.png");

        /// <summary>
        /// This method gives the two-digit Hexadecimal value of a color component, clamped to 0-255
        /// </summary>
        /// <param name="R">Color component value</param>
        /// <returns>CC</returns>
        public static string GetColorCode(int R) 
        {
            // Clamps the input before indexing the digit string, so no component can index past
            // it. For example, 300 becomes 255 and gives FF, and -5 becomes 0 and gives 00.
            int value = Math.Max(0, Math.Min(R, 255));
            string digits = "0123456789ABCDEF";
            // (value - value % 16) / 16 is the high nibble and value % 16 is the low one. For 171
            // these are 10 and 11, giving AB.
            return digits.Substring((value - value % 16) / 16, 1) + digits.Substring(value % 16, 1);
        }
    }
}
