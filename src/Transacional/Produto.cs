/*
 * Declares three product shapes. Produto has a string valor, ProdutosPedido a decimal Valor, and
 * ProdutosVendido a double Valor with an object Id. No conversion between them is defined.
 */
using System;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class Produto
    {
        public int itemProdutoId { get; set; }
        public int id { get; set; }
        public string nome { get; set; }
        public int quantidade { get; set; }
        public string valor { get; set; }
    }

    [Serializable]
    public class ProdutosPedido
    {
        public int Id { get; set; }
        public decimal Valor { get; set; }
        public int Quantidade { get; set; }
    }

    [Serializable]
    public class ProdutosVendido
    {
        /// <summary>
        /// Typed object, so a string or a number can be assigned.
        /// </summary>
        public object Id { get; set; }
        public double Valor { get; set; }
        public int Quantidade { get; set; }
    }
}
