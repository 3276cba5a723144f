using System.Windows.Controls;

namespace QPreviewControl
{
    /// <summary>
    /// How the preview picture is sized
    /// </summary>
    public enum ImageView
    {
        ActualSize,
        FitToWidth,
        FitToHeight,
        Resize
    }

    /// <summary>
    /// The detail panel shown beside the preview
    /// </summary>
    public enum DetailPanel
    {
        None,
        Layouts,
        ParaStyles,
        Fonts,
        CharStyles
    }

    /// <summary>
    /// The preview picture: the Image control shown and the picture's own size
    /// </summary>
    public class ImagePreview
    {
        public Image Image { get; set; }
        /// <summary>
        /// ActualWidth and ActualHeight hold the source picture's own pixel size, not its drawn
        /// size; every view mode scales from these two values.
        /// </summary>
        public double ActualWidth { get; set; }
        public double ActualHeight { get; set; }
    }
}
