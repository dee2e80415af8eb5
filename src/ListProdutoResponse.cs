/*
 * Models the JSON body of the product listing call, which Newtonsoft.Json fills by property name,
 * as in the sample below: a list of products, each with a nested status and category. The client
 * sets message itself on an HTTP error, leaving produtos null.
 */
using System.Collections.Generic;

namespace IntegracaoControlPay.Entity
{
    //"produtos": [
    // {    "id": 520,
    //    "nome": "127V03-245",
    //    "descricao": "127V03-245",
    //    "valor": "1.27",
    //    "valorFormat": "1,27",
    //    "solicitaValor": false,
    //    "quantidade": 0,
    //    "controlaQuantidade": false,
    //    "produtoTipo": 1,
    //    "servico": false,
    //    "fotoThumbnail": null,
    //    "ean": null,
    //    "referencia": "127V03-245",
    //    "produtoStatus":
    //  {       "id": 1,
    //        "nome": "Ativo"
    //    },
    //      "produtoCategoria": {
    //    "id": 348,
    //        "nome": "none"
    //    }}
    //]

    public class ListProdutoResponse
    {
        public string data { get; set; }
        public List<Produto> produtos { get; set; }
        public string message { get; set; }
    }

    public class Produto
    {
        public int id { get; set; }
        public string nome{ get; set; }
        public string descricao{ get; set; }
        /// <summary>
        /// Typed as object, so Newtonsoft.Json stores whatever the JSON holds, a string for "1.27"
        /// as in the sample; readers must check its runtime type.
        /// </summary>
        public object valor{ get; set; }
        public string valorFormat{ get; set; }
        public bool solicitaValor{ get; set; }
        /// <summary>
        /// Nullable so that a JSON null is accepted instead of failing conversion; the sample sends
        /// 0.
        /// </summary>
        public int? quantidade{ get; set; }
        public bool controlaQuantidade{ get; set; }
        public int produtoTipo{ get; set; }
        public bool servico{ get; set; }
        public string fotoThumbnail{ get; set; }
        public string ean{ get; set; }
        public string referencia{ get; set; }
        public ProdutoStatus produtoStatus{ get; set; }
        public ProdutoCategoria  produtoCategoria{ get; set; }
    }
    public class ProdutoCategoria
    {
        public int id { get; set; }
        public string nome { get; set; }
    }
}
