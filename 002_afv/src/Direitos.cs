/*
 * Reads and applies one profile's rights for one module from table TMVSDIR, where each of five
 * flags (view, new, edit, delete, execute) counts as granted only when stored as "X". The
 * two-argument constructor loads the row at once, and IsEmpty says whether one was found. The
 * flags become a bit mask that PossuiDireito and PossuiDireitoMenu test, and ValidaAcaoModulo
 * alerts the user on a denial. Controle_Menu prunes a MainMenu in two passes, using
 * ComponentDireito entries that tie menu items to a module and action. The class also creates or
 * upgrades the table and inserts a rights row.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using System.Landix;

namespace afv
{
	public class Direitos
	{
		#region//Variaveis e Propriedades ...

		/// <summary>
		/// Set by Controle_Menu and searched by IndexOF; null until Controle_Menu runs.
		/// </summary>
		private ComponentDireito[] _itens;
		
		private Perfil _perfil	= new Perfil();
		private Modulo _modulo	= new Modulo();
		/// <summary>
		/// Becomes false only when a row is found by the two-argument constructor or after Incluir.
		/// </summary>
		private bool _isempty   = true;

		private bool _view = false;
		private bool _new  = false;
		private bool _edit = false;
		private bool _del  = false;
		private bool _exec = false;

		public Perfil Perfil
		{
			get { return _perfil; }
			set { _perfil = value; }
		}
		public Modulo Modulo
		{
			get { return _modulo; }
			set { _modulo = value; }
		}
		public bool IsEmpty
		{
			get { return _isempty; }
		}
		public bool View
		{
			get { return _view; }
			set { _view = value; }
		}
		public bool New
		{
			get { return _new; }
			set { _new = value; }
		}
		public bool Edit
		{
			get { return _edit; }
			set { _edit = value; }
		}
		public bool Del
		{
			get { return _del; }
			set { _del = value; }
		}
		public bool Exec
		{
			get { return _exec; }
			set { _exec = value; }
		}
		
		#endregion

		//Contrutores...
		#region //Contrutores...
		public Direitos() { }
		public Direitos( Perfil perfil ) 
		{
			_perfil  = perfil;
		}
		/// <summary>
		/// Only this constructor and Incluir query the database; the other constructors leave every
		/// flag false and IsEmpty true.
		/// </summary>
		public Direitos( Perfil perfil, Modulo modulo )
		{
			this._perfil  = perfil;
			this._modulo  = modulo;
			this._isempty = !Load(); 
		}
		#endregion
		
		//Métodos...
		#region//Métodos...

		private bool Load() 
		{
			// The profile code has single quotes doubled and null treated as empty; the module is
			// matched by the integer value of TPModulo written as text.
			bool _result = false;

			/* BUSCA DIREITOS DO PERFIL E MODULO */
			string _sql = " SELECT IDVIEW, "+
						  "        IDNEW, "+
						  "        IDEDIT, "+
						  "        IDDEL, "+
						  "        IDEXEC "+
						  "FROM TMVSDIR "+
						  "WHERE CDPRFL = '"+(this._perfil.Codigo ?? "").Replace("'","''")+"' AND "+
						  "       CDMODL = '"+((int)this._modulo.TPModulo).ToString()+"'";
			Ldx_DbDataReader _dtr = GlobalVars.Conexao.SelectReader(_sql);
			if (!_dtr.IsEmpty) 
			{
				// Any value other than exactly "X", empty included, means no right.
				_view  = (_dtr.FieldByName("IDVIEW").AsString == "X");
				_new   = (_dtr.FieldByName("IDNEW").AsString == "X");
				_edit  = (_dtr.FieldByName("IDEDIT").AsString == "X");
				_del   = (_dtr.FieldByName("IDDEL").AsString == "X");
				_exec  = (_dtr.FieldByName("IDEXEC").AsString == "X");
				_result = true;
			}
			_dtr.Close();
			_dtr.Dispose();
			return _result;
		}

		/// <summary>
		/// Bit weights are view 1, new 2, edit 4, delete 8, execute 16; view plus edit gives 1+4=5;
		/// an empty instance returns 0 even if flags were set through the properties.
		/// </summary>
		public int DireitosAcoes() 
		{
			int _acao = 0;

			if (_isempty) /* SE NÃO EXISTIR DIREITO O RETORNO É 0 => ZERO */
				return _acao;

			if (_view) _acao = _acao + 1;
			if (_new)  _acao = _acao + 2;
			if (_edit) _acao = _acao + 4;
			if (_del)  _acao = _acao + 8;
			if (_exec) _acao = _acao + 16;
				
			return _acao;
		}
		public bool PossuiDireito( Modulo.TPAcao _acao ) 
		{
			// True only when every bit of the action value is in the mask: with mask 5, action
			// value 4 gives 4&5=4 (true) and 2 gives 0 (false); an action value of 0 always
			// passes.
			return (((int)_acao & DireitosAcoes()) == (int)_acao);
		}
		public bool PossuiDireitoMenu(Modulo.TPAcao _acao) 
		{
			// Holding the include bit (2) makes every menu check pass, whatever action is asked.
			if ((2 & DireitosAcoes()) == 2) /* NO MENU SE TIVER DIREITO DE INC NÃO REMOVE OS ITENS */
				return true;
			return (((int)_acao & DireitosAcoes()) == (int)_acao);
		}

		/// <summary>
		/// Returns the first entry whose Component equals the item, or null when the item is not
		/// listed; _itens must already be set.
		/// </summary>
		private ComponentDireito IndexOF(MenuItem _menuitem) 
		{
			foreach (ComponentDireito _field in _itens) 
			{
				if (_field.Component.Equals(_menuitem))
					return _field;
			}
			return null;
		}
		/// <summary>
		/// The component is cast to MainMenu, so any other type throws InvalidCastException; the
		/// pass that drops denied items runs first so the second can remove parents left empty.
		/// </summary>
		public void Controle_Menu( ComponentDireito[] itens, Component mainmenu ) 
		{
			_itens = itens;
			Remove_MenuItem((MainMenu)mainmenu);
			Remove_MenuItemSemFilhos((MainMenu)mainmenu);
		}
		private void Remove_MenuItem( Menu _parent )
		{
			// Children are copied first so items can be removed from the live collection during
			// the recursion, which visits children before their parent.
			ArrayList _children = new ArrayList();
			_children.AddRange(_parent.MenuItems);
			foreach (Menu _child in _children)
				Remove_MenuItem(_child);
    				
			if (_parent.GetType() != typeof(MainMenu)) 
			{
				MenuItem _menuitem = ((MenuItem)_parent);
				ComponentDireito _item = IndexOF(_menuitem);
				if (_item != null) 
				{
					// Items flagged RemoveSemFilho are skipped here and judged by the second pass;
					// each other listed item triggers its own rights query for its module.
					if (!_item.RemoveSemFilho) 
					{
						Direitos _direito  = new Direitos(this._perfil, _item.Modulo);
						if (!_direito.PossuiDireitoMenu(_item.Acao)) {
							_menuitem.Parent.MenuItems.Remove(_menuitem);
						}
					}
				}
			}
		}
		private void Remove_MenuItemSemFilhos( Menu _parent )
		{
			ArrayList _children = new ArrayList();
			_children.AddRange(_parent.MenuItems);
			foreach (Menu _child in _children)
				Remove_MenuItemSemFilhos(_child);
			if (_parent.GetType() != typeof(MainMenu)) 
			{
				MenuItem _menuitem = ((MenuItem)_parent);
				ComponentDireito _item = IndexOF(_menuitem);
				if (_item != null) 
				{
					// A flagged item is removed only when no children are left after the first
					// pass.
					if (_item.RemoveSemFilho && _menuitem.MenuItems.Count <= 0) 
						_menuitem.Parent.MenuItems.Remove(_menuitem);
				}
			}
		}
		
		/// <summary>
		/// Writes each flag as "X" or empty, then reloads so IsEmpty reflects the stored row; it
		/// returns true only if that reread finds a row.
		/// </summary>
		public bool Incluir() 
		{
            /* INCLUI DIREITO */
            string _sql = " INSERT INTO TMVSDIR("+
						  "CDMODL, "+
						  "CDPRFL, "+
						  "IDDEL, "+
						  "IDEDIT, "+
						  "IDEXEC, "+
						  "IDNEW, "+
						  "IDVIEW)"+
						  " VALUES ('"+
						  ((int)_modulo.TPModulo).ToString()+"', "+
						  "'"+
						  (_perfil.Codigo ?? "").Replace("'","''")+"', "+
						  "'"+
                          (_del ? "X" : "")+"', "+
						  "'"+
                          (_edit ? "X" : "")+"', "+
						  "'"+
                          (_exec ? "X" : "")+"', "+
						  "'"+
						  (_new ? "X" : "")+"', "+
			              "'"+
						  (_view ? "X" : "")+"'"+
						  ")";
			// Any result from Execute of zero or more counts as success.
			if (GlobalVars.Conexao.Execute(_sql) >= 0) 
			{
				_isempty = !Load();
				return !_isempty;
			}
            return false;
		}

		/// <summary>
		/// Declares all seven columns as CHAR and returns the result of OpenUpgradeTable, disposing
		/// the engine on both paths.
		/// </summary>
		public static bool CreateTable() 
		{
			Ldx_EngineTable _t = new Ldx_EngineTable(GlobalVars.Conexao,"TMVSDIR");
			_t.AddField(new Ldx_Field("CDMODL",Ldx_Enum.DataTypes.CHAR,25));
			_t.AddField(new Ldx_Field("CDPRFL",Ldx_Enum.DataTypes.CHAR,25));
			_t.AddField(new Ldx_Field("IDDEL",Ldx_Enum.DataTypes.CHAR,1));
			_t.AddField(new Ldx_Field("IDEDIT",Ldx_Enum.DataTypes.CHAR,1));
			_t.AddField(new Ldx_Field("IDEXEC",Ldx_Enum.DataTypes.CHAR,1));
			_t.AddField(new Ldx_Field("IDNEW",Ldx_Enum.DataTypes.CHAR,1));
			_t.AddField(new Ldx_Field("IDVIEW",Ldx_Enum.DataTypes.CHAR,1));
			if (!_t.OpenUpgradeTable()) 
			{
				_t.Dispose();
				return false;
			}
			_t.Dispose();
			return true;
		}

		/// <summary>
		/// An action missing from the switch leaves the label in the alert empty.
		/// </summary>
		public bool ValidaAcaoModulo( Modulo.TPAcao tpacao ) 
		{
			/* VALIDA SE O PERFIL DO USUÁRIO TEM DIREITOS NOS MODULOS E AÇÕES, UNIVERSAL */
			if (!PossuiDireito(tpacao)) 
			{
				string _ac = "";
				switch (tpacao) 
				{
					case Modulo.TPAcao.INCLUIR:
						_ac = "Inclusão";
						break;
					case Modulo.TPAcao.EDITAR:
						_ac = "Edição";
						break;
					case Modulo.TPAcao.EXCLUIR:
						_ac = "Exclusão";
						break;
					case Modulo.TPAcao.EXECUTAR:
						_ac = "Execução";
						break;
					case Modulo.TPAcao.VISUALIZAR:
						_ac = "Visualização";
						break;
				}
				Ldx_MBox.Alerta("Usuários com o perfil de '"+_perfil.Descricao+"' não possui direito de '"+_ac+"' no modulo de '"+_modulo.Descricao+"'!");
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Passes when at least one of new, edit or delete is granted; view and execute are not
		/// considered.
		/// </summary>
		public bool ValidaAcaoModulo() 
		{
			if ((!_new) && (!_edit) && (!_del)) 
			{
				Ldx_MBox.Alerta("Usuários com o perfil de '"+_perfil.Descricao+"' não possui qualquer direito no modulo de '"+_modulo.Descricao+"'!");
				return false;
			}
			return true;
		}

		
		#endregion
	}

	/// <summary>
	/// Ties a menu component to the module and action that PossuiDireitoMenu checks; RemoveSemFilho
	/// sends it to the empty-parent pass instead.
	/// </summary>
	public class ComponentDireito 
	{
		private Modulo  _modulo;
		private Component _component;
		private Modulo.TPAcao _tpacao = Modulo.TPAcao.VISUALIZAR;
		private bool _removesemfilho;
		private bool _dinamic;

		public Modulo Modulo 
		{
			get { return _modulo; }
		}
		public Component Component 
		{
			get { return _component; } 
		}
		public Modulo.TPAcao Acao 
		{
			get { return _tpacao; } 
		}
		public bool RemoveSemFilho 
		{
			get { return _removesemfilho; } 
		}
		public bool Dinamic 
		{
			get { return _dinamic; } 
		}

		public ComponentDireito() { }
		public ComponentDireito( Modulo modulo, Component component, Modulo.TPAcao tpacao ) 
		{
			_modulo			= modulo;
			_component		= component;
			_tpacao			= tpacao;
			_removesemfilho = false;
		}
		public ComponentDireito( Modulo modulo, Component component, Modulo.TPAcao tpacao, int dinamic) 
		{
			_modulo			= modulo;
			_component		= component;
			_tpacao			= tpacao;
			_removesemfilho = false;
			// Only the value 1 sets this to true; any other number leaves it false.
			_dinamic		= (dinamic == 1);
		}
		public ComponentDireito( Modulo modulo, Component component, Modulo.TPAcao tpacao, bool removesemfilho )
		{
			_modulo			= modulo;
			_component		= component;
			_tpacao			= tpacao;
			_removesemfilho = removesemfilho;
		}
		public ComponentDireito( Modulo modulo, Component component, Modulo.TPAcao tpacao, bool removesemfilho, int dinamic ) 
		{
			_modulo			= modulo;
			_component		= component;
			_tpacao			= tpacao;
			_removesemfilho = removesemfilho;
			_dinamic		= (dinamic == 1);
		}		
	}
}
