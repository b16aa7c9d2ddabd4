/*
 * Seeds a MySQL database with sample catalog data for a chosen company type, and brings the schema
 * up to the newest version by running numbered update steps. Both methods open their own
 * connection from the shared connectionString. Each catches every exception, logs it through
 * Services.Logger and reports success as a bool instead of throwing. InsertDemoData writes fixed
 * rows with explicit ids, so it expects the target tables not to hold those ids yet.
 * UpdateDatabase reads the stored version, then walks the updates array from the next index
 * upward, running each step and recording its number before moving on.
 */
using System;
using MySql.Data.MySqlClient;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik
{
    partial class Database
    {
        /// <summary>
        /// Returns true once every statement for the given type has run, and false if any statement
        /// throws. A type without a case still returns true after running only the foreign key
        /// statement. The rows carry fixed ids, so calling this on tables that already hold those
        /// ids makes an insert fail with a duplicate key error, and the method returns false. No
        /// transaction wraps the statements, so rows written by earlier statements in the same call
        /// stay in place.
        /// </summary>
        public static bool InsertDemoData(CompanyType type)
        {
            try
            {
                // The using block disposes the connection whether the inserts succeed or throw, so
                // an exception reaches the catch below with the connection already closed.
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // Turns off foreign key checks for this session so tables can be filled in any
                    // order. The product_recipe rows point at stock_item ids that are inserted
                    // only afterwards, and product rows point at categories. With the checks on,
                    // those inserts would be rejected because the referenced rows don't exist yet.
                    using (MySqlCommand command = new MySqlCommand("SET foreign_key_checks = 0", connection))
                        command.ExecuteNonQuery();

                    // Each case inserts a self-contained data set whose ids reference each other,
                    // so the statements within one case belong together.
                    switch (type)
                    {
                        case CompanyType.Restaurant:
                            // Builds a two-level menu tree through parent_id: ids 1 to 4 are top
                            // level (parent NULL), 5 to 7 hang under 3, and 8 to 14 under 2, with
                            // order sorting siblings. Every category uses tax 15.00 except id 6,
                            // which uses 21.00.
                            using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `category` (`id`, `parent_id`, `order`, `name`, `tax`, `switch_to_id`, `switch_back`, `deleted`) VALUES
(1, NULL, 1, 'Denní menu', 15.00, NULL, 1, 0),
(2, NULL, 2, 'Stálá nabídka', 15.00, NULL, 1, 0),
(3, NULL, 3, 'Nápoje', 15.00, NULL, 1, 0),
(4, NULL, 4, 'Pochutiny', 15.00, NULL, 1, 0),
(5, 3, 1, 'Nealko', 15.00, NULL, 1, 0),
(6, 3, 2, 'Alko', 21.00, NULL, 1, 0),
(7, 3, 3, 'Teplé', 15.00, NULL, 1, 0),
(8, 2, 1, 'Polévky', 15.00, NULL, 1, 0),
(9, 2, 2, 'Předkrmy', 15.00, NULL, 1, 0),
(10, 2, 3, 'Těstoviny', 15.00, NULL, 1, 0),
(11, 2, 4, 'Maso', 15.00, NULL, 1, 0),
(12, 2, 5, 'Bez masa', 15.00, NULL, 1, 0),
(13, 2, 6, 'Přílohy', 15.00, NULL, 1, 0),
(14, 2, 7, 'Dezerty', 15.00, NULL, 1, 0)", connection))
                                command.ExecuteNonQuery();

                            // category_id links each product to a category above, both to leaf ids
                            // such as 5 or 8 and to top-level ids 1 and 4. The tax column is set
                            // per product and matches its category: products in category 6 carry
                            // 21.00 and every other product carries 15.00. Each product is sold in
                            // 'ks' with amount 1.
                            using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `product` (`id`, `number`, `category_id`, `name`, `price`, `tax`, `unit`, `amount`, `attributes`) VALUES
(1, 0, 1, 'Rajská polévka', 19.00, 15.00, 'ks', 1.0000000000, ''),
(2, 0, 1, '1. Svíčková na smetaně', 99.00, 15.00, 'ks', 1.0000000000, ''),
(3, 0, 1, '2. Krupicová kaše', 79.00, 15.00, 'ks', 1.0000000000, ''),
(4, 0, 1, '3. Pizza Margherita', 99.00, 15.00, 'ks', 1.0000000000, ''),
(5, 0, 5, 'Coca-Cola 0,33 l', 35.00, 15.00, 'ks', 1.0000000000, ''),
(6, 0, 5, 'Fanta 0,33 l', 35.00, 15.00, 'ks', 1.0000000000, ''),
(7, 0, 5, 'Sprite 0,33 l', 35.00, 15.00, 'ks', 1.0000000000, ''),
(8, 0, 5, 'Cappy jahoda 0,2 l', 35.00, 15.00, 'ks', 1.0000000000, ''),
(9, 0, 5, 'Cappy pomeranč 0,2 l', 35.00, 15.00, 'ks', 1.0000000000, ''),
(10, 0, 5, 'Mattoni perlivá 0,33 l', 28.00, 15.00, 'ks', 1.0000000000, ''),
(11, 0, 5, 'Mattoni jemně perlivá 0,33 l', 28.00, 15.00, 'ks', 1.0000000000, ''),
(12, 0, 5, 'Mattoni neperlivá 0,33 l', 28.00, 15.00, 'ks', 1.0000000000, ''),
(13, 0, 5, 'Voda džbán 1 l', 25.00, 15.00, 'ks', 1.0000000000, ''),
(14, 0, 5, 'Kofola 0,5 l', 25.00, 15.00, 'ks', 1.0000000000, ''),
(15, 0, 5, 'Kofola 0,3 l', 20.00, 15.00, 'ks', 1.0000000000, ''),
(16, 0, 6, 'Kozel 11° 0,5 l točené', 30.00, 21.00, 'ks', 1.0000000000, ''),
(17, 0, 6, 'Kozel 11° 0,3 l točené', 25.00, 21.00, 'ks', 1.0000000000, ''),
(18, 0, 6, 'Kozel 11° 0,5 l sklo', 28.00, 21.00, 'ks', 1.0000000000, ''),
(19, 0, 6, 'Plzeň 12° 0,5 l točené', 39.00, 21.00, 'ks', 1.0000000000, ''),
(20, 0, 6, 'Plzeň 12° 0,3 l točené', 30.00, 21.00, 'ks', 1.0000000000, ''),
(21, 0, 5, 'Birell 0,5 l plech', 25.00, 15.00, 'ks', 1.0000000000, ''),
(22, 0, 7, 'Čaj černý', 30.00, 15.00, 'ks', 1.0000000000, ''),
(23, 0, 7, 'Čaj zelený', 30.00, 15.00, 'ks', 1.0000000000, ''),
(24, 0, 7, 'Čaj ovocný', 30.00, 15.00, 'ks', 1.0000000000, ''),
(25, 0, 7, 'Espresso', 35.00, 15.00, 'ks', 1.0000000000, ''),
(26, 0, 7, 'Espresso s mlékem', 39.00, 15.00, 'ks', 1.0000000000, ''),
(27, 0, 7, 'Cappuccino', 49.00, 15.00, 'ks', 1.0000000000, ''),
(28, 0, 7, 'Caffé Latté', 49.00, 15.00, 'ks', 1.0000000000, ''),
(29, 0, 7, 'Americano', 35.00, 15.00, 'ks', 1.0000000000, ''),
(30, 0, 7, 'Horká čokoláda', 35.00, 15.00, 'ks', 1.0000000000, ''),
(31, 0, 4, 'Mandle 60 g', 59.00, 15.00, 'ks', 1.0000000000, ''),
(32, 0, 8, 'Rajská polévka', 45.00, 15.00, 'ks', 1.0000000000, ''),
(33, 0, 8, 'Česneková polévka', 45.00, 15.00, 'ks', 1.0000000000, ''),
(34, 0, 9, 'Salát Caprese', 89.00, 15.00, 'ks', 1.0000000000, ''),
(35, 0, 9, 'Parmská šunka s melounem', 89.00, 15.00, 'ks', 1.0000000000, ''),
(36, 0, 9, 'Nakládaný hermelín', 79.00, 15.00, 'ks', 1.0000000000, ''),
(37, 0, 10, 'Penne se špenátem a kuřecím masem', 139.00, 15.00, 'ks', 1.0000000000, ''),
(38, 0, 10, 'Špagety carbonara', 129.00, 15.00, 'ks', 1.0000000000, ''),
(39, 0, 10, 'Tagliatelle s koprem a lososem', 139.00, 15.00, 'ks', 1.0000000000, ''),
(40, 0, 10, 'Penne Arrabbiata', 129.00, 15.00, 'ks', 1.0000000000, ''),
(41, 0, 11, 'Vepřová panenka se švestkovou omáčkou', 169.00, 15.00, 'ks', 1.0000000000, ''),
(42, 0, 11, 'Grilovaný kuřecí prso s houbovou omáčkou', 149.00, 15.00, 'ks', 1.0000000000, ''),
(43, 0, 11, 'T-bone steak s pepřovou omáčkou', 209.00, 15.00, 'ks', 1.0000000000, ''),
(44, 0, 11, 'Hovězí líčka na víně s bramborovou kaší', 179.00, 15.00, 'ks', 1.0000000000, ''),
(45, 0, 12, 'Salát Caesar', 129.00, 15.00, 'ks', 1.0000000000, ''),
(46, 0, 12, 'Bramborák', 119.00, 15.00, 'ks', 1.0000000000, ''),
(47, 0, 12, 'Zapečený květák s bramborami', 119.00, 15.00, 'ks', 1.0000000000, ''),
(48, 0, 13, 'Americké brambory', 35.00, 15.00, 'ks', 1.0000000000, ''),
(49, 0, 13, 'Vařené brambory', 35.00, 15.00, 'ks', 1.0000000000, ''),
(50, 0, 14, 'Tiramisu', 79.00, 15.00, 'ks', 1.0000000000, ''),
(51, 0, 14, 'Palačinky se zmrzlinou', 79.00, 15.00, 'ks', 1.0000000000, ''),
(52, 0, 14, 'Horké maliny se zmrzlinou', 79.00, 15.00, 'ks', 1.0000000000, '')", connection))
                                command.ExecuteNonQuery();

                            // Each row gives how much of one stock item a single unit of one
                            // product uses, in that stock item's unit. For example, product 16
                            // consumes 0.5 of stock item 28, whose unit is 'l', and product 17
                            // consumes 0.3 of the same item. Product 10 consumes 1.0 of item 17,
                            // counted in 'ks'. A product can have several rows, product 13 has
                            // none, and the row ids are fixed and not contiguous.
                            using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `product_recipe` (`id`, `product_id`, `stock_item_id`, `quantity`) VALUES
(1, 1, 1, 0.0625000000),
(2, 1, 2, 0.0100000000),
(3, 1, 3, 0.1250000000),
(4, 1, 4, 0.2500000000),
(5, 1, 5, 1.0000000000),
(6, 1, 6, 0.0100000000),
(7, 2, 7, 0.1500000000),
(8, 2, 8, 0.0500000000),
(9, 2, 9, 0.0250000000),
(10, 2, 2, 0.0625000000),
(11, 2, 1, 0.0200000000),
(12, 2, 10, 0.0100000000),
(13, 2, 11, 0.0250000000),
(14, 2, 12, 1.0000000000),
(15, 2, 13, 0.0100000000),
(16, 3, 11, 0.5000000000),
(17, 3, 14, 0.0250000000),
(18, 3, 15, 0.0250000000),
(19, 4, 10, 0.1250000000),
(20, 4, 6, 0.0100000000),
(21, 4, 16, 0.0030000000),
(22, 4, 17, 2.0000000000),
(23, 4, 3, 0.0750000000),
(24, 4, 18, 0.0750000000),
(25, 5, 19, 1.0000000000),
(26, 6, 20, 1.0000000000),
(27, 7, 21, 1.0000000000),
(28, 8, 22, 1.0000000000),
(29, 9, 23, 1.0000000000),
(30, 10, 17, 1.0000000000),
(31, 11, 24, 1.0000000000),
(32, 12, 25, 1.0000000000),
(33, 14, 26, 1.0000000000),
(34, 15, 27, 1.0000000000),
(37, 18, 29, 1.0000000000),
(38, 19, 30, 0.5000000000),
(39, 16, 28, 0.5000000000),
(40, 17, 28, 0.3000000000),
(41, 20, 30, 0.3000000000),
(42, 21, 31, 1.0000000000),
(43, 22, 32, 1.0000000000),
(44, 23, 33, 1.0000000000),
(45, 24, 34, 1.0000000000),
(46, 25, 35, 0.0070000000),
(47, 26, 35, 0.0070000000),
(48, 26, 11, 0.0120000000),
(49, 27, 35, 0.0070000000),
(50, 27, 11, 0.0300000000),
(51, 28, 35, 0.0070000000),
(52, 28, 11, 0.2500000000),
(53, 29, 35, 0.0070000000),
(54, 30, 36, 0.0250000000),
(55, 30, 11, 0.2000000000),
(56, 31, 37, 0.0600000000),
(57, 32, 1, 0.0625000000),
(58, 32, 2, 0.0100000000),
(59, 32, 3, 0.1250000000),
(60, 32, 4, 0.2500000000),
(61, 32, 5, 1.0000000000),
(62, 32, 6, 0.0100000000),
(68, 33, 38, 0.0700000000),
(69, 33, 39, 0.2000000000),
(70, 33, 40, 0.5000000000),
(71, 33, 1, 0.0100000000),
(72, 33, 41, 0.0070000000),
(73, 34, 18, 0.1500000000),
(74, 34, 3, 0.1000000000),
(75, 35, 42, 0.0300000000),
(76, 35, 43, 0.0700000000),
(77, 36, 44, 1.0000000000),
(78, 37, 45, 0.1000000000),
(79, 37, 46, 0.1000000000),
(80, 37, 12, 0.3000000000),
(81, 37, 41, 0.0030000000),
(82, 37, 2, 0.0500000000),
(83, 37, 39, 0.0500000000),
(84, 37, 47, 0.0100000000),
(85, 38, 48, 0.0900000000),
(86, 38, 49, 0.0250000000),
(87, 38, 47, 0.0130000000),
(88, 38, 41, 0.0030000000),
(89, 38, 40, 1.0000000000),
(90, 38, 1, 0.0120000000),
(91, 39, 50, 0.1000000000),
(92, 39, 51, 0.0750000000),
(93, 39, 2, 0.1000000000),
(94, 39, 52, 0.0125000000),
(95, 39, 1, 0.0120000000),
(96, 40, 45, 0.1000000000),
(97, 40, 3, 0.1130000000),
(98, 40, 53, 0.0390000000),
(99, 40, 41, 0.0045000000),
(100, 41, 54, 0.1330000000),
(101, 41, 55, 0.0330000000),
(102, 41, 56, 0.0500000000),
(103, 41, 57, 0.0050000000),
(104, 41, 1, 0.0120000000),
(105, 41, 14, 0.0050000000),
(106, 42, 46, 0.1300000000),
(107, 42, 41, 0.0030000000),
(108, 42, 58, 0.0500000000),
(109, 42, 5, 0.5000000000),
(110, 42, 2, 0.0620000000),
(111, 43, 59, 0.2800000000),
(112, 43, 60, 0.0030000000),
(113, 43, 5, 0.5000000000),
(114, 43, 2, 0.0200000000),
(115, 43, 53, 0.0250000000),
(116, 43, 1, 0.0100000000),
(117, 44, 61, 0.2000000000),
(118, 44, 62, 0.0100000000),
(119, 44, 63, 0.0500000000),
(120, 44, 64, 0.0200000000),
(121, 44, 12, 0.5000000000),
(122, 44, 41, 0.0030000000),
(123, 44, 65, 0.0350000000),
(124, 44, 39, 0.1200000000),
(125, 44, 1, 0.0150000000),
(126, 44, 38, 0.1500000000),
(127, 44, 11, 0.0500000000),
(128, 45, 66, 0.2500000000),
(129, 45, 47, 0.0380000000),
(130, 45, 40, 0.5000000000),
(131, 45, 60, 0.0030000000),
(132, 45, 14, 0.0030000000),
(133, 45, 41, 0.0020000000),
(134, 46, 38, 0.2500000000),
(135, 46, 40, 0.5000000000),
(136, 46, 67, 0.0100000000),
(137, 46, 41, 0.0060000000),
(138, 47, 38, 0.1500000000),
(139, 47, 68, 0.1000000000),
(140, 47, 2, 0.0600000000),
(141, 47, 12, 0.3300000000),
(142, 48, 38, 0.1500000000),
(143, 49, 38, 0.1500000000),
(144, 50, 69, 0.1350000000),
(145, 50, 14, 0.0125000000),
(146, 50, 40, 1.2500000000),
(147, 50, 35, 0.0017500000),
(148, 50, 70, 0.0200000000),
(149, 51, 11, 0.0710000000),
(150, 51, 40, 0.2500000000),
(151, 51, 71, 0.0020000000),
(152, 51, 67, 0.0400000000),
(153, 51, 72, 0.1100000000),
(154, 52, 1, 0.0120000000),
(155, 52, 14, 0.0050000000),
(156, 52, 73, 0.1000000000),
(157, 52, 72, 0.5000000000);", connection))
                                command.ExecuteNonQuery();

                            // Creates the stock items that product_recipe references, ids 1 to 73,
                            // each with quantity 0 and alarm 0, so stock starts empty. The unit
                            // set here ('kg', 'l' or 'ks') is the unit in which recipe quantities
                            // for that item are expressed.
                            using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `stock_item` (`id`, `name`, `quantity`, `unit`, `alarm`, `category`) VALUES
(1, 'Máslo', 0.0000000000, 'kg', 0.0000000000, ''),
(2, 'Smetana 33%', 0.0000000000, 'l', 0.0000000000, ''),
(3, 'Rajčata', 0.0000000000, 'kg', 0.0000000000, ''),
(4, 'Drubeží vývar', 0.0000000000, 'l', 0.0000000000, ''),
(5, 'Šalotka', 0.0000000000, 'ks', 0.0000000000, ''),
(6, 'Olivový olej', 0.0000000000, 'l', 0.0000000000, ''),
(7, 'Hovězí svíčková', 0.0000000000, 'kg', 0.0000000000, ''),
(8, 'Kořenová zelenina', 0.0000000000, 'kg', 0.0000000000, ''),
(9, 'Slanina', 0.0000000000, 'kg', 0.0000000000, ''),
(10, 'Hladká mouka', 0.0000000000, 'kg', 0.0000000000, ''),
(11, 'Mléko', 0.0000000000, 'l', 0.0000000000, ''),
(12, 'Cibule bílá', 0.0000000000, 'ks', 0.0000000000, ''),
(13, 'Ocet', 0.0000000000, 'l', 0.0000000000, ''),
(14, 'Cukr', 0.0000000000, 'kg', 0.0000000000, ''),
(15, 'Krupice', 0.0000000000, 'kg', 0.0000000000, ''),
(16, 'Droždí', 0.0000000000, 'kg', 0.0000000000, ''),
(17, 'Mattoni perlivá 0,33 l', 0.0000000000, 'ks', 0.0000000000, ''),
(18, 'Mozzarela', 0.0000000000, 'kg', 0.0000000000, ''),
(19, 'Coca-Cola 0,33 l', 0.0000000000, 'ks', 0.0000000000, ''),
(20, 'Fanta 0,33 l', 0.0000000000, 'ks', 0.0000000000, ''),
(21, 'Sprite 0,33 l', 0.0000000000, 'ks', 0.0000000000, ''),
(22, 'Cappy jahoda 0,2 l', 0.0000000000, 'ks', 0.0000000000, ''),
(23, 'Cappy pomeranč 0,2 l', 0.0000000000, 'ks', 0.0000000000, ''),
(24, 'Mattoni jemně perlivá 0,33 l', 0.0000000000, 'ks', 0.0000000000, ''),
(25, 'Mattoni neperlivá 0,33 l', 0.0000000000, 'ks', 0.0000000000, ''),
(26, 'Kofola 0,5 l', 0.0000000000, 'ks', 0.0000000000, ''),
(27, 'Kofola 0,3 l', 0.0000000000, 'ks', 0.0000000000, ''),
(28, 'Kozel 11° točené', 0.0000000000, 'l', 0.0000000000, ''),
(29, 'Kozel 11° 0,5 l sklo', 0.0000000000, 'ks', 0.0000000000, ''),
(30, 'Plzeň 12° točené', 0.0000000000, 'l', 0.0000000000, ''),
(31, 'Birell 0,5 l plech', 0.0000000000, 'ks', 0.0000000000, ''),
(32, 'Čaj černý', 0.0000000000, 'ks', 0.0000000000, ''),
(33, 'Čaj zelený', 0.0000000000, 'ks', 0.0000000000, ''),
(34, 'Čaj ovocný', 0.0000000000, 'ks', 0.0000000000, ''),
(35, 'Káva', 0.0000000000, 'kg', 0.0000000000, ''),
(36, 'Horká čokoláda', 0.0000000000, 'kg', 0.0000000000, ''),
(37, 'Mandle', 0.0000000000, 'kg', 0.0000000000, ''),
(38, 'Brambory', 0.0000000000, 'kg', 0.0000000000, ''),
(39, 'Hovězí vývar', 0.0000000000, 'l', 0.0000000000, ''),
(40, 'Vejce', 0.0000000000, 'ks', 0.0000000000, ''),
(41, 'Česnek', 0.0000000000, 'kg', 0.0000000000, ''),
(42, 'Parmská šunka', 0.0000000000, 'kg', 0.0000000000, ''),
(43, 'Žlutý meloun', 0.0000000000, 'kg', 0.0000000000, ''),
(44, 'Hermelín', 0.0000000000, 'ks', 0.0000000000, ''),
(45, 'Penne', 0.0000000000, 'kg', 0.0000000000, ''),
(46, 'Kuřecí prsa', 0.0000000000, 'kg', 0.0000000000, ''),
(47, 'Parmazán', 0.0000000000, 'kg', 0.0000000000, ''),
(48, 'Špagety', 0.0000000000, 'kg', 0.0000000000, ''),
(49, 'Pancetta', 0.0000000000, 'kg', 0.0000000000, ''),
(50, 'Tagliatelle', 0.0000000000, 'kg', 0.0000000000, ''),
(51, 'Losos uzený', 0.0000000000, 'kg', 0.0000000000, ''),
(52, 'Metaxa', 0.0000000000, 'l', 0.0000000000, ''),
(53, 'Sauvignon víno', 0.0000000000, 'l', 0.0000000000, ''),
(54, 'Vepřová panenka', 0.0000000000, 'kg', 0.0000000000, ''),
(55, 'Povidla švestková', 0.0000000000, 'kg', 0.0000000000, ''),
(56, 'Modrý portugal', 0.0000000000, 'l', 0.0000000000, ''),
(57, 'Perník na strouhání', 0.0000000000, 'kg', 0.0000000000, ''),
(58, 'Houby', 0.0000000000, 'kg', 0.0000000000, ''),
(59, 'T-bone steak', 0.0000000000, 'kg', 0.0000000000, ''),
(60, 'Hořčice dijonská', 0.0000000000, 'kg', 0.0000000000, ''),
(61, 'Hovězí líčka', 0.0000000000, 'kg', 0.0000000000, ''),
(62, 'Celer', 0.0000000000, 'kg', 0.0000000000, ''),
(63, 'Mrkev', 0.0000000000, 'kg', 0.0000000000, ''),
(64, 'Petržel', 0.0000000000, 'kg', 0.0000000000, ''),
(65, 'Rajský protlak', 0.0000000000, 'l', 0.0000000000, ''),
(66, 'Salát římský', 0.0000000000, 'ks', 0.0000000000, ''),
(67, 'Mouka', 0.0000000000, 'kg', 0.0000000000, ''),
(68, 'Květák', 0.0000000000, 'kg', 0.0000000000, ''),
(69, 'Mascarpone', 0.0000000000, 'kg', 0.0000000000, ''),
(70, 'Amarreto', 0.0000000000, 'l', 0.0000000000, ''),
(71, 'Cukr vanilkový', 0.0000000000, 'kg', 0.0000000000, ''),
(72, 'Zmrzlina', 0.0000000000, 'l', 0.0000000000, ''),
(73, 'Maliny mražené', 0.0000000000, 'kg', 0.0000000000, '')", connection))
                                command.ExecuteNonQuery();

                            // These rows list only names, so their ids come from the table's own
                            // column defaults rather than from this code.
                            using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `table` (`name`) VALUES('Stůl 1'), ('Stůl 2a'), ('Stůl 2b'), ('Stůl 3'), ('Bar')", connection))
                                command.ExecuteNonQuery();

                            // Stores the key moduleTables with value '1' in the config table; only
                            // the restaurant data set writes this key.
                            using (MySqlCommand command = new MySqlCommand("INSERT INTO `config` (`key`, `value`) VALUES('moduleTables', '1')", connection))
                                command.ExecuteNonQuery();

                            break;

                        // The retail set inserts only categories and products: it writes no
                        // recipes, stock items, tables or config rows.
                        case CompanyType.RetailOrServices:
                            // This statement also fills the hot and group columns, both 0. Ids 1
                            // and 2 are top level, 3 and 4 sit under 1, and 5 and 6 sit under 2,
                            // with siblings sharing order 1. All categories use tax 21.00.
                            using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `category` (`id`, `parent_id`, `order`, `name`, `tax`, `switch_to_id`, `switch_back`, `hot`, `group`, `deleted`) VALUES
(1, NULL, 1, 'Zboží', 21.00, NULL, 1, 0, 0, 0),
(2, NULL, 2, 'Služby', 21.00, NULL, 1, 0, 0, 0),
(3, 1, 1, 'Zelenina', 21.00, NULL, 1, 0, 0, 0),
(4, 1, 1, 'Ovoce', 21.00, NULL, 1, 0, 0, 0),
(5, 2, 1, 'Pneuservis', 21.00, NULL, 1, 0, 0, 0),
(6, 2, 1, 'Autoservis', 21.00, NULL, 1, 0, 0, 0)", connection))
                                command.ExecuteNonQuery();

                            // Products here also set color 0, valid 1 and deleted 0. Only the
                            // products in category 4 get non-zero numbers, 1 to 5; all others use
                            // 0. Units vary by item, for example 'kg', 'ks', 'h', 'g' and 'sada',
                            // while amount stays 1.
                            using (MySqlCommand command = new MySqlCommand(@"INSERT INTO `product` (`id`, `number`, `category_id`, `name`, `price`, `tax`, `unit`, `amount`, `color`, `attributes`, `valid`, `deleted`) VALUES 
(1, 0, 3, 'Rajčata volná', 54.90, 21.00, 'kg', 1.0000000000, 0, '', 1, 0),
(2, 0, 3, 'Okurka hadovka', 11.90, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(3, 0, 3, 'Paprika červená', 79.90, 21.00, 'kg', 1.0000000000, 0, '', 1, 0),
(4, 0, 3, 'Květák', 34.90, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(5, 0, 3, 'Kedlubna', 14.90, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(6, 1, 4, 'Banány', 34.90, 21.00, 'kg', 1.0000000000, 0, '', 1, 0),
(7, 2, 4, 'Hruška zelená', 49.90, 21.00, 'kg', 1.0000000000, 0, '', 1, 0),
(8, 3, 4, 'Meloun vodní červený', 16.90, 21.00, 'kg', 1.0000000000, 0, '', 1, 0),
(9, 4, 4, 'Kiwi', 9.90, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(10, 5, 4, 'Kokosový ořech', 19.90, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(11, 0, 6, 'Mechanické práce', 550.00, 21.00, 'h', 1.0000000000, 0, '', 1, 0),
(12, 0, 6, 'Diagnostika řídící jednotky vozidla', 450.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(13, 0, 6, 'Nabytí autobaterie', 200.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(14, 0, 6, 'Chladivo R134a', 3.50, 21.00, 'g', 1.0000000000, 0, '', 1, 0),
(15, 0, 6, 'Dezinfekce ozonem', 500.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(16, 0, 5, 'Ventilek obyčejný gumový', 20.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(17, 0, 5, 'Uskladnění pneu na 6 měsíců', 700.00, 21.00, 'sada', 1.0000000000, 0, '', 1, 0),
(18, 0, 5, 'Komplet přezutí plechové disky', 700.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(19, 0, 6, 'Kompletní prohlídka vozu na zvedáku s diagnostikou', 780.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(20, 0, 5, 'Oprava průrazu pneu', 300.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0),
(21, 0, 5, 'Pytel na pneu', 12.00, 21.00, 'ks', 1.0000000000, 0, '', 1, 0)", connection))
                                command.ExecuteNonQuery();

                            break;
                    }
                }

                // Reached only after every statement of the chosen case has run without throwing.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure ends up here, from opening the connection to a duplicate id. The
                // exception is logged and not rethrown, so callers learn of it only through the
                // false result.
                Services.Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Brings the database from its stored version up to updates.Length - 1 by running each
        /// missing step in order on one shared connection. Returns true when nothing fails,
        /// including when the database is already current. Returns false when the version reads as
        /// 0 or when any step or version write throws.
        /// </summary>
        public static bool UpdateDatabase()
        {
            int version = GetDatabaseVersion();

            // A stored version of 0 is treated as failure: no step runs, and false is returned
            // before this method opens any connection.
            if (version == 0)
                return false;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // The index into updates is the version number, and the pre-increment skips
                    // the version already applied. Example: stored version 3 with updates.Length 6
                    // runs steps 4 and 5 and leaves version 5. With stored version 5, the
                    // condition is false at once and the loop does nothing.
                    while ((++version) < updates.Length)
                    {
                        Services.Logger.Log("Aktualizuji databázi na verzi {0}", version);

                        // The step receives the already open connection. A null entry is skipped
                        // through ?., yet its version number is still written below, so that slot
                        // counts as applied.
                        updates[version]?.Invoke(connection);

                        // The version is written after each step rather than once at the end, so
                        // if step n throws, the stored version stays at n - 1 and the next call
                        // resumes with step n. The UPDATE has no WHERE clause, so it sets every
                        // row of the version table.
                        using (MySqlCommand command = new MySqlCommand("UPDATE version SET version = @version, last_update = NOW()", connection))
                        {
                            command.Parameters.AddWithValue("@version", version);
                            command.ExecuteNonQuery();
                        }

                        Services.Logger.Log("Databáze aktualizována na verzi {0}", version);
                    }
                }

                // databáze aktualizována na nejnovější verzi
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; version numbers recorded before the
                // failing step remain stored.
                Services.Logger.Log(ex);
            }

            // Reached only through the catch block, since the success path returns inside the try.
            return false;
        }
    }
}
