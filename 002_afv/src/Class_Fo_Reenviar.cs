/*
 * Lists backed-up export files and resends one of them. ExisteDescarga and InicializaForm both
 * read the same backup folder. InicializaForm shows, in reverse name order, each file name that is
 * exactly 18 characters long, rearranged into date and time text. Enviar copies the chosen backup
 * over a fixed file in the export folder and runs the resend transfer through the transmission
 * gauge form, configuring the connection first when it is not set up.
 */
using System;
using System.IO;
using System.Landix;
using System.Windows.Forms;
using System.Collections;

namespace afv
{
    public static class Class_Fo_Reenviar
    {
        private static Fo_Reenviar _form;

        public static Fo_Reenviar Form
        {
            get { return _form; }
            set { _form = value; }
        }

        public static bool ExisteDescarga()
        {
            String[] files = Directory.GetFiles(@"\landix\datexp\bak\", "*.*");
            // True when the folder holds any file at all, including names InicializaForm would not
            // list.
            return (files.Length > 0);
        }

        public static void InicializaForm()
        {
            Log _log = new Log(new Modulo(Modulo.TPModulos.REENVIARDESCARGA), GlobalVars.Usuario);
            _log.GravaLog(Modulo.TPAcao.EXECUTAR);

            Form.lvw_arquivo.BeginUpdate();
            Form.lvw_arquivo.Items.Clear();

            String[] _row = new String[2];
            String[] files = Directory.GetFiles(@"\landix\datexp\bak\", "*.*");
            System.Collections.ArrayList alFiles = new System.Collections.ArrayList(files);
            // LstReverserClass compares y to x, so the sort comes out in descending
            // case-insensitive order.
            alFiles.Sort(0, files.Length, new LstReverserClass());

            foreach (String file in alFiles)
            {
                String filename = Path.GetFileName(file);
                if (filename.Length == 18)
                {
                    // Characters 6-7, 4-5 and 0-3 are joined with slashes, and 8-9, 10-11 and
                    // 12-13 with colons. The full path goes into the second column, which Enviar
                    // reads.
                    _row[0] = filename.Substring(6, 2) + "/" + filename.Substring(4, 2) + "/" + filename.Substring(0, 4) + " " + filename.Substring(8, 2) + ":" + filename.Substring(10, 2) + ":" + filename.Substring(12, 2);
                    _row[1] = file;
                    ListViewItem lstitm = new ListViewItem(_row);
                    Form.lvw_arquivo.Items.Add(lstitm);
                }
            }
            Form.lvw_arquivo.EndUpdate();
        }

        public class LstReverserClass : IComparer
        {
            int IComparer.Compare(Object x, Object y)
            {
                return ((new CaseInsensitiveComparer()).Compare(y, x));
            }
        }

        public static bool Enviar()
        {
            ListView.SelectedIndexCollection col = Form.lvw_arquivo.SelectedIndices;

            if (col.Count <= 0)
            {
                Ldx_MBox.Alerta("Escolha uma descarga!");
                return false;
            }

            // Only the first selected row is used. Its path column is copied, overwriting any
            // existing file, onto a fixed file name in the export folder.
            if (Ldx_File.Copia(Form.lvw_arquivo.Items[col[0]].SubItems[1].Text, @"\landix\datexp\87654321.zfx", true))
            {
                Conexao _conn = new Conexao();
                if (!_conn.Configurada())
                {
                    Ldx_MBox.Alerta("Configuração da trasmissão não foi realizada.");

                    // If configuration does not succeed, the send stops with false. After
                    // configuring, a new Conexao is built before the transfer.
                    if (!Class_Fo_Home.ConfigurarConexao(Form))
                        return false;

                    _conn = new Conexao();
                }

                LmmcReenviarBackup pExportar = new LmmcReenviarBackup(_conn); ;
                Class_Fo_GaugeTransmissao.Form = new Fo_GaugeTransmissao();
                Class_Fo_GaugeTransmissao.IniciaForm(pExportar, "Reenvio de Descarga");
                Class_Fo_GaugeTransmissao.Form.Show();
                // The gauge form is shown modeless while Execute runs the transfer, then closed
                // and disposed whatever the result.
                bool ret = Class_Fo_GaugeTransmissao.Execute(GlobalVars.Usuario);
                Class_Fo_GaugeTransmissao.Form.Close();
                Class_Fo_GaugeTransmissao.Form.Dispose();

                if (ret)
                {
                    Ldx_MBox.Informa("Backup reenviado com sucesso!");
                    return true;
                }

                return false;
            }

            Ldx_MBox.Erro("Falha ao copiar arquivo de descarga!");
            return false;
        }

        internal static void DestroyCloseForm()
        {
        }
    }
}
