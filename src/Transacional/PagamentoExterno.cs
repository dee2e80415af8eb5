/*
 * Groups the external payment types. PagamentoExterno holds a terminalId and a senhaTecnica.
 * PagamentosExterno is the full record with a nested PagamentoExternoStatus.
 * PagamentosExternoResponse holds a subset of those integer fields plus a message.
 */
namespace IntegracaoControlPay.Entity.Transacional
{
    public class PagamentoExterno
    {
        public string terminalId { get; set; }
        public string senhaTecnica { get; set; }
    }

    public class PagamentoExternoStatus
    {
        public int id { get; set; }
        public string nome { get; set; }
    }

    /// <summary>
    /// Has the same fields as Pedidos.PagamentosExterno except for tipoParcelamento, but it is a
    /// distinct type.
    /// </summary>
    public class PagamentosExterno
    {
        public int id { get; set; }
        public int tipo { get; set; }
        public int origem { get; set; }
        public string nsuTid { get; set; }
        public string trnNsu { get; set; }
        public string autorizacao { get; set; }
        public string adquirente { get; set; }
        public string bandeira { get; set; }
        public string codigoRespostaAdquirente { get; set; }
        public string codigoRespostaExecTransac { get; set; }
        public string mensagemRespostaAdquirente { get; set; }
        public string idConfirmacao { get; set; }
        public string dataAdquirente { get; set; }
        public string dataAtualizacao { get; set; }
        public string respostaAdquirente { get; set; }
        public string comprovanteAdquirente { get; set; }
        /// <summary>
        /// Non-nullable here, so a fresh instance reports 0 rather than null, unlike the Pedidos
        /// version.
        /// </summary>
        public int tipoParcelamento { get; set; }
        public object orderLIO { get; set; }
        public PagamentoExternoStatus pagamentoExternoStatus { get; set; }
    }

    /// <summary>
    /// Keeps only id, tipo, origem, tipoParcelamento and the status from PagamentosExterno, and
    /// adds a message.
    /// </summary>
    public class PagamentosExternoResponse
    {
        public int id { get; set; }
        public int tipo { get; set; }
        public int origem { get; set; }
        public int tipoParcelamento { get; set; }
        public PagamentoExternoStatus pagamentoExternoStatus { get; set; }
        public string message { get; set; }
    }
}
