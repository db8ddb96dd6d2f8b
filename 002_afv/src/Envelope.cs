/*
 * Reads and writes envelope files through the LME library. An envelope has a header (creation and
 * expiry dates, sender, recipient, subject), a list of key/value slots and a list of attached file
 * objects. The constructor that takes a file name loads the envelope at once and sets Failed when
 * loading fails; SaveToFile writes the in-memory state to a fresh file. The TYPE slot is kept out
 * of Slots, held in TYPE and written back before the other slots. HeaderToDataBase walks a folder
 * of envelopes and hands each one on according to its type.
 */
using System;
using System.Landix;
using System.Collections.Generic;
using ralraro;
using ldxDatabase;

namespace afv
{
    /// <summary>
    /// Saved in the TYPE slot as its integer value, so member order fixes the stored numbers: NONE
    /// 0, MENSAGEM 1, FILESREGRA 2, MENSAGEMTS 3.
    /// </summary>
    public enum TPENVELOP { NONE, MENSAGEM, FILESREGRA, MENSAGEMTS }

    public class Envelope
    {
        private const string CHAVE_TYPE = "TYPE";

        private string _filename = "";
        private DateTime _criacao = System.DateTime.Now;
        private DateTime _vencimento = System.DateTime.Now;
        private string _from = "";
        private string _to = "";
        private string _assunto = "";
        private List<afv.EnvelopeSlot> _slots = new System.Collections.Generic.List<EnvelopeSlot>();
        private List<afv.EnvelopeObj> _objs = new List<EnvelopeObj>();
        private TPENVELOP _typeenve;
        /// <summary>
        /// Read mode defaults to true, so an envelope made with the parameterless constructor
        /// refuses SaveToFile.
        /// </summary>
        private bool _read = true;
        private bool _failed = false;
        /// <summary>
        /// LME handle shared by loading and extraction. Each use opens it from the file and closes
        /// it afterwards.
        /// </summary>
        private int _handle;

        public string FileName
        {
            get { return _filename; }
        }

        public DateTime Criacao
        {
            get { return _criacao; }
            set { _criacao = value; }
        }

        public DateTime Vencimento
        {
            get { return _vencimento; }
            set { _vencimento = value; }
        }

        public string From
        {
            get { return _from; }
            set { _from = value; }
        }

        public string To
        {
            get { return _to; }
            set { _to = value; }
        }

        public string Assunto
        {
            get { return _assunto; }
            set { _assunto = value; }
        }

        public List<EnvelopeSlot> Slots
        {
            get { return _slots; }
            set { _slots = value; }
        }

        public List<EnvelopeObj> Objs
        {
            get { return _objs; }
            set { _objs = value; }
        }

        public bool Read
        {
            get { return _read; }
        }

        public TPENVELOP TYPE
        {
            get { return _typeenve; }
            set { _typeenve = value; }
        }

        public bool Failed
        {
            get { return _failed; }
        }

        public Envelope()
        {
            _failed = false;
            _read = true;
        }

        public Envelope(String filename, bool read)
        {
            _filename = filename;
            _read = read;
            _failed = !LoadEnvelope();
        }

        private bool LoadEnvelope()
        {
            // A missing file is an error only in read mode. In write mode it is treated as a new
            // envelope and counts as loaded.
            if (!Ldx_File.Existe(_filename))
            {
                if (!_read)
                    return true;

                return false;
            }

            if (!LME.lme_islme(_filename))
                return false;

            if (!LME.lme_reset(ref _handle, _filename))
                return false;

            _criacao = LME.lme_get_create_date(ref _handle);
            _vencimento = LME.lme_get_ttl_date(ref _handle);
            _from = LME.lme_get_from(ref _handle);
            _to = LME.lme_get_to(ref _handle);
            _assunto = LME.lme_get_subject(ref _handle);

            int cnt = LME.lme_slot_get_count(ref _handle);
            // Slots are numbered from 1 up to the count. The TYPE value is parsed as an integer,
            // and a non-numeric value makes Convert.ToInt32 throw.
            for (int i = 1; i <= cnt; i++)
            {
                String chave = LME.lme_slot_get_key_bynum(ref _handle, i);

                if (chave != CHAVE_TYPE)
                    _slots.Add(new EnvelopeSlot(chave, LME.lme_slot_get_value_bynum(ref _handle, i)));
                else
                    _typeenve = (TPENVELOP)Convert.ToInt32(LME.lme_slot_get_value_bynum(ref _handle, i));

            }

            int cntobj = LME.lme_obj_count(ref _handle);
            for (int o = 1; o <= cntobj; o++)
            {
                // Each object keeps its 1-based position, which ExtractObjeto later passes back to
                // the library.
                _objs.Add(new EnvelopeObj(LME.lme_obj_get_filename(ref _handle, o), LME.lme_obj_get_mimetype(ref _handle, o), LME.lme_obj_get_size(ref _handle, o), o));
            }

            LME.lme_close(ref _handle);

            return true;
        }

        public bool SaveToFile()
        {
            if (_read)
            {
                Ldx_MBox.Erro("Envelope aberto em modo de leitura!");
                return false;
            }

            // Any existing file is deleted before rewriting, so the result holds only the current
            // in-memory state.
            if (Ldx_File.Existe(_filename))
                Ldx_File.Deleta(_filename);

            int _h = 0;
            if (!LME.lme_rewrite(ref _h, _filename))
                return false;

            LME.lme_set_create_date(ref _h, _criacao);
            LME.lme_set_ttl_date(ref _h, _vencimento);
            LME.lme_set_from(ref _h, _from);
            LME.lme_set_to(ref _h, _to);
            LME.lme_set_subject(ref _h, _assunto);

            LME.lme_set_slot(ref _h, CHAVE_TYPE, ((int)_typeenve).ToString());

            foreach (EnvelopeSlot _slot in _slots)
            {
                LME.lme_set_slot(ref _h, _slot.Chave, _slot.Value);
            }

            foreach (EnvelopeObj obj in _objs)
            {
                // Objects whose source file no longer exists are left out, and the save still
                // returns true.
                if (Ldx_File.Existe(obj.FileName))
                    LME.lme_obj_add(ref _h, obj.FileName, obj.MimeType);
            }

            LME.lme_close(ref _h);

            return true;
        }

        public bool HeaderToDataBase(string path)
        {

            // Uses no instance state. With no .lme files it returns true at once; every path
            // returns true, so the result reports nothing about individual envelopes.
            string[] _files = Ldx_Diretorio.GetFiles(path, "*.lme");

            if (_files.Length <= 0)
                return true;

            foreach (string filename in _files)
            {
                Envelope _envelope = new Envelope(filename, true);

                // Envelopes that fail to load, and those of type NONE, are deleted. The other
                // types are passed on and the file is not deleted here.
                if (_envelope.Failed)
                {
                    Ldx_File.Deleta(filename);
                    continue;
                }

                switch (_envelope.TYPE)
                {
                    case TPENVELOP.NONE:
                        Ldx_File.Deleta(filename);
                        break;
                    case TPENVELOP.MENSAGEM:
                        Mensagem.EnvelopeToDataBase(_envelope);
                        break;
                    case TPENVELOP.FILESREGRA:
                        GlobalVars.EnvelopeToFiles(_envelope);
                        break;
                    case TPENVELOP.MENSAGEMTS:
                        Mensagem.EnvelopeToDataBase(_envelope);
                        break;
                }
            }

            return true;
        }

        public bool ExtractObjetos(string pathout)
        {
            LME.lme_reset(ref _handle, _filename);
            bool ret = LME.lme_obj_extract_all(ref _handle, pathout);
            LME.lme_close(ref _handle);
            return ret;
        }

        public bool ExtractObjeto(string pathout, string filename)
        {
            bool ret = false;

            LME.lme_reset(ref _handle, _filename);
            foreach (EnvelopeObj obj in _objs)
            {
                // Names are compared lowercased, so matching ignores case. The first object that
                // extracts successfully ends the search.
                if (obj.FileName.ToLower() == filename.ToLower())
                    if (LME.lme_obj_extract(ref _handle, obj.Index, pathout))
                    {
                        ret = true;
                        break;
                    }
            }

            LME.lme_close(ref _handle);

            return ret;
        }
    }
}
