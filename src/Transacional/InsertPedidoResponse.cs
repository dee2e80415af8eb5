/*
 * Carries only a message string.
 */
namespace IntegracaoControlPay.Entity.Transacional
{
    [System.Serializable]
    public class InsertPedidoResponse
    {
        public string message { get; set; }
    }
}
