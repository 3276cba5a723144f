using System;
using System.Windows;

namespace PreviewHostExample
{
    /// <summary>
    /// Example (Windows only): does a preview host's part for QPreviewControl,
    /// showing the Quark document named on the command line in a window
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application application = new Application();
            // The control is made once the application runs: its licence screens keep the dispatcher's SynchronizationContext
            application.Startup += (s, startup) =>
            {
                Window window = new Window();
                window.Title = "ADOVIEW";
                window.Width = 800;
                window.Height = 600;
                QPreviewControl.QPreviewControl preview = new QPreviewControl.QPreviewControl(args[0], false);
                window.Content = preview;
                window.Loaded += (sender, e) =>
                {
                    preview.ParentWinActualHeight = (int)window.ActualHeight;
                    preview.ParentWinActualWidth = (int)window.ActualWidth;
                    preview.RunBackGroundProcess();
                };
                window.Show();
            };
            application.Run();
        }
    }
}
