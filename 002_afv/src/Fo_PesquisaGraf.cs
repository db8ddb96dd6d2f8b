/*
 * Shows a chart of answered and unanswered counts, and a combo box that switches it between pie
 * and bar. A background image, loaded only if its file exists, is stretched over the client area
 * on every paint. Closing the form calls Class_Fo_PesquisaGraf.DestroyCloseForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;
using System.ComponentModel;

namespace afv
{
    public class Fo_PesquisaGraf : Form
    {
        private IContainer components = null;
        private MainMenu mainMenu1;
        private PanelTransparente panelTransparente1;
        public PanelTransparente pnl_cabecalho;
        public LabelTransparente lbl_relatorio;
        public ChartControl cht_pesq;
        private Panel panel1;
        private Label label1;
        public ComboBox cbx_opcao;

        private Bitmap _image;

        /// <summary>
        /// The bitmap stays null when the file is absent, in which case Paint draws nothing and
        /// Configura receives null.
        /// </summary>
        public Fo_PesquisaGraf()
        {
            // Fundo do Formulario //////////////////////////////
            if (Ldx_File.Existe(GlobalVars.img_fundo_240X296))
                _image = new Bitmap(GlobalVars.img_fundo_240X296);

            InitializeComponent();

            PanelTransparente.Configura(this, _image);
            LabelTransparente.Configura(this, _image);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ChartSerie chartSerie1 = new ChartSerie();
            ChartValue chartValue1 = new ChartValue();
            ChartValue chartValue2 = new ChartValue();
            this.mainMenu1 = new MainMenu();
            this.panelTransparente1 = new PanelTransparente();
            this.cht_pesq = new ChartControl();
            this.panel1 = new Panel();
            this.cbx_opcao = new ComboBox();
            this.label1 = new Label();
            this.pnl_cabecalho = new PanelTransparente();
            this.lbl_relatorio = new LabelTransparente();
            this.panelTransparente1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnl_cabecalho.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTransparente1
            // 
            this.panelTransparente1.Controls.Add(this.cht_pesq);
            this.panelTransparente1.Controls.Add(this.panel1);
            this.panelTransparente1.Dock = DockStyle.Fill;
            this.panelTransparente1.Location = new Point(0, 21);
            this.panelTransparente1.Name = "panelTransparente1";
            this.panelTransparente1.Size = new Size(240, 273);
            // 
            // cht_pesq
            // 
            this.cht_pesq.Chart.BackColor = SystemColors.Info;
            this.cht_pesq.Chart.ChartType = ChartTypes.Barrass3;
            this.cht_pesq.Chart.Grid.BackColor = Color.White;
            this.cht_pesq.Chart.Grid.DrawLineX = true;
            this.cht_pesq.Chart.Grid.DrawLineY = true;
            this.cht_pesq.Chart.Grid.LineColor = Color.Gray;
            this.cht_pesq.Chart.Legend.Align = AlignLegenda.Right;
            this.cht_pesq.Chart.Legend.BackColor = SystemColors.Info;
            this.cht_pesq.Chart.Legend.CasasDecimal = 2;
            this.cht_pesq.Chart.Legend.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.cht_pesq.Chart.Legend.ForeColor = SystemColors.WindowText;
            this.cht_pesq.Chart.Legend.Style = Style.Rectangle;
            this.cht_pesq.Chart.Legend.ValueFormat = ValueFormat.Percent;
            this.cht_pesq.Chart.Legend.Visible = true;
            chartSerie1.Color = Color.Red;
            chartValue1.Color = Color.Red;
            chartValue1.Label = "Respondidas";
            chartValue1.Value = 70F;
            chartValue2.Color = Color.Black;
            chartValue2.Label = "Não Respodidas";
            chartValue2.Value = 50F;
            chartSerie1.Items.AddRange(new ChartValue[] {
            chartValue1,
            chartValue2});
            chartSerie1.Text = "Não Respondidas";
            this.cht_pesq.Chart.Series.Items.AddRange(new ChartSerie[] {
            chartSerie1});
            this.cht_pesq.Chart.Titles.Align = AlignTitle.Center;
            this.cht_pesq.Chart.Titles.BackColor = SystemColors.Info;
            this.cht_pesq.Chart.Titles.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.cht_pesq.Chart.Titles.ForeColor = SystemColors.WindowText;
            this.cht_pesq.Chart.Titles.Text = "Resumo de Respostas";
            this.cht_pesq.Chart.Titles.Visible = true;
            this.cht_pesq.Chart.XAxis.Label = "";
            this.cht_pesq.Chart.XAxis.LabelColor = Color.Black;
            this.cht_pesq.Chart.XAxis.LabelFont = new Font("Arial", 8F, FontStyle.Regular);
            this.cht_pesq.Chart.XAxis.MajorTickColor = Color.Red;
            this.cht_pesq.Chart.XAxis.TickLabelColor = Color.Black;
            this.cht_pesq.Chart.XAxis.TickLabelFont = new Font("Arial", 8F, FontStyle.Regular);
            this.cht_pesq.Chart.YAxis.CasasDecimais = 0;
            this.cht_pesq.Chart.YAxis.Label = "Qtd.Perguntas";
            this.cht_pesq.Chart.YAxis.LabelColor = Color.Black;
            this.cht_pesq.Chart.YAxis.LabelFont = new Font("Arial", 8F, FontStyle.Regular);
            this.cht_pesq.Chart.YAxis.MajorTickColor = Color.Red;
            this.cht_pesq.Chart.YAxis.MajorTickCount = 5;
            this.cht_pesq.Chart.YAxis.MinorTickColor = Color.Black;
            this.cht_pesq.Chart.YAxis.MinorTickCount = 4;
            this.cht_pesq.Chart.YAxis.TickLabelColor = Color.Black;
            this.cht_pesq.Chart.YAxis.TickLabelFont = new Font("Arial", 8F, FontStyle.Regular);
            this.cht_pesq.Dock = DockStyle.Fill;
            this.cht_pesq.Location = new Point(0, 0);
            this.cht_pesq.Name = "cht_pesq";
            this.cht_pesq.Size = new Size(240, 248);
            this.cht_pesq.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbx_opcao);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 248);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 25);
            // 
            // cbx_opcao
            // 
            this.cbx_opcao.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.cbx_opcao.Items.Add("Pizza");
            this.cbx_opcao.Items.Add("Barra");
            this.cbx_opcao.Location = new Point(57, 3);
            this.cbx_opcao.Name = "cbx_opcao";
            this.cbx_opcao.Size = new Size(178, 20);
            this.cbx_opcao.TabIndex = 1;
            this.cbx_opcao.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.label1.Location = new Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(47, 13);
            this.label1.Text = "Opções";
            // 
            // pnl_cabecalho
            // 
            this.pnl_cabecalho.Controls.Add(this.lbl_relatorio);
            this.pnl_cabecalho.Dock = DockStyle.Top;
            this.pnl_cabecalho.Location = new Point(0, 0);
            this.pnl_cabecalho.Name = "pnl_cabecalho";
            this.pnl_cabecalho.Size = new Size(240, 21);
            // 
            // lbl_relatorio
            // 
            this.lbl_relatorio.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.lbl_relatorio.ForeColor = Color.White;
            this.lbl_relatorio.Location = new Point(3, 4);
            this.lbl_relatorio.Name = "lbl_relatorio";
            this.lbl_relatorio.Size = new Size(149, 12);
            this.lbl_relatorio.TabIndex = 1;
            this.lbl_relatorio.Text = "Gráfico";
            this.lbl_relatorio.TextAlign = ContentAlignment.TopLeft;
            // 
            // Fo_PesquisaGraf
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.panelTransparente1);
            this.Controls.Add(this.pnl_cabecalho);
            this.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.Location = new Point(0, 0);
            this.Menu = this.mainMenu1;
            this.Name = "Fo_PesquisaGraf";
            this.Text = "PocketSale";
            this.WindowState = FormWindowState.Maximized;
            this.Paint += new PaintEventHandler(this.Fo_PesquisaGraf_Paint);
            this.Closed += new EventHandler(this.Fo_PesquisaGraf_Closed);
            this.panelTransparente1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnl_cabecalho.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Scales the whole source image onto the client rectangle.
        /// </summary>
        private void Fo_PesquisaGraf_Paint(object sender, PaintEventArgs e)
        {
            if (_image != null)
                e.Graphics.DrawImage(_image, this.ClientRectangle, new Rectangle(0, 0, _image.Width, _image.Height), GraphicsUnit.Pixel);
        }

        private void Fo_PesquisaGraf_Closed(object sender, EventArgs e)
        {
            Class_Fo_PesquisaGraf.DestroyCloseForm();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 ("Barra") picks bars. Index 0 ("Pizza"), and -1 when nothing is selected,
            // pick the pie chart; Update redraws with the new type.
            if (cbx_opcao.SelectedIndex > 0)
            {
                this.cht_pesq.Chart.ChartType = ChartTypes.Barrass3;
                this.cht_pesq.Chart.Update();
            }
            else
            {
                this.cht_pesq.Chart.ChartType = ChartTypes.Pizza;
                this.cht_pesq.Chart.Update();
            }
        }
    }
}
