/*
 * Sets each payment method's integer value explicitly, with Undefined at -1, outside the 0 to 5
 * range.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using Szamlazo.DBEngine;

namespace Szamlazo
{
    public enum Paymethod
    {
        Transfer = 0, Cash = 1, CashOnDelivery = 2, PostalPaymentOrder = 3, Bankcard = 4, SZEPcard = 5, Undefined = -1
    }
}
