/*
 * Runs the calls of IntegraControlPay end to end against the platform server on localhost, logging
 * in afresh so each test has a person with a valid key. Two helpers create a sale or an order with
 * fixed items totalling 22.48, and the tests check both the fields of a success and that refusals
 * arrive as null data with the server's text in message. Orders and sale intents pile up on the
 * server from test to test, so lookups that return the newest record depend on the test's own
 * record being the latest. Two tests touch shared state outside the process, the day's trace file
 * and the UrlProdutoCP row of ParametrosConfig, which is restored in a finally block.
 */
using IntegracaoControlPay.Entity;
using IntegracaoControlPay.Entity.Operacional;
using IntegracaoControlPay.Entity.Pedidos;
using IntegracaoControlPay.Entity.Transacional;
using JALLENIX.DATAENTITIES;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using Pessoa = IntegracaoControlPay.Entity.Operacional.Pessoa;

namespace IntegracaoControlPay.Tests
{
    /// <summary>
    /// Each job as a caller runs it: the URLs come from the ParametrosConfig table in PostgreSQL and
    /// the platform stand-in answers on localhost (data from stubs/Plataforma/dados.json).
    /// </summary>
    public class IntegraControlPayTests
    {
        readonly IntegraControlPay Integra = new IntegraControlPay();
        readonly Pessoa Pessoa;

        /// <summary>
        /// xUnit builds a new instance for every test, so this login runs before each one; a
        /// refused login leaves Pessoa null and the test then fails on its key.
        /// </summary>
        public IntegraControlPayTests()
        {
            Pessoa = Integra.Login("12345678000190", "senha123").pessoa;
        }

        /// <summary>
        /// Sells product 501 once at 12.50 and 502 twice at 4.99, with payment form 21 on terminal
        /// 31: 12.50 + 2 × 4.99 = 22.48 over 3 units, the figures the sale tests assert.
        /// </summary>
        VendaResponse Vender()
        {
            return Integra.Venda(Pessoa.key, new Venda
            {
                formaPagamentoId = 21,
                terminalId = 31,
                produtosVendidos = new List<ProdutosVendido>
                {
                    new ProdutosVendido { Id = 501, Valor = 12.50, Quantidade = 1 },
                    new ProdutosVendido { Id = 502, Valor = 4.99, Quantidade = 2 }
                }
            });
        }

        /// <summary>
        /// Same items as Vender, but the caller picks the second product id. ValorTotalPedido is
        /// given as 22.48 rather than summed, and an id the person does not sell, such as 999,
        /// makes the server refuse the order.
        /// </summary>
        PedidoResponse CriarPedido(int SegundoProduto)
        {
            return Integra.InsertPedido(Pessoa.key, new PedidoInsert
            {
                pessoaVendedorId = Pessoa.id.ToString(),
                ValorTotalPedido = 22.48m,
                produtosPedido = new List<ProdutosPedido>
                {
                    new ProdutosPedido { Id = 501, Valor = 12.50m, Quantidade = 1 },
                    new ProdutosPedido { Id = SegundoProduto, Valor = 4.99m, Quantidade = 2 }
                }
            });
        }

        [Fact]
        public void Login_devolve_a_pessoa_com_sua_chave()
        {
            LoginResponse Retorno = Integra.Login("12345678000190", "senha123");
            Assert.Null(Retorno.message);
            Assert.Equal(101, Retorno.pessoa.id);
            Assert.Equal("A1B2C3D4E5", Retorno.pessoa.key);
        }

        [Fact]
        public void FormaPagamentoGetPessoaById_lista_as_formas_da_pessoa()
        {
            // Uses person 101's key for person 102's forms. The server only checks that the key
            // belongs to some person, then lists the forms of the person in pessoaId.
            FormaPagamentoResponse Retorno = Integra.FormaPagamentoGetPessoaById(Pessoa.key, 102);
            Assert.Equal(new[] { "Pix" }, Retorno.formasPagamento.Select(f => f.nome));
        }

        [Fact]
        public void ProdutoGetPessoaById_lista_os_produtos_da_pessoa()
        {
            ListProdutoResponse Retorno = Integra.ProdutoGetPessoaById(Pessoa.key, Pessoa.id);
            Assert.Equal(new[] { 501, 502, 503 }, Retorno.produtos.Select(p => p.id));
            // valorFormat is text in pt-BR form, with a comma as decimal separator.
            Assert.Equal("12,50", Retorno.produtos[0].valorFormat);
        }

        [Fact]
        public void Venda_cria_intencao_com_o_total_dos_produtos()
        {
            IntencaoVendaResponse Intencao = Vender().intencaoVenda;
            Assert.Equal(3, Intencao.quantidade);
            // valorFinal is a double in this answer, so it is compared to 2 decimal places.
            Assert.Equal(22.48, Intencao.valorFinal, 2);
            Assert.Equal("22,48", Intencao.valorFinalFormat);
            Assert.Equal("Pendente", Intencao.intencaoVendaStatus.nome);
            Assert.Equal(new[] { "Cafe 500g", "Leite 1L" }, Intencao.produtos.Select(p => p.nome));
        }

        [Fact]
        public void CancelarVenda_cancela_a_intencao()
        {
            IntencaoVendaResponse Intencao = Vender().intencaoVenda;
            // The server finds the terminal through the stored intent, not through terminalId, and
            // the technical password must match that terminal's.
            CancelarVendaResponse Retorno = Integra.CancelarVenda(Pessoa.key, new CancelarVenda { intencaoVendaId = Intencao.id.ToString(), terminalId = "31", senhaTecnica = "314159" });
            Assert.Equal(Intencao.id, Retorno.intencaoVenda.id);
            Assert.Equal("Cancelada", Retorno.intencaoVenda.intencaoVendaStatus.nome);
        }

        [Fact]
        public void IntencaoVendaGetByFiltros_acha_a_intencao_pelo_id()
        {
            IntencaoVendaResponse Intencao = Vender().intencaoVenda;
            // Only intencaoVendaId is set; the other filter fields stay null or 0 and let any
            // value through, so Single passes only if exactly one intent has this id.
            RetornoIntencaoVenda Retorno = Integra.IntencaoVendaGetByFiltros(Pessoa.key, new IntencaoVenda { intencaoVendaId = Intencao.id });
            Assert.Equal(Intencao.id, Retorno.intencoesVendas.Single().id);
            // In the filter result valorFinal is compared exactly as a decimal, unlike the double
            // of the sale answer.
            Assert.Equal(22.48m, Retorno.intencoesVendas[0].valorFinal);
        }

        [Fact]
        public void GetPagamentoExterno_devolve_o_ultimo_pagamento_do_terminal()
        {
            IntencaoVendaResponse Intencao = Vender().intencaoVenda;
            // The server returns the newest external payment among the key's intents on terminal
            // 31. This matches the payment Vender just created only as long as no other sale on
            // that terminal comes in between.
            PagamentosExternoResponse Retorno = Integra.GetPagamentoExterno(Pessoa.key, new PagamentoExterno { terminalId = "31", senhaTecnica = "314159" });
            Assert.Equal(Intencao.pagamentosExternos[0].id, Retorno.id);
            Assert.Equal("Pendente", Retorno.pagamentoExternoStatus.nome);
        }

        [Fact]
        public void InsertPedido_cria_o_pedido_e_guarda_o_json_enviado()
        {
            PedidoResponse Retorno = CriarPedido(502);
            Assert.Equal(22.48, Retorno.pedido.valor, 2);
            Assert.Equal(3, Retorno.pedido.quantidade);
            Assert.Equal(4.99, Retorno.pedido.produtos[1].valor, 2);
            // json holds the serialized request. ValorTotalPedido keeps its declared name, and the
            // decimal is written with a point.
            Assert.Contains("\"ValorTotalPedido\":22.48", Retorno.json);
        }

        [Fact]
        public void PedidoGetById_le_o_pedido_criado()
        {
            int Id = CriarPedido(502).pedido.id;
            GetPedidoResponse Pedido = Integra.PedidoGetById(Pessoa.key, Id).pedido;
            Assert.Equal(Id, Pedido.id);
            // The server fills valorAberto with the ValorTotalPedido that was sent, since nothing
            // has been paid.
            Assert.Equal(22.48m, Pedido.valorAberto);
            Assert.Equal("Pendente", Pedido.pedidoStatus.nome);
        }

        [Fact]
        public void PedidoGetByFiltros_acha_o_ultimo_pedido_da_pessoa()
        {
            // Product 503 at 4.99 still gives 22.48, because the server takes ValorTotalPedido as
            // sent and only checks that the product exists.
            int Id = CriarPedido(503).pedido.id;
            // The server answers with the newest order whose seller id equals this text, which is
            // the order created just above.
            GetPedido Retorno = Integra.PedidoGetByFiltros(Pessoa.key, Pessoa.id.ToString());
            Assert.Equal(Id, Retorno.pedido.id);
            Assert.Equal(Pessoa.id, Retorno.pedido.pessoa.id);
        }

        [Fact]
        public void PedidoCancelar_muda_o_status_do_pedido()
        {
            int Id = CriarPedido(502).pedido.id;
            Assert.Equal("Cancelado", Integra.PedidoCancelar(Pessoa.key, Id.ToString()).pedido.pedidoStatus.nome);
            // Reading the order again checks that the cancellation changed the stored order, not
            // only the answer.
            Assert.Equal("Cancelado", Integra.PedidoGetById(Pessoa.key, Id).pedido.pedidoStatus.nome);
        }

        [Fact]
        public void GravaAquivo_acrescenta_um_bloco_por_chamada_no_arquivo_do_dia()
        {
            string Hoje = DateTime.Now.ToString("dd-MM-yyyy");
            // The file sits under TRACKDIRECTORY, in a folder and under a name that both carry
            // today's date as dd-MM-yyyy.
            string Arquivo = Path.Combine(ConfigurationManager.AppSettings["TRACKDIRECTORY"], Hoje, "Track_" + Hoje + ".txt");
            // Deleting the file first leaves only this test's blocks in it, so exactly two
            // timestamps are counted.
            if (File.Exists(Arquivo))
                File.Delete(Arquivo);
            Integra.GravaAquivo("{\"pedido\":1}");
            Integra.GravaAquivo("{\"pedido\":2}");
            string Texto = File.ReadAllText(Arquivo);
            // Each call appends one block: its Hora line carries the time as two-digit hours,
            // minutes and seconds in brackets, and its Json line wraps the text in brackets.
            Assert.Equal(2, Regex.Matches(Texto, @"Hora: \[\d\d:\d\d:\d\d\]").Count);
            Assert.Contains("Json: [{\"pedido\":1}]", Texto);
            Assert.Contains("Json: [{\"pedido\":2}]", Texto);
        }

        [Fact]
        public void Erros_da_plataforma_chegam_em_message()
        {
            LoginResponse Login = Integra.Login("12345678000190", "errada");
            Assert.Null(Login.pessoa);
            Assert.Equal("CPF/CNPJ ou senha inválidos", Login.message);

            // The server checks the key before routing, so a wrong key is refused the same way on
            // every path except /login.
            ListProdutoResponse Produtos = Integra.ProdutoGetPessoaById("chave-errada", Pessoa.id);
            Assert.Null(Produtos.produtos);
            Assert.Equal("Chave de acesso inválida", Produtos.message);
            Assert.Equal("Chave de acesso inválida", Integra.PedidoGetByFiltros("chave-errada", "101").message);

            // No terminalId is sent. The server reaches the terminal through the intent, so only
            // the wrong technical password causes the refusal.
            CancelarVendaResponse Cancelamento = Integra.CancelarVenda(Pessoa.key, new CancelarVenda { intencaoVendaId = Vender().intencaoVenda.id.ToString(), senhaTecnica = "errada" });
            Assert.Null(Cancelamento.intencaoVenda);
            Assert.Equal("Senha técnica inválida", Cancelamento.message);

            // 999 is not among the person's products, so the server refuses the order with status
            // 400 and this message.
            PedidoResponse Pedido = CriarPedido(999);
            Assert.Null(Pedido.pedido);
            Assert.Equal("Produto não encontrado: 999", Pedido.message);
        }

        /// <summary>
        /// Writes a URL straight into ParametrosConfig. The test below relies on Integra, built
        /// before the change, picking up the new value on its next call.
        /// </summary>
        static void MudarUrl(string Chave, string Url)
        {
            using (NpgsqlConnection Conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["JALLENIX"].ConnectionString))
            using (NpgsqlCommand Comando = new NpgsqlCommand("UPDATE \"ParametrosConfig\" SET \"parametroValue\" = @parametroValue WHERE \"parametroKey\" = @parametroKey", Conn))
            {
                Comando.Parameters.AddWithValue("parametroValue", Url);
                Comando.Parameters.AddWithValue("parametroKey", Chave);
                Conn.Open();
                Comando.ExecuteNonQuery();
            }
        }

        [Fact]
        public void Erro_sem_corpo_chega_em_message_com_a_descricao_do_status()
        {
            // The current URL is read first so the finally block can put it back, since other
            // tests use the same row.
            string Original = new ParametrosConfig { parametroKey = "UrlProdutoCP" }.ListarFiltro().Rows[0]["parametroValue"].ToString();
            HttpListener Servidor = new HttpListener();
            Servidor.Prefixes.Add("http://localhost:8096/");
            Servidor.Start();
            // This listener on port 8096 answers only the first request, with status 500 and an
            // empty body.
            Task.Run(() =>
            {
                HttpListenerContext Contexto = Servidor.GetContext();
                Contexto.Response.StatusCode = 500;
                Contexto.Response.Close();
            });
            MudarUrl("UrlProdutoCP", "http://localhost:8096/produto");
            try
            {
                ListProdutoResponse Produtos = Integra.ProdutoGetPessoaById(Pessoa.key, Pessoa.id);
                Assert.Null(Produtos.produtos);
                // With no body to carry a message, message holds the reason phrase of status 500.
                Assert.Equal("Internal Server Error", Produtos.message);
            }
            finally
            {
                // The URL is restored even when an assertion fails, so later tests reach the
                // normal server again.
                MudarUrl("UrlProdutoCP", Original);
                Servidor.Close();
            }
        }
    }
}
