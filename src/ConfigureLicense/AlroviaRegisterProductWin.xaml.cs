/*
 * Drives a license dialog window that lets the user either enter a five-part product key or
 * continue on the trial. The constructor fixes the product type, caps each key box at five
 * characters and calls UpdatePage. UpdatePage reads the stored license mode to pick the radio
 * button and show the remaining-days image, or closes the window at once when the product is
 * already licensed. Typing fills the boxes in order, moving focus forward and re-checking whether
 * Continue may be enabled. Continue first writes the mode and key into LicenseManager through
 * SetLicenseDetails. It then either runs registration on a thread-pool thread and marshals the
 * result back through the captured SynchronizationContext, or saves the trial license and closes.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ObbeLia;

namespace ConfigureLicense
{
    /// <summary>
    /// Interaction logic for AlroviaRegisterProductWin.xaml
    /// </summary>
    public partial class AlroviaRegisterProductWin : Window
    {
        /// <summary>
        /// Captured in the constructor on the thread that creates the window; Register runs on a
        /// pool thread and uses it to run RegisterProductCompleted back on that thread, where
        /// touching controls is allowed.
        /// </summary>
        private SynchronizationContext _synchronizationContext;
        /// <summary>
        /// Written by Register on the worker thread and read by RegisterProductCompleted; because
        /// Send blocks until the callback returns, the write happens before that read.
        /// </summary>
        private bool isRegistered = false;

        #region Public Properties

        protected SynchronizationContext SynchronizationContext
        {
            get { return _synchronizationContext; }
        }

        #endregion

        #region Constructor

        public AlroviaRegisterProductWin()
        {
            InitializeComponent();

            // Called ahead of UpdatePage, which reads LicenseManager state, so keep this order if
            // the constructor steps are rearranged.
            LicenseManager.SetProductType(Common.ProductType.QUARK);

            // Each key part is five characters; the TextChanged handlers compare against MaxLength
            // to move focus and EnableRegisterButton tests for length 5, so these values and that
            // test must change together.
            textBox1.MaxLength = 5;
            textBox2.MaxLength = 5;
            textBox3.MaxLength = 5;
            textBox4.MaxLength = 5;
            textBox5.MaxLength = 5;
            // Register is the default choice; UpdatePage may switch to trial, and the default
            // branch of GetTrialDaysLeftImage may force it back to register.
            rdRegister.IsChecked = true;

            lblBanner.Content = "ADOVIEW \n(Preview Handler for Quark document.)";
            lblTrialExpired.Content = "ADOVIEW Trial Expired. Please buy a Licence to continue the use.";
            _synchronizationContext = SynchronizationContext.Current;
            UpdatePage();
        }

        /// <summary>
        /// Sets up the window from the stored license mode. In TRIAL mode it selects the trial
        /// option, shows the days-left image and disables Continue when no days remain. In LICENSED
        /// mode it tells the user and closes the window, so construction can end with the window
        /// already closed.
        /// </summary>
        private void UpdatePage()
        {
            if (LicenseManager.ProductLicense.mode == LicenseMode.TRIAL)
            {
                if (LicenseManager.ProductLicense.mode == LicenseMode.LICENSED && !string.IsNullOrEmpty(LicenseManager.ProductLicense.Key) && LicenseManager.ProductLicense.Key.Length == 29)
                {
                    string[] arrLicenseKey = LicenseManager.ProductLicense.Key.Split('-');
                    textBox1.Text = arrLicenseKey[0];
                    textBox1.Text = arrLicenseKey[1];
                    textBox1.Text = arrLicenseKey[2];
                    textBox1.Text = arrLicenseKey[3];
                    textBox1.Text = arrLicenseKey[4];
                    rdRegister.IsChecked = true;
                }
                else
                {
                    rdTrial.IsChecked = true;
                    IMGDayLeft.Source = GetTrialDaysLeftImage(LicenseManager.TrialDaysLeft);

                    // Zero days means the trial cannot continue; by this point
                    // GetTrialDaysLeftImage has already hidden the trial option and selected
                    // register.
                    if (LicenseManager.TrialDaysLeft == 0)
                    {
                        btnContinue.IsEnabled = false;
                    }
                }
            }

            if (LicenseManager.ProductLicense.mode == LicenseMode.LICENSED)
            {
                MessageBox.Show(this, "ADOVIEW for Quark document is already registered.", "ADOVIEW");
                Close();
            }
        }

        /// <summary>
        /// Maps 1 to 7 remaining days to matching images. Any other value, such as 0, a negative
        /// count or 8, takes the default branch, which also changes the window: it hides the trial
        /// radio, shows the expired label and selects register. For example, 3 returns
        /// THREE_DAY_LEFT with no side effects, while 0 returns ZERO_DAY_LEFT and switches the
        /// window to register-only.
        /// </summary>
        private ImageSource GetTrialDaysLeftImage(int dayLeft)
        {
            LicenseManager lm = new LicenseManager();
            ImageSource imgs = null;
            switch (dayLeft)
            {
                case 1:
                    imgs = lm.ONE_DAY_LEFT;
                    break;
                case 2:
                    imgs = lm.TWO_DAY_LEFT;
                    break;
                case 3:
                    imgs = lm.THREE_DAY_LEFT;
                    break;
                case 4:
                    imgs = lm.FOUR_DAY_LEFT;
                    break;
                case 5:
                    imgs = lm.FIVE_DAY_LEFT;
                    break;
                case 6:
                    imgs = lm.SIX_DAY_LEFT;
                    break;
                case 7:
                    imgs = lm.SEVEN_DAY_LEFT;
                    break;
                default:
                    imgs = lm.ZERO_DAY_LEFT;
                    rdTrial.Visibility = Visibility.Collapsed;
                    lblTrialExpired.Visibility = Visibility.Visible;
                    rdRegister.IsChecked = true;
                    break;
            }
            return imgs;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Once a part reaches five characters, focus moves to the next box so the key can be typed
        /// without tabbing; every change re-evaluates the Continue button.
        /// </summary>
        private void textBox1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBox1.Text.Length >= textBox1.MaxLength)
            {
                Keyboard.Focus(textBox2);
            }

            EnableRegisterButton();
        }

        private void textBox2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBox2.Text.Length >= textBox2.MaxLength)
            {
                Keyboard.Focus(textBox3);
            }
            EnableRegisterButton();
        }

        private void textBox3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBox3.Text.Length >= textBox3.MaxLength)
            {
                Keyboard.Focus(textBox4);
            }

            EnableRegisterButton();
        }

        private void textBox4_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (textBox4.Text.Length >= textBox4.MaxLength)
            {
                Keyboard.Focus(textBox5);
            }

            EnableRegisterButton();
        }

        /// <summary>
        /// The last part sends focus to Continue instead of another box; the button state is
        /// updated first so Continue is already enabled when it receives focus.
        /// </summary>
        private void textBox5_TextChanged(object sender, TextChangedEventArgs e)
        {
            EnableRegisterButton();

            if (textBox5.Text.Length >= textBox5.MaxLength)
            {
                Keyboard.Focus(btnContinue);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Swaps the button for the busy indicator, then stores mode and key before branching,
        /// since registration works from what LicenseManager now holds. With register selected, the
        /// network work runs on a pool thread so the window stays responsive. With trial selected,
        /// the trial license is saved and the window closes only while days remain.
        /// </summary>
        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            busySymbol.Visibility = Visibility.Visible;
            btnContinue.Visibility = Visibility.Collapsed;
            SetLicenseDetails();
            if (rdRegister.IsChecked == true)
            {
                ThreadPool.QueueUserWorkItem(Register);
            }
            else
            {
                if (LicenseManager.TrialDaysLeft > 0)
                {
                    LicenseManager.SaveLicense();
                    Close();
                }
                else
                {
                    MessageBox.Show(this, "ADOVIEW Trial Expired. Please buy a Licence to continue the use.", "ADOVIEW");
                    return;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread. It checks the network first, then asks LicenseManager to register
        /// the key set by SetLicenseDetails, and picks one of three messages: no network, invalid
        /// key or success. It touches no controls itself; Send runs RegisterProductCompleted on the
        /// captured UI context and waits for it to finish.
        /// </summary>
        private void Register(object state)
        {
            isRegistered = false;
            string result = string.Empty;

            if (SystemManager.ISNetworkAvailable())
            {
                isRegistered = LicenseManager.RegisterProduct();

                if (!isRegistered)
                {
                    result = "Invalid Licence Key.";
                }
                else
                {
                    result = "ADOVIEW has been successfully registered.";
                }
            }
            else
            {
                result = "ADOVIEW has failed to connect with its License server. Please make sure you are connected with Internet.";
            }

            SynchronizationContext.Send(RegisterProductCompleted, result);
            SynchronizationContext.OperationCompleted();
        }

        /// <summary>
        /// Runs on the UI thread after Register. It restores the Continue button and shows the
        /// message. It keeps the window open only when registration failed and register is
        /// selected, so the user can correct the key; on success, or when trial is selected, it
        /// saves the license and closes.
        /// </summary>
        private void RegisterProductCompleted(object args)
        {
            busySymbol.Visibility = Visibility.Collapsed;
            btnContinue.Visibility = Visibility.Visible;

            if (args != null && args is string && !string.IsNullOrEmpty((string)args))
            {
                MessageBox.Show(this, (string)args, "ADOVIEW");
            }

            if (isRegistered == false)
            {
                if (rdTrial.IsChecked != true)
                {
                    return;
                }
            }

            LicenseManager.SaveLicense();
            Close();
        }

        /// <summary>
        /// Pushes the user's choice into LicenseManager. For register it sets LICENSED and joins
        /// the five parts with dashes: ABCDE, FGHIJ, KLMNO, PQRST and UVWXY become
        /// ABCDE-FGHIJ-KLMNO-PQRST-UVWXY, 29 characters, the length UpdatePage checks for. For
        /// trial it sets EXPIRED when no days remain and TRIAL otherwise.
        /// </summary>
        private void SetLicenseDetails()
        {
            if (rdRegister.IsChecked == true)
            {
                LicenseManager.SetLicenseMode(LicenseMode.LICENSED);
                string keycComb = "";
                keycComb = keycComb + textBox1.Text + "-";
                keycComb = keycComb + textBox2.Text + "-";
                keycComb = keycComb + textBox3.Text + "-";
                keycComb = keycComb + textBox4.Text + "-";
                keycComb = keycComb + textBox5.Text;
                LicenseManager.SetLicenseKEY(keycComb);
            }

            if (rdTrial.IsChecked == true)
            {
                if (LicenseManager.TrialDaysLeft == 0)
                {
                    LicenseManager.SetLicenseMode(LicenseMode.EXPIRED);
                }
                else
                {
                    LicenseManager.SetLicenseMode(LicenseMode.TRIAL);
                }
            }
        }

        private void btnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }

        /// <summary>
        /// Re-enables the key boxes and recomputes Continue from their contents, so switching back
        /// from trial does not leave Continue enabled with an incomplete key.
        /// </summary>
        private void rdRegister_Checked(object sender, RoutedEventArgs e)
        {
            EnableDisableText(true);
            EnableRegisterButton();
        }

        /// <summary>
        /// Enables Continue only when all five parts are non-empty and exactly five characters
        /// each. A box with four characters, or an empty box, keeps it disabled.
        /// </summary>
        private void EnableRegisterButton()
        {
            if (!string.IsNullOrEmpty(textBox1.Text) && !string.IsNullOrEmpty(textBox2.Text) && !string.IsNullOrEmpty(textBox3.Text) && !string.IsNullOrEmpty(textBox4.Text) && !string.IsNullOrEmpty(textBox5.Text) & (textBox1.Text.Length == 5 & textBox2.Text.Length == 5 & textBox3.Text.Length == 5 & textBox4.Text.Length == 5 & textBox5.Text.Length == 5))
            {
                btnContinue.IsEnabled = true;
            }
            else
            {
                btnContinue.IsEnabled = false;
            }
        }

        /// <summary>
        /// Disables key entry; Continue is enabled here only for TRIAL or LICENSED modes, and in
        /// any other mode it keeps whatever state it had.
        /// </summary>
        private void rdTrial_Checked(object sender, RoutedEventArgs e)
        {
            EnableDisableText(false);
            if (LicenseManager.ProductLicense.mode == LicenseMode.TRIAL || LicenseManager.ProductLicense.mode == LicenseMode.LICENSED)
            {
                btnContinue.IsEnabled = true;
            }
        }

        private void EnableDisableText(bool enable)
        {
            textBox1.IsEnabled = enable;
            textBox2.IsEnabled = enable;
            textBox3.IsEnabled = enable;
            textBox4.IsEnabled = enable;
            textBox5.IsEnabled = enable;
        }


        #endregion
    }
}
