/*
 * Lets a view bind a discount offer that may be hidden.
 */
namespace Monetization.ViewModels
{
    public interface IDiscountOfferViewModel
    {
        bool IsVisible { get; }
    }
}
