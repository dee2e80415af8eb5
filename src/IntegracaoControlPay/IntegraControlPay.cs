/*
 * Wraps the remote payment API's HTTP endpoints with one method per call, each reading its
 * endpoint address from a parameter table through GetParametroValue under a fixed key. Login posts
 * cpfCnpj and password and returns the server's reply. Every other method takes the caller's Token
 * and sends it as the key query parameter, either as a GET with an id in the query string or as a
 * POST whose body is the argument serialized with Newtonsoft.Json. All calls share one error
 * pattern: an HTTP error status returns a fresh response object holding only a message, and any
 * other failure is rethrown as a plain Exception with the original message. The static trace paths
 * and GravaAquivo append timestamped text to a per-day trace file.
 */
using IntegracaoControlPay.Entity;
using IntegracaoControlPay.Entity.Operacional;
using IntegracaoControlPay.Entity.Pedidos;
using IntegracaoControlPay.Entity.Transacional;
using JALLENIX.DATAENTITIES;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace IntegracaoControlPay
{
    /// <summary>
    /// Has no instance fields, so one instance can serve several calls; each method builds and
    /// disposes its own request and reader.
    /// </summary>
    public class IntegraControlPay
    {
        /// <summary>
        /// Posts cpfCnpj and Senha as JSON to the address stored under UrlLoginCP and deserializes
        /// the reply into LoginResponse; an HTTP error status becomes a LoginResponse carrying only
        /// message.
        /// </summary>
        public LoginResponse Login(string cpfCnpj, string Senha)
        {
            Login Login = new Login();
            Login.cpfCnpj = cpfCnpj;
            Login.senha = Senha;
            try
            {
                // Formatting.None keeps the body on a single line.
                string RequestJson = JsonConvert.SerializeObject(Login, Newtonsoft.Json.Formatting.None);
                // Forces TLS 1.2 for HttpWebRequest; the setting is process-wide, so requests the
                // other methods make later in the same process use it too.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // Trim drops whitespace around the stored address. A key with no row gives an
                // empty string, WebRequest.Create then throws, and the catch below rethrows that
                // as a plain Exception.
                string UrlLogin = GetParametroValue("UrlLoginCP").Trim();
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(UrlLogin);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                HttpWebResponse httpResponse;
                // The body has to be written and the writer closed before GetResponse, because
                // closing the request stream completes the upload; GetResponse then sends the
                // request and throws WebException on a 4xx or 5xx status.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(RequestJson);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    // A reply with an empty body deserializes to null, and that null is returned
                    // as is.
                    var Retorno = JsonConvert.DeserializeObject<LoginResponse>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                // ProtocolError means the server answered with an error status, so a response body
                // exists to read; timeouts and connection or name-resolution failures carry other
                // statuses and fall through to the rethrow.
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    // Disposing the error response releases its connection once the message has
                    // been read.
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            // If this body is not JSON, the parse below throws, and that exception
                            // leaves the catch unchanged rather than becoming a message.
                            var responseStr = streamReader.ReadToEnd();
                            // The error body is parsed as RetornoErroLogin; an empty body makes
                            // RetornoError null, and the status description becomes the message.
                            var RetornoError = JsonConvert.DeserializeObject<RetornoErroLogin>(responseStr);
                            var response = new LoginResponse();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                // Wraps in a new Exception with only the message, so callers see neither the
                // original exception type nor its inner details.
                throw new Exception(ex.Message);
            }
        }

        #region RepresentanteControlPay
        /// <summary>
        /// Sends a GET to the UrlFormaPagamentoCP address with the token and pessoaId in the query
        /// string; success and error handling follow Login, and error bodies are read as
        /// RetornoErroLogin.
        /// </summary>
        public FormaPagamentoResponse FormaPagamentoGetPessoaById(string Token, int pessoaId)
        {
            try
            {
                string Url = GetParametroValue("UrlFormaPagamentoCP").Trim();
                // With base B, token T and pessoaId 42, the request goes to B?key=T&pessoaId=42.
                // The token is appended as given, without URL encoding, so it must already be
                // query-safe and the stored base must not contain its own '?'.
                Url = Url + "?key=" + Token + "&pessoaId=" + pessoaId;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "GET";
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<FormaPagamentoResponse>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            // Error bodies use the login error shape; only its message is copied.
                            var RetornoError = JsonConvert.DeserializeObject<RetornoErroLogin>(responseStr);
                            var response = new FormaPagamentoResponse();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region ProdutoControlPay
        /// <summary>
        /// Same GET pattern as FormaPagamentoGetPessoaById against UrlProdutoCP, returning the
        /// product list. On an HTTP error produtos stays null and only message is set, so callers
        /// should check message before iterating.
        /// </summary>
        public ListProdutoResponse ProdutoGetPessoaById(string Token, int pessoaId)
        {
            try
            {
                string Url = GetParametroValue("UrlProdutoCP").Trim();
                Url = Url + "?key=" + Token + "&pessoaId=" + pessoaId;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "GET";
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<ListProdutoResponse>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            var RetornoError = JsonConvert.DeserializeObject<RetornoErroLogin>(responseStr);
                            var response = new ListProdutoResponse();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region VendaTransacional
        /// <summary>
        /// Posts the serialized sale to UrlVendaCP with the token as key and returns the parsed
        /// VendaResponse.
        /// </summary>
        public VendaResponse Venda(string Token, Entity.Transacional.Venda Venda)
        {
            try
            {
                // Serializing inside the try means a serialization failure throws before any
                // network call and reaches the caller as a plain Exception.
                string JsonVenda = JsonConvert.SerializeObject(Venda, Newtonsoft.Json.Formatting.None);

                string Url = GetParametroValue("UrlVendaCP").Trim();
                // Only the token goes in the query string; all sale data travels in the JSON body.
                Url = Url + "?key=" + Token;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                HttpWebResponse httpResponse;
                // A StreamWriter built on a bare stream writes UTF-8 without a byte order mark,
                // matching the application/json header.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(JsonVenda);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<VendaResponse>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            var RetornoError = JsonConvert.DeserializeObject<RetornoErroLogin>(responseStr);
                            var response = new VendaResponse();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region CancelarVendaTransacional
        /// <summary>
        /// Same POST pattern as Venda, sent to UrlCancelarVendaCP with the cancellation object as
        /// body.
        /// </summary>
        public CancelarVendaResponse CancelarVenda(string Token, CancelarVenda CancelarVenda)
        {
            try
            {
                string JsonVenda = JsonConvert.SerializeObject(CancelarVenda, Newtonsoft.Json.Formatting.None);

                string Url = GetParametroValue("UrlCancelarVendaCP").Trim();
                Url = Url + "?key=" + Token;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                HttpWebResponse httpResponse;
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(JsonVenda);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<CancelarVendaResponse>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            // Unlike Venda, this error body is parsed as CancelarVendaResponse
                            // itself, but only its message is copied into a fresh object, so any
                            // other fields in the error body are dropped.
                            var RetornoError = JsonConvert.DeserializeObject<CancelarVendaResponse>(responseStr);
                            var response = new CancelarVendaResponse();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }
        #endregion


        #region IntencaoVendaGetByFiltros
        /// <summary>
        /// Posts the IntencaoVenda object as a JSON filter to UrlIntencaoVendaGetByFiltrosCP, so
        /// the search criteria travel in the body instead of the query string.
        /// </summary>
        public RetornoIntencaoVenda IntencaoVendaGetByFiltros(string Token, IntencaoVenda IntencaoVenda)
        {
            try
            {
                string JsonVenda = JsonConvert.SerializeObject(IntencaoVenda, Newtonsoft.Json.Formatting.None);

                string Url = GetParametroValue("UrlIntencaoVendaGetByFiltrosCP").Trim();
                Url = Url + "?key=" + Token;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                HttpWebResponse httpResponse;
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(JsonVenda);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<RetornoIntencaoVenda>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            // The error body is parsed as RetornoIntencaoVenda, and only its
                            // message is kept.
                            var RetornoError = JsonConvert.DeserializeObject<RetornoIntencaoVenda>(responseStr);
                            var response = new RetornoIntencaoVenda();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region GetPagamentosExterno
        /// <summary>
        /// Same POST pattern against UrlGetPagamentosExternoCP; the variable JsonVenda holds the
        /// serialized PagamentoExterno.
        /// </summary>
        public PagamentosExternoResponse GetPagamentoExterno(string Token, Entity.Transacional.PagamentoExterno PagamentosExterno)
        {
            try
            {
                string JsonVenda = JsonConvert.SerializeObject(PagamentosExterno, Newtonsoft.Json.Formatting.None);
                string Url = GetParametroValue("UrlGetPagamentosExternoCP").Trim();
                Url = Url + "?key=" + Token;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                HttpWebResponse httpResponse;
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(JsonVenda);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<PagamentosExternoResponse>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            var RetornoError = JsonConvert.DeserializeObject<PagamentosExternoResponse>(responseStr);
                            var response = new PagamentosExternoResponse();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region PedidoInsert
        /// <summary>
        /// Posts the order to UrlPedidoInsertCP and returns the parsed PedidoResponse with the
        /// request JSON attached.
        /// </summary>
        public PedidoResponse InsertPedido(string Token, PedidoInsert PedidoInsert)
        {
            try
            {
                string JsonVenda = JsonConvert.SerializeObject(PedidoInsert, Newtonsoft.Json.Formatting.None);

                string Url = GetParametroValue("UrlPedidoInsertCP").Trim();
                Url = Url + "?key=" + Token;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                HttpWebResponse httpResponse;
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(JsonVenda);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<PedidoResponse>(responseStr);
                    // Copies the sent body onto the result so the caller holds the exact JSON that
                    // produced this reply; on the error path below, json is left unset.
                    Retorno.json = JsonVenda;
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            var RetornoError = JsonConvert.DeserializeObject<PedidoResponse>(responseStr);
                            var response = new PedidoResponse();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sends a GET to UrlPedidoGetByIdCP; for example, pedidoId 7 and token T give
        /// base?key=T&amp;pedidoId=7. Error bodies are read as RetornoErroLogin.
        /// </summary>
        public GetPedido PedidoGetById(string Token, int pedidoId)
        {
            try
            {
                string Url = GetParametroValue("UrlPedidoGetByIdCP").Trim();
                Url = Url + "?key=" + Token + "&pedidoId=" + pedidoId;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "GET";
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<GetPedido>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            var RetornoError = JsonConvert.DeserializeObject<RetornoErroLogin>(responseStr);
                            var response = new GetPedido();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Builds a pedidoByFiltros from the argument, posts it to UrlPedidoGetByFiltrosCP and
        /// parses the reply as GetPedido, the same type PedidoGetById returns.
        /// </summary>
        public GetPedido PedidoGetByFiltros(string Token,string pedidoId)
        {
            try
            {
                pedidoByFiltros pedido = new pedidoByFiltros();
                // The pedidoId argument goes into pessoaIds, the only field assigned here; the
                // other filter fields keep their defaults.
                pedido.pessoaIds = pedidoId;
                string JsonPedido = JsonConvert.SerializeObject(pedido, Newtonsoft.Json.Formatting.None);
                string Url = GetParametroValue("UrlPedidoGetByFiltrosCP").Trim();
                Url = Url + "?key=" + Token;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                HttpWebResponse httpResponse;
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(JsonPedido);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
               httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<GetPedido>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            var RetornoError = JsonConvert.DeserializeObject<RetornoErroLogin>(responseStr);
                            var response = new GetPedido();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sends a GET to UrlPedidoCancelarCP with pedidoId in the query. Because the id is a
        /// string here, any text, empty included, is appended as given.
        /// </summary>
        public GetPedido PedidoCancelar(string Token, string pedidoId)
        {
            try
            {
                string Url = GetParametroValue("UrlPedidoCancelarCP").Trim();
                Url = Url + "?key=" + Token + "&pedidoId=" + pedidoId;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "GET";
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var responseStr = streamReader.ReadToEnd();
                    var Retorno = JsonConvert.DeserializeObject<GetPedido>(responseStr);
                    return Retorno;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                {
                    using (var errorResponse = (HttpWebResponse)((WebException)ex).Response)
                    {
                        using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                        {
                            var responseStr = streamReader.ReadToEnd();
                            var RetornoError = JsonConvert.DeserializeObject<RetornoErroLogin>(responseStr);
                            var response = new GetPedido();
                            response.message = RetornoError != null ? RetornoError.message : errorResponse.StatusDescription;
                            return response;
                        }
                    }
                }
                throw new Exception(ex.Message);
            }
        }

       
        #endregion

        #region Auxiliares
        /// <summary>
        /// Path template for the dated trace file; {0} appears twice, so one format call fills both
        /// the day folder and the file name, e.g. "C:\app\Track\05-03-2024\Track_05-03-2024.txt".
        /// An unset or empty TRACK setting falls back to a Track folder beside the assembly.
        /// The backslashes of all three paths become the platform's directory separator.
        /// </summary>
        public static string TRACK = (ConfigurationManager.AppSettings["TRACK"] != null ? !String.IsNullOrEmpty(ConfigurationManager.AppSettings["TRACK"].ToString()) ? ConfigurationManager.AppSettings["TRACK"].ToString() + @"\{0}\Track_{0}.txt" : (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Track\{0}\Track_{0}.txt").Replace(@"file:\", string.Empty) : (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Track\{0}\Track_{0}.txt").Replace(@"file:\", string.Empty)).Replace('\\', System.IO.Path.DirectorySeparatorChar);
        /// <summary>
        /// Base trace folder, which GravaAquivo creates first: the TRACKDIRECTORY setting when
        /// present and non-empty, otherwise the assembly folder plus \Track. GetDirectoryName on
        /// the file-URI code base yields text starting with file:\, which the Replace strips, so
        /// file:\C:\app becomes C:\app and the result is C:\app\Track. Static initializers run
        /// once, so config changes after the type loads are not seen.
        /// </summary>
        public static string TRACKDIRECTORY = (ConfigurationManager.AppSettings["TRACKDIRECTORY"] != null ? !String.IsNullOrEmpty(ConfigurationManager.AppSettings["TRACKDIRECTORY"].ToString()) ? ConfigurationManager.AppSettings["TRACKDIRECTORY"].ToString() : (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Track").Replace(@"file:\", string.Empty) : (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Track").Replace(@"file:\", string.Empty)).Replace('\\', System.IO.Path.DirectorySeparatorChar);
        /// <summary>
        /// Day-folder template whose {0} GravaAquivo fills with the dd-MM-yyyy date. Its base has
        /// to match the folder part of TRACK, or the folder created from it differs from the one
        /// the trace file is opened in.
        /// </summary>
        public static string TRACKDIRECTORYDATE = (ConfigurationManager.AppSettings["TRACKDIRECTORYDATE"] != null ? !String.IsNullOrEmpty(ConfigurationManager.AppSettings["TRACKDIRECTORYDATE"].ToString()) ? ConfigurationManager.AppSettings["TRACKDIRECTORYDATE"].ToString() + @"\{0}" : (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Track\{0}").Replace(@"file:\", string.Empty) : (System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Track\{0}").Replace(@"file:\", string.Empty)).Replace('\\', System.IO.Path.DirectorySeparatorChar);

        /// <summary>
        /// Looks up one endpoint address by key through ParametrosConfig.ListarFiltro and returns
        /// the parametroValue column of the first row. A null table or zero rows give an empty
        /// string, and rows after the first are ignored.
        /// </summary>
        protected string GetParametroValue(string Key)
        {
            string Value = string.Empty;
            try
            {
                ParametrosConfig Obj = new ParametrosConfig();
                Obj.parametroKey = Key;
                DataTable Dt = Obj.ListarFiltro();
                if (Dt != null)
                {
                    if (Dt.Rows.Count > 0)
                    {
                        // A DBNull cell turns into an empty string through ToString; a table
                        // without a parametroValue column makes this indexer throw.
                        Value = Dt.Rows[0]["parametroValue"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged; the calling method's catch then wraps the exception.
                throw;
            }
            return Value;
        }
        /// <summary>
        /// Appends one timestamped entry holding Arquivo to the current day's trace file, creating
        /// the base and day folders when they are missing.
        /// </summary>
        public void GravaAquivo(string Arquivo)
        {
            try
            {
                if (!System.IO.Directory.Exists(IntegraControlPay.TRACKDIRECTORY))
                    System.IO.Directory.CreateDirectory(IntegraControlPay.TRACKDIRECTORY);
                // The date string is formatted exactly as TRACK's file path uses it, so the trace
                // file lands in the folder created here.
                if (!System.IO.Directory.Exists(string.Format(IntegraControlPay.TRACKDIRECTORYDATE, DateTime.Now.ToString("dd-MM-yyyy"))))
                    System.IO.Directory.CreateDirectory(string.Format(IntegraControlPay.TRACKDIRECTORYDATE, DateTime.Now.ToString("dd-MM-yyyy")));

                // Append mode adds to an existing file or creates it. Encoding.Default follows the
                // runtime and system settings, so the file's encoding can differ between machines.
                using (StreamWriter ArquivoTrack = new StreamWriter(string.Format(IntegraControlPay.TRACK, DateTime.Now.ToString("dd-MM-yyyy")), true, Encoding.Default))
                {
                    // Each entry is a row of asterisks, a blank line, the time such as Hora:
                    // [14:05:09], then the JSON in brackets framed by blank lines. The embedded
                    // \r\n breaks are CRLF on every platform, while WriteLine adds the platform's
                    // own line ending.
                    ArquivoTrack.WriteLine(string.Format("********************\r\n\r\nHora: [{0:HH:mm:ss}]", DateTime.Now));
                    ArquivoTrack.WriteLine(string.Format("\r\nJson: [{0}]\r\n", Arquivo));
                    ArquivoTrack.Flush();
                    ArquivoTrack.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
