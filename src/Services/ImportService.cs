/*
 * Imports products from the first worksheet of a spreadsheet file, matching each data row to an
 * existing product by bar code. The header row is skipped; in every later row the cells at
 * positions 0, 1, 3 and 4 give bar code, name, price and quantity, and position 2 is ignored. A
 * known bar code gets its name, price and stock changed only where they differ from the stored
 * values. An unknown bar code is inserted with the default tax, the first category, a one-item
 * recipe and an initial stock entry. The optional callback receives progress after each data row
 * and once more at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;

namespace SyroFen.CytaVik.Services
{
  internal class ImportService
  {
    public static void ImportProducts__Norlevan(string fileName, Action<int, int> callback = null)
    {
      using (SpreadsheetDocument document = SpreadsheetDocument.Open(fileName, false))
      {
        // Keyed by bar code: Item1 is the product id, Item2 the name, Item3 the price and Item4
        // the known quantity.
        Dictionary<string, Tuple<int, string, decimal, decimal>> existingProducts = ProductRepository.GetAll_Id_Name_Price_Quantity_ByBarCode();

        WorkbookPart wbPart = document.WorkbookPart;
        SheetData sheetData = wbPart.WorksheetParts.First().Worksheet.Elements<SheetData>().First();
        // Counts the header row too, so per-row progress reaches at most rowCount - 1 and the
        // final call reports rowCount of rowCount.
        int rowCount = sheetData.Elements<Row>().Count();

        // Declared outside the loop, but an accepted row has overwritten all four, because
        // reaching cell 4 requires cells 0, 1 and 3 to pass without a break.
        string barCode = null;
        string productName = null;
        decimal price = 0;
        decimal quantity = 0;

        List<Category> categories = Database.GetCategories(0);
        Category category = categories.Count > 0 ? categories.First() : null;
        decimal tax = Database.GetDefaultCategoryTax();

        bool omitFirstRow = true;
        int rowNumber = 0;
        foreach (Row row in sheetData.Elements<Row>())
        {
          if (omitFirstRow)
          {
            omitFirstRow = false;
          }
          else
          {
            rowNumber++;

            // Counts Cell elements in document order, not column letters.
            int cellNumber = -1;
            bool quantityRead = false;
            foreach (Cell item in row.Elements<Cell>())
            {
              cellNumber++;
              if (cellNumber != 2)
              {
                if (cellNumber > 4)
                  break;

                string value = null;
                if (item.DataType != null && item.DataType == CellValues.SharedString)
                {
                  int id;
                  if (!int.TryParse(item.InnerText, out id))
                    break;
                  // A shared-string cell holds an index into the workbook's shared string table,
                  // and its text is read from that entry.
                  SharedStringItem ssi = wbPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(id);
                  value = ssi.Text != null ? ssi.Text.Text : ssi.InnerText;
                }
                else
                {
                  if (item.CellValue == null)
                    break;
                  value = item.CellValue.Text;
                }

                if (cellNumber == 0)
                {
                  barCode = value;
                }
                else if (cellNumber == 1)
                {
                  productName = value;
                }
                else if (cellNumber == 3)
                {
                  // Numeric cells are stored in invariant format, so they are parsed with the
                  // invariant culture.
                  if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out price))
                    break;
                }
                else if (cellNumber == 4)
                {
                  if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out quantity))
                    break;
                  quantityRead = true;
                }
              }
            }

            callback?.Invoke(rowNumber, rowCount);
            // A break on a missing value or a failed parse leaves quantityRead false or cellNumber
            // below 4, so the row is skipped after progress is reported.
            if (cellNumber < 4 || !quantityRead)
            {
              continue;
            }
            else if (existingProducts.TryGetValue(barCode, out var tpl))
            {
              if (tpl.Item2 != productName)
              {
                Database.UpdateProductName(tpl.Item1, productName);
              }
              if (tpl.Item3 != price)
              {
                Database.UpdateProductPrice(tpl.Item1, price);
              }
              if (tpl.Item4 != quantity)
              {
                StockItem item = Database.GetProductStockItem(tpl.Item1);
                if (item != null)
                {
                  // Passes the change, not the total: a known 10 and a sheet value of 7 send -3.
                  Database.StockItem(item.Id, quantity - tpl.Item4);
                }
              }
              // Storing the new values means a repeated bar code later in the sheet is compared
              // against what was just written and is not inserted twice.
              existingProducts[barCode] = System.Tuple.Create(tpl.Item1, productName, price, quantity);
            }
            else
            {
              int productId = Database.InsertProduct(new Product()
              {
                Name = productName,
                BarCodes = new List<string>(1) { barCode },
                Price = price,
                Tax = tax,
                Unit = "ks",
                Valid = true,
                Category = category
              });

              Database.UpdateProductRecipe(productId, new List<RecipeItem>(1)
              {
                new RecipeItem()
                {
                  Name = productName,
                  Quantity = 1,
                  Unit = "ks"
                }
              });

              // A new product receives the full sheet quantity through the same stock call that
              // known products receive as a difference.
              Database.StockItem(Database.GetProductStockItem(productId).Id, quantity);
              existingProducts[barCode] = System.Tuple.Create(productId, productName, price, quantity);
            }
          }
        }
        callback?.Invoke(rowCount, rowCount);
      }
    }
  }
}
