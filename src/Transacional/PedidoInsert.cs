/*
 * Gathers the fields for inserting a pedido: a pessoaVendedorId string, a referencia string, a
 * decimal total, an object-typed urlRetorno, and lists of ProdutosPedido and
 * PedidoFormasPagamento. ValorTotalPedido is set on its own and is not computed from the product
 * list.
 */
using System.Collections.Generic;

namespace IntegracaoControlPay.Entity.Transacional
{
    public class PedidoInsert
    {
        public string pessoaVendedorId { get; set; }

        public string referencia { get; set; }

        public decimal ValorTotalPedido { get; set; }

        public object urlRetorno { get; set; }

        public List<ProdutosPedido> produtosPedido { get; set; }

        public List<PedidoFormasPagamento> pedidoFormasPagamento { get; set; }
    }
}
