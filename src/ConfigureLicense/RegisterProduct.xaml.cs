/*
 * Provides an embeddable control for entering a five-part product key and registering it. Typing
 * advances focus from box to box and re-checks whether Register may be pressed. Pressing Register
 * writes LICENSED mode and the dashed key into LicenseManager, hides the controls and runs
 * Register on a pool thread. The result comes back to the UI thread through the
 * SynchronizationContext captured in the constructor, where the panels are restored and, on
 * success, the license is saved and the form replaced by a confirmation. Closing raises the
 * bubbling RegisterCompleted routed event for the host to handle.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObbeLia;

namespace ConfigureLicense
{
    /// <summary>
    /// Interaction logic for RegisterProduct.xaml
    /// </summary>
    public partial class RegisterProduct : UserControl
    {
        #region Private Constructors

        private SynchronizationContext _synchronizationContext;

        /// <summary>
        /// Set by Register on the pool thread and exposed through IsRegistered;
        /// RegisterProductCompleted reads it after Send, which waits for the callback, so it sees
        /// the new value.
        /// </summary>
        private bool isRegistered;

        #region Constructor

        public RegisterProduct()
        {
            InitializeComponent();
            LicenseManager.SetProductType(Common.ProductType.QUARK);
            kPart1.MaxLength = 5;
            kPart2.MaxLength = 5;
            kPart3.MaxLength = 5;
            kPart4.MaxLength = 5;
            kPart5.MaxLength = 5;
            _synchronizationContext = SynchronizationContext.Current;
        }

        #endregion

        #endregion

        #region RoutedEvents

        /// <summary>
        /// Bubbles, so any ancestor in the visual tree, such as the hosting window, can handle it
        /// without a direct reference to this control.
        /// </summary>
        public static readonly RoutedEvent RegisterCompletedEvent = EventManager.RegisterRoutedEvent("RegisterCompleted",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RegisterProduct));

        public event RoutedEventHandler RegisterCompleted
        {
            add { AddHandler(RegisterCompletedEvent, value); }
            remove { RemoveHandler(RegisterCompletedEvent, value); }
        }

        private void RaiseRegisterCompletedEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(RegisterProduct.RegisterCompletedEvent);
            RaiseEvent(newEventArgs);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reads and writes the label content directly; the getter casts, so non-string content
        /// would throw on read.
        /// </summary>
        public string ProductName
        {
            get { return (string)lblProductName.Content; }
            set
            {
                lblProductName.Content = value;
            }
        }

        public bool IsRegistered
        {
            get { return isRegistered; }
        }

        protected SynchronizationContext SynchronizationContext
        {
            get { return _synchronizationContext; }
        }

        #endregion

        #region Event Handlers

        private void kPart1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (kPart1.Text.Length >= kPart1.MaxLength)
            {
                Keyboard.Focus(kPart2);
            }

            EnableRegisterButton();
        }

        private void kPart2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (kPart2.Text.Length >= kPart2.MaxLength)
            {
                Keyboard.Focus(kPart3);
            }
            EnableRegisterButton();
        }

        private void kPart3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (kPart3.Text.Length >= kPart3.MaxLength)
            {
                Keyboard.Focus(kPart4);
            }

            EnableRegisterButton();
        }

        private void kPart4_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (kPart4.Text.Length >= kPart4.MaxLength)
            {
                Keyboard.Focus(kPart5);
            }

            EnableRegisterButton();
        }

        private void kPart5_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (kPart5.Text.Length >= kPart5.MaxLength)
            {
                Keyboard.Focus(btnRegister);
            }

            EnableRegisterButton();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Hides the controls and disables the key panel before the worker starts, so the key
        /// cannot change while registration uses the value set by SetLicenseDetails.
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            busySymbol.Visibility = Visibility.Visible;
            ControlsPnl.Visibility = Visibility.Collapsed;
            KeyPanel.IsEnabled = false;
            SetLicenseDetails();
            ThreadPool.QueueUserWorkItem(Register);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on a pool thread. On failure it returns the mode to TRIAL and shows its message box
        /// from this thread, with no owner window. It sends null to the completion callback, so the
        /// message branch there does not run for this path.
        /// </summary>
        public void Register(object state)
        {
            isRegistered = LicenseManager.RegisterProduct();

            if (!isRegistered)
            {
                LicenseManager.SetLicenseMode(LicenseMode.TRIAL);
                MessageBox.Show("Fail to register please try again, If problem persist contact Alrovia support.");
            }

            SynchronizationContext.Send(RegisterProductCompleted, null);
            SynchronizationContext.OperationCompleted();
        }

        /// <summary>
        /// On success it swaps the entry panel for the confirmation label, disables Register and
        /// saves the license. On failure it only restores the controls so the user can edit the key
        /// and try again.
        /// </summary>
        private void RegisterProductCompleted(object args)
        {
            busySymbol.Visibility = Visibility.Collapsed;
            ControlsPnl.Visibility = Visibility.Visible;
            KeyPanel.IsEnabled = true;

            if (args != null && args is string && !string.IsNullOrEmpty((string)args))
            {
                MessageBox.Show((string)args, "ADOVIEW");
            }

            if (IsRegistered)
            {
                registeredLabel.Content = "ADOVIEW has been successfully registered.";
                registerPanel.Visibility = Visibility.Collapsed;
                btnRegister.IsEnabled = false;
                registeredLabel.Visibility = Visibility.Visible;
                LicenseManager.SaveLicense();
            }
        }

        /// <summary>
        /// Always marks the license LICENSED and joins the parts with dashes, so five five-letter
        /// parts give a 29-character key; Register reverts the mode to TRIAL if registration fails.
        /// </summary>
        private void SetLicenseDetails()
        {
            LicenseManager.SetLicenseMode(LicenseMode.LICENSED);
            string keycComb = "";
            keycComb = keycComb + kPart1.Text + "-";
            keycComb = keycComb + kPart2.Text + "-";
            keycComb = keycComb + kPart3.Text + "-";
            keycComb = keycComb + kPart4.Text + "-";
            keycComb = keycComb + kPart5.Text;
            LicenseManager.SetLicenseKEY(keycComb);
        }

        /// <summary>
        /// Register is enabled only when every part is non-empty and has exactly five characters.
        /// </summary>
        private void EnableRegisterButton()
        {
            if (!string.IsNullOrEmpty(kPart1.Text) && !string.IsNullOrEmpty(kPart2.Text) && !string.IsNullOrEmpty(kPart3.Text) && !string.IsNullOrEmpty(kPart4.Text) && !string.IsNullOrEmpty(kPart5.Text) & (kPart1.Text.Length == 5 & kPart2.Text.Length == 5 & kPart3.Text.Length == 5 & kPart4.Text.Length == 5 & kPart5.Text.Length == 5))
            {
                btnRegister.IsEnabled = true;
            }
            else
            {
                btnRegister.IsEnabled = false;
            }
        }

        private void btnclose_Click(object sender, RoutedEventArgs e)
        {
            RaiseRegisterCompletedEvent();
        }

        #endregion
    }
}
