/*
 * Shows a multi-answer field as a checklist grid with one row per answer option, and saves the
 * checked rows as records of Cadastro.Tabela. MontaEstruturaVisualCadastro places the caption and
 * grid and builds the in-memory table through CarregaEstruturaInternaGrid.
 * SetaValoresControlesCadastro loads the existing records and checks their rows.
 * ValidaCamposDinamicos checks the marks before saving. ExecuteGravar then deletes, updates and
 * inserts, in that order. The shared _datasetlist table carries two extra columns: IDCHECK holds
 * the user's mark and IDVAL flags rows already written during the save.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Landix;
using Microsoft.WindowsCE.Forms;
using System.Drawing;
using System.ComponentModel;

namespace afv
{
	/// <summary>
	/// Representa o controle CheckList do sistema
	/// </summary>
	internal class Ldx_CadastroCheckList : Ldx_CadastroBase
	{
		/// <summary>
		/// IDCHECK is 1 when the user ticked the row and 0 otherwise. IDVAL is set to 1 once a row
		/// has been deleted, updated or inserted, so later save steps skip it.
		/// </summary>
		private const string IDCHECK = "LDXIDCHECK";
		private const string IDVAL = "LDXIDVAL";

		/// <summary>
		/// In-memory table with one row per option of _field. It is the data source of _grid.
		/// </summary>
		private Ldx_DbDataTable	_datasetlist;
		private Ldx_DataGrid	_datagrid;
		private DataGrid		_grid;
		/// <summary>
		/// The multi-answer field whose options become the grid rows. It stays null if no field has
		/// MultiResposta set.
		/// </summary>
		private Ldx_CadastroField _field;

		/// <summary>
		/// First tab of Items. The caption and grid go on this tab, and validation switches back to
		/// it.
		/// </summary>
		private Ldx_CadastroAbas _aba;

		private bool disposed;

		/// <summary>
		/// Only the empty grid and table are built here. Columns and rows are added later by
		/// CarregaEstruturaInternaGrid, once a multi-answer field is found.
		/// </summary>
		internal Ldx_CadastroCheckList(Ldx_Cadastro cadastro) : base(cadastro)
		{
			_grid = new DataGrid();
			_grid.BackColor				= SystemColors.Window;
			_grid.BackgroundColor		= SystemColors.Window;
			_grid.Font					= Font;
			_grid.RowHeadersVisible		= false;

			_datasetlist	= new Ldx_DbDataTable(new DataTable(Cadastro.Tabela));
			_datagrid		= new Ldx_DataGrid(_grid,_datasetlist);
			_datagrid.FullRowSelect		= false;
			_datagrid.InvertSelectColor = false;
			_datagrid.PaintGrid			= false;
		}

		#region MontaEstruturaVisualCadastro
		internal override bool MontaEstruturaVisualCadastro()
		{
			// Takes only the first tab and leaves the loop at once.
			foreach (Ldx_CadastroAbas aba in Items)
			{
				_aba = aba;
				break;
			}
			if (_aba != null) 
			{
				_aba.CriaNovaAba();
				// The break leaves only the inner loop. _field therefore ends up as the first
				// MultiResposta field of the last tab that has one.
				foreach (Ldx_CadastroAbas aba in Items)
				{
					foreach(Ldx_CadastroField field in aba.Items)
					{
						if (field.MultiResposta)
						{
							_field = field;
							break;
						}
					}
				}
				if (_field != null)
				{
					Ldx_CadastroControlBase cbc;
				
					cbc = new Ldx_CadastroControlBase(_field);
					// The caption goes at the tab's current left/top. Advancing _top by its height
					// places the grid directly below it.
					cbc.Controles[0].Left	=	_aba._left;
					cbc.Controles[0].Top	=	_aba._top;
					_aba.AddControls(cbc.Controles);
					_aba._top += cbc.Heigth;

					_grid.Left	= _aba._left;
					_grid.Top	= _aba._top;
					_grid.Width = MaxWidth;
					// The grid fills the rest of the tab, less a 10 px margin. For example, a tab
					// height of 300 and a grid top of 40 give a height of 250.
					_grid.Height = _aba.TabPage.Height - _grid.Top - 10;
					_aba.AddControls(new Control[1]{_grid});

					CarregaEstruturaInternaGrid();
					return true;
				}
			}
			// False when Items is empty or no field is multi-answer. In that case no grid is
			// shown.
			return false;
		}
		#endregion

		#region CarregaEstruturaInternaGrid
		/// <summary>
		/// Returns the value of the first Cadastro key whose Field matches, otherwise _default. For
		/// example, with key CLIENTE=7, the CLIENTE column defaults to 7.
		/// </summary>
		private object GetValueKeyChavesField(string field,object _default)
		{
            object value		= _default;
			foreach(Ldx_CadastroKeys key in Cadastro.KeyFields)
			{
				if (field == key.Field)
				{
					value = key.Value;
					break;
				}
			}
			return value;
		}
        /// <summary>
        /// Any IDType other than I, S or F, including D, maps to DateTime.
        /// </summary>
        private Ldx_Enum.DataTypes _Type(Ldx_CadastroField _field)
        {
            if (_field.Resposta.IDType == "I")
            {
                return Ldx_Enum.DataTypes.Int;
            }
            else if (_field.Resposta.IDType == "S")
            {
                return Ldx_Enum.DataTypes.String;
            }
            else if (_field.Resposta.IDType == "F")
            {
                return Ldx_Enum.DataTypes.Double;
            }
            return Ldx_Enum.DataTypes.DateTime;
        }
		/// <summary>
		/// Codigo values other than I/S/F/D mean answers picked from a list, so they get a combo
		/// box fed by the answer's dataset. D gets a date picker, and the rest get an edit box.
		/// Hidden fields get no grid column but keep their data column. The method always returns
		/// true.
		/// </summary>
		private bool AdicionaColunaGrid(Ldx_CadastroField _cadfield)
		{
			if (_cadfield.Resposta.Codigo != "I" && _cadfield.Resposta.Codigo != "S" && _cadfield.Resposta.Codigo != "F" && _cadfield.Resposta.Codigo != "D")
			{
				if(_cadfield.Hide == false)
				{
					// The combo is read-only for the multi-answer column itself, so its option
					// values stay fixed, and for all columns when the multi-answer field is
					// read-only.
					_datagrid.AddCollumnComboBox(_cadfield.Label,
						_cadfield.Field,
						_cadfield.WidthPX,
						_field.Field == _cadfield.Field || _field.ReadOnly,
						_cadfield.Resposta.DataSet.DataSource,
						_cadfield.Resposta.KeyList,
						_cadfield.Resposta.KeyValue,
                        _Type(_cadfield));
				}
			}
			else if (_cadfield.Resposta.Codigo == "D")
			{
				if(_cadfield.Hide == false)
				{
					Ldx_DataGridDateTimePickerColumn dc = new Ldx_DataGridDateTimePickerColumn(_datagrid);
					dc.Alignment			= HorizontalAlignment.Center;
					dc.Format				= _cadfield.Format;
					dc.HeaderText			= _cadfield.Label;
					dc.MappingName			= _cadfield.Field;
					dc.ReadOnly				= _cadfield.ReadOnly;
					dc.Width				= _cadfield.WidthPX;
					// Appended straight to the first table style, so the grid must already have
					// one when this runs.
					_datagrid.DataGrid.TableStyles[0].GridColumnStyles.Add(dc);
				}
			}
			else
			{
				if(_cadfield.Hide == false)
				{
					_datagrid.AddCollumnEditBox(
                        _cadfield.Label,
						_cadfield.Field,
						_cadfield.WidthPX,
						_cadfield.ReadOnly,
                        _Type(_cadfield),
						_cadfield.Format,
						_cadfield.MaxLen,
						_cadfield.CasasDecimais,
						HorizontalAlignment.Left);
				}
			}
			return true;
		}

		private bool CarregaEstruturaInternaGrid()
		{
			// The two control columns default to 0, so every row starts unchecked and unsaved.
			_datasetlist.AddCollumn(IDCHECK,Ldx_Enum.DataTypes.Int,0);
			_datasetlist.AddCollumn(IDVAL,Ldx_Enum.DataTypes.Int,0);
			foreach (Ldx_CadastroAbas aba in Items)
			{
				foreach(Ldx_CadastroField field in aba.Items)
				{
					if (field.Resposta.IDType == "I")
					{
						_datasetlist.AddCollumn(field.Field,Ldx_Enum.DataTypes.Int,GetValueKeyChavesField(field.Field,0));
					}
					else if (field.Resposta.IDType == "S")
					{
						_datasetlist.AddCollumn(field.Field,Ldx_Enum.DataTypes.String,GetValueKeyChavesField(field.Field,""));
					}
					else if (field.Resposta.IDType == "F")
					{
						_datasetlist.AddCollumn(field.Field,Ldx_Enum.DataTypes.Double,GetValueKeyChavesField(field.Field,0.0));
					}
					else if (field.Resposta.IDType == "D")
					{
						// Date columns not tied to a key default to the current date and time.
						_datasetlist.AddCollumn(field.Field,Ldx_Enum.DataTypes.DateTime,GetValueKeyChavesField(field.Field,DateTime.Now));
					}
				}
			}
			// Appends one row per record of the multi-answer field's answer dataset. Only the
			// field's own column is copied, from the answer's KeyValue column.
			Ldx_DbDataTable ds = _field.Resposta.DataSet;
			if (ds.RecordCount > 0)
			{
				ds.First();
				do
				{
					_datasetlist.Append();
					_datasetlist.FieldByName(_field.Field).AsObject	= ds.FieldByName(_field.Resposta.KeyValue).AsObject;
					_datasetlist.Post();
				}
				while (ds.Next());
			}
			// The check column stores 0/1 integers. It is added before the field columns, so it
			// comes first in the table style.
			_datagrid.AddCollumnBool("",IDCHECK,10,false, Ldx_Enum.DataTypes.Int,0,1);
			foreach (Ldx_CadastroAbas aba in Items)
				foreach(Ldx_CadastroField field in aba.Items)
					AdicionaColunaGrid(field);

			// Binds the table to the grid only after all data columns and column styles exist.
			_datagrid.LinkDataSet();
			return true;
		}
		#endregion

		#region Valida campos dinamicos
		/// <summary>
		/// Counts rows whose IDCHECK is positive. It moves _datasetlist's cursor, leaving it on the
		/// last row.
		/// </summary>
		private int NroItensChecked()
		{
			int result = 0;
			if (_datasetlist.RecordCount > 0)
			{
				_datasetlist.First();
				do
				{
					if (_datasetlist.FieldByName(IDCHECK).AsInteger > 0)
					{
						result++;
					}
				}while (_datasetlist.Next());
			}
			return result;
		}		
		/// <summary>
		/// Does nothing and returns true unless the multi-answer field is required. On each failure
		/// it alerts, selects _aba's tab, focuses the grid and returns false at the first problem
		/// found.
		/// </summary>
		internal override bool ValidaCamposDinamicos()
		{
			bool result = true;
			
			if (_field.Obrigatorio)
			{
				int nro = NroItensChecked();
				if (nro <= 0)
				{
					Ldx_MBox.Alerta(_field.Label + " é obrigatório marque uma opção!");
					int nroIndex = this.TabControl.TabPages.IndexOf(_aba.TabPage);
					if (nroIndex >= 0)
					{
						this.TabControl.SelectedIndex = nroIndex;
					}
					this._grid.Focus();
					return false;
				}

				// For example, with NumeroMaxMarcacao 3, four checked rows fail here.
				if (nro > _field.NumeroMaxMarcacao)
				{
					Ldx_MBox.Alerta(_field.Label + " não pode conter mais de " + _field.NumeroMaxMarcacao.ToString() + " marcações!");
					int nroIndex = this.TabControl.TabPages.IndexOf(_aba.TabPage);
					if (nroIndex >= 0)
					{
						this.TabControl.SelectedIndex = nroIndex;
					}
					this._grid.Focus();
					return false;
				}
				this._grid.Focus();

				//Validar itens em grid se obrigatorio
				_datasetlist.First();
				// Only checked rows are checked. Each one must give a value for every required
				// non-multi-answer field.
				do
				{
					if (_datasetlist.FieldByName(IDCHECK).AsInteger > 0)
					{
						foreach (Ldx_CadastroAbas aba in Items)
						{
							foreach(Ldx_CadastroField field in aba.Items)
							{
								if (field.MultiResposta == false && field.Obrigatorio)
								{
									bool ok = true;
									// A list-type answer is valid only if its stored value is
									// found under KeyValue in the answer dataset. String values
									// are quoted in the filter, and other values are not.
									if (field.Resposta.Codigo != "I" && field.Resposta.Codigo != "D" && field.Resposta.Codigo != "F" && field.Resposta.Codigo != "S")
									{
										if (field.Resposta.IDType == "S")
										{ok = field.Resposta.DataSet.Locate(field.Resposta.KeyValue + " = '"+_datasetlist.FieldByName(field.Field).AsString+"'");}
										else
										{ok = field.Resposta.DataSet.Locate(field.Resposta.KeyValue + " = "+_datasetlist.FieldByName(field.Field).AsString);}
									}
									else
									{
										// Plain typed answers are checked only when they are
										// strings, which must be non-blank. Int, float and date
										// values always pass.
										if (field.Resposta.IDType == "S")
										{ok = _datasetlist.FieldByName(field.Field).AsString.Trim().Length > 0;}
									}
									if (ok == false)
									{
										// Looks up the row's option in the multi-answer dataset,
										// to name it in the message by its KeyList column.
										bool okOption = false;
										if (_field.Resposta.IDType == "S")
										{okOption = _field.Resposta.DataSet.Locate(_field.Resposta.KeyValue + " = '"+_datasetlist.FieldByName(_field.Field).AsString+"'");}
										else
										{okOption = _field.Resposta.DataSet.Locate(_field.Resposta.KeyValue + " = "+_datasetlist.FieldByName(_field.Field).AsString);}

										// Shown when the option value is not found in the answer
										// dataset.
										string nrOption = "Desconhecido";

										if (okOption)
										{nrOption = _field.Resposta.DataSet.FieldByName(_field.Resposta.KeyList).AsString;}

										Ldx_MBox.Alerta("Coluna " + field.Label + " da opção " + nrOption + " está em branco!");
										int nroIndex = this.TabControl.TabPages.IndexOf(_aba.TabPage);
										if (nroIndex >= 0)
										{
											this.TabControl.SelectedIndex = nroIndex;
										}
										this._grid.Focus();
										return false;
									}
								}
							}
						}
					}
				}while(_datasetlist.Next());

			}
			return result;
		}
		#endregion
		#region Operacoes Insert,Update,Delete
		/// <summary>
		/// Selects every field of all tabs from Cadastro.Tabela, filtered by the Cadastro keys. It
		/// then marks and fills the grid row matching each loaded record. Key fields are collected
		/// into _keys here, and the save and delete methods use _keys later.
		/// </summary>
		internal override bool SetaValoresControlesCadastro()
		{
			string sql = "";
			foreach(Ldx_CadastroAbas aba in Items)
			{
				foreach(Ldx_CadastroField field in aba.Items)
				{
					// Date columns are read through the connection's conversion and aliased back
					// to the field name, so FieldByName still finds them.
					if (field.Resposta.IDType == "D")
						sql = sql + ","+Ldx_Cadastro.Conexao.DateTimeUnixToDateTime(field.Field) + " AS "+field.Field;
					else
						sql = sql + "," + field.Field;
					if (field.Key)
					{
						_keys.Add(field);
					}
				}
			}
			string s = " SELECT ";
				// Drops the leading comma. For example, ",CODIGO,QTD" becomes "CODIGO,QTD".
				s = s + sql.Substring(1);
				s = s + " FROM ";
				s = s + Cadastro.Tabela;
				s = s + " WHERE " + GetSQLKeyChaves(_keys);

			_datasetbase		= Ldx_Cadastro.Conexao.SelectTable(s,Cadastro.Tabela,new Ldx_DbConnection.AfterFillData(AfterFillDataSet));
			if (_datasetbase.IsEmpty)
			{
				_vazio = true;
			}
			_datasetbase.First();

			if (_datasetbase.IsEmpty == false)
			{
				do 
				{
					s = GetSQLKeyChavesDataTable(_datasetbase,_keys);
					// Matches the record to its option row by the key values. Records with no
					// matching row are left out of the grid.
					if (_datasetlist.Locate(s))
					{
						_datasetlist.Edit();
						_datasetlist.FieldByName(IDCHECK).AsInteger = 1;
						foreach (Ldx_CadastroAbas aba in Items)
						{
							foreach(Ldx_CadastroField field in aba.Items)
							{
								// Copies every field of the stored record over the row's defaults,
								// so the grid shows the saved answers.
								_datasetlist.FieldByName(field.Field).AsObject = _datasetbase.FieldByName(field.Field).AsObject;
							}
						}
						_datasetlist.Post();
					}
				}
				while (_datasetbase.Next());
			}
			return true;
		}
		/// <summary>
		/// Builds a WHERE clause from the current row of _DT for each key field. Int keys are
		/// written raw, and the rest are quoted with ' doubled. For example, A=5 and B=x'y give "A
		/// = 5  AND B = 'x''y'".
		/// </summary>
		protected string GetSQLKeyChavesDataTable(Ldx_DbDataTable _DT,System.Collections.ArrayList _keys)
		{
			string sql = "";
			foreach(Ldx_CadastroField _field in this._keys)
			{
				sql = sql + " AND ";
				if (_field.Resposta.IDType == "I")
				{
					sql = sql + _field.Field + " = " + _DT.FieldByName(_field.Field).AsObject.ToString()+" ";
				}
				else
				{
					sql = sql + _field.Field + " = '" + _DT.FieldByName(_field.Field).AsObject.ToString().Replace("'", "''")+"'";
				}
			}
			if (sql != "")
			{
				// Removes the first " AND ", which is five characters long.
				sql = sql.Substring(5,sql.Length-5);
			}
			return sql;
		}
		/// <summary>
		/// First step of saving. It deletes every stored record whose option row is unchecked, and
		/// also any record with no matching option row. A negative result from Execute stops the
		/// loop and returns false.
		/// </summary>
		private bool ExcluiRegistroNaoMarcados()
		{
			if (_datasetbase.IsEmpty)
			{
				return true;
			}
			_datasetbase.First();
			if (_datasetbase.IsEmpty == false)
			{
				do 
				{
					string sqlwhere = GetSQLKeyChavesDataTable(_datasetbase,_keys);
					if (_datasetlist.Locate(sqlwhere))
					{
						if (_datasetlist.FieldByName(IDCHECK).AsInteger <= 0)
						{
							string s = " DELETE FROM "+Cadastro.Tabela;
							s = s + " WHERE " + sqlwhere;
							Cadastro.OnBeforeDelete(Cadastro.Tabela,_datasetbase);
							if (Ldx_Cadastro.Conexao.Execute(s) >= 0)
							{
								Cadastro.OnAfterDelete(Cadastro.Tabela,_datasetbase);
								_datasetlist.Edit();
								// Flags the row as handled. It is unchecked, so the insert step
								// skips it anyway.
								_datasetlist.FieldByName(IDVAL).AsInteger = 1;
								_datasetlist.Post();
							}
							else
							{
								return false;
							}
						}
					}
					else
					{
						// The stored record has no option row in the grid, so it is deleted as
						// well.
						string s = " DELETE FROM "+Cadastro.Tabela;
						s = s + " WHERE " + sqlwhere;
						Cadastro.OnBeforeDelete(Cadastro.Tabela,_datasetbase);
						if (Ldx_Cadastro.Conexao.Execute(s) >= 0)
						{
							Cadastro.OnAfterDelete(Cadastro.Tabela,_datasetbase);
						}
						else
						{
							return false;
						}
					}
				}
				while (_datasetbase.Next());
			}
			return true;
		}
		/// <summary>
		/// Second step of saving. It updates stored records whose row is checked and not yet
		/// handled. Only records where ValidaSeRegistroAlterado reports a difference are written.
		/// </summary>
		private bool AlteraRegistroMarcados()
		{
			if (_datasetbase.IsEmpty)
			{
				return true;
			}
			_datasetbase.First();
			if (_datasetbase.IsEmpty == false)
			{
				do 
				{
					string sqlwhere = GetSQLKeyChavesDataTable(_datasetbase,_keys);
					if (_datasetlist.Locate(sqlwhere) && _datasetlist.FieldByName(IDCHECK).AsInteger >= 1 && _datasetlist.FieldByName(IDVAL).AsInteger <= 0)
					{
						if (!ValidaSeRegistroAlterado(_datasetbase,_datasetlist))
						{
							string s = " UPDATE " + Cadastro.Tabela + " SET ";
							string sql = "";
							foreach (Ldx_CadastroAbas aba in Items)
							{
								foreach(Ldx_CadastroField field in aba.Items)
								{
									sql = sql + "," + field.Field + " = ";
									if (field.Resposta.IDType == "I")
									{
										sql += _datasetlist.FieldByName(field.Field).AsString;
									}
									else if (field.Resposta.IDType == "F")
									{
										// Floats are rounded to the field's CasasDecimais before
										// being formatted for SQL.
										sql += Ldx_Cadastro.Conexao.DecimalToPadrao(new Ldx_Object(_datasetlist.FieldByName(field.Field).AsDecimal).Round(field.CasasDecimais).AsDecimal);
									}
									else if (field.Resposta.IDType == "D")
									{
										sql += Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix(_datasetlist.FieldByName(field.Field).AsDateTime);
									}
									else
									{
										sql = sql + "'" + _datasetlist.FieldByName(field.Field).AsString.Replace("'", "''") + "'";
									}
								}
							}
							// Drops the leading comma of the SET list.
							s += sql.Substring(1,sql.Length-1);
							s = s + " WHERE " + sqlwhere;
							Cadastro.OnBeforeUpdate(Cadastro.Tabela,_datasetbase);
							if (Ldx_Cadastro.Conexao.Execute(s) >= 0)
							{
								Cadastro.OnAfterUpdate(Cadastro.Tabela,_datasetbase);
								_datasetlist.Edit();
								_datasetlist.FieldByName(IDVAL).AsInteger = 1;
								_datasetlist.Post();
							}
							else
							{
								return false;
							}
						}
					}
				}
				while (_datasetbase.Next());
			}
			return true;
		}
		/// <summary>
		/// Last step of saving. It inserts every checked row still not flagged in IDVAL, with all
		/// fields of all tabs as columns. Unlike the update, float values are not rounded first.
		/// </summary>
		private bool IncluiRegistroMarcados()
		{
			_datasetlist.First();
			if (_datasetlist.IsEmpty == false)
			{
				do 
				{
					if (_datasetlist.FieldByName(IDCHECK).AsInteger >= 1 && _datasetlist.FieldByName(IDVAL).AsInteger <= 0)
					{
						string s = " INSERT INTO " + Cadastro.Tabela + "( ";
						string field = "";
						string values = "";
						foreach (Ldx_CadastroAbas aba in Items)
						{
							foreach(Ldx_CadastroField campo in aba.Items)
							{
								field = field + "," + campo.Field;
								if (campo.Resposta.IDType == "I")
								{
									values = values + "," + _datasetlist.FieldByName(campo.Field).AsString;
								}
								else if (campo.Resposta.IDType == "F")
								{
									values = values + "," + Ldx_Cadastro.Conexao.DecimalToPadrao(_datasetlist.FieldByName(campo.Field).AsDecimal);
								}
								else if (campo.Resposta.IDType == "D")
								{
									values = values + "," + Ldx_Cadastro.Conexao.DateTimeToDateTimeUnix(_datasetlist.FieldByName(campo.Field).AsDateTime);
								}
								else
								{
									values = values + ",'" + _datasetlist.FieldByName(campo.Field).AsString.Replace("'", "''") + "'";
								}
							}
						}
						// Both lists start with a comma, which is cut off here.
						s += field.Substring(1,field.Length-1);
						s += ") VALUES(";
						s += values.Substring(1,values.Length-1);
						s += ")";
						Cadastro.OnBeforeInsert(Cadastro.Tabela,_datasetlist);
						if (Ldx_Cadastro.Conexao.Execute(s) >= 0)
						{
							Cadastro.OnAfterInsert(Cadastro.Tabela,_datasetlist);
							_datasetlist.Edit();
							_datasetlist.FieldByName(IDVAL).AsInteger = 1;
							_datasetlist.Post();
						}
						else
						{
							return false;
						}
					}
				}
				while (_datasetlist.Next());
			}
			return true;
		}
		/// <summary>
		/// Returns false at the first field whose stored value differs from the grid value. It
		/// returns true when all fields are equal.
		/// </summary>
		private bool ValidaSeRegistroAlterado(Ldx_DbDataTable _DTORG,Ldx_DbDataTable _DTLIST)
		{
			object objvdr;
			object objdslist;

			foreach (Ldx_CadastroAbas aba in Items)
			{
				foreach(Ldx_CadastroField field in aba.Items)
				{
					objvdr		= _DTORG.FieldByName(field.Field).AsObject;
					objdslist	= _DTLIST.FieldByName(field.Field).AsObject;

					if (field.Resposta.IDType == "S" && field.Resposta.IDType == "I")
					{
						if (!objvdr.ToString().Equals(objdslist.ToString()))
						{
							return false;
						}
					}
					else if (!objvdr.Equals(objdslist))
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// The &amp;&amp; runs the steps in order and stops at the first one that fails. Steps
		/// already executed are not undone here.
		/// </summary>
		internal override bool ExecuteGravar()
		{
			if (ExcluiRegistroNaoMarcados() && AlteraRegistroMarcados() && IncluiRegistroMarcados())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Deletes every loaded record by its keys, whatever the check marks are. It stops on the
		/// first failed Execute.
		/// </summary>
		private bool ExcluiRegistroAll()
		{
			if (_datasetbase.IsEmpty)
			{
				return true;
			}
			_datasetbase.First();
			if (_datasetbase.IsEmpty == false)
			{
				do 
				{
					string sqlwhere = GetSQLKeyChavesDataTable(_datasetbase,_keys);
					string s = " DELETE FROM "+Cadastro.Tabela;
					s = s + " WHERE " + sqlwhere;
					Cadastro.OnBeforeDelete(Cadastro.Tabela,_datasetbase);
					if (Ldx_Cadastro.Conexao.Execute(s) >= 0)
					{
						Cadastro.OnAfterDelete(Cadastro.Tabela,_datasetbase);
					}
					else
					{
						return false;
					}
				}
				while (_datasetbase.Next());
			}
			return true;
		}

		internal override bool ExecuteExcluir()
		{
			return ExcluiRegistroAll();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// The grid is removed from the tab before it and the tables are disposed. The disposed
		/// flag is set even when disposing is false.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					this._aba.TabPage.Controls.Remove(this._grid);
					foreach(Ldx_CadastroAbas item in Items)
					{
						item.Dispose();
					}
					if (_datasetlist != null)
					{
						_datasetlist.Dispose();
					}
					if (_datagrid != null)
					{
						_datagrid.Dispose();
					}
					if (_grid != null)
					{
						_grid.Dispose();
					}
					base.Dispose();
				}
			}
			disposed = true;
		}
		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
