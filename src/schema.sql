-- Base schema of CytaVik: the tables that the update steps in Database.UpdateSteps.cs alter or reference
-- but never create, as they stand before step 2, and the rows the program expects. Load it into
-- an empty database; Database.UpdateDatabase then runs steps 2..72 on it.
SET NAMES utf8mb4;

CREATE TABLE `version` (
  `version` int(13) NOT NULL,
  `last_update` datetime DEFAULT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `license` (
  `key` varchar(255) NOT NULL,
  `expires` date NOT NULL,
  `checksum` varchar(255) NOT NULL,
  `version` varchar(255) NOT NULL,
  `price` int(13) NOT NULL DEFAULT '0'
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `config` (
  `key` varchar(255) NOT NULL,
  `value` text NOT NULL,
  PRIMARY KEY (`key`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `user` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `username` varchar(255) NOT NULL,
  `password` varchar(255) NOT NULL DEFAULT '',
  `last_login` datetime DEFAULT NULL,
  `admin` tinyint(1) NOT NULL DEFAULT '0',
  `view_stock` tinyint(1) NOT NULL DEFAULT '0',
  `view_statements` tinyint(1) NOT NULL DEFAULT '0',
  `view_statistics` tinyint(1) NOT NULL DEFAULT '0',
  `stats_days` int(13) NOT NULL DEFAULT '0',
  `statements_limit` int(13) NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `category` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `parent_id` int(13) unsigned DEFAULT NULL,
  `order` int(13) NOT NULL DEFAULT '0',
  `name` varchar(255) NOT NULL,
  `tax` decimal(10,2) NOT NULL,
  `switch_to_id` int(13) unsigned DEFAULT NULL,
  `switch_back` tinyint(1) NOT NULL DEFAULT '1',
  `deleted` tinyint(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`),
  KEY `parent_id` (`parent_id`),
  KEY `deleted` (`deleted`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

-- category_id is NOT NULL until step 8, color unsigned until step 64.
CREATE TABLE `product` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `number` int(13) unsigned NOT NULL DEFAULT '0',
  `category_id` int(13) unsigned NOT NULL,
  `name` varchar(250) NOT NULL,
  `price` decimal(20,10) NOT NULL,
  `tax` decimal(10,2) NOT NULL,
  `unit` varchar(10) NOT NULL,
  `amount` decimal(20,10) NOT NULL DEFAULT '1',
  `color` int(13) unsigned NOT NULL DEFAULT '0',
  `valid` tinyint(1) NOT NULL DEFAULT '1',
  `deleted` tinyint(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`),
  KEY `number` (`number`),
  KEY `category_id` (`category_id`),
  KEY `deleted` (`deleted`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `stock_item` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `name` varchar(255) NOT NULL,
  `quantity` decimal(20,10) NOT NULL DEFAULT '0',
  `unit` varchar(10) NOT NULL,
  `alarm` decimal(20,10) NOT NULL DEFAULT '0',
  `category` varchar(255) NOT NULL DEFAULT '',
  `date_last_stocked` datetime DEFAULT NULL,
  PRIMARY KEY (`id`),
  KEY `category` (`category`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `product_recipe` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `product_id` int(13) unsigned NOT NULL,
  `stock_item_id` int(13) unsigned NOT NULL,
  `quantity` decimal(20,10) NOT NULL,
  PRIMARY KEY (`id`),
  KEY `product_id` (`product_id`),
  KEY `stock_item_id` (`stock_item_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `product_available` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `product_id` int(13) unsigned NOT NULL,
  `date` date DEFAULT NULL,
  `datetime_from` datetime DEFAULT NULL,
  `datetime_to` datetime DEFAULT NULL,
  `monday` tinyint(1) NOT NULL DEFAULT '0',
  `tuesday` tinyint(1) NOT NULL DEFAULT '0',
  `wednesday` tinyint(1) NOT NULL DEFAULT '0',
  `thursday` tinyint(1) NOT NULL DEFAULT '0',
  `friday` tinyint(1) NOT NULL DEFAULT '0',
  `saturday` tinyint(1) NOT NULL DEFAULT '0',
  `sunday` tinyint(1) NOT NULL DEFAULT '0',
  `valid` tinyint(1) NOT NULL DEFAULT '1',
  PRIMARY KEY (`id`),
  KEY `product_id` (`product_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `payment_method` (
  `id` int(13) unsigned NOT NULL,
  `name` varchar(255) NOT NULL,
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `statement` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `datetime` datetime NOT NULL,
  `balance` decimal(20,10) NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`),
  KEY `datetime` (`datetime`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `receipt` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `number` varchar(20) NOT NULL,
  `datetime` datetime NOT NULL,
  `price` decimal(20,10) NOT NULL,
  `rounding` decimal(20,10) NOT NULL DEFAULT '0',
  `payment_method_id` int(13) unsigned NOT NULL,
  `eet` tinyint(1) NOT NULL DEFAULT '0',
  `eet_bkp` varchar(255) NOT NULL DEFAULT '',
  `eet_pkp` text NOT NULL,
  `eet_fik` varchar(255) DEFAULT NULL,
  `eet_request_datetime` datetime DEFAULT NULL,
  `items` int(13) unsigned NOT NULL DEFAULT '0',
  `printed` tinyint(1) NOT NULL DEFAULT '0',
  `canceled` tinyint(1) NOT NULL DEFAULT '0',
  `statement_id` int(13) unsigned DEFAULT NULL,
  PRIMARY KEY (`id`),
  KEY `number` (`number`),
  KEY `datetime` (`datetime`),
  KEY `printed` (`printed`),
  KEY `statement_id` (`statement_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `receipt_item` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `receipt_id` int(13) unsigned NOT NULL,
  `product_id` int(13) unsigned DEFAULT NULL,
  `category_id` int(13) unsigned DEFAULT NULL,
  `name` varchar(250) NOT NULL,
  `price` decimal(20,10) NOT NULL,
  `tax` decimal(10,2) NOT NULL,
  `quantity` decimal(20,10) NOT NULL,
  `unit` varchar(10) NOT NULL,
  PRIMARY KEY (`id`),
  KEY `receipt_id` (`receipt_id`),
  KEY `product_id` (`product_id`),
  KEY `category_id` (`category_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

CREATE TABLE `cash_register` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `datetime` datetime NOT NULL,
  `amount` decimal(20,10) NOT NULL,
  `payment_method_id` int(13) unsigned NOT NULL,
  `comment` varchar(255) NOT NULL DEFAULT '',
  `statement_id` int(13) unsigned DEFAULT NULL,
  PRIMARY KEY (`id`),
  KEY `datetime` (`datetime`),
  KEY `statement_id` (`statement_id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

-- cash_drawer is signed (GetSByte); chartable and line_spacing are bytes (GetByte).
CREATE TABLE `printer` (
  `id` int(13) unsigned NOT NULL AUTO_INCREMENT,
  `name` varchar(255) NOT NULL,
  `manufacturer` varchar(255) NOT NULL DEFAULT '',
  `model` varchar(255) NOT NULL DEFAULT '',
  `disabled` tinyint(1) NOT NULL DEFAULT '0',
  `removed` tinyint(1) NOT NULL DEFAULT '0',
  `print_receipts` tinyint(1) NOT NULL DEFAULT '0',
  `print_info` tinyint(1) NOT NULL DEFAULT '0',
  `cash_drawer` tinyint(4) NOT NULL DEFAULT '-1',
  `chartable` tinyint(3) unsigned NOT NULL DEFAULT '0',
  `encoding` varchar(255) NOT NULL DEFAULT '',
  `line_spacing` tinyint(3) unsigned NOT NULL DEFAULT '0',
  `chars_per_line` int(13) NOT NULL DEFAULT '0',
  PRIMARY KEY (`id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_czech_ci;

-- Version 1: UpdateDatabase runs every step from 2 on (a version of 0 means "unreadable").
INSERT INTO `version` (`version`, `last_update`) VALUES (1, NOW());

-- The one row that Database.UpdateLicense overwrites; an empty key is no licence, so the first
-- start makes a trial.
INSERT INTO `license` (`key`, `expires`, `checksum`, `version`, `price`) VALUES ('', '2000-01-01', '', '', 0);

-- Ids are the Data.PaymentMethod values.
INSERT INTO `payment_method` (`id`, `name`) VALUES (1, 'Hotově'), (2, 'Platební kartou'), (3, 'Stravenkami'), (4, 'Na fakturu'), (5, 'Kombinovaně');

-- User 1 cannot be deleted; an admin with an empty password, as after Database.FactoryReset.
INSERT INTO `user` (`id`, `username`, `password`, `last_login`, `admin`, `view_stock`, `view_statements`, `view_statistics`, `stats_days`, `statements_limit`) VALUES (1, 'admin', '', NULL, 1, 1, 1, 1, 0, 0);

-- Settings that no update step inserts. moduleTables is left out: the restaurant demo data
-- (Database.InsertDemoData) inserts it.
INSERT INTO `config` (`key`, `value`) VALUES
('firstRun', '1'),
('name', ''),
('companyName', ''),
('companyAddress', ''),
('companyCity', ''),
('companyZIP', ''),
('companyIC', ''),
('companyDIC', ''),
('contactEmail', ''),
('contactPhone', ''),
('receiptText', 'Děkujeme za Vaši návštěvu!'),
('printLogo', '0'),
('printStatement', '1'),
('minimalisticPrint', '0'),
('printCustomNumber', '0'),
('paymentForm', '0'),
('customPaymentMethodName', ''),
('defaultPaymentMethod', ''),
('defaultTax', '21'),
('requireLogin', '0'),
('backupPath', ''),
('terminalEnabled', '0'),
('terminalAddress', ''),
('terminalPassword', ''),
('barcodeReaderCodePriceDecimals', '0'),
('barcodeReaderCodeWeightDecimals', '0'),
('barcodeReaderCodeWeightUnit', 'kg'),
('modulePlazaro', '0'),
('moduleCrsTerminal', '0'),
('Norlevan', '0');
