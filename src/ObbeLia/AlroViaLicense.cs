namespace ObbeLia
{
    using Common;
    using System;
    using System.Globalization;

    /// <summary>
    /// The licence of one product: its mode, key and installation date
    /// </summary>
    public class AlroViaLicense
    {
        #region Constants
        /// <summary>
        /// Length of the trial in days, counted from InstallationDate.
        /// </summary>
        private const double TRIALPERIOD = 7.0;
        private const string INSTALLDATEPATH = @"SOFTWARE\Microsoft\Preview";
        #endregion

        internal ProductType productType;
        public LicenseMode mode = LicenseMode.TRIAL;

        /// <summary>
        /// A new licence is a trial that starts at the install date the installer recorded, else today
        /// </summary>
        /// <param name="productType">Type of the Product</param>
        public AlroViaLicense(ProductType productType)
        {
            this.productType = productType;
            InstallationDate = DateTime.Today;

            // The value is looked up under LocalMachine first and then CurrentUser. Only a string
            // in exactly Constant.Format replaces today's date; any other value keeps today.
            object value = SystemManager.GetRegistrySubKeyValue(INSTALLDATEPATH, CLSID);
            DateTime installed;
            if (value is string && DateTime.TryParseExact((string)value, Constant.Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out installed))
            {
                InstallationDate = installed;
            }
        }

        public string Key { get; set; }

        public DateTime InstallationDate { get; internal set; }

        public string CLSID
        {
            // Each access builds a new Product from productType, so the value always follows the
            // current productType.
            get { return new Product(productType).CLSID; }
        }

        public string ProductCode
        {
            get { return new Product(productType).PRODUCTCODE; }
        }

        public int ProductID
        {
            get { return new Product(productType).PRODUCTID; }
        }

        /// <summary>
        /// A licensed product is valid, a trial until its seven days are over
        /// </summary>
        /// <returns>true when the licence may be used</returns>
        public bool ISValid()
        {
            switch (mode)
            {
                case LicenseMode.LICENSED:
                    return true;
                case LicenseMode.TRIAL:
                    // With an install date at midnight on day 0, the trial is valid until midnight
                    // at the start of day 7.
                    return DateTime.Now < InstallationDate.AddDays(TRIALPERIOD);
                default:
                    // EXPIRED, and any mode added later, counts as not valid.
                    return false;
            }
        }
    }
}
