/*
 * Brings an existing MySQL schema forward in four steps. Each step is a private method that opens
 * the shared connection field, adds whichever columns columnExists reports as absent, runs any
 * data changes, writes a new version string into settings and closes the connection. A step
 * returns true when it reaches its end. On an uncaught exception it closes the connection, passes
 * the exception to errorBox and returns false, and the stored version keeps its old value because
 * the version update is the last statement in every step. The steps rely on each other's columns,
 * so they must run in ascending order: upgrade14 positions new invoice columns after paid, which
 * upgrade13 adds.
 */
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;

/// <summary>
/// MySQL Engine
/// </summary>
namespace Szamlazo.DBEngine
{
    /// <summary>
    /// Az adatbázishoz köthető műveletek tűknek a MySql motorjának megfelelően
    /// </summary>
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Upgrade 1.2 -es verzióig
        /// </summary>
        /// <returns>boolean</returns>
        private Boolean upgrade12()
        {
            // Everything from opening the connection to writing the version sits in one try, so a
            // failure at any statement skips the rest of the step, including the version write.
            // Schema changes already executed stay in place, since ALTER TABLE in MySQL commits
            // implicitly and is not rolled back.
            try
            {
                // The connection is a shared field and must be closed on entry. Opening an already
                // open connection throws, which this method would report through the catch and
                // then return false.
                connection.Open();
                using (MySqlCommand command = new MySqlCommand())
                {
                    // One command object is reused for every conditional ALTER in the block; only
                    // its CommandText changes between executions.
                    command.Connection = this.connection;


                    // The existence check makes the step repeatable. On a database that already
                    // has partnergtaxnum, the ALTER is skipped and the method goes straight to the
                    // version write.
                    if (!columnExists("invoices", "partnergtaxnum"))
                    {
                        // The new column is nullable with a NULL default, so existing invoice rows
                        // need no values; AFTER only sets its position next to partnertaxnum.
                        command.CommandText = "ALTER TABLE `invoices` ADD `partnergtaxnum` VARCHAR(20) NULL DEFAULT NULL AFTER `partnertaxnum`";
                        command.ExecuteNonQuery();
                    }

                }

                // The version is written after the schema change with a separate command on the
                // same open connection, so '1.12' is stored only when the ALTER either succeeded
                // or was not needed. The UPDATE has no WHERE, so every settings row receives the
                // value.
                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.12';", connection))
                {
                    cmd.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                // This line is reached from any failing statement, including a failed Open.
                // Closing a connection that is already closed does nothing, so no second exception
                // arises here.
                connection.Close();
                this.errorBox(e);
                // False tells the caller this step failed while the stored version still holds the
                // previous value. Running the step again starts it from the beginning, and the
                // existence check skips work already done.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Upgrade 1.3 -as verzióig
        /// </summary>
        /// <returns>boolean</returns>
        private Boolean upgrade13()
        {
            try
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = this.connection;


                    // Same pattern as the previous step: the column check lets a rerun skip the
                    // ALTER, and the version becomes '1.13' only after it.
                    if (!columnExists("invoices", "paid"))
                    {
                        // NOT NULL with DEFAULT '0' fills every existing invoice with 0 in paid.
                        // Several columns in upgrade14 are positioned AFTER paid, so this column
                        // has to exist before that step runs.
                        command.CommandText = "ALTER TABLE `invoices` ADD COLUMN `paid` TINYINT NOT NULL DEFAULT '0' AFTER `nav_print`";
                        command.ExecuteNonQuery();
                    }

                }

                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.13';", connection))
                {
                    cmd.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                this.errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Upgrade 1.4 -es verzióig
        /// </summary>
        /// <returns>boolean</returns>
        private Boolean upgrade14()
        {
            try
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = this.connection;


                    // Each column in this step has its own existence check, so a database where
                    // some of these columns were already added receives only the missing ones.
                    if (!columnExists("invoices", "partnercountrycode"))
                    {
                        // With NOT NULL DEFAULT '' existing invoices receive an empty
                        // two-character-limited code rather than NULL; bcountrycode below follows
                        // the same definition after bcountry.
                        command.CommandText = "ALTER TABLE `invoices` ADD `partnercountrycode` VARCHAR(2) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' AFTER `partnercountry`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "bcountrycode"))
                    {
                        command.CommandText = "ALTER TABLE `invoices` ADD `bcountrycode` VARCHAR(2) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' AFTER `bcountry`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "balanyiadomentes"))
                    {
                        // On invoices this flag is nullable with default 0, while its counterpart
                        // added to settings further down is NOT NULL TINYINT(1).
                        command.CommandText = "ALTER TABLE `invoices` ADD `balanyiadomentes` TINYINT(4) NULL DEFAULT '0' AFTER `bkata`;";
                        command.ExecuteNonQuery();
                    }
                    
                    // Only nosza_request_id is checked, yet the statement adds twelve columns in
                    // one ALTER, so when nosza_request_id is present the whole block is skipped.
                    if (!columnExists("invoices", "nosza_request_id"))
                    {
                        // MySQL applies the ADD clauses in order. nosza_ignore, added later AFTER
                        // paid, therefore lands directly behind paid and pushes nosza_request_id
                        // further right, giving paid, nosza_ignore, nosza_done, nosza_request_id
                        // and onward. Per the column comments, a true nosza_ignore means the
                        // invoice is not sent and nosza_done 1 means sent.
                        command.CommandText = "ALTER TABLE `invoices` " +
                            "ADD `nosza_request_id` VARCHAR(30) CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `paid`, " +
                            "ADD `nosza_transaction_id` VARCHAR(30) CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `nosza_request_id`, " +
                            "ADD `nosza_received_date` DATETIME NULL DEFAULT NULL AFTER `nosza_transaction_id`, " +
                            "ADD `nosza_status` VARCHAR(30) CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' AFTER `nosza_received_date`, " +
                            "ADD `nosza_error_code` VARCHAR(30) NULL DEFAULT NULL AFTER `nosza_status`, " +
                            "ADD `nosza_message` VARCHAR(100) NULL DEFAULT NULL AFTER `nosza_error_code`, " +
                            "ADD `nosza_oxml` LONGTEXT NOT NULL AFTER `nosza_message`, " +
                            "ADD `nosza_nav_reply` LONGTEXT NOT NULL AFTER `nosza_oxml`, " +
                            "ADD `nosza_ignore` TINYINT(4) NOT NULL DEFAULT '0' COMMENT 'TRUE esetnén nem kerül elküldésre' AFTER `paid`, " +
                            "ADD `nosza_done` TINYINT(4) NOT NULL DEFAULT '0' COMMENT '1 - Elküldve' AFTER `nosza_ignore`, " +
                            "ADD `nosza_raw_response` LONGTEXT CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' AFTER `nosza_nav_reply`, " +
                            "ADD `nosza_finish_date` DATETIME NULL DEFAULT NULL AFTER `nosza_raw_response`;";

                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("invoices", "version"))
                    {
                        // version is placed AFTER nosza_done, so it depends on the block above
                        // having added that column. If nosza_done is missing, this ALTER fails and
                        // the method returns false.
                        command.CommandText = "ALTER TABLE `invoices` ADD `version` TINYINT(4) NOT NULL DEFAULT '0' AFTER `nosza_done`;";

                        command.ExecuteNonQuery();
                    }

                    // producttaxvatratetype is nullable with a NULL default, so existing item
                    // lines carry NULL here.
                    if (!columnExists("items", "producttaxvatratetype"))
                    {
                        command.CommandText = "ALTER TABLE `items` ADD `producttaxvatratetype` VARCHAR(45) CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `producttaxname`;";

                        command.ExecuteNonQuery();
                    }

                    // productcodes_json gets the same definition in items, proformaitems,
                    // deliveryitems, offeritems and products, each time after product_nav_json,
                    // which therefore must already exist in all five tables.
                    if (!columnExists("items", "productcodes_json"))
                    {
                        command.CommandText = "ALTER TABLE `items` ADD `productcodes_json` MEDIUMTEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `product_nav_json`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("items", "product_eloleg_tipus"))
                    {
                        // product_eloleg_tipus is added here only to items; upgrade15 gives the
                        // same definition to the other item tables and to products.
                        command.CommandText = "ALTER TABLE `items` ADD `product_eloleg_tipus` TINYINT(4) NOT NULL DEFAULT '0' AFTER `product_kozv_szolg`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("items", "linenumber"))
                    {
                        // linenumber is NOT NULL with no DEFAULT, so MySQL fills existing item
                        // rows with the type's implicit default of 0.
                        command.CommandText = "ALTER TABLE `items` ADD `linenumber` INT NOT NULL AFTER `entryid`;";
                        command.ExecuteNonQuery();
                    }


                    if (!columnExists("proformaitems", "productcodes_json"))
                    {
                        command.CommandText = "ALTER TABLE `proformaitems` ADD `productcodes_json` MEDIUMTEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `product_nav_json`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("deliveryitems", "productcodes_json"))
                    {
                        command.CommandText = "ALTER TABLE `deliveryitems` ADD `productcodes_json` MEDIUMTEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `product_nav_json`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("offeritems", "productcodes_json"))
                    {
                        command.CommandText = "ALTER TABLE `offeritems` ADD `productcodes_json` MEDIUMTEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `product_nav_json`;";
                        command.ExecuteNonQuery();
                    }

                    // This column must exist before the navdata insert further down, whose rows
                    // list values positionally and therefore must include one for it.
                    if (!columnExists("navdata", "version"))
                    {
                        command.CommandText = "ALTER TABLE `navdata` ADD `version` TINYINT(4) NOT NULL DEFAULT '0' AFTER `description`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("products", "productcodes_json"))
                    {
                        command.CommandText = "ALTER TABLE `products` ADD `productcodes_json` MEDIUMTEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL AFTER `product_nav_json`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("taxes", "VatRateType"))
                    {
                        // With DEFAULT 'Percentage', every existing tax row starts as Percentage
                        // until the name-based updates near the end of this method reclassify the
                        // exempt, out-of-scope and reverse-charge rows.
                        command.CommandText = "ALTER TABLE `taxes` ADD `VatRateType` ENUM('Percentage', 'Exemption', 'OutOfScope', 'DomesticReverseCharge', 'marginSchemeVat', 'marginSchemeNoVat') NOT NULL DEFAULT 'Percentage' AFTER `percentage`;";

                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "balanyiadomentes"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD `balanyiadomentes` TINYINT(1) NOT NULL DEFAULT '0' AFTER `bkata`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "nosza_software"))
                    {
                        // The three settings columns are chained by AFTER. nosza_tech_user can
                        // only be placed once nosza_software exists, and nosza_sandbox only once
                        // nosza_tech_user exists.
                        command.CommandText = "ALTER TABLE `settings` ADD `nosza_software` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' AFTER `default_nav_json`;";
                        command.ExecuteNonQuery();
                    }

                    // This update sits outside any existence check, so every run of this step
                    // overwrites nosza_software in every settings row with the JSON literal,
                    // replacing whatever was stored before.
                    using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET nosza_software = '{\"softwareId\":\"SOFTWARE_ID_PLACEHOLDER\",\"softwareName\":\"Minta Program\",\"softwareOperation\":\"LOCAL_SOFTWARE\"}';", connection))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    // Unlike nosza_software, nosza_tech_user is filled only when its column is
                    // newly added, so a rerun keeps whatever JSON is already stored there.
                    if (!columnExists("settings", "nosza_tech_user"))
                    {
                        command.CommandText = "ALTER TABLE `settings` ADD `nosza_tech_user` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' AFTER `nosza_software`;";
                        command.ExecuteNonQuery();

                        // The column ends up holding an object with all five keys present, each an
                        // empty string, rather than the column's empty-string default.
                        new MySqlCommand("UPDATE `settings` SET `nosza_tech_user` = '{\"userLogin\":\"\",\"userPasswordHash\":\"\",\"userTaxNumber\":\"\",\"userXmlKey\":\"\",\"userXmlExchangeKey\":\"\"}';", connection).ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "nosza_sandbox"))
                    {
                        // Existing settings rows receive 0 in nosza_sandbox.
                        command.CommandText = "ALTER TABLE `settings` ADD `nosza_sandbox` TINYINT(4) NOT NULL DEFAULT '0' AFTER `nosza_tech_user`;";
                        command.ExecuteNonQuery();
                    }
                }

                // IF NOT EXISTS leaves an existing payment table untouched, so a rerun does not
                // fail here. id has no AUTO_INCREMENT, so rows must supply their own ids, as the
                // seed below does with 0 to 5.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `payment` (
                                    `id` int(11) NOT NULL,
                                    `active` tinyint(1) DEFAULT '1',
                                    `name` varchar(150) NOT NULL,
                                    `engname` varchar(150) NOT NULL,
                                    `text` text NOT NULL COMMENT 'pl.: Fizetve, vagy nem fizetés esetén szöveg.',
                                    `engtext` text NOT NULL COMMENT 'pl.: Fizetve, vagy nem fizetés esetén szöveg.',
                                    `date_of_days` int(11) NOT NULL,
                                    `navtype` enum('TRANSFER','CASH','CARD','VOUCHER','OTHER') NOT NULL,
                                    `default` tinyint(1) NOT NULL DEFAULT '0',
                                    `bank` tinyint(4) NOT NULL DEFAULT '1',
                                    `penztar` int(11) NOT NULL DEFAULT '0',
                                    `auto` int(11) NOT NULL DEFAULT '0',
                                    PRIMARY KEY (`id`)
                                  ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // The seed insert uses fixed ids. When the rows are already present, the duplicate
                // primary key makes MySQL reject the statement, and the empty catch lets the
                // method continue to the navdata work instead of returning false.
                try
                {
                    // Only the first row, the transfer method, sets default to 1 and gives 8 in
                    // date_of_days; the cash row gives 0 days and 0 in bank. Rows 2 to 5 leave
                    // engname, text and engtext empty.
                    new MySqlCommand(@"INSERT INTO `payment` (`id`, `active`, `name`, `engname`, `text`, `engtext`, `date_of_days`, `navtype`, `default`, `bank`, `penztar`, `auto`) VALUES
                                    (0,1,'Átutalás','Transfer','Késedelmes fizetés esetén a jegybanki alapkamat 2,5 %-át számoljuk fel!','Késedelmes fizetés esetén a jegybanki alapkamat 2,5 %-át számoljuk fel!',8,'TRANSFER',1,1,0,0),
                                    (1,1,'Készpénz','Cash','FIZETVE!','FIZETVE!',0,'CASH',0,0,0,0),
                                    (2,1,'Postai utánvét','','','',8,'OTHER',0,1,0,0),
                                    (3,1,'Készpénzátutalási megbízás','','','',8,'TRANSFER',0,1,0,0),
                                    (4,1,'Bankkártya','','','',8,'CARD',0,1,0,0),
                                    (5,1,'SZÉP kártya','','','',8,'CARD',0,1,0,0);", connection).ExecuteNonQuery();
                }
                catch (Exception) { }

                // Redefining id as INT(11) NOT NULL without the AUTO_INCREMENT attribute drops
                // that attribute while the insert below runs; the matching ALTER after the insert
                // puts it back.
                new MySqlCommand("ALTER TABLE `navdata` CHANGE COLUMN `id` `id` INT(11) NOT NULL;", connection).ExecuteNonQuery();

                try
                {
                    // No column list is given, so the twelve values per row must equal navdata's
                    // column count, which includes the version column added earlier in this step.
                    // The rows take ids 100 to 124, 25 in all. In the verbatim string, \"" becomes
                    // \" in the SQL, so '[{\""key\"":1' is stored as [{"key":1. On a rerun, the
                    // duplicate ids make the statement fail and the empty catch skips it.
                    new MySqlCommand(@"INSERT INTO `navdata` VALUES (100, 'Henger Űrtartalom', 'tetel:kozl_eszk_inf:foldikozl:hengerur', 'tetel-termek-foldikozl', 'decimal', NULL, NULL, 'NULL', 'Hengerűrtartalom: %ertek%', 'Hengerűrtartalom: %ertek%', 'Henger űrtartalom ccm-ben.', 1),(101, 'Teljesítmény', 'tetel:kozl_eszk_inf:foldikozl:teljesitmeny', 'tetel-termek-foldikozl', 'decimal', NULL, NULL, 'NULL', 'Teljesítmény: ', 'Teljesítmény: ', 'Teljesítmény kW-ban.', 1),(102, 'Első forgalomba helyezés időpontja', 'tetel:kozl_eszk_inf:foldikozl:forgba_datum', 'tetel-termek-foldikozl', 'date', NULL, NULL, 'NULL', 'Első forgalomba helyezés dátuma: %ertek%', 'Első forgalomba helyezés dátuma: %ertek%', 'Első forgalomba helyezés dátuma.', 1),(103, 'Megtett távolság', 'tetel:kozl_eszk_inf:foldikozl:futottkm', 'tetel-termek-foldikozl', 'decimal', NULL, NULL, 'NULL', 'Megtett távolság km-ben: %ertek%', 'Megtett távolság km-ben: %ertek%', 'Megtett távolság km-ben.', 1),(104, 'Teljes felszállási tömeg', 'tetel:kozl_eszk_inf:legikozl:felsztomeg', 'tetel-termek-legikozl', 'decimal', NULL, NULL, 'NULL', 'Teljes felszállási tömeg: %ertek%', 'Teljes felszállási tömeg: %ertek%', 'Teljes felszállási tömeg.', 1),(105, 'Légi kereskedelem', 'tetel:kozl_eszk_inf:legikozl:legiker', 'tetel-termek-legikozl', 'boolean', NULL, NULL, 'NULL', 'A jármű légi kereskedelmi eszköz.', 'A jármű légi kereskedelmi eszköz.', 'Értéke true ha a jármű az ÁFA tv. 259.§ 25. c) szerinti kivétel alá tartozik', 1),(106, 'Repült órák száma', 'tetel:kozl_eszk_inf:legikozl:repultora', 'tetel-termek-legikozl', 'decimal', NULL, NULL, 'NULL', 'Repült órák száma: %ertek%', 'Repült órák száma: %ertek%', 'Repült órák száma.', 1),(107, 'Hajó hossza', 'tetel:kozl_eszk_inf:vizikozl:hajo_hossz', 'tetel-termek-vizikozl', 'decimal', NULL, NULL, 'NULL', 'Hajó hossza: %ertek%', 'Hajó hossza: %ertek%', 'Hajó hossza.', 1),(108, 'Hajózott órák száma', 'tetel:kozl_eszk_inf:vizikozl:hajozott_ora', 'tetel-termek-vizikozl', 'date', NULL, NULL, 'NULL', 'Hajózott órák száma: %ertek%', 'Hajózott órák száma: %ertek%', 'Hajózott órák száma', 1),(109, 'Pénzforgalmi elszámolás', 'fej:zaradekok:penzforgelsz', 'szla', 'boolean', NULL, NULL, 'NULL', 'Pénzforgalmi elszámolás.', 'Pénzforgalmi elszámolás.', '\""Bejelölendő, ha pénzforgalmi elszámolás. Különös szabályok szerinti (ÁFA tv. XIII/A. fejezete) adózás alkalmazása esetében.\""', 1),(110, 'Önszámlázás', 'fej:zaradekok:onszamla', 'szla', 'boolean', NULL, NULL, 'NULL', 'Önszámlázás.', 'Önszámlázás.', '\""Bejelölendő, ha önszámlázás. Ha a számlát a terméket beszerző vagy a szolgáltatást igénybe vevő állítja ki.\""', 1),(111, 'Első forgalomba helyezés időpontja', 'tetel:kozl_eszk_inf:legikozl:forgba_datum', 'tetel-termek-legikozl', 'date', NULL, NULL, 'NULL', 'Első forgalomba helyezés dátuma: %ertek%', 'Első forgalomba helyezés dátuma: %ertek%', 'Első forgalomba helyezés dátuma.', 1),(112, 'Első forgalomba helyezés időpontja', 'tetel:kozl_eszk_inf:vizikozl:forgba_datum', 'tetel-termek-vizikozl', 'date', NULL, NULL, 'NULL', 'Első forgalomba helyezés dátuma: %ertek%', 'Első forgalomba helyezés dátuma: %ertek%', 'Első forgalomba helyezés dátuma.', 1),(113, 'Különbözet szerinti szabályozás', 'tetel:zaradekok:kulonb_szer_szab', 'tetel', 'enum', NULL, NULL, '[{\""key\"":1,\""value\"":\""Utazási irodák\""},{\""key\"":2,\""value\"":\""használt cikkek\""},{\""key\"":3,\""value\"":\""műalkotások\""},{\""key\"":4,\""value\"":\""gyűjtemények és régiségek\""}]', 'Különbözet szerinti szabályozás - %ertek%', 'Különbözet szerinti szabályozás - %ertek%', 'Különbözet szerinti szabályozás.', 1),(114, 'Földgáz, villamos energia, szén jövedéki adója forintban - Jöt. 118. § (2)', 'tetel:zaradekok:energia_ado', 'tetel', 'decimal', NULL, NULL, 'NULL', 'Földgáz, villamos energia, szén jövedéki adója forintban: %ertek%', 'Földgáz, villamos energia, szén jövedéki adója forintban: %ertek%', 'Az energia értékesítést végző adóalany köteles a számlán elkülönítve feltüntetni az adó összegét.', 1),(115, 'Jövedéki engedély száma', 'fej:zaradekok:jov_eng_keresk_jov_ert:eng_szam', 'szla', 'string', NULL, NULL, 'NULL', 'Jövedéki engedély száma: %ertek%', 'Jövedéki engedély száma: %ertek%', 'Jövedéki engedély száma.', 1),(116, 'Betétdíj jellegű', 'tetel:zaradekok:betet_dij', 'tetel', 'boolean', NULL, NULL, 'NULL', 'Betétdíj jellegű', 'Betétdíj jellegű', 'Értéke true, ha a tétel betétdíj jellegű', 1),(117, 'A jármű az ÁFA tv. 259.§ 25. b) szerinti kivétel alá tartozik', 'tetel:kozl_eszk_inf:vizikozl:activityReferred', 'tetel-termek-vizikozl', 'boolean', NULL, NULL, '', 'A jármű az ÁFA tv. 259.§ 25. b) szerinti kivétel alá tartozik', 'A jármű az ÁFA tv. 259.§ 25. b) szerinti kivétel alá tartozik', 'Értéke true, ha a jármű az ÁFA tv. 259.§ 25. b) szerinti kivétel alá tartozik', 1),(118, 'Gázolaj beszerzés országkód', 'tetel:asvanyolaj:countryCode', 'tetel-termek-asvanyolaj', 'string', NULL, NULL, 'NULL', 'Gázolaj beszerzés országkód: %ertek%', 'Gázolaj beszerzés országkód: %ertek%', 'Az országkód az ISO 3166 alpha-2 szabvány szerint', 1),(119, 'Gázolaj beszerzés  irányítószám', 'tetel:asvanyolaj:postalCode', 'tetel-termek-asvanyolaj', 'string', NULL, NULL, 'NULL', 'Gázolaj beszerzés  irányítószám: %ertek%', 'Gázolaj beszerzés  irányítószám: %ertek%', 'Irányítószám (amennyiben nem értelmezhető, 0000 értékkel kell kitölteni)', 1),(120, 'Gázolaj beszerzés település', 'tetel:asvanyolaj:city', 'tetel-termek-asvanyolaj', 'string', NULL, NULL, 'NULL', 'Gázolaj beszerzés település: %ertek%', 'Gázolaj beszerzés település: %ertek%', 'Település', 1),(121, 'Gázolaj beszerzés további címadatok', 'tetel:asvanyolaj:additionalAddressDetail', 'tetel-termek-asvanyolaj', 'string', NULL, NULL, 'NULL', 'Gázolaj beszerzés további címadatok: %ertek%', 'Gázolaj beszerzés további címadatok: %ertek%', 'További címadatok (pl. közterület neve és jellege, házszám, emelet, ajtó, helyrajzi szám, stb.)', 1),(122, 'Gázolaj beszerzés dátuma', 'tetel:asvanyolaj:purchaseDate', 'tetel-termek-asvanyolaj', 'date', NULL, NULL, 'NULL', 'Gázolaj beszerzés dátuma: %ertek%', 'Gázolaj beszerzés dátuma: %ertek%', 'Gázolaj beszerzés dátuma', 1),(123, 'Gázolaj beszerzés kereskedelmi jármű forgalmi rendszáma', 'tetel:asvanyolaj:vehicleRegistrationNumber', 'tetel-termek-asvanyolaj', 'string', NULL, NULL, 'NULL', 'Gázolaj beszerzés kereskedelmi jármű forgalmi rendszáma: %ertek%', 'Gázolaj beszerzés kereskedelmi jármű forgalmi rendszáma: %ertek%', 'Kereskedelmi jármű forgalmi rendszáma (csak betűk és számok)', 1),(124, 'A Neta tv-ben meghatározott adókötelezettség az adó alanyát terheli. 2011. évi CIII. tv. 3.§(2)', 'tetel:neta', 'tetel', 'boolean', NULL, NULL, 'NULL', 'A Neta tv-ben meghatározott adókötelezettség az adó alanyát terheli. 2011. évi CIII. tv. 3.§(2)', 'A Neta tv-ben meghatározott adókötelezettség az adó alanyát terheli. 2011. évi CIII. tv. 3.§(2)', 'Értéke true, ha a Neta tv-ben meghatározott adókötelezettség az adó alanyát terheli. 2011. évi CIII. tv. 3.§(2)', 1);", connection).ExecuteNonQuery();
                }
                catch (Exception) { }

                // Restoring AUTO_INCREMENT runs whether or not the insert succeeded, because the
                // insert's failure is caught just above. InnoDB then continues numbering after the
                // highest existing id, so with 124 as the largest, the next generated id is 125.
                new MySqlCommand("ALTER TABLE `navdata` CHANGE COLUMN `id` `id` INT(11) NOT NULL AUTO_INCREMENT;", connection).ExecuteNonQuery();

                // Each update matches one exact tax name. Rows with any other name keep the
                // Percentage default, and repeating these statements yields the same result.
                new MySqlCommand("UPDATE `taxes` SET `VatRateType` = 'Exemption' WHERE `name` = 'AM';", connection).ExecuteNonQuery();
                new MySqlCommand("UPDATE `taxes` SET `VatRateType` = 'Exemption' WHERE `name` = 'Alanyi adómentes';", connection).ExecuteNonQuery();
                new MySqlCommand("UPDATE `taxes` SET `VatRateType` = 'Exemption' WHERE `name` = 'EU adómentes';", connection).ExecuteNonQuery();
                new MySqlCommand("UPDATE `taxes` SET `VatRateType` = 'Exemption' WHERE `name` = 'Mentes az adó alól';", connection).ExecuteNonQuery();
                new MySqlCommand("UPDATE `taxes` SET `VatRateType` = 'OutOfScope' WHERE `name` = 'Áfakörön kívüli';", connection).ExecuteNonQuery();
                new MySqlCommand("UPDATE `taxes` SET `VatRateType` = 'DomesticReverseCharge' WHERE `name` = 'Fordított ÁFA';", connection).ExecuteNonQuery();

                // Invoices dated before the cutoff literal in the WHERE clause get nosza_ignore 1;
                // invoices on or after it keep the default 0.
                new MySqlCommand("UPDATE `invoices` SET `nosza_ignore` = 1 WHERE `invoicedate` < '2018-07-01 00:00:00';", connection).ExecuteNonQuery();

                // The version moves to '1.14' only after everything above has run without an
                // uncaught exception, with the two swallowed inserts counted as passing.
                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.14';", connection))
                {
                    cmd.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                // Because each ALTER commits at once, a failure midway through this long step
                // leaves some of its columns in place; the per-column existence checks let a later
                // run pick up from there.
                connection.Close();
                this.errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Upgrade 1.5 -es verzióig
        /// </summary>
        /// <returns>boolean</returns>
        private Boolean upgrade15()
        {
            try
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand())
                {
                    command.Connection = this.connection;


                    // This step gives product_eloleg_tipus, which upgrade14 added only to items,
                    // to the proforma, delivery and offer item tables and to products. Each table
                    // needs product_kozv_szolg for the AFTER placement.
                    if (!columnExists("proformaitems", "product_eloleg_tipus"))
                    {
                        command.CommandText = "ALTER TABLE `proformaitems` ADD `product_eloleg_tipus` TINYINT(4) NOT NULL DEFAULT '0' AFTER `product_kozv_szolg`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("deliveryitems", "product_eloleg_tipus"))
                    {
                        command.CommandText = "ALTER TABLE `deliveryitems` ADD `product_eloleg_tipus` TINYINT(4) NOT NULL DEFAULT '0' AFTER `product_kozv_szolg`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("offeritems", "product_eloleg_tipus"))
                    {
                        command.CommandText = "ALTER TABLE `offeritems` ADD `product_eloleg_tipus` TINYINT(4) NOT NULL DEFAULT '0' AFTER `product_kozv_szolg`;";
                        command.ExecuteNonQuery();
                    }

                    if (!columnExists("products", "product_eloleg_tipus"))
                    {
                        command.CommandText = "ALTER TABLE `products` ADD `product_eloleg_tipus` TINYINT(4) NOT NULL DEFAULT '0' AFTER `product_kozv_szolg`;";
                        command.ExecuteNonQuery();
                    }
                }

                // '1.15' is written only after all four checks and their ALTERs have finished; a
                // failure in any of them leaves '1.14' in place.
                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.15';", connection))
                {
                    cmd.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                this.errorBox(e);
                return false;
            }
            return true;
        }
    }
}
