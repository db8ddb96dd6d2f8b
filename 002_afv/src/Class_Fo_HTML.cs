/*
 * Shows a local HTML file in one shared form: Navigate sets the title label, reads the whole file
 * with the system's default encoding and assigns the text to the browser control, so Form must be
 * set first.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;


namespace afv
{
    //classe de form de navegacao local
    public static class Class_Fo_HTML
    {
        private static Fo_HTML _form;

        public static Fo_HTML Form
        {
            get { return _form; }
            set { _form = value; }
        }

        public static void Navigate(string _file, string titulo)
        {
            Form.lbl_titulo.Text = titulo;

            StreamReader sr = new StreamReader(_file, System.Text.Encoding.Default);

            String infocarga = sr.ReadToEnd();

            sr.Close();

            Form.wbs_infomacao.DocumentText = infocarga;
        }
    }
}
