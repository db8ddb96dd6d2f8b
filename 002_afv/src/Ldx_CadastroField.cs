/*
 * Describes one field on a tab of a configurable entry screen. Its settings are read from
 * TMVSFIELDS, keyed by the screen's code, the tab's code and the field name. The constructor calls
 * Load at once, and IsEmpty reports whether a matching row was found. After loading,
 * CriaNovoControle chooses a text, date or combo control from the answer code and the marking
 * count. WidthPX measures text so the field can be laid out. The field owns both the control it
 * creates and its Ldx_CadastroResposta, and releases both in Dispose.
 */
using System;
using System.Landix;
using System.Runtime.InteropServices;     // DllImport
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing;

namespace afv
{
    public class Ldx_CadastroField : IDisposable
    {

        // Campos privados:
        private int                  _maxlen;
        private string               _field = "";
        private string               _label = "";
        private bool                 _obrigatorio;
        /// <summary>
        /// Keeps "0" when Load finds no row. Otherwise it holds the raw IDVALF text.
        /// </summary>
        private string               _validacao = "0";
        private int                  _combinacaodigitacao;
        private int                  _ordem;
        private int                  _casasdecimais;
        private string               _format = "";
        private bool                 _readonly;
        private bool                 _hide;
        private bool                 _key;
        /// <summary>
        /// Starts as true. The constructor sets it to the negation of Load's result.
        /// </summary>
        private bool                 _isempty = true;
        private Ldx_CadastroAbas     _aba;
        private int                  _numeromarcacao;
        private string               _fieldValidacao = "";
        private bool                 _multiresposta;
        //
        private Ldx_CadastroResposta _resposta;


        // Construtor / Destrutor:
        internal Ldx_CadastroField( Ldx_CadastroAbas aba, string field)
        {
            this._aba = aba;
            this._field = field;
            // _aba and _field must be assigned first, because Load builds its WHERE clause from
            // them.
            this._isempty = !Load( );
        }

        private Ldx_CadastroControlBase _control;
        private bool disposed; // to detect redundant calls

        #region "Propriedades"
        internal string Field { get { return _field;  } }
        internal string Label { get { return _label;  } }
        internal int    MaxLen { get { return _maxlen;  } }
        internal bool   Obrigatorio  { get { return _obrigatorio;  } }
        internal string Validacao {get  {return _validacao;} }
        internal int    CombinacaoDigitacao  { get { return _combinacaodigitacao;  } }
        internal int    Ordem  { get { return _ordem;  } }
        internal int    CasasDecimais  { get { return _casasdecimais;  } }
        internal string Format  { get { return _format;  } }
        internal bool   ReadOnly  { get { return _readonly;  } }
        internal bool   Hide  { get { return _hide;  } }
        internal bool   Key  { get { return _key;  } }
        internal bool   IsEmpty { get{return _isempty;} }
        // Campos calculados:
        internal Ldx_CadastroAbas Aba { get { return _aba; } }
        /// <summary>
        /// Always delegates to the owning tab, so changing the tab's font changes every field's
        /// measured width.
        /// </summary>
        internal Font Font 
        { 
            get
            {
                return _aba.Font;
            }
        }
        internal int NumeroMaxMarcacao { get { return _numeromarcacao; } }
        internal string FieldValidacao { get { return _fieldValidacao; } }
        internal bool MultiResposta { get { return _multiresposta; } }
        //
        internal Ldx_CadastroResposta Resposta{get{ return _resposta; }}
        //
        public Ldx_CadastroControlBase Control{get{return _control;}}
        // WidthPX:
        public int WidthPX 
        {
            get 
            {
                // Measures with a font one point larger than the tab's font, forced to bold. The
                // bitmap only supplies a Graphics object to measure with. This needs a loaded
                // field, because Resposta is only set when Load finds a row.
                Font fonte = new Font(Font.Name, Font.Size+1, Font.Style | System.Drawing.FontStyle.Bold);
                Bitmap bmp    = new Bitmap(10,10);
                Graphics gfx = Graphics.FromImage( bmp );
                // Chooses by character count, not by pixel width. For example, with the label
                // "Nome" (4 characters) and a 10-character MaxLenString, the 10-character string
                // is measured.
                string text = Resposta.MaxLenString.Length > _label.Length ?  Resposta.MaxLenString : _label;
                int larg = (int)gfx.MeasureString( text , fonte).Width;
                bmp.Dispose();
                gfx.Dispose();

                return larg;
            }
        }
        #endregion "Propriedades"

        // Duplica aspas simples para uso em literais SQL:
        private static string Aspas(string valor)
        {
            // Doubles embedded quotes so the value stays one SQL literal: O'Brien becomes
            // O''Brien. Null becomes an empty string.
            return valor == null ? "" : valor.Replace("'", "''");
        }
        
        #region "Load"
        private bool Load()
        {
            bool res = false;

            // Selects one row by the screen, tab and field codes. Flag columns are stored as text
            // and count as true only when equal to "1".
            string SqlText =
            /*00*/  " SELECT CDABA, " +
            /*01*/  "        CDRESP, " +
            /*02*/  "        CDDIGT, " +
            /*03*/  "        DSFORM, " +
            /*04*/  "        DSLB, " +
            /*05*/  "        IDHIDE, " +
            /*06*/  "        IDKEY, " +
            /*07*/  "        IDOBRI, " +
            /*08*/  "        IDREAD, " +
            /*09*/  "        NUCSDC, " +
            /*10*/  "        NUOREX, " +
            /*11*/  "        NUMRC, " +
            /*12*/  "        IDVALF," +
            /*13*/  "        NMFLDV," +
            /*14*/  "        VLMXLN " +
            /*15*/  " FROM TMVSFIELDS " +
            /*16*/  " WHERE CDCAD = '" + Aspas(_aba.Cadastro.Codigo) + "' AND " +
            /*17*/  "       CDABA = '" + Aspas(_aba.Codigo) + "' AND " +
            /*18*/  "       NMFLD = '" + Aspas(_field) + "'";

            // Reads through Ldx_Cadastro.Conexao, not through GlobalVars.Conexao.
            Ldx_DbDataReader dr = Ldx_Cadastro.Conexao.SelectReader( SqlText );
            if( !dr.IsEmpty )
            {
                _resposta           = new Ldx_CadastroResposta( dr.FieldByName("CDRESP").AsString );
                _combinacaodigitacao= dr.FieldByName("CDDIGT").AsInteger;
                _format             = dr.FieldByName("DSFORM").AsString;
                _label              = dr.FieldByName("DSLB").AsString;
                // Any value other than "1", including empty text, leaves the flag false.
                _hide               = dr.FieldByName("IDHIDE").AsString == "1";
                _key                = dr.FieldByName("IDKEY").AsString == "1";
                _obrigatorio        = dr.FieldByName("IDOBRI").AsString == "1";
                _readonly           = dr.FieldByName("IDREAD").AsString == "1";
                _casasdecimais      = dr.FieldByName("NUCSDC").AsInteger;
                _ordem              = dr.FieldByName("NUOREX").AsInteger;
                _maxlen             = dr.FieldByName("VLMXLN").AsInteger;
                _numeromarcacao     = dr.FieldByName("NUMRC").AsInteger;
                _validacao          = dr.FieldByName("IDVALF").AsString;
                _fieldValidacao     = dr.FieldByName("NMFLDV").AsString;
                // True only when more than one marking is allowed and the answer code is not one
                // of the typed codes I, F, S or D. For example, NUMRC 3 with code "L" gives true,
                // and NUMRC 3 with code "S" gives false.
                _multiresposta      = (_numeromarcacao > 1 && 
                                       _resposta.Codigo != "I" && 
                                       _resposta.Codigo != "F" && 
                                       _resposta.Codigo != "S" && 
                                       _resposta.Codigo != "D");
                res = true;
            }
            // The reader is closed and disposed whether or not a row was found.
            dr.Close( );
            dr.Dispose( );
            return res;
        }
        #endregion "Load"
        
        #region "CriaNovoControle"
        internal void CriaNovoControle()
        {
            string resp = _resposta.Codigo.Trim(); // Trim para não deixar caracteres indesejados do banco.
            
            if(resp == "S" || resp == "F" || resp == "I" )
                _control = new Ldx_CadastroControlText(this);
            else 
            if(resp == "D")
                _control = new Ldx_CadastroControlDateTime(this);
            else
            if( _numeromarcacao == 1 || 
                ( 
                    ( resp != "S" && 
                      resp != "F" && 
                      resp != "I" && 
                      resp != "D" &&
                      _numeromarcacao == 0
                    ) 
                )
              )
                _control = new Ldx_CadastroControlCombo(this);
        }
        #endregion "CriaNovoControle"
        
        #region "Dispose"
        /// <summary>
        /// The disposed flag makes repeated calls harmless. When disposing is false, the owned
        /// control and resposta are not touched.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if(!this.disposed)
            {
                if(disposing)
                {
                    if(_control!=null)
                        _control.Dispose();
                    if(_resposta!=null)
                        _resposta.Dispose();
                }
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the owned objects, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion "Dispose"
    }
}
