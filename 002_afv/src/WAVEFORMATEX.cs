/*
 * Reads and writes the format fields of a WAV file. SeekTo puts a stream at the format tag (byte
 * 20), Read then fills the six fields, and Skip jumps to byte 44, where sample data begins.
 */
using System.IO;
using Microsoft.WindowsCE.Forms;

namespace afv
{
public partial class Wave
	{
	public class WAVEFORMATEX
		{
		protected const int WF_OFFSET_FORMATTAG = 20;
		protected const int WF_OFFSET_CHANNELS = 22;
		protected const int WF_OFFSET_SAMPLESPERSEC = 24;
		protected const int WF_OFFSET_AVGBYTESPERSEC = 28;
		protected const int WF_OFFSET_BLOCKALIGN = 32;
		protected const int WF_OFFSET_BITSPERSAMPLE = 34;
		public const int WF_OFFSET_DATA = 44;
		public ushort   wFormatTag;
		public ushort   nChannels; 
		public uint    nSamplesPerSec; 
		public uint    nAvgBytesPerSec; 
		public ushort   nBlockAlign; 
		public ushort   wBitsPerSample; 
		public void SeekTo(Stream fs)
			{
			fs.Seek(WF_OFFSET_FORMATTAG, SeekOrigin.Begin);
			}
		public void Skip(Stream fs)
			{
			fs.Seek(WF_OFFSET_DATA, SeekOrigin.Begin);
			}
		public void Read(BinaryReader rdr)
			{
			wFormatTag = rdr.ReadUInt16();
			nChannels = rdr.ReadUInt16();
			nSamplesPerSec = rdr.ReadUInt32();
			nAvgBytesPerSec = rdr.ReadUInt32();
			nBlockAlign = rdr.ReadUInt16();
			wBitsPerSample = rdr.ReadUInt16();
			// Two more 32-bit values are read and discarded: 20 + 16 format bytes + 8 leaves the
			// reader at byte 44.
			rdr.ReadUInt32();
			rdr.ReadUInt32();
			}
		/// <summary>
		/// Writes only the 16 format bytes, not the two values Read skips.
		/// </summary>
		public void Write(BinaryWriter wrtr)
			{
			wrtr.Write(wFormatTag);
			wrtr.Write(nChannels);
			wrtr.Write(nSamplesPerSec);
			wrtr.Write(nAvgBytesPerSec);
			wrtr.Write(nBlockAlign);
			wrtr.Write(wBitsPerSample);
			}
		}	
	}
}
