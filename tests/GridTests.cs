using System;
using System.Data;
using System.Drawing;
using System.Landix;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    public class GridTests
    {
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
    }
}
