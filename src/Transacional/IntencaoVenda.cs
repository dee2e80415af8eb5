/*
 * Defines IntencaoVenda, the full record, with ids, amounts and the nested formaPagamento,
 * terminal, status, pedido and pagamentosExternos. It also defines IntencaoVendaResponse, a
 * variant that adds produtos and message, and IntencaoVendaStatus, an id-and-nome pair. Amounts
 * here are double, unlike the decimal fields on Pedidos.IntencoesVenda.
 */
using System.Collections.Generic;

namespace IntegracaoControlPay.Entity.Transacional
{
    public class IntencaoVenda
    {
        /// <summary>
        /// intencaoVendaId and id are separate properties, and nothing copies one into the other.
        /// </summary>
        public int intencaoVendaId { get; set; }
        /// <summary>
        /// Typed object, so either a number or a string can be assigned.
        /// </summary>
        public object formaPagamentoId { get; set; }
        public string terminalId { get; set; }
        public string status { get; set; }
        public bool vendasDia { get; set; }
        public string referencia { get; set; }
        public int id { get; set; }
        public string token { get; set; }
        public string data { get; set; }
        public string hora { get; set; }
        public string dataAtualizacao { get; set; }
        public double valorOriginal { get; set; }
        public string valorOriginalFormat { get; set; }
        public double valorAcrescimo { get; set; }
        public string valorAcrescimoFormat { get; set; }
        public double valorDesconto { get; set; }
        public string valorDescontoFormat { get; set; }
        public double valorFinal { get; set; }
        public string valorFinalFormat { get; set; }
        public int quantidade { get; set; }
        /// <summary>
        /// Typed object here but string on IntencaoVendaResponse.
        /// </summary>
        public object urlPagamento { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public int quantidadeParcelas { get; set; }
        public FormaPagamento formaPagamento { get; set; }
        public Terminal terminal { get; set; }
        public IntencaoVendaStatus intencaoVendaStatus { get; set; }
        public object cliente { get; set; }
        /// <summary>
        /// Binds to Transacional.Pedido, whose data field is a DateTime.
        /// </summary>
        public Pedido pedido { get; set; }
        public Vendedor vendedor { get; set; }
        /// <summary>
        /// Binds to Transacional.PagamentosExterno, whose tipoParcelamento is non-nullable.
        /// </summary>
        public List<PagamentosExterno> pagamentosExternos { get; set; }
        public object operador { get; set; }
    }

    [System.Serializable]
    public class IntencaoVendaResponse
    {
        public int id { get; set; }
        public string referencia { get; set; }
        public string token { get; set; }
        public string data { get; set; }
        public string hora { get; set; }
        public int quantidade { get; set; }
        public double valorOriginal { get; set; }
        public string valorOriginalFormat { get; set; }
        public double valorAcrescimo { get; set; }
        public string valorAcrescimoFormat { get; set; }
        public double valorDesconto { get; set; }
        public string valorDescontoFormat { get; set; }
        public double valorFinal { get; set; }
        public string valorFinalFormat { get; set; }
        /// <summary>
        /// This field appears only on this response type, not on IntencaoVenda.
        /// </summary>
        public string gate2allToken { get; set; }
        public int quantidadeParcelas { get; set; }
        public string urlPagamento { get; set; }
        public FormaPagamento formaPagamento { get; set; }
        public Terminal terminal { get; set; }
        public List<PagamentosExterno> pagamentosExternos { get; set; }
        public IntencaoVendaStatus intencaoVendaStatus { get; set; }
        public object cliente { get; set; }
        public List<Produto> produtos { get; set; }
        /// <summary>
        /// Typed object here, unlike the typed Pedido on IntencaoVenda.
        /// </summary>
        public object pedido { get; set; }
        public string message { get; set; }
    }

    [System.Serializable]
    public class IntencaoVendaStatus
    {
        public int id { get; set; }
        public string nome { get; set; }
    }
}
