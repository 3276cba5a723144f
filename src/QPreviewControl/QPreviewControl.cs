/*
 * Hosts a WPF preview of a single document file: it parses the file once through a
 * QuarkFileHandler, shows its page image in imageList, and lists its layouts, paragraph styles,
 * fonts and character styles in a side panel that slides open. Loading starts in
 * RunBackGroundProcess and runs LoadImage, then ReadAllDataToList, then RenderPreview, and ends by
 * raising the bubbling ImagesLoadCompleted event. Image sizing depends on the host first setting
 * ParentWinActualWidth and ParentWinActualHeight; RenderPreview does nothing to the image while
 * the height is 0. The Expired flag, derived from LicenseManager in ValidateLicence, decides
 * whether the document or a licence-expired picture is shown. Toolbar, slider and panel handlers
 * all share ImageView, Scaling and ExpandableColWidth and re-run RenderPreview after changing
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

using System.Reflection;

//Quark Helpers
using QuarkPreviewHandler;

//Common using
using Common;
using ConfigureLicense;

using ObbeLia;
using System.Threading;
using System.Windows.Threading;


namespace QPreviewControl
{
    /// <summary>
    /// Interaction logic for PreviewControl.xaml
    /// </summary>
    public partial class QPreviewControl : UserControl
    {
        #region Variables
        /// <summary>
        /// Set from the constructor argument; the rest of this class only stores it.
        /// </summary>
        private bool OutLookCall { get; set; }

        /// <summary>
        /// Supplies every icon and the licence-expired picture used by this control.
        /// </summary>
        ImageHelper imageHelper = new ImageHelper();

        /// <summary>
        /// When true, RenderPreview shows the licence-expired picture and the load and detail
        /// methods skip the document. ValidateLicence sets it, and a successful registration clears
        /// it.
        /// </summary>
        bool Expired = false;
        /// <summary>
        /// Stays null with the parameterless constructor, so LoadImage then loads nothing.
        /// </summary>
        string FilePath;
        /// <summary>
        /// Current pinned width of the details column col1: 0 while closed, and
        /// (int)RightPanelWidth after ExpandDetailsPanel finishes. It is also subtracted in
        /// ImageListWidth.
        /// </summary>
        int ExpandableColWidth = 0;

        /// <summary>
        /// Host window size; SetImageListHeightWidth, RenderPreview, SetLicenseExpired and the
        /// licence overlays all size themselves from these two values.
        /// </summary>
        public int ParentWinActualHeight { get; set; }
        public int ParentWinActualWidth { get; set; }
        public double RightPanelWidth { get; set; }
        /// <summary>
        /// Current zoom mode. The two fit buttons toggle it and the slider forces Resize;
        /// RenderPreview switches on it.
        /// </summary>
        public ImageView ImageView { get; set; }
        /// <summary>
        /// Largest image height rendered since the last fit-button click, because each of those
        /// clicks resets it to 0.
        /// </summary>
        public double MaxImageHeight { get; set; }
        /// <summary>
        /// Width left for the image once the open details column is removed, e.g. 800 - 180 = 620
        /// with the panel open and 800 with it closed. It can go negative if the column is wider
        /// than the host.
        /// </summary>
        public int ImageListWidth { get { return ParentWinActualWidth - ExpandableColWidth; } }

        /// <summary>
        /// Tab fixed by a click. While it is None, hovering a detail button previews that tab; it
        /// returns to None when the panel collapses.
        /// </summary>
        DetailPanel SelectedDetails = DetailPanel.None;
        /// <summary>
        /// Tab currently filling DetailsList, set by every Show*Details method whether it came from
        /// a click or a hover.
        /// </summary>
        DetailPanel CurrentVisibleTab = DetailPanel.None;
        /// <summary>
        /// Pinned state toggled by btnPanelFix; while true, leaving the details grid does not
        /// collapse the panel.
        /// </summary>
        bool showDetailsPanel = false;
        /// <summary>
        /// Displayed height divided by the image's actual height. RenderPreview recomputes it after
        /// each sizing, and the slider sets it directly; the Resize mode reuses it.
        /// </summary>
        double Scaling = 1;
        double aspectRationH = 1;

        /// <summary>
        /// Filled by ReadAllDataToList only when the document has entries of that kind; each list
        /// stays null otherwise and the matching tab then shows no rows.
        /// </summary>
        List<string> layoutsList = null;
        List<string> paraStylesList = null;
        List<string> fontsList = null;
        List<string> charStylesList = null;


        /// <summary>
        /// Registered once per type with bubble routing, so containers up the element tree can
        /// handle it through the ImagesLoadCompleted CLR event.
        /// </summary>
        public static readonly RoutedEvent ImagesLoadCompletedEvent = EventManager.RegisterRoutedEvent("ImagesLoadCompleted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(QPreviewControl));

        /// <summary>
        /// Wraps the page Image plus its pixel size. ReadAllDataToList replaces it on every call,
        /// and a successful registration clears it to force a rebuild.
        /// </summary>
        ImagePreview preview = null;
        /// <summary>
        /// Created lazily by LoadImage(string), so the document is parsed only on the first load.
        /// </summary>
        QuarkFileHandler handler = null;
        private SynchronizationContext _synchronizationContext;
        protected SynchronizationContext SynchronizationContext
        {
            get { return _synchronizationContext; }
        }

        /// <summary>
        /// Becomes true in LoadImageCompleted before the completed event is raised, so event
        /// handlers already read LoadingCompleted as true.
        /// </summary>
        bool isLoadingCompleted = false;
        public bool LoadingCompleted
        {
            get { return isLoadingCompleted; }
        }


         /// <summary>
         /// Licence controls hosted in the hidden overlay panels. The file-path constructor wires
         /// their completion events.
         /// </summary>
         ConfigureLicense.UnRegisterProduct unreg = new ConfigureLicense.UnRegisterProduct();
         ConfigureLicense.RegisterProduct reg = new ConfigureLicense.RegisterProduct();

        #endregion

        /// <summary>
        /// Builds only the XAML tree: no licence controls are attached and no file path or settings
        /// are loaded.
        /// </summary>
        public QPreviewControl()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Attaches the register and unregister controls to their overlay panels and subscribes to
        /// their completion events, then resets the view and checks the licence. The image itself
        /// is loaded later, by RunBackGroundProcess.
        /// </summary>
        public QPreviewControl(string filePath, bool isOutLook)
        {
            InitializeComponent();

            this.OutLookCall = isOutLook;
            this.FilePath = filePath;
            // Runs before LoadSettings, whose ValidateLicence reads LicenseManager.ProductLicense.
            LicenseManager.SetProductType(ProductType.QUARK);

            UnRegLicensePanel.Child = unreg;
            unreg.UnRegisterCompleted += unRegisterProduct_UnRegisterCompleted;
            unreg.ProductName = "This will unregister ADOVIEW Preview Handler for \n Quark document. ";

            RegLicensePanel.Child = reg;
            reg.RegisterCompleted += registerProduct_RegisterCompleted;
            reg.ProductName = "   ADOVIEW Preview Handler for \n   Quark document";

            // Must come after InitializeComponent, because it sets named elements such as
            // LowerSlider and ImageLoaded.
            LoadSettings();
        }


        #region Fired_Events

        #region ToolBarButton Events

        /// <summary>
        /// Toggles between fit-to-width and actual size: from FitToWidth it goes to ActualSize, and
        /// from any other mode it goes to FitToWidth. It then re-renders.
        /// </summary>
        private void btnFitToWidth_Click(object sender, RoutedEventArgs e)
        {
            {
                // Clears the running maximum so the new mode starts measuring heights from
                // scratch.
                MaxImageHeight = 0;
                switch (ImageView)
                {
                    case ImageView.ActualSize:
                        ImageView = ImageView.FitToWidth;
                        break;
                    case ImageView.FitToWidth:
                        ImageView = ImageView.ActualSize;
                        break;
                    case ImageView.FitToHeight:
                        ImageView = ImageView.FitToWidth;
                        break;
                    case ImageView.Resize:
                        ImageView = ImageView.FitToWidth;
                        break;
                }

                RenderPreview();
            }
        }


        /// <summary>
        /// Mirror of the width button: FitToHeight toggles to ActualSize, and every other mode
        /// switches to FitToHeight before re-rendering.
        /// </summary>
        private void btnFitToHeight_Click(object sender, RoutedEventArgs e)
        {
            {
                MaxImageHeight = 0;

                switch (ImageView)
                {
                    case ImageView.ActualSize:
                        ImageView = ImageView.FitToHeight;
                        break;
                    case ImageView.FitToWidth:
                        ImageView = ImageView.FitToHeight;
                        break;
                    case ImageView.FitToHeight:
                        ImageView = ImageView.ActualSize;
                        break;
                    case ImageView.Resize:
                        ImageView = ImageView.FitToHeight;
                        break;
                }

                RenderPreview();
            }
        }


        #endregion

        #region Detail Panel

        /// <summary>
        /// A click locks the panel on Layouts; clicking the tab that is already locked does
        /// nothing. The other three tab buttons follow the same pattern for their own lists.
        /// </summary>
        private void btnLayouts_Click(object sender, RoutedEventArgs e)
        {
            {
                if (SelectedDetails != DetailPanel.Layouts)
                {
                    SelectedDetails = DetailPanel.Layouts;
                    ShowLayoutsDetails();
                }
                return;
            }
        }




        /// <summary>
        /// Hover only previews the tab while no tab has been locked by a click, so moving the mouse
        /// over buttons cannot replace a clicked tab.
        /// </summary>
        private void btnLayouts_MouseEnter(object sender, MouseEventArgs e)
        {
            {
                if (SelectedDetails == DetailPanel.None)
                {
                    ShowLayoutsDetails();
                }
            }
        }

        private void btnParaStyles_Click(object sender, RoutedEventArgs e)
        {
            {
                if (SelectedDetails != DetailPanel.ParaStyles)
                {
                    SelectedDetails = DetailPanel.ParaStyles;
                    ShowParaStylesDetails();
                }
            }
        }


        private void btnParaStyles_MouseEnter(object sender, MouseEventArgs e)
        {
            {
                if (SelectedDetails == DetailPanel.None)
                {
                    ShowParaStylesDetails();
                }
            }
        }


        private void btnFonts_Click(object sender, RoutedEventArgs e)
        {
            {
                if (SelectedDetails != DetailPanel.Fonts)
                {
                    SelectedDetails = DetailPanel.Fonts;
                    ShowFontsDetails();
                }
            }
        }

        private void btnFonts_MouseEnter(object sender, MouseEventArgs e)
        {
            {
                if (SelectedDetails == DetailPanel.None)
                {
                    ShowFontsDetails();
                }
            }
        }


        private void btnCharStyles_Click(object sender, RoutedEventArgs e)
        {
            {
                if (SelectedDetails != DetailPanel.CharStyles)
                {
                    SelectedDetails = DetailPanel.CharStyles;
                    ShowCharStyleDetails();
                }
            }
        }


        private void btnCharStyles_MouseEnter(object sender, MouseEventArgs e)
        {
            {
                if (SelectedDetails == DetailPanel.None)
                {
                    ShowCharStyleDetails();
                }
            }
        }

        #endregion


        #region BottonPanel_Scroll

        /// <summary>
        /// Both dragging the slider and releasing the mouse resize the image immediately from the
        /// slider value.
        /// </summary>
        private void LowerSlider_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            {
                {
                    UpdateSizeLabelResizeImage(sender);
                }
            }
        }



        private void LowerSlider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            {
                UpdateSizeLabelResizeImage(sender);
            }
        }

        #endregion

        #region imageList Events

        //Handle mouse wheel
        private void imageList_MouseWheel(object sender, MouseWheelEventArgs e)
        {

        }


        #endregion

        #region Registration Licence

        /// <summary>
        /// Shows the registration overlay; btnUnRegister does the same with the unregister overlay.
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            ShowRegisterationPanel(true);
        }

        /// <summary>
        /// On success this clears the expired state, discards the cached preview and the list
        /// items, and reloads the document so the real image replaces the expired picture. The
        /// licensed view is refreshed in every case, which also hides the overlays.
        /// </summary>
        void registerProduct_RegisterCompleted(object sender, RoutedEventArgs e)
        {
            if (sender is ConfigureLicense.RegisterProduct)
            {
                ConfigureLicense.RegisterProduct reg = (ConfigureLicense.RegisterProduct)sender;
                if (reg.IsRegistered)
                {
                    MessageBox.Show("ADOVIEW preview handler for Quark document \nhas been sucessfully registered  on your system.");
                    Expired = false;
                    // With preview null and the list empty, RenderPreview rebuilds the preview and
                    // adds it to the list again.
                    preview = null;
                    if (imageList.Items != null)
                    {
                        imageList.Items.Clear();
                    }
                    ShowImages(true);
                    RunBackGroundProcess();
                }
                ShowLicencedView();
            }
        }

        /// <summary>
        /// Opens the product web page with the shell's default handler.
        /// </summary>
        private void btnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(@"http://www.previewvendor.example/products/win-preview-handler-qrk.php");
        }

        #endregion

        #region User Register
        private void btnUnRegister_Click(object sender, RoutedEventArgs e)
        {
            ShowRegisterationPanel(false);
        }

        /// <summary>
        /// Collapses the details column when the mouse leaves the grid, but only while the panel is
        /// unpinned and currently open.
        /// </summary>
        private void detailsGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            {
                if (!showDetailsPanel)
                {
                    if (ExpandableColWidth != 0)
                    {
                        // Lowers MinWidth first: in WPF a MinWidth above MaxWidth wins, so the
                        // open width of 180 would otherwise stop the animated MaxWidth from
                        // shrinking the column.
                        col1.MinWidth = 45;

                        // A one-millisecond duration, so the width change is effectively immediate
                        // and the Completed handler does the real work.
                        TimeSpan ts = new TimeSpan(0, 0, 0, 0, 1);
                        DoubleAnimation widthchange = new DoubleAnimation()
                        {
                            From = RightPanelWidth + 50,
                            To = 50,
                            Duration = new Duration(ts)
                        };
                        widthchange.Changed += (sender1, e1) =>
                        {
                            return;

                        };
                        //animation done
                        widthchange.Completed += (sender1, e1) =>
                        {
                            // Pins col1 at 0 and re-renders, so fit modes use the full host width
                            // again, e.g. ImageListWidth goes from 620 back to 800.
                            ExpandableColWidth = 0;
                            col1.MinWidth = ExpandableColWidth;
                            col1.MaxWidth = ExpandableColWidth;
                            RenderPreview();
                            imageList.UpdateLayout();
                            detailsGrid.UpdateLayout();
                        };


                        Storyboard sb = new Storyboard();

                        Storyboard.SetTargetName(widthchange, col1.Name);
                        Storyboard.SetTargetProperty(widthchange, new PropertyPath(ColumnDefinition.MaxWidthProperty));

                        sb.Children.Add(widthchange);

                        sb.Begin(col1);

                        // Resets both tab states so hovering a button can preview a tab again and
                        // every button border is cleared.
                        SelectedDetails = DetailPanel.None;
                        CurrentVisibleTab = DetailPanel.None;

                        ShowHideAllButtonsBorder(DetailPanel.None);
                    }
                }
            }
        }


        /// <summary>
        /// Flips the pin state and swaps the two pin icons; unpinning also hides resizePanel.
        /// </summary>
        private void btnPanelFix_Click(object sender, RoutedEventArgs e)
        {
            {
                showDetailsPanel = !showDetailsPanel;
                if (showDetailsPanel)
                {
                    pinDetailsLeft.Visibility = System.Windows.Visibility.Hidden;
                    pinDetailsDown.Visibility = Visibility.Visible;
                }
                else
                {
                    pinDetailsDown.Visibility = System.Windows.Visibility.Hidden;
                    pinDetailsLeft.Visibility = Visibility.Visible;
                    resizePanel.Visibility = Visibility.Hidden;
                }
            }
        }

        #endregion

        /// <summary>
        /// After an unregister the licence is re-read, which may mark the control as expired.
        /// </summary>
        private void unRegisterProduct_UnRegisterCompleted(object sender, RoutedEventArgs e)
        {
            if (sender is ConfigureLicense.UnRegisterProduct)
            {
                ValidateLicence();
            }
        }


        /// <summary>
        /// Opens a help PDF stored next to the executing assembly when it exists, and otherwise
        /// falls back to the product web page.
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            string location = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (File.Exists(location + @"\ADOVIEWHELP.pdf"))
            {
                System.Diagnostics.Process.Start(location + @"\ADOVIEWHELP.pdf");
            }
            else
            {
                System.Diagnostics.Process.Start(@"http://www.previewvendor.example/products/win-preview-handler-qrk.php");
            }
        }

        #endregion

        #region User_Event_handling_&_Raise
        // Create a custom routed event by first registering a RoutedEventID
        // This event uses the bubbling routing strategy
        #region ImagesLoadCompleted
        //Custom Event for Raising event and Invoking it
        //WPF User Control for PreviewImage Plugin
        public event RoutedEventHandler ImagesLoadCompleted
        {
            // Routes subscriptions through the routed-event system instead of a delegate field, so
            // handlers attached on ancestors also receive it.
            add { AddHandler(ImagesLoadCompletedEvent, value); }
            remove { RemoveHandler(ImagesLoadCompletedEvent, value); }
        }

        /// <summary>
        /// Raised with this control as source at the end of LoadImageCompleted.
        /// </summary>
        void RaiseImagesLoadCompletedEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ImagesLoadCompletedEvent);

            RaiseEvent(newEventArgs);
        }
        #endregion
        #endregion

        #region LoadSetting_LoadImage
        /// <summary>
        /// Load Settings and validates the licence
        /// </summary>
        private void LoadSettings()
        {
            // Resets the view to its starting state, with the loader visible, no tab locked, the
            // panel unpinned and 100% zoom, then validates the licence. Called once from the
            // file-path constructor.
            ImageLoaded.Visibility = Visibility.Hidden;
            SelectedDetails = DetailPanel.None;

            showDetailsPanel = false;
            // Has an effect only once ParentWinActualHeight is positive.
            ResizeDetailsPanel();
            RightPanelWidth = 180;
            resizePanel.Visibility = Visibility.Hidden;
         
            // Slider and label start at 100%, matching the initial Scaling of 1.
            LowerSlider.Value = 100;
            lblPreviewSize.Content = "100%";
            ValidateLicence();
        }



        /// <summary>
        /// Returns false and sets Expired for an INVALID or EXPIRED licence, leaving the licence
        /// panels as they are. For TRIAL, 1 to 7 days left are shown in lblDaysLeft; any other
        /// count shows 0 and switches to the expired screen.
        /// </summary>
        bool ValidateLicence()
        {
            bool isValid = true;
            // This early return skips ShowLicencedView.
            if ((LicenseManager.ProductLicense.mode == LicenseMode.INVALID || LicenseManager.ProductLicense.mode == LicenseMode.EXPIRED))
            {
                Expired = true;
                return false;
            }

            // LICENSED mode skips this block, so isValid stays true.
            if (LicenseManager.ProductLicense.mode == LicenseMode.TRIAL)
            {
                switch (LicenseManager.TrialDaysLeft)
                {
                    case 7:
                        this.lblDaysLeft.Content = "7";
                        break;
                    case 6:
                        this.lblDaysLeft.Content = "6";
                        break;
                    case 5:
                        lblDaysLeft.Content = "5";
                        break;
                    case 4:
                        lblDaysLeft.Content = "4";
                        break;
                    case 3:
                        lblDaysLeft.Content = "3";
                        break;
                    case 2:
                        lblDaysLeft.Content = "2";
                        break;
                    case 1:
                        lblDaysLeft.Content = "1";
                        break;
                    // Covers 0, negative counts and any count above 7 alike.
                    default:
                        lblDaysLeft.Content = "0";
                        SetLicenseExpired();
                        isValid = false;
                        break;

                }

            }
            // Runs for both licensed and trial modes before Expired is written.
            ShowLicencedView();



            // Expired is updated last, so a trial that has run out leaves Expired true even though
            // the licensed view was refreshed.
            Expired = !isValid;
            return isValid;
        }

        /// <summary>
        /// Hides the licence overlays and shows either the registered footer or the trial and
        /// register panels. pnlAlways stays enabled for licensed and trial modes and is disabled
        /// for any other mode.
        /// </summary>
        private void ShowLicencedView()
        {
            UnRegLicensePanel.Visibility = Visibility.Hidden;
            RegLicensePanel.Visibility = Visibility.Hidden;
             SemiTransparentpanel.Visibility = Visibility.Hidden;
            // Only LICENSED counts as registered; TRIAL and every other mode take the else branch.
            if (LicenseManager.ProductLicense.mode == LicenseMode.LICENSED)
            {
                registeredPanel.Visibility = Visibility.Visible;
                trialPanel.Visibility = Visibility.Hidden;
                registerPanel.Visibility = Visibility.Hidden;
                lblCreated.IsEnabled = true;
                pnlAlways.IsEnabled = true;
            }
            else
            {
                registeredPanel.Visibility = Visibility.Hidden;
                trialPanel.Visibility = Visibility.Visible;
                registerPanel.Visibility = Visibility.Visible;
                lblCreated.IsEnabled = false;
                pnlAlways.IsEnabled = false;
                if (LicenseManager.ProductLicense.mode == LicenseMode.TRIAL)
                {
                    pnlAlways.IsEnabled = true;
                }
            }
            // Forces layout so the visibility changes apply before any caller measures elements.
            this.UpdateLayout();

        }

        /// <summary>
        /// Replaces the list contents with one licence-expired picture, at least 350 pixels in each
        /// direction (a 500 x 300 host gives 500 wide and 350 high). It then disables the details,
        /// footer and toolbar controls.
        /// </summary>
        private void SetLicenseExpired()
        {
            imageList.Items.Clear();
            Image img = new Image();
            img.Source = imageHelper.LICENSE_EXPIRED;
            img.VerticalAlignment = VerticalAlignment.Center;
            img.HorizontalAlignment = HorizontalAlignment.Center;
            img.Stretch = Stretch.None;
            // Uses the host size when it exceeds 350; otherwise 350.
            img.MinHeight = ParentWinActualHeight > 350 ? ParentWinActualHeight : 350;
            img.MinWidth = ParentWinActualWidth > 350 ? ParentWinActualWidth : 350;
            SetImageListHeightWidth();
            imageList.Items.Add(img);
            imageList.VerticalAlignment = VerticalAlignment.Stretch;
            imageList.HorizontalAlignment = HorizontalAlignment.Stretch;
            imageList.VerticalContentAlignment = VerticalAlignment.Stretch;
            imageList.HorizontalContentAlignment = HorizontalAlignment.Stretch;

            // RenderPreview and ReadAllDataToList re-enable detailsGrid and the toolbar once a
            // real image is loaded.
            detailsGrid.IsEnabled = false;
            pnlAlways.IsEnabled = false;
            toolBar.IsEnabled = false;
            ShowImages(false);

        }
        /// <summary>
        /// Entry point for loading: it sizes the list to the host first and then loads and renders
        /// the document.
        /// </summary>
        public void RunBackGroundProcess()
        {
            SetImageListHeightWidth();
            LoadImage();
        }
        /// <summary>
        /// Loads the Quark Document Preview image by taking the input filepath 
        /// </summary>
        /// 
        protected void LoadPage(object state)
        {
            // Skips loading while expired, because the expired picture replaces the document.
            if (!Expired)
                LoadImage();
        }
        /// <summary>
        /// Loads the Quark Document Preview image by taking the input filepath 
        /// <remarks>Calls LoadImage(string filePath)</remarks>
        /// </summary>

        private void LoadImage()
        {
            // With no path, nothing is loaded and ImagesLoadCompleted is never raised.
            if (!String.IsNullOrEmpty(FilePath))
            {
                LoadImage(FilePath);
            }
        }
        /// <summary>
        /// Parses the file only the first time; later calls reuse the parsed handler and go
        /// straight to the completion steps.
        /// </summary>
        private void LoadImage(string filePath)
        {
            //Register sdk and handler
            if (handler == null)
            {
                // Any exception thrown by the handler while parsing is not caught here and reaches
                // the caller.
                handler = new QuarkFileHandler();
                handler.LoadQuarkDocument(filePath);
            }

            // Runs even when the handler already existed, which is how a re-registration refreshes
            // the lists and the image.
            LoadImageCompleted();
        }
        /// <summary>
        /// Order matters: the data must be read before rendering, the loader must be shown, and
        /// only then is the completed flag set and the event raised.
        /// </summary>
        private void LoadImageCompleted()
        {
            ReadAllDataToList();
            RenderPreview();
            ShowImage();
            // Set before the footer and the event, so handlers see LoadingCompleted as true.
            isLoadingCompleted = true;
            ShowFooterInfo();
            RaiseImagesLoadCompletedEvent();
        }
        #endregion


        #region Render and SetData

        /// <summary>
        /// Rebuilds preview from the parsed document: it stores the page image and its pixel size,
        /// enables the controls, and copies each non-empty name collection into its list. Empty or
        /// null collections leave the previous list untouched.
        /// </summary>
        private void ReadAllDataToList()
        {
            // A new preview is created on every call, even while expired, in which case
            // preview.Image stays null.
            preview = new ImagePreview();
            double width = 0;
            double height = 0;
            //Read and load my pageimages,fonts,styles,layouts in my lists
            if (!Expired)
            {
                if (handler != null && handler.QuarkFileInfo.Image != null)
                {

                    #region ReadPagePreview to a image to ObjectList

                    QuarkFileInformation info = handler.QuarkFileInfo;


                    width = 70;
                    height = 70;
                    
                    aspectRationH = info.Image.Width / info.Image.Height;
                    height = width * aspectRationH > height - 10 ? height : width * aspectRationH;
                    // The pixel size kept here is the baseline for every zoom mode and for
                    // Scaling.
                    preview.ActualWidth = info.Image.Width;
                    preview.ActualHeight = info.Image.Height;
                    

                    preview.Image = new Image();
                    preview.Image.Source = info.Image;

                    //Setting enabled for buttons once user has done registration
                    detailsGrid.IsEnabled = true;
                    // Re-enables controls that SetLicenseExpired disabled earlier.
                    toolBar.IsEnabled = true;
                    if (preview == null)
                    {
                        detailsGrid.IsEnabled = false;
                        toolBar.IsEnabled = false;
                        pnlAlways.IsEnabled = false;
                    }
                    #endregion
                }
            }
            #region ReadLayout
            //Files not parsing correctly so null needs to be identified
            if (handler != null && handler.QuarkFileInfo.Layouts != null && handler.QuarkFileInfo.Layouts.Count > 0)
            {
                // Each list is rebuilt from scratch, so repeated loads never duplicate entries.
                layoutsList = new List<string>();
                foreach
                    (string info in handler.QuarkFileInfo.Layouts)
                {
                    layoutsList.Add(info);
                }
            }
            #endregion

            #region ReadParaStyles
            // Same copy rule for paragraph styles: the list is only replaced when the document has
            // at least one.
            if (handler != null && handler.QuarkFileInfo.ParaStyles != null && handler.QuarkFileInfo.ParaStyles.Count > 0)
            {
                paraStylesList = new List<string>();
                foreach (string info in handler.QuarkFileInfo.ParaStyles)
                {
                    paraStylesList.Add(info);
                }
            }
            #endregion

            #region ReadFonts
            // Same copy rule for fonts.
            if (handler != null && handler.QuarkFileInfo.Fonts != null && handler.QuarkFileInfo.Fonts.Count > 0)
            {

                fontsList = new List<string>();
                foreach (string info in handler.QuarkFileInfo.Fonts)
                {
                    fontsList.Add(info);
                }
            }
            #endregion

            #region ReadCharStyles
            // Same copy rule for character styles.
            if (handler != null && handler.QuarkFileInfo.CharStyles != null && handler.QuarkFileInfo.CharStyles.Count > 0)
            {

                charStylesList = new List<string>();
                foreach
                    (string info in handler.QuarkFileInfo.CharStyles)
                {
                    charStylesList.Add(info);
                }
            }
            #endregion
        }

        /// <summary>
        /// Renders the preview image according to the selected view
        /// </summary>
        public void RenderPreview()
        {
            // Sizes the preview image for the current ImageView, sets its vertical margins,
            // derives Scaling from the result, and syncs the slider and label. When expired it
            // only shows the expired picture.
            if (Expired)
            {
                //show expired
                SetLicenseExpired();
                return;
            }
            else if (!Expired && ParentWinActualHeight > 0)
            {
                //Set maximumWidth for the image to occupy
                SetImageListHeightWidth();

                // Lazily rebuilds the preview when a registration cleared it.
                if (preview == null)
                {
                    ReadAllDataToList();
                }
                // The image is added to the list only once; later calls only resize the same Image
                // element.
                if (imageList.Items.Count == 0)
                {
                    RenderImage();
                }
                if (preview != null && preview.Image != null)
                {
                    double width = 0;
                    double height = 0;

                    // Worked example for a 600 x 800 image with a host of 800 x 500 and the panel
                    // closed. FitToWidth gives width 800 and height 1066.7 (133%). FitToHeight
                    // gives height 490 and width 375 (61%). ActualSize gives 100%. Resize keeps
                    // the last Scaling.
                    switch (ImageView)
                    {
                        case ImageView.FitToWidth:
                            // The variable named width holds the height that keeps the aspect
                            // ratio: the available width multiplied by actual height over actual
                            // width.
                            width = ImageListWidth * (preview.ActualHeight / preview.ActualWidth);

                            if (width > 0)
                            {
                                height = ImageListWidth;
                                preview.Image.Width = ImageListWidth;
                                preview.Image.Height = width;
                                preview.Image.HorizontalAlignment = HorizontalAlignment.Stretch;
                                preview.Image.VerticalAlignment = VerticalAlignment.Center;
                            }
                            break;
                        case ImageView.FitToHeight:
                            // The variable named height holds the matching width: host height
                            // multiplied by actual width over actual height. The image height
                            // itself is host height minus 10.
                            height = ParentWinActualHeight * (preview.ActualWidth / preview.ActualHeight);

                            if (height > 0)
                            {
                                preview.Image.Height = ParentWinActualHeight - 10;
                                preview.Image.Width = height;

                                preview.Image.VerticalAlignment = VerticalAlignment.Stretch;
                                preview.Image.HorizontalAlignment = HorizontalAlignment.Center;
                            }
                            break;
                        // Shows pixels one to one, so Scaling comes out as exactly 1.
                        case ImageView.ActualSize:
                            preview.Image.Height = preview.ActualHeight;
                            preview.Image.Width = preview.ActualWidth;
                            preview.Image.VerticalAlignment = VerticalAlignment.Center;
                            preview.Image.HorizontalAlignment = HorizontalAlignment.Center;
                            break;
                        case ImageView.Resize:
                            // Reapplies the scale last set by the slider, so an expand or collapse
                            // of the panel keeps the user's zoom.
                            preview.Image.Height = preview.ActualHeight * Scaling;
                            height = preview.ActualWidth * Scaling;

                            preview.Image.Width = height;
                            preview.Image.VerticalAlignment = VerticalAlignment.Center;
                            preview.Image.HorizontalAlignment = HorizontalAlignment.Center;

                            break;
                    }

                    // Derived from the final height, so every mode leaves Scaling in step with
                    // what is shown, e.g. 490 / 800 = 0.6125.
                    Scaling = preview.Image.Height / preview.ActualHeight;
                    // Keeps the running maximum height since the last fit-button click.
                    MaxImageHeight = MaxImageHeight > preview.Image.Height ? MaxImageHeight : preview.Image.Height;
                    // Vertical margins centre the image within the host height but never drop
                    // below 10, e.g. (500 - 400) / 2 = 50 while (500 - 490) / 2 = 5 becomes 10.
                    preview.Image.Margin = new Thickness(3, ((ParentWinActualHeight - preview.Image.Height) / 2) < 10 ? 10 : ((ParentWinActualHeight - preview.Image.Height) / 2), 3, ((ParentWinActualHeight - preview.Image.Height) / 2) < 10 ? 10 : ((ParentWinActualHeight - preview.Image.Height) / 2));
                }
            }
            if (preview.Image == null)
            {
                detailsGrid.IsEnabled = false;
                pnlAlways.IsEnabled = false;
                toolBar.IsEnabled = false;
            }



            // Rounds the scale to a whole percent for the label and the slider, e.g. 0.6125
            // becomes 61%.
            lblPreviewSize.Content = Math.Round(Scaling * 100) + "%";
            LowerSlider.Value = Math.Round(Scaling * 100);
            SelectUnselectToolBarButtons(this.ImageView);
        }
        /// <summary>
        /// Renders the images to the ImageList UI control
        /// </summary>
        private void RenderImage()
        {
            // Adds the preview image to the list only when not expired; RenderPreview calls this
            // only while the list is empty.
            if (!Expired)
            {
                if (preview != null)
                    imageList.Items.Add(preview.Image);
            }
        }

        /// <summary>
        /// Makes the ImageLoaded element visible and centred.
        /// </summary>
        public void ShowImage()
        {
            ImageLoaded.Visibility = System.Windows.Visibility.Visible;
            ImageLoaded.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            ImageLoaded.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        }

        /// <summary>
        /// Shows the creation date only when not expired and the parsed document reports a
        /// non-empty value; otherwise the label keeps its previous content.
        /// </summary>
        private void ShowFooterInfo()
        {
            if (!Expired)
            {
                // Each step of the chain is checked so an unparsed or partial document leaves the
                // footer unchanged.
                if (handler != null && handler.QuarkFileInfo != null && !String.IsNullOrEmpty(handler.QuarkFileInfo.CreatedOn))
                {
                    lblCreated.Content = "Created: " + handler.QuarkFileInfo.CreatedOn;
                }
            }
        }
        /// <summary>
        /// Pins imageList to the host height plus a fixed 25 in all three height properties. Min,
        /// Max and exact values are set together so layout cannot stretch or shrink it.
        /// </summary>
        private void SetImageListHeightWidth()
        {
            imageList.MaxHeight = ParentWinActualHeight + 25;
            imageList.Height = ParentWinActualHeight + 25;
            imageList.MinHeight = ParentWinActualHeight + 25;
            // The width is left unchanged while ImageListWidth is 0 or negative, such as before
            // the host reports its size.
            if (ImageListWidth > 0)
            {
                imageList.MaxWidth = ImageListWidth + 32;
                imageList.Width = ImageListWidth + 32;
                imageList.MinWidth = ImageListWidth + 32;
            }
        }
        #endregion

        #region RegisterationPanels_ScaleMinimize

        /// <summary>
        /// Shows the register overlay for true and the unregister overlay for false, sizes all
        /// overlays, then shows the semi-transparent backdrop.
        /// </summary>
        private void ShowRegisterationPanel(bool isReg)
        {
            {
                if (!isReg)
                {
                    UnRegLicensePanel.Visibility = Visibility.Visible;
                }
                else
                {
                    RegLicensePanel.Visibility = Visibility.Visible;
                }
                SetLicensePanelDimension();
                SemiTransparentpanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Each overlay is at least the host size plus 100 and is pulled up by a negative top
        /// margin of the same height, e.g. a host height of 400 gives MinHeight 500 and a top
        /// margin of -500.
        /// </summary>
        private void SetLicensePanelDimension()
        {

            UnRegLicensePanel.MinHeight = ParentWinActualHeight + 100;
            UnRegLicensePanel.MinWidth = ParentWinActualWidth + 100;
            UnRegLicensePanel.Margin = new Thickness(0, (-(ParentWinActualHeight + 100)), 0, 0);

            RegLicensePanel.MinHeight = ParentWinActualHeight + 100;
            RegLicensePanel.MinWidth = ParentWinActualWidth + 100;
            RegLicensePanel.Margin = new Thickness(0, (-(ParentWinActualHeight + 100)), 0, 0);

            SemiTransparentpanel.MinHeight = ParentWinActualHeight + 100;
            SemiTransparentpanel.MinWidth = ParentWinActualWidth + 100;
            SemiTransparentpanel.Margin = new Thickness(0, (-(ParentWinActualHeight + 100)), 0, 0);
        }


        /*LayoutsClick*/
        private void ShowLayoutsDetails()
        {
            // Highlights the Layouts button, then fills DetailsList with one row per layout name
            // (a 20 x 20 icon and a text block capped at RightPanelWidth with the full name as
            // tooltip) and scrolls to the top. It opens the column if closed. The other three
            // Show*Details methods do the same for their own lists.
            ShowHideAllButtonsBorder(DetailPanel.Layouts);
            ResizeDetailsPanel();
            CurrentVisibleTab = DetailPanel.Layouts;

            lblDetails.Content = Constant.Layouts;
            imgLayouts.Source = imageHelper.LAYOUTS_ICON_SELECTED;
            // Clearing first means switching tabs replaces the rows instead of adding to them.
            DetailsList.Items.Clear();
            DetailsList.HorizontalAlignment = HorizontalAlignment.Stretch;
            DetailsList.HorizontalContentAlignment = HorizontalAlignment.Left;
            // A null or empty list leaves the panel with only its heading.
            if (layoutsList != null && layoutsList.Count > 0)
            {
                WrapPanel wp1;
                Image imgLayout;
                TextBlock lblLayout;
                foreach (string info in layoutsList)
                {
                    wp1 = new WrapPanel();
                    wp1.Orientation = Orientation.Horizontal;
                    wp1.Height = 30;
                    imgLayout = new Image();
                    imgLayout.Height = 20;
                    imgLayout.Width = 20;
                    imgLayout.Source = imageHelper.LAYOUT_ICON;
                    imgLayout.Margin = new Thickness(2);
                    imgLayout.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    lblLayout = new TextBlock();
                    lblLayout.Text = info;
                    // Long names are cut at the panel width; the tooltip still shows the whole
                    // name.
                    lblLayout.MaxWidth = RightPanelWidth;
                    lblLayout.ToolTip = info;
                    wp1.Children.Add(imgLayout);
                    wp1.Children.Add(lblLayout);
                    lblLayout.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    DetailsList.Items.Add(wp1);
                }
            }
            // UpdateLayout creates the item containers so ScrollIntoView can find the first row.
            if (DetailsList.Items.Count > 0)
            {
                DetailsList.UpdateLayout();
                DetailsList.ScrollIntoView(DetailsList.Items[0]);
            }
            // Only a closed panel is animated open; an already open panel just shows the new rows.
            if (ExpandableColWidth == 0)
            {
                ExpandDetailsPanel();
            }
        }
        /*ParaStylesClick*/
        private void ShowParaStylesDetails()
        {


            // Resets every button first, then sets this tab's selected icon; in the reverse order
            // the reset would overwrite that icon.
            ShowHideAllButtonsBorder(DetailPanel.ParaStyles);
            ResizeDetailsPanel();
            CurrentVisibleTab = DetailPanel.ParaStyles;
            lblDetails.Content = Constant.ParaStyles;
            imgParaStyles.Source = imageHelper.PARA_STYLES_SELECTED;
            DetailsList.Items.Clear();
            DetailsList.HorizontalAlignment = HorizontalAlignment.Stretch;
            DetailsList.HorizontalContentAlignment = HorizontalAlignment.Left;
            if (paraStylesList != null && paraStylesList.Count > 0)
            {
                WrapPanel wp1;
                Image imgParaStyle;
                TextBlock lblParaStyle;
                foreach (string info in paraStylesList)
                {
                    wp1 = new WrapPanel();
                    wp1.Orientation = Orientation.Horizontal;
                    wp1.Height = 30;
                    imgParaStyle = new Image();
                    imgParaStyle.Height = 20;
                    imgParaStyle.Width = 20;
                    imgParaStyle.Source = imageHelper.PARA_STYLE_ICON;
                    imgParaStyle.Margin = new Thickness(2);
                    imgParaStyle.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    lblParaStyle = new TextBlock();
                    lblParaStyle.Text = info;
                    lblParaStyle.MaxWidth = RightPanelWidth;
                    lblParaStyle.ToolTip = info;
                    wp1.Children.Add(imgParaStyle);
                    wp1.Children.Add(lblParaStyle);
                    lblParaStyle.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    DetailsList.Items.Add(wp1);
                }
            }
            if (DetailsList.Items.Count > 0)
            {
                DetailsList.UpdateLayout();
                DetailsList.ScrollIntoView(DetailsList.Items[0]);
            }
            if (ExpandableColWidth == 0)
            {
                ExpandDetailsPanel();
            }
        }
        /*FontssClick*/

        private void ShowFontsDetails()
        {
            // Same row-building and opening steps, using fontsList.
            ShowHideAllButtonsBorder(DetailPanel.Fonts);
            ResizeDetailsPanel();
            CurrentVisibleTab = DetailPanel.Fonts;
            lblDetails.Content = Constant.Fonts;
            imgFonts.Source = imageHelper.FONTS_ICON_SELECTED;
            DetailsList.Items.Clear();
            DetailsList.HorizontalAlignment = HorizontalAlignment.Stretch;
            DetailsList.HorizontalContentAlignment = HorizontalAlignment.Left;
            if (fontsList != null && fontsList.Count > 0)
            {
                WrapPanel wp1;
                Image imgFont;
                TextBlock lblFont;
                foreach (string info in fontsList)
                {
                    wp1 = new WrapPanel();
                    wp1.Orientation = Orientation.Horizontal;
                    wp1.Height = 30;
                    imgFont = new Image();
                    imgFont.Height = 20;
                    imgFont.Width = 20;
                    imgFont.Source = imageHelper.FONT_ICON;
                    imgFont.Margin = new Thickness(2);
                    imgFont.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    lblFont = new TextBlock();
                    lblFont.Text = info;
                    lblFont.MaxWidth = RightPanelWidth;
                    lblFont.ToolTip = info;
                    wp1.Children.Add(imgFont);
                    wp1.Children.Add(lblFont);
                    lblFont.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    DetailsList.Items.Add(wp1);
                }
            }
            if (DetailsList.Items.Count > 0)
            {
                DetailsList.UpdateLayout();
                DetailsList.ScrollIntoView(DetailsList.Items[0]);
            }
            if (ExpandableColWidth == 0)
            {
                ExpandDetailsPanel();
            }
        }
        /*CharsClick*/
        private void ShowCharStyleDetails()
        {
            // Same row-building and opening steps, using charStylesList.
            ShowHideAllButtonsBorder(DetailPanel.CharStyles);
            ResizeDetailsPanel();
            CurrentVisibleTab = DetailPanel.CharStyles;
            lblDetails.Content = Constant.CharStyles;
            imgCharStyles.Source = imageHelper.CHARS_ICON_SELECTED;
            DetailsList.Items.Clear();
            DetailsList.HorizontalAlignment = HorizontalAlignment.Stretch;
            DetailsList.HorizontalContentAlignment = HorizontalAlignment.Left;
            if (charStylesList != null && charStylesList.Count > 0)
            {
                WrapPanel wp1;
                Image imgCharStyle;
                TextBlock lblCharStyle;
                foreach (string info in charStylesList)
                {
                    wp1 = new WrapPanel();
                    wp1.Orientation = Orientation.Horizontal;
                    wp1.Height = 30;
                    imgCharStyle = new Image();
                    imgCharStyle.Height = 20;
                    imgCharStyle.Width = 20;
                    imgCharStyle.Source = imageHelper.CHAR_STYLE_ICON;
                    imgCharStyle.Margin = new Thickness(2);
                    imgCharStyle.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    lblCharStyle = new TextBlock();
                    lblCharStyle.Text = info;
                    lblCharStyle.MaxWidth = RightPanelWidth;
                    lblCharStyle.ToolTip = info;
                    wp1.Children.Add(imgCharStyle);
                    wp1.Children.Add(lblCharStyle);
                    lblCharStyle.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    DetailsList.Items.Add(wp1);
                }
            }
            if (DetailsList.Items.Count > 0)
            {
                DetailsList.UpdateLayout();
                DetailsList.ScrollIntoView(DetailsList.Items[0]);
            }
            if (ExpandableColWidth == 0)
            {
                ExpandDetailsPanel();
            }
        }
        /// <summary>
        /// Animates col1.MaxWidth from 50 to RightPanelWidth + 50 (230 with the default of 180). On
        /// completion it pins the column to RightPanelWidth and re-renders the image in the
        /// narrower space.
        /// </summary>
        private void ExpandDetailsPanel()
        {
            DetailsList.Visibility = Visibility.Visible;

            // A one-millisecond animation, so the column opens effectively at once.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, 1);
            DoubleAnimation widthchange = new DoubleAnimation()
            {
                From = 50,
                To = RightPanelWidth + 50,
                Duration = new Duration(ts)
            };
            widthchange.Changed += (sender1, e1) =>
            {
                return;

            };
            //animation done
            widthchange.Completed += (sender1, e1) =>
            {
                // Setting ExpandableColWidth shrinks ImageListWidth, e.g. 800 - 180 = 620 for the
                // following RenderPreview.
                ExpandableColWidth = (int)RightPanelWidth;
                col1.MinWidth = ExpandableColWidth;
                col1.MaxWidth = ExpandableColWidth;
                // Re-fits the image to the space left beside the open panel.
                RenderPreview();
                imageList.UpdateLayout();
                detailsGrid.UpdateLayout();
            };


            Storyboard sb = new Storyboard();

            Storyboard.SetTargetName(widthchange, col1.Name);
            Storyboard.SetTargetProperty(widthchange, new PropertyPath(ColumnDefinition.MaxWidthProperty));

            sb.Children.Add(widthchange);

            // Begins the storyboard with col1 as the scope in which the target name is resolved.
            sb.Begin(col1);

        }
        #endregion

        #region Toolbar_Panel_ButtonPanel_Border

        /// <summary>
        /// Both fit icons are reset first, so at most one shows as selected; ActualSize and Resize
        /// leave both unselected.
        /// </summary>
        private void SelectUnselectToolBarButtons(ImageView ImagesView)
        {
            imgFitToHeight.Source = imageHelper.FITTO_HEIGHT_ICON;
            imgFitToWidth.Source = imageHelper.FITTO_WIDTH_ICON;
            switch (ImagesView)
            {
                case ImageView.FitToHeight:
                    imgFitToHeight.Source = imageHelper.FITTO_HEIGHT_ICON_SELECTED;
                    break;
                case ImageView.FitToWidth:
                    imgFitToWidth.Source = imageHelper.FITTO_WIDTH_ICON_SELECTED;
                    break;
            }
        }

        /// <summary>
        /// Clears every tab button's background and icon, then gives only the selected tab the
        /// backGround brush. With None, all four stay plain.
        /// </summary>
        private void ShowHideAllButtonsBorder(DetailPanel selectedDetails)
        {

            btnLayoutsBorder.Background = Brushes.Transparent;
            btnParaStylesBorder.Background = Brushes.Transparent;
            btnFontsBorder.Background = Brushes.Transparent;
            btnCharStylesBorder.Background =  Brushes.Transparent;

            imgLayouts.Source = imageHelper.LAYOUTS_ICON;
            imgParaStyles.Source = imageHelper.PARA_STYLES_ICON;
            imgFonts.Source = imageHelper.FONTS_ICON;
            imgCharStyles.Source = imageHelper.CHARS_ICON;
            // Reapplies the list item style from resources each time a tab is shown or cleared.
            DetailsList.ItemContainerStyle = (Style)FindResource("PreviewListItemStyle");
            switch (selectedDetails)
            {
                case DetailPanel.Layouts:
                    btnLayoutsBorder.Background = (Brush)this.FindResource("backGround");
                    break;
                case DetailPanel.ParaStyles:
                    btnParaStylesBorder.Background = (Brush)this.FindResource("backGround");
                    break;
                case DetailPanel.Fonts:
                    btnFontsBorder.Background = (Brush)this.FindResource("backGround");
                    break;
                case DetailPanel.CharStyles:
                    btnCharStylesBorder.Background = (Brush)this.FindResource("backGround");
                    break;
            }
        }

        /// <summary>
        /// Pins DetailsList to the host height, but only once that height is known to be positive.
        /// </summary>
        private void ResizeDetailsPanel()
        {
            {
                if (ParentWinActualHeight > 0)
                {
                    DetailsList.MaxHeight = ParentWinActualHeight;
                    DetailsList.Height = ParentWinActualHeight;
                    DetailsList.MinHeight = ParentWinActualHeight;
                }
            }
        }

        #endregion

        #region Release Focus


        /// <summary>
        /// release Mouse to other controls
        /// </summary>
        public void ReleaseFocus()
        {
            // Gives up mouse and stylus capture so other controls in the host can receive input.
            this.ReleaseMouseCapture();
            this.ReleaseStylusCapture();
        }

        #endregion

        #region Images View

        /// <summary>
        /// Shows the images loader, when some processing is done
        /// </summary>
        public void ShowImages(bool isLoading)
        {
            // Makes the ImageLoaded element visible and centred; the isLoading argument does not
            // change what is shown.
            ImageLoaded.Visibility = System.Windows.Visibility.Visible;
            ImageLoaded.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            ImageLoaded.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
        }


        #endregion

        #region Helper Methods
        /// <summary>
        /// Updates Image size based on scaling percentage
        /// </summary>
        /// <param name="sender"></param>
        private void UpdateSizeLabelResizeImage(object sender)
        {
            {
                // Shows only the integer part of the slider value, e.g. 75.5 becomes 75%.
                string val = ((Slider)sender).Value.ToString();
                if (val.Contains('.'))
                    lblPreviewSize.Content = val.Substring(0, val.IndexOf('.')) + "%";
                else
                    lblPreviewSize.Content = val + "%";

                // Slider percent becomes the scale factor, e.g. 50 gives 0.5, so an 800-pixel-high
                // image becomes 400 pixels high with 50-pixel margins in a 500-pixel host.
                Scaling = ((Slider)sender).Value / 100;
                preview.Image.Height = preview.ActualHeight * Scaling;
                preview.Image.Width = preview.ActualWidth * Scaling;
                preview.Image.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                preview.Image.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                preview.Image.Margin = new Thickness(3, ((ParentWinActualHeight - preview.Image.Height) / 2) < 10 ? 10 : ((ParentWinActualHeight - preview.Image.Height) / 2), 3, ((ParentWinActualHeight - preview.Image.Height) / 2) < 10 ? 10 : ((ParentWinActualHeight - preview.Image.Height) / 2));
               
                // Switching to Resize makes later RenderPreview calls keep this scale instead of
                // refitting, and clears both fit-button highlights.
                this.ImageView = ImageView.Resize;
                SelectUnselectToolBarButtons(this.ImageView);
            }
        }

        #endregion
    }
}
