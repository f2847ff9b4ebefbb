/*
 * Brings an older MySQL schema up to the layouts tagged as version 1.01 and 1.02 in the settings
 * table. Each upgrade method opens the shared connection and adds a column only where columnExists
 * reports it missing. Each method creates tables only with IF NOT EXISTS, so a repeated run skips
 * what is already in place. Each method writes the new version string as its last statement and
 * closes the connection. On any exception it closes the connection, hands the error to errorBox
 * and returns false, so a caller can stop before running the next step.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.IO.Compression;
using Ionic.Zip;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Shared by every method of this partial class; it must already be constructed and closed
        /// when an upgrade method is called, because each method calls Open on it and ADO.NET
        /// throws if the connection is already open.
        /// </summary>
        MySqlConnection connection = null;

        // XE kezelese
        private bool upgrade1()
        {
            try
            {
                // No transaction wraps the following statements, and MySQL commits ALTER TABLE
                // implicitly, so columns added before a failure stay in place.
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    // The existence checks let this method run again after a partial failure; only
                    // the columns columnExists reports missing are added.
                    if (!columnExists("invoices", "currencyType"))
                    {
                        // Existing invoices get currencyType 0 and currencyValue 1 from the column
                        // defaults, so old rows read as unconverted amounts in their original
                        // currency.
                        cmd.CommandText = "ALTER TABLE `invoices` ADD COLUMN `currencyType` tinyint NOT NULL DEFAULT 0;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("invoices", "currencyValue"))
                    {
                        cmd.CommandText = "ALTER TABLE `invoices` ADD COLUMN `currencyValue` double NOT NULL DEFAULT 1;";
                        cmd.ExecuteNonQuery();
                    }
                    // Two statements in one command text: the admin account gets deleted = 0, and
                    // the version is set last so it changes only after both currency columns are
                    // present.
                    cmd.CommandText = "UPDATE users SET deleted = 0 WHERE ident = 'admin';" +
                        "UPDATE settings SET version = '1.01';";
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                // Closing a connection that never opened or is already closed does not throw in
                // ADO.NET, so this also covers a failure inside Open.
                connection.Close();
                errorBox(ex);
                return false;
            }
            return true;
        }

        // 1.02. frissitese
        private bool upgrade2()
        {
            try
            {
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    // PRODUCT kezeles
                    if (!columnExists("products", "stockType"))
                    {
                        // Existing products default to stockType 0, stockSize 0 and factorynums 0;
                        // minStockSize is nullable and stays NULL for them.
                        cmd.CommandText = "ALTER TABLE `products` ADD COLUMN `stockType` TINYINT NOT NULL DEFAULT 0;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("products", "stockSize"))
                    {
                        cmd.CommandText = "ALTER TABLE `products` ADD COLUMN `stockSize` DOUBLE NOT NULL DEFAULT 0;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("products", "minStockSize"))
                    {
                        cmd.CommandText = "ALTER TABLE `products` ADD COLUMN `minStockSize` DOUBLE NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("products", "factorynums"))
                    {
                        cmd.CommandText = "ALTER TABLE `products` ADD COLUMN `factorynums` TINYINT NOT NULL DEFAULT 0;";
                        cmd.ExecuteNonQuery();
                    }
                    // ITEMS kezeles
                    if (!columnExists("items", "productstocktype"))
                    {
                        // These three item columns match the productstocktype, productfactorynums
                        // and productfactorynum columns of receiveitems created below.
                        cmd.CommandText = "ALTER TABLE `items` ADD COLUMN `productstocktype` TINYINT NOT NULL DEFAULT 0;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("items", "productfactorynums"))
                    {
                        cmd.CommandText = "ALTER TABLE `items` ADD COLUMN `productfactorynums` TINYINT NOT NULL DEFAULT 0;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("items", "productfactorynum"))
                    {
                        // NOT NULL with no explicit default, so MySQL fills existing rows with the
                        // type's implicit default, an empty string.
                        cmd.CommandText = "ALTER TABLE `items` ADD COLUMN `productfactorynum` VARCHAR(20) NOT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    // SETTINGS BIZONYLAT KEZELES
                    if (!columnExists("settings", "receivedoccopies"))
                    {
                        // The receive-document print settings start at two copies, margins of 1
                        // and logo position 0; receivedoclogo is nullable and starts empty.
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedoccopies` int NOT NULL DEFAULT 2;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "receivedocfootinfo"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedocfootinfo` text NOT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "receivedocmarginleft"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedocmarginleft` float NOT NULL DEFAULT '1';";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "receivedocmarginright"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedocmarginright` float NOT NULL DEFAULT '1';";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "receivedocmargintop"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedocmargintop` float NOT NULL DEFAULT '1';";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "receivedocmarginbottom"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedocmarginbottom` float NOT NULL DEFAULT '1';";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "receivedoclogo"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedoclogo` longblob;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "receivedoclogoposition"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `receivedoclogoposition` int NOT NULL DEFAULT '0';";
                        cmd.ExecuteNonQuery();
                    }
                    // KATA UJ VAGY NE
                    if (!columnExists("settings", "bkata"))
                    {
                        // Nullable with default 0, both on settings and on each invoice, so rows
                        // that existed before this step read as 0.
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `bkata` TINYINT NULL DEFAULT '0';";
                        cmd.ExecuteNonQuery();
                    }
                    // INV KATA UJ VAGY NE
                    if (!columnExists("invoices", "bkata"))
                    {
                        cmd.CommandText = "ALTER TABLE `invoices` ADD COLUMN `bkata` TINYINT NULL DEFAULT '0';";
                        cmd.ExecuteNonQuery();
                    }
                }
                // kell egy pici kodolas a bizonylatok tablahoz
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    // IF NOT EXISTS leaves an existing receivedocs table untouched, even if its
                    // columns differ. Its currency, currencyType and currencyValue defaults
                    // ('HUF', 0, 1) match those given to invoices in upgrade1.
                    cmd.CommandText = "CREATE TABLE IF NOT EXISTS receivedocs (" +
                        "id int(11) NOT NULL AUTO_INCREMENT, " +
                        "userid int(11) NOT NULL, " +
                        "partnerid int(11) DEFAULT NULL, " +
                        "partnername varchar(100) NOT NULL, " +
                        "partnercountry varchar(100) NOT NULL, " +
                        "partnerarea varchar(20) NOT NULL, " +
                        "partnercity varchar(100) NOT NULL, " +
                        "partneraddress varchar(100) NOT NULL, " +
                        "partnertaxnum varchar(15) NOT NULL, " +
                        "partnerbank varchar(128) NOT NULL, " +
                        "partnerban varchar(50) DEFAULT NULL, " +
                        "completedate datetime NOT NULL, " +
                        "receivedate datetime NOT NULL, " +
                        "paymethod tinyint(4) NULL, " +
                        "invoicenum varchar(20) NOT NULL, " +
                        "receivedocnum varchar(20) NOT NULL, " +
                        "price double NOT NULL, " +
                        "taxvalue double NOT NULL, " +
                        "totalprice double NOT NULL, " +
                        "currency varchar(5) NOT NULL DEFAULT 'HUF', " +
                        "currencyType tinyint(4) NOT NULL DEFAULT '0', " +
                        "currencyValue double NOT NULL DEFAULT '1', " +
                        "comment varchar(256) NOT NULL, " +
                        "footinfo text NOT NULL, " +
                        "bname varchar(100) NOT NULL, " +
                        "bcountry varchar(100) NOT NULL, " +
                        "barea varchar(20) NOT NULL, " +
                        "bcity varchar(100) NOT NULL, " +
                        "baddress varchar(100) NOT NULL, " +
                        "btaxnum varchar(15) NOT NULL, " +
                        "bbank varchar(128) NOT NULL, " +
                        "bban varchar(50) NOT NULL, " +
                        "storno varchar(20) DEFAULT NULL, " +
                        "stornoed tinyint(4) DEFAULT '0', " +
                        "printcount int(11) NOT NULL, " +
                        "PRIMARY KEY (id)" +
                        ") ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                    cmd.ExecuteNonQuery();
                    // The line table declares neither a primary key nor an auto-increment column;
                    // receivedocid and entryid carry the link to a receivedocs row, and any check
                    // on them is left to the application.
                    cmd.CommandText = "CREATE TABLE IF NOT EXISTS receiveitems (" +
                        "receivedocid int(11) NOT NULL, " +
                        "entryid int(11) NOT NULL, " +
                        "productid int(11) NOT NULL, " +
                        "productname varchar(100) NOT NULL, " +
                        "productcode varchar(100) NOT NULL, " +
                        "productprice double NOT NULL, " +
                        "productunit varchar(20) NOT NULL, " +
                        "productquantity double NOT NULL, " +
                        "producttax double NOT NULL, " +
                        "producttaxname varchar(50) NOT NULL," +
                        "productimportnum varchar(100) NOT NULL, " +
                        "productstocktype tinyint(4) NOT NULL, " +
                        "productfactorynums tinyint(4) NOT NULL, " +
                        "productfactorynum varchar(20) NOT NULL" +
                        ") ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                    cmd.ExecuteNonQuery();
                    // Holds factory numbers per product id as rows with their own auto-increment
                    // id, so one product can have any number of entries.
                    cmd.CommandText = "CREATE TABLE IF NOT EXISTS factorynums (" +
                        "id int(11) NOT NULL AUTO_INCREMENT, " +
                        "productid int(11) NOT NULL, " +
                        "factorynum varchar(20) NOT NULL, " +
                        "PRIMARY KEY (id)" +
                        ") ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                    cmd.ExecuteNonQuery();
                }
                // Written only after every ALTER and CREATE above has succeeded; if any of them
                // throws, the stored version stays at its earlier value.
                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.02';", connection))
                    cmd.ExecuteNonQuery();
                connection.Close();
            }   catch (Exception ex)
            {
                // Same cleanup as in upgrade1: schema changes already made stay committed, and
                // only the version stamp is skipped.
                connection.Close();
                errorBox(ex);
                return false;
            }
            return true;
        }
    }
}
