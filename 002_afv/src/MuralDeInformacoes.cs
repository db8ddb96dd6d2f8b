/*
 * Shows the information board. Exibir checks that table TMVSMUR exists, has BuildHTML write an
 * index.htm page into the HTML media folder, and opens that page modally in the shared HTML form.
 * BuildHTML first deletes every file in that folder, then writes a title band followed by a pair
 * of tables for each TMVSMUR row ordered by title, or a single notice when the table has no rows.
 * The static fields hold the requested title and the current row's values while it is written. The
 * wait cursor is hidden on every return path.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using ldxDatabase;
using ralraro;

namespace afv
{
    public static class MuralDeInformacoes
    {
        private static string _codigo;
        private static string _titulo;
        private static string _tituloinfo;
        private static string _informacao;

        public static bool Exibir(Form _form, string titulo)
        {
            Ldx_Cursor.Show();

            // Without the table nothing is built and false is returned.
            if (!GlobalVars.Conexao.ExistTable("TMVSMUR"))
            {
                Ldx_Cursor.Hide();
                return false;
            }

            _titulo = titulo;
            string _arqindex = "";

            // BuildHTML also returns true for an empty table, so the dialog opens showing the
            // notice page. Only a failure to create the file skips the dialog.
            if (BuildHTML(GlobalVars.PathMidia_Html, ref _arqindex))
            {
                if (Class_Fo_HTML.Form == null)
                    Class_Fo_HTML.Form = new Fo_HTML();

                Class_Fo_HTML.Navigate(_arqindex, "Informações:");

                Ldx_Cursor.Hide();
                Ldx_Dialogs.ShowDialog(Class_Fo_HTML.Form, _form);
                return true;
            }

            Ldx_Cursor.Hide();
            return false;

        }

       
        private static bool BuildHTML(string _pathhtml, ref string _arqindex)
        {
            _arqindex = _pathhtml + "index.htm";

            // Clears the folder before querying, so earlier files are gone even if writing fails
            // later.
            Ldx_Diretorio.DeletaFiles(_pathhtml, "*.*");          

            bool ret = false;

             string txt = " SELECT " +
                          "  CDMUR,           DSTITU,          DSINFO,          DTINI,           DTFIM,           IDENV " +
                          "  FROM TMVSMUR " +
                          "  ORDER BY DSTITU ";

            Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(txt);

            // A non-empty reader already sits on the first row, so the do-while writes that row
            // before Next is called, and Next returning false ends the loop. Example: three rows
            // produce three title-and-text table pairs.
            if (!dr.IsEmpty)
            {
                // A zero handle means the file could not be created. The reader is closed and
                // disposed before the error is shown.
                IntPtr h = TextFile.rewrite(_arqindex, 1024);
                if (h == IntPtr.Zero)
                {
                    dr.Close();
                    dr.Dispose();
                    Ldx_MBox.Erro("Erro ao Criar Arquivo HTML do Mural de Informações");
                    return false;
                }

                TextFile.writeln(h, "<HTML>");
                TextFile.writeln(h, "  <HEAD>");
                TextFile.writeln(h, "    <TITLE>" + _titulo + "</TITLE>");
                TextFile.writeln(h, "  </HEAD>");
                TextFile.writeln(h, "  <BODY>");
                TextFile.writeln(h, "  <FONT SIZE='2'>");
                TextFile.writeln(h, "    <table width=\"100%\" border=1 cellspacing=0 cellpadding=1 bordercolor = \"MidnightBlue\">");
                TextFile.writeln(h, "    <tr border=\"1\" bordercolor=\"MidnightBlue\" width=\"100%\" height=\"100%\"> <td width=\"10%\" bgcolor= \"MidnightBlue\"> <font  size = '4' color= \"white\"><B><CENTER>" + _titulo + "</CENTER></B></td> </tr>");
                TextFile.writeln(h, "</TABLE>");
                TextFile.writeln(h, "<BR>");


                do
                {
                    // The current row's code, title and information go into the static fields
                    // before its two tables are written.
                    _codigo = dr.FieldByName("CDMUR").AsString;
                    _tituloinfo = dr.FieldByName("DSTITU").AsString;
                    _informacao = dr.FieldByName("DSINFO").AsString;

                    TextFile.writeln(h, "    <table width=\"100%\" border=1 cellspacing=0 cellpadding=2 bordercolor = \"DodgerBlue\">");
                    TextFile.writeln(h, "    <tr border=\"1\" bordercolor=\"DodgerBlue\" width=\"100%\" height=\"100%\"> <td width=\"10%\" bgcolor= \"DodgerBlue\"> <font  size = '2' color= \"white\"><B><CENTER>" + _tituloinfo + "</CENTER></B></td> </tr>");
                    TextFile.writeln(h, "</TABLE>");

                    TextFile.writeln(h, "    <table width=\"100%\" border=1 cellspacing=0 cellpadding=2 bordercolor = \"DodgerBlue\">");
                    TextFile.writeln(h, "    <tr border=\"1\" bordercolor=\"DodgerBlue\" width=\"100%\" height=\"100%\"> <td width=\"10%\" bgcolor= \"White\"> <font  size = '2' color= \"Blue\"><B>" + _informacao + "</B></td> </tr>");
                    TextFile.writeln(h, "</TABLE>");
                    TextFile.writeln(h, "<BR>");

                } while (dr.Next());

                TextFile.writeln(h, "</BODY>");
                TextFile.writeln(h, "</HTML>");
                TextFile.close(h);

                ret = true;
            }
            else
            {
                // When the table has no rows, a page with one red notice row is written instead,
                // and ret is still set to true.
                IntPtr h = TextFile.rewrite(_arqindex, 1024);
                if (h == IntPtr.Zero)
                {
                    dr.Close();
                    dr.Dispose();
                    Ldx_MBox.Erro("Erro ao Criar Arquivo HTML de Mural de Recados!");
                    return false;
                }

                TextFile.writeln(h, "<HTML>");
                TextFile.writeln(h, "  <HEAD>");
                TextFile.writeln(h, "    <TITLE>" + _titulo + "</TITLE>");
                TextFile.writeln(h, "  </HEAD>");
                TextFile.writeln(h, "  <BODY>");
                TextFile.writeln(h, "  <FONT SIZE='2'>");
                TextFile.writeln(h, "    <table width=\"100%\">");
                TextFile.writeln(h, "    <tr border=\"1\" bordercolor=#FFFFFF width=\"100%\" height=\"100%\" bgcolor=\"red\">");
                TextFile.writeln(h, "    <td width=\"100%\"><font size = '2' color=#FFFFFF><center><B>Não ha Informações para Exibir no Mural!</center></B></font></td>");
                TextFile.writeln(h, "</TABLE>");
                TextFile.writeln(h, "</BODY>");
                TextFile.writeln(h, "</HTML>");
                TextFile.close(h);

                ret = true;

            }

            dr.Close();
            dr.Dispose();

            return ret;
          
        }
    }
}
