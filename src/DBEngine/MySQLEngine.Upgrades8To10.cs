/*
 * Three schema upgrade steps for the MySQL database. Each step brings the schema to one version
 * (1.08, 1.09 or 1.10) and then writes that version into the settings table. Every step opens the
 * shared connection field, runs its statements one at a time, records the new version as its last
 * statement and closes the connection. On any exception it closes the connection, passes the
 * exception to errorBox and returns false. The steps must run in order: upgrade9 adds a key to a
 * table that upgrade8 creates, and upgrade10 alters phone_items, which upgrade9 creates. No
 * transaction wraps the statements, so whatever ran before a failure stays in the database.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Upgrade to version 1.08.
        /// </summary>
        private bool upgrade8()
        {
            // Moves the four penztar tables aside under a bkp_ prefix and builds new, empty ones
            // with the old names. The only row it writes is one default penztarak entry. The data
            // in the bkp_ tables is not copied back here. It returns true only if every statement
            // and the version update succeed.
            try
            {
                // The connection must be closed on entry, because MySqlConnection.Open throws
                // InvalidOperationException on an open connection. That exception would land in
                // the catch below and make the step return false.
                connection.Open();
                // One command object serves all four renames. Only its CommandText is swapped
                // between executions.
                using (var cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    // RENAME TABLE fails if the target name already exists. A second run of this
                    // step therefore throws at the first rename whose bkp_ table is already
                    // present, and nothing after it runs.
                    cmd.CommandText = "RENAME TABLE `penztarak` TO `bkp_penztarak`;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "RENAME TABLE `penztar_zarasok` TO `bkp_penztar_zarasok`;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "RENAME TABLE `penztari_bizonylatok` TO `bkp_penztari_bizonylatok`;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "RENAME TABLE `penztari_bizonylat_tetelek` TO `bkp_penztari_bizonylat_tetelek`;";
                    cmd.ExecuteNonQuery();
                }

                // This CREATE works only because the rename above has freed the name. Running it
                // before the rename would fail with a table-exists error.
                new MySqlCommand(@"CREATE TABLE `penztarak` (
                                    `id` int(11) NOT NULL AUTO_INCREMENT,
                                    `nev` varchar(100) NOT NULL,
                                    `penznem` varchar(5) NOT NULL,
                                    `nyito_egyenleg` double NOT NULL,
                                    `penztarnaplo_jel` varchar(100) NOT NULL,
                                    `munkanaplo_jel` varchar(100) NOT NULL,
                                    `utolso_zaras` datetime DEFAULT NULL,
                                    `beveteli_prefix` varchar(5) NOT NULL,
                                    `kiadasi_prefix` varchar(5) NOT NULL,
                                    `atadasi_prefix` varchar(5) NOT NULL,
                                    `last_beveteli_sorszam` varchar(20) DEFAULT NULL,
                                    `last_kiadasi_sorszam` varchar(20) DEFAULT NULL,
                                    `last_atadasi_sorszam` varchar(20) DEFAULT NULL,
                                    `jelentes_prefix` varchar(5) NOT NULL,
                                    `last_jelentes_sorszam` varchar(11) DEFAULT NULL,
                                    PRIMARY KEY (`id`)
                                  ) ENGINE=InnoDB AUTO_INCREMENT=10 DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // This is the one seed row. Because penztarak is created with AUTO_INCREMENT=10,
                // this row receives id 10. The last_* counters are set to empty strings rather
                // than NULL. utolso_zaras is left out, so it takes its NULL default. The string
                // '0' is stored into the double column nyito_egyenleg as 0.
                new MySqlCommand(@"INSERT INTO `penztarak` (`nev`, `penznem`, `penztarnaplo_jel`, `munkanaplo_jel`, `nyito_egyenleg`, `beveteli_prefix`, `kiadasi_prefix`, `atadasi_prefix`, `jelentes_prefix`, `last_beveteli_sorszam`, `last_kiadasi_sorszam`, `last_atadasi_sorszam`, `last_jelentes_sorszam`) VALUES ('Főpénztár', 'HUF', '', '', '0', 'B01', 'K01', 'A01', 'J01', '', '', '', '');", connection).ExecuteNonQuery();

                // Its first inserted row will receive id 4 because of AUTO_INCREMENT=4.
                new MySqlCommand(@"CREATE TABLE `penztar_zarasok` (
                                    `id` int(11) NOT NULL AUTO_INCREMENT,
                                    `penztarid` int(11) NOT NULL,
                                    `osszeg` double NOT NULL,
                                    `zaras_datum` datetime NOT NULL,
                                    `jelentes_sorszam` varchar(20) NOT NULL,
                                    PRIMARY KEY (`id`)
                                  ) ENGINE=InnoDB AUTO_INCREMENT=4 DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // Numbering starts at 14. mellekletek defaults to 0 when an insert omits it. The
                // storno, stornoed and atadas_* columns, partnerid and partneradoszam may be NULL;
                // every other column must be supplied.
                new MySqlCommand(@"CREATE TABLE `penztari_bizonylatok` (
                                    `id` int(11) NOT NULL AUTO_INCREMENT,
                                    `partnerid` int(11) DEFAULT NULL,
                                    `partnernev` varchar(100) NOT NULL,
                                    `partnerorszag` varchar(100) NOT NULL,
                                    `partnerirsz` varchar(20) NOT NULL,
                                    `partnervaros` varchar(100) NOT NULL,
                                    `partnercim` varchar(100) NOT NULL,
                                    `partneradoszam` varchar(20) DEFAULT NULL,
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
                                  ) ENGINE=InnoDB AUTO_INCREMENT=14 DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // This table is created without a primary key. upgrade9 later adds an
                // AUTO_INCREMENT id key to it if the id column is still missing.
                new MySqlCommand(@"CREATE TABLE `penztari_bizonylat_tetelek` (
                                    `penztari_bizonylat_id` int(11) NOT NULL,
                                    `entryid` int(11) NOT NULL,
                                    `jogcim` varchar(45) NOT NULL,
                                    `bizonylatszam` varchar(50) NOT NULL,
                                    `szovegid` int(11) NOT NULL,
                                    `szoveg` varchar(100) NOT NULL,
                                    `osszeg` double NOT NULL
                                  ) ENGINE=InnoDB DEFAULT CHARSET=utf8;", connection).ExecuteNonQuery();

                // The version is written last, so settings shows 1.08 only after every earlier
                // statement has run without an exception.
                using (MySqlCommand ucmd = new MySqlCommand("UPDATE settings SET version = '1.08';", connection))
                {
                    ucmd.ExecuteNonQuery();
                }

                // Closing here leaves the connection closed for the next upgrade step, whose Open
                // would otherwise throw.
                connection.Close();
            }
            catch (Exception ex)
            {
                // Closing in the catch as well means a failed step still leaves the connection
                // closed.
                connection.Close();

                errorBox(ex);

                // false tells the caller that the schema did not reach 1.08, even though some
                // statements above may already be applied.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Upgrade to version 1.09.
        /// </summary>
        private bool upgrade9()
        {
            // Every change here is guarded, by columnExists or by CREATE TABLE IF NOT EXISTS. A
            // rerun after a partial failure skips the parts already done and continues from the
            // first missing one.
            try
            {
                connection.Open();
                using (var cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    // columnExists is called while the connection is open. Each ALTER runs only
                    // when it returns false for that table and column.
                    if (!columnExists("deliveryitems", "id"))
                    {
                        // FIRST places the new column at the start of the table. MySQL requires an
                        // AUTO_INCREMENT column to be a key, so the primary key is added in the
                        // same statement. Existing rows are numbered 1, 2, 3 and so on.
                        cmd.CommandText = "ALTER TABLE `deliveryitems` ADD COLUMN `id` INT NOT NULL AUTO_INCREMENT FIRST, ADD PRIMARY KEY (`id`);";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("items", "id"))
                    {
                        cmd.CommandText = "ALTER TABLE `items` ADD COLUMN `id` INT NOT NULL AUTO_INCREMENT FIRST, ADD PRIMARY KEY (`id`);";
                        cmd.ExecuteNonQuery();
                    }

                    // penztari_bizonylat_tetelek is the table upgrade8 created without a key, so
                    // on a database built by upgrade8 this branch runs.
                    if (!columnExists("penztari_bizonylat_tetelek", "id"))
                    {
                        cmd.CommandText = "ALTER TABLE `penztari_bizonylat_tetelek` ADD COLUMN `id` INT NOT NULL AUTO_INCREMENT FIRST, ADD PRIMARY KEY (`id`);";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("proformaitems", "id"))
                    {
                        cmd.CommandText = "ALTER TABLE `proformaitems` ADD COLUMN `id` INT NOT NULL AUTO_INCREMENT FIRST, ADD PRIMARY KEY (`id`);";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("receiveitems", "id"))
                    {
                        cmd.CommandText = "ALTER TABLE `receiveitems` ADD COLUMN `id` INT NOT NULL AUTO_INCREMENT FIRST, ADD PRIMARY KEY (`id`);";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("offeritems", "id"))
                    {
                        cmd.CommandText = "ALTER TABLE `offeritems` ADD COLUMN `id` INT NOT NULL AUTO_INCREMENT FIRST, ADD PRIMARY KEY (`id`);";
                        cmd.ExecuteNonQuery();
                    }

                    // settings gets an id key like the item tables. The version updates below
                    // still write to every settings row, because they have no WHERE clause.
                    if (!columnExists("settings", "id"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `id` INT NOT NULL AUTO_INCREMENT FIRST, ADD PRIMARY KEY (`id`);";
                        cmd.ExecuteNonQuery();
                    }

                    // The two documentsender columns are checked separately. A database that
                    // already has one of them still receives the other.
                    if (!columnExists("settings", "documentsender_subject"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `documentsender_subject` text NOT NULL;";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("settings", "documentsender_message"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `documentsender_message` text NOT NULL;";
                        cmd.ExecuteNonQuery();
                    }

                    // AFTER `productengname` requires that column to exist in each of these five
                    // tables. If it is missing, the ALTER throws and the remaining statements of
                    // this step are skipped.
                    if (!columnExists("items", "productgroup"))
                    {
                        cmd.CommandText = "ALTER TABLE `items` ADD COLUMN `productgroup` VARCHAR(255) NULL AFTER `productengname`;";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("receiveitems", "productgroup"))
                    {
                        cmd.CommandText = "ALTER TABLE `receiveitems` ADD COLUMN `productgroup` VARCHAR(255) NULL AFTER `productengname`;";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("deliveryitems", "productgroup"))
                    {
                        cmd.CommandText = "ALTER TABLE `deliveryitems` ADD COLUMN `productgroup` VARCHAR(255) NULL AFTER `productengname`;";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("proformaitems", "productgroup"))
                    {
                        cmd.CommandText = "ALTER TABLE `proformaitems` ADD COLUMN `productgroup` VARCHAR(255) NULL AFTER `productengname`;";
                        cmd.ExecuteNonQuery();
                    }

                    if (!columnExists("offeritems", "productgroup"))
                    {
                        cmd.CommandText = "ALTER TABLE `offeritems` ADD COLUMN `productgroup` VARCHAR(255) NULL AFTER `productengname`;";
                        cmd.ExecuteNonQuery();
                    }
                }

                // IF NOT EXISTS gives the table creation the same rerun behaviour as the column
                // guards. The unique index on phonenumber makes an insert of an already stored
                // number fail.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `phones` (
                                                                `id` INT NOT NULL AUTO_INCREMENT,
                                                                `phonenumber` VARCHAR(20) NOT NULL,
                                                                `partnerid` INT NOT NULL,
                                                                PRIMARY KEY (`id`),
                                                                UNIQUE INDEX `phonenumber_UNIQUE` (`phonenumber` ASC));", connection).ExecuteNonQuery();

                // The composite index on (partnerid, phoneid) also serves lookups on partnerid
                // alone, as the leftmost prefix. The separate index covers lookups on phoneid
                // alone. phoneid and productid may be NULL.
                new MySqlCommand(@"CREATE TABLE IF NOT EXISTS `phone_items` (
                                                                    `id` INT NOT NULL AUTO_INCREMENT,
                                                                    `partnerid` INT NOT NULL,
                                                                    `phoneid` INT NULL,
                                                                    `phone_item_type` TINYINT NOT NULL,
                                                                    `productid` INT NULL,
                                                                    `productname` VARCHAR(100) NOT NULL,
                                                                    `productcode` VARCHAR(100) NOT NULL,
                                                                    `productprice` DOUBLE NOT NULL,
                                                                    `productdiscount` DOUBLE NOT NULL,
                                                                    `productunit` VARCHAR(20) NOT NULL,
                                                                    `productquantity` DOUBLE NOT NULL,
                                                                    `producttax` DOUBLE NOT NULL,
                                                                    `producttaxname` VARCHAR(50) NOT NULL,
                                                                    `productimportnum` VARCHAR(100) NOT NULL,
                                                                    `productcomment` TEXT NULL,
                                                                    `productengname` VARCHAR(100) NOT NULL DEFAULT '',
                                                                    PRIMARY KEY (`id`),
                                                                    INDEX `phone_items_partnerid_phone_id_idx` (`partnerid` ASC, `phoneid` ASC),
                                                                    INDEX `phone_items_phone_id_idx` (`phoneid` ASC));", connection).ExecuteNonQuery();

                // The version is recorded only after every guarded change and both tables exist.
                using (MySqlCommand ucmd = new MySqlCommand("UPDATE settings SET version = '1.09';", connection))
                {
                    ucmd.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();

                errorBox(ex);

                return false;
            }
            return true;
        }

        /// <summary>
        /// Upgrade to version 1.10.
        /// </summary>
        private bool upgrade10()
        {
            // Widens the product name and English name columns to VARCHAR(500) in products and in
            // six item tables. There are no guards here: changing a column to the definition it
            // already has succeeds, so repeating these statements does not throw for that reason.
            try
            {
                // Like the other steps, this requires a closed connection on entry.
                connection.Open();
                using (var cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    // CHANGE COLUMN with the same old and new name keeps the name and redefines
                    // only the type and the nullability.
                    cmd.CommandText = "ALTER TABLE `products` CHANGE COLUMN `name` `name` VARCHAR(500) NOT NULL;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `items` CHANGE COLUMN `productname` `productname` VARCHAR(500) NOT NULL;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `deliveryitems` CHANGE COLUMN `productname` `productname` VARCHAR(500) NOT NULL;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `receiveitems` CHANGE COLUMN `productname` `productname` VARCHAR(500) NOT NULL;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `offeritems` CHANGE COLUMN `productname` `productname` VARCHAR(500) NOT NULL;";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `proformaitems` CHANGE COLUMN `productname` `productname` VARCHAR(500) NOT NULL;";
                    cmd.ExecuteNonQuery();

                    // phone_items exists only after upgrade9. On a database without it this
                    // statement throws, and the widenings already done above stay applied.
                    cmd.CommandText = "ALTER TABLE `phone_items` CHANGE COLUMN `productname` `productname` VARCHAR(500) NOT NULL;";
                    cmd.ExecuteNonQuery();

                    // The engname columns keep DEFAULT ''. An insert that omits them therefore
                    // stores an empty string, which the NOT NULL constraint accepts.
                    cmd.CommandText = "ALTER TABLE `products` CHANGE COLUMN `engname` `engname` VARCHAR(500) NOT NULL DEFAULT '';";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `items` CHANGE COLUMN `productengname` `productengname` VARCHAR(500) NOT NULL DEFAULT '';";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `deliveryitems` CHANGE COLUMN `productengname` `productengname` VARCHAR(500) NOT NULL DEFAULT '';";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `receiveitems` CHANGE COLUMN `productengname` `productengname` VARCHAR(500) NOT NULL DEFAULT '';";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `offeritems` CHANGE COLUMN `productengname` `productengname` VARCHAR(500) NOT NULL DEFAULT '';";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `proformaitems` CHANGE COLUMN `productengname` `productengname` VARCHAR(500) NOT NULL DEFAULT '';";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "ALTER TABLE `phone_items` CHANGE COLUMN `productengname` `productengname` VARCHAR(500) NOT NULL DEFAULT '';";
                    cmd.ExecuteNonQuery();
                }

                // Version 1.10 is written only after all fourteen column changes have succeeded.
                using (MySqlCommand ucmd = new MySqlCommand("UPDATE settings SET version = '1.10';", connection))
                {
                    ucmd.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception ex)
            {
                // The connection is closed before errorBox is called, so it does not stay open
                // after the failure.
                connection.Close();

                errorBox(ex);

                // false means settings still holds the previous version, although some columns may
                // already be widened.
                return false;
            }
            return true;
        }
    }
}
