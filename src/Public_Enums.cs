/*
 * Declares the shared enums for document kinds, bank-detail settings, item styles, filters,
 * statuses, phone item kinds, comment kinds, PenztariBizonylatTipus and serial state. Most of them
 * rely on implicit numbering that starts at zero.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Szamlazo
{
    public enum DocumentType
    {
        /// <summary>
        /// Unspecified comes first, so it has the value 0 and is the default of an unset
        /// DocumentType.
        /// </summary>
        Unspecified, Invoice, DeliveryNote, PriceOffer, Proforma, ReceiveDoc
    }

    public enum DocumentBankAccountSettings
    {
        Never, Always, OnTransfer
    }

    public enum DocumentBankSettings
    {
        None, Name, SWIFT, NameAndSWIFT
    }

    public enum InvoiceItemStyles
    {
        ComplexWithoutDiscount, ComplexWithDiscount, Simple
    }

    public enum FilterMode
    {
        PartnerFilter, ProductFilter
    }

    public enum DocumentTransactionType
    {
        Static, Outgoing, Incoming
    }

    public enum PayStatus
    {
        Pending, Paid, Other
    }

    public enum OfferStatus
    {
        InProgress, Accepted, Denied
    }

    /// <summary>
    /// Has the same members and values as OfferStatus but is a separate type, so converting between
    /// the two needs an explicit cast.
    /// </summary>
    public enum ProFormaStatus
    {
        InProgress, Accepted, Denied
    }

    public enum PhoneItemType
    {
        /// <summary>
        /// Numbering starts at 1, so default(PhoneItemType), which is 0, matches neither member.
        /// </summary>
        InvoiceBound = 1, PhoneBound = 2
    }

    public enum CommentType
    {
        DocumentComment, ProductComment
    }

    public enum PenztariBizonylatTipus
    {
        Beveteli, Kiadasi, PenztarkoziAtadas
    }

    // Serial states
    public enum SerialStatus
    {
        Valid = 0, ExpireSoon = 1, Expired = 2
    }
}
