/*
 * Pairs an integer id with a nome string.
 */
using System;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class Terminal
    {
        public int id { get; set; }
        public string nome { get; set; }
    }
}
