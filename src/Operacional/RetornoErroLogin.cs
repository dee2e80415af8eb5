/*
 * Carries only a message string.
 */
using System;

namespace IntegracaoControlPay.Entity.Operacional
{
    [Serializable]
    public class RetornoErroLogin
    {
        public string message { get; set; }
    }
}
