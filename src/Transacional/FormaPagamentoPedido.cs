/*
 * Wraps one Id, which is typed as a string, unlike the integer ids elsewhere.
 */
using System;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class FormaPagamentoPedido
    {
        public string Id { get; set; }
    }
}
