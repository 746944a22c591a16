using System;

namespace Monetization.Payments
{
    public static class OfferNameToCanonicalProductIdMapping
    {
        /// <summary>
        /// The store id is the product name in lower case without the '_' that C# needs before a
        /// leading digit, so _1WeekTrial gives "1weektrial".
        /// </summary>
        public static string GetCanonicalProductId(Products product)
        {
            if (product == Products.Undefined)
                throw new InvalidOperationException("Unknown product");

            return product.ToString().TrimStart('_').ToLowerInvariant();
        }
    }
}
