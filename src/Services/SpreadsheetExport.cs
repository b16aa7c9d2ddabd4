/*
 * Writes an XLSX workbook one row at a time. The constructor creates the package at the given
 * path, adds an application property, builds a stylesheet that puts the caller's fonts, fills,
 * borders and cell formats after built-in defaults, and prepares a first worksheet part. A sheet
 * is listed in the workbook only when AddSheet runs, either from the constructor when a name is
 * given or later by the caller. AddRow turns each value into a typed cell in the current worksheet
 * part at the current row number, and AddSheet moves both to a new part. Disposing the object
 * disposes the underlying document.
 */
using System;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.ExtendedProperties;

namespace SyroFen.CytaVik.Services
{
    internal class SpreadsheetExport : IDisposable
    {
        /// <summary>
        /// Next 1-based row number to write. AddRow and AddEmptyRow advance it, and AddSheet resets
        /// it to 1 for each sheet after the first.
        /// </summary>
        private uint RowIndex;
        public SpreadsheetDocument Document { get; }
        private WorkbookPart WorkbookPart { get; set; }
        /// <summary>
        /// Worksheet part that receives rows. AddSheet replaces it for every sheet after the first.
        /// </summary>
        private WorksheetPart WorksheetPart { get; set; }
        public Sheets Sheets { get; private set; }
        private Sheet ActualSheet { get; set; }

        /// <summary>
        /// Initializes a new instance of the SpreadsheetExport class.
        /// Creates a MS Excel spreadsheet-style document in XLSX format.
        /// </summary>
        /// <param name="fileName">Filename.</param>
        /// <param name="sheetName">Name of first sheet.</param>
        /// <param name="columns">Defines column widths/configuration.</param>
        /// <param name="fonts">Defines custom fonts/styles - the first (index 0) fonts are reserved (standard fonts).</param>
        /// <param name="fills">Defines custom fills/styles - the first three (indexes 0 to 2) fills are reserved (standard fills).</param>
        /// <param name="borders">Defines custom borders/styles - the first (index 0) borders are reserved (standard borders).</param>
        /// <param name="cellFormats">Defines custom cell formats combinations of custom fonts/styles, and styles in general.</param>
        public SpreadsheetExport(string fileName, string sheetName = null, Columns columns = null, Font[] fonts = null, Fill[] fills = null, Border[] borders = null, CellFormat[] cellFormats = null)
        {
            this.RowIndex = 1;

            Document = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook);

            ExtendedFilePropertiesPart extendedFilePropertiesPart = Document.AddExtendedFilePropertiesPart();
            DocumentFormat.OpenXml.ExtendedProperties.Properties properties = new DocumentFormat.OpenXml.ExtendedProperties.Properties();
            Application application = new Application();
            application.Text = "CytaVik";

            properties.Append(application);

            extendedFilePropertiesPart.Properties = properties;

            WorkbookPart = Document.AddWorkbookPart();
            WorkbookPart.Workbook = new Workbook();

            WorksheetPart = WorkbookPart.AddNewPart<WorksheetPart>();
            WorksheetPart.Worksheet = new Worksheet();

            WorkbookStylesPart workbookStylesPart = WorkbookPart.AddNewPart<WorkbookStylesPart>();
            workbookStylesPart.Stylesheet = new Stylesheet();

            // Built-in defaults come first, so the caller's first font, border or cell format gets
            // index 1 and the caller's first fill gets index 3. StyleIndex values passed to AddRow
            // must count from these offsets, and 0 means the default format.
            Fonts workbookFonts = new Fonts(new Font());
            if (fonts != null) workbookFonts.Append(fonts);
            Fills workbookFills = new Fills
            (
                new Fill(new PatternFill() { PatternType = PatternValues.None }),
                new Fill(new PatternFill() { PatternType = PatternValues.Gray125 }),
                new Fill
                (
                    new PatternFill(new ForegroundColor() { Rgb = new HexBinaryValue() { Value = "FFD1D1D1" } })
                    { PatternType = PatternValues.Solid }
                )
            );
            if (fills != null) workbookFills.Append(fills);
            Borders workbookBorders = new Borders(new Border());
            if (borders != null) workbookBorders.Append(borders);
            CellFormats workbookCellFormats = new CellFormats(new CellFormat());
            if (cellFormats != null) workbookCellFormats.Append(cellFormats);
            // The stylesheet children are passed in schema order: fonts, fills, borders, then cell
            // formats.
            workbookStylesPart.Stylesheet = new Stylesheet(workbookFonts, workbookFills, workbookBorders, workbookCellFormats);

            workbookStylesPart.Stylesheet.Save();

            // Columns are appended before SheetData because the worksheet schema requires cols to
            // come before sheetData. Only this first worksheet part receives them.
            if (columns != null)
            {
                WorksheetPart.Worksheet.Append(columns);
            }

            WorksheetPart.Worksheet.Append(new SheetData());

            Sheets = WorkbookPart.Workbook.AppendChild(new Sheets());

            // Without a name, no sheet is listed yet. Rows added before the first AddSheet call
            // still go into this part, and that call then attaches it.
            if (sheetName != null)
            {
                AddSheet(sheetName);
            }
        }
        public void AddSheet(string name)
        {
            // The first sheet uses the initial worksheet part; each later sheet gets its own part
            // and starts again at row 1. SheetId is one more than the current count, so the first
            // sheet gets 1.
            if (Sheets.Any())
            {
                WorksheetPart = WorkbookPart.AddNewPart<WorksheetPart>();
                // Later parts get a bare SheetData so AddRow can find it. They receive no column
                // settings.
                WorksheetPart.Worksheet = new Worksheet(new SheetData());
                RowIndex = 1;
            }
            Sheet sheet = new Sheet()
            {
                Id = WorkbookPart.GetIdOfPart(WorksheetPart),
                SheetId = (uint)(Sheets.Count() + 1),
                Name = name
            };
            Sheets.Append(sheet);
            ActualSheet = sheet;
        }
        public void Dispose()
        {
            // Disposing the document closes the package file.
            this.Document?.Dispose();
        }
        public void AddRow(params object[] columns)
        {
            // No style is passed, so cells keep the default format 0.
            AddRow(columns, (object)null);
        }
        public void AddRow(object[] columns, uint styleIndex)
        {
            // One style index is applied to every written cell.
            AddRow(columns, (object)styleIndex);
        }
        public void AddRow(object[] columns, uint[] styleIndexes)
        {
            // Styles are matched by position, including null positions, so the array needs an
            // entry for every position up to the last non-null value.
            AddRow(columns, (object)styleIndexes);
        }
        /// <summary>
        /// Builds one row. A null value writes no cell but still advances the column, so {"a",
        /// null, 5} on row 3 gives an inline string in A3 and the number 5 in C3, with B3 left
        /// empty.
        /// </summary>
        private void AddRow(object[] columns, object styleIndex = null)
        {
            int columnIndex = 0;

            Row row = new Row()
            {
                RowIndex = RowIndex
            };

            int sindex = 0;

            foreach (object o in columns)
            {
                if (o == null)
                {
                    // Skip to next column
                    columnIndex++;
                    sindex++;
                    continue;
                }

                // Only the decimal separator is set, so decimal, double and float values are
                // written with a dot whatever the current culture is.
                NumberFormatInfo numberFormatInfo = new NumberFormatInfo() { NumberDecimalSeparator = "." };

                Cell cell = new Cell()
                {
                    CellReference = GetColumnName(columnIndex) + RowIndex.ToString()
                };

                if (styleIndex != null)
                {
                    if (styleIndex is uint)
                    {
                        cell.StyleIndex = (uint)styleIndex;
                    }
                    else if (styleIndex is uint[])
                    {
                        // sindex moves in step with columnIndex, so the style chosen is the one at
                        // the value's own position.
                        cell.StyleIndex = ((uint[])styleIndex)[sindex];
                    }
                }

                if (o is bool)
                {
                    cell.CellValue = new CellValue((bool)o ? "1" : "0");
                    cell.DataType = CellValues.Boolean;
                }
                else if (o is decimal)
                {
                    cell.CellValue = new CellValue(((decimal)o).ToString(numberFormatInfo));
                    cell.DataType = CellValues.Number;
                }
                else if (o is double)
                {
                    cell.CellValue = new CellValue(((double)o).ToString(numberFormatInfo));
                    cell.DataType = CellValues.Number;
                }
                else if (o is float)
                {
                    cell.CellValue = new CellValue(((float)o).ToString(numberFormatInfo));
                    cell.DataType = CellValues.Number;
                }
                else if (o is int || o is uint || o is long || o is ulong || o is short || o is ushort)
                {
                    // Integer types have no fractional part and are written with plain ToString.
                    cell.CellValue = new CellValue(o.ToString());
                    cell.DataType = CellValues.Number;
                }
                else
                {
                    // Any other type, including strings and dates, is stored as an inline string
                    // of its ToString text, so no shared string table is used.
                    cell.DataType = CellValues.InlineString;
                    cell.InlineString = new InlineString { Text = new Text(o.ToString()) };
                }

                row.Append(cell);

                columnIndex++;
                sindex++;
            }

            WorksheetPart.Worksheet.GetFirstChild<SheetData>().Append(row);
            // The workbook is saved after every row.
            WorkbookPart.Workbook.Save();

            RowIndex++;
        }
        private static string GetColumnName(int columnIndex)
        {
            string name = string.Empty;
            // Bijective base-26. Index 0 gives A and 25 gives Z. For index 27, i starts at 28, and
            // (28 - 1) % 26 = 1 gives B. The next i is (28 - 1) / 26 = 1, which gives A, so the
            // name is AB.
            for (int i = columnIndex + 1; i > 0; i = (i - 1) / 26)
            {
                name = (char)('A' + (i - 1) % 26) + name;
            }
            return name;
        }
        /// <summary>
        /// Leaves a blank line by skipping a row number. No Row element is written for it, so the
        /// next AddRow lands one row further down.
        /// </summary>
        public void AddEmptyRow()
        {
            RowIndex++;
        }
    }
}
