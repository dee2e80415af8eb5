/*
 * Groups the fields for a login result: data and message strings, a Pessoa with a nested
 * PessoaStatus, and Android and Ios version holders. The operador and app fields are typed as
 * object, so they accept any value. All three classes are passive property bags.
 */
using System;

namespace IntegracaoControlPay.Entity.Operacional
{
    [Serializable]
    public class LoginResponse
    {
        public string data { get; set; }
        public Pessoa pessoa { get; set; }
        public object operador { get; set; }
        public Entity.Operacional.Android android { get; set; }
        public Entity.Operacional.Ios ios { get; set; }
        public object app { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// This Pessoa is separate from IntegracaoControlPay.Entity.Pedidos.Pessoa, which has fewer
    /// fields. Code that imports both namespaces has to qualify the name.
    /// </summary>
    [Serializable]
    public class Pessoa
    {
        public string key { get; set; }
        public int id { get; set; }
        public bool pessoaJuridica { get; set; }
        public string nomeRazaoSocial { get; set; }
        public string sobrenomeNomeFantasia { get; set; }
        public string cpfCnpj { get; set; }
        public string cpfCnpjFormat { get; set; }
        public string email { get; set; }
        public string fotoThumbnail { get; set; }
        public PessoaStatus pessoaStatus { get; set; }
    }

    [Serializable]
    public class PessoaStatus
    {
        public int id { get; set; }
        public string nome { get; set; }
    }
}
