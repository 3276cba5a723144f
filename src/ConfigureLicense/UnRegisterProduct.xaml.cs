/*
 * Provides an embeddable control that unregisters the product. OK shows the busy indicator and
 * runs UnRegister on a pool thread. UnRegister first ensures a registry value exists for the
 * product's CLSID, then asks LicenseManager to unregister and records the outcome in
 * IsUnregistered. The outcome is sent back to the UI thread through the SynchronizationContext
 * captured in the constructor, and closing raises the bubbling UnRegisterCompleted event for the
 * host.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;
using ObbeLia;

namespace ConfigureLicense
{
    /// <summary>
    /// Interaction logic for UnRegisterProduct.xaml
    /// </summary>
    public partial class UnRegisterProduct : UserControl
    {

        #region RoutedEvents

        public static readonly RoutedEvent UnRegisterCompletedEvent = EventManager.RegisterRoutedEvent("UnRegisterCompleted",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UnRegisterProduct));

        public event RoutedEventHandler UnRegisterCompleted
        {
            add { AddHandler(UnRegisterCompletedEvent, value); }
            remove { RemoveHandler(UnRegisterCompletedEvent, value); }
        }

        private void RaiseUnRegisterCompletedEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(UnRegisterProduct.UnRegisterCompletedEvent);
            RaiseEvent(newEventArgs);
        }

        #endregion

        #region Private Constructors

        private SynchronizationContext _synchronizationContext;
        /// <summary>
        /// Public field written on the pool thread and read in UnRegisterProductCompleted after
        /// Send, which waits for the callback.
        /// </summary>
        public bool IsUnregistered;

        #region Constructor

        public UnRegisterProduct()
        {
            InitializeComponent();
            LicenseManager.SetProductType(Common.ProductType.QUARK);
            _synchronizationContext = SynchronizationContext.Current;
        }

        #endregion

        #endregion

        #region Public Properties

        public string ProductName
        {
            get { return (string)lblProductName.Content; }
            set
            {
                lblProductName.Content = value;
            }
        }

        protected SynchronizationContext SynchronizationContext
        {
            get { return _synchronizationContext; }
        }
        #endregion

        /// <summary>
        /// Runs on a pool thread. On failure it shows LicenseManager's error text in a message box
        /// from this thread, with empty text in its place when none is set.
        /// </summary>
        private void UnRegister(object state)
        {
            SetRegistryKey();
            if (LicenseManager.UnRegisterProduct() == true)
            {
                IsUnregistered = true;
            }
            else
            {
                IsUnregistered = false;
                MessageBox.Show("Fail to unregister: " + (string.IsNullOrEmpty(LicenseManager.errorString) ? "" : LicenseManager.errorString) + " please try again, If problem persist contact Alrovia support.");
            }

            SynchronizationContext.Send(UnRegisterProductCompleted, null);
            SynchronizationContext.OperationCompleted();
        }

        /// <summary>
        /// On success, OK stays disabled so unregistration cannot be started again, and the
        /// product-name label is reused to show the result. On failure, OK is enabled again for a
        /// retry.
        /// </summary>
        private void UnRegisterProductCompleted(object args)
        {
            busySymbol.Visibility = Visibility.Collapsed;
            ControlsPnl.Visibility = Visibility.Visible;

            if (args != null && args is string && !string.IsNullOrEmpty((string)args))
            {
                MessageBox.Show((string)args, "ADOVIEW");
            }

            if (IsUnregistered == true)
            {                
                btnOK.IsEnabled = false;
                lblProductName.Content = "ADOVIEW has been successfully unregistered.";
            }
            else
            {
                btnOK.IsEnabled = true;
            }
        }

        /// <summary>
        /// Writes a value under the preview subkey, named by the product CLSID, only when none
        /// exists or the existing value is an empty string, so a non-empty value is left in place.
        /// The stored value is the current local time as a formatted string.
        /// </summary>
        private void SetRegistryKey()
        {
            string subKey = "SOFTWARE\\Microsoft\\Preview";
            object baseKPathKeyValue = SystemManager.GetRegistrySubKeyValue(subKey, LicenseManager.ProductLicense.CLSID);
            if (!(baseKPathKeyValue != null) || baseKPathKeyValue is string && string.IsNullOrEmpty((string)baseKPathKeyValue))
            {
                string d = System.DateTime.Now.ToString("ddMMyyyyHHMMdd");
                ObbeLia.SystemManager.ADDRegistrySubKeyValue(subKey, LicenseManager.ProductLicense.CLSID, d);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Hides the controls while the worker runs; UnRegisterProductCompleted shows them again.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            busySymbol.Visibility = Visibility.Visible;
            ControlsPnl.Visibility = Visibility.Collapsed;
            ThreadPool.QueueUserWorkItem(UnRegister);
        }

        private void btnclose_Click(object sender, RoutedEventArgs e)
        {
            RaiseUnRegisterCompletedEvent();
        }

        #endregion

    }
}
