/*
 * Wraps a single Card. All the detail lives in Card and CardInfo.
 */
using System;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class Payment
    {
        public Card card { get; set; }
    }
}
