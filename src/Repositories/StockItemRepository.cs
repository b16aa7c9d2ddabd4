/*
 * Reads stock items for stock reports: the live items below their alarm level, and a list pairing
 * each stock item with the price and tax of a product made from it. Each method opens its own
 * connection and maps rows by column name or position. Exceptions are logged rather than thrown,
 * and the method returns what it has read so far.
 */
using System;
using System.Collections.Generic;
using SyroFen.CytaVik.Data;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.Repositories
{
    class StockItemRepository
    {
        /// <summary>
        /// Lists non-deleted stock items whose quantity is strictly below their alarm value,
        /// ordered by name. An item exactly at its alarm is left out.
        /// </summary>
        public static List<StockItem> GetAllBelowMinimum()
        {
            var items = new List<StockItem>();

            try
            {
                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    using (var cmd = new MySqlCommand("SELECT * FROM stock_item WHERE quantity < alarm AND deleted = 0 ORDER BY name", connection))
                    {
                        connection.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                items.Add(new StockItem
                                {
                                    Id = reader.GetInt32("id"),
                                    Name = reader.GetString("name"),
                                    Quantity = reader.GetDecimal("quantity"),
                                    Unit = reader.GetString("unit"),
                                    Alarm = reader.GetDecimal("alarm"),
                                    Category = reader.GetString("category"),
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            return items;
        }

        /// <summary>
        /// The tuple fields are, in order: name, quantity, unit, stock price, product price and
        /// product tax. The product values come from the single non-deleted product whose recipe
        /// uses this stock item. They are null when no such product exists or when more than one
        /// does, because the NOT EXISTS rejects any recipe row that has a sibling.
        /// </summary>
        public static List<Tuple<String, Decimal, String, Decimal?, Decimal?, Decimal?>> GetAll_Name_Quantity_Unit_Price_ProductPrice_ProductTax()
        {
            var items = new List<Tuple<String, Decimal, String, Decimal?, Decimal?, Decimal?>>();

            try
            {
                using (var connection = new MySqlConnection(Database.connectionString))
                {
                    // When the company pays VAT and prices include it, the product price is
                    // divided by 1 + tax/100 to give a net price, so 121 with tax 21 becomes 100;
                    // otherwise the stored price is used as is. The config is read on each call,
                    // so a change applies from the next query.
                    using (var cmd = new MySqlCommand("SELECT si.name, si.quantity, si.unit, si.price, (SELECT p.price" + (Program.Config.CompanyIsVatPayer && !Program.Config.PricesWithoutVat ? " / (1 + p.tax / 100)" : "") + " FROM product_recipe pr JOIN product p ON p.id = pr.product_id AND p.deleted = 0 WHERE pr.stock_item_id = si.id AND NOT EXISTS(SELECT * FROM product_recipe pr2 JOIN product p2 ON p2.id = pr2.product_id AND p2.deleted = 0 WHERE pr2.stock_item_id = si.id AND pr2.id != pr.id) LIMIT 1) price, (SELECT p.tax FROM product_recipe pr JOIN product p ON p.id = pr.product_id AND p.deleted = 0 WHERE pr.stock_item_id = si.id AND NOT EXISTS(SELECT * FROM product_recipe pr2 JOIN product p2 ON p2.id = pr2.product_id AND p2.deleted = 0 WHERE pr2.stock_item_id = si.id AND pr2.id != pr.id) LIMIT 1) tax FROM stock_item si WHERE si.deleted = 0", connection))
                    {
                        connection.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Columns are read by position, so these reads depend on the order
                                // of the SELECT list. A stock price of exactly zero is reported as
                                // no price.
                                items.Add(new Tuple<String, Decimal, String, Decimal?, Decimal?, Decimal?>(
                                    reader.GetString(0),
                                    reader.GetDecimal(1),
                                    reader.GetString(2),
                                    reader.GetDecimal(3) == decimal.Zero ? new Decimal?() : reader.GetDecimal(3),
                                    reader.IsDBNull(4) ? new Decimal?() : reader.GetDecimal(4),
                                    reader.IsDBNull(5) ? new Decimal?() : reader.GetDecimal(5)
                                ));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Logger.Log(exception);
            }

            return items;
        }
    }
}
