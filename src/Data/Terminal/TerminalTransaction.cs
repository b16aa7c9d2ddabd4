/*
 * Data shapes for talking to a payment terminal: a confirmation, a full transaction result with
 * card, authorisation and EMV response fields, a transaction status, a payment start state and a
 * terminal's online state. Every member is a plain settable property without logic, so values are
 * only as complete as whoever fills them.
 */
namespace SyroFen.CytaVik.Data.Terminal
{
    public class TransactionConfirm
    {
        public string TransactionId { get; set; }
        public bool IsConfirmed { get; set; }
    }

    public class TransactionResult
    {
        public string Aid { get; set; }
        public int Amount { get; set; }
        public string Aosa { get; set; }
        public string AppLabel { get; set; }
        public string AuthCode { get; set; }
        public int AvailableBalance { get; set; }
        public bool CallReversal { get; set; }
        public string CardInputType { get; set; }
        public string Conto { get; set; }
        public int Currency { get; set; }
        /// <summary>
        /// Server and terminal times are kept as raw strings; nothing here parses or compares them.
        /// </summary>
        public string DateTimeServer { get; set; }
        public string DateTimeTerminal { get; set; }
        /// <summary>
        /// EmvResponseData stays null until assigned, so readers should check it before reading
        /// SmartCardScheme or AuthorisationResponseCode.
        /// </summary>
        public EmvResponseData EmvResponseData { get; set; }
        public string Expiration { get; set; }
        public string InvoiceNumber { get; set; }
        public bool IsReversed { get; set; }
        public string MerchantIdAcquier { get; set; }
        public string MerchantIdIssuer { get; set; }
        public string Pan { get; set; }
        public int PanSequenceNumber { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public bool Reversal { get; set; }
        public int SequenceNumber { get; set; }
        public string TerminalIdAcquier { get; set; }
        public string TerminalIdIssuer { get; set; }
        public string TransactionId { get; set; }
        public string TransactionType { get; set; }
    }

    public class EmvResponseData
    {
        public int SmartCardScheme { get; set; }
        public string AuthorisationResponseCode { get; set; }
    }

    public class TransactionStatus
    {
        public string TransactionId { get; set; }
        public string Status { get; set; }
    }

    public class Payment
    {
        public string TransactionId { get; set; }
        public bool IsStarted { get; set; }
        public string Status { get; set; }
    }

    public class Terminal
    {
        public string TerminalId { get; set; }
        /// <summary>
        /// Unlike the string timestamps in TransactionResult, this one is a long, and no conversion
        /// to DateTime is done here.
        /// </summary>
        public long DateTime { get; set; }
        public int IsOnline { get; set; }
        public string OnlineStatus { get; set; }
    }
}
