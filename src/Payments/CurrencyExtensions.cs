namespace Monetization.Payments
{
    public static class CurrencyExtensions
    {
        public static string ToCurrencySign(this Currency currency)
        {
            // Any currency other than EUR gets "$", and so would any member added later.
            return currency == Currency.EUR ? "€" : "$";
        }

        public static string ToCurrencyCode(this Currency currency)
        {
            // The member names are ISO 4217 codes, so ToString gives the code.
            return currency.ToString();
        }
    }
}
