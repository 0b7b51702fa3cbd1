using System;

namespace JalveVel.Core
{
    /// <summary>
    /// Thrown by a report task that needs premium data the licence does not allow; the Excel
    /// Templates page answers it with the subscription-required dialog.
    /// </summary>
    public class PremiumDataLicenseException : Exception
    {
        public PremiumDataLicenseException()
            : base("This report needs a premium data subscription.")
        {
        }

        public PremiumDataLicenseException(string message)
            : base(message)
        {
        }
    }
}
