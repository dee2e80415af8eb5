/*
 * Holds id, nome and modalidade with a nested FluxoPagamento from this namespace. These are a
 * subset of the fields on Operacional.FormasPagamento.
 */
namespace IntegracaoControlPay.Entity.Transacional
{
    public class FormaPagamento
    {
        public int id { get; set; }
        public string nome { get; set; }
        public string modalidade { get; set; }
        public FluxoPagamento fluxoPagamento { get; set; }
    }
}
