/*
 * Maps a message row of TMVSMSG, with its linked users, clients and modules, to and from the
 * database and to per-recipient .lme envelope files. Loading by code reads the header row and then
 * the link tables, and rebuilds the attachment list by extracting the message's envelope into the
 * temporary media folder. Incluir writes the header and links in one transaction and can then
 * write one envelope per recipient user. EnvelopeToDataBase does the reverse for an incoming
 * envelope. Envelope files are tied to a message only through their name, whose first nine
 * characters are the zero-padded message code, and the send, delete and expiry routines find them
 * that way.
 */
using System;
using System.Collections.Generic;
using System.Landix;
using System.IO;

namespace afv
{
    /// <summary>
    /// The author and the link lists are settable properties, so EnvelopeToDataBase can fill a
    /// fresh instance before Incluir writes it.
    /// </summary>
    public class Mensagem
    {
        /// <summary>
        /// Generator name that EnvelopeToDataBase passes to Generator to obtain a new message code
        /// for each incoming envelope.
        /// </summary>
        public const String GEN_MENSAGEM = "INC_TMVSMSG";

        private String _codigo = "";
        private String _assunto = "";
        private DateTime _data = DateTime.Now;
        private String _descricao = "";
        /// <summary>
        /// _data defaults to the moment of construction and _datavigencia to seven days later. Load
        /// overwrites both with DTMSG and DTVIGE, and RemoveMensagensExpiradas deletes messages
        /// whose DTVIGE has passed.
        /// </summary>
        private DateTime _datavigencia = DateTime.Now.AddDays(7);
        private List<MensagemFile> _mensagemfiles = new List<MensagemFile>();
        private List<MensagemUsuario> _mensagemUsuarios = new List<MensagemUsuario>();
        private List<MensagemCliente> _mensagemcliente = new List<MensagemCliente>();
        private List<MensagemModulo> _mensagemmodulo = new List<MensagemModulo>();
        /// <summary>
        /// The author, stored in TMVSMSG.CDUSU and sent as the FROM slot. Recipients are kept in
        /// _mensagemUsuarios instead.
        /// </summary>
        private Usuario _usuario = new Usuario();
        /// <summary>
        /// Mirrors IDENV. A stored '1' reads as true and true is written as '1'; any other stored
        /// value reads as false.
        /// </summary>
        private bool _enviada = false;

        /// <summary>
        /// Stays true for instances built with the parameterless constructor, even after their
        /// properties are set. Only the code constructor clears it, and only when Load finds the
        /// row.
        /// </summary>
        private bool _isempty = true;

        public String Codigo { get { return _codigo; } set { _codigo = value; } }
        public String Assunto { get { return _assunto; } set { _assunto = value; } }
        public DateTime Data { get { return _data; } set { _data = value; } }
        public String Descricao { get { return _descricao; } set { _descricao = value; } }
        public DateTime DataVigencia { get { return _datavigencia; } set { _datavigencia = value; } }
        public List<MensagemFile> MensagemFiles { get { return _mensagemfiles; } set { _mensagemfiles = value; } }
        public List<MensagemUsuario> MensagemUsuarios { get { return _mensagemUsuarios; } set { _mensagemUsuarios = value; } }
        public List<MensagemCliente> MensagemClientes { get { return _mensagemcliente; } set { _mensagemcliente = value; } }
        public List<MensagemModulo> MensagemModulos { get { return _mensagemmodulo; } set { _mensagemmodulo = value; } }
        public Usuario Usuario { get { return _usuario; } set { _usuario = value; } }

        public bool Enviada { get { return _enviada; } set { _enviada = value; } }

        public bool IsEmpty { get { return _isempty; } }

        /// <summary>
        /// Counts only the attachment list. The body file of an envelope is never added to that
        /// list, so a message with body text only has no attachment.
        /// </summary>
        public bool PossuiAnexo { get { return (_mensagemfiles.Count > 0); } }

        public Mensagem()
        {
        }

        /// <summary>
        /// Loads everything at once: the header, the attachment list (which also empties and
        /// refills PathMidia_Temp), recipients, clients and modules. A code with no TMVSMSG row
        /// leaves the defaults in place and IsEmpty true.
        /// </summary>
        public Mensagem(String codigo)
        {
            _codigo = codigo;

            _isempty = !this.Load();
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling quotes, so O'Neil becomes
        /// O''Neil. Null becomes an empty string, which gives the literal ''.
        /// </summary>
        private static String TrataAspas(String valor)
        {
            if (valor == null)
            {
                return "";
            }
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Ampersand is replaced first so the entities added by later steps are not escaped again.
        /// For example a&lt;b gives a&amp;lt;b, whereas doing &amp; last would turn it into
        /// a&amp;amp;lt;b. Null gives an empty string.
        /// </summary>
        private static String CodificaHtml(String valor)
        {
            if (valor == null)
            {
                return "";
            }
            return valor.Replace("&", "&amp;")
                        .Replace("<", "&lt;")
                        .Replace(">", "&gt;")
                        .Replace("\"", "&quot;")
                        .Replace("'", "&#39;");
        }

        #region Arquivos Associados a Mensagem
        /// <summary>
        /// Rebuilds the attachment list from the message's envelope, not from the database. The
        /// temporary media folder is emptied before extraction, so anything left there from earlier
        /// work is lost. If no envelope is found, it has no objects, or extraction fails, the list
        /// stays empty.
        /// </summary>
        private List<MensagemFile> GetMensagemFiles()
        {
            _mensagemfiles.Clear();
            string filename = "";

            if (LocalizaEnvelope(ref filename))
            {
                Envelope envelope = new Envelope(filename, true);
                if (envelope.Objs.Count > 0)
                {
                    Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Temp);
                    if (envelope.ExtractObjetos(GlobalVars.PathMidia_Temp))
                    {
                        File _file;
                        FileTipo _filetipo;
                        foreach (EnvelopeObj obj in envelope.Objs)
                        {
                            // The body text travels as this object and is read into Descricao
                            // elsewhere, so it is kept out of the attachment list.
                            if (obj.FileName != "$2$corpo.txt")
                            {
                                _file = new File();
                                _file.Codigo = obj.FileName;
                                _file.Descricao = obj.FileName;
                                // The file type is chosen from the extension alone. When
                                // GetTypeFile returns null, the File keeps whatever FileTipo its
                                // constructor gave it.
                                _filetipo = new FileTipo().GetTypeFile(Path.GetExtension(GlobalVars.PathMidia_Temp + obj.FileName));
                                if (_filetipo != null)
                                {
                                    _file.FileTipo = _filetipo;
                                }
                                _mensagemfiles.Add(new MensagemFile(this, _file));
                            }
                        }
                    }
                }
            }
            return _mensagemfiles;
        }
        #endregion
        #region Usuarios Associados a Mensagem
        /// <summary>
        /// Reads recipient user codes from TMVSASSMSGUSU into the cleared list. The same list
        /// object is returned, and Load assigns it back to the field.
        /// </summary>
        private List<MensagemUsuario> GetMensagemUsuarios()
        {
            _mensagemUsuarios.Clear();

            String lsql = " SELECT CDUSU " +
                          " FROM TMVSASSMSGUSU " +
                          " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            Ldx_DbDataReader dreader = GlobalVars.Conexao.SelectReader(lsql);
            // A non-empty reader already sits on its first row, hence the do-while. With no rows
            // the list stays empty and the reader is still closed.
            if (!dreader.IsEmpty)
            {
                do
                {
                    _mensagemUsuarios.Add(new MensagemUsuario(this, new Usuario(dreader.FieldByName("CDUSU").AsString)));
                } while (dreader.Next());
            }
            dreader.Close();
            dreader.Dispose();

            return _mensagemUsuarios;
        }
        #endregion

        #region Cliente(s) Associados a Mensagem
        /// <summary>
        /// Same pattern as GetMensagemUsuarios, reading client codes from TMVSASSMSGCLI and
        /// building each Cliente from its code.
        /// </summary>
        private List<MensagemCliente> GetMensagemClientes()
        {
            _mensagemcliente.Clear();

            String lsql = " SELECT CDCL " +
                          " FROM TMVSASSMSGCLI " +
                          " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            Ldx_DbDataReader dreader = GlobalVars.Conexao.SelectReader(lsql);
            if (!dreader.IsEmpty)
            {
                do
                {
                    _mensagemcliente.Add(new MensagemCliente(this, new Cliente(dreader.FieldByName("CDCL").AsString)));
                } while (dreader.Next());
            }
            dreader.Close();
            dreader.Dispose();

            return _mensagemcliente;
        }
        #endregion
        #region Módulo(s) Associados a Mensagem
        /// <summary>
        /// Reads module numbers from TMVSASSMSGMOD. Each integer is cast straight to
        /// Modulo.TPModulos, and such a cast does not check the value, so a number outside the enum
        /// still yields a Modulo with that raw value.
        /// </summary>
        private List<MensagemModulo> GetMensagemModulos()
        {
            _mensagemmodulo.Clear();

            String lsql = " SELECT CDMODL " +
                          " FROM TMVSASSMSGMOD " +
                          " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            Ldx_DbDataReader dreader = GlobalVars.Conexao.SelectReader(lsql);
            if (!dreader.IsEmpty)
            {
                do
                {
                    _mensagemmodulo.Add(new MensagemModulo(this, new Modulo((Modulo.TPModulos)dreader.FieldByName("CDMODL").AsInteger)));
                } while (dreader.Next());
            }
            dreader.Close();
            dreader.Dispose();

            return _mensagemmodulo;
        }
        #endregion


        /// <summary>
        /// Joins recipient descriptions, each prefixed by a semicolon and space or by a newline,
        /// then drops only the first character. For users A and B without breaks, "; A; B" becomes
        /// " A; B" with the leading space kept. With breaks, newline-A-newline-B becomes
        /// A-newline-B. No recipients gives an empty string.
        /// </summary>
        public string ListaUsuarios(bool comquebra)
        {
            String retorno = "";
            foreach (MensagemUsuario user in _mensagemUsuarios)
            {
                if (!comquebra)
                {
                    retorno += "; " + user.Usuario.Descricao;
                }
                else
                {
                    retorno += "\n" + user.Usuario.Descricao;
                }
            }
            if (retorno.Length > 0)
            {
                return retorno.Substring(1);
            }
            return "";
        }
        /// <summary>
        /// Returns a fixed text when the message has neither clients nor modules. Otherwise it
        /// lists client lines by RazaoSocial and then module lines, joined and trimmed the same way
        /// as ListaUsuarios.
        /// </summary>
        public string ListaSobre(bool comquebra)
        {
            String retorno = "";
            if (_mensagemcliente.Count <= 0 && _mensagemmodulo.Count <= 0)
            {
                return "Especifica para Usuário(s)";
            }
            foreach (MensagemCliente cli in _mensagemcliente)
            {
                if (!comquebra)
                {
                    retorno += "; CLIENTE = " + cli.Cliente.RazaoSocial;
                }
                else
                {
                    retorno += "\nCLIENTE = " + cli.Cliente.RazaoSocial;
                }
            }
            foreach (MensagemModulo mod in _mensagemmodulo)
            {
                if (!comquebra)
                {
                    retorno += "; MODULO = " + mod.Modulo.Descricao;
                }
                else
                {
                    retorno += "\nMODULO = " + mod.Modulo.Descricao;
                }
            }
            if (retorno.Length > 0)
            {
                return retorno.Substring(1);
            }
            return "";
        }


        /// <summary>
        /// Reads the header row, converting the integer date columns back in the SQL through
        /// DateTimeUnixToDateTime. The author and the four lists are loaded only when the row
        /// exists, and only then is true returned. The reader is closed either way.
        /// </summary>
        private bool Load()
        {
            bool retorno = false;
            String lsql = " SELECT " +
                          " DSASST, " +
                          " DSMSG, " +
                          " IDENV, " +
                          " CDUSU, " +
                          GlobalVars.Conexao.DateTimeUnixToDateTime("DTMSG") + " AS DTMSG, " +
                          GlobalVars.Conexao.DateTimeUnixToDateTime("DTVIGE") + " AS DTVIGE " +
                          " FROM TMVSMSG " +
                          " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            Ldx_DbDataReader dreader = GlobalVars.Conexao.SelectReader(lsql);
            if (!dreader.IsEmpty)
            {
                _assunto = dreader.FieldByName("DSASST").AsString;
                _descricao = dreader.FieldByName("DSMSG").AsString;
                _data = dreader.FieldByName("DTMSG").AsDateTime;
                _datavigencia = dreader.FieldByName("DTVIGE").AsDateTime;
                _usuario = new Usuario(dreader.FieldByName("CDUSU").AsString);

                _enviada = (dreader.FieldByName("IDENV").AsString == "1");

                // Attachments come from the envelope file and the other three lists come from link
                // tables. GetMensagemFiles empties PathMidia_Temp as a side effect.
                _mensagemfiles = GetMensagemFiles();
                _mensagemUsuarios = GetMensagemUsuarios();
                _mensagemcliente = GetMensagemClientes();
                _mensagemmodulo = GetMensagemModulos();

                retorno = true;
            }
            dreader.Close();
            dreader.Dispose();

            return retorno;
        }

        /// <summary>
        /// Writes a fixed-layout HTML summary to index.htm in PathMidia_Html and returns that path
        /// through htmlfile. Every call writes to the same file, and the result is always true.
        /// User-supplied text passes through CodificaHtml before it is written.
        /// </summary>
        public bool GeraResumoMensagem(ref String htmlfile)
        {
            htmlfile = GlobalVars.PathMidia_Html + "index.htm";

            IntPtr handle = ralraro.TextFile.rewrite(htmlfile, 1024); 

            ralraro.TextFile.writeln(handle, "<HTML>");
            ralraro.TextFile.writeln(handle, "  <HEAD>");
            ralraro.TextFile.writeln(handle, "      <TITLE>Resumo de Mensagem.</TITLE>");
            ralraro.TextFile.writeln(handle, "  </HEAD>");
            ralraro.TextFile.writeln(handle, "  <BODY>");
            ralraro.TextFile.writeln(handle, "      <TABLE BORDER='0' CELLSPACING='0' WIDTH='100%'>");
            ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#E32028'>");
            ralraro.TextFile.writeln(handle, "              <TD ALIGN='CENTER'><FONT SIZE='2' COLOR='#FFFFFF'><B>Resumo de Mensagem</B></FONT></TD>");
            ralraro.TextFile.writeln(handle, "          </TR>");
            ralraro.TextFile.writeln(handle, "    </TABLE>");
            ralraro.TextFile.writeln(handle, "    <BR>");
            // When the current user is the author, the summary lists the recipients under Para.
            // Otherwise it shows the author under De.
            bool isfrom = (_usuario.Codigo == GlobalVars.Usuario.Codigo);

            ralraro.TextFile.writeln(handle, "      <TABLE BORDER='0' CELLSPACING='0' WIDTH='100%'>");
            if (isfrom)
            {
                ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#D4D0C8'>");
                ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'><B>Para</B></FONT></TD>");
                ralraro.TextFile.writeln(handle, "          </TR>");
                foreach (MensagemUsuario musr in _mensagemUsuarios)
                {
                    ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
                    ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>" + CodificaHtml(musr.Usuario.Descricao) + "</FONT></TD>");
                    ralraro.TextFile.writeln(handle, "          </TR>");
                }
            }
            else
            {
                ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#D4D0C8'>");
                ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'><B>De</B></FONT></TD>");
                ralraro.TextFile.writeln(handle, "          </TR>");
                ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
                ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>" + CodificaHtml(_usuario.Descricao) + "</FONT></TD>");
                ralraro.TextFile.writeln(handle, "          </TR>");
            }
            ralraro.TextFile.writeln(handle, "    </TABLE>");

            ralraro.TextFile.writeln(handle, "      <TABLE BORDER='0' CELLSPACING='0' WIDTH='100%'>");
            ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#D4D0C8'>");
            ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'><B>Sobre</B></FONT></TD>");
            ralraro.TextFile.writeln(handle, "          </TR>");
            // With no clients and no modules the message is shown as meant for users only.
            // Otherwise a Cliente header row appears only if there are clients, and a Modulo
            // header row only if there are modules.
            if( _mensagemcliente.Count <= 0 && _mensagemmodulo.Count <= 0)
            {
                ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
                ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>Especifica para Usuário(s)</FONT></TD>");
                ralraro.TextFile.writeln(handle, "          </TR>");
            }
            else
            {
                if (_mensagemcliente.Count > 0)
                {
                    ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#000000'>");
                    ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#FFFFFF'><B>Cliente</B></FONT></TD>");
                    ralraro.TextFile.writeln(handle, "          </TR>");
                }
                foreach (MensagemCliente mcli in _mensagemcliente)
                {
                    ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
                    ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>" + CodificaHtml(mcli.Cliente.RazaoSocial) + "</FONT></TD>");
                    ralraro.TextFile.writeln(handle, "          </TR>");
                }
                if (_mensagemmodulo.Count > 0)
                {
                    ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#000000'>");
                    ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#FFFFFF'><B>Modulo</B></FONT></TD>");
                    ralraro.TextFile.writeln(handle, "          </TR>");
                }
                foreach (MensagemModulo mmod in _mensagemmodulo)
                {
                    ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
                    ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>" + CodificaHtml(mmod.Modulo.Descricao) + "</FONT></TD>");
                    ralraro.TextFile.writeln(handle, "          </TR>");
                }
            }
            ralraro.TextFile.writeln(handle, "    </TABLE>");
            ralraro.TextFile.writeln(handle, "    <TABLE BORDER='0' CELLSPACING='2' WIDTH='100%'>");
            ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#D4D0C8'>");
            ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'><B>Assunto</B></FONT></TD>");
            ralraro.TextFile.writeln(handle, "          </TR>");
            ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
            ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>" + CodificaHtml(_assunto) + "</FONT></TD>");
            ralraro.TextFile.writeln(handle, "          </TR>");
            ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#D4D0C8'>");
            ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'><B>Descricao</B></FONT></TD>");
            ralraro.TextFile.writeln(handle, "          </TR>");
            ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
            ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>" + CodificaHtml(_descricao) + "</FONT></TD>");
            ralraro.TextFile.writeln(handle, "          </TR>");
            ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#D4D0C8'>");
            ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'><B>Anexo(s)</B></FONT></TD>");
            ralraro.TextFile.writeln(handle, "          </TR>");
            // Attachment rows show each File.Descricao, which GetMensagemFiles sets to the file
            // name.
            if (!PossuiAnexo)
            {
                ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
                ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>Não possui Anexo(s)</FONT></TD>");
                ralraro.TextFile.writeln(handle, "          </TR>");
            }
            else 
            {
                foreach (MensagemFile mf in _mensagemfiles)
                {
                    ralraro.TextFile.writeln(handle, "          <TR BGCOLOR = '#FFFFFF'>");
                    ralraro.TextFile.writeln(handle, "              <TD ALIGN='LEFT'><FONT SIZE='2' COLOR='#000000'>" + CodificaHtml(mf.File.Descricao) + "</FONT></TD>");
                    ralraro.TextFile.writeln(handle, "          </TR>");
                }
            }
            ralraro.TextFile.writeln(handle, "    </TABLE>");
            ralraro.TextFile.writeln(handle, "  </BODY>");
            ralraro.TextFile.writeln(handle, "</HTML>");

            ralraro.TextFile.close(handle);

            return true;
        }

        /// <summary>
        /// Writes the header row and every link inside one transaction. The first failed step rolls
        /// back, shows an error box and returns false. Links are written in the order users,
        /// clients, files, modules. Envelopes are created only after the commit, so with _bcriaenv
        /// set a false result can still leave the rows saved.
        /// </summary>
        public bool Incluir(bool _bcriaenv)
        {
            GlobalVars.Conexao.StartInicaTransaction();
            String lsql = " INSERT INTO TMVSMSG " +
                          " (CDMSG, " +
                          " CDUSU, " +
                          " DSASST, " +
                          " DSMSG, " +
                          " DTMSG, " +
                          " IDENV, " +
                          " DTVIGE) " +
                          " VALUES " +
                          "('" + TrataAspas(_codigo) + "', " +
                          "'" + TrataAspas(_usuario.Codigo) + "', " +
                          "'" + TrataAspas(_assunto) + "', " +
                          "'" + TrataAspas(_descricao) + "', " +
                          "" + GlobalVars.Conexao.DateTimeToDateTimeUnix(_data) + ", " +
                          "'" + ((_enviada) ? "1" : "0") + "', " +
                          " " + GlobalVars.Conexao.DateTimeToDateTimeUnix(_datavigencia) + ")";
            // Zero affected rows counts as failure here, unlike in Excluir.
            if (GlobalVars.Conexao.Execute(lsql) <= 0)
            {
                GlobalVars.Conexao.Rollback();
                Ldx_MBox.Erro("Não foi possivel gravar mensagem!");
                return false;
            }

            foreach (MensagemUsuario mu in _mensagemUsuarios)
            {
                if (!mu.Incluir())
                {
                    GlobalVars.Conexao.Rollback();
                    Ldx_MBox.Erro("Não foi possivel gravar mensagem para Usuários!");
                    return false;
                }
            }
            foreach (MensagemCliente mc in _mensagemcliente)
            {
                if (!mc.Incluir())
                {
                    GlobalVars.Conexao.Rollback();
                    Ldx_MBox.Erro("Não foi possivel gravar mensagem para Clientes!");
                    return false;
                }
            }
            foreach (MensagemFile mf in _mensagemfiles)
            {
                if (!mf.Incluir())
                {
                    GlobalVars.Conexao.Rollback();
                    Ldx_MBox.Erro("Não foi possivel gravar arquivos de mensagem!");
                    return false;
                }
            }
            foreach (MensagemModulo mm in _mensagemmodulo)
            {
                if (!mm.Incluir())
                {
                    GlobalVars.Conexao.Rollback();
                    Ldx_MBox.Erro("Não foi possivel gravar arquivos de Módulos das Mensagens!");
                    return false;
                }
            }
            GlobalVars.Conexao.Commit();

            if (_bcriaenv)
            {
                return CreateNewEnvelope();
            }
            return true;
        }
        /// <summary>
        /// Deletes the four link tables first and the header last, all in one transaction. Any
        /// Execute result of zero or more counts as success, so a message with no links, or one
        /// already gone, still succeeds. The &amp;= keeps running later statements after a failure,
        /// and the final value decides between commit and rollback. Envelope files are removed only
        /// after a commit.
        /// </summary>
        public bool Excluir()
        {
            bool retorno = true;
            
            GlobalVars.Conexao.StartInicaTransaction();
            String lsql = " DELETE FROM TMVSASSMSGCLI " +
                          " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            

            retorno &= (GlobalVars.Conexao.Execute(lsql) >= 0);

            lsql = " DELETE FROM TMVSASSMSGARQ " +
                   " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            retorno &= (GlobalVars.Conexao.Execute(lsql) >= 0);
            
            lsql = " DELETE FROM TMVSASSMSGMOD " +
                   " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            retorno &= (GlobalVars.Conexao.Execute(lsql) >= 0);
            
            lsql = " DELETE FROM TMVSASSMSGUSU " +
                   " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            retorno &= (GlobalVars.Conexao.Execute(lsql) >= 0);
            
            lsql = " DELETE FROM TMVSMSG " +
                   " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            retorno &= (GlobalVars.Conexao.Execute(lsql) >= 0);

            if (retorno)
            {
                GlobalVars.Conexao.Commit();
            }
            else
            {
                GlobalVars.Conexao.Rollback();
            }

            if (retorno)
            {
                retorno = RemoveEnvelopes();
            }
            return retorno;
        }

        /// <summary>
        /// Deletes every .lme file in PathMidia_Mensagem whose name starts with the code padded to
        /// nine digits; code 42 matches 0000000420000015.lme. It stops and returns false at the
        /// first file it cannot delete. With no matching files it returns true.
        /// </summary>
        private bool RemoveEnvelopes()
        {
            string[] files = Ldx_Diretorio.GetFiles(GlobalVars.PathMidia_Mensagem, "*.lme");
            if (files.Length > 0)
            {
                foreach (string filename in files)
                {
                    if( ralraro.LME.lme_islme(filename))
                    {
                        String fname = Path.GetFileName(filename);
                        if (fname.Substring(0, 9) == _codigo.PadLeft(9, '0'))
                        {
                            if( !Ldx_File.Deleta(filename) )
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the first envelope file of this message for any recipient, using the same
        /// nine-character prefix. filename is changed only when a match is found.
        /// </summary>
        private bool LocalizaEnvelope(ref string filename)
        {
            bool retorno = false;
            string[] files = Ldx_Diretorio.GetFiles(GlobalVars.PathMidia_Mensagem, "*.lme");
            if (files.Length > 0)
            {
                string comcodigo = _codigo.PadLeft(9, '0');
                foreach (string fname in files)
                {
                    if (ralraro.LME.lme_islme(fname))
                    {
                        String _fname = Path.GetFileName(fname);
                        if (_fname.Substring(0, 9) == comcodigo)
                        {
                            filename = fname;
                            retorno = true;
                            break;
                        }
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Narrows the search to one recipient. Characters 9 to 15 of the name must equal the user
        /// code padded to seven digits, which matches the names built in CreateNewEnvelope.
        /// </summary>
        private bool LocalizaEnvelope(ref string filename, Usuario _user)
        {
            bool retorno = false;
            string[] files = Ldx_Diretorio.GetFiles(GlobalVars.PathMidia_Mensagem, "*.lme");
            if (files.Length > 0)
            {
                string fname_ = _codigo.PadLeft(9, '0');
                foreach (string fname in files)
                {
                    if (ralraro.LME.lme_islme(fname))
                    {
                        String _fname = Path.GetFileName(fname);
                        String _cod = _fname.Substring(9, 7);

                        if ((_fname.Substring(0, 9) == fname_) && (_cod == _user.Codigo.PadLeft(7, '0')))
                        {
                            filename = fname;
                            retorno = true;
                            break;
                        }
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Replaces the message's envelopes with one new file per recipient user. Each name is the
        /// message code padded to nine digits, plus the user code padded to seven, plus .lme.
        /// Attachments are read from PathMidia_Temp by file code, so they must already be there,
        /// and the folder is emptied once all envelopes are written. A failed save makes the result
        /// false, but the remaining recipients are still processed.
        /// </summary>
        private bool CreateNewEnvelope()
        {
            bool retorno = true;
            if (RemoveEnvelopes())
            {
                foreach (MensagemUsuario musr in _mensagemUsuarios)
                {
                    String enveloper_name = GlobalVars.PathMidia_Mensagem + _codigo.PadLeft(9, '0') + musr.Usuario.Codigo.PadLeft(7, '0') + ".lme";
                    Envelope envelope = new Envelope(enveloper_name, false);
                    envelope.TYPE = TPENVELOP.MENSAGEM;
                    envelope.Assunto = _assunto;
                    envelope.Criacao = DateTime.Now;
                    envelope.Vencimento = _datavigencia;
                    envelope.From = GlobalVars.Usuario.Login.ToLower();
                    // With a central mailbox and a configured middleware user, every envelope is
                    // addressed to that user. The actual recipient still travels in the TO slot.
                    if (GlobalVars.ParamGlobal.CaixaPostalCentral && !GlobalVars.ParamGlobal.UsuarioMiddleware.IsEmpty)
                    {
                        envelope.To = GlobalVars.ParamGlobal.UsuarioMiddleware.Login;
                    }
                    else
                    {
                        envelope.To = musr.Usuario.Login.ToLower();
                    }

                    // These slots carry what EnvelopeToDataBase reads back: the TO and FROM user
                    // codes, one CLIT per client, and one MODL per module as its integer value.
                    envelope.Slots.Add(new EnvelopeSlot("TO", musr.Usuario.Codigo));
                    envelope.Slots.Add(new EnvelopeSlot("FROM", _usuario.Codigo));

                    foreach (MensagemCliente mcli in _mensagemcliente)
                    {
                        envelope.Slots.Add(new EnvelopeSlot("CLIT", mcli.Cliente.Codigo));
                    }

                    foreach (MensagemModulo mmod in _mensagemmodulo)
                    {
                        envelope.Slots.Add(new EnvelopeSlot("MODL", ((int)mmod.Modulo.TPModulo).ToString()));
                    }

                    // The body is written to the same temporary file for each recipient, replacing
                    // the previous one, and is added before the attachments.
                    String arqcorpo = GlobalVars.PathMidia_Temp + "$2$corpo.txt";
                    IntPtr handle = ralraro.TextFile.rewrite(arqcorpo, 2048);
                    ralraro.TextFile.writeln(handle, _descricao);
                    ralraro.TextFile.close(handle);

                    envelope.Objs.Add(new EnvelopeObj(arqcorpo, "txt/plain"));

                    foreach (MensagemFile mfil in _mensagemfiles)
                    {
                        envelope.Objs.Add(new EnvelopeObj(GlobalVars.PathMidia_Temp + mfil.File.Codigo, mfil.File.FileTipo.Descricao));
                    }

                    retorno &= envelope.SaveToFile();
                }
                Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Temp);
            }
            return retorno;
        }

        /// <summary>
        /// Stores an incoming envelope as a new message with a new code from the generator. Header
        /// fields come from the envelope, the body from its body file, and attachments and links
        /// from its objects and slots. Incluir(false) writes the message without creating
        /// envelopes. The envelope is then copied into PathMidia_Mensagem under the new code and
        /// the original is deleted. Returns false if the insert or the copy fails; the rows stay
        /// saved when only the copy fails.
        /// </summary>
        public static bool EnvelopeToDataBase(Envelope _envelope)
        {
            Mensagem _msg = new Mensagem();

            _msg.Codigo = new Generator(GEN_MENSAGEM).NextVal().ToString();
            _msg.Assunto = _envelope.Assunto;
            _msg.Data = _envelope.Criacao;
            _msg.DataVigencia = _envelope.Vencimento;
            // The body is optional: if it cannot be extracted or is missing, Descricao stays
            // empty. Lines are joined with a line break between them.
            if (_envelope.ExtractObjeto(GlobalVars.PathMidia_Temp, "$2$corpo.txt"))
            {
                if (Ldx_File.Existe(GlobalVars.PathMidia_Temp + "$2$corpo.txt"))
                {
                    IntPtr handle = ralraro.TextFile.reset(GlobalVars.PathMidia_Temp + "$2$corpo.txt", 2048);
                    bool primeiralinha = true;
                    while (!ralraro.TextFile.eof(handle))
                    {
                        if (!primeiralinha)
                        {
                            _msg.Descricao += "\r\n";
                        }
                        primeiralinha = false;
                        _msg.Descricao += ralraro.TextFile.readln(handle);
                    }
                    ralraro.TextFile.close(handle);
                    Ldx_File.Deleta(GlobalVars.PathMidia_Temp + "$2$corpo.txt");
                }
            }
            foreach (EnvelopeObj obj in _envelope.Objs)
            {
                // Attachments are recorded by file name only, and these objects are not extracted
                // here.
                if (obj.FileName != "$2$corpo.txt")
                {
                    _msg.MensagemFiles.Add(new MensagemFile(_msg, new File(obj.FileName)));
                }
            }
            String _key;
            String _value;
            foreach (EnvelopeSlot _slot in _envelope.Slots)
            {
                // Keys and values are trimmed and upper-cased, so the codes are stored in upper
                // case. A later FROM slot overrides an earlier one. A MODL value that is not an
                // integer makes Convert.ToInt32 throw.
                _key = _slot.Chave.Trim().ToUpper();
                _value = _slot.Value.Trim().ToUpper();

                if (_key == "TO")
                {
                    _msg.MensagemUsuarios.Add(new MensagemUsuario(_msg, new Usuario(_value)));
                }
                if (_key == "FROM")
                {
                    _msg.Usuario = new Usuario(_value);
                }
                else if (_key == "MODL")
                {
                    _msg.MensagemModulos.Add(new MensagemModulo(_msg, new Modulo((Modulo.TPModulos)Convert.ToInt32(_value))));
                }
                else if (_key == "CLIT")
                {
                    _msg.MensagemClientes.Add(new MensagemCliente(_msg, new Cliente(_value)));
                }
            }
            if (_msg.Incluir(false))
            {
                // The local copy is named from the new code and the current user's code, following
                // the pattern CreateNewEnvelope uses. This lets LocalizaEnvelope and
                // GetMensagemFiles find it later.
                String novoname = GlobalVars.PathMidia_Mensagem + _msg.Codigo.PadLeft(9, '0') + GlobalVars.Usuario.Codigo.PadLeft(7, '0') + ".lme";
                bool retorno = Ldx_File.Copia(_envelope.FileName, novoname, true);

                if (retorno)
                {
                    return Ldx_File.Deleta(_envelope.FileName);
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the message as sent. Returns true only if at least one row was updated, so an
        /// unknown code gives false.
        /// </summary>
        public bool SetEnviada()
        {
            String lsql = " UPDATE TMVSMSG SET IDENV = '1' " +
                          " WHERE CDMSG = '" + TrataAspas(_codigo) + "'";
            return (GlobalVars.Conexao.Execute(lsql) > 0);
        }

        /// <summary>
        /// Queries for messages authored by the current user that still have IDENV '0', and returns
        /// the boolean result of Select unchanged.
        /// </summary>
        public static bool ExisteDescarga()
        {
            String lsql = " SELECT CDMSG " +
                          " FROM TMVSMSG " +
                          " WHERE CDUSU = '" + TrataAspas(GlobalVars.Usuario.Codigo) + "' AND " +
                          "       IDENV = '0'";
            return GlobalVars.Conexao.Select(lsql);
        }

        /// <summary>
        /// Lists envelope paths for the current user's unsent messages, matched by the
        /// nine-character prefix. A message with several recipients yields several paths. When the
        /// folder has no .lme files, the database is not queried.
        /// </summary>
        public static List<string> EnvelopesHaEnviar()
        {
            List<string> retorno = new List<string>();
            string[] arqs = Ldx_Diretorio.GetFiles(GlobalVars.PathMidia_Mensagem, "*.lme");
            if (arqs.Length > 0)
            {
                String lsql = " SELECT CDMSG " +
                              " FROM TMVSMSG " +
                              " WHERE CDUSU = '" + TrataAspas(GlobalVars.Usuario.Codigo) + "' AND " +
                              "       IDENV = '0'";

                Ldx_DbDataReader dreader = GlobalVars.Conexao.SelectReader(lsql);
                if (!dreader.IsEmpty)
                {
                    do
                    {
                        String con = dreader.FieldByName("CDMSG").AsString;
                        foreach (string fil in arqs)
                        {
                            if (ralraro.LME.lme_islme(fil))
                            {
                                String fn = Path.GetFileName(fil);
                                if (fn.Substring(0, 9) == con.PadLeft(9, '0'))
                                {
                                    retorno.Add(fil);
                                }
                            }
                        }
                    } while (dreader.Next());
                }
                dreader.Close();
                dreader.Dispose();
            }
            return retorno;
        }

        /// <summary>
        /// Sends every pending envelope, then deletes from the database each message whose
        /// envelopes all went out. sedmsg and naoenviadas hold nine-character prefixes. A message
        /// with any failed envelope is skipped and stays in the tables, although its sent envelopes
        /// are already deleted.
        /// </summary>
        public virtual bool SendEnvelopesPOBOX()
        {
            bool retorno = true;
            List<string> sedmsg = new List<string>();
            List<string> naoenviadas = new List<string>();
            List<string> envelopes = EnvelopesHaEnviar();
            if (envelopes.Count > 0)
            {
                foreach (string fp in envelopes)
                {
                    // One failed send makes the result false. Envelopes that were sent are deleted
                    // one by one.
                    if (ralraro.MMC.sendfile(fp, 4, "87654321.zfx"))
                    {
                        Ldx_File.Deleta(fp);
                        String fname = Path.GetFileName(fp);
                        if (!sedmsg.Contains(fname.Substring(0, 9)))
                        {
                            sedmsg.Add(fname.Substring(0, 9));
                        }
                    }
                    else
                    {
                        retorno = false;
                        naoenviadas.Add(Path.GetFileName(fp).Substring(0, 9));
                    }
                }
                foreach (string scod in sedmsg)
                {
                    if (naoenviadas.Contains(scod))
                    {
                        continue;
                    }
                    // The prefix is turned back into the stored code by dropping leading zeros, so
                    // 000000042 becomes 42. Loading also searches for envelopes, and none remain
                    // for a fully sent message. The result of Excluir does not change the return
                    // value.
                    Mensagem smsg = new Mensagem(Convert.ToInt32(scod).ToString());
                    smsg.Excluir();
                }
            }
            return retorno;
        }

        /// <summary>
        /// Calls Extract on each attachment's File and returns true whatever Extract does.
        /// </summary>
        public bool ExtractFiles()
        {
            foreach (MensagemFile mf in _mensagemfiles)
            {
                mf.File.Extract();
            }
            return true;
        }

        /// <summary>
        /// Deletes every message whose DTVIGE is earlier than the database's current date value.
        /// Each one is loaded first so that Excluir also removes its envelope files. Individual
        /// delete results are not checked, and the result is always true.
        /// </summary>
        public static bool RemoveMensagensExpiradas()
        {
            String lsql = " SELECT " +
                          "     CDMSG " +
                          " FROM TMVSMSG " +
                          " WHERE DTVIGE < " + GlobalVars.Conexao.DateNowDataBase();
            Ldx_DbDataTable dtable = GlobalVars.Conexao.SelectTable(lsql);
            if (!dtable.IsEmpty)
            {
                do
                {
                    Mensagem mensagem = new Mensagem(dtable.FieldByName("CDMSG").AsString);
                    mensagem.Excluir();
                } while (dtable.Next());
            }
            dtable.Dispose();
            return true;
        }

        /// <summary>
        /// Creates or upgrades TMVSMSG through Ldx_EngineTable. The dates are INTEGER columns
        /// because they hold the values written through DateTimeToDateTimeUnix. Returns false only
        /// when OpenUpgradeTable fails.
        /// </summary>
        public static bool CreateTable()
        {
            Ldx_EngineTable ob_table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSMSG");
            ob_table.AddField(new Ldx_Field("CDMSG", Ldx_Enum.DataTypes.CHAR, 25, 0, false, "", true, false));
            ob_table.AddField(new Ldx_Field("CDUSU", Ldx_Enum.DataTypes.CHAR, 25, 0, false, "", false, false));
            ob_table.AddField(new Ldx_Field("DSASST", Ldx_Enum.DataTypes.CHAR, 300, 0, false, "", false, false));
            ob_table.AddField(new Ldx_Field("DSMSG", Ldx_Enum.DataTypes.CHAR, 2048, 0, false, "", false, false));
            ob_table.AddField(new Ldx_Field("DTMSG", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "0", false, false));
            ob_table.AddField(new Ldx_Field("DTVIGE", Ldx_Enum.DataTypes.INTEGER, 10, 0, false, "0", false, false));
            ob_table.AddField(new Ldx_Field("IDENV", Ldx_Enum.DataTypes.CHAR, 1, 0, false, "0", false, false));
            if (!ob_table.OpenUpgradeTable())
            {
                ob_table.Dispose();
                return false;
            }
            ob_table.Dispose();

            //-- indices
            String lsql = "CREATE INDEX TMVSMSG_X1 ON TMVSMSG (CDMSG,DTVIGE)";
            // The index is created only if it does not exist yet, and the result of its Execute is
            // not checked.
            if (!GlobalVars.Conexao.ExistIndex("TMVSMSG_X1"))
            {
                GlobalVars.Conexao.Execute(lsql);
            }
            return true;
        }

        /// <summary>
        /// Returns clients whose IDIAE is neither E nor I, ordered by DSRAZ, as a table named
        /// TMVOCLI.
        /// </summary>
        internal Ldx_DbDataTable SelecionaClientes()
        {
            String lsql = " SELECT " +
                          "  TMVOCLI.CDCL, " +
                          "  TMVOCLI.DSRAZ " +
                          " FROM TMVOCLI " +
                          " WHERE (TMVOCLI.IDIAE <> 'E' AND " +
                          "        TMVOCLI.IDIAE <> 'I') " +
                          " ORDER BY TMVOCLI.DSRAZ ";
            return GlobalVars.Conexao.SelectTable(lsql, "TMVOCLI");
        }

    }
}
