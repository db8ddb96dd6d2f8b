/*
 * Drives the client search form held in the static Form property. AfterCreateForm loads every
 * client of a team into three combo boxes. Busca and BuscaTodos query that team's clients again
 * and pass the resulting table to Class_Fo_LivroRota.CarregaDataSetCliente. All state is static:
 * the form, the team, the toolbar and the input panel. Form must be assigned and AfterCreateForm
 * must run before Busca or BuscaTodos, because both read _equipe. DestroyCloseForm disposes and
 * clears only the toolbar and input panel; the form and team stay set.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace afv
{
    /// <summary>
    /// Classe para controle do formulario de busca de cliente
    /// </summary>
    public static class Class_Fo_BuscaCliente
    {
        #region Variaveis Privadas

        /// <summary>
        /// Variavel para formulario de busca de cliente
        /// </summary>
        static private Fo_BuscaCliente _form = null;

        /// <summary>
        /// Team whose clients are listed and searched. It is set only by AfterCreateForm, and Busca
        /// and BuscaTodos dereference it without a null check.
        /// </summary>
        static private Equipe _equipe = null;
        /// <summary>
        /// Variavel para o objeto que ira cuidar da toolbar da tela
        /// </summary>
        static private Ldx_ToolBar _toolbar = null;
        /// <summary>
        /// Input panel helper; IniciaForm recreates it and DestroyCloseForm disposes it.
        /// </summary>
        static private Ldx_InputPanel _inp = null;

        static private Control _parent = null;
        #endregion

        #region Propriedades Privadas

        /// <summary>
        /// Propriedade para o formulario de busca de cliente
        /// </summary>
        static public Fo_BuscaCliente Form
        {
            get { return Class_Fo_BuscaCliente._form; }
            set { Class_Fo_BuscaCliente._form = value; }
        }
        #endregion

        #region Metodos Privados

        /// <summary>
        /// Shows the wait cursor, rebuilds the header toolbar, stores the team and refills the
        /// code, trade name and company name combo boxes from one unfiltered client table.
        /// </summary>
        public static void AfterCreateForm(Equipe equipe)
        {
            Ldx_Cursor.Show();
            //
            //  Cria toobar
            //
            if ( _toolbar != null )
                _toolbar.Dispose();
            // The old toolbar is disposed before its reference is replaced, so an earlier instance
            // is not left undisposed when the form is set up again.
            _toolbar = new Ldx_ToolBar( Form, Form.pnl_cabecalho );
            _toolbar.AdicionaToolBar();
            
            _equipe = equipe;
            // One table of all the team's clients feeds all three combo boxes in turn.
            Ldx_DbDataTable data = _equipe.SelecionaClientes();

            
            // Text and items are cleared first, so a repeated call replaces the lists instead of
            // appending a second copy.
            Form.cbx_codigo.Text = "";
            Form.cbx_codigo.Items.Clear();

            Form.cbx_fantasia.Text = "";
            Form.cbx_fantasia.Items.Clear();

            Form.cbx_razao.Text = "";
            Form.cbx_razao.Items.Clear();

            
            // The IsEmpty guard is needed because each do-while reads the current row before Next
            // is tested; on an empty table the first FieldByName would run with no row.
            if ( !data.IsEmpty )
            {
                // Each pass re-sorts the same table and rewinds with First, so each combo box
                // lists in its own order: CDCL for codes, DSRAZ for company names and DSFAN for
                // trade names.
                data.Sort( "CDCL" );
                data.First();
                do
                {
                    Form.cbx_codigo.Items.Add( data.FieldByName( "CDCL" ).AsInteger.ToString() );
                }
                while ( data.Next() );

                data.Sort("DSRAZ");
                data.First();
                do
                {
                    Form.cbx_razao.Items.Add( data.FieldByName( "DSRAZ" ).AsString );
                }
                while ( data.Next() );

                data.Sort("DSFAN");
                data.First();
                do
                {
                    Form.cbx_fantasia.Items.Add( data.FieldByName( "DSFAN" ).AsString );
                }
                while (data.Next());
            }
            // The table is disposed once the combo boxes are filled; the items added are strings.
            data.Dispose();
            data = null;

            Ldx_Cursor.Hide();
        }

        /// <summary>
        /// Inicia valores do formulario
        /// </summary>
        public static void IniciaForm( Control parent )
        {
            Form.cbx_codigo.SelectedIndex = -1;
            
            Form.cbx_fantasia.SelectedIndex = -1;

            Form.cbx_razao.SelectedIndex = -1;

            // Contains matching is the default, so Busca wraps company and trade names in % on
            // both sides unless the other option is chosen.
            Form.rdb_buscalikecompleta.Checked = true;
            
            //
            //  Cria toobar
            //
            if ( _toolbar != null )
                _toolbar.Dispose();
            _toolbar = new Ldx_ToolBar( Form, Form.pnl_cabecalho );
            _toolbar.AdicionaToolBar();


            _parent = parent;

            if ( _inp != null )
                _inp.Dispose();
            // The input panel is rebuilt on each call, after any previous one is disposed, and is
            // tied to the form's inputPanelBusca.
            _inp = new Ldx_InputPanel((Control)Form, Form.inputPanelBusca, true);
        }

        /// <summary>
        /// Método para fazer limpezas de variaveis e objetos usados pelo formulario de busca de cliente
        /// </summary>
        static public void DestroyCloseForm()
        {
            if (_toolbar != null)
                _toolbar.Dispose();
            _toolbar = null;

            if ( _inp != null )
                _inp.Dispose();
            _inp = null;
        }

        /// <summary>
        /// Runs a filtered search from whichever of the three fields are filled. It returns true
        /// only when rows were found and loaded. It returns false, after an alert, when all fields
        /// are blank or nothing matches.
        /// </summary>
        static public bool Busca()
        {
            //
            //  Busca os cadastros de acordo com os parametros
            //
            if ( Form.cbx_codigo.Text.Trim() == "" &&
                Form.cbx_fantasia.Text.Trim() == "" &&
                Form.cbx_razao.Text.Trim() == "" )
            {
                Ldx_MBox.Alerta( "Campos para Busca de Cliente estão em Branco!" );
                return false;
            }

            Ldx_Cursor.Show();
            

            // filtro is a bit sum: 1 for code, 4 for company name and 8 for trade name. Each bit
            // pairs with slot 0, 1 or 2 of valorfiltro. Example: code and trade name filled gives
            // filtro 9, with slot 1 left null.
            int filtro = 0;
            string[] valorfiltro = new string[3];

            //
            //  Filtra o codigo caso esteja prenchido
            //
            if ( Form.cbx_codigo.Text.Trim() != "" )
            {
                filtro += 1;
                // The code goes through DelSql and gets no wildcard, unlike the two name fields.
                valorfiltro[0] = new Ldx_Object(Form.cbx_codigo.Text).DelSql().AsString;
            }
            //
            //  Filtra a razão social caso esteja prenchida
            //
            if ( Form.cbx_razao.Text.Trim() != "" )
            {
                filtro += 4;

                // Example: with "SILVA" typed, the complete option gives "%SILVA%" and the other
                // option gives "SILVA%", which matches only at the start.
                if (Form.rdb_buscalikecompleta.Checked)
                {
                    valorfiltro[1] = "%" + new Ldx_Object(Form.cbx_razao.Text).DelSql().AsString + "%";
                }
                else
                {
                    valorfiltro[1] = new Ldx_Object(Form.cbx_razao.Text).DelSql().AsString + "%";
                }
            }
            //
            //  Filtra o nome fantasia caso esteja prenchido
            //
            if ( Form.cbx_fantasia.Text.Trim() != "" )
            {
                filtro += 8;

                if (Form.rdb_buscalikecompleta.Checked)
                {
                    valorfiltro[2] = "%" + new Ldx_Object(Form.cbx_fantasia.Text).DelSql().AsString + "%";
                }
                else
                {
                    valorfiltro[2] = new Ldx_Object(Form.cbx_fantasia.Text).DelSql().AsString + "%";
                }
            }

            bool retorno = false;
            Ldx_DbDataTable DT = _equipe.SelecionaClientes(filtro, valorfiltro);
            
            // When the trade name is filled, the true ordering flag wins even if code or company
            // name were also filled.
            if (!DT.IsEmpty)
            {
                //
                //  Se a busca for por fantasia coloca na ordem de fantasia caso contrario e por código
                //
                if ( Form.cbx_fantasia.Text.Trim() != "" )
                    Class_Fo_LivroRota.CarregaDataSetCliente( DT, true );
                else
                    Class_Fo_LivroRota.CarregaDataSetCliente( DT, false );
                retorno = true;
            }
            else
            {
                // The cursor is hidden before the alert so the message is not shown under the wait
                // cursor; it is hidden again on both paths below.
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta( "Cliente Não Encontrado!" );
            }
            
            DT.Dispose();
            DT = null;
            Ldx_Cursor.Hide();

            //
            //  Retorna o resultado
            //
            return retorno;
        }

        /// <summary>
        /// Same flow as Busca without filters, using the single-argument CarregaDataSetCliente
        /// overload. It returns false with an alert when the team has no clients.
        /// </summary>
        static public bool BuscaTodos()
        {
            bool retorno = false;

            Ldx_Cursor.Show();
            Ldx_DbDataTable DT = _equipe.SelecionaClientes();

            if ( !DT.IsEmpty )
            {
                Class_Fo_LivroRota.CarregaDataSetCliente(DT);
                retorno = true;
            }
            else
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Alerta("Cliente Não foi Encontrado!");
            }

            DT.Dispose();
            DT = null;

            Ldx_Cursor.Hide();

            return retorno;
        }
        #endregion
    }
}
