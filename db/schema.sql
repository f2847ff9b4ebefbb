-- Szamlazo: the database at version 1.00 for a fresh MySQL/MariaDB server.
-- Load it as the root user of the server:   mysql -uroot < db/schema.sql
-- The program itself then brings it up to the current version (MySQLEngine.upgradeDB 1..23) at
-- its first start.
--
-- It creates the database szamlazodb and the built-in account szamlazo (password szamlazo) that
-- the simple MySQL setup (MySQLEngine(host, port)) logs in with, the base tables and the rows a
-- fresh install starts with: the settings row, the admin user (ident admin, empty password) and
-- one tax rate, unit and currency. The cash register Főpénztár and the payment methods come
-- from the upgrades (upgrade8, upgrade14).

CREATE DATABASE IF NOT EXISTS `szamlazodb` DEFAULT CHARACTER SET utf8 COLLATE utf8_general_ci;

CREATE USER IF NOT EXISTS 'szamlazo'@'localhost' IDENTIFIED BY 'szamlazo';
CREATE USER IF NOT EXISTS 'szamlazo'@'%' IDENTIFIED BY 'szamlazo';
GRANT ALL PRIVILEGES ON `szamlazodb`.* TO 'szamlazo'@'localhost';
GRANT ALL PRIVILEGES ON `szamlazodb`.* TO 'szamlazo'@'%';
FLUSH PRIVILEGES;

USE `szamlazodb`;

-- One row. The id column comes with upgrade9, lastmod changes on every update, which is what
-- checkGlobalSettings watches.
CREATE TABLE IF NOT EXISTS `settings` (
  `version` varchar(10) NOT NULL DEFAULT '1.00',
  `lastmod` timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP,
  `bname` varchar(100) NOT NULL DEFAULT '',
  `bcountry` varchar(100) NOT NULL DEFAULT '',
  `bareacode` varchar(20) NOT NULL DEFAULT '',
  `bcity` varchar(100) NOT NULL DEFAULT '',
  `baddress` varchar(100) NOT NULL DEFAULT '',
  `baddress_kerulet` varchar(50) NOT NULL DEFAULT '',
  `baddress_kozterulet_neve` varchar(100) NOT NULL DEFAULT '',
  `baddress_kozterulet_jellege` varchar(50) NOT NULL DEFAULT '',
  `baddress_hazszam` varchar(50) NOT NULL DEFAULT '',
  `baddress_epulet` varchar(50) NOT NULL DEFAULT '',
  `baddress_lepcsohaz` varchar(50) NOT NULL DEFAULT '',
  `baddress_szint` varchar(50) NOT NULL DEFAULT '',
  `baddress_ajto` varchar(50) NOT NULL DEFAULT '',
  `bphone` varchar(20) NOT NULL DEFAULT '',
  `bemail` varchar(100) NOT NULL DEFAULT '',
  `bfax` varchar(20) NOT NULL DEFAULT '',
  `btaxnum` varchar(20) NOT NULL DEFAULT '',
  `bpermnum` varchar(100) NOT NULL DEFAULT '',
  `bbank` varchar(128) NOT NULL DEFAULT '',
  `bban` varchar(50) NOT NULL DEFAULT '',
  `biban` varchar(50) NOT NULL DEFAULT '',
  `bswift` varchar(12) NOT NULL DEFAULT '',
  `b_egyeni_vallalkozo` tinyint(4) NOT NULL DEFAULT '0',
  `b_ev_nyilv_tart_szam` varchar(50) NOT NULL DEFAULT '',
  `b_ev_neve` varchar(100) NOT NULL DEFAULT '',
  `invoicecopies` int(11) NOT NULL DEFAULT '2',
  `invoicefootinfo` text NOT NULL,
  `invoicemarginleft` float NOT NULL DEFAULT '1',
  `invoicemarginright` float NOT NULL DEFAULT '1',
  `invoicemargintop` float NOT NULL DEFAULT '1',
  `invoicemarginbottom` float NOT NULL DEFAULT '1',
  `invoicelogo` longblob,
  `invoicelogoposition` int(11) NOT NULL DEFAULT '0'
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- One row per machine: its licence key.
CREATE TABLE IF NOT EXISTS `serials` (
  `machine` varchar(100) NOT NULL,
  `serial` varchar(100) NOT NULL,
  PRIMARY KEY (`machine`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- password: Constants.hashPass(name, password) as loginForm checks it. The admin row has
-- ident = name = admin, so the hash of the empty password is the same whether it is made with
-- the name or the ident (it is also the value resetPassword writes).
CREATE TABLE IF NOT EXISTS `users` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `ident` varchar(50) NOT NULL,
  `name` varchar(100) NOT NULL,
  `password` varchar(100) NOT NULL DEFAULT '',
  `admin` tinyint(4) NOT NULL DEFAULT '0',
  `deleted` tinyint(4) NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`),
  UNIQUE KEY `ident` (`ident`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS `partners` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `name` varchar(100) NOT NULL,
  `phone` varchar(20) NOT NULL DEFAULT '',
  `fax` varchar(20) NOT NULL DEFAULT '',
  `email` varchar(100) NOT NULL DEFAULT '',
  `country` varchar(100) NOT NULL DEFAULT '',
  `areacode` varchar(20) NOT NULL DEFAULT '',
  `city` varchar(100) NOT NULL DEFAULT '',
  `address` varchar(100) NOT NULL DEFAULT '',
  `address_kerulet` varchar(50) NOT NULL DEFAULT '',
  `address_kozterulet_neve` varchar(100) NOT NULL DEFAULT '',
  `address_kozterulet_jellege` varchar(50) NOT NULL DEFAULT '',
  `address_hazszam` varchar(50) NOT NULL DEFAULT '',
  `address_epulet` varchar(50) NOT NULL DEFAULT '',
  `address_lepcsohaz` varchar(50) NOT NULL DEFAULT '',
  `address_szint` varchar(50) NOT NULL DEFAULT '',
  `address_ajto` varchar(50) NOT NULL DEFAULT '',
  `taxnum` varchar(15) DEFAULT NULL,
  `permnum` varchar(100) NOT NULL DEFAULT '',
  `taxnum2` varchar(100) NOT NULL DEFAULT '',
  `bank` varchar(128) DEFAULT NULL,
  `ban` varchar(50) DEFAULT NULL,
  `iban` varchar(50) DEFAULT NULL,
  `swift` varchar(12) DEFAULT NULL,
  `defaultdiscount` double NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- unit and tax hold the id of a units and a taxes row.
CREATE TABLE IF NOT EXISTS `products` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `name` varchar(100) NOT NULL,
  `code` varchar(100) NOT NULL DEFAULT '',
  `type` tinyint(4) NOT NULL DEFAULT '0',
  `subtype` tinyint(4) NOT NULL DEFAULT '0',
  `unit` int(11) NOT NULL,
  `price` double NOT NULL DEFAULT '0',
  `tax` int(11) NOT NULL,
  `description` text,
  `importnum` varchar(100) NOT NULL DEFAULT '',
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- percentage in percent (27 for 27%).
CREATE TABLE IF NOT EXISTS `taxes` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `name` varchar(50) NOT NULL,
  `percentage` double NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS `units` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `name` varchar(50) NOT NULL,
  `abbrev` varchar(20) NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- value: the exchange rate in HUF.
CREATE TABLE IF NOT EXISTS `currencies` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `iso` varchar(5) NOT NULL,
  `name` varchar(50) NOT NULL,
  `value` double NOT NULL DEFAULT '1',
  PRIMARY KEY (`id`),
  UNIQUE KEY `iso` (`iso`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- The NAV data fields offered in the NAV editor, upgrade14 fills them.
CREATE TABLE IF NOT EXISTS `navdata` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `name` varchar(255) NOT NULL,
  `key` varchar(255) NOT NULL,
  `category` varchar(100) NOT NULL,
  `type` varchar(20) NOT NULL,
  `vmin` double DEFAULT NULL,
  `vmax` double DEFAULT NULL,
  `values` text,
  `printtext` text,
  `printtext_default` text,
  `description` text,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- The data of the seller are copied onto each invoice as it was when the invoice was made.
CREATE TABLE IF NOT EXISTS `invoices` (
  `id` int(11) NOT NULL AUTO_INCREMENT,
  `invoicetype` tinyint(4) NOT NULL DEFAULT '1',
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
  `bname` varchar(100) DEFAULT NULL,
  `bcountry` varchar(100) DEFAULT NULL,
  `barea` varchar(20) DEFAULT NULL,
  `bcity` varchar(100) DEFAULT NULL,
  `baddress` varchar(100) DEFAULT NULL,
  `baddress_kerulet` varchar(50) DEFAULT NULL,
  `baddress_kozterulet_neve` varchar(100) DEFAULT NULL,
  `baddress_kozterulet_jellege` varchar(50) DEFAULT NULL,
  `baddress_hazszam` varchar(50) DEFAULT NULL,
  `baddress_epulet` varchar(50) DEFAULT NULL,
  `baddress_lepcsohaz` varchar(50) DEFAULT NULL,
  `baddress_szint` varchar(50) DEFAULT NULL,
  `baddress_ajto` varchar(50) DEFAULT NULL,
  `btaxnum` varchar(20) DEFAULT NULL,
  `bbank` varchar(128) DEFAULT NULL,
  `bban` varchar(50) DEFAULT NULL,
  `b_egyeni_vallalkozo` tinyint(4) DEFAULT '0',
  `b_ev_nyilv_tart_szam` varchar(50) DEFAULT NULL,
  `b_ev_neve` varchar(100) DEFAULT NULL,
  `invoicenum` varchar(50) DEFAULT NULL,
  `paydate` datetime DEFAULT NULL,
  `completedate` datetime DEFAULT NULL,
  `invoicedate` datetime DEFAULT NULL,
  `paymethod` tinyint(4) DEFAULT NULL,
  `locked` tinyint(4) NOT NULL DEFAULT '0',
  `storno` varchar(50) DEFAULT NULL,
  `price` double DEFAULT NULL,
  `taxvalue` double DEFAULT NULL,
  `totalprice` double DEFAULT NULL,
  `currency` varchar(5) NOT NULL DEFAULT 'HUF',
  `comment` varchar(256) DEFAULT NULL,
  `printcount` int(11) NOT NULL DEFAULT '0',
  `stornoed` tinyint(4) DEFAULT '0',
  `footinfo` text,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- Invoice lines, the id column comes with upgrade9. Net value, tax value and totals of a line
-- are worked out by the program and not stored.
CREATE TABLE IF NOT EXISTS `items` (
  `invoiceid` int(11) NOT NULL,
  `entryid` int(11) NOT NULL,
  `productid` int(11) DEFAULT NULL,
  `productcode` varchar(100) NOT NULL DEFAULT '',
  `producttype` tinyint(4) NOT NULL DEFAULT '0',
  `productsubtype` tinyint(4) NOT NULL DEFAULT '0',
  `productname` varchar(100) NOT NULL,
  `productunit` varchar(20) NOT NULL DEFAULT '',
  `productprice` double NOT NULL DEFAULT '0',
  `producttax` double NOT NULL DEFAULT '0',
  `producttaxname` varchar(50) NOT NULL DEFAULT '',
  `productquantity` double NOT NULL DEFAULT '0',
  `productdiscount` double NOT NULL DEFAULT '0',
  `productimportnum` varchar(100) NOT NULL DEFAULT '',
  KEY `invoiceid` (`invoiceid`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- The rows a fresh install starts with (only into empty tables, so a second load adds nothing).
INSERT INTO `settings` (`version`, `bcountry`, `invoicefootinfo`)
  SELECT '1.00', 'Magyarország', '' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM `settings`);

INSERT INTO `users` (`ident`, `name`, `password`, `admin`, `deleted`)
  SELECT 'admin', 'admin', '7C-87-54-1F-D3-F3-EF-50-16-E1-2D-41-19-00-C8-7A-60-46-A8-E8', 1, 0 FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM `users`);

INSERT INTO `taxes` (`name`, `percentage`)
  SELECT '27%', 27 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM `taxes`);

INSERT INTO `units` (`name`, `abbrev`)
  SELECT 'darab', 'db' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM `units`);

INSERT INTO `currencies` (`iso`, `name`, `value`)
  SELECT 'HUF', 'Magyar forint', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM `currencies`);
