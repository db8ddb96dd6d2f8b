/*
 * Holds a foreground and background RGB pair read from TMVSCOR by color code and exposes it as
 * System.Drawing colors or HTML hex strings. With no matching row, or with the constructor that
 * takes no parameters, the pair stays black on white. SelecionaCores returns every color row
 * together with its code and description.
 */
using System;
using System.Landix;
using System.Data.SQLite;


namespace afv
{
    public class Cor
    {
        string _codigo = "";

        int fr = 0;
        int fg = 0;
        int fb = 0;

        /// <summary>
        /// The background channels default to 255, which is white; the foreground fields default to
        /// 0, which is black.
        /// </summary>
        int br = 0xFF;
        int bg = 0xFF;
        int bb = 0xFF;

        public string Fore_HexHTML
        {
            // Writes two uppercase hex digits per channel, so fr=255, fg=0, fb=16 gives #FF0010.
            get { return "#" + fr.ToString("X2") + fg.ToString("X2") + fb.ToString("X2"); }
        }

        public string Back_HexHTML
        {
            get { return "#" + br.ToString("X2") + bg.ToString("X2") + bb.ToString("X2"); }
        }

        public System.Drawing.Color BackColor
        {
            // Color.FromArgb throws if a channel is outside 0 to 255, so the stored values must
            // stay in that range.
            get { return System.Drawing.Color.FromArgb(br, bg, bb); }
        }

        public System.Drawing.Color ForeColor
        {
            get { return System.Drawing.Color.FromArgb(fr, fg, fb); }
        }

        public Cor()
        {
        }

        public Cor(string codigo)
        {
            _codigo = codigo;

            // Doubles any single quotes in the code so the value stays one SQL string literal. A
            // null code is queried as an empty string.
            string strSql = @" SELECT CDRGBB, "+
                             "        CDRGBG,"+
                             "        CDRGBR,"+ 
                             "        CDRGFB,"+ 
                             "        CDRGFG,"+
                             "        CDRGFR "+ 
                             " FROM TMVSCOR " +
                             " WHERE CDCOR = " + "'" + (_codigo ?? "").Replace("'", "''") + "'";

            Ldx_DbDataReader datareader = GlobalVars.Conexao.SelectReader(strSql);
            // With no matching row the defaults stand; the reader is closed and disposed in both
            // cases.
            if (!datareader.IsEmpty)
            {
                fr = datareader.FieldByName("CDRGFR").AsInteger;
                fg = datareader.FieldByName("CDRGFG").AsInteger;
                fb = datareader.FieldByName("CDRGFB").AsInteger;

                br = datareader.FieldByName("CDRGBR").AsInteger;
                bg = datareader.FieldByName("CDRGBG").AsInteger;
                bb = datareader.FieldByName("CDRGBB").AsInteger;
            }
            datareader.Close();
            datareader.Dispose();
        }

        public static  Ldx_DbDataTable SelecionaCores()
        {
            string sql = @" SELECT CDRGBB, "+
                          "         CDRGBG, "+
                          "         CDRGBR, "+
                          "         CDRGFB, "+
                          "         CDRGFG, "+
                          "         CDRGFR, "+
                          "         CDCOR, "+
                          "         DSCOR "+
                          " FROM TMVSCOR";

            return GlobalVars.Conexao.SelectTable(sql);
        }
    }
}
