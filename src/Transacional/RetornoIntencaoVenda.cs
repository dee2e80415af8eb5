/*
 * Wraps a list of Pedidos.IntencoesVenda, reached through the using directive, alongside message,
 * data and draw strings. It also has two record counts typed as object.
 */
using IntegracaoControlPay.Entity.Pedidos;
using System;
using System.Collections.Generic;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class RetornoIntencaoVenda
    {
        public string message { get; set; }
        public string data { get; set; }
        public List<IntencoesVenda> intencoesVendas { get; set; }
        public string draw { get; set; }
        public object recordsTotal { get; set; }
        public object recordsFiltered { get; set; }
    }
}
