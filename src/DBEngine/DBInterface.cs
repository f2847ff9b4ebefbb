/*
 * Declares the data-access contract behind DB.Interface, grouped by entity: licences, settings,
 * users, partners, products, taxes, units, currencies, NAV data, documents, factory numbers,
 * stock, penztar registers with their documents and closings, and phones. Most reads fill a
 * DataSet, DataTable, list or dictionary that the caller creates and passes in, and they return a
 * bool. Most writes hand a DataSet back and return an int. Invoices, receive documents, offers,
 * delivery notes and pro formas each follow one pattern: list by year, list the years, test a
 * year, read by id, write with a number and a new flag, delete, and fetch the last number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Szamlazo.DBEngine
{
    public interface DBInterface
    {

        // Connection
        bool connectionTest();

        // Licences
        bool loadLicenses();
        bool setLicense(string machine, string serial);

        // Global Settings
        bool checkGlobalSettings();
        /// <summary>
        /// The settings check, load and save calls take no arguments, so the values they move are
        /// held outside this interface.
        /// </summary>
        bool loadGlobalSettings();
        bool saveGlobalSettings();

        // User related functions
        bool readUsers(DataSet usersDataSet);
        int writeUsers(DataSet usersDataSet);

        // Reset password for guest user
        int resetPassword();

        // Partners
        bool readPartners(DataSet partnersDataSet);
        int writePartners(DataSet partnersDataSet);

        /// <summary>
        /// Takes a whole Partner struct, unlike writePartners, which works from a DataSet.
        /// </summary>
        int savePartner(Partner partner);

        // Products
        bool readProducts(DataSet productsDataSet);
        int writeProducts(DataSet productsDataSet);

        /// <summary>
        /// The caller supplies both the product ids to look up and the dictionary to fill with
        /// double quantities.
        /// </summary>
        bool readProductStockSize(Dictionary<int, double> quantities, int[] productids);

        /// <summary>
        /// Product data arrives as separate arguments with unit and tax as ints, whereas Product
        /// holds unit as a string and tax as a double.
        /// </summary>
        int saveProduct(string code, string name, string importnum, int unit, double price, int tax, int types, int stockType, int factorynums);

        /// <summary>
        /// Hands back a Product struct through an out parameter instead of filling a DataSet.
        /// </summary>
        bool readProduct(int id, bool purchase, out Product product);

        /// <summary>
        /// These per-product history readers each fill a single DataTable rather than a DataSet.
        /// </summary>
        bool readProductInvoiceItems(DataTable productInvoiceItems, int productid);

        bool readProductDeliveryNoteItems(DataTable productDeliveryNoteItems, int productid);

        bool readProductReceiveDocItems(DataTable productReceiveDocItems, int productid);

        // Taxes
        bool readTaxes(DataSet taxDataSet);
        int writeTaxes(DataSet taxDataSet);
        bool readProductsPerTaxes(DataSet productsPerTaxDataSet);

        // Units
        bool readUnits(DataSet unitDataSet);
        int writeUnits(DataSet unitDataSet);
        bool readProductsPerUnits(DataSet productsPerUnitDataSet);

        // Currencies
        bool readCurrencies(DataSet currencyDataSet);
        int writeCurrencies(DataSet currencyDataSet);
        /// <summary>
        /// Returns the rate and an upToDate flag through two out parameters, separately from the
        /// bool result.
        /// </summary>
        bool getExchangeRate(string iso, out double value, out bool upToDate);
        bool updateCurrency(string iso, double value);


        // NAV
        bool readNavdata(DataSet navDataSet);
        int writeNavdata(DataSet navDataSet);

        // Invoices
        bool readInvoices(DataSet invoicesDataSet, string year);
        /// <summary>
        /// Years come back as strings to match the string year that readInvoices takes, while
        /// yearHasInvoice takes an int.
        /// </summary>
        bool getYears(List<string> years);
        bool yearHasInvoice(int year);
        bool readInvoice(DataSet invoiceDataSet, int id);
        int writeInvoice(DataSet itemsDataSet, string invoicenum, bool newInvoice);
        bool deleteInvoice(int id);
        bool setInvoicePayStatus(int id, PayStatus status);
        bool getLastInvoiceNum(out string invoicenum);
        /// <summary>
        /// Among the document groups, only invoices declare a check for an existing number.
        /// </summary>
        bool invoiceNumExists(string invoicenum);

        // Invoice item
        bool readItems(DataSet itemsDataSet, int invoiceid);
        int writeItems(DataSet itemsDataSet);
        /// <summary>
        /// Fills the caller's list with ints for the given productid. Each document group declares
        /// a method of this shape.
        /// </summary>
        bool readItemsByProduct(List<int> invoiceids, int productid);

        // Backup
        bool readAllData(DataSet backupDataSet, Dictionary<string, int> identities);
        /// <summary>
        /// The version comes back as a string, while upgradeDB takes its target version as an int.
        /// </summary>
        string getDBVersion();
        bool upgradeDB(int toVersion);

        // Factory numbers
        bool readFactoryNums(DataSet factoryNumDataSet, int[] productids);
        int writeFactoryNums(DataSet factoryNumDataSet);

        // Insert a list of factory number into the database with the productid link, need to created the list before this method
        int insertFactoryNums(List<KeyValuePair<int, string>> facNums);

        /// <summary>
        /// Removes entries by productid alone, whereas insertFactoryNums takes explicit pairs of an
        /// int and a string.
        /// </summary>
        bool deleteFactoryNums(int productid);

        // ReceiveDocs
        bool readReceiveDocs(DataSet receiveDocsDataSer, string year);
        bool getReceiveDocYears(List<string> years);
        bool yearHasReceiveDoc(int year);
        bool readReceiveDoc(DataSet receiveDocDataSet, int id);
        int writeReceiveDoc(DataSet receiveDocDataSet, string receiveDocNum, bool newReceiveDoc);
        bool deleteReceiveDoc(int id);
        bool getLastReceiveDocNum(out string receiveDocNum);

        // ReceiveDoc item
        bool readReceiveItems(DataSet receiveItemsDataSet, int receivedocid);
        int writeReceiveItems(DataSet receiveItemsDataSet);
        bool readReceiveItemsByProduct(List<int> receiveids, int productid);

        // Update the stock
        bool increaseStock(Dictionary<int, double> products);
        /// <summary>
        /// Uses the same dictionary shape as increaseStock: an int key mapped to a double amount.
        /// </summary>
        bool decreaseStock(Dictionary<int, double> products);
        // Update purchase prices
        bool updatePurchasePrices(Dictionary<int, double> prices);

        // Offers
        bool readOffers(DataSet offerDataSet, string year);
        bool getOfferYears(List<string> years);
        bool yearHasPriceOffer(int year);
        bool readOffer(DataSet offerDataSet, int id);
        int writeOffer(DataSet offerDataSet, string priceOfferNum, bool newOffer);
        bool setOfferStatus(int id, OfferStatus status);
        bool deleteOffer(int id);
        bool getLastPriceOfferNum(out string priceOfferNum);

        // Offer items
        bool readOfferItems(DataSet offerItemDataSet, int offerId);
        int writeOfferItems(DataSet offerDataSet);
        bool readOfferItemsByProduct(List<int> offerids, int productid);


        // Deliveries
        bool readDeliveryNotes(DataSet deliveryDataSet, string year);
        bool getDeliveryYears(List<string> years);
        bool yearHasDeliveryNote(int year);
        bool readDeliveryNote(DataSet deliveryDataSet, int deliverynoteid);
        int writeDeliveryNote(DataSet deliveryDataSet, string deliveryNoteNum, bool newDelivery);
        bool deleteDeliveryNote(int id);
        bool getLastDeliveryNum(out string deliveryNum);
        /// <summary>
        /// Links a delivery note and an invoice through their number strings, not through their
        /// ids.
        /// </summary>
        bool setInvoiceNum(string deliverynum, string invoicenum);
        int checkForInvoiceNum(string deliverynum);
        /// <summary>
        /// Takes any DocumentType together with an id, even though it is declared among the
        /// delivery members.
        /// </summary>
        bool isDocumentLocked(DocumentType type, int id);
        // Delivery item
        bool readDeliveryItems(DataSet deliveryItemDataSet, int deliverynoteid);
        int writeDeliveryItems(DataSet deliveryItemDataSet);
        bool readDeliveryItemsByProduct(List<int> deliveryids, int productid);

        // ProFormas
        bool readProFormas(DataSet proFormaDataSet, string year);
        bool getProFormaYears(List<string> years);
        bool yearHasProForma(int year);
        bool readProForma(DataSet proFormaDataSet, int proformaid);
        int writeProForma(DataSet proFormaDataSet, string proFormaNum, bool newProForma);
        bool setProFormaStatus(int id, ProFormaStatus status);
        bool deleteProForma(int id);
        bool getLastProFormaNum(out string proFormaNum);

        // ProForma item
        bool readProFormaItems(DataSet proFormaItemDataSet, int proformaid);
        int writeProFormaItems(DataSet proFormaItemDataSet);
        bool readProFormaItemsByProducts(List<int> proformaids, int productid);

        // Registerek
        bool readPenztarak(DataSet penztarakDataSet);
        int writePenztarak(DataSet penztarakDataSet);
        /// <summary>
        /// Writes one DataRow along with a double difference value, next to writePenztarak, which
        /// takes a whole DataSet.
        /// </summary>
        int writePenztar(DataRow penztarRow, double nyitoEgyenlegKulonbozet);
        bool penztarTartalmazBizonylatokat(int penztarid);
        int countPenztarak();
        bool getUtolsoZarasDatum(int penztarid, out DateTime utolsoZaras);
        bool yearHasPenztarBizonylat(int year, int penztarid, PenztariBizonylatTipus bizonylatTipus);
        bool getPenztarBizonylatPrefix(out string prefix, int penztarid, PenztariBizonylatTipus bizonylatTipus);
        bool yearHasPenztarJelentes(int year, int penztarid);
        bool getPenztarJelentesPrefix(out string prefix, int penztarid);
        bool refreshSelectedPenztar();


        // Pénztárbizonylatok
        bool readPenztarBizonylatokByYear(DataSet penztarBizonylatDataSet, string year, int penztarid);
        bool readPenztarBizonylatokByInterval(DataSet penztarBizonylatDataSet, DateTime from, DateTime to, int penztarid);
        bool getPenztarBizonylatokYears(List<string> years, int penztarid);
        /// <summary>
        /// Has two overloads: this one bounds the result by alsoKorlat and felsoKorlat, and the
        /// next takes only penztarid.
        /// </summary>
        bool getPenztarBizonylatok(List<MinimalBizonylat> bizonylatok, DateTime alsoKorlat, DateTime felsoKorlat, int penztarid);
        bool getPenztarBizonylatok(List<MinimalBizonylat> bizonylatok, int penztarid);
        bool getLastPenztariBizonylatSorszam(out string sorszam, int penztarid, PenztariBizonylatTipus tipus);
        /// <summary>
        /// The id parameter defaults to 0, so callers may omit it. The same holds for
        /// getNextPenztariBizonylatKelt.
        /// </summary>
        bool getLastPenztariBizonylatKelt(out DateTime kelt, int penztarid, int id = 0);
        bool getNextPenztariBizonylatKelt(out DateTime kelt, int penztarid, int id = 0);
        bool getLastPenztarJelentesSorszam(out string sorszam, string year, int penztarid);

        /// <summary>
        /// Returns both an amount and a date through out parameters for the given penztarid and
        /// hatarDatum.
        /// </summary>
        bool getUtolsoZarasOsszeg(int penztarid, DateTime hatarDatum, out double osszeg, out DateTime utolsoZarasDatum);

        /// <summary>
        /// A document's header and its tetelek travel in two separate DataSets, both here and in
        /// the two writes.
        /// </summary>
        bool readPenztarBizonylat(DataSet penztarBizonylatDataSet, DataSet penztarBizonylatTetelekDataSet, int penztarBizonylatId);
        bool writePenztarBizonylat(DataSet penztarBizonylatDataSet, DataSet penztarBizonylatTetelekDataSet, bool ujBizonylat);
        /// <summary>
        /// This overload returns an int and takes the new row plus a second DataRow named
        /// sztornozott, while the other overload returns a bool.
        /// </summary>
        int writePenztarBizonylat(DataRow ujPenztarBizonylatDataRow, DataSet penztarBizonylatTetelekDataSet, DataRow sztornozott);
        bool readPenztarBizonylatTelelek(DataSet penztarBizonylatTetelekDataSet, int penztarBizonylatId);

        // Pénztárzárások
        bool readPenztarZarasok(DataSet penztarZarasokDataSet, int penztarid);
        int addPenztarZaras(int penztarid, double osszeg, DateTime zaras_datum, string sorszam);
        /// <summary>
        /// Takes regiZarasDatum in addition to the two ids.
        /// </summary>
        bool deletePenztarZaras(int penztarid, int penztarZarasId, DateTime regiZarasDatum);

        // Pénztárbizonylattételek szövegei
        bool readPenztariBizonylatTetelSzovegek(DataSet szovegekDataSet);
        int writePenztariBizonylatTetelSzovegek(DataSet szovegekDataSet);
        /// <summary>
        /// Unlike most reads, this one returns an int and fills nothing.
        /// </summary>
        int readKontirTetelElofordulasok(int id);
        /// <summary>
        /// This method and its Sztorno variant each return an id and a szoveg through out
        /// parameters.
        /// </summary>
        bool getGeneraltBizonylatKontirTetel(out int id, out string szoveg);
        bool getGeneraltBizonylatSztornoKontirTetel(out int id, out string szoveg);

        // phone numbers
        bool readPhones(Dictionary<string, PhoneNumber> phoneNumbers);
        /// <summary>
        /// This dictionary is keyed by int, whereas readPhones keys its dictionary by string.
        /// </summary>
        bool readPhonesByPartner(Dictionary<int, PhoneNumber> phoneNumbers, int partnerId);
        /// <summary>
        /// Insert and update are separate calls, and each takes a PhoneNumber and returns an int.
        /// </summary>
        int insertPhone(PhoneNumber phoneNumber);
        int updatePhone(PhoneNumber phoneNumber);
        bool deletePhone(int phoneNumberId);
        bool deletePhonesByPartner(int partnerId);

        // phone items
        bool readInvoiceBoundPhoneItemsByPartner(DataTable phoneItemsTable, int partnerId);
        /// <summary>
        /// The reads take partnerId, plus phoneId for phone-bound items, but the writes take only
        /// the table.
        /// </summary>
        int writeInvoiceBoundPhoneItemsByPartner(DataTable phoneItemsTable);
        bool readPhoneBoundPhoneItems(DataTable phoneItemsTable, int partnerId, int phoneId);
        int writePhoneBoundPhoneItems(DataTable phoneItemsTable);

    }
}
