namespace afv
{
public partial class Wave
	{
	/// <summary>
	/// Values follow the multimedia API result codes. LASTERROR repeats NODRIVERCB's 20 to mark the
	/// range end, so it is not a separate code.
	/// </summary>
	public enum MMSYSERR
		{
		NOERROR = 0,
		ERROR = 1,
		BADDEVICEID = 2,
		NOTENABLED = 3,
		ALLOCATED = 4,
		INVALHANDLE = 5,
		NODRIVER = 6,
		NOMEM = 7,
		NOTSUPPORTED = 8,
		BADERRNUM = 9,
		INVALFLAG = 10,
		INVALPARAM = 11,
		HANDLEBUSY = 12,
		INVALIDALIAS = 13,
		BADDB = 14,
		KEYNOTFOUND = 15,
		READERROR = 16,
		WRITEERROR = 17,
		DELETEERROR = 18,
		VALNOTFOUND = 19,
		NODRIVERCB = 20,
		LASTERROR = 20
		}
	enum WAVERR
		{
		NONE = 0,
		/// <summary>
		/// With MMSYSERR_BASE at 0 these resolve to 32 through 35. LASTERROR equals SYNC and only
		/// marks the range end.
		/// </summary>
		BADFORMAT = (MMSYSERR_BASE) + 32,
		STILLPLAYING = (MMSYSERR_BASE) + 33,
		UNPREPARED = (MMSYSERR_BASE) + 34,
		SYNC = (MMSYSERR_BASE) + 35,
		LASTERROR = (MMSYSERR_BASE) + 35
		}
		
	/// <summary>
	/// All bits set; passed where a device id is expected, it lets the system pick a device.
	/// </summary>
	public const uint WAVE_MAPPER = (uint)0xFFFFFFFF;
	public const uint CALLBACK_WINDOW = (uint)0x00010000;
	const int WAVERR_BASE = 32;
	const int MMSYSERR_BASE = 0;

	// These are for the WAVEOUTCAPS, WAVEINCAPS and WAVEFORMATEX dwFormats member 
	public const uint WAVE_INVALIDFORMAT = (uint)0; /* invalid format */ 
	/// <summary>
	/// Each format is a single bit, so a capability mask can OR several together. The leading 1, 2
	/// or 4 in the name selects the sample rate.
	/// </summary>
	public const uint WAVE_FORMAT_1M08 = (uint)0x00000001; /* 11.025 kHz, Mono,   8-bit  */
	public const uint WAVE_FORMAT_1S08 = (uint)0x00000002; /* 11.025 kHz, Stereo, 8-bit  */
	public const uint WAVE_FORMAT_1M16 = (uint)0x00000004; /* 11.025 kHz, Mono,   16-bit */
	public const uint WAVE_FORMAT_1S16 = (uint)0x00000008; /* 11.025 kHz, Stereo, 16-bit */

	public const uint WAVE_FORMAT_2M08 = (uint)0x00000010; /* 22.05  kHz, Mono,   8-bit  */
	public const uint WAVE_FORMAT_2S08 = (uint)0x00000020; /* 22.05  kHz, Stereo, 8-bit  */
	public const uint WAVE_FORMAT_2M16 = (uint)0x00000040; /* 22.05  kHz, Mono,   16-bit */
	public const uint WAVE_FORMAT_2S16 = (uint)0x00000080; /* 22.05  kHz, Stereo, 16-bit */

	public const uint WAVE_FORMAT_4M08 = (uint)0x00000100; /* 44.1   kHz, Mono,   8-bit  */
	public const uint WAVE_FORMAT_4S08 = (uint)0x00000200; /* 44.1   kHz, Stereo, 8-bit  */
	public const uint WAVE_FORMAT_4M16 = (uint)0x00000400; /* 44.1   kHz, Mono,   16-bit */
  	public const uint WAVE_FORMAT_4S16 = (uint)0x00000800; /* 44.1   kHz, Stereo, 16-bit */

	public Wave()
		{
		}
	}
}
