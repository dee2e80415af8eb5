// Stand-in for the maker's data-entities library JALLENIX.DATAENTITIES, which no registry serves:
// only what IntegracaoControlPay calls, reading the real ParametrosConfig table in PostgreSQL.
using Npgsql;
using System.Configuration;
using System.Data;

namespace JALLENIX.DATAENTITIES
{
    /// <summary>
    /// Row of the settings table ParametrosConfig; the connection string is the calling program's
    /// connectionStrings entry "JALLENIX".
    /// </summary>
    public class ParametrosConfig
    {
        public string parametroKey { get; set; }

        /// <summary>
        /// Returns the rows whose key is parametroKey, or every row when no key is set.
        /// </summary>
        public DataTable ListarFiltro()
        {
            DataTable Tabela = new DataTable();
            string Conexao = ConfigurationManager.ConnectionStrings["JALLENIX"].ConnectionString;
            using (NpgsqlConnection Conn = new NpgsqlConnection(Conexao))
            using (NpgsqlCommand Comando = new NpgsqlCommand("SELECT \"parametroKey\", \"parametroValue\" FROM \"ParametrosConfig\"", Conn))
            {
                if (parametroKey != null)
                {
                    Comando.CommandText += " WHERE \"parametroKey\" = @parametroKey";
                    Comando.Parameters.AddWithValue("parametroKey", parametroKey);
                }
                new NpgsqlDataAdapter(Comando).Fill(Tabela);
            }
            return Tabela;
        }
    }
}
