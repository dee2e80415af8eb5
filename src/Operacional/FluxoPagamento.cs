/*
 * Pairs an integer id with a nome string. The type has no logic.
 */
namespace IntegracaoControlPay.Entity.Operacional
{
    [System.Serializable]
    public class FluxoPagamento
    {
        public int id { get; set; }
        public string nome { get; set; }
    }
}
