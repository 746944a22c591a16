/*
 * Every get builds a new provider, so the toggle and split tests are read again and lists are
 * never shared between gets.
 */
namespace Monetization.Services.TextProviders.ShoppingCart
{
    public class ShoppingCartTextProviderFactory
    {
        public ShoppingCartOneWeekTrialTextProvider OneWeekTrial => new ShoppingCartOneWeekTrialTextProvider();
        public ShoppingCartAllFeaturesTextProvider AllFeatures => new ShoppingCartAllFeaturesTextProvider();
    }
}
