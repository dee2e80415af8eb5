/*
 * Defines an envelope that carries data and message strings and a list of FormasPagamento entries.
 * Each entry holds id, nome, modalidade, several flags, two integer counts and a nested
 * Operacional FluxoPagamento. Neither class contains logic.
 */
using System.Collections.Generic;

namespace IntegracaoControlPay.Entity.Operacional
{
    [System.Serializable]
    public class FormaPagamentoResponse
    {
        public string data { get; set; }
        public List<FormasPagamento> formasPagamento { get; set; }
        public string message { get; set; }
    }

    [System.Serializable]
    public class FormasPagamento
    {
        public int id { get; set; }
        public string nome { get; set; }
        public string modalidade { get; set; }
        public bool permiteParcelamento { get; set; }
        public bool solicitaObs { get; set; }
        public int TipoFinanciamento { get; set; }
        public int QuantidadeFixaParcelas { get; set; }
        public bool isentoDeTarifa { get; set; }
        public FluxoPagamento fluxoPagamento { get; set; }
    }
}
