/*
 * Holds a cpfCnpj and senha string pair. Unlike its neighbours, it has no Serializable attribute.
 */
using System.Runtime;

namespace IntegracaoControlPay.Entity.Operacional
{
    public class Login
    {
        public string cpfCnpj { get; set; }
        public string senha { get; set; }
    }
}
