/*
 * Copies the current export file into a backup folder under a time-based name, then prunes that
 * folder. Gerar copies only when the source exists and always calls Revisar afterwards. Revisar
 * sorts the backups in descending name order, keeps the first seven, and deletes any later file
 * whose name-embedded date is more than fifteen days old.
 */
using System;
using System.Windows.Forms;
using System.Landix;
using System.Data.SqlClient;
using System.Collections;
using System.IO;

namespace afv
{
    public static class Backup
    {
        /// <summary>
        /// Age limit in days: a file is deleted only when its date plus this value is before today.
        /// </summary>
        private static int _maxdiabkp = 15;
        /// <summary>
        /// Number of entries at the top of the descending sort that are never deleted, whatever
        /// their age.
        /// </summary>
        private static int _minarqbkp = 7;

        /// <summary>
        /// Realiza o backup sempre que necessário no diretório de backup, e retorna o nome do arquivo referente ao mesmo
        /// </summary>
        public static string Gerar()
        {
            string _arquivo = "";
            if (Ldx_File.Existe(@"\landix\datexp\87654321.zfx"))
            {
                _arquivo = new Ldx_Object(DateTime.Now).CodMW().AsString + ".zfx";
                Ldx_File.Copia(@"\landix\datexp\87654321.zfx", @"\landix\datexp\bak\" + _arquivo, true);
            }

            // Runs even when no copy was made, so old backups are still pruned.
            Revisar();
            return _arquivo;
        }

        /// <summary>
        /// Realiza a revisão dos backups existentes
        /// </summary>
        private static bool Revisar()
        {
            DateTime _datahojeTime = DateTime.Now;
            string[] _arquivos = Ldx_Diretorio.GetFiles(@"\landix\datexp\bak\", "*.*");

            ArrayList _arrysort = new ArrayList(_arquivos);
            _arrysort.Sort(0, _arquivos.Length, new LstReverserClass());

            // Starting at index 7 skips the first seven sorted entries; with 10 files, only
            // indexes 7, 8 and 9 are checked.
            for (int i = _minarqbkp; i < _arrysort.Count; i++)
            {
                string _temp = Path.GetFileName(_arrysort[i].ToString());
                // The first eight characters of the name are read as year, month and day. A
                // shorter or non-numeric name makes Substring or int.Parse throw.
                DateTime _dataTimeArq = new DateTime(int.Parse(_temp.Substring(0, 4)), int.Parse(_temp.Substring(4, 2)), int.Parse(_temp.Substring(6, 2)));

                // A file dated the 1st is kept through the 16th and deleted from the 17th on.
                if (_dataTimeArq.Date.AddDays(_maxdiabkp) < _datahojeTime.Date)
                    Ldx_File.Deleta(_arrysort[i].ToString());
            }
            return true;
        }

        private class LstReverserClass : IComparer
        {
            #region IComparer Members

            /// <summary>
            /// The arguments are swapped before the comparison, which makes the sort descending and
            /// case-insensitive.
            /// </summary>
            int IComparer.Compare(object y, object x)
            {
                return new CaseInsensitiveComparer().Compare(x, y);
            }
            #endregion
        }
    }
}
