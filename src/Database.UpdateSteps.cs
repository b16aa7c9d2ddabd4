/*
 * Defines the ordered list of schema update steps for the MySQL database as a static array of
 * delegates. Each delegate takes an open MySqlConnection and runs one or more SQL statements
 * through ExecuteNonQuery. A step may create or alter tables, add keys and indexes, seed rows in
 * the config table, or move existing data into a new shape before dropping an old column. Many
 * steps depend on tables or columns that earlier steps create. For example, step 12 adds a foreign
 * key to the stock_invoice table it has just created, and step 63 drops a column that step 62 had
 * stopped referencing. Running the steps out of array order would therefore fail on missing
 * objects. The steps share no state except the database reached through the connection.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik {
	partial class Database {
		/// <summary>
		/// Each element's position in the array equals the number in its trailing comment.
		/// Positions 0 and 1 hold null instead of a step, so inserting a step in the middle would
		/// shift every later position. Within a step, statements run one after another on the given
		/// connection. If one of them throws, the exception leaves the delegate and the rest of
		/// that step does not run.
		/// </summary>
		private static DatabaseUpdateHandler[] updates = new DatabaseUpdateHandler[] {
			null, // 0
			null, // 1
			delegate(MySqlConnection conn) { // 2
				// Step 2 seeds three weighting-scale settings: an empty scale value, port name
				// COM1 and baud rate 9600. Like every config value here, the baud rate is stored
				// as text, '9600', not as a number.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('weightingScale', '')", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('weightingScalePortName', 'COM1')", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('weightingScaleBaudRate', '9600')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 3
				// Step 3 adds the spacebar setting with the text value '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('spacebar', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 4
				// Step 4 adds the statementEmail setting with an empty string as its starting
				// value.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('statementEmail', '')",conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 5
				// Step 5 adds the column with DEFAULT '1', so every user row that already exists
				// receives 1 at once. New users also get 1 unless an insert gives another value.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `user` ADD `view_cash_register` tinyint(1) NOT NULL DEFAULT '1' AFTER `admin`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 6
				// Step 6 needs the product table to exist. product_id is nullable with ON DELETE
				// SET NULL, so deleting a product keeps its cancellation rows with a null
				// product_id. The name, price, quantity and unit stored on each row remain as they
				// were written.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `cancellation` (`id` int(13) unsigned NOT NULL AUTO_INCREMENT, `datetime` datetime NOT NULL, `product_id` int(13) unsigned DEFAULT NULL, `name` varchar(250) NOT NULL, `price` decimal(20,10) NOT NULL, `quantity` decimal(20,10) NOT NULL, `remaining_quantity` decimal(20,10) NOT NULL, `unit` varchar(10) NOT NULL, PRIMARY KEY (`id`), KEY `datetime` (`datetime`), KEY `product_id` (`product_id`), KEY `name` (`name`), KEY `price` (`price`), KEY `unit` (`unit`), CONSTRAINT `cancellation__product_id` FOREIGN KEY (`product_id`) REFERENCES `product` (`id`) ON DELETE SET NULL ON UPDATE CASCADE) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 7
				// Step 7 removes the defaultTax setting. If the row is already absent, the DELETE
				// affects zero rows and raises no error.
				using (MySqlCommand command = new MySqlCommand(@"DELETE FROM `config` WHERE `key` = 'defaultTax'", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 8
				// Step 8 redefines category_id as nullable and unsigned, placed after number.
				// Existing category values are kept.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `product` CHANGE `category_id` `category_id` int(13) unsigned NULL AFTER `number`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 9
				// Step 9 adds bar_code with DEFAULT '0', so existing products start at 0. Step 60
				// later treats 0 as having no code and copies only non-zero values.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `product` ADD `bar_code` bigint(20) unsigned NOT NULL DEFAULT '0' AFTER `number`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 10
				// Step 10 starts by creating the customer table. discount is a signed tinyint, so
				// it holds -128 to 127.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `customer` (`id` int(13) unsigned NOT NULL AUTO_INCREMENT, `name` varchar(255) NOT NULL,  `address` varchar(255) NOT NULL, `ic` varchar(255) NOT NULL, `dic` varchar(255) NOT NULL, `discount` tinyint(3) NOT NULL, PRIMARY KEY (`id`), KEY `name` (`name`)) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// The four customer columns are chained with AFTER in the order name, address, ic,
				// dic. customer_name has no AFTER clause and lands at the end of receipt. All four
				// allow NULL but default to the empty string for existing rows.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt` ADD `customer_name` varchar(255) NULL DEFAULT '', ADD `customer_address` varchar(255) NULL DEFAULT '' AFTER `customer_name`, ADD `customer_ic` varchar(255) NULL DEFAULT '' AFTER `customer_address`, ADD `customer_dic` varchar(255) NULL DEFAULT '' AFTER `customer_ic`", conn)) {
					command.ExecuteNonQuery();
				}
				// Two company settings follow: companyRecord starts empty and companyIsVatPayer
				// starts at '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('companyRecord', '')", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('companyIsVatPayer', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 11
				// Step 11 needs stock_item and receipt to exist. Both foreign keys use ON DELETE
				// RESTRICT, so a stock item or receipt that has movements cannot be deleted.
				// receipt_id is nullable, so a movement need not belong to a receipt.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `stock_movement` (`id` int(13) unsigned NOT NULL AUTO_INCREMENT, `stock_item_id` int(13) unsigned NOT NULL, `receipt_id` int(13) unsigned DEFAULT NULL, `datetime` datetime NOT NULL, `amount` decimal(20,10) NOT NULL, PRIMARY KEY (`id`), KEY `stock_item_id` (`stock_item_id`), CONSTRAINT `stock_movement__stock_item_id` FOREIGN KEY (`stock_item_id`) REFERENCES `stock_item` (`id`) ON DELETE RESTRICT ON UPDATE CASCADE, CONSTRAINT `stock_movement__receipt_id` FOREIGN KEY (`receipt_id`) REFERENCES `receipt` (`id`) ON DELETE RESTRICT ON UPDATE CASCADE) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// The date_last_stocked column and its values are dropped; nothing copies them
				// elsewhere.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_item` DROP `date_last_stocked`", conn)) {
					command.ExecuteNonQuery();
				}
				// The deleted flag defaults to 0, so every existing stock item starts unmarked. A
				// row can carry this flag even when the RESTRICT key above blocks removing it.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_item` ADD `deleted` tinyint(1) NOT NULL DEFAULT '0'", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 12
				// Step 12 creates stock_invoice first because the two statements after it
				// reference that table.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `stock_invoice` (`id` int(13) unsigned NOT NULL AUTO_INCREMENT, `datetime` datetime NOT NULL, PRIMARY KEY (`id`), KEY `datetime` (`datetime`)) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// The column is added as nullable in its own statement. This lets existing
				// movements take NULL before the foreign key below is checked against them.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_movement` ADD `stock_invoice_id` int(13) unsigned NULL AFTER `stock_item_id`", conn)) {
					command.ExecuteNonQuery();
				}
				// ON DELETE SET NULL means deleting an invoice keeps its movements and only clears
				// their stock_invoice_id.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_movement` ADD CONSTRAINT `stock_movement__stock_invoice_id` FOREIGN KEY (`stock_invoice_id`) REFERENCES `stock_invoice` (`id`) ON DELETE SET NULL ON UPDATE CASCADE", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 13
				// Step 13 adds pricesWithoutVat with the text value '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('pricesWithoutVat', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 14
				// Step 14 adds customerDiscountSeparated with the text value '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('customerDiscountSeparated', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 15
				// Step 15 adds printTaxDate with the text value '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('printTaxDate', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 16
				// Step 16 gives every existing customer number 0. No unique key is added, so equal
				// numbers are allowed.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `customer` ADD `number` int(13) unsigned NOT NULL DEFAULT '0' AFTER `id`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 17
				// Step 17 adds category with DEFAULT '', so existing customers get an empty
				// category.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `customer` ADD `category` varchar(255) NOT NULL DEFAULT ''", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 18
				// Step 18 adds print_bold after print_info, defaulting to 0 for existing printers.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD `print_bold` tinyint(1) NOT NULL DEFAULT '0' AFTER `print_info`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 19
				// Step 19 inserts two settings with one multi-row INSERT: httpServerEnabled '0'
				// and an empty httpServerAddresses.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('httpServerEnabled', '0'), ('httpServerAddresses', '')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 20
				// Step 20 adds print_receipt_barcode after print_receipts, defaulting to 0.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD `print_receipt_barcode` tinyint(1) NOT NULL DEFAULT '0' AFTER `print_receipts`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 21
				// Step 21 adds gridCellSize as '100' and gridFontSize as an empty string, in one
				// INSERT.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('gridCellSize', '100'), ('gridFontSize', '')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 22
				// Step 22 first adds the orders setting, then builds the order tables. order is a
				// reserved word in MySQL, so every statement must quote it in backticks.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('orders', '0')", conn)) {
					command.ExecuteNonQuery();
				}
				// number has only a plain KEY and no unique constraint, so two orders may share a
				// number. items starts at 0.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `order` (`id` int(13) unsigned NOT NULL AUTO_INCREMENT, `number` int(13) unsigned NOT NULL, `datetime` datetime NOT NULL, `items` int(13) unsigned NOT NULL DEFAULT '0', `printed` tinyint(1) NOT NULL DEFAULT '0', `canceled` tinyint(1) NOT NULL DEFAULT '0', PRIMARY KEY (`id`), KEY `number` (`number`), KEY `printed` (`printed`), KEY `canceled` (`canceled`)) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// The unique key over order_id, product_id, name, price, tax and unit allows one
				// row per equal combination within an order. A second insert with the same six
				// values fails. ON DELETE CASCADE on order_id removes items with their order. The
				// product and category keys give no action, so those rows cannot be deleted while
				// items reference them.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `order_item` (`id` int(13) unsigned NOT NULL AUTO_INCREMENT, `order_id` int(13) unsigned NOT NULL, `product_id` int(13) unsigned NOT NULL, `category_id` int(13) unsigned DEFAULT NULL, `name` varchar(250) NOT NULL, `price` decimal(20,10) NOT NULL, `tax` decimal(10,2) NOT NULL, `quantity` decimal(20,10) NOT NULL, `unit` varchar(10) NOT NULL, PRIMARY KEY (`id`), UNIQUE KEY `order_id_product_id_name_price_tax_unit` (`order_id`,`product_id`,`name`,`price`,`tax`,`unit`), KEY `product_id` (`product_id`), KEY `category_id` (`category_id`), CONSTRAINT `order_item__product_id` FOREIGN KEY (`product_id`) REFERENCES `product` (`id`), CONSTRAINT `order_item__order_id` FOREIGN KEY (`order_id`) REFERENCES `order` (`id`) ON DELETE CASCADE, CONSTRAINT `order_item__category_id` FOREIGN KEY (`category_id`) REFERENCES `category` (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// This constraint is named stock_movement__order_item_id although it points at
				// order.id. Step 62 drops it by exactly this name.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_movement` ADD `order_id` int(13) unsigned NULL AFTER `stock_invoice_id`, ADD CONSTRAINT `stock_movement__order_item_id` FOREIGN KEY (`order_id`) REFERENCES `order` (`id`)", conn)) {
					command.ExecuteNonQuery();
				}
				// ON DELETE RESTRICT blocks deleting an order item that a receipt item references.
				// Because order items cascade from their order, deleting such an order is refused
				// as well.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt_item` ADD `order_item_id` int(13) unsigned NULL AFTER `receipt_id`, ADD CONSTRAINT `receipt_item__order_item_id` FOREIGN KEY (`order_item_id`) REFERENCES `order_item` (`id`) ON DELETE RESTRICT", conn)) {
					command.ExecuteNonQuery();
				}
				// read is a reserved word and needs backticks. The flag defaults to 0 for existing
				// receipts and gets its own index.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt` ADD `read` tinyint(1) NOT NULL DEFAULT '0' AFTER `canceled`, ADD INDEX `read` (`read`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 23
				// Step 23 adds a nullable receipt_id column. The following statements add its
				// foreign key, then fill it from existing comment text.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `cash_register` ADD `receipt_id` int(13) unsigned NULL AFTER `comment`", conn)) {
					command.ExecuteNonQuery();
				}
				// RESTRICT on both delete and update means a receipt cannot be deleted, or have
				// its id changed, while a cash register row points at it.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `cash_register` ADD CONSTRAINT `cash_register__receipt_id` FOREIGN KEY (`receipt_id`) REFERENCES `receipt` (`id`) ON DELETE RESTRICT ON UPDATE RESTRICT", conn)) {
					command.ExecuteNonQuery();
				}
				// The prefix 'Platba paragonu ' is 16 characters, so SUBSTRING from position 17
				// yields what follows it. A comment 'Platba paragonu 123' gives '123', which is
				// matched against receipt number 123. Rows whose text matches no receipt keep
				// receipt_id NULL.
				using (MySqlCommand command = new MySqlCommand(@"UPDATE `cash_register` `cr`, `receipt` `r` SET `cr`.`receipt_id` = `r`.`id` WHERE `cr`.`comment` LIKE 'Platba paragonu %' AND `r`.`number` = SUBSTRING(`cr`.`comment`, 17)", conn)) {
					command.ExecuteNonQuery();
				}
				// Only rows that were linked above have their comment cleared. A matching comment
				// that found no receipt keeps its text because its receipt_id is still NULL.
				using (MySqlCommand command = new MySqlCommand(@"UPDATE `cash_register` SET `comment` = '' WHERE `receipt_id` IS NOT NULL AND `comment` LIKE 'Platba paragonu %'", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 24
				// Step 24 adds the group column; group is a reserved word and is quoted. Existing
				// categories get 0, and the next statement indexes the column separately.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `category` ADD `group` tinyint(1) NOT NULL DEFAULT '0' AFTER `switch_back`", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `category` ADD INDEX `group` (`group`)", conn)) {
					command.ExecuteNonQuery();
				}
				// The defaultCategoryGroup setting starts at '0', which matches the column default
				// above.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('defaultCategoryGroup', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 25
				// Step 25 adds printTicketLogo with the text value '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('printTicketLogo', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 26
				// Step 26 adds a nullable printer_id to order. With ON DELETE RESTRICT, a printer
				// referenced by any order cannot be deleted.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order` ADD `printer_id` int(13) unsigned NULL AFTER `items`, ADD CONSTRAINT `order__printer_id` FOREIGN KEY (`printer_id`) REFERENCES `printer` (`id`) ON DELETE RESTRICT", conn)) {
					command.ExecuteNonQuery();
				}
				// print_orders is placed after print_receipt_barcode from step 20 and defaults to
				// 0.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD `print_orders` tinyint(1) NOT NULL DEFAULT '0' AFTER `print_receipt_barcode`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 27
				// Step 27 adds screenOrders with the text value '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('screenOrders', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 28
				// Step 28 adds portable after model, defaulting to 0.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD `portable` tinyint(1) NOT NULL DEFAULT '0' AFTER `model`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 29
				// Step 29 only adds an index on the canceled column, which the receipt table
				// already has.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt` ADD INDEX `canceled` (`canceled`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 30
				// Step 30 creates map with no key. The INSERT below leaves it holding exactly one
				// row whose image is NULL.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `map` (`image` mediumblob NULL)", conn)) {
					command.ExecuteNonQuery();
				}
				// map_table is created without an engine or charset, so it takes the server
				// defaults. Step 47 drops it after adding matching columns to table.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `map_table` (`name` varchar(255) NOT NULL, `image_key` varchar(255) NOT NULL, `x` int NOT NULL, `y` int NOT NULL, `width` int NOT NULL, `height` int NOT NULL, `angle` int NOT NULL)", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `map` (`image`) VALUES (NULL)", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('map', '0')", conn)) {
					command.ExecuteNonQuery();
				}
				// table is a reserved word and must be quoted everywhere. The id is declared as
				// primary key inline rather than in a separate clause.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `table` (`id` int(13) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY, `name` varchar(255) NOT NULL) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// table_id is nullable with ON DELETE SET NULL, so deleting a table leaves its
				// orders without a table instead of removing them.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order` ADD `table_id` int(13) unsigned NULL AFTER `id`, ADD CONSTRAINT `order__table_id` FOREIGN KEY (`table_id`) REFERENCES `table` (`id`) ON DELETE SET NULL ON UPDATE RESTRICT", conn)) {
					command.ExecuteNonQuery();
				}
				// quantity_printed defaults to 0 for existing items. Step 36 drops it again.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order_item` ADD `quantity_printed` decimal(20,10) NOT NULL DEFAULT '0' AFTER `quantity`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 31
				// Step 31 gives receipt a nullable printer_id. ON DELETE SET NULL clears the
				// reference when the printer is deleted.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt` ADD `printer_id` int(13) unsigned NULL AFTER `items`, ADD CONSTRAINT `receipt__printer_id` FOREIGN KEY (`printer_id`) REFERENCES `printer` (`id`) ON DELETE SET NULL", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 32
				// Step 32 creates tax with no key, so equal values could be stored twice. The next
				// statement seeds three rows, and step 72 later rewrites 15 to 12.
				using (MySqlCommand command = new MySqlCommand(@"CREATE TABLE `tax` (`value` decimal(10,2) NOT NULL) ENGINE='InnoDB'", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `tax` (`value`) VALUES (0), (15), (21)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 33
				// Step 33 adds adminUsers with the text value '0'.
				using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('adminUsers', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 34
				// Step 34 adds a nullable hash to table and indexes it in a separate statement.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `table` ADD COLUMN `hash` int(13) NULL AFTER `name`", conn)) {
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `table` ADD INDEX `hash` (`hash`)", conn)) {
					command.ExecuteNonQuery();
				}
				// Making product_id nullable keeps it inside the unique key from step 22. Because
				// MySQL unique indexes allow repeated NULLs, items without a product never collide
				// on that key.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order_item` CHANGE COLUMN `product_id` `product_id` int(13) unsigned NULL AFTER `order_id`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 35
				// Step 35 adds print_order_items with an index. Step 36 drops the column again.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD COLUMN `print_order_items` TINYINT(1) NOT NULL DEFAULT '0' AFTER `print_orders`", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD INDEX `print_order_items` (`print_order_items`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 36
				// station.id is a signed int, unlike the unsigned ids elsewhere. Every station_id
				// column added below is therefore also signed, since MySQL foreign keys need
				// matching signedness.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `station` (`id` int(13) NOT NULL AUTO_INCREMENT, `name` varchar(255) NOT NULL, PRIMARY KEY (`id`), KEY `name` (`name`)) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// The machine name goes in through a parameter. On the freshly created table this
				// row receives id 1, which the printer default below depends on.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `station` (`name`) VALUES (@name)", conn)) {
					command.Parameters.AddWithValue("@name", Environment.MachineName);
					command.ExecuteNonQuery();
				}
				// DEFAULT '1' assigns every existing printer to the station inserted above, so the
				// foreign key check passes. ON DELETE CASCADE removes a station's printers along
				// with it.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD `station_id` int(13) NOT NULL DEFAULT '1' AFTER `id`, ADD CONSTRAINT `printer_station_id` FOREIGN KEY (`station_id`) REFERENCES `station` (`id`) ON DELETE CASCADE", conn)) {
					command.ExecuteNonQuery();
				}
				// Redefining the column without DEFAULT removes the temporary default. From now
				// on, inserts must give station_id explicitly.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` CHANGE `station_id` `station_id` int(13) NOT NULL AFTER `id`", conn)) {
					command.ExecuteNonQuery();
				}
				// The composite primary key allows each category–printer pair once. Rows cascade
				// away when either the category or the printer is deleted.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `category_printer` (`category_id` int(13) unsigned NOT NULL, `printer_id` int(13) unsigned NOT NULL, PRIMARY KEY (`category_id`,`printer_id`), KEY `printer_id` (`printer_id`), CONSTRAINT `category_printer__category_id` FOREIGN KEY (`category_id`) REFERENCES `category` (`id`) ON DELETE CASCADE ON UPDATE CASCADE, CONSTRAINT `category_printer__printer_id` FOREIGN KEY (`printer_id`) REFERENCES `printer` (`id`) ON DELETE CASCADE ON UPDATE CASCADE) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// order_item_print has no primary key, so repeated rows for the same item and
				// station are allowed. It cascades from both the order item and the station.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `order_item_print` (`order_item_id` int(13) unsigned NOT NULL, `station_id` int(13) NOT NULL, `quantity` decimal(20,10) NOT NULL, `datetime` datetime NOT NULL, KEY `order_item_id` (`order_item_id`), KEY `station_id` (`station_id`), KEY `datetime` (`datetime`), CONSTRAINT `order_item_print__order_item_id` FOREIGN KEY (`order_item_id`) REFERENCES `order_item` (`id`) ON DELETE CASCADE, CONSTRAINT `order_item_print__staton_id` FOREIGN KEY (`station_id`) REFERENCES `station` (`id`) ON DELETE CASCADE) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// Dropping print_order_items also removes the index that step 35 made on it.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` DROP `print_order_items`", conn)) {
					command.ExecuteNonQuery();
				}
				// The quantity_printed values are discarded here; this step copies nothing into
				// order_item_print.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order_item` DROP `quantity_printed`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 37
				// Step 37 adds note as NOT NULL with DEFAULT '', so existing items get ''. The
				// widened unique index below can then still compare notes.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order_item` ADD COLUMN `note` VARCHAR(255) NOT NULL DEFAULT '' AFTER `unit`", conn)) {
					command.ExecuteNonQuery();
				}
				// Dropping the old index and adding the wider one happen in one ALTER. Afterwards
				// the same product, price, tax and unit can appear twice in an order if the notes
				// differ, for example '' and 'no ice'.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order_item` DROP INDEX `order_id_product_id_name_price_tax_unit`, ADD UNIQUE INDEX `order_id_product_id_name_price_tax_unit_note` (`order_id`, `product_id`, `name`, `price`, `tax`, `unit`, `note`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 38
				// Step 38 adds hot after switch_back, defaulting to 0, and indexes it separately
				// below.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `category` ADD COLUMN `hot` TINYINT(1) NOT NULL DEFAULT '0' AFTER `switch_back`", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `category` ADD INDEX `hot` (`hot`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 39
				// Step 39 adds closed after printed and indexes it in the same ALTER, defaulting
				// to 0 for existing orders.
				using (MySqlCommand command = new MySqlCommand(@"ALTER TABLE `order` ADD COLUMN `closed` TINYINT(1) NOT NULL DEFAULT '0' AFTER `printed`, ADD INDEX `closed` (`closed`)", conn)) {
					command.ExecuteNonQuery();
				}
				// An order is marked closed when none of its items differs from its receipted
				// total. An item priced 50 with quantity 2 (100) billed as 50×1 twice (100)
				// matches. An item with no receipt items compares 100 to IFNULL's 0 and keeps the
				// order open. An order with no items has nothing to fail NOT EXISTS, so it is
				// closed.
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `order` SET `closed` = 1 WHERE NOT EXISTS(SELECT * FROM `order_item` oi WHERE oi.order_id = `order`.id AND (oi.price * oi.quantity) <> IFNULL((SELECT SUM(ri.price * ri.quantity) FROM receipt_item ri WHERE ri.order_item_id = oi.id GROUP BY ri.order_item_id), 0))", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 40
				// Step 40 creates table_group before the next statement adds a foreign key that
				// references it.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `table_group` (`id` INT(13) UNSIGNED NOT NULL AUTO_INCREMENT, `name` VARCHAR(255) NOT NULL, PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8", conn)) {
					command.ExecuteNonQuery();
				}
				// ON DELETE CASCADE deletes a group's tables. Those tables' orders then have
				// table_id set to NULL through the key from step 30.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `table` ADD COLUMN `table_group_id` INT(13) UNSIGNED NULL DEFAULT NULL AFTER `id`, ADD CONSTRAINT `table__group_id` FOREIGN KEY (`table_group_id`) REFERENCES `table_group` (`id`) ON DELETE CASCADE", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 41
				// Step 41 creates stock_supplier with a deleted flag that defaults to 0 and is
				// indexed.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `stock_supplier` (`id` INT(13) UNSIGNED NOT NULL AUTO_INCREMENT, `name` VARCHAR(255) NOT NULL, `address` VARCHAR(255) NOT NULL, `city` VARCHAR(255) NOT NULL, `zip` VARCHAR(255) NOT NULL, `country` VARCHAR(255) NOT NULL, `contact_person` VARCHAR(255) NOT NULL, `email` VARCHAR(255) NOT NULL, `cellphone` VARCHAR(255) NOT NULL, `phone` VARCHAR(255) NOT NULL, `deleted` TINYINT(1) NOT NULL DEFAULT '0', PRIMARY KEY (`id`), KEY `deleted` (`deleted`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;", conn)) {
					command.ExecuteNonQuery();
				}
				// The foreign key gives no delete action, so a supplier referenced by any invoice
				// cannot be deleted. Existing invoices get NULL.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_invoice` ADD COLUMN `stock_supplier_id` INT(13) UNSIGNED NULL DEFAULT NULL AFTER `id`, ADD CONSTRAINT `stock_invoice__stock_supplier_id` FOREIGN KEY (`stock_supplier_id`) REFERENCES `stock_supplier` (`id`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 42
				// Step 42 adds note as NOT NULL TEXT without a default. Rows that already exist
				// receive the empty string as the implicit value.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_supplier` ADD COLUMN `note` TEXT NOT NULL AFTER `phone`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 43
				// Step 43 adds last_update as nullable, so existing tables hold NULL, and indexes
				// it in the same ALTER.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `table` ADD COLUMN `last_update` DATETIME NULL AFTER `hash`, ADD INDEX `last_update` (`last_update`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 44
				// Step 44 adds eet_fix after eet_request_datetime, defaulting to 0.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt` ADD COLUMN `eet_fix` TINYINT(1) NOT NULL DEFAULT '0' AFTER `eet_request_datetime`", conn)) {
					command.ExecuteNonQuery();
				}
				// eet_fix_fik is a nullable VARCHAR(34) that starts NULL for every receipt.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt` ADD COLUMN `eet_fix_fik` VARCHAR(34) NULL DEFAULT NULL AFTER `eet_fix`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 45
				// Step 45 adds the column as nullable first. Existing cancellations hold NULL,
				// which satisfies the foreign key added next.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `cancellation` ADD COLUMN `user_id` INT(13) UNSIGNED NULL AFTER `datetime`", conn)) {
					command.ExecuteNonQuery();
				}
				// ON DELETE SET NULL keeps cancellations when their user is deleted, and ON UPDATE
				// CASCADE follows id changes.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `cancellation` ADD CONSTRAINT `cancellation__user_id` FOREIGN KEY (`user_id`) REFERENCES `user` (`id`) ON UPDATE CASCADE ON DELETE SET NULL", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 46
				// Step 46 repeats step 45's pattern on statement, for two separate user
				// references.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `statement` ADD COLUMN `user_id` INT(13) UNSIGNED NULL AFTER `datetime`", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `statement` ADD CONSTRAINT `statement__user_id` FOREIGN KEY (`user_id`) REFERENCES `user` (`id`) ON UPDATE CASCADE ON DELETE SET NULL", conn)) {
					command.ExecuteNonQuery();
				}
				// refer_user_id is placed after the user_id column added just above, so the order
				// of these statements matters.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `statement` ADD COLUMN `refer_user_id` INT(13) UNSIGNED NULL AFTER `user_id`", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `statement` ADD CONSTRAINT `statement__refer_user_id` FOREIGN KEY (`refer_user_id`) REFERENCES `user` (`id`) ON UPDATE CASCADE ON DELETE SET NULL", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 47
				// Each ADD is applied in turn. height goes after width, then angle also goes after
				// width, so the result is name, x, y, width, angle, height. All five are nullable
				// and start NULL.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `table` ADD COLUMN `x` INT NULL AFTER `name`, ADD COLUMN `y` INT NULL AFTER `x`, ADD COLUMN `width` INT NULL AFTER `y`, ADD COLUMN `height` INT NULL AFTER `width`, ADD COLUMN `angle` INT NULL AFTER `width`", conn)) {
					command.ExecuteNonQuery();
				}
				// image_key is inserted straight after name, ahead of the x column added above.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `table` ADD COLUMN `image_key` VARCHAR(255) NULL AFTER `name`", conn)) {
					command.ExecuteNonQuery();
				}
				// map_table is dropped without copying its rows into the new table columns within
				// this step.
				using(MySqlCommand command = new MySqlCommand(@"DROP TABLE `map_table`", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 48
				// currency_id is NOT NULL without a default, so existing rows get the implicit 0
				// until the UPDATE below sets them. currency_rate defaults to 1.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `cash_register` ADD COLUMN `currency_id` INT UNSIGNED NOT NULL AFTER `amount`, ADD COLUMN `currency_rate` DECIMAL(20,10) UNSIGNED NOT NULL DEFAULT '1' AFTER `currency_id`", conn)) {
					command.ExecuteNonQuery();
				}
				// With no WHERE clause, every existing cash register row, including the ones just
				// given 0, is set to currency 1.
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `cash_register` SET `currency_id` = 1", conn)) {
					command.ExecuteNonQuery();
				}
				// The currencies setting starts at '0'.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('currencies', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 49
				// Step 49 stores eurRate as the text '25'.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('eurRate', '25')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 50
				// Step 50 creates crs_terminal_card. limit is a reserved word and is quoted. uid
				// is unique, so two cards cannot share one. The customer key gives no delete
				// action; step 52 replaces it.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `crs_terminal_card` (`id` INT(13) UNSIGNED NOT NULL AUTO_INCREMENT, `customer_id` INT(13) UNSIGNED NULL DEFAULT NULL, `uid` VARCHAR(255) NOT NULL, `role` TINYINT(4) NOT NULL DEFAULT '0', `limit` DECIMAL(20,10) NOT NULL DEFAULT '0.0000000000', `saldo` DECIMAL(20,10) NOT NULL DEFAULT '0.0000000000', PRIMARY KEY (`id`), UNIQUE INDEX `uid` (`uid`), INDEX `crs_terminal_card__customer_id` (`customer_id`), CONSTRAINT `crs_terminal_card__customer_id` FOREIGN KEY (`customer_id`) REFERENCES `customer` (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 51
				// Step 51 uses position, a TINYINT unsigned (0–255), as the sole primary key, so
				// each position appears once. Step 54 widens this key.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `crs_terminal_position` (`position` TINYINT(2) UNSIGNED NOT NULL, `product_id` INT(13) UNSIGNED NULL DEFAULT NULL, `updated` TINYINT(1) NOT NULL DEFAULT '0', PRIMARY KEY (`position`), INDEX `updated` (`updated`), CONSTRAINT `crs_terminal_position__product_id` FOREIGN KEY (`product_id`) REFERENCES `product` (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 52
				// Step 52 adds a nullable order_id whose key clears to NULL when the order is
				// deleted.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal_card` ADD COLUMN `order_id` INT(13) UNSIGNED NULL DEFAULT NULL AFTER `customer_id`, ADD CONSTRAINT `crs_terminal_card__order_id` FOREIGN KEY (`order_id`) REFERENCES `order` (`id`) ON UPDATE CASCADE ON DELETE SET NULL;", conn)) {
					command.ExecuteNonQuery();
				}
				// MySQL cannot change a foreign key's actions in place. The customer key is
				// therefore dropped here and re-created below under the same name with SET NULL
				// and CASCADE; the drop must finish before the add can reuse the name.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal_card` DROP FOREIGN KEY `crs_terminal_card__customer_id`;", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal_card` ADD CONSTRAINT `crs_terminal_card__customer_id` FOREIGN KEY (`customer_id`) REFERENCES `customer` (`id`) ON UPDATE CASCADE ON DELETE SET NULL;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 53
				// Step 53 needs the color column to exist. TEXT NOT NULL without a default leaves
				// existing products with an empty string.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `product` ADD COLUMN `attributes` TEXT NOT NULL AFTER `color`;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 54
				// Step 54 creates crs_terminal. The INSERT below gives the empty table its first
				// row, id 1.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `crs_terminal` (`id` INT(13) UNSIGNED NOT NULL AUTO_INCREMENT, `name` VARCHAR(255) NOT NULL, PRIMARY KEY (`id`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `crs_terminal` (`name`) VALUES ('Automat 1');", conn)) {
					command.ExecuteNonQuery();
				}
				// FIRST puts terminal_id at the front of the table. Existing position rows receive
				// the implicit 0 until the UPDATE below runs.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal_position` ADD COLUMN `terminal_id` INT(13) UNSIGNED NOT NULL FIRST;", conn)) {
					command.ExecuteNonQuery();
				}
				// The old single-column key must be dropped before the composite one can be added.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal_position` DROP PRIMARY KEY;", conn)) {
					command.ExecuteNonQuery();
				}
				// With (terminal_id, position) as the key, two terminals can each have position 3.
				// While every row still holds 0, positions remain unique because they were unique
				// before.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal_position` ADD PRIMARY KEY (`terminal_id`, `position`);", conn)) {
					command.ExecuteNonQuery();
				}
				// Every existing position row is moved to terminal 1, the row inserted above.
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `crs_terminal_position` SET `terminal_id` = 1;", conn)) {
					command.ExecuteNonQuery();
				}
				// The foreign key comes after the UPDATE because rows still holding 0 would
				// reference no terminal and fail the check.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal_position` ADD CONSTRAINT `crs_terminal_position__terminal_id` FOREIGN KEY (`terminal_id`) REFERENCES `crs_terminal` (`id`) ON DELETE CASCADE;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 55
				// Step 55 adds sn as NOT NULL, so existing terminals get ''. The unique index then
				// allows no two terminals to share an sn value, the empty string included.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal` ADD COLUMN `sn` VARCHAR(255) NOT NULL AFTER `name`;", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal` ADD UNIQUE INDEX `sn` (`sn`);", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 56
				// Step 56 adds four NOT NULL INT columns without defaults, so existing terminals
				// start at 0.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `crs_terminal` ADD COLUMN `positions` INT NOT NULL AFTER `sn`, ADD COLUMN `volume_s` INT NOT NULL AFTER `positions`, ADD COLUMN `volume_m` INT NOT NULL AFTER `volume_s`, ADD COLUMN `volume_l` INT NOT NULL AFTER `volume_m`;", conn)) {
					command.ExecuteNonQuery();
				}
				// Each setting is copied only into terminal 1. IFNULL gives 0 when the config key
				// is missing, and MySQL converts the stored text to an integer.
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `crs_terminal` SET `positions` = IFNULL((SELECT `value` FROM `config` WHERE `key` = 'moduleCrsTerminalPositions'), 0) WHERE `id` = 1;", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `crs_terminal` SET `volume_s` = IFNULL((SELECT `value` FROM `config` WHERE `key` = 'moduleCrsTerminalSVolume'), 0) WHERE `id` = 1;", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `crs_terminal` SET `volume_m` = IFNULL((SELECT `value` FROM `config` WHERE `key` = 'moduleCrsTerminalMVolume'), 0) WHERE `id` = 1;", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `crs_terminal` SET `volume_l` = IFNULL((SELECT `value` FROM `config` WHERE `key` = 'moduleCrsTerminalLVolume'), 0) WHERE `id` = 1;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 57
				// Step 57 adds rfidReader as '0' and rfidReaderPort as '1', in separate inserts.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('rfidReader', '0')", conn)) {
					command.ExecuteNonQuery();
				}
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('rfidReaderPort', '1')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 58
				// Step 58 adds hideEmptyTables with the text value '0'.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('hideEmptyTables', '0')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 59
				// Step 59 adds barcodeReaderCodeFormat with an empty string.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `config` (`key`, `value`) VALUES ('barcodeReaderCodeFormat', '')", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 60
				// Step 60 creates product_bar_code with a composite primary key, so one product
				// can hold many codes. The separate code index serves lookups by code, and rows
				// cascade with their product.
				using(MySqlCommand command = new MySqlCommand(@"CREATE TABLE `product_bar_code` (`product_id` INT(13) UNSIGNED NOT NULL, `code` BIGINT(20) UNSIGNED NOT NULL, PRIMARY KEY (`product_id`, `code`), INDEX `code` (`code`), CONSTRAINT `product_barcode__product_id` FOREIGN KEY (`product_id`) REFERENCES `product` (`id`) ON UPDATE CASCADE ON DELETE CASCADE) COLLATE='utf8_general_ci' ENGINE=InnoDB;", conn)) {
					command.ExecuteNonQuery();
				}
				// Each product with a non-zero bar_code gets one row; for example, product 5 with
				// code 12345 becomes (5, 12345). Products holding 0 get none.
				using(MySqlCommand command = new MySqlCommand(@"INSERT INTO `product_bar_code` (`product_id`, `code`) SELECT `id`, `bar_code` FROM `product` WHERE `bar_code` != 0;", conn)) {
					command.ExecuteNonQuery();
				}
				// The column is dropped only after the copy above, because dropping it first would
				// lose the codes.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `product` DROP COLUMN `bar_code`;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 61
				// Step 61 adds custom_number as a signed, nullable column that starts NULL.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `receipt` ADD COLUMN `custom_number` INT(13) NULL DEFAULT NULL AFTER `number`;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 62
				// Step 62 adds order_item_id as nullable so existing movements hold NULL.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_movement` ADD COLUMN `order_item_id` INT(13) UNSIGNED NULL DEFAULT NULL AFTER `order_id`;", conn)) {
					command.ExecuteNonQuery();
				}
				// This drops the key that step 22 created on order_id under the name
				// stock_movement__order_item_id.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_movement` DROP FOREIGN KEY `stock_movement__order_item_id`;", conn)) {
					command.ExecuteNonQuery();
				}
				// InnoDB had made an index carrying the old constraint's name, which is dropped
				// here. order_id gets its own index, and the name is reused for the new key on
				// order_item_id with SET NULL on delete.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_movement` DROP INDEX `stock_movement__order_item_id`, ADD INDEX `stock_movement__order_id` (`order_id`), ADD CONSTRAINT `stock_movement__order_item_id` FOREIGN KEY (`order_item_id`) REFERENCES `order_item` (`id`) ON UPDATE CASCADE ON DELETE SET NULL;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 63
				// Step 63 can drop order_id because step 62 removed the foreign key on it. The
				// index step 62 added on it goes with the column.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_movement` DROP COLUMN `order_id`;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 64
				// Step 64 redefines color as a non-null INT(13) defaulting to 0. MySQL converts
				// existing values to the new type.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `product` CHANGE COLUMN `color` `color` INT(13) NOT NULL DEFAULT '0';", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 65
				// Step 65 adds receipt_copies after print_receipt_barcode. Every existing printer
				// starts at 1.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `printer` ADD COLUMN `receipt_copies` INT UNSIGNED NOT NULL DEFAULT '1' AFTER `print_receipt_barcode`;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 66
				// Step 66 adds deleted after hash, defaulting to 0, so no existing table starts
				// marked.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `table` ADD `deleted` TINYINT(1) NOT NULL DEFAULT '0' AFTER `hash`;", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 67
				// Step 67 adds synced after hash as a nullable datetime with its own index. This
				// places it between hash and the deleted column from step 66.
				using(MySqlCommand command=new MySqlCommand(@"ALTER TABLE `table` ADD COLUMN `synced` DATETIME NULL AFTER `hash`, ADD INDEX `synced` (`synced`)", conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 68
				// Step 68 converts code from BIGINT to VARCHAR(128), turning 12345 into '12345',
				// and keeps it in the primary key. Codes may now hold letters or leading zeros.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `product_bar_code` CHANGE COLUMN `code` `code` VARCHAR(128) NOT NULL AFTER `product_id`",conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 69
				// Step 69 adds payment_data after customer_dic as nullable LONGTEXT, NULL for
				// existing receipts.
				using(MySqlCommand command=new MySqlCommand(@"ALTER TABLE `receipt` ADD COLUMN `payment_data` LONGTEXT NULL AFTER `customer_dic`",conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 70
				// Step 70 adds price after unit. Existing stock items get 0 with two decimal
				// places.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `stock_item` ADD COLUMN `price` DECIMAL(10,2) NOT NULL DEFAULT 0 AFTER `unit`",conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 71
				// Step 71 adds edit_products after view_statistics with DEFAULT '1', so every
				// existing user is given 1.
				using(MySqlCommand command = new MySqlCommand(@"ALTER TABLE `user` ADD COLUMN `edit_products` TINYINT(1) NOT NULL DEFAULT '1' AFTER `view_statistics`",conn)) {
					command.ExecuteNonQuery();
				}
			},
			delegate(MySqlConnection conn) { // 72
				// Step 72 changes only rows in the tax table. Any rate of 15 becomes 12, and 0 and
				// 21 are untouched.
				using(MySqlCommand command = new MySqlCommand(@"UPDATE `tax` SET `value` = 12 WHERE `value` = 15",conn)) {
					command.ExecuteNonQuery();
				}
			}
		};
	}
}
