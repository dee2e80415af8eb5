/*
 * Plain data shapes: the id-and-name status nested in each product, and a pair of authentication
 * strings.
 */
namespace IntegracaoControlPay
{
    public  class ProdutoStatus
    {
        public int id { get; set; }
        public string nome { get; set; }
    }

    public class Login2
    {
        public string authenticationApi { get; set; }
        public string authenticationKey { get; set; }
    }
}
