/*
 * Holds a single versaoApp string. The class has no behavior.
 */
using System;

namespace IntegracaoControlPay.Entity.Operacional
{
    [Serializable]
    public class Android
    {
        public string versaoApp { get; set; }
    }
}
