/*
 * Maps a ProductType chosen at construction to one product's identifiers: its CLSID, product code,
 * numeric ID, description, name and license file name. Each property switches on the stored type
 * and reads the matching constant from IndesignPreview, QuarkPreview, QuarkFileSearchIndexing or
 * Constant. The type cannot change after construction, so every property of one instance answers
 * for the same product. A type with no case in a property yields an empty string or 0 instead of
 * an error.
 */
using System;

namespace Common
{
    /// <summary>
    /// Constants read by Product when its type is INDESIGN. They are internal, so only code in this
    /// assembly can reach them.
    /// </summary>
    internal class IndesignPreview
    {
        #region Product Constants
        internal const string IndesignPreviewCLSID = "5526581e-06f9-44b5-97b8-02d978331b14";
        internal const string IndesignPreviewProductCode = "IPH WIN";
        internal const string IndesignPreviewProductDesc = "InDesign Preview Handler for Windows.";
        internal const int IndesignPreviewProductID = 53;
        internal const string IndesignLicFile = "Indesign.Data";
        #endregion

    }

    /// <summary>
    /// Constants read by Product when its type is QUARK.
    /// </summary>
    internal class QuarkPreview
    {
        #region Product Constants
        internal const string QuarkPreviewCLSID = "a2d524dd-a4eb-46f7-8726-643a9c833a52";
        internal const string QuarkPreviewProductCode = "QPH WIN";
        internal const string QuarkPreviewProductDesc = "Quark Preview Handler for Windows";
        internal const int QuarkPreviewProductID = 73;
        internal const string QuarkLicFile = "Quark.Data";

        #endregion
    }
    /// <summary>
    /// Members take implicit values in order from 0, so INDESIGN is 0 and PreviewService is 3.
    /// Inserting a member in the middle changes the numbers of those after it wherever they are
    /// stored as integers.
    /// </summary>
    public enum ProductType
    {
        INDESIGN,
        QUARK,
        /// <summary>
        /// No property has a case for INVALID, so a Product of this type reports empty strings and
        /// an ID of 0.
        /// </summary>
        INVALID,
        PreviewService,
    }

    public class Product
    {
        /// <summary>
        /// Set only by the public constructor and never changed afterwards.
        /// </summary>
        private ProductType productType;

        /// <summary>
        /// Private, so a Product cannot be created without choosing a type.
        /// </summary>
        private Product() { }

        /// <summary>
        /// Constructor for initialize a Product Type
        /// </summary>
        /// <param name="productType">Type of the Product INDESIGN or Quark </param>
        public Product(ProductType productType)
        {
            this.productType = productType;
        }

        /// <summary>
        /// This Property returns the CLSID of 
        /// the Product passed through the Constructor
        /// </summary>
        public string CLSID
        {
            get
            {
                // Starts empty, so a type without a case, here INVALID, returns an empty string
                // rather than null.
                string CLSID = "";
                switch (productType)
                {
                    case ProductType.INDESIGN:
                        {
                            CLSID = IndesignPreview.IndesignPreviewCLSID;
                            break;
                        }
                    case ProductType.QUARK:
                        {
                            CLSID = QuarkPreview.QuarkPreviewCLSID;
                            break;
                        }
                    case ProductType.PreviewService:
                        {
                            // PreviewService values come from QuarkFileSearchIndexing rather than
                            // from the two product classes above.
                            CLSID = QuarkFileSearchIndexing.QuarkFileSearchCLSID;
                            break;
                        }
                }
                return CLSID;
            }
        }

        /// <summary>
        /// This Property returns the Product Code of 
        /// the Product passed through the Constructor
        /// </summary>
        public string PRODUCTCODE
        {
            get
            {
                string productCode = "";
                switch (productType)
                {
                    case ProductType.INDESIGN:
                        {
                            productCode = IndesignPreview.IndesignPreviewProductCode;
                            break;
                        }
                    case ProductType.QUARK:
                        {
                            productCode = QuarkPreview.QuarkPreviewProductCode;
                            break;
                        }
                    case ProductType.PreviewService:
                        {
                            productCode = QuarkFileSearchIndexing.QuarkFileSearchProductCode;
                            break;
                        }
                }
                return productCode;
            }
        }

        /// <summary>
        /// This Property returns the Product ID of 
        /// the Product passed through the Constructor
        /// </summary>
        public int PRODUCTID
        {
            get
            {
                // INVALID falls through to this 0, while the known types map to 53, 73 or the
                // PreviewService ID.
                int productId = 0;
                switch (productType)
                {
                    case ProductType.INDESIGN:
                        {
                            productId = IndesignPreview.IndesignPreviewProductID;
                            break;
                        }
                    case ProductType.QUARK:
                        {
                            productId = QuarkPreview.QuarkPreviewProductID;
                            break;
                        }
                    case ProductType.PreviewService:
                        {
                            productId = QuarkFileSearchIndexing.QuarkFileSearchProductID;
                            break;
                        }
                }
                return productId;
            }
        }

        /// <summary>
        /// This Property returns the Product Description of 
        /// the Product passed through the Constructor
        /// </summary>
        public string PRODUCTDESC
        {
            get
            {
                string productDesc = "";
                switch (productType)
                {
                    case ProductType.INDESIGN:
                        {
                            productDesc = IndesignPreview.IndesignPreviewProductDesc;
                            break;
                        }
                    case ProductType.QUARK:
                        {
                            productDesc = QuarkPreview.QuarkPreviewProductDesc;
                            break;
                        }
                    case ProductType.PreviewService:
                        {
                            productDesc = QuarkFileSearchIndexing.QuarkFileSearchProductDesc;
                            break;
                        }
                }
                return productDesc;
            }
        }

        /// <summary>
        /// This Property returns the Product Name of 
        /// the Product passed through the Constructor
        /// </summary>
        public string PRODUCTNAME
        {
            get
            {
                string productName = "";
                switch (productType)
                {
                    // There is no INDESIGN case here, so for INDESIGN as well as INVALID this
                    // property returns an empty string.
                    case ProductType.QUARK:
                        {
                            // The QUARK name is the shared Constant.PRODUCTNAME, the same value
                            // the UI strings use.
                            productName = Constant.PRODUCTNAME;
                            break;
                        }
                    case ProductType.PreviewService:
                        {
                            productName = QuarkFileSearchIndexing.PRODUCTNAME;
                            break;
                        }
                }
                return productName;
            }
        }

        /// <summary>
        /// This Property returns the Product License File of 
        /// the Product passed through the Constructor
        /// </summary>
        public string LICFILE
        {
            get
            {
                string licFile = "";
                // Only INDESIGN and QUARK have license file names here; PreviewService and INVALID
                // both get an empty string.
                switch (productType)
                {
                    case ProductType.INDESIGN:
                        {
                            licFile = IndesignPreview.IndesignLicFile;
                            break;
                        }
                    case ProductType.QUARK:
                        {
                            licFile = QuarkPreview.QuarkLicFile;
                            break;
                        }
                }
                return licFile;
            }
        }
    }
}
