/*
 * Drives a registration form defined by metadata over one database table. LoadEstruturaCadastro
 * creates one tab per TMVSABASCAD row, MontaEstruturaVisualCadastro builds their pages, and
 * SetaValoresControlesCadastro selects every field into _datasetbase and copies the values into
 * the controls. Validation walks the tabs and fields in order and stops at the first failure,
 * selecting that tab and focusing the control. ExecuteGravar, ExecuteExcluir and the transfer
 * methods build INSERT, UPDATE or DELETE text around the owner's before/after hooks. This order
 * matters, because _keys, _vazio and _datasetbase are only set by SetaValoresControlesCadastro.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Landix;

namespace afv
{
    internal class Ldx_CadastroBase : IDisposable {
        private Ldx_Cadastro _cadastro = null;

        /// <summary>
        /// Tabs in NUOREX order. Every loop in this class visits them tab by tab, and field by
        /// field within each tab.
        /// </summary>
        private Ldx_CadastroAbasCollection _items = new Ldx_CadastroAbasCollection();

        /// <summary>
        /// Result of the select in SetaValoresControlesCadastro, null before it runs. It is handed
        /// to every insert, update and delete hook.
        /// </summary>
        protected Ldx_DbDataTable _datasetbase = null;

        /// <summary>
        /// Filled by SetaValoresControlesCadastro with the fields marked Key. GetSQLKeyChaves and
        /// InsertRegistroDefault only use entries whose name also appears in the owner's KeyFields.
        /// </summary>
        internal System.Collections.ArrayList _keys = new System.Collections.ArrayList();
        
        /// <summary>
        /// True when no row matched the key. ExecuteGravar then inserts instead of updating, and
        /// ExecuteExcluir deletes nothing.
        /// </summary>
        protected bool _vazio = false;

        internal Ldx_Cadastro Cadastro { get { return _cadastro; } }
        internal Font Font { get { return _cadastro.Font; } }

        internal string Codigo { get { return _cadastro.Codigo; } }

        internal Ldx_CadastroAbasCollection Items { get { return _items; } }

        internal TabControl TabControl { get { return _cadastro.TabControl; } }

        internal int MaxWidth { get { return _cadastro.MaxWidth; } }

        internal Ldx_CadastroBase() {
        }
        
        /// <summary>
        /// Codigo, Font, TabControl and MaxWidth all read through this object, so it must be
        /// present before any tab is loaded or built.
        /// </summary>
        internal Ldx_CadastroBase(Ldx_Cadastro cadastro) {
            _cadastro = cadastro;
        }

        /// <summary>
        /// Each tab constructor runs its own queries: one for the description and, when found, one
        /// for its fields. So n tabs cost up to 2n queries after this one. The result is true even
        /// when no tab exists.
        /// </summary>
        internal bool LoadEstruturaCadastro() {
            string sql = " SELECT CDABA"
                       + "  FROM TMVSABASCAD"
                       + "  WHERE CDCAD = '" + this.Codigo + "'"
                       + "  ORDER BY NUOREX";
            Ldx_DbDataTable _dttemp = Ldx_Cadastro.Conexao.SelectTable(sql);
            if (!_dttemp.IsEmpty) {
                do {
                    _items.Add(new Ldx_CadastroAbas(this, _dttemp.FieldByName("CDABA").AsString));
                } while (_dttemp.Next());
            }
            _dttemp.Dispose();
            return true;
        }

        /// <summary>
        /// Builds the pages in tab order; this must run before the values are set, because those
        /// steps write to each field's Control.
        /// </summary>
        internal virtual bool MontaEstruturaVisualCadastro() {
            foreach (Ldx_CadastroAbas _aba in _items) {
                _aba.MontaEstruturaVisualAba();
            }
            return true;
        }

        internal virtual bool SetaValoresControlesCadastro() {
            string sql = "";
            foreach (Ldx_CadastroAbas _aba in _items) {
                foreach (Ldx_CadastroField _campo in _aba.Items) {
                    // Each field adds one select item with a leading comma. NULLs become 0, 0.0 or
                    // a single space, so every control receives a value; dates are converted by
                    // DateTimeUnixToDateTime instead. Example: CODIGO (I) and NOME (text) give
                    // ",COALESCE(CODIGO, 0) AS CODIGO,COALESCE(NOME, ' ') AS NOME".
                    if (_campo.Resposta.IDType == "D") {
                        sql += "," + Ldx_Cadastro.Conexao.DateTimeUnixToDateTime(_campo.Field) + " AS " + _campo.Field;
                    } else if (_campo.Resposta.IDType == "I") {
                        sql += ",COALESCE(" + _campo.Field + ", 0) AS " + _campo.Field;
                    } else if (_campo.Resposta.IDType == "F") {
                        sql += ",COALESCE(" + _campo.Field + ", 0.0) AS " + _campo.Field;
                    } else {
                        sql += ",COALESCE(" + _campo.Field + ", ' ') AS " + _campo.Field;
                    }

                    if (_campo.Key == true) {
                        this._keys.Add(_campo);
                    }
                }
            }

            // Substring(1) drops the leading comma. This needs at least one field, otherwise
            // Substring throws ArgumentOutOfRangeException.
            sql = " SELECT " + sql.Substring(1);
            sql += " FROM " + this._cadastro.Tabela;
            // Only Key fields whose names are also in the owner's KeyFields produce conditions
            // here.
            sql += " WHERE " + GetSQLKeyChaves(this._keys);

            // AfterFillDataSet is handed to SelectTable as a callback. It declares one typed
            // column per field.
            _datasetbase = Ldx_Cadastro.Conexao.SelectTable(sql, this._cadastro.Tabela, AfterFillDataSet);

            // With no match, a row holding only the key values is appended to the local table, so
            // the controls are filled the same way as for a stored record. Nothing is written to
            // the database here.
            if (this._datasetbase.IsEmpty) {
                this._vazio = true;
                InsertRegistroDefault();
            }
            // Rewinds to the first row, which may be the row just appended.
            this._datasetbase.First();
            
            // Every row writes into the same controls, so when several rows match, the last row's
            // values remain. Dates are read AsDateTime and all other types AsString, and
            // BeforeValue keeps the loaded value alongside Value.
            if (!this._datasetbase.IsEmpty) {
                do {
                    foreach (Ldx_CadastroAbas _aba in _items) {
                        foreach (Ldx_CadastroField _campo in _aba.Items) {
                            if (_campo.Resposta.IDType == "D") {
                                _campo.Control.Value = _datasetbase.FieldByName(_campo.Field).AsDateTime;
                                _campo.Control.BeforeValue = _datasetbase.FieldByName(_campo.Field).AsDateTime;
                            } else {
                                _campo.Control.Value = _datasetbase.FieldByName(_campo.Field).AsString;
                                _campo.Control.BeforeValue = _datasetbase.FieldByName(_campo.Field).AsString;
                            }
                        }
                    }
                } while (this._datasetbase.Next());
            }
            return true;
        }

        /// <summary>
        /// For each owner key that matches a collected key field, the column receives the key's
        /// Value. Other columns keep whatever Append gives them. The result is that of First after
        /// Post.
        /// </summary>
        private bool InsertRegistroDefault() {
            this._datasetbase.Append();
            foreach (Ldx_CadastroKeys _key in _cadastro.KeyFields) {
                foreach (Ldx_CadastroField _field in this._keys) {
                    if (_field.Field == _key.Field) {
                        this._datasetbase.FieldByName(_field.Field).AsObject = _key.Value;
                    }
                }
            }
            this._datasetbase.Post();
            return this._datasetbase.First();
        }

        /// <summary>
        /// Joins the conditions in the order of the owner's KeyFields. Example: CODIGO (I, value
        /// 12) and LOJA (value "01") build " AND CODIGO = 12  AND LOJA = '01'", and Substring(5)
        /// strips the first " AND ". Text values pass through DelSql before quoting. The result is
        /// "" when no key matches.
        /// </summary>
        protected string GetSQLKeyChaves(System.Collections.ArrayList _keys) {
            string retorno = "";
            foreach (Ldx_CadastroKeys _key in _cadastro.KeyFields) {
                foreach (Ldx_CadastroField _field in this._keys) {
                    if (_field.Field == _key.Field) {
                        retorno += " AND ";
                        if (_field.Resposta.IDType == "I") {
                            retorno += _field.Field + " = " + ValorInteiroSql(_key.Value) + " ";
                        } else {
                            retorno += _field.Field + " = '" + (new Ldx_Object(_key.Value.ToString())).DelSql().AsString + "'";
                        }
                    }
                }
            }
            if (retorno != "") {
                return retorno.Substring(5);
            }
            return retorno;
        }

        /// <summary>
        /// Convert.ToInt64 with the invariant culture: "42" gives "42", and the double 7.6 is
        /// rounded to "8". A non-numeric string throws FormatException.
        /// </summary>
        private static string ValorInteiroSql(object _valor) {
            return Convert.ToInt64(_valor, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        protected void AfterFillDataSet(Ldx_DbDataTable _DT) {
            foreach (Ldx_CadastroAbas _aba in _items) {
                foreach (Ldx_CadastroField _campo in _aba.Items) {
                    if (_campo.Resposta.IDType == "F") {
                        _DT.AddCollumn(_campo.Field, Ldx_Enum.DataTypes.ftFloat, 0.0);
                    } else if (_campo.Resposta.IDType == "D") {
                        _DT.AddCollumn(_campo.Field, Ldx_Enum.DataTypes.ftDateTime, DateTime.Now);
                    } else if (_campo.Resposta.IDType == "I") {
                        _DT.AddCollumn(_campo.Field, Ldx_Enum.DataTypes.ftInteger, 0);
                    } else {
                        _DT.AddCollumn(_campo.Field, Ldx_Enum.DataTypes.ftString, "");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first field with that name in tab order, so a duplicate name in a later tab
        /// is never found. Returns null when no field has the name.
        /// </summary>
        internal Ldx_CadastroField FindField(string _field) {
            foreach (Ldx_CadastroAbas _aba in _items) {
                foreach (Ldx_CadastroField _campo in _aba.Items) {
                    if (_campo.Field == _field) {
                        return _campo;
                    }
                }
            }
            return null;
        }

        //==================================================
        // Validacoes
        //==================================================

        internal virtual bool ValidaCamposDinamicos() {
            // For each field in tab order: a required empty field fails first; a Validacao value
            // other than "1", "2" or "3" goes to OnVerify alone; "1" checks CPF/CNPJ; "2" checks
            // the value against a companion field; "3" checks an 8-character CEP. Every failure
            // shows or leaves a message, selects the tab, focuses the control and returns false,
            // so later fields are not checked.
            foreach (Ldx_CadastroAbas _aba in _items) {
                foreach (Ldx_CadastroField _campo in _aba.Items) {
                    if (_campo.Obrigatorio == true && _campo.Control.VerificaControlVazio()) {
                        Ldx_MBox.CampoEmBranco(_campo.Label);
                        int _selected = TabControl.TabPages.IndexOf(_aba.TabPage);
                        if (_selected >= 0) TabControl.SelectedIndex = _selected;
                        _campo.Control.Focus();
                        return false;
                    }

                    // OnVerify returning a positive number fails the field; zero or a negative
                    // number lets the loop go on.
                    if ((_campo.Validacao != "1") && (_campo.Validacao != "2") && (_campo.Validacao != "3")) {
                        //Validacao na Camada de Negocio
                        List<Ldx_CadastroField> _fields = new List<Ldx_CadastroField>();
                        _fields.Add(_campo);
                        int _valida = _cadastro.OnVerify(_fields);
                        if (_valida > 0) {
                            int _selected = TabControl.TabPages.IndexOf(_aba.TabPage);
                            if (_selected >= 0) TabControl.SelectedIndex = _selected;
                            _campo.Control.Focus();
                            return false;
                        }
                    }

                    //Validacao Documento CPF/CNPJ 
                    if (_campo.Validacao == "1") {
                        // Empty values pass, and "INSENTO" is accepted in any letter case because
                        // of ToUpper.
                        if (_campo.Control.VerificaControlVazio()) continue;
                        string _valor = _campo.Control.Value.ToString();
                        bool _valido = false;
                        
                        if (_valor.ToUpper() == "INSENTO") continue;
                        // After '-', '.' and '/' are removed, 11 characters are checked with
                        // Ldx_CPF and 14 with Ldx_CNPJ. For example, "123.456.789-09" becomes 11
                        // digits. Any other length shows a message and fails.
                        _valor = new Ldx_Object(_valor).RemoveChars('-','.', '/').AsString;
                        if (_valor.Trim().Length == 11) {
                            _valido = Ldx_CPF.Valida(_valor);
                            if (!_valido) {
                                Ldx_MBox.Alerta("CPF não é Válido!");
                            }
                        } else if (_valor.Trim().Length == 14) {
                            _valido = Ldx_CNPJ.Valida(_valor);
                            if (!_valido) {
                                Ldx_MBox.Alerta("CNPJ não é Válido!");
                            }
                        } else {
                            Ldx_MBox.Alerta("Valor informado não é CPF ou CNPJ!");
                        }

                        // Each failing branch above has already shown its own message, so only
                        // focusing remains.
                        if (_valido) continue;
                      
                        int _selected = TabControl.TabPages.IndexOf(_aba.TabPage);
                        if (_selected >= 0) TabControl.SelectedIndex = _selected;
                        _campo.Control.Focus();
                        return false;
                    }

                    //Validacao Incricao Estadual
                    if (_campo.Validacao == "2") {
                        if (_campo.Control.VerificaControlVazio()) continue;

                        // FieldValidacao names the companion field whose value becomes the second
                        // argument of Ldx_IE.Valida. If it is missing, validation fails with an
                        // error and no control is focused.
                        Ldx_CadastroField _campo2 = FindField(_campo.FieldValidacao);
                        if (_campo2 == null) {
                            Ldx_MBox.Erro("Erro de Cadastro não é possivel realiza a validação de IE!");
                            return false;
                        }
                        if (_campo2.Control.VerificaControlVazio()) {
                            Ldx_MBox.CampoEmBranco(_campo2.Label);
                            int _selected = TabControl.TabPages.IndexOf(_campo2.Aba.TabPage);
                            if (_selected >= 0) TabControl.SelectedIndex = _selected;
                            _campo2.Control.Focus();
                            return false;
                        }
                        
                        //Validacao Negocio
                        List<Ldx_CadastroField> _fields = new List<Ldx_CadastroField>();
                        _fields.Add(_campo);
                        _fields.Add(_campo2);
                        // OnVerify receives both fields. A positive result fails, a negative
                        // result accepts the field without the built-in check, and zero goes on to
                        // Ldx_IE.Valida.
                        int _valida = _cadastro.OnVerify(_fields);
                        if (_valida > 0) {
                            int _selected = TabControl.TabPages.IndexOf(_aba.TabPage);
                            if (_selected >= 0) TabControl.SelectedIndex = _selected;
                            _campo.Control.Focus();
                            return false;
                        }
                        if (_valida < 0) {
                            continue;
                        }


                        // Both values are trimmed before Ldx_IE.Valida.
                        string _ie =  _campo.Control.Value.ToString().Trim();
                        string _uf = _campo2.Control.Value.ToString().Trim();
                        if (Ldx_IE.Valida(_ie, _uf) == false) {
                            Ldx_MBox.Alerta("Incrição estadual inválida para o estado de '" + _uf + "'!");
                            int _selected = TabControl.TabPages.IndexOf(_aba.TabPage);
                            if (_selected >= 0) TabControl.SelectedIndex = _selected;
                            _campo.Control.Focus();
                            return false;
                        }
                    }

                    if (_campo.Validacao == "3") {
                        if (!_campo.Control.VerificaControlVazio()) {
                            string _valor = _campo.Control.Value.ToString();
                            // Only the length is tested after '-' and '.' are removed:
                            // "38.400-300" becomes 8 characters and passes. Empty values are
                            // accepted.
                            _valor = new Ldx_Object(_valor).RemoveChars('-', '.').AsString;
                            if (_valor.Trim().Length != 8) {
                                Ldx_MBox.Alerta("Valor informado não é um CEP válido! EX: 38.400-300 ou 38400300!");
                                int _selected = TabControl.TabPages.IndexOf(_aba.TabPage);
                                if (_selected >= 0) TabControl.SelectedIndex = _selected;
                                _campo.Control.Focus();
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true on the first control that reports a change; returns false when no field has
        /// changed or there are no fields.
        /// </summary>
        internal virtual bool ValidaCamposModificados() {
            foreach (Ldx_CadastroAbas _aba in _items) {
                foreach (Ldx_CadastroField _campo in _aba.Items) {
                    if (_campo.Control.VerificaControlModificado()) {
                        return true;
                    }
                }
            }
            return false;
        }

        internal virtual bool TransferTable() {
            // Only transfers whose Origem equals this table, ignoring case, qualify, and only when
            // something changed or the action is EXCLUIR. The first one that qualifies runs, and
            // its result is returned at once, so later transfers are skipped. If none qualifies,
            // the result is true.
            foreach (Ldx_CadastroTransfer _transfer in this.Cadastro.TableTransfer) {
                if (this.Cadastro.Tabela.ToUpper() == _transfer.Origem.ToUpper()) {
                    if (this.ValidaCamposModificados() || this.Cadastro.Acao == Modulo.TPAcao.EXCLUIR) {
                        return ExecuteTransferTable(_transfer);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares against the owner's KeyFields, not _keys.
        /// </summary>
        private bool iskey(string _field) {
            foreach (Ldx_CadastroKeys _key in this.Cadastro.KeyFields) {
                if (_field == _key.Field) {
                    return true;
                }
            }
            return false;
        }

        internal virtual bool ExecuteTransferTable(Ldx_CadastroTransfer _transfer) {
            string _sqlcampos = "";
            string _sqlvalues = "";
            string _sqlupdates = "";

            string _sql = "";
            _sql = " SELECT * ";
            _sql += " FROM " + _transfer.Destino;
            _sql += " WHERE " + GetSQLKeyChaves(this._keys);
            // This table's key clause is reused against Destino, so Destino needs the same key
            // column names. Insert mode is chosen when Conexao.Select returns false for that
            // lookup.
            bool _insert = !Ldx_Cadastro.Conexao.Select(_sql);
           
            foreach (Ldx_CadastroAbas _aba in _items) {
                foreach (Ldx_CadastroField _campo in _aba.Items) {
                    if (_insert) {
                        if (_transfer.Modificados) {
                            // With Modificados set, only changed fields plus key fields are
                            // written, so keys are always present in the statement.
                            if (_campo.Control.VerificaControlModificado() || iskey(_campo.Field)) {
                                _sqlcampos = _sqlcampos + "," + _campo.Field;
                                if (_campo.Resposta.IDType == "I") {
                                    _sqlvalues = _sqlvalues + "," + ValorInteiroSql(_campo.Control.Value);
                                } else if (_campo.Resposta.IDType == "F") {
                                    // Float values are rounded to CasasDecimais before
                                    // DecimalToPadrao. Date values are cast straight to DateTime,
                                    // which throws InvalidCastException if Value holds another
                                    // type.
                                    _sqlvalues = _sqlvalues + "," + Ldx_Cadastro.Conexao.DecimalToPadrao((new Ldx_Object(_campo.Control.Value)).Round(_campo.CasasDecimais).AsDecimal);
                                } else if (_campo.Resposta.IDType == "D") {
                                    _sqlvalues = _sqlvalues + "," + Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix((DateTime)_campo.Control.Value);
                                } else {
                                    // Text values pass through DelSql and are then wrapped in
                                    // single quotes.
                                    _sqlvalues = _sqlvalues + ",'" + (new Ldx_Object(_campo.Control.Value.ToString())).DelSql().AsString + "'";
                                }
                            }
                        } else {
                            _sqlcampos = _sqlcampos + "," + _campo.Field;
                            if (_campo.Resposta.IDType == "I") {
                                _sqlvalues = _sqlvalues + "," + ValorInteiroSql(_campo.Control.Value);
                            } else if (_campo.Resposta.IDType == "F") {
                                _sqlvalues = _sqlvalues + "," + Ldx_Cadastro.Conexao.DecimalToPadrao((new Ldx_Object(_campo.Control.Value)).Round(_campo.CasasDecimais).AsDecimal);
                            } else if (_campo.Resposta.IDType == "D") {
                                _sqlvalues = _sqlvalues + "," + Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix((DateTime)_campo.Control.Value);
                            } else {
                                _sqlvalues = _sqlvalues + ",'" + (new Ldx_Object(_campo.Control.Value.ToString())).DelSql().AsString + "'";
                            }
                        }
                    } else {
                        if (_transfer.Modificados) {
                            if (_campo.Control.VerificaControlModificado() || iskey(_campo.Field)) {
                                _sqlupdates = _sqlupdates + "," + _campo.Field + " = ";
                                if (_campo.Resposta.IDType == "I") {
                                    _sqlupdates = _sqlupdates + ValorInteiroSql(_campo.Control.Value);
                                } else if (_campo.Resposta.IDType == "F") {
                                    _sqlupdates = _sqlupdates + Ldx_Cadastro.Conexao.DecimalToPadrao((new Ldx_Object(_campo.Control.Value)).Round(_campo.CasasDecimais).AsDecimal);
                                } else if (_campo.Resposta.IDType == "D") {
                                    _sqlupdates = _sqlupdates + Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix((DateTime)_campo.Control.Value);
                                } else {
                                    _sqlupdates = _sqlupdates + "'" + (new Ldx_Object(_campo.Control.Value.ToString())).DelSql().AsString + "'";
                                }
                            }
                        } else {
                            _sqlupdates = _sqlupdates + "," + _campo.Field + " = ";
                            if (_campo.Resposta.IDType == "I") {
                                _sqlupdates = _sqlupdates + ValorInteiroSql(_campo.Control.Value);
                            } else if (_campo.Resposta.IDType == "F") {
                                _sqlupdates = _sqlupdates + Ldx_Cadastro.Conexao.DecimalToPadrao((new Ldx_Object(_campo.Control.Value)).Round(_campo.CasasDecimais).AsDecimal);
                            } else if (_campo.Resposta.IDType == "D") {
                                _sqlupdates = _sqlupdates + Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix((DateTime)_campo.Control.Value);
                            } else {
                                _sqlupdates = _sqlupdates + "'" + (new Ldx_Object(_campo.Control.Value.ToString())).DelSql().AsString + "'";
                            }
                        }
                    }
                }
            }

            bool _ok = false;
            if (_insert) {
                _sqlupdates = " INSERT INTO " + _transfer.Destino + "(";
                _sqlupdates += _sqlcampos.Substring(1);
                _sqlupdates += ") VALUES(";
                _sqlupdates += _sqlvalues.Substring(1);
                _sqlupdates += ")";

                // The before hook can cancel the statement. An Execute result below zero counts as
                // failure, and the after hook's result becomes the method's result.
                _ok = _cadastro.OnBeforeInsert(_transfer.Destino, this._datasetbase);
                if (_ok) {
                    _ok = Ldx_Cadastro.Conexao.Execute(_sqlupdates) >= 0;
                }
                if (_ok) {
                    _ok = _cadastro.OnAfterInsert(_transfer.Destino, this._datasetbase);
                }
            } else {
                // Substring(1) drops the leading comma of the SET list built above.
                _sqlupdates = " UPDATE " + _transfer.Destino + " SET " + _sqlupdates.Substring(1);
                _sqlupdates += " WHERE " + GetSQLKeyChaves(this._keys);

                _ok = _cadastro.OnBeforeUpdate(_transfer.Destino, this._datasetbase);
                if (_ok) {
                    _ok = Ldx_Cadastro.Conexao.Execute(_sqlupdates) >= 0;
                }
                if (_ok) {
                    _ok = _cadastro.OnAfterUpdate(_transfer.Destino, this._datasetbase);
                }
            }
         
            return _ok;
        }

        //==================================================
        // Action Bean
        //==================================================

        internal virtual bool ExecuteGravar() { 
            // Writes every field, changed or not. With _vazio it inserts; otherwise it updates the
            // row matched by the key clause.
            string _sqlcampos = "";
            string _sqlvalues = "";
            string _sqlupdates = "";

            // Edit before the assignments and Post after them put the control values into
            // _datasetbase before the SQL runs, so the hooks see the new values. They stay there
            // even if the statement later fails.
            this._datasetbase.Edit();
            foreach (Ldx_CadastroAbas _aba in _items) {
                foreach (Ldx_CadastroField _campo in _aba.Items) {
                    if (this._vazio) {
                        _sqlcampos = _sqlcampos + "," + _campo.Field;
                        if (_campo.Resposta.IDType == "I") {
                            _sqlvalues = _sqlvalues + "," + ValorInteiroSql(_campo.Control.Value);
                        } else if (_campo.Resposta.IDType == "F") {
                            _sqlvalues = _sqlvalues + "," + Ldx_Cadastro.Conexao.DecimalToPadrao((new Ldx_Object(_campo.Control.Value)).Round(_campo.CasasDecimais).AsDecimal);
                        } else if (_campo.Resposta.IDType == "D") {
                            _sqlvalues = _sqlvalues + "," + Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix((DateTime)_campo.Control.Value);
                        } else {
                            _sqlvalues = _sqlvalues + ",'" + (new Ldx_Object(_campo.Control.Value.ToString())).DelSql().AsString + "'";
                        }
                    } else {
                        _sqlupdates = _sqlupdates + "," + _campo.Field + " = ";
                        if (_campo.Resposta.IDType == "I") {
                            _sqlupdates = _sqlupdates + ValorInteiroSql(_campo.Control.Value);
                        } else if (_campo.Resposta.IDType == "F") {
                            _sqlupdates = _sqlupdates + Ldx_Cadastro.Conexao.DecimalToPadrao((new Ldx_Object(_campo.Control.Value)).Round(_campo.CasasDecimais).AsDecimal);
                        } else if (_campo.Resposta.IDType == "D") {
                            _sqlupdates = _sqlupdates + Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix((DateTime)_campo.Control.Value);
                        } else {
                            _sqlupdates = _sqlupdates + "'" + (new Ldx_Object(_campo.Control.Value.ToString())).DelSql().AsString + "'";
                        }
                    }
                    this._datasetbase.FieldByName(_campo.Field).AsObject = _campo.Control.Value;
                }
            }
            this._datasetbase.Post();


            bool _ok = false;
            if (this._vazio) {
                // In insert mode only _sqlcampos and _sqlvalues were filled, so _sqlupdates is
                // still empty and adds nothing in front of INSERT.
                _sqlupdates = _sqlupdates + " INSERT INTO " + Cadastro.Tabela + "(";
                _sqlupdates += _sqlcampos.Substring(1);
                _sqlupdates += ") VALUES(";
                _sqlupdates += _sqlvalues.Substring(1);
                _sqlupdates += ")";

                // Same order as the transfers: the before hook may cancel, Execute below zero
                // fails, and the after hook decides the final result.
                _ok = _cadastro.OnBeforeInsert(Cadastro.Tabela, this._datasetbase);
                if (_ok) {
                    _ok = Ldx_Cadastro.Conexao.Execute(_sqlupdates) >= 0;
                }
                if (_ok) {
                    _ok = _cadastro.OnAfterInsert(Cadastro.Tabela, this._datasetbase);
                }
            } else {
                _sqlupdates = " UPDATE " + Cadastro.Tabela + " SET " + _sqlupdates.Substring(1);
                _sqlupdates += " WHERE " + GetSQLKeyChaves(this._keys);

                _ok = _cadastro.OnBeforeUpdate(Cadastro.Tabela, this._datasetbase);
                if (_ok) {
                    _ok = Ldx_Cadastro.Conexao.Execute(_sqlupdates) >= 0;
                }
                if (_ok) {
                    _ok = _cadastro.OnAfterUpdate(Cadastro.Tabela, this._datasetbase);
                }
            }
            return _ok;
        }

        internal virtual bool ExecuteExcluir() {
            bool _ok = true;
            // A record that was never stored (_vazio) has nothing to delete, so the result stays
            // true.
            if (!this._vazio) {
                string _sqlupdates = " DELETE FROM " + Cadastro.Tabela + " WHERE " + GetSQLKeyChaves(this._keys);

                if (_cadastro.OnBeforeDelete(Cadastro.Tabela, this._datasetbase)) {
                    _ok = (Ldx_Cadastro.Conexao.Execute(_sqlupdates) >= 0);
                    if (_ok) {
                        _ok = _cadastro.OnAfterDelete(Cadastro.Tabela, this._datasetbase);
                    }
                }
            }
            return _ok;
        }
        
        #region IDisposable Implementation

        private bool disposed = false;

        private void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    // Each tab removes and disposes its own page, and then the loaded table is
                    // released.
                    foreach (Ldx_CadastroAbas _aba in _items) {
                        _aba.Dispose();
                    }
                    if (_datasetbase != null) _datasetbase.Dispose();
                }
            }
            this.disposed = true;
        }

        /// <summary>
        /// Virtual so that subclasses can extend cleanup. It runs the disposing path once, because
        /// later calls find the disposed flag set.
        /// </summary>
        public virtual void Dispose() {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
