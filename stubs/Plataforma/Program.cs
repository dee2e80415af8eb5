// Stand-in for the payment platform's REST API (a server that commands payment terminals, not to be had here).
// It answers the library's calls on http://localhost:8095/ (the port may be given as the first argument), computing
// each answer from the request, from dados.json beside it and from the orders, sale intents and external payments
// created while it runs, which it keeps in memory. Every error is an HTTP error status with {"message": "..."}.
using IntegracaoControlPay.Entity.Operacional;
using IntegracaoControlPay.Entity.Pedidos;
using IntegracaoControlPay.Entity.Transacional;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Cadastro = IntegracaoControlPay.Entity.Produto;
using PagamentosExterno = IntegracaoControlPay.Entity.Transacional.PagamentosExterno;
using Produto = IntegracaoControlPay.Entity.Transacional.Produto;

namespace Plataforma
{
    /// <summary>
    /// A person of dados.json, with what only the platform knows of it.
    /// </summary>
    public class PessoaDados
    {
        public string senha { get; set; }
        public IntegracaoControlPay.Entity.Operacional.Pessoa pessoa { get; set; }
        public List<Cadastro> produtos { get; set; }
        public List<FormasPagamento> formasPagamento { get; set; }
        public List<TerminalDados> terminais { get; set; }
    }

    /// <summary>
    /// A person's terminal with the technical password that cancels and queries need.
    /// </summary>
    public class TerminalDados : Terminal
    {
        public string senhaTecnica { get; set; }
    }

    /// <summary>
    /// A sale intent with the person whose key created it.
    /// </summary>
    public class IntencaoGuardada
    {
        public PessoaDados dono { get; set; }
        public IntencaoVendaResponse intencao { get; set; }
    }

    /// <summary>
    /// An answer with an HTTP error status and its message.
    /// </summary>
    public class ErroPlataforma : Exception
    {
        public int status { get; set; }

        public ErroPlataforma(int status, string mensagem) : base(mensagem)
        {
            this.status = status;
        }
    }

    public class Program
    {
        static List<PessoaDados> Pessoas;
        static List<IntencaoGuardada> Intencoes = new List<IntencaoGuardada>();
        static List<GetPedidoResponse> Pedidos = new List<GetPedidoResponse>();
        static int UltimoId = 1000;

        /// <summary>
        /// Loads dados.json and answers one request at a time until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            Pessoas = JsonConvert.DeserializeObject<List<PessoaDados>>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.json")));
            HttpListener Servidor = new HttpListener();
            Servidor.Prefixes.Add("http://localhost:" + (args.Length > 0 ? args[0] : "8095") + "/");
            Servidor.Start();
            Console.WriteLine("Plataforma (stand-in) ouvindo em " + Servidor.Prefixes.First());
            while (true)
            {
                HttpListenerContext Contexto = Servidor.GetContext();
                object Resposta;
                try
                {
                    Resposta = Atender(Contexto.Request);
                }
                catch (ErroPlataforma ex)
                {
                    Contexto.Response.StatusCode = ex.status;
                    Resposta = new { message = ex.Message };
                }
                catch (Exception ex)
                {
                    Contexto.Response.StatusCode = 500;
                    Resposta = new { message = ex.Message };
                }
                byte[] Corpo = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Resposta));
                Contexto.Response.ContentType = "application/json";
                Contexto.Response.OutputStream.Write(Corpo, 0, Corpo.Length);
                Contexto.Response.Close();
            }
        }

        static object Atender(HttpListenerRequest Requisicao)
        {
            string Corpo = new StreamReader(Requisicao.InputStream).ReadToEnd();
            string Caminho = Requisicao.Url.AbsolutePath.TrimEnd('/');
            if (Caminho == "/login")
            {
                Login Login = JsonConvert.DeserializeObject<Login>(Corpo);
                PessoaDados Logada = Achar(Pessoas, p => p.pessoa.cpfCnpj == Login.cpfCnpj && p.senha == Login.senha, 401, "CPF/CNPJ ou senha inválidos");
                return new { data = Agora(), pessoa = Logada.pessoa };
            }
            PessoaDados Dono = Achar(Pessoas, p => p.pessoa.key == Requisicao.QueryString["key"], 401, "Chave de acesso inválida");
            switch (Caminho)
            {
                case "/formapagamento":
                    return new { data = Agora(), formasPagamento = BuscarPessoa(Requisicao.QueryString["pessoaId"], 404).formasPagamento };
                case "/produto":
                    return new { data = Agora(), produtos = BuscarPessoa(Requisicao.QueryString["pessoaId"], 404).produtos };
                case "/venda":
                    return NovaVenda(Dono, JsonConvert.DeserializeObject<Venda>(Corpo));
                case "/venda/cancelar":
                    return CancelarVenda(Dono, JsonConvert.DeserializeObject<CancelarVenda>(Corpo));
                case "/intencaovenda/filtros":
                    return FiltrarIntencoes(Dono, JsonConvert.DeserializeObject<IntencaoVenda>(Corpo));
                case "/pagamentoexterno":
                    return ConsultarPagamento(Dono, JsonConvert.DeserializeObject<PagamentoExterno>(Corpo));
                case "/pedido/insert":
                    return NovoPedido(JsonConvert.DeserializeObject<PedidoInsert>(Corpo));
                case "/pedido":
                    return new { data = Agora(), pedido = BuscarPedido(Requisicao.QueryString["pedidoId"]) };
                case "/pedido/filtros":
                    pedidoByFiltros Filtro = JsonConvert.DeserializeObject<pedidoByFiltros>(Corpo);
                    return new { data = Agora(), pedido = Achar(Enumerable.Reverse(Pedidos), p => p.pessoa.id.ToString() == Filtro.pessoaIds, 404, "Nenhum pedido da pessoa " + Filtro.pessoaIds) };
                case "/pedido/cancelar":
                    GetPedidoResponse Cancelado = BuscarPedido(Requisicao.QueryString["pedidoId"]);
                    Cancelado.pedidoStatus = new PedidoStatus { id = 3, nome = "Cancelado" };
                    return new { data = Agora(), pedido = Cancelado };
            }
            throw new ErroPlataforma(404, "Caminho desconhecido: " + Caminho);
        }

        static object NovaVenda(PessoaDados Dono, Venda Venda)
        {
            FormasPagamento Forma = Achar(Dono.formasPagamento, f => f.id == Venda.formaPagamentoId, 400, "Forma de pagamento não encontrada: " + Venda.formaPagamentoId);
            TerminalDados Terminal = BuscarTerminal(Dono, Venda.terminalId, 400);
            decimal Total = Venda.produtosVendidos.Sum(v => (decimal)v.Valor * v.Quantidade);
            int Id = ++UltimoId;
            IntencaoVendaResponse Intencao = new IntencaoVendaResponse
            {
                id = Id,
                referencia = (Venda.referencia ?? Id).ToString(),
                token = Guid.NewGuid().ToString("N"),
                data = DateTime.Now.ToString("yyyy-MM-dd"),
                hora = DateTime.Now.ToString("HH:mm:ss"),
                quantidade = Venda.produtosVendidos.Sum(v => v.Quantidade),
                valorOriginal = (double)Total,
                valorOriginalFormat = Formatar(Total),
                valorAcrescimoFormat = Formatar(0),
                valorDescontoFormat = Formatar(0),
                valorFinal = (double)Total,
                valorFinalFormat = Formatar(Total),
                quantidadeParcelas = Venda.quantidadeParcelas,
                formaPagamento = new FormaPagamento { id = Forma.id, nome = Forma.nome, modalidade = Forma.modalidade },
                terminal = new Terminal { id = Terminal.id, nome = Terminal.nome },
                intencaoVendaStatus = new IntencaoVendaStatus { id = 1, nome = "Pendente" },
                produtos = Venda.produtosVendidos.Select(v => Item(Dono, v.Id, (decimal)v.Valor, v.Quantidade)).ToList(),
                pagamentosExternos = new List<PagamentosExterno>
                {
                    new PagamentosExterno { id = ++UltimoId, tipo = 1, origem = 1, dataAtualizacao = Agora(), pagamentoExternoStatus = new PagamentoExternoStatus { id = 1, nome = "Pendente" } }
                }
            };
            // Every intent and external payment here is created pending and changes only by
            // cancellation, since no terminal ever pays it; on the real platform the named
            // terminal carries out the payment and the status moves on.
            Intencoes.Add(new IntencaoGuardada { dono = Dono, intencao = Intencao });
            return new { data = Agora(), intencaoVenda = Intencao };
        }

        static object CancelarVenda(PessoaDados Dono, CancelarVenda Cancelamento)
        {
            IntencaoVendaResponse Intencao = Achar(Intencoes, i => i.dono == Dono && i.intencao.id.ToString() == Cancelamento.intencaoVendaId, 404, "Intenção de venda não encontrada: " + Cancelamento.intencaoVendaId).intencao;
            if (BuscarTerminal(Dono, Intencao.terminal.id, 404).senhaTecnica != Cancelamento.senhaTecnica)
                throw new ErroPlataforma(401, "Senha técnica inválida");
            Intencao.intencaoVendaStatus = new IntencaoVendaStatus { id = 3, nome = "Cancelada" };
            return new { data = Agora(), intencaoVenda = Intencao };
        }

        static object FiltrarIntencoes(PessoaDados Dono, IntencaoVenda Filtro)
        {
            List<IntencaoVendaResponse> DoDono = Intencoes.Where(i => i.dono == Dono).Select(i => i.intencao).ToList();
            List<IntencaoVendaResponse> Achadas = DoDono.Where(i => Confere(Filtro.intencaoVendaId, i.id)
                && Confere(Filtro.formaPagamentoId, i.formaPagamento.id)
                && Confere(Filtro.terminalId, i.terminal.id)
                && Confere(Filtro.status, i.intencaoVendaStatus.nome)
                && Confere(Filtro.referencia, i.referencia)).ToList();
            return new { data = Agora(), intencoesVendas = Achadas, recordsTotal = DoDono.Count, recordsFiltered = Achadas.Count };
        }

        static object ConsultarPagamento(PessoaDados Dono, PagamentoExterno Consulta)
        {
            TerminalDados Terminal = BuscarTerminal(Dono, Consulta.terminalId, 404);
            if (Terminal.senhaTecnica != Consulta.senhaTecnica)
                throw new ErroPlataforma(401, "Senha técnica inválida");
            IEnumerable<PagamentosExterno> DoTerminal = Intencoes.Where(i => i.dono == Dono && i.intencao.terminal.id == Terminal.id).SelectMany(i => i.intencao.pagamentosExternos);
            return Achar(DoTerminal.Reverse(), p => true, 404, "Nenhum pagamento externo no terminal " + Terminal.id);
        }

        static object NovoPedido(PedidoInsert Novo)
        {
            PessoaDados Vendedor = BuscarPessoa(Novo.pessoaVendedorId, 400);
            int Id = ++UltimoId;
            GetPedidoResponse Pedido = new GetPedidoResponse
            {
                id = Id,
                referencia = Novo.referencia ?? Id.ToString(),
                data = DateTime.Now.ToString("yyyy-MM-dd"),
                hora = DateTime.Now.ToString("HH:mm:ss"),
                valor = Novo.ValorTotalPedido,
                valorFormat = Formatar(Novo.ValorTotalPedido),
                valorAberto = Novo.ValorTotalPedido,
                valorAbertoFormat = Formatar(Novo.ValorTotalPedido),
                valorOriginalPagoFormat = Formatar(0),
                valorOriginalEmPagamentoFormat = Formatar(0),
                quantidade = Novo.produtosPedido.Sum(p => p.Quantidade),
                pedidoStatus = new PedidoStatus { id = 1, nome = "Pendente" },
                pessoa = new IntegracaoControlPay.Entity.Pedidos.Pessoa
                {
                    id = Vendedor.pessoa.id,
                    nomeRazaoSocial = Vendedor.pessoa.nomeRazaoSocial,
                    sobrenomeNomeFantasia = Vendedor.pessoa.sobrenomeNomeFantasia,
                    cpfCnpjFormat = Vendedor.pessoa.cpfCnpjFormat,
                    email = Vendedor.pessoa.email
                },
                produtos = Novo.produtosPedido.Select(p => Item(Vendedor, p.Id, p.Valor, p.Quantidade)).ToList()
            };
            Pedidos.Add(Pedido);
            return new { data = Agora(), pedido = Pedido };
        }

        static Produto Item(PessoaDados Dono, object Id, decimal Valor, int Quantidade)
        {
            Cadastro Cadastrado = Achar(Dono.produtos, p => p.id.ToString() == Convert.ToString(Id), 400, "Produto não encontrado: " + Id);
            return new Produto { id = Cadastrado.id, nome = Cadastrado.nome, quantidade = Quantidade, valor = Valor.ToString("0.00", CultureInfo.InvariantCulture) };
        }

        static PessoaDados BuscarPessoa(string Id, int Status)
        {
            return Achar(Pessoas, p => p.pessoa.id.ToString() == Id, Status, "Pessoa não encontrada: " + Id);
        }

        static TerminalDados BuscarTerminal(PessoaDados Dono, object Id, int Status)
        {
            return Achar(Dono.terminais, t => t.id.ToString() == Convert.ToString(Id), Status, "Terminal não encontrado: " + Id);
        }

        static GetPedidoResponse BuscarPedido(string Id)
        {
            return Achar(Pedidos, p => p.id.ToString() == Id, 404, "Pedido não encontrado: " + Id);
        }

        static T Achar<T>(IEnumerable<T> Lista, Func<T, bool> Filtro, int Status, string Mensagem)
        {
            foreach (T Item in Lista)
            {
                if (Filtro(Item))
                    return Item;
            }
            throw new ErroPlataforma(Status, Mensagem);
        }

        // A filter field that is unset (null, empty or 0) lets every value through.
        static bool Confere(object Filtro, object Valor)
        {
            string Texto = Convert.ToString(Filtro);
            return Texto == "" || Texto == "0" || Texto == Convert.ToString(Valor);
        }

        static string Formatar(decimal Valor)
        {
            return Valor.ToString("0.00", new CultureInfo("pt-BR"));
        }

        static string Agora()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
