/*
 * Holds id, referencia and a DateTime data, unlike the string date on Pedidos.Pedido.
 */
using System;

namespace IntegracaoControlPay.Entity.Transacional
{
    public class Pedido
    {
        public int  id { get; set; }
        public string referencia { get; set; }
        public  DateTime data { get; set; }
    }
}
