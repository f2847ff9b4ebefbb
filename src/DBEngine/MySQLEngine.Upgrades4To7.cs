/*
 * Schema migrations for a MySQL database, each moving it one stored version forward by creating
 * tables, adding columns and redefining column types, then writing the new version string into
 * settings. All four methods share the class's connection field. Each one opens it, runs its
 * statements in a fixed order, records the version last, closes it and returns true. Any exception
 * instead closes the connection, is passed to errorBox and yields false. The steps build on each
 * other: upgrade5, upgrade6 and upgrade7 alter tables that upgrade4 creates (proformaitems,
 * proformas, penztari_bizonylatok), so they must run after it.
 */
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Creates penztarak, penztari_bizonylatok, penztari_bizonylat_tetelek, penztar_zarasok,
        /// penztari_bizonylat_tetel_szovegek, proformas and proformaitems, then adds columns to
        /// settings, products, invoices, the item tables and deliverynotes, and records version
        /// 1.04. Returns true only if every statement ran. No transaction wraps the statements, and
        /// MySQL commits each DDL statement on its own. So on a false result the statements that
        /// already ran stay applied, while the stored version keeps its earlier value.
        /// </summary>
        private bool upgrade4()
        {
            try
            {
                // Opened here and closed either at the end of the try block or in the catch; every
                // command below and every columnExists check runs while it is open.
                connection.Open();

                // IF NOT EXISTS makes this a no-op when the table is already there, so an existing
                // table keeps its old definition even if it differs from the columns listed here.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `penztarak` (
                                                                  `id` int(11) NOT NULL AUTO_INCREMENT,
                                                                  `nev` varchar(100) NOT NULL,
                                                                  `penznem` varchar(5) NOT NULL,
                                                                  `nyito_egyenleg` double NOT NULL,
                                                                  `penztarnaplo_jel` varchar(100) NOT NULL,
                                                                  `munkanaplo_jel` varchar(100) NOT NULL,
                                                                  `utolso_zaras` datetime DEFAULT NULL,
                                                                  PRIMARY KEY (`id`)
                                                                ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();
                // Seeds one row. id comes from AUTO_INCREMENT and utolso_zaras from its NULL
                // default, with 0 as nyito_egyenleg and empty strings for both jel columns, which
                // satisfies their NOT NULL rules.
                new MySqlCommand("INSERT INTO `penztarak` (`nev`, `penznem`, `nyito_egyenleg`, `penztarnaplo_jel`, `munkanaplo_jel`) VALUES ('Főpénztár', 'HUF', 0, '', '');", connection).ExecuteNonQuery();
                // Only partnerid, storno, stornoed and the two atadas columns may be NULL. Apart
                // from id (AUTO_INCREMENT) and mellekletek (default 0), every other column must be
                // supplied on insert. partneradoszam starts as varchar(15) NOT NULL; upgrade7
                // later redefines it as varchar(20).
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `penztari_bizonylatok` (
                                                                          `id` int(11) NOT NULL AUTO_INCREMENT,
                                                                          `partnerid` int(11) DEFAULT NULL,
                                                                          `partnernev` varchar(100) NOT NULL,
                                                                          `partnerorszag` varchar(100) NOT NULL,
                                                                          `partnerirsz` varchar(20) NOT NULL,
                                                                          `partnervaros` varchar(100) NOT NULL,
                                                                          `partnercim` varchar(100) NOT NULL,
                                                                          `partneradoszam` varchar(15) NOT NULL,
                                                                          `bizonylat_kelte` datetime NOT NULL,
                                                                          `sorszam` varchar(50) NOT NULL,
                                                                          `osszeg` double NOT NULL,
                                                                          `mellekletek` int(11) NOT NULL DEFAULT '0',
                                                                          `penztarnaplo_jel` varchar(100) NOT NULL,
                                                                          `munkanaplo_jel` varchar(100) NOT NULL,
                                                                          `penztarid` int(11) NOT NULL,
                                                                          `penztarnev` varchar(100) NOT NULL,
                                                                          `storno` varchar(50) DEFAULT NULL,
                                                                          `stornoed` tinyint(4) DEFAULT NULL,
                                                                          `tipus` tinyint(4) NOT NULL,
                                                                          `deviza_arfolyam` double NOT NULL,
                                                                          `atadas_penztarid` int(11) DEFAULT NULL,
                                                                          `atadas_penztarnev` varchar(100) DEFAULT NULL,
                                                                          `megjegyzes` varchar(300) NOT NULL,
                                                                          `bname` varchar(100) NOT NULL,
                                                                          `bcountry` varchar(100) NOT NULL,
                                                                          `barea` varchar(20) NOT NULL,
                                                                          `bcity` varchar(100) NOT NULL,
                                                                          `baddress` varchar(100) NOT NULL,
                                                                          `btaxnum` varchar(100) NOT NULL,
                                                                          PRIMARY KEY (`id`)
                                                                        ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();
                // Declares no primary key, no AUTO_INCREMENT column and no foreign key, so the
                // database enforces no uniqueness here and does not tie penztari_bizonylat_id to
                // any row of penztari_bizonylatok. Every column is NOT NULL without a default.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `penztari_bizonylat_tetelek` (
                                                                                  `penztari_bizonylat_id` int(11) NOT NULL,
                                                                                  `entryid` int(11) NOT NULL,
                                                                                  `jogcim` varchar(45) NOT NULL,
                                                                                  `bizonylatszam` varchar(50) NOT NULL,
                                                                                  `szovegid` int(11) NOT NULL,
                                                                                  `szoveg` varchar(100) NOT NULL,
                                                                                  `osszeg` double NOT NULL
                                                                                ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();
                // penztarid is a plain int with no foreign key, so nothing at the database level
                // keeps it matching an id in penztarak.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `penztar_zarasok` (
                                                                      `id` int(11) NOT NULL AUTO_INCREMENT,
                                                                      `penztarid` int(11) NOT NULL,
                                                                      `osszeg` double NOT NULL,
                                                                      `zaras_datum` datetime NOT NULL,
                                                                      PRIMARY KEY (`id`)
                                                                    ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();
                // szoveg is capped at 78 characters, and both generalt_bizonylat flags default to
                // 0 when an insert omits them.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `penztari_bizonylat_tetel_szovegek` (
                                                                                      `id` int(11) NOT NULL AUTO_INCREMENT,
                                                                                      `szoveg` varchar(78) NOT NULL,
                                                                                      `afa_kod` varchar(10) NOT NULL,
                                                                                      `fk_szamla` varchar(10) NOT NULL,
                                                                                      `afa_fksz` varchar(10) NOT NULL,
                                                                                      `generalt_bizonylat` tinyint(4) NOT NULL DEFAULT 0,
                                                                                      `generalt_bizonylat_sztorno` tinyint(4) NOT NULL DEFAULT 0,
                                                                                      PRIMARY KEY (`id`)
                                                                                    ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();                
                // Unlike proformaitems below, almost every column here is nullable. currencyType
                // defaults to 0 and currencyValue to 1, so a row inserted without them gets those
                // values. partnertaxnum starts as varchar(15) and is widened to varchar(20) by
                // upgrade7.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `proformas` (
                                                                      `id` int(11) NOT NULL AUTO_INCREMENT,
                                                                      `userid` int(11) NOT NULL,
                                                                      `partnerid` int(11) DEFAULT NULL,
                                                                      `partnername` varchar(100) DEFAULT NULL,
                                                                      `partnercountry` varchar(100) DEFAULT NULL,
                                                                      `partnerarea` varchar(20) DEFAULT NULL,
                                                                      `partnercity` varchar(100) DEFAULT NULL,
                                                                      `partneraddress` varchar(100) DEFAULT NULL,
                                                                      `partnertaxnum` varchar(15) DEFAULT NULL,
                                                                      `partnerbank` varchar(128) DEFAULT NULL,
                                                                      `partnerban` varchar(50) DEFAULT NULL,
                                                                      `partneriban` varchar(50) DEFAULT NULL,
                                                                      `partnerswift` varchar(12) DEFAULT NULL,
                                                                      `partnereutaxnum` varchar(20) DEFAULT NULL,
                                                                      `proformadate` datetime DEFAULT NULL,
                                                                      `paydate` datetime DEFAULT NULL,
                                                                      `paymethod` tinyint(4) DEFAULT NULL,
                                                                      `proformanum` varchar(50) DEFAULT NULL,
                                                                      `ordernum` varchar(50) DEFAULT NULL,
                                                                      `price` double DEFAULT NULL,
                                                                      `taxvalue` double DEFAULT NULL,
                                                                      `totalprice` double DEFAULT NULL,
                                                                      `currency` varchar(5) DEFAULT NULL,
                                                                      `comment` text DEFAULT NULL,
                                                                      `bname` varchar(100) DEFAULT NULL,
                                                                      `bcountry` varchar(100) DEFAULT NULL,
                                                                      `barea` varchar(20) DEFAULT NULL,
                                                                      `bcity` varchar(100) DEFAULT NULL,
                                                                      `baddress` varchar(100) DEFAULT NULL,
                                                                      `bphone` varchar(20) DEFAULT NULL,
                                                                      `bfax` varchar(20) DEFAULT NULL,
                                                                      `bemail` varchar(100) DEFAULT NULL,
                                                                      `bpermnum` varchar(100) DEFAULT NULL,
                                                                      `btaxnum2` varchar(100) DEFAULT NULL,
                                                                      `btaxnum` varchar(15) DEFAULT NULL,
                                                                      `bbank` varchar(128) DEFAULT NULL,
                                                                      `bban` varchar(50) DEFAULT NULL,
                                                                      `biban` varchar(50) DEFAULT NULL,
                                                                      `bswift` varchar(12) DEFAULT NULL,
                                                                      `beutaxnum` varchar(20) DEFAULT NULL,
                                                                      `footinfo` text,
                                                                      `currencyType` tinyint(4) NOT NULL DEFAULT '0',
                                                                      `currencyValue` double NOT NULL DEFAULT '1',
                                                                      `printcount` int(11) DEFAULT NULL,
                                                                      `status` tinyint(4) DEFAULT 0,
                                                                      `bilanguage` tinyint(4) DEFAULT 0,
                                                                      `locked` tinyint(4) DEFAULT NULL,
                                                                      PRIMARY KEY (`id`)
                                                                      ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();
                // Must stay ahead of the ALTER further down that adds productengname to this
                // table, or that ALTER would fail on a missing table. productfactorynum starts as
                // varchar(20) and productcomment as varchar(65); upgrade5 widens the first to
                // varchar(50) and upgrade6 turns the second into text.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `proformaitems` (
                                                                          `proformaid` int(11) NOT NULL,
                                                                          `entryid` int(11) NOT NULL,
                                                                          `productid` int(11) NOT NULL,
                                                                          `productname` varchar(100) NOT NULL,
                                                                          `productcode` varchar(100) NOT NULL,
                                                                          `productprice` double NOT NULL,
                                                                          `productdiscount` double NOT NULL,
                                                                          `productunit` varchar(20) NOT NULL,
                                                                          `productquantity` double NOT NULL,
                                                                          `producttax` double NOT NULL,
                                                                          `producttaxname` varchar(50) NOT NULL,
                                                                          `productimportnum` varchar(100) NOT NULL,
                                                                          `productstocktype` tinyint(4) NOT NULL DEFAULT '0',
                                                                          `productfactorynums` tinyint(4) NOT NULL DEFAULT '0',
                                                                          `productfactorynum` varchar(20) DEFAULT NULL,
                                                                          `productcomment` varchar(65) DEFAULT NULL
                                                                          ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // One command object is reused: its CommandText is swapped before each execution,
                // and the using block disposes it once all column changes are done.
                using (var command = new MySqlCommand())
                {
                    command.Connection = connection;

                    // Every block below follows the same rule: the ALTER is skipped whenever
                    // columnExists returns true. MySQL raises an error on ADD COLUMN for a column
                    // that already exists, and that error would send the method to the catch,
                    // leaving the version unchanged.
                    if (!columnExists("settings", "last_penztari_bizonylat_sorszam"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `last_penztari_bizonylat_sorszam` varchar(11);";
                        command.ExecuteNonQuery();
                    }

                    // MySQL treats nvarchar as varchar in its national character set, so these
                    // numbering columns hold up to 11 characters, and existing settings rows get
                    // NULL in them.
                    if (!columnExists("settings", "last_invoice_num"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `last_invoice_num` nvarchar(11) DEFAULT NULL";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "last_price_offer_num"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `last_price_offer_num` nvarchar(11) DEFAULT NULL";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "last_receive_doc_num"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `last_receive_doc_num` nvarchar(11) DEFAULT NULL";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "last_delivery_note_num"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `last_delivery_note_num` nvarchar(11) DEFAULT NULL";
                        command.ExecuteNonQuery();
                    }

                    // Existing products rows receive the empty-string default, which satisfies the
                    // NOT NULL rule without any backfill.
                    if (!columnExists("products", "general_ledger_number"))
                    {
                        command.CommandText = "ALTER TABLE `products` ADD COLUMN `general_ledger_number` varchar(45) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }

                    // Existing settings rows get 1 here through the default, as the column is NOT
                    // NULL.
                    if (!columnExists("settings", "make_backup"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `make_backup` tinyint(4) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }

                    // Existing settings rows take the defaults of the proforma columns at once: an
                    // empty proformaprefix, 1 for proformaprintdiscount, NULL for
                    // last_proforma_num, 2 proformacopies and 1 for each of the four margins.
                    if (!columnExists("settings", "proformaprefix"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformaprefix` varchar(2) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proformaprintdiscount"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformaprintdiscount` tinyint(4) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "last_proforma_num"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `last_proforma_num` varchar(11) DEFAULT NULL;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proformacopies"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformacopies` int(11) NOT NULL DEFAULT 2;";
                        command.ExecuteNonQuery();
                    }
                    // Unlike its neighbours this column has no DEFAULT clause, so existing rows
                    // and any insert that omits it depend on how the server's SQL mode handles a
                    // NOT NULL text column without a default.
                    if (!columnExists("settings", "proformafootinfo"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformafootinfo` text NOT NULL;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proformamarginleft"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformamarginleft` float NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proformamarginright"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformamarginright` float NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proformamargintop"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformamargintop` float NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proformamarginbottom"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformamarginbottom` float NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    // longblob with a NULL default, so existing rows start with NULL here, while
                    // proformalogoposition below starts at 0.
                    if (!columnExists("settings", "proformalogo"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformalogo` longblob DEFAULT NULL;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proformalogoposition"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proformalogoposition` int(11) NOT NULL DEFAULT 0;";
                        command.ExecuteNonQuery();
                    }
                    // The four bank columns are int(11), while the seller contact columns after
                    // them are tinyint(4). All of them default to 1 except proforma_seller_fax,
                    // proforma_seller_permnum and proforma_seller_taxnum2, which default to 0.
                    if (!columnExists("settings", "proforma_buyer_bank_account"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_buyer_bank_account` int(11) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_buyer_bank"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_buyer_bank` int(11) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_seller_bank_account"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_seller_bank_account` int(11) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_seller_bank"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_seller_bank` int(11) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_seller_phone"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_seller_phone` tinyint(4) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_seller_fax"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_seller_fax` tinyint(4) NOT NULL DEFAULT 0;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_seller_email"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_seller_email` tinyint(4) NOT NULL DEFAULT 1;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_seller_permnum"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_seller_permnum` tinyint(4) NOT NULL DEFAULT 0;";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "proforma_seller_taxnum2"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `proforma_seller_taxnum2` tinyint(4) NOT NULL DEFAULT 0;";
                        command.ExecuteNonQuery();
                    }

                    // Unlike the other additions, this column is declared NULL with an
                    // empty-string default, so existing invoices rows get '' but later writes may
                    // store NULL.
                    if (!columnExists("invoices", "ordernum"))
                    {
                        command.CommandText = "ALTER TABLE `invoices` ADD COLUMN `ordernum` varchar(50) NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }

                    // products.engname is followed by a productengname column on each item table
                    // below, proformaitems included. All are varchar(100) NOT NULL with default
                    // '', so existing rows hold empty strings.
                    if (!columnExists("products", "engname"))
                    {
                        command.CommandText = "ALTER TABLE `products` ADD COLUMN `engname` varchar(100) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("items", "productengname"))
                    {
                        command.CommandText = "ALTER TABLE `items` ADD COLUMN `productengname` varchar(100) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("receiveitems", "productengname"))
                    {
                        command.CommandText = "ALTER TABLE `receiveitems` ADD COLUMN `productengname` varchar(100) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("offeritems", "productengname"))
                    {
                        command.CommandText = "ALTER TABLE `offeritems` ADD COLUMN `productengname` varchar(100) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("deliveryitems", "productengname"))
                    {
                        command.CommandText = "ALTER TABLE `deliveryitems` ADD COLUMN `productengname` varchar(100) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }
                    if (!columnExists("proformaitems", "productengname"))
                    {
                        command.CommandText = "ALTER TABLE `proformaitems` ADD COLUMN `productengname` varchar(100) NOT NULL DEFAULT '';";
                        command.ExecuteNonQuery();
                    }

                    // The column is added with the literal '1900.01.01' as a placeholder default
                    // so the NOT NULL rule holds for existing rows; the UPDATE below replaces that
                    // placeholder. Both statements sit inside the same guard, so the copy happens
                    // only in the run that adds the column.
                    if (!columnExists("deliverynotes", "transportdate"))
                    {
                        command.CommandText = "ALTER TABLE `deliverynotes` ADD COLUMN `transportdate` datetime NOT NULL DEFAULT '1900.01.01';";
                        command.ExecuteNonQuery();

                        // Copies each row's own deliverydate into transportdate wherever the
                        // placeholder is still present, so existing rows start with transportdate
                        // equal to deliverydate. Matching on the placeholder rather than updating
                        // every row leaves any row holding another value untouched.
                        command.CommandText = "UPDATE `deliverynotes` SET `transportdate`=`deliverydate` WHERE `transportdate`='1900.01.01';";
                        command.ExecuteNonQuery();
                    }
                }

                // Written only after every statement above has succeeded, because an exception
                // anywhere earlier jumps to the catch and skips this update; after a failed run
                // the stored version still reads the previous value. With no WHERE clause, the
                // UPDATE sets version on every settings row.
                using (MySqlCommand upCommand = new MySqlCommand(
                    "UPDATE settings SET version = '1.04';", connection))
                {
                    upCommand.ExecuteNonQuery();
                }

                // Close is called here on the success path and in the catch on the failure path.
                connection.Close();
            }
            catch (Exception e)
            {
                // The connection is closed before the exception is reported through errorBox. The
                // false result tells the caller that this upgrade did not complete.
                connection.Close();
                errorBox(e);

                return false;
            }

            // Reached only when the try block finished without throwing.
            return true;
        }

        /// <summary>
        /// Widens productfactorynum to varchar(50) in the five item tables and factorynum in
        /// factorynums, then records version 1.05. The proformaitems statement needs the table
        /// created by upgrade4. None of these steps is guarded, so running the method again just
        /// reapplies the same definitions. A failure partway leaves the earlier tables already
        /// changed, since each statement is committed on its own.
        /// </summary>
        private bool upgrade5()
        {
            try
            {
                connection.Open();

                using (var command = new MySqlCommand())
                {
                    command.Connection = connection;

                    // MODIFY COLUMN restates the whole column definition, so each column becomes
                    // exactly varchar(50) with only the attributes written here; a NOT NULL or
                    // DEFAULT from the old definition is not carried over. For example,
                    // proformaitems.productfactorynum, created as varchar(20) DEFAULT NULL in
                    // upgrade4, ends up as a nullable varchar(50).
                    command.CommandText = "ALTER TABLE `items` MODIFY COLUMN `productfactorynum` varchar(50);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `offeritems` MODIFY COLUMN `productfactorynum` varchar(50);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `receiveitems` MODIFY COLUMN `productfactorynum` varchar(50);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `deliveryitems` MODIFY COLUMN `productfactorynum` varchar(50);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `proformaitems` MODIFY COLUMN `productfactorynum` varchar(50);";
                    command.ExecuteNonQuery();
                    // Gets the same 50-character length as the item columns above.
                    command.CommandText = "ALTER TABLE `factorynums` MODIFY COLUMN `factorynum` varchar(50);";
                    command.ExecuteNonQuery();
                }

                // Recorded only after all six column changes succeeded, following the same rule as
                // in upgrade4.
                using (MySqlCommand upCommand = new MySqlCommand(
                    "UPDATE settings SET version = '1.05';", connection))
                {
                    upCommand.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds products.comment when missing, turns productcomment into text in the five item
        /// tables, then records version 1.06. For example, proformaitems.productcomment was
        /// varchar(65) from upgrade4; as text it can hold up to 65,535 bytes.
        /// </summary>
        private bool upgrade6()
        {
            try
            {
                connection.Open();

                using (var command = new MySqlCommand())
                {
                    command.Connection = connection;

                    // text NOT NULL without a DEFAULT. As with proformafootinfo in upgrade4,
                    // existing rows and inserts that omit the column depend on the server's SQL
                    // mode.
                    if (!columnExists("products", "comment"))
                    {
                        command.CommandText = "ALTER TABLE `products` ADD COLUMN `comment` text NOT NULL;";
                        command.ExecuteNonQuery();
                    }

                    // These MODIFY statements are unguarded, and rerunning them just reapplies the
                    // same type. The upgrade5 rule holds here too: any attribute not written in
                    // the statement is dropped from the column.
                    command.CommandText = "ALTER TABLE `items` MODIFY COLUMN `productcomment` text;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `offeritems` MODIFY COLUMN `productcomment` text;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `receiveitems` MODIFY COLUMN `productcomment` text;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `deliveryitems` MODIFY COLUMN `productcomment` text;";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `proformaitems` MODIFY COLUMN `productcomment` text;";
                    command.ExecuteNonQuery();
                }

                // Version 1.06 is written only after the comment column and all five type changes
                // succeeded.
                using (MySqlCommand upCommand = new MySqlCommand(
                    "UPDATE settings SET version = '1.06';", connection))
                {
                    upCommand.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds settings.special_config and partners.defaultpaymethod when missing, widens each
        /// partner tax number column to varchar(20), then records version 1.07. The proformas and
        /// penztari_bizonylatok statements need the tables created by upgrade4.
        /// </summary>
        private bool upgrade7()
        {
            try
            {
                connection.Open();

                using (var command = new MySqlCommand())
                {
                    command.Connection = connection;

                    // Same rule as proformafootinfo and products.comment: text NOT NULL with no
                    // default, so the SQL mode decides what existing settings rows and omitting
                    // inserts get.
                    if (!columnExists("settings", "special_config"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD COLUMN `special_config` text NOT NULL;";
                        command.ExecuteNonQuery();
                    }
                    // Existing partners rows get 0 through the default, as the column is NOT NULL.
                    if (!columnExists("partners", "defaultpaymethod"))
                    {
                        command.CommandText = "ALTER TABLE `partners` ADD COLUMN `defaultpaymethod` tinyint(4) NOT NULL DEFAULT 0;";
                        command.ExecuteNonQuery();
                    }

                    // Each tax number column is set to 20 characters. For proformas, the previous
                    // size shown here is varchar(15) from upgrade4, so values up to 15 characters
                    // already stored still fit.
                    command.CommandText = "ALTER TABLE `partners` MODIFY COLUMN `taxnum` varchar(20);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `invoices` MODIFY COLUMN `partnertaxnum` varchar(20);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `deliverynotes` MODIFY COLUMN `partnertaxnum` varchar(20);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `priceoffers` MODIFY COLUMN `partnertaxnum` varchar(20);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `proformas` MODIFY COLUMN `partnertaxnum` varchar(20);";
                    command.ExecuteNonQuery();
                    command.CommandText = "ALTER TABLE `receivedocs` MODIFY COLUMN `partnertaxnum` varchar(20);";
                    command.ExecuteNonQuery();
                    // partneradoszam was created as varchar(15) NOT NULL in upgrade4. MODIFY
                    // restates the full definition, and this text gives no NOT NULL, so the column
                    // ends up as varchar(20) and nullable.
                    command.CommandText = "ALTER TABLE `penztari_bizonylatok` MODIFY COLUMN `partneradoszam` varchar(20);";
                    command.ExecuteNonQuery();
                }

                // Version 1.07 is written only after both additions and all seven type changes
                // succeeded.
                using (MySqlCommand upCommand = new MySqlCommand(
                    "UPDATE settings SET version = '1.07';", connection))
                {
                    upCommand.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                // As in the other upgrades, any failure ends here with false, including a listed
                // table that does not exist. The stored version keeps its previous value, because
                // the version update either was never reached or is itself the statement that
                // failed.
                connection.Close();
                errorBox(e);

                return false;
            }

            return true;
        }
    }
}
