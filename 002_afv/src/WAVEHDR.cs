using System;
using System.IO;
using System.Runtime.InteropServices;

namespace afv
{
public partial class Wave
	{
	/// <summary>
	/// Owns the unmanaged buffer in lpData, which is allocated by Read or Init and freed by
	/// Dispose.
	/// </summary>
	public class WAVEHDR : IDisposable
		{
		public const int WHDR_DONE = 1;
		public const int WHDR_PREPARED = 2;
		public const int WHDR_BEGINLOOP = 4;
		public const int WHDR_ENDLOOP = 8;
		public const int WHDR_INQUEUE = 16;
		public IntPtr lpData = IntPtr.Zero;
		public uint dwBufferLength;
		public uint    dwBytesRecorded;
		public uint    dwUser;
		public uint    dwFlags;
		public uint    dwLoops;
		public IntPtr lpNext = IntPtr.Zero;
		public uint    reserved;
		public const int WAVE_FORMAT_PCM = 1;

		// read header and data from file
		public MMSYSERR Read(BinaryReader rdr, uint readLength, int align)
			{
			uint bufLength = readLength;
			// block align (mandatory for writing wave data)
			if(bufLength % align != 0)
				{
				bufLength += (uint)(align - (bufLength % align));
				}
			// release a buffer that is too small for this read
			if(lpData != IntPtr.Zero && dwBufferLength < bufLength)
				{
				Memory.LocalFree(lpData);
				lpData = IntPtr.Zero;
				}
			// length of buffer
			dwBufferLength = bufLength;
			// allocate array for data
			byte[] data = new byte[readLength];
			// read file data
			rdr.Read(data, 0, data.Length);

			if(lpData == IntPtr.Zero)
				{
				lpData = Memory.LocalAlloc(0, bufLength);
				}

			if(lpData == IntPtr.Zero)
				{
				return MMSYSERR.NOMEM;
				}
			Marshal.Copy(data, 0, lpData, data.Length);

			return MMSYSERR.NOERROR;
			}

		// write header and data into file
		public MMSYSERR Write(BinaryWriter wrtr)
			{
			if(lpData == IntPtr.Zero)
				{
				return MMSYSERR.NOMEM;   
				}
			// allocate array for waveform data
			byte[] data = new byte[dwBytesRecorded];
			// copy waveform data
			Marshal.Copy(lpData, data, 0, data.Length);
			// write data into file
			wrtr.Write(data);
			return MMSYSERR.NOERROR;
			}


		// prepare new buffer
		public MMSYSERR Init(uint bufferLength, bool init)
			{
			if(lpData != IntPtr.Zero)
				{
				// Reallocates only when the buffer is too small. A larger buffer is kept, but
				// dwBufferLength still takes the requested size.
				if(dwBufferLength < bufferLength)
					{
					Memory.LocalFree(lpData);
					lpData = IntPtr.Zero;
					}
				}

			if(lpData == IntPtr.Zero)
				{
				lpData = Memory.LocalAlloc(0, bufferLength);
				}
			dwBufferLength = bufferLength;
			if(lpData == IntPtr.Zero)
				{
				return MMSYSERR.NOMEM;
				}
			// Zeroes exactly bufferLength bytes, one at a time.
			if(init)
				{
				for(int i = 0; i < bufferLength; i++)
					{
					Marshal.WriteByte(lpData, i, (byte)0);
					}
				}
			return MMSYSERR.NOERROR;
			}

		// free data memory
		public void Dispose()
			{
			if(lpData != IntPtr.Zero)
				{
				Memory.LocalFree(lpData);
				}
			}
		}	
	}
}
