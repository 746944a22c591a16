using System.Windows;
using Monetization.ViewModels;

namespace Monetization.Views
{
    /// <summary>
    /// The browser goes to the payment link as soon as the view model is set, so the checkout
    /// loads while the window is still hidden.
    /// </summary>
    public partial class FastspringInAppShoppingCart : Window
    {
        public FastspringInAppShoppingCart()
        {
            InitializeComponent();
            DataContextChanged += (sender, args) => Browser.Navigate(ViewModel.PaymentLink);
            Browser.LoadCompleted += (sender, args) => ViewModel.CheckoutLoaded();
        }

        private FastspringInAppShoppingCartViewModel ViewModel => (FastspringInAppShoppingCartViewModel)DataContext;
    }
}
