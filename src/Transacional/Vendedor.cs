/*
 * Holds id, two name strings, a thumbnail string and an object-typed parceiro. IntencaoVenda and
 * Pedidos.IntencoesVenda both reference it.
 */
namespace IntegracaoControlPay.Entity.Transacional
{
    public class Vendedor
    {
        public int id { get; set; }
        public string nomeRazaoSocial { get; set; }
        public string sobrenomeNomeFantasia { get; set; }
        public string fotoThumbnail { get; set; }
        public object parceiro { get; set; }
    }
}
