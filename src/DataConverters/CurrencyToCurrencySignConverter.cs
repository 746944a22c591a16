/*
 * One-way WPF converter that turns a Currency into its sign for display bindings; ConvertBack
 * throws, so two-way bindings are not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Monetization.Payments;

namespace Monetization.DataConverters
{
    [ValueConversion(typeof(Currency), typeof(string))]
    public class CurrencyToCurrencySignConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a Currency, including null, falls back to the sign of
            // default(Currency).
            return value is Currency currency ? currency.ToCurrencySign() : default(Currency).ToCurrencySign();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
