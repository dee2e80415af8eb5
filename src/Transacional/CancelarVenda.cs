/*
 * Pairs CancelarVenda, which holds string ids, a wait flag and a senhaTecnica, with a response
 * that wraps an IntencaoVenda plus data and message.
 */
namespace IntegracaoControlPay.Entity.Transacional
{
    [System.Serializable]
    public class CancelarVenda
    {
        /// <summary>
        /// Declared as a string, while IntencaoVenda.intencaoVendaId is an int.
        /// </summary>
        public string intencaoVendaId { get; set; }
        public string terminalId { get; set; }
        public bool aguardarTefIniciarTransacao { get; set; }
        public string senhaTecnica { get; set; }
    }

    public class CancelarVendaResponse
    {
        public string data { get; set; }
        public IntencaoVenda intencaoVenda { get; set; }
        public string message { get; set; }
    }
}
