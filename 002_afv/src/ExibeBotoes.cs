/*
 * Places a module's buttons in a grid inside a parent control. The buttons shown, and their order,
 * come from a per-module, per-profile table, and each button is shown only when the profile has
 * the right it requires. InicializaControles hides every button and measures the largest one,
 * which gives the column count and the horizontal gap. MostraBotoes then positions each allowed
 * button row by row. Incluir and CreateTable write and create the table that MostraBotoes reads.
 */
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
    public class ExibeBotoes
    {
        // Campos Privados
        private int _maxheigt;
        private int _maxwidth;
        private int _colunas;
        private int _paddingx;
        /// <summary>
        /// Only the constant is cast, so each default is the base value times the display scale;
        /// for example, 3 × 2 = 6 at a scale of 2.
        /// </summary>
        private int _margemleft = (int)3 * Ldx_System.GetScalaDisplayDPIX;
        private int _margemtop = (int)5 * Ldx_System.GetScalaDisplayDPIY;
        private int _maxscrollpx = (int)20 * Ldx_System.GetScalaDisplayDPIX;
        private int _paddingy = (int)5 * Ldx_System.GetScalaDisplayDPIY;
        private ModuloBotoes[] _botoes;
        private Modulo _modulo = new Modulo();
        private Perfil _perfil = new Perfil();
        private ModuloBotoes _modbtn = new ModuloBotoes();
        private Control _parent;
        /// <summary>
        /// Display position stored in NUOREX by Incluir.
        /// </summary>
        private int _ordem;

        // Propriedades
        public int MargemLeft
        {
            get { return _margemleft; }
            // The value is stored already scaled, so reading the property back returns the scaled
            // value, not the one assigned.
            set { _margemleft = value * Ldx_System.GetScalaDisplayDPIX; }
        }
        public int MargemTop
        {
            get { return _margemtop; }
            set { _margemtop = value * Ldx_System.GetScalaDisplayDPIY; }
        }
        public int MaxScrollPX
        {
            get { return _maxscrollpx; }
            set { _maxscrollpx = value * Ldx_System.GetScalaDisplayDPIX; }
        }
        public Modulo Modulo
        {
            get { return _modulo; }
            set { _modulo = value; }
        }
        public Perfil Perfil
        {
            get { return _perfil; }
            set { _perfil = value; }
        }
        public ModuloBotoes Botao
        {
            get { return _modbtn; }
            set { _modbtn = value; }
        }
        public int Ordem 
        { 
            get { return _ordem; } 
            set { _ordem = value; } 
        }
        // Construtor
        public ExibeBotoes() { }

        public ExibeBotoes(Perfil perfil, Modulo modulo, ModuloBotoes[] botoes, Control parent)
        {
            _botoes = botoes;
            _parent = parent;
            _modulo = modulo;
            _perfil = perfil;
        }

        // Metodos Gerais
        public bool Incluir()
        {
            // The module and button are stored as the integer values of their enums, and IndexOF
            // later compares DSCHVE against that same text.
            string sql = " INSERT INTO TMVSBOTOESEXIB "
                + "(CDMODL, "
                + "CDPRFL, "
                + "DSCHVE, "
                + "NUOREX) "
                + " VALUES ('" + ((int)_modulo.TPModulo).ToString() + "', "
                + "         '" + (_perfil.Codigo ?? "").Replace("'", "''") + "', "
                + "         '" + ((int)_modbtn.TPBotao).ToString() + "', "
                + "          " + _ordem.ToString() + ")";
            return (GlobalVars.Conexao.Execute(sql) >= 0);
        }
        /// <summary>
        /// Buttons whose right has no component are skipped. Dynamic buttons are resized by the
        /// display scale before they are measured. Example: parent width 240, scroll reserve 20,
        /// widest button 60 gives 220 / 60 = 3 columns and a gap of (220 − 180) / 2 = 20.
        /// </summary>
        private void InicializaControles()
        {
            _maxwidth = 0;
            _maxheigt = 0;
            int i_width;
            int i_heigt;
            for (int i = 0; i < _botoes.Length; i++)
            {
                if (_botoes[i].Direito.Component != null)
                {
                    ((Control)_botoes[i].Direito.Component).Visible = false;
                    if (_botoes[i].Direito.Dinamic)
                    {
                        ((Control)_botoes[i].Direito.Component).Width *= Ldx_System.GetScalaDisplayDPIX;
                        ((Control)_botoes[i].Direito.Component).Height *= Ldx_System.GetScalaDisplayDPIY;
                    }

                    i_width = ((Control)_botoes[i].Direito.Component).Width;
                    i_heigt = ((Control)_botoes[i].Direito.Component).Height;
                    if (i_width > _maxwidth) _maxwidth = i_width;
                    if (i_heigt > _maxheigt) _maxheigt = i_heigt;
                }
            }

            // When no button has a size, the column count and gap keep the values they already
            // had.
            if (_maxheigt > 0 && _maxwidth > 0)
            {
                _colunas = System.Convert.ToInt32(decimal.Truncate((decimal)((_parent.Width - _maxscrollpx) / _maxwidth)));
                // The divisor is held at 1 or more, so one column (or none) does not divide by
                // zero.
                _paddingx = (_parent.Width - _maxscrollpx - (_colunas * _maxwidth)) / (_colunas <= 1 ? 1 : _colunas - 1);
            }
        }
        /// <summary>
        /// Returns the position of the first button whose enum value, as text, equals the stored
        /// key, or -1 when none match.
        /// </summary>
        private int IndexOF(string _codigobotao)
        {
            int _retorno = -1;
            for (int i = 0; i < _botoes.Length; i++)
            {
                if (((int)_botoes[i].TPBotao).ToString() == _codigobotao)
                {
                    _retorno = i;
                    break;
                }
            }
            return _retorno;
        }
        public void MostraBotoes()
        {
            // Grid cursor shared by the stored buttons and the BTN_NONE buttons. It moves to the
            // next row once it reaches _colunas.
            int i_coluna = 0;
            int i_linha = 0;
            bool b_empty = true;
            InicializaControles();

            // Atualiza os botões que estão na tabela de exibição dos botões.
            string sql = " SELECT DSCHVE "
                + " FROM TMVSBOTOESEXIB "
                + " WHERE CDMODL = '" + ((int)_modulo.TPModulo).ToString() + "' AND        CDPRFL = '" + (_perfil.Codigo ?? "").Replace("'", "''") + "' ORDER BY NUOREX";
            Ldx_DbDataReader ldbcomando = GlobalVars.Conexao.SelectReader(sql);
            // Keys with no matching button, or whose right the profile lacks, are skipped without
            // taking a cell.
            if (!ldbcomando.IsEmpty)
            {
                do
                {
                    int index = this.IndexOF(ldbcomando.FieldByName("DSCHVE").AsString);
                    if (index >= 0)
                    {
                        // The rights are checked against the profile and the module of that
                        // button's right, not against _modulo.
                        Direitos direito = new Direitos(_perfil, _botoes[index].Direito.Modulo);
                        if (direito.PossuiDireito(_botoes[index].Direito.Acao))
                        {
                            if (i_coluna >= _colunas)
                            {
                                i_coluna = 0;
                                i_linha++;
                            }
                           ((Control)this._botoes[index].Direito.Component).Left = this._margemleft + (this._maxwidth * i_coluna) + (i_coluna <= 0 ? 0 : this._paddingx * i_coluna);
                           ((Control)this._botoes[index].Direito.Component).Top = this._margemtop + (this._maxheigt * i_linha) + (this._paddingy * i_linha);
                            ((Control)this._botoes[index].Direito.Component).Visible = true;
                            i_coluna++;
                            b_empty = false;
                        }
                    }
                } while (ldbcomando.Next());
            }

            for (int i = 0; i < this._botoes.Length; i++)
            {
                // BTN_NONE buttons (Home's Retorno and Sair) are always shown, with no rights check
                // and no table entry needed, and they continue the grid where the stored buttons ended.
                if (this._botoes[i].TPBotao == ModuloBotoes.TPBotoes.BTN_NONE)
                {
                    if (i_coluna >= _colunas)
                    {
                        i_coluna = 0;
                        i_linha++;
                    }
                    ((Control)this._botoes[i].Direito.Component).Left = this._margemleft + (this._maxwidth * i_coluna) + (i_coluna <= 0 ? 0 : this._paddingx * i_coluna);
                    ((Control)this._botoes[i].Direito.Component).Top = this._margemtop + (this._maxheigt * i_linha) + (this._paddingy * i_linha);
                    ((Control)this._botoes[i].Direito.Component).Visible = true;
                    i_coluna++;
                    b_empty = false;
                }
            }

            ldbcomando.Close();
            ldbcomando.Dispose();
            // When no button was placed, the whole parent control is hidden.
            if (b_empty)
            {
                _parent.Visible = false;
            }
        }
        public static bool CreateTable()
        {
            // Creates or upgrades TMVSBOTOESEXIB with the three key texts and an integer order
            // column that defaults to 0. The engine table is disposed on both paths.
            Ldx_EngineTable mytable = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSBOTOESEXIB");
            mytable.AddField(new Ldx_Field("CDMODL", Ldx_Enum.DataTypes.STRING, 25, 0, false, "", true, false));
            mytable.AddField(new Ldx_Field("CDPRFL", Ldx_Enum.DataTypes.STRING, 25, 0, false, "", true, false));
            mytable.AddField(new Ldx_Field("DSCHVE", Ldx_Enum.DataTypes.STRING, 50, 0, false, "", true, false));
            mytable.AddField(new Ldx_Field("NUOREX", Ldx_Enum.DataTypes.INT, 10, 0, false, "0", false, false));
            if (!mytable.OpenUpgradeTable())
            {
                mytable.Dispose();
                return false;
            }
            mytable.Dispose();
            return true;
        }
    }
}
