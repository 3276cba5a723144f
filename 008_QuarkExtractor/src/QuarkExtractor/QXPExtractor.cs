using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace QXPExtractor
{
    public class QuarkFileExtract : IDisposable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public QuarkFileExtract()
        {
        }

        private void cleanUp()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
               cleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
