// Stand-in for the handheld's waveIn audio recorder used by Class_Fo_RecorderWave. There is no
// microphone here: it lists one device and records silence for the time between Start and Stop
// (at most the length given to Preload), saved as a valid PCM WAV file.
using System;
using System.IO;
using System.Windows.Forms;

namespace afv
{
    public class WaveIn : IDisposable
    {
        private const ushort CANAIS = 1;
        private const uint AMOSTRAS = 11025;
        private const ushort BITS = 16;

        private uint _maxms;
        private DateTime _inicio = DateTime.MinValue;
        private DateTime _fim = DateTime.MinValue;
        private Wave.WAVEHDR _hdr = new Wave.WAVEHDR();

        public void LoadDevices(ComboBox cb)
        {
            cb.Items.Clear();
            cb.Items.Add("Microfone");
            cb.SelectedIndex = 0;
        }

        public Wave.MMSYSERR Preload(int maxms, int bufferBytes)
        {
            _maxms = (uint)maxms;
            return Wave.MMSYSERR.NOERROR;
        }

        public Wave.MMSYSERR Start()
        {
            _inicio = DateTime.Now;
            _fim = DateTime.MinValue;
            return Wave.MMSYSERR.NOERROR;
        }

        private uint Gravado()
        {
            DateTime fim = _fim != DateTime.MinValue ? _fim : DateTime.Now;
            return (uint)Math.Min(_maxms, Math.Max(0, (fim - _inicio).TotalMilliseconds));
        }

        // The recording is done once the length given to Preload is used up, or once stopped.
        public bool Done()
        {
            return _inicio != DateTime.MinValue && (_fim != DateTime.MinValue || Gravado() >= _maxms);
        }

        public Wave.MMSYSERR Stop()
        {
            if (_fim == DateTime.MinValue)
                _fim = DateTime.Now;
            return Wave.MMSYSERR.NOERROR;
        }

        public Wave.MMSYSERR Save(string fileName)
        {
            Wave.WAVEFORMATEX fmt = new Wave.WAVEFORMATEX();
            fmt.wFormatTag = Wave.WAVEHDR.WAVE_FORMAT_PCM;
            fmt.nChannels = CANAIS;
            fmt.nSamplesPerSec = AMOSTRAS;
            fmt.wBitsPerSample = BITS;
            fmt.nBlockAlign = (ushort)(CANAIS * BITS / 8);
            fmt.nAvgBytesPerSec = AMOSTRAS * fmt.nBlockAlign;

            uint bytes = (uint)((ulong)Gravado() * AMOSTRAS / 1000) * fmt.nBlockAlign;
            Wave.MMSYSERR ret = _hdr.Init(bytes, true);
            if (ret != Wave.MMSYSERR.NOERROR)
                return ret;
            _hdr.dwBytesRecorded = bytes;

            try
            {
                using (BinaryWriter w = new BinaryWriter(new FileStream(fileName, FileMode.Create)))
                {
                    w.Write(new char[] { 'R', 'I', 'F', 'F' });
                    w.Write((uint)(36 + bytes));
                    w.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                    w.Write((uint)16);
                    fmt.Write(w);
                    w.Write(new char[] { 'd', 'a', 't', 'a' });
                    w.Write(bytes);
                    return _hdr.Write(w);
                }
            }
            catch (IOException)
            {
                return Wave.MMSYSERR.WRITEERROR;
            }
        }

        public void Dispose()
        {
            _hdr.Dispose();
            _hdr.lpData = IntPtr.Zero;
        }
    }
}
