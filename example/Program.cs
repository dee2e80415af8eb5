// Example of a point-of-sale program calling IntegracaoControlPay: logs in, lists the person's products,
// creates an order of the first two, reads it back by id and traces the JSON that was sent.
using IntegracaoControlPay;
using IntegracaoControlPay.Entity;
using IntegracaoControlPay.Entity.Operacional;
using IntegracaoControlPay.Entity.Pedidos;
using IntegracaoControlPay.Entity.Transacional;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pessoa = IntegracaoControlPay.Entity.Operacional.Pessoa;
using Produto = IntegracaoControlPay.Entity.Produto;

namespace Exemplo
{
    /// <summary>
    /// Both arguments are required. args[0] is the CPF/CNPJ and args[1] the password; with fewer
    /// than two arguments the index throws before any call is made.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Takes cpfCnpj and senha as arguments; ends with 1 when the platform refuses a step.
        /// </summary>
        public static int Main(string[] args)
        {
            IntegraControlPay Integra = new IntegraControlPay();
            LoginResponse Login = Integra.Login(args[0], args[1]);
            // A refused login comes back with pessoa null and the platform's text in message, so
            // this check must come before any use of the key.
            if (Login.pessoa == null)
            {
                Console.WriteLine("Login recusado: " + Login.message);
                return 1;
            }
            Pessoa Pessoa = Login.pessoa;
            Console.WriteLine("Login: " + Pessoa.nomeRazaoSocial + " (id " + Pessoa.id + ", key " + Pessoa.key + ")");

            // The key from the login authorises every later call, and the products listed are
            // those of the logged-in person's id.
            List<Produto> Produtos = Integra.ProdutoGetPessoaById(Pessoa.key, Pessoa.id).produtos;
            foreach (Produto Produto in Produtos)
                Console.WriteLine("Produto: " + Produto.id + " " + Produto.nome + " R$ " + Produto.valorFormat);

            // The first two products become items of one unit each; with a single product the
            // order has one item, with none it is empty. InvariantCulture reads a text valor such
            // as "12.50" with a point as decimal separator on any machine.
            List<ProdutosPedido> Itens = Produtos.Take(2).Select(p => new ProdutosPedido { Id = p.id, Valor = Convert.ToDecimal(p.valor, CultureInfo.InvariantCulture), Quantidade = 1 }).ToList();
            // The total is summed from the items, e.g. 12.50 × 1 + 4.99 × 1 = 17.49. The reference
            // ends in the current HHmmss time, so runs in different seconds send different
            // references.
            PedidoResponse Pedido = Integra.InsertPedido(Pessoa.key, new PedidoInsert
            {
                pessoaVendedorId = Pessoa.id.ToString(),
                referencia = "EXEMPLO-" + DateTime.Now.ToString("HHmmss"),
                ValorTotalPedido = Itens.Sum(i => i.Valor * i.Quantidade),
                produtosPedido = Itens
            });
            if (Pedido.pedido == null)
            {
                Console.WriteLine("Pedido recusado: " + Pedido.message);
                return 1;
            }
            Console.WriteLine("Pedido criado: " + Pedido.pedido.id + " (" + Pedido.pedido.referencia + "), " + Pedido.pedido.quantidade + " itens, R$ " + Pedido.pedido.valorFormat + ", " + Pedido.pedido.pedidoStatus.nome);

            // Reads the order back by the id the platform assigned in the insert answer.
            GetPedidoResponse Lido = Integra.PedidoGetById(Pessoa.key, Pedido.pedido.id).pedido;
            Console.WriteLine("Pedido lido: " + Lido.id + ", " + string.Join(" + ", Lido.produtos.Select(p => p.nome)) + ", em aberto R$ " + Lido.valorAbertoFormat + ", " + Lido.pedidoStatus.nome);

            // Pedido.json holds the JSON of the order request, which is appended here to the day's
            // trace file.
            Integra.GravaAquivo(Pedido.json);
            // The printed path comes from formatting TRACK with today's date as dd-MM-yyyy.
            Console.WriteLine("Trace gravado em " + string.Format(IntegraControlPay.TRACK, DateTime.Now.ToString("dd-MM-yyyy")) + ": " + Pedido.json);
            return 0;
        }
    }
}
