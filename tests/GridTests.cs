using System;
using System.Data;
using System.Drawing;
using System.Landix;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    public class GridTests
    {
        // A return list as Class_Fo_Retorno builds it: the order's date, value and client.
        private static Ldx_DbDataTable Retornos()
        {
            DataTable t = new DataTable("TMVSCBPEDRETORNO");
            t.Columns.Add("CDPED", typeof(string));
            t.Columns.Add("DSRAZ", typeof(string));
            t.Columns.Add("VLPED", typeof(decimal));
            t.Columns.Add("DSMSG", typeof(string));
            t.Rows.Add("1", "ALFA", 10.5m, "");
            t.Rows.Add("2", "BETA", 20m, "SEM ESTOQUE");
            t.Rows.Add("3", "GAMA", 30m, "");
            return new Ldx_DbDataTable(t);
        }

        private static Form Tela(out DataGrid dg)
        {
            Form f = new Form();
            f.ClientSize = new Size(240, 160);
            dg = new DataGrid();
            dg.Dock = DockStyle.Fill;
            dg.RowHeadersVisible = false;
            f.Controls.Add(dg);
            f.Show();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void GridShowsTheRowsInTheCallersColumnsAndReadsTheSelectedRow()
        {
            DataGrid dg;
            using (Form f = Tela(out dg))
            {
                // The order-status list (Class_Fo_PedidoStatus) as Equipe lays it out.
                DataTable t = new DataTable("TMVSCAB");
                t.Columns.Add("CDPED", typeof(string));
                t.Columns.Add("DSRAZ", typeof(string));
                t.Columns.Add("VLPED", typeof(decimal));
                t.Columns.Add("DTPED", typeof(DateTime));
                t.Columns.Add("STATUS", typeof(string));
                t.Columns.Add("DSCNPG", typeof(string));
                t.Columns.Add("DSFRM", typeof(string));
                t.Rows.Add("1", "ALFA", 10.5m, new DateTime(2026, 1, 2), "OK", "A VISTA", "DINHEIRO");
                t.Rows.Add("2", "BETA", 20m, new DateTime(2026, 1, 3), "ERRO", "30 DIAS", "BOLETO");
                t.Rows.Add("3", "GAMA", 30m, new DateTime(2026, 1, 4), "OK", "A VISTA", "DINHEIRO");
                Ldx_DbDataTable dt = new Ldx_DbDataTable(t);
                dt.Sort("DSRAZ DESC");
                Ldx_DataGrid grid = new Ldx_DataGrid(dg, dt);
                new Equipe().MontarGridCabStsPed(grid);
                Application.DoEvents();

                GridColumnStylesCollection cols = dg.TableStyles[0].GridColumnStyles;
                Assert.Equal(6, cols.Count);
                Assert.Equal("Cliente", cols[2].HeaderText);
                Assert.Equal(dg.ClientSize.Width * 70 / 100, cols[2].Width);
                Assert.Equal("GAMA", dg[0, 2]);
                Assert.Equal(20m, dg[1, 3]);
                Assert.Equal("ERRO", dg[1, 0]);

                grid.Select(1);
                Assert.True(grid.Selected);
                Assert.Equal("2", grid.FieldByName("CDPED").AsString);
                Assert.True(grid.Locate("CDPED = '1'"));
                Assert.Equal(2, grid.CurrentRowIndex);
                Assert.False(grid.Next());
                grid.Dispose();
            }
        }

        [Fact]
        public void DrawProcedureBrushReachesTheRowItNames()
        {
            DataGrid dg;
            using (Form f = Tela(out dg))
            {
                Ldx_DbDataTable dt = Retornos();
                Ldx_DataGrid grid = new Ldx_DataGrid(dg, dt);
                grid.AddCollumn("Cliente", "DSRAZ", 90);
                grid.FullRowSelect = true;
                grid.InvertSelectColor = true;
                grid.PaintGrid = true;
                // The rule of Class_Fo_Retorno: a return with a message is written in red.
                grid.LdxDrawProcedure = delegate (string col, int row, ref Brush back, ref Brush fore, ref Font font)
                {
                    dt.Position = row;
                    back = new SolidBrush(Color.White);
                    fore = new SolidBrush(dt.FieldByName("DSMSG").AsString.Trim() != "" ? Color.Red : Color.Black);
                };
                grid.LinkDataSet();
                grid.Select(0);
                Application.DoEvents();

                Color[] fundo = new Color[3];
                bool[] vermelho = new bool[3];
                using (Bitmap bmp = new Bitmap(dg.Width, dg.Height))
                {
                    dg.DrawToBitmap(bmp, new Rectangle(0, 0, dg.Width, dg.Height));
                    for (int row = 0; row < 3; row++)
                    {
                        Rectangle r = dg.GetCellBounds(row, 0);
                        fundo[row] = bmp.GetPixel(r.Right - 3, r.Top + r.Height / 2);
                        for (int x = r.Left; x < r.Right; x++)
                            for (int y = r.Top; y < r.Bottom; y++)
                            {
                                Color c = bmp.GetPixel(x, y);
                                if (c.R > 150 && c.G < 100 && c.B < 100)
                                    vermelho[row] = true;
                            }
                    }
                }
                // Row 0 is selected: its colours are inverted (black back).
                Assert.Equal(Color.Black.ToArgb(), fundo[0].ToArgb());
                Assert.Equal(Color.White.ToArgb(), fundo[1].ToArgb());
                Assert.True(vermelho[1]);
                Assert.False(vermelho[2]);
                grid.Dispose();
            }
        }

        [Fact]
        public void ClickOnCheckColumnStoresTheTrueValueInAnIntegerField()
        {
            DataGrid dg;
            using (Form f = Tela(out dg))
            {
                // As Class_Fo_MensagemSobre: the clients of a message ticked in CKECK (0/1).
                Ldx_DbDataTable dt = Retornos();
                dt.AddCollumn("CKECK", Ldx_Enum.DataTypes.Int, 0);
                Ldx_DataGrid grid = new Ldx_DataGrid(dg, dt);
                grid.AddCollumnBool("", "CKECK", 10, false, Ldx_Enum.DataTypes.Int, 0, 1);
                grid.AddCollumn("Razão", "DSRAZ", 80);
                grid.FullRowSelect = true;
                grid.LinkDataSet();
                Application.DoEvents();

                Rectangle r = dg.GetCellBounds(1, 0);
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                MethodInfo up = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
                up.Invoke(dg, new object[] { e });

                Assert.Equal(1, dt.DataSource.Rows[1]["CKECK"]);
                Assert.Equal(0, dt.DataSource.Rows[0]["CKECK"]);
                grid.Dispose();
            }
        }
    }
}
