/*
 * Holds a single versaoApp string. It has the same shape as Android but is a separate type.
 */
using System;

namespace IntegracaoControlPay.Entity.Operacional
{
    [Serializable]
    public class Ios
    {
        public string versaoApp { get; set; }
    }
}
