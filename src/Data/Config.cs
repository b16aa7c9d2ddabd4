/*
 * Holds the application settings read from the config table, one public field per setting. Each
 * field starts at the default it keeps when its key is missing or empty, so code reading
 * Program.Config never has to check whether a setting was stored.
 */
using System.Globalization;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// The settings stored in the config table (see Database.GetConfig). Fields keep these
    /// defaults for keys that are missing or empty.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Culture used by the printouts to format money, quantities and dates, so amounts get a
        /// decimal comma.
        /// </summary>
        public CultureInfo Locale = CultureInfo.GetCultureInfo("cs-CZ");

        public bool AdminUsers;
        /// <summary>
        /// Empty strings rather than null, so these paths and formats can be used without a null
        /// check.
        /// </summary>
        public string BackupPath = "";
        public string BarcodeReaderCodeFormat = "";
        public int BarcodeReaderCodePriceDecimals;
        public int BarcodeReaderCodeWeightDecimals;
        public string BarcodeReaderCodeWeightUnit = "kg";
        /// <summary>
        /// String fields without an initializer stay null when unset; the printouts test them with
        /// IsNullOrEmpty before printing a line.
        /// </summary>
        public string CompanyAddress;
        public string CompanyCity;
        public string CompanyDIC;
        public string CompanyIC;
        public bool CompanyIsVatPayer;
        public string CompanyName;
        public string CompanyRecord;
        public string CompanyZIP;
        public string ContactEmail;
        public string ContactPhone;
        public bool Currencies;
        public bool CustomerDiscountSeparated;
        public string CustomPaymentMethodName;
        /// <summary>
        /// Czech crowns per euro; Currency.GetByCode builds the EUR currency with this rate.
        /// </summary>
        public decimal EurRate = 25;
        public bool FirstRun;
        public PaymentMethod ForcePaymentMethod;
        public bool HideEmptyTables;
        /// <summary>
        /// An empty array rather than null when no addresses are stored.
        /// </summary>
        public string[] HttpServerAddresses = new string[0];
        public bool HttpServerEnabled;
        public bool Map;
        public bool MinimalisticPrint;
        public string Name;
        public bool Orders;
        public bool PaymentForm;
        public bool PricesWithoutVat;
        public bool PrintCustomNumber;
        public bool PrintLogo;
        public bool PrintStatement;
        public bool PrintTaxDate;
        public bool PrintTicketLogo;
        public string ReceiptText;
        public bool RequireLogin;
        public bool ScreenOrders;
        public bool Spacebar;
        public string StatementEmail;
        public string TerminalAddress;
        public bool TerminalEnabled;
        public string TerminalPassword;
        public string WeightingScale;
        public int WeightingScaleBaudRate;
        public string WeightingScalePortName;
    }
}
