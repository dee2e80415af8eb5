/*
 * Declares the shapes in the Pedidos namespace. GetPedido and PedidoResponse each wrap one order
 * record together with data and message strings. IntencoesVenda nests a Pedido, a list of
 * PagamentosExterno and several Transacional types. The names Pessoa, Pedido and PagamentosExterno
 * also exist in other namespaces with different fields or numeric types, so the namespace in scope
 * decides which type a bare reference binds to. No class has logic, and every auto-property starts
 * out null, zero or false.
 */
using System.Collections.Generic;

namespace IntegracaoControlPay.Entity.Pedidos
{
    public class GetPedido
    {
        public string data { get; set; }
        /// <summary>
        /// Typed as GetPedidoResponse, which uses decimal amounts. PedidoResponse.pedido below uses
        /// the double-based Pedido instead.
        /// </summary>
        public GetPedidoResponse pedido { get; set; }
        public string message { get; set; }
    }
    public class GetPedidoResponse
    {
        public int id { get; set; }
        public string referencia { get; set; }
        public string obs { get; set; }
        public string data { get; set; }
        public string hora { get; set; }
        /// <summary>
        /// Each numeric value has a paired ...Format string. Nothing links the two, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public decimal valor { get; set; }
        public string valorFormat { get; set; }
        public decimal valorAberto { get; set; }
        public string valorAbertoFormat { get; set; }
        public decimal valorOriginalPago { get; set; }
        public string valorOriginalPagoFormat { get; set; }
        public decimal valorOriginalEmPagamento { get; set; }
        public string valorOriginalEmPagamentoFormat { get; set; }
        public string tipo { get; set; }
        public int quantidade { get; set; }
        public int quantidadeTransacoes { get; set; }
        public PedidoStatus pedidoStatus { get; set; }
        /// <summary>
        /// Binds to Pedidos.Pessoa, the five-field version, not to Operacional.Pessoa.
        /// </summary>
        public Pessoa pessoa { get; set; }
        /// <summary>
        /// The elements are Transacional.Produto, whose valor is a string. Pedido below uses
        /// ProdutoResponse, which stores valor as a double.
        /// </summary>
        public List<Entity.Transacional.Produto> produtos { get; set; }
        public object notaFiscal { get; set; }
        public List<IntencoesVenda> intencoesVenda { get; set; }
        /// <summary>
        /// Typed object, so any value can be assigned.
        /// </summary>
        public object pedidoFormasPagamento { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Separate from id. The class never sets one from the other.
        /// </summary>
        public int pedidoId { get; set; }
    }

    [System.Serializable]
    public class PagamentosExterno
    {
        public int id { get; set; }
        public int tipo { get; set; }
        public int origem { get; set; }
        public string nsuTid { get; set; }
        public string trnNsu { get; set; }
        public string autorizacao { get; set; }
        public string adquirente { get; set; }
        public string bandeira { get; set; }
        public string codigoRespostaAdquirente { get; set; }
        public string codigoRespostaExecTransac { get; set; }
        public string mensagemRespostaAdquirente { get; set; }
        public string idConfirmacao { get; set; }
        public string dataAdquirente { get; set; }
        public string dataAtualizacao { get; set; }
        public string respostaAdquirente { get; set; }
        public string comprovanteAdquirente { get; set; }
        /// <summary>
        /// Nullable here, while Transacional.PagamentosExterno declares it as a plain int. A fresh
        /// instance of this class therefore holds null rather than 0.
        /// </summary>
        public int? tipoParcelamento { get; set; }
        public object orderLIO { get; set; }
        public Entity.Transacional.PagamentoExternoStatus pagamentoExternoStatus { get; set; }
    }

    [System.Serializable]
    public class Pedido
    {
        public int id { get; set; }
        public string referencia { get; set; }
        public object obs { get; set; }
        public string data { get; set; }
        public string hora { get; set; }
        /// <summary>
        /// Uses double, unlike the decimal fields on GetPedidoResponse, so values copied between
        /// the two need a conversion.
        /// </summary>
        public double valor { get; set; }
        public string valorFormat { get; set; }
        public double valorAberto { get; set; }
        public string valorAbertoFormat { get; set; }
        public double valorOriginalPago { get; set; }
        public string valorOriginalPagoFormat { get; set; }
        public double valorOriginalEmPagamento { get; set; }
        public string valorOriginalEmPagamentoFormat { get; set; }
        public string tipo { get; set; }
        public int quantidade { get; set; }
        public int quantidadeTransacoes { get; set; }
        public PedidoStatus pedidoStatus { get; set; }
        public Pessoa pessoa { get; set; }
        public List<ProdutoResponse> produtos { get; set; }
    }

    /// <summary>
    /// A reduced view that holds only id, referencia and pedidoStatus.
    /// </summary>
    public class Pedido2
    {
        public int id { get; set; }
        public string referencia { get; set; }
        public PedidoStatus pedidoStatus { get; set; }
    }

    [System.Serializable]
    public class pedidoByFiltros
    {
        /// <summary>
        /// A single string, not a collection.
        /// </summary>
        public string pessoaIds { get; set; }
    }

    [System.Serializable]
    public class PedidoResponse
    {
        public string data { get; set; }
        public Pedido pedido { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Adds a json string beyond the data, pedido and message fields that GetPedido also has.
        /// </summary>
        public string json { get; set; }
    }

    [System.Serializable]
    public class PedidoStatus
    {
        public int id { get; set; }
        public string nome { get; set; }
    }

    [System.Serializable]
    public class Pessoa
    {
        public int id { get; set; }
        public string nomeRazaoSocial { get; set; }
        public string sobrenomeNomeFantasia { get; set; }
        public string cpfCnpjFormat { get; set; }
        public string email { get; set; }
    }

    [System.Serializable]
    public class ProdutoResponse
    {
        /// <summary>
        /// itemProdutoId and id are independent fields.
        /// </summary>
        public int itemProdutoId { get; set; }
        public int id { get; set; }
        public string nome { get; set; }
        public string descricao { get; set; }
        public string nomeExibe { get; set; }
        public int quantidade { get; set; }
        public double valor { get; set; }
        public string valorFormat { get; set; }
        public string fotoThumbnail    { get; set; }
    }

    public class IntencoesVenda
    {
        public int id { get; set; }
        public string referencia { get; set; }
        public string token { get; set; }
        public string data { get; set; }
        public string hora { get; set; }
        public string dataAtualizacao { get; set; }
        /// <summary>
        /// Uses decimal here, while Transacional.IntencaoVenda uses double for the same valor
        /// fields.
        /// </summary>
        public decimal valorOriginal { get; set; }
        public string valorOriginalFormat { get; set; }
        public decimal valorAcrescimo { get; set; }
        public string valorAcrescimoFormat { get; set; }
        public decimal valorDesconto { get; set; }
        public string valorDescontoFormat { get; set; }
        public decimal valorFinal { get; set; }
        public string valorFinalFormat { get; set; }
        public int quantidade { get; set; }
        public string urlPagamento { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public int quantidadeParcelas { get; set; }
        public Entity.Transacional.FormaPagamento formaPagamento { get; set; }
        public Entity.Transacional.Terminal terminal { get; set; }
        public Entity.Transacional.IntencaoVendaStatus intencaoVendaStatus { get; set; }
        public object cliente { get; set; }
        /// <summary>
        /// Resolves to Pedidos.Pedido, not to the Transacional.Pedido that IntencaoVenda
        /// references.
        /// </summary>
        public Pedido pedido { get; set; }
        public Entity.Transacional.Vendedor vendedor { get; set; }
        /// <summary>
        /// Resolves to Pedidos.PagamentosExterno, the version with a nullable tipoParcelamento.
        /// </summary>
        public List<PagamentosExterno> pagamentosExternos { get; set; }
        public object operador { get; set; }
    }
}
