namespace Szamlazo
{
    /// <summary>
    /// The document a product movement comes from, kept as an int in the product history grid.
    /// </summary>
    public enum ProductQuantityType
    {
        INVOICE, DELIVERYNOTE, RECEIVEDOC
    }

    /// <summary>
    /// Values of a document's currencyType column: 1 marks a foreign currency document without VAT
    /// (the printers test currencyType == "1").
    /// </summary>
    public enum CurrencyType
    {
        FOREIGN_FC = 1
    }

    public static class ProductManager
    {
        /// <summary>
        /// Values of productstocktype: NONE keeps no stock, LEAVING takes the item out of stock
        /// (the sample documents of optionsForm.SampleDocuments.cs write 0 and 2).
        /// </summary>
        public enum StockMode
        {
            NONE = 0,
            LEAVING = 2
        }
    }
}
