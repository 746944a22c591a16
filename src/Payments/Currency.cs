namespace Monetization.Payments
{
    /// <summary>
    /// USD comes first, so it is the default value.
    /// </summary>
    public enum Currency
    {
        USD,
        EUR
    }
}
