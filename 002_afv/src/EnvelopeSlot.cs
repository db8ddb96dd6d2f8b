/*
 * Holds one mutable key/value string pair; both fields start as empty strings, and the constructor
 * overwrites them with whatever is passed, null included.
 */
namespace afv
{
	/// <summary>
	/// Descrição resumida de EnvelopeSlot.
	/// </summary>
	public class EnvelopeSlot
	{
		private string _chave	=	"";
		private string _value	=	"";

		public string Chave
		{
			get
			{
				return _chave;
			}

			set
			{
				_chave	=	value;
			}
		}
		
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value	=	value;
			}
		}

		public EnvelopeSlot(string chave, string value)
		{			
			_chave	=	chave;						
			_value	=	value;						
		}
	}
}
