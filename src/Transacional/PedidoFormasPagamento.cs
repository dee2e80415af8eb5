/*
 * Combines a FormaPagamentoPedido with tipoFinanciamento, quantidadeFixaParcelas and an
 * adquirentePadrao string. PedidoInsert carries a list of these.
 */
namespace IntegracaoControlPay.Entity.Transacional
{
    [System.Serializable]
    public class PedidoFormasPagamento
    {
        public FormaPagamentoPedido FormaPagamento { get; set; }
        public int tipoFinanciamento { get; set; }
        public int quantidadeFixaParcelas { get; set; }
        public string adquirentePadrao { get; set; }
    }
}
