/*
 * Has the same shape as Operacional.FluxoPagamento but is a separate type, so values don't convert
 * between the two.
 */
namespace IntegracaoControlPay.Entity.Transacional
{
    public class FluxoPagamento
    {
        public int  id { get; set; }
        public string nome { get; set; }
    }
}
