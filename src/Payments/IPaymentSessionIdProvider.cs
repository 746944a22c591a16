/*
 * Gives a session id per product; Refresh asks for a new id for that product.
 */
using System;

namespace Monetization.Payments
{
    public interface IPaymentSessionIdProvider
    {
        void Refresh(Products product);

        Guid GetPaymentSessionId(Products product);
    }
}
