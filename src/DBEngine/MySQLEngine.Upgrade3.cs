/*
 * Migrates an existing MySQL database of this program to schema version 1.03 from one method of
 * the partial MySQLEngine class. The method opens the shared connection and runs a long series of
 * ALTER TABLE statements on one reused command. Each ADD COLUMN runs only when columnExists
 * returns false for it. Four tables are then created with CREATE TABLE IF NOT EXISTS, and '1.03'
 * is written into settings.version last. No transaction wraps the steps, so a failure part-way
 * leaves earlier changes in place while the version stays unchanged; the guards and IF NOT EXISTS
 * let a later run continue over what was already done. Errors go to errorBox and become a false
 * return.
 */
using System;
using MySql.Data.MySqlClient;


namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {

        #region Upgrade 1.03
        /// <summary>
        /// Returns true once every schema change and the version stamp have been applied, and false
        /// after any exception. Open is the first call, so if connection is already open the Open
        /// throws and the catch path closes it and returns false. The work falls into three groups
        /// in a fixed order: column changes through comm, table creation through separate commands
        /// on the same connection, and the version update. MySQL commits each DDL statement on its
        /// own, so a false return never undoes columns or tables created before the failing step.
        /// </summary>
        private bool upgrade3()
        {
            try
            {
                // The connection stays open through every following step, including the
                // columnExists checks between statements, until the Close at the end or in the
                // catch block.
                connection.Open();
                // One command object serves every ALTER in this block; each step overwrites
                // CommandText before ExecuteNonQuery, so the assignment must stay paired with its
                // execute or the previous statement would run again. The using block disposes the
                // command before the CREATE TABLE steps, and also when an exception jumps to the
                // catch.
                using (MySqlCommand comm = new MySqlCommand())
                {
                    // A MySqlCommand has no connection of its own; without this assignment the
                    // first ExecuteNonQuery throws and the whole upgrade ends in the catch.
                    comm.Connection = connection;
                    
                    // The check-then-ALTER pattern used for every added column makes the ADD a
                    // no-op on a second run. Without the guard MySQL rejects the statement with a
                    // duplicate column error, the exception ends the upgrade, and the version is
                    // never written.
                    if(!columnExists("currencies", "lastupdate"))
                    {
                        // Because the column is NOT NULL with a default, every existing currencies
                        // row receives '1753-01-01 00:00:00' as its lastupdate when the column is
                        // added, and later inserts that omit the column get the same value.
                        comm.CommandText = "ALTER TABLE `currencies` ADD COLUMN `lastupdate` datetime NOT NULL DEFAULT '1753-01-01 00:00:00';";
                        comm.ExecuteNonQuery();
                    }
                    if (!columnExists("invoices", "partnereutaxnum"))
                    {
                        // partnereutaxnum and beutaxnum default to an empty string, while the bank
                        // and contact columns added further down default to NULL, so code reading
                        // invoices can meet both an empty string and NULL for missing data. The
                        // same pair is added to receivedocs below with identical definitions.
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `partnereutaxnum` varchar(20) DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }
                    if (!columnExists("invoices", "beutaxnum"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `beutaxnum` varchar(20) DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }
                    // Existing invoices receive stocktransfer = 1 when the column is created,
                    // which is also the value later inserts get if they leave the column out.
                    if(!columnExists("invoices", "stocktransfer")){
						comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `stocktransfer` tinyint(4) DEFAULT 1;";
						comm.ExecuteNonQuery();
                    }
                    // deliverynum gets varchar(50), the same width as the deliverynum column of
                    // the deliverynotes table created later in this method, so a value that fits
                    // one fits the other.
                    if(!columnExists("invoices", "deliverynum")){
						comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `deliverynum` varchar(50) DEFAULT '';";
						comm.ExecuteNonQuery();
                    }
                    if(!columnExists("invoices", "bilanguage")){
						// The ADD and the UPDATE go to the server as one batch of two statements,
						// so the backfill happens only together with the column's creation.
						// Example: rows with currency 'EUR' get bilanguage 1; rows with 'HUF' keep
						// the default 0. Rows whose currency is NULL also keep 0, because NULL !=
						// 'HUF' evaluates to NULL in SQL and the WHERE skips them. Run again after
						// the column existed, the UPDATE would overwrite values set since; the
						// guard keeps that from happening.
						comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `bilanguage` tinyint(4) DEFAULT 0;" +
                            "UPDATE `invoices` SET `bilanguage` = 1 WHERE currency != 'HUF';";
						comm.ExecuteNonQuery();
                    }

                    // Unguarded, so it runs on every call. MODIFY COLUMN replaces the whole column
                    // definition, so any NOT NULL, default or other attribute the comment column
                    // had is dropped and it ends up as nullable text; on a column already in that
                    // form a rerun changes nothing further.
                    comm.CommandText = "ALTER TABLE `invoices` MODIFY COLUMN `comment` text;";
                    comm.ExecuteNonQuery();

                    // From here the partneriban, partnerswift and b-prefixed columns are added to
                    // invoices as nullable with a NULL default, so existing invoices simply hold
                    // NULL in them until a value is written.
                    if (!columnExists("invoices", "partneriban"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `partneriban` varchar(50) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    // The swift columns use varchar(12) and the iban columns varchar(50), the same
                    // widths used for these column names in the priceoffers and deliverynotes
                    // tables below, so a value that fits one table fits the others.
                    if (!columnExists("invoices", "partnerswift"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `partnerswift` varchar(12) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "biban"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `biban` varchar(50) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "bswift"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `bswift` varchar(12) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    // bphone, bfax, bemail, bpermnum and btaxnum2 are added with widths 20, 20,
                    // 100, 100 and 100; receivedocs receives the identical set further down.
                    if (!columnExists("invoices", "bphone"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `bphone` varchar(20) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "bfax"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `bfax` varchar(20) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "bemail"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `bemail` varchar(100) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "bpermnum"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `bpermnum` varchar(100) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "btaxnum2"))
                    {
                        comm.CommandText = "ALTER TABLE `invoices` ADD COLUMN `btaxnum2` varchar(100) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    // productcomment is limited to 65 characters; items, receiveitems, offeritems
                    // and deliveryitems all use this width, so a line comment that fits one of
                    // these tables fits all of them.
                    if (!columnExists("items", "productcomment"))
                    {
                        comm.CommandText = "ALTER TABLE `items` ADD COLUMN `productcomment` varchar(65) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    // The receivedocs section follows the invoices section column for column,
                    // except that stocktransfer and deliverynum are not added here and a locked
                    // column is added at its end.
                    if (!columnExists("receivedocs", "partnereutaxnum"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `partnereutaxnum` varchar(20) DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "beutaxnum"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `beutaxnum` varchar(20) DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "bilanguage"))
                    {
                        // Same two-statement batch as for invoices: every existing non-HUF
                        // receivedocs row gets bilanguage 1, the guard keeps the UPDATE to a
                        // single run, and rows with a NULL currency stay at 0.
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `bilanguage` tinyint(4) DEFAULT 0;" +
                            "UPDATE `receivedocs` SET `bilanguage` = 1 WHERE currency != 'HUF';";
                        comm.ExecuteNonQuery();
                    }

                    // Unguarded like its invoices counterpart; it reapplies the nullable text
                    // definition on every run and drops any earlier NOT NULL or default on
                    // comment.
                    comm.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `comment` text;";
                    comm.ExecuteNonQuery();

                    if (!columnExists("receivedocs", "partneriban"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `partneriban` varchar(50) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "partnerswift"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `partnerswift` varchar(12) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "biban"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `biban` varchar(50) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "bswift"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `bswift` varchar(12) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "bphone"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `bphone` varchar(20) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "bfax"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `bfax` varchar(20) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "bemail"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `bemail` varchar(100) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "bpermnum"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `bpermnum` varchar(100) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("receivedocs", "btaxnum2"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD COLUMN `btaxnum2` varchar(100) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    // Existing receivedocs rows get locked = 1 when the column is created, whereas
                    // the priceoffers and deliverynotes tables below declare locked with a NULL
                    // default, so rows inserted there without a value hold NULL instead of 1.
                    if (!columnExists("receivedocs", "locked"))
                    {
                        comm.CommandText = "ALTER TABLE `receivedocs` ADD `locked` tinyint(4) DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    // Makes receivedocnum accept NULL with a NULL default, so a receivedocs row
                    // can be stored without a number. Like every MODIFY in this method it is
                    // unguarded and rewrites the full definition on each run.
                    comm.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `receivedocnum` varchar(50) NULL DEFAULT NULL;";
                    comm.ExecuteNonQuery();
					
					if (!columnExists("receiveitems", "productcomment"))
                    {
                        comm.CommandText = "ALTER TABLE `receiveitems` ADD COLUMN `productcomment` varchar(65) DEFAULT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    // eutaxnum on partners uses the same width and empty-string default as the
                    // partnereutaxnum columns of invoices and receivedocs.
                    if (!columnExists("partners", "eutaxnum"))
                    {
                        comm.CommandText = "ALTER TABLE `partners` ADD COLUMN `eutaxnum` varchar(20) DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    // The settings columns that follow form one group of print and display options
                    // per document type: invoice, receive_doc, price offer and delivery note.
                    // Almost all are NOT NULL with a default, so every existing settings row gets
                    // a value at creation without a separate UPDATE.
                    if(!columnExists("settings", "beutaxnum")){
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `beutaxnum` varchar(20) DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    // The bank defaults are not uniform: buyer_bank_account defaults to 2 in the
                    // invoice, receive_doc and price offer groups but to 1 in the delivery note
                    // group, while every buyer_bank, seller_bank_account and seller_bank column
                    // defaults to 1.
                    if (!columnExists("settings", "invoice_buyer_bank_account"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_buyer_bank_account` int(11) NOT NULL DEFAULT 2;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoice_buyer_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_buyer_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoice_seller_bank_account"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_seller_bank_account` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoice_seller_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_seller_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    // The contact flags follow one pattern in all four groups: phone and email
                    // default to 1, while fax, permnum and taxnum2 default to 0.
                    if (!columnExists("settings", "invoice_seller_phone"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_seller_phone` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoice_seller_fax"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_seller_fax` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoice_seller_email"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_seller_email` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoice_seller_permnum"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_seller_permnum` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoice_seller_taxnum2"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoice_seller_taxnum2` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    // The receive_doc group repeats the invoice group with the same column types
                    // and defaults.
                    if (!columnExists("settings", "receive_doc_buyer_bank_account"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_buyer_bank_account` int(11) NOT NULL DEFAULT 2;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_buyer_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_buyer_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_seller_bank_account"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_seller_bank_account` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_seller_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_seller_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_seller_phone"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_seller_phone` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_seller_fax"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_seller_fax` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_seller_email"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_seller_email` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_seller_permnum"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_seller_permnum` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receive_doc_seller_taxnum2"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receive_doc_seller_taxnum2` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    // The quoted defaults '2', '1' and '0' in this group are converted by MySQL to
                    // the numeric column types, so priceoffercopies starts at 2, each float margin
                    // at 1 and the logo position at 0.
                    if (!columnExists("settings", "priceoffercopies"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceoffercopies` int(11) NOT NULL DEFAULT '2';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceofferfootinfo"))
                    {
                        // Unlike its neighbours this NOT NULL column has no DEFAULT clause, so an
                        // INSERT into settings that leaves it out is handled according to the
                        // server's SQL mode for NOT NULL columns without a default.
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceofferfootinfo` text NOT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceoffermarginleft"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceoffermarginleft` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceoffermarginright"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceoffermarginright` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceoffermargintop"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceoffermargintop` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceoffermarginbottom"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceoffermarginbottom` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceofferlogo"))
                    {
                        // The logo is the only nullable column of the price offer layout group, so
                        // a missing logo is stored as NULL.
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceofferlogo` longblob;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceofferlogoposition"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceofferlogoposition` int(11) NOT NULL DEFAULT '0';";
                        comm.ExecuteNonQuery();
                    }

                    // Same bank and contact flags as the invoice group, with the same defaults.
                    if (!columnExists("settings", "price_offer_buyer_bank_account"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_buyer_bank_account` int(11) NOT NULL DEFAULT 2;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_buyer_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_buyer_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_seller_bank_account"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_seller_bank_account` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_seller_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_seller_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_seller_phone"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_seller_phone` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_seller_fax"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_seller_fax` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_seller_email"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_seller_email` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_seller_permnum"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_seller_permnum` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "price_offer_seller_taxnum2"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `price_offer_seller_taxnum2` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    // The delivery note layout columns mirror the price offer ones: copies default
                    // to 2, margins to 1 and logo position to 0, footinfo is NOT NULL without a
                    // default, and the logo is nullable.
                    if (!columnExists("settings", "deliverynotecopies"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotecopies` int(11) NOT NULL DEFAULT '2';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynotefootinfo"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotefootinfo` text NOT NULL;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynotemarginleft"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotemarginleft` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynotemarginright"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotemarginright` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynotemargintop"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotemargintop` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynotemarginbottom"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotemarginbottom` float NOT NULL DEFAULT '1';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynotelogo"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotelogo` longblob;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynotelogoposition"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynotelogoposition` int(11) NOT NULL DEFAULT '0';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_buyer_bank_account"))
                    {
                        // Here buyer_bank_account defaults to 1, unlike the value 2 used in the
                        // other three groups.
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_buyer_bank_account` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_buyer_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_buyer_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_seller_bank_account"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_seller_bank_account` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_seller_bank"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_seller_bank` int(11) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_seller_phone"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_seller_phone` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_seller_fax"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_seller_fax` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_seller_email"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_seller_email` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_seller_permnum"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_seller_permnum` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "delivery_note_seller_taxnum2"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `delivery_note_seller_taxnum2` tinyint(4) NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    // Document number prefixes hold at most 2 characters and default to an empty
                    // string; a longer value is rejected or truncated by MySQL depending on its
                    // SQL mode.
                    if (!columnExists("settings", "invoiceprefix"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoiceprefix` varchar(2) NOT NULL DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "receivedocprefix"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedocprefix` varchar(2) NOT NULL DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "priceofferprefix"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceofferprefix` varchar(2) NOT NULL DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "deliverynoteprefix"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynoteprefix` varchar(2) NOT NULL DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    // deliverynoteprintprice, invoiceprintdiscount and priceofferprintdiscount all
                    // default to 1 for every existing settings row.
                    if (!columnExists("settings", "deliverynoteprintprice"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `deliverynoteprintprice` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "invoiceprintdiscount"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `invoiceprintdiscount` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }
                    
                    if (!columnExists("settings", "priceofferprintdiscount"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `priceofferprintdiscount` tinyint(4) NOT NULL DEFAULT 1;";
                        comm.ExecuteNonQuery();
                    }

                    // In settings btaxnum2 defaults to an empty string, while the btaxnum2 columns
                    // of invoices and receivedocs default to NULL.
                    if (!columnExists("settings", "btaxnum2"))
                    {
                        comm.CommandText = "ALTER TABLE `settings` ADD COLUMN `btaxnum2` varchar(100) DEFAULT '';";
                        comm.ExecuteNonQuery();
                    }

                    // NOT NULL with default 0, so every existing product gets a purchaseprice of 0
                    // until one is written.
                    if (!columnExists("products", "purchaseprice"))
                    {
                        comm.CommandText = "ALTER TABLE `products` ADD COLUMN `purchaseprice` double NOT NULL DEFAULT 0;";
                        comm.ExecuteNonQuery();
                    }

                    
                    // These five MODIFY statements run on every call and bring receivedocs to the
                    // widths the new priceoffers and deliverynotes tables use: 15 for
                    // partnertaxnum and btaxnum, 128 for partnerbank and bbank, 50 for bban. Each
                    // rewrites the full definition, leaving the column nullable with a NULL
                    // default. If a stored value is longer than the new width, MySQL in strict SQL
                    // mode fails the ALTER, which ends the upgrade here before the tables are
                    // created and the version is written.
                    comm.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `partnertaxnum` varchar(15) DEFAULT NULL;";
                    comm.ExecuteNonQuery();

                    comm.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `partnerbank` varchar(128) DEFAULT NULL;";
                    comm.ExecuteNonQuery();

                    comm.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `btaxnum` varchar(15) DEFAULT NULL;";
                    comm.ExecuteNonQuery();

                    comm.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `bbank` varchar(128) DEFAULT NULL;";
                    comm.ExecuteNonQuery();

                    comm.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `bban` varchar(50) DEFAULT NULL;";
                    comm.ExecuteNonQuery();
                }

                // The remaining statements run after the using block, each through a new
                // MySqlCommand on the same open connection. IF NOT EXISTS makes a rerun harmless,
                // but a table that already exists is left exactly as it is, even if its columns
                // differ from this definition. Besides the partner and b-prefixed columns also
                // added to invoices above, it holds offerdate, deadlinedate, offernum, a status
                // defaulting to 0, currencyType defaulting to 0 and currencyValue defaulting to 1.
                new MySqlCommand("CREATE TABLE IF NOT EXISTS `priceoffers` (\r\n" +
                        "                        `id` int(11) NOT NULL AUTO_INCREMENT,\r\n" +
                        "                        `userid` int(11) NOT NULL,\r\n" +
                        "                        `partnerid` int(11) DEFAULT NULL,\r\n" +
                        "                        `partnername` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `partnercountry` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `partnerarea` varchar(20) DEFAULT NULL,\r\n" +
                        "                        `partnercity` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `partneraddress` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `partnertaxnum` varchar(15) DEFAULT NULL,\r\n" +
                        "                        `partnerbank` varchar(128) DEFAULT NULL,\r\n" +
                        "                        `partnerban` varchar(50) DEFAULT NULL,\r\n" +
                        "                        `partneriban` varchar(50) DEFAULT NULL,\r\n" +
                        "                        `partnerswift` varchar(12) DEFAULT NULL,\r\n" +
                        "                        `partnereutaxnum` varchar(20) DEFAULT NULL,\r\n" +
                        "                        `offerdate` datetime DEFAULT NULL,\r\n" +
                        "                        `deadlinedate` datetime DEFAULT NULL,\r\n" +
                        "                        `paymethod` tinyint(4) DEFAULT NULL,\r\n" +
                        "                        `offernum` varchar(50) DEFAULT NULL,\r\n" +
                        "                        `price` double DEFAULT NULL,\r\n" +
                        "                        `taxvalue` double DEFAULT NULL,\r\n" +
                        "                        `totalprice` double DEFAULT NULL,\r\n" +
                        "                        `currency` varchar(5) DEFAULT NULL,\r\n" +
                        "                        `comment` text DEFAULT NULL,\r\n" +
                        "                        `bname` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `bcountry` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `barea` varchar(20) DEFAULT NULL,\r\n" +
                        "                        `bcity` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `baddress` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `bphone` varchar(20) DEFAULT NULL,\r\n" +
                        "                        `bfax` varchar(20) DEFAULT NULL,\r\n" +
                        "                        `bemail` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `bpermnum` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `btaxnum2` varchar(100) DEFAULT NULL,\r\n" +
                        "                        `btaxnum` varchar(15) DEFAULT NULL,\r\n" +
                        "                        `bbank` varchar(128) DEFAULT NULL,\r\n" +
                        "                        `bban` varchar(50) DEFAULT NULL,\r\n" +
                        "                        `biban` varchar(50) DEFAULT NULL,\r\n" +
                        "                        `bswift` varchar(12) DEFAULT NULL,\r\n" +
                        "                        `beutaxnum` varchar(20) DEFAULT NULL,\r\n" +
                        "                        `footinfo` text,\r\n" +
                        "                        `currencyType` tinyint(4) NOT NULL DEFAULT '0',\r\n" +
                        "                        `currencyValue` double NOT NULL DEFAULT '1',\r\n" +
                        "                        `printcount` int(11) DEFAULT NULL,\r\n" +
                        "                        `status` tinyint(4) DEFAULT 0,\r\n" +
                        "                        `bilanguage` tinyint(4) DEFAULT 0,\r\n" +
                        "                        `locked` tinyint(4) DEFAULT NULL,\r\n" +
                        "                        PRIMARY KEY (`id`)\r\n" +
                        "                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();
                // Line table for price offers with no primary key or index, so the table itself
                // does not stop duplicate offerid and entryid pairs. Every column except the
                // defaulted productstocktype and productfactorynums and the nullable
                // productfactorynum and productcomment must be supplied on insert.
                new MySqlCommand("CREATE TABLE IF NOT EXISTS `offeritems` (\r\n" +
                            "                            `offerid` int(11) NOT NULL,\r\n" +
                            "                            `entryid` int(11) NOT NULL,\r\n" +
                            "                            `productid` int(11) NOT NULL,\r\n" +
                            "                            `productname` varchar(100) NOT NULL,\r\n" +
                            "                            `productcode` varchar(100) NOT NULL,\r\n" +
                            "                            `productprice` double NOT NULL,\r\n" +
                            "                            `productdiscount` double NOT NULL,\r\n" +
                            "                            `productunit` varchar(20) NOT NULL,\r\n" +
                            "                            `productquantity` double NOT NULL,\r\n" +
                            "                            `producttax` double NOT NULL,\r\n" +
                            "                            `producttaxname` varchar(50) NOT NULL,\r\n" +
                            "                            `productimportnum` varchar(100) NOT NULL,\r\n" +
                            "                            `productstocktype` tinyint(4) NOT NULL DEFAULT '0',\r\n" +
                            "                            `productfactorynums` tinyint(4) NOT NULL DEFAULT '0',\r\n" +
                            "                            `productfactorynum` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `productcomment` varchar(65) DEFAULT NULL\r\n" +
                            "                            ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // Shares the partner and b-prefixed columns with priceoffers and adds
                // deliverydate, deliverynum, invoicenum, ordernum, storno and stornoed; it has no
                // status column, and its locked column also defaults to NULL.
                new MySqlCommand("CREATE TABLE IF NOT EXISTS `deliverynotes` (\r\n" +
                            "                            `id` int(11) NOT NULL AUTO_INCREMENT,\r\n" +
                            "                            `userid` int(11) NOT NULL,\r\n" +
                            "                            `partnerid` int(11) DEFAULT NULL,\r\n" +
                            "                            `partnername` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `partnercountry` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `partnerarea` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `partnercity` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `partneraddress` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `partnertaxnum` varchar(15) DEFAULT NULL,\r\n" +
                            "                            `partnerbank` varchar(128) DEFAULT NULL,\r\n" +
                            "                            `partnerban` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `partneriban` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `partnerswift` varchar(12) DEFAULT NULL,\r\n" +
                            "                            `partnereutaxnum` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `deliverydate` datetime DEFAULT NULL,\r\n" +
                            "                            `deliverynum` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `invoicenum` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `ordernum` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `price` double DEFAULT NULL,\r\n" +
                            "                            `taxvalue` double DEFAULT NULL,\r\n" +
                            "                            `totalprice` double DEFAULT NULL,\r\n" +
                            "                            `currency` varchar(5) DEFAULT NULL,\r\n" +
                            "                            `comment` text DEFAULT NULL,\r\n" +
                            "                            `bname` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `bcountry` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `barea` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `bcity` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `baddress` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `bphone` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `bfax` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `bemail` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `bpermnum` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `btaxnum2` varchar(100) DEFAULT NULL,\r\n" +
                            "                            `btaxnum` varchar(15) DEFAULT NULL,\r\n" +
                            "                            `bbank` varchar(128) DEFAULT NULL,\r\n" +
                            "                            `bban` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `biban` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `bswift` varchar(12) DEFAULT NULL,\r\n" +
                            "                            `beutaxnum` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `footinfo` text,\r\n" +
                            "                            `currencyType` tinyint(4) NOT NULL DEFAULT '0',\r\n" +
                            "                            `currencyValue` double NOT NULL DEFAULT '1',\r\n" +
                            "                            `printcount` int(11) DEFAULT NULL,\r\n" +
                            "                            `storno` varchar(50) DEFAULT NULL,\r\n" +
                            "                            `stornoed` tinyint(4) DEFAULT NULL,\r\n" +
                            "                            `bilanguage` tinyint(4) DEFAULT 0,\r\n" +
                            "                            `locked` tinyint(4) DEFAULT NULL,\r\n" +
                            "                            PRIMARY KEY (`id`)\r\n" +
                            "                            ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // Same line layout as offeritems with deliveryid in place of offerid, again
                // without a primary key, so duplicate lines are not rejected by the table.
                new MySqlCommand("CREATE TABLE IF NOT EXISTS `deliveryitems` (\r\n" +
                            "                            `deliveryid` int(11) NOT NULL,\r\n" +
                            "                            `entryid` int(11) NOT NULL,\r\n" +
                            "                            `productid` int(11) NOT NULL,\r\n" +
                            "                            `productname` varchar(100) NOT NULL,\r\n" +
                            "                            `productcode` varchar(100) NOT NULL,\r\n" +
                            "                            `productprice` double NOT NULL,\r\n" +
                            "                            `productdiscount` double NOT NULL,\r\n" +
                            "                            `productunit` varchar(20) NOT NULL,\r\n" +
                            "                            `productquantity` double NOT NULL,\r\n" +
                            "                            `producttax` double NOT NULL,\r\n" +
                            "                            `producttaxname` varchar(50) NOT NULL,\r\n" +
                            "                            `productimportnum` varchar(100) NOT NULL,\r\n" +
                            "                            `productstocktype` tinyint(4) NOT NULL DEFAULT '0',\r\n" +
                            "                            `productfactorynums` tinyint(4) NOT NULL DEFAULT '0',\r\n" +
                            "                            `productfactorynum` varchar(20) DEFAULT NULL,\r\n" +
                            "                            `productcomment` varchar(65) DEFAULT NULL\r\n" +
                            "                            ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // Reached only when every earlier statement succeeded, since any exception skips
                // to the catch; after a partial run the stored version keeps its previous value.
                // The UPDATE has no WHERE clause, so every settings row gets '1.03'.
                using (MySqlCommand comm = new MySqlCommand("UPDATE `settings` SET `version` = '1.03';", connection))
                {
                    comm.ExecuteNonQuery();
                }

                // Closing here leaves the connection closed again, which the Open at the start of
                // this method relies on for a later call.
                connection.Close();
                return true;

            }
            catch (Exception ex)
            {
                // Close runs before errorBox, so the connection is released even while the error
                // is shown. The exception is swallowed and reaches the caller only as false;
                // columns and tables created before the failing step remain in the database.
                connection.Close();
                errorBox(ex);
                return false;
            }
        }
        #endregion
    }
}
