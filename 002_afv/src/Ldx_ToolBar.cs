/*
 * Builds a row of header buttons (close, help, messages, calculator, search) inside a container of
 * a form. The constructor creates and styles the five buttons at a size scaled by the display DPI,
 * loads each icon only if its file exists, and reads the current user's profile rights on the
 * messages module. AdicionaToolBar places the buttons from the container's right edge leftward,
 * using the values of Modulo, the rights and each Visible flag at the moment it runs. Clicks close
 * the form with Abort, open a calculator, run BeforeStartMensagem and then open messages, open
 * help, or raise OnClickSearh. Dispose detaches the handlers and disposes the buttons.
 */
using System;
using System.Collections.Generic;
using System.Landix;
using System.Windows.Forms;
using System.Drawing;

namespace afv
{
    public class Ldx_ToolBar : IDisposable
    {
        private ImageButton _btn_close;
        private ImageButton _btn_help;
        private ImageButton _btn_mensagem;
        private ImageButton _btn_calc;

        private Form _form;
        private ScrollableControl _conteiner;

        private Modulo _modulo;

        /// <summary>
        /// Optional callbacks raised by the messages and search buttons. When they are null,
        /// nothing extra runs before or instead of the built-in action.
        /// </summary>
        private EventHandler _beforestartmensagem;
        private EventHandler _onclicksearch;

        /// <summary>
        /// Rights of the current user's profile on the messages module. They are read in the
        /// constructor and checked in AdicionaToolBar.
        /// </summary>
        private Direitos _direitomens;
        private Cliente _cliente;
        private ImageButton _btn_search;

        /// <summary>
        /// Set by Dispose(bool), so releasing the buttons happens once even if Dispose is called
        /// again.
        /// </summary>
        private bool disposed;


        public EventHandler BeforeStartMensagem
        {
            set { _beforestartmensagem = value; }
            get { return _beforestartmensagem; }
        }

        public EventHandler OnClickSearh
        {
            set { _onclicksearch = value; }
            get { return _onclicksearch; }
        }

        /// <summary>
        /// Read by AdicionaToolBar and by the help and message clicks. It must be set before
        /// AdicionaToolBar for the help button to be placed.
        /// </summary>
        public Modulo Modulo
        {
            set { _modulo = value; }
            get { return _modulo; }
        }
        /// <summary>
        /// Passed with the module to the messages form when the messages button is clicked.
        /// </summary>
        public Cliente Cliente
        {
            set { _cliente = value; }
            get { return _cliente; }
        }


        /// <summary>
        /// These visibility properties act on the button fields directly, so use them only before
        /// Dispose, which sets the buttons to null.
        /// </summary>
        public bool CloseVisible
        {
            set { _btn_close.Visible = value; }
            get { return _btn_close.Visible; }
        }

        public bool HelpVisible
        {
            set { _btn_help.Visible = value; }
            get { return _btn_help.Visible; }
        }

        public bool MensagemVisible
        {
            set { _btn_mensagem.Visible = value; }
            get { return _btn_mensagem.Visible; }
        }
        public bool CalculadoraVisible
        {
            set { _btn_calc.Visible = value; }
            get { return _btn_calc.Visible; }
        }
        public bool SearchVisible
        {
            set { _btn_search.Visible = value; }
            get { return _btn_search.Visible; }
        }


        /// <summary>
        /// Button width and height are 18 times the display scale factor, e.g. a factor of 2 gives
        /// 36 by 36.
        /// </summary>
        private int SIZEX = (18 * Ldx_System.GetScalaDisplayDPIX);
        private int SIZEY = (18 * Ldx_System.GetScalaDisplayDPIY);


        public Ldx_ToolBar(Form form, ScrollableControl conteiner)
        {
            _form = form;
            _conteiner = conteiner;

            // Read once here, so a rights change during the toolbar's life is not seen by
            // AdicionaToolBar.
            _direitomens = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.MENSAGEM));

            _btn_close = new ImageButton();
            _btn_close.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Right));
            // Every button gets the same dark-red background, lighter pressed color, zero border
            // and bold 8-point Tahoma font.
            _btn_close.BackColor = Color.FromArgb(123, 0, 0);
            _btn_close.SelBackColor = Color.FromArgb(156, 4, 4);
            _btn_close.BorderWidth = (float)0.0;
            _btn_close.Font = new System.Drawing.Font("Tahoma", 8F, ((FontStyle)(FontStyle.Bold)));
            _btn_close.ForeColor = System.Drawing.Color.White;
            _btn_close.Size = new System.Drawing.Size(SIZEX, SIZEY);
            // A missing icon file leaves the button without an image instead of throwing.
            if (Ldx_File.Existe(GlobalVars.img_ldx_toolbar_sair_16X16))
            { _btn_close.Image = new System.Drawing.Bitmap(GlobalVars.img_ldx_toolbar_sair_16X16); }
            _btn_close.TabIndex = 1;
            _btn_close.ImageAlign = ImageButton.Align.Center;
            // Dispose later detaches this with a new delegate for the same method, which .NET
            // matches by target and method.
            _btn_close.Click += new System.EventHandler(this.btn_close_Click);

            _btn_help = new ImageButton();
            _btn_help.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Right));
            _btn_help.BackColor = Color.FromArgb(123, 0, 0);
            _btn_help.SelBackColor = Color.FromArgb(156, 4, 4);
            _btn_help.BorderWidth = (float)0.0;
            _btn_help.Font = new System.Drawing.Font("Tahoma", 8F, ((FontStyle)(FontStyle.Bold)));
            _btn_help.ForeColor = System.Drawing.Color.White;
            _btn_help.Size = new System.Drawing.Size(SIZEX, SIZEY);
            if (Ldx_File.Existe(GlobalVars.img_ldx_toolbar_help_16X16))
            { _btn_help.Image = new System.Drawing.Bitmap(GlobalVars.img_ldx_toolbar_help_16X16); }
            _btn_help.TabIndex = 2;
            _btn_help.ImageAlign = ImageButton.Align.Center;
            _btn_help.Click += new System.EventHandler(this.btn_help_Click);

            _btn_mensagem = new ImageButton();
            _btn_mensagem.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Right));
            _btn_mensagem.BackColor = Color.FromArgb(123, 0, 0);
            _btn_mensagem.SelBackColor = Color.FromArgb(156, 4, 4);
            _btn_mensagem.BorderWidth = (float)0.0;
            _btn_mensagem.Font = new System.Drawing.Font("Tahoma", 8F, ((FontStyle)(FontStyle.Bold)));
            _btn_mensagem.ForeColor = System.Drawing.Color.White;
            _btn_mensagem.Size = new System.Drawing.Size(SIZEX, SIZEY);
            if (Ldx_File.Existe(GlobalVars.img_ldx_toolbar_mens_16X16))
            { _btn_mensagem.Image = new System.Drawing.Bitmap(GlobalVars.img_ldx_toolbar_mens_16X16); }
            _btn_mensagem.TabIndex = 3;
            _btn_mensagem.ImageAlign = ImageButton.Align.Center;
            _btn_mensagem.Click += new System.EventHandler(this.btn_mensagem_Click);

            _btn_calc = new ImageButton();
            _btn_calc.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Right));
            _btn_calc.BackColor = Color.FromArgb(123, 0, 0);
            _btn_calc.SelBackColor = Color.FromArgb(156, 4, 4);
            _btn_calc.BorderWidth = (float)0.0;
            _btn_calc.Font = new System.Drawing.Font("Tahoma", 8F, ((FontStyle)(FontStyle.Bold)));
            _btn_calc.ForeColor = System.Drawing.Color.White;
            _btn_calc.Size = new System.Drawing.Size(SIZEX, SIZEY);
            if (Ldx_File.Existe(GlobalVars.img_ldx_toolbar_calc_16X16))
            { _btn_calc.Image = new System.Drawing.Bitmap(GlobalVars.img_ldx_toolbar_calc_16X16); }
            _btn_calc.TabIndex = 4;
            _btn_calc.ImageAlign = ImageButton.Align.Center;
            _btn_calc.Click += new System.EventHandler(this.btn_calc_Click);

            _btn_search = new ImageButton();
            _btn_search.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Right));
            _btn_search.BackColor = Color.FromArgb(123, 0, 0);
            _btn_search.SelBackColor = Color.FromArgb(156, 4, 4);
            _btn_search.BorderWidth = (float)0.0;
            _btn_search.Font = new System.Drawing.Font("Tahoma", 8F, ((FontStyle)(FontStyle.Bold)));
            _btn_search.ForeColor = System.Drawing.Color.White;
            _btn_search.Size = new System.Drawing.Size(SIZEX, SIZEY);
            if (Ldx_File.Existe(GlobalVars.img_ldx_toolbar_search_16X16))
            { _btn_search.Image = new System.Drawing.Bitmap(GlobalVars.img_ldx_toolbar_search_16X16); }
            _btn_search.TabIndex = 5;
            // Search is the only button hidden by default. A caller sets SearchVisible to true
            // before AdicionaToolBar for it to be placed.
            _btn_search.Visible = false;
            _btn_search.ImageAlign = ImageButton.Align.Center;
            _btn_search.Click += new System.EventHandler(this._btn_search_Click);


        }

        public void AdicionaToolBar()
        {
            // x starts at the container's right bound and moves left by each placed button's width
            // plus a 1-pixel gap, e.g. with a right of 240 and 18-wide buttons, close lands at 221
            // and the next button at 202.
            int x = _conteiner.Bounds.Right;
            int y = 1;
            int sp = 1;

            // The order of these checks fixes the right-to-left order: close, help, messages,
            // calculator, search. A skipped button leaves no gap.
            if (_btn_close.Visible)
            {
                x = x - (_btn_close.Width + sp);
                _btn_close.Location = new Point(x, y);
                _conteiner.Controls.Add(_btn_close);
            }
            // Help is placed only when a Modulo was set before this call and that module reports
            // existing help.
            if (_modulo != null && _btn_help.Visible && _modulo.ExisteHelp())
            {
                x = x - (_btn_help.Width + sp);
                _btn_help.Location = new Point(x, y);
                _conteiner.Controls.Add(_btn_help);
            }
            // Messages also need view rights in _direitomens, besides being visible.
            if (_btn_mensagem.Visible && _direitomens.View)
            {
                x = x - (_btn_mensagem.Width + sp);
                _btn_mensagem.Location = new Point(x, y);
                _conteiner.Controls.Add(_btn_mensagem);
            }
            if (_btn_calc.Visible)
            {
                x = x - (_btn_calc.Width + sp);
                _btn_calc.Location = new Point(x, y);
                _conteiner.Controls.Add(_btn_calc);
            }
            if (_btn_search.Visible)
            {
                x = x - (_btn_search.Width + sp);
                _btn_search.Location = new Point(x, y);
                _conteiner.Controls.Add(_btn_search);
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult closes it and returns Abort to the
            // caller of ShowDialog.
            _form.DialogResult = DialogResult.Abort;
        }

        private void btn_calc_Click(object sender, EventArgs e)
        {
            // Paths are tried in order and the first one that exists is launched. The alert shows
            // only when none of the four exists.
            if (Ldx_File.Existe("\\windows\\calc.exe"))
            { Ldx_System.ShellExecute("\\windows\\calc.exe", "", false); return; }
            if (Ldx_File.Existe("mscalc.exe"))
            { Ldx_System.ShellExecute("mscalc.exe", "", false); return; }
            if (Ldx_File.Existe("\\windows\\mscalc.exe"))
            { Ldx_System.ShellExecute("\\windows\\mscalc.exe", "", false); return; }
            if (Ldx_File.Existe("\\windows\\mobilecalculator.exe"))
            { Ldx_System.ShellExecute("\\windows\\mobilecalculator.exe", "", false); return; }

            Ldx_MBox.Alerta("Calculadora do Windows não foi encontrada!");
        }

        private void btn_mensagem_Click(object sender, EventArgs e)
        {
            // The hook runs before StartMensagem reads _modulo and _cliente, so changes it makes
            // to Modulo or Cliente reach the messages form.
            if (_beforestartmensagem != null)
            { _beforestartmensagem(this, EventArgs.Empty); }

            Class_Fo_Mensagem.StartMensagem(_form, _modulo, _cliente);
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            // A missing module and a module without help both give the same alert.
            if (_modulo == null) { Ldx_MBox.Alerta("Não existe help para este modulo!"); return; }
            if (!_modulo.ExisteHelp()) { Ldx_MBox.Alerta("Não existe help para este modulo!"); return; }

            // The help form is created on first use and reused afterwards, reinitialized for this
            // module on each click.
            if (Class_Fo_Help.Form == null)
            {
                Class_Fo_Help.Form = new Fo_Help();
            }
            Class_Fo_Help.IniciarForm(_modulo);
            Ldx_Dialogs.ShowDialog((Form)Class_Fo_Help.Form, _form);
        }

        private void _btn_search_Click(object sender, EventArgs e)
        {
            if (_onclicksearch != null)
            { _onclicksearch(this, EventArgs.Empty); }
        }

        /// <summary>
        /// On the first call this removes the calculator, close, help and messages buttons from the
        /// container, detaches all five click handlers, disposes the five buttons and sets them to
        /// null. Any later call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                    _conteiner.Controls.Remove(_btn_calc);
                    _conteiner.Controls.Remove(_btn_close);
                    _conteiner.Controls.Remove(_btn_help);
                    _conteiner.Controls.Remove(_btn_mensagem);
                    _btn_close.Click -= new System.EventHandler(this.btn_close_Click);
                    _btn_calc.Click -= new System.EventHandler(this.btn_calc_Click);
                    _btn_mensagem.Click -= new System.EventHandler(this.btn_mensagem_Click);
                    _btn_search.Click -= new EventHandler(this._btn_search_Click);
                    _btn_help.Click -= new System.EventHandler(this.btn_help_Click);
                    _btn_calc.Dispose();
                    _btn_close.Dispose();
                    _btn_help.Dispose();
                    _btn_mensagem.Dispose();
                    _btn_search.Dispose();
                    _btn_calc = null;
                    _btn_close = null;
                    _btn_help = null;
                    _btn_mensagem = null;
                    _btn_search = null;
                }

            }
            disposed = true;
        }

        /// <summary>
        /// The form controller classes call this on the old toolbar before building a new one in
        /// each IniciaForm.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
