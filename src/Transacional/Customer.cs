/*
 * Holds a name and a document string. The class has no behavior.
 */
using System;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class Customer
    {
        public string name { get; set; }
        public string document { get; set; }
    }
}
