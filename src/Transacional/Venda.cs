/*
 * Venda holds a formaPagamentoId, a quantidadeParcelas count, a wait flag, several object-typed
 * fields and a list of ProdutosVendido. VendaResponse wraps an IntencaoVendaResponse together with
 * data and message strings.
 */
using System;
using System.Collections.Generic;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class Venda
    {
        public int formaPagamentoId { get; set; }
        /// <summary>
        /// Typed object, unlike the string terminalId on CancelarVenda and IntencaoVenda.
        /// </summary>
        public object terminalId { get; set; }
        public object referencia { get; set; }
        public bool aguardarTefIniciarTransacao { get; set; }
        public object parcelamentoAdmin { get; set; }
        public int quantidadeParcelas { get; set; }
        public object adquirente { get; set; }
        public List<ProdutosVendido> produtosVendidos { get; set; }
    }

    [Serializable]
    public class VendaResponse
    {
        public string data { get; set; }
        public IntencaoVendaResponse intencaoVenda { get; set; }
        public string message { get; set; }
    }
}
