namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A currency with its rate to CZK. CZK, the default, has rate 1; the EUR rate is the
    /// configured one. Two currencies are equal when their codes and rates are.
    /// </summary>
    public class Currency
    {
        public static readonly Currency CZK = new Currency(CurrencyCode.CZK, 1);

        public static Currency Default => CZK;

        public CurrencyCode Code { get; }
        public decimal Rate { get; }

        public Currency(CurrencyCode code, decimal rate)
        {
            Code = code;
            Rate = rate;
        }

        public static Currency GetByCode(CurrencyCode code)
        {
            return code == CurrencyCode.CZK ? CZK : new Currency(code, code == CurrencyCode.EUR ? Program.Config.EurRate : 1);
        }

        public override bool Equals(object obj)
        {
            var currency = obj as Currency;
            return currency != null && currency.Code == Code && currency.Rate == Rate;
        }

        public override int GetHashCode()
        {
            return (int)Code * 23 + Rate.GetHashCode();
        }

        public static bool operator ==(Currency left, Currency right)
        {
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        public static bool operator !=(Currency left, Currency right)
        {
            return !(left == right);
        }
    }
}
