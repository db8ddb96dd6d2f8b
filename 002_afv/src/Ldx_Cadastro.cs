/*
 * Reads a dynamic registration definition from TMVSCADASTROS and turns it, together with
 * sub-registrations that point to it through CDSCAD, into a flat collection of items that build,
 * validate, save and delete their own field data. The constructors load the header, either by
 * module and table or by code, filtered by an action bit mask, and IsEmpty reports whether that
 * header was found. MontaCadastroDinamico must run before Gravar or Excluir, because those only
 * loop over Items. The six before/after hooks default to a callback returning true and are copied
 * onto each sub-registration, and the static Conexao is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Drawing;
using System.Landix;

namespace afv
{
	public class Ldx_Cadastro : IDisposable
	{
		/// <summary>
		/// Width reserved for a vertical scroll bar inside the tab control.
		/// </summary>
		private const int scrollwidth = 20;

		private string _codigomodulo = "";
		public Modulo.TPAcao _acao = Modulo.TPAcao.VISUALIZAR;
		private string _codigo = "";
		private string _descricao = "";
		private string _tabela = "";
		private bool _isempty = true;
		private TabControl _tabcontrol;
		private Font _font = new Font("Tahoma", 8, FontStyle.Regular);

		internal EnventExecute _onbeforeInsert;
		internal EnventExecute _onbeforeupdate;
		internal EnventExecute _onafterinsert;
		internal EnventExecute _onafterupdate;
		internal EnventExecute _onbeforedelete;
		internal EnventExecute _onafterdelete;
		private EventVerify _onverify;

		private List<Ldx_CadastroKeys> _keyfields = new List<Ldx_CadastroKeys>();
		private List<Ldx_CadastroTransfer> _tabletransfer = new List<Ldx_CadastroTransfer>();

		public EnventExecute OnBeforeInsert
		{
			get
			{ return _onbeforeInsert; }
			set
			{ _onbeforeInsert = value; }
		}
		public EnventExecute OnBeforeUpdate
		{
			get
			{ return _onbeforeupdate; }
			set
			{ _onbeforeupdate = value; }
		}
		public EnventExecute OnAfterInsert
		{
			get
			{ return _onafterinsert; }
			set
			{ _onafterinsert = value; }
		}
		public EnventExecute OnAfterUpdate
		{
			get
			{ return _onafterupdate; }
			set
			{ _onafterupdate = value; }
		}
		public EnventExecute OnBeforeDelete
		{
			get
			{ return _onbeforedelete; }
			set
			{ _onbeforedelete = value; }
		}
		public EnventExecute OnAfterDelete
		{
			get
			{ return _onafterdelete; }
			set
			{ _onafterdelete = value; }
		}
		internal EventVerify OnVerify
		{
			get
			{ return _onverify; }
			set
			{ _onverify = value; }
		}

		internal string CodigoModulo
		{
			get
			{ return _codigomodulo; }
		}
		public Modulo.TPAcao Acao
		{
			get
			{ return _acao; }
			set
			{ _acao = value; }
		}
		internal string Codigo
		{
			get
			{ return _codigo; }
		}
		internal string Descricao
		{
			get
			{ return _descricao; }
		}
		internal string Tabela
		{
			get
			{ return _tabela; }
		}
		internal bool IsEmpty
		{
			get
			{ return _isempty; }
		}
		public TabControl TabControl
		{
			get
			{ return _tabcontrol; }
			set
			{ _tabcontrol = value; }
		}
		public Font Font
		{
			get
			{ return _font; }
			set
			{ _font = value; }
		}
		/// <summary>
		/// Needs TabControl to be assigned first. A 300-pixel-wide tab control yields 280.
		/// </summary>
		internal int MaxWidth
		{
			get { return _tabcontrol.Width - scrollwidth; }
		}
		#region Campos Internos

		/// <summary>
		/// Static, so one connection serves all instances. It must be set before any constructor
		/// that loads from the database.
		/// </summary>
		private static Ldx_DbConnection _conexao;
		internal static Ldx_DbConnection Conexao
		{
			get
			{ return Ldx_Cadastro._conexao; }
			set
			{ Ldx_Cadastro._conexao = value; }
		}

		private Ldx_CadastroBaseCollection _items;
		internal Ldx_CadastroBaseCollection Items
		{
			get
			{ return _items; }
			set
			{ _items = value; }
		}

		#endregion

		public List<Ldx_CadastroKeys> KeyFields
		{
			get
			{ return _keyfields; }
			set
			{ _keyfields = value; }
		}
		public List<Ldx_CadastroTransfer> TableTransfer
		{
			get
			{ return _tabletransfer; }
			set
			{ _tabletransfer = value; }
		}

		public delegate bool EnventExecute(string _table, Ldx_DbDataTable _dataset);
		/// <summary>
		/// Default target for all six hooks. Returning true lets the operation go on.
		/// </summary>
		public bool OnExecute(string _table, Ldx_DbDataTable _dataset)
		{
			return true;
		}

		public delegate int EventVerify(List<Ldx_CadastroField> _fields);
		/// <summary>
		/// Default result of -1 for OnVerify.
		/// </summary>
		public int _OnVerify(List<Ldx_CadastroField> _fields)
		{
			return -1;
		}

		/// <summary>
		/// Leaves Items null and IsEmpty true. Only the hooks are set up.
		/// </summary>
		public Ldx_Cadastro()
		{
			_onverify = new EventVerify(_OnVerify);

			_onbeforeInsert = new EnventExecute(OnExecute);
			_onbeforeupdate = new EnventExecute(OnExecute);
			_onafterinsert = new EnventExecute(OnExecute);
			_onafterupdate = new EnventExecute(OnExecute);
			_onbeforedelete = new EnventExecute(OnExecute);
			_onafterdelete = new EnventExecute(OnExecute);
		}
		public Ldx_Cadastro(string codigomodulo, string tabela, Modulo.TPAcao acao)
		{
			_onverify = new EventVerify(_OnVerify);

			_onbeforeInsert = new EnventExecute(OnExecute);
			_onbeforeupdate = new EnventExecute(OnExecute);
			_onafterinsert = new EnventExecute(OnExecute);
			_onafterupdate = new EnventExecute(OnExecute);
			_onbeforedelete = new EnventExecute(OnExecute);
			_onafterdelete = new EnventExecute(OnExecute);

			_codigomodulo = codigomodulo;
			_tabela = tabela;
			_acao = acao;
			_items = new Ldx_CadastroBaseCollection(this);
			// IsEmpty becomes true when no header row matches the module, table and action.
			_isempty = !Load();
		}
		public Ldx_Cadastro(string codigo, Modulo.TPAcao acao)
		{
			_onverify = new EventVerify(_OnVerify);

			_onbeforeInsert = new EnventExecute(OnExecute);
			_onbeforeupdate = new EnventExecute(OnExecute);
			_onafterinsert = new EnventExecute(OnExecute);
			_onafterupdate = new EnventExecute(OnExecute);
			_onbeforedelete = new EnventExecute(OnExecute);
			_onafterdelete = new EnventExecute(OnExecute);

			_codigo = codigo;
			_acao = acao;
			_items = new Ldx_CadastroBaseCollection(this);
			// Looks the form up by its own code and action flags.
			_isempty = !Load(_codigo);
		}

		private static string Escape(string value)
		{
			// Doubles single quotes so the value stays one SQL literal, so O'K becomes O''K. A
			// null value becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		private bool Load()
		{
			bool flag = false;

			// Keeps rows whose CDACAO holds every bit of _acao. With CDACAO 6, an action of 2
			// matches (6 & 2 = 2) but 1 does not (6 & 1 = 0). Only the first row read is used.
			string strSQL = " SELECT CDCAD, " +
							"        DSNOME " +
							" FROM TMVSCADASTROS " +
							" WHERE CDMODL = '" + Escape(_codigomodulo) + "' AND " +
							"        (CAST(CDACAO AS INTEGER) & " + Convert.ToInt32(_acao) + ") " +
							"  = " + Convert.ToInt32(_acao) + " AND " +
							"       DSTBCD = '" + Escape(_tabela) + "'";

			Ldx_DbDataReader result = Ldx_Cadastro.Conexao.SelectReader(strSQL);
			if (!result.IsEmpty)
			{
				_codigo = result.FieldByName("CDCAD").AsString;
				_descricao = result.FieldByName("DSNOME").AsString;
				flag = true;
			}
			result.Close();
			result.Dispose();

			return flag;
		}
		/// <summary>
		/// Fills description, module and table from the header identified by the _codigo field set
		/// in the constructor. The codigo argument itself is not read.
		/// </summary>
		private bool Load(string codigo)
		{
			bool flag = false;

			string strSQL = " SELECT DSNOME, " +
							"        CDMODL, " +
							"        DSTBCD " +
							" FROM TMVSCADASTROS " +
							" WHERE CDCAD = '" + Escape(_codigo) + "' AND " +
							"        (CAST(CDACAO AS INTEGER) & " + Convert.ToInt32(_acao) + ") " +
							"  = " + Convert.ToInt32(_acao);

			Ldx_DbDataReader result = Ldx_Cadastro.Conexao.SelectReader(strSQL);
			if (!result.IsEmpty)
			{
				_descricao = result.FieldByName("DSNOME").AsString;
				_codigomodulo = result.FieldByName("CDMODL").AsString;
				_tabela = result.FieldByName("DSTBCD").AsString;
				flag = true;
			}
			result.Close();
			result.Dispose();

			return flag;
		}

		// Metodo TRUE se for CheckList
		private bool CadastroTypeCheckList()
		{
			// The check-list variant is chosen when Select reports a field of this code with NUMRC
			// above 1.
			string strSQL = " SELECT NUMRC " +
							" FROM TMVSFIELDS " +
							" WHERE CDCAD = '" + Escape(_codigo) + "' AND " +
							"        NUMRC > 1";
			return Ldx_Cadastro.Conexao.Select(strSQL);
		}

		// Métodos para MontaCadastroDinamico
		private void ClassificaCadastrosBase(Ldx_Cadastro cadastro)
		{
			// Items always go into this instance's collection, even in the recursive calls. The
			// root therefore ends up holding itself and every descendant in depth-first order.
			if (cadastro.CadastroTypeCheckList())
				_items.Add(new Ldx_CadastroCheckList(cadastro));
			else
				_items.Add(new Ldx_CadastroBase(cadastro));

			string strSQL = " SELECT CDCAD, " +
							"        CDSCAD " +
							" FROM TMVSCADASTROS " +
							" WHERE CDSCAD = '" + Escape(cadastro.Codigo) + "'";

			Ldx_DbDataTable itens = Ldx_Cadastro.Conexao.SelectTable(strSQL, "TMVSCADASTROS");
			if (!itens.IsEmpty)
			{
				do
				{
					string codigo = itens.FieldByName( "CDSCAD" ).AsString;
					string codigocadastro = itens.FieldByName( "CDCAD" ).AsString;
					// A row whose CDCAD equals its own CDSCAD is skipped, so a self-reference does
					// not recurse forever.
					if ( ( cadastro.Codigo == codigo ) && ( cadastro.Codigo != codigocadastro ) )
					{
						Ldx_Cadastro c = new Ldx_Cadastro(codigocadastro, cadastro.Acao);
						// Children inherit the hooks, the tab control and the very same KeyFields
						// list. A child whose header is not found for this action is left out,
						// together with its descendants.
						c.OnBeforeInsert = cadastro.OnBeforeInsert;
						c.OnBeforeUpdate = cadastro.OnBeforeUpdate;
						c.OnAfterInsert = cadastro.OnAfterInsert;
						c.OnAfterUpdate = cadastro.OnAfterUpdate;
						c.OnBeforeDelete = cadastro.OnBeforeDelete;
						c.OnAfterDelete = cadastro.OnAfterDelete;
						if (!c.IsEmpty)
						{
							c.TabControl = cadastro.TabControl;
							c.KeyFields = cadastro.KeyFields;
							ClassificaCadastrosBase(c);
						}
					}
				} while (itens.Next());
			}
			itens.Dispose();
		}
		public bool MontaCadastroDinamico()
		{
			ClassificaCadastrosBase(this);

			if (Items.Count <= 0)
				return false;

			// The work runs in three separate passes. Every item loads its structure before any
			// item builds controls, and all controls exist before any values are set.
			foreach (Ldx_CadastroBase item in Items)
				item.LoadEstruturaCadastro();

			foreach ( Ldx_CadastroBase item in Items )
				item.MontaEstruturaVisualCadastro();

			foreach (Ldx_CadastroBase item in Items)
				item.SetaValoresControlesCadastro();

			return true;
		}
		public bool ValidaComposDinamicos()
		{
			// Stops at the first invalid item, so later items are not validated.
			foreach (Ldx_CadastroBase item in Items)
			{
				if (!item.ValidaCamposDinamicos())
					return false;
			}
			return true;
		}
		private bool GravaCamposDinamicos()
		{
			foreach (Ldx_CadastroBase item in Items)
			{
				// Stops at the first item that fails to write, leaving the remaining items
				// unwritten.
				if (!item.ExecuteGravar())
					return false;
			}

			return true;
		}
		private bool TranfereRegistros()
		{
			foreach (Ldx_CadastroBase item in Items)
			{
				if (!item.TransferTable())
					return false;
			}
			return true;
		}
		private bool ExcluiCamposDinamicos()
		{
			foreach (Ldx_CadastroBase item in Items)
			{
				if (!item.ExecuteExcluir())
					return false;
			}
			return true;
		}
		public bool Gravar()
		{
			bool flag = false;

			// Nothing is written when validation fails, and the result is false.
			if (ValidaComposDinamicos())
			{
				// When the caller already has a transaction open, this method neither commits nor
				// rolls back and leaves the outcome to the caller.
				bool exitsTransaction = Conexao.InTransaction;

				if (!exitsTransaction)
					Conexao.StartInicaTransaction();

				flag = GravaCamposDinamicos();

				if (flag)
				{
					if (!exitsTransaction)
						Conexao.Commit();
				}
				else
				{
					if (!exitsTransaction)
						Conexao.Rollback();
				}
			}
			return flag;
		}
		public bool Excluir()
		{
			// Unlike Gravar, this starts a new transaction whatever the state of the connection.
			DbTransaction transaction = Conexao.StartTransaction();

			bool flag = TranfereRegistros();
			// The & operator does not short-circuit, so deletion runs even after a failed
			// transfer. Either failure rolls the whole transaction back.
			flag &= ExcluiCamposDinamicos();

			if (flag)
				transaction.Commit();
			else
				transaction.Rollback();

			return flag;
		}

		#region IDisposable Members
		bool disposed = false;

		/// <summary>
		/// Each item is disposed at most once, and repeated calls do nothing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if ( disposing && _items != null )
				{
					foreach ( Ldx_CadastroBase item in _items )
						item.Dispose();
				}
			}
			this.disposed = true;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize( this );
		}
		#endregion
	}
}
