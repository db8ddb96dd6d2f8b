namespace afv
{
	/// <summary>
	/// One object (file) of an envelope: the file name, its MIME type and, when read from an
	/// envelope, its 1-based position there.
	/// </summary>
	public class EnvelopeObj
	{
		private string _filename = "";
		private string _mimetype = "";
		private int _index = 0;

		public string FileName
		{
			get { return _filename; }
		}

		public string MimeType
		{
			get { return _mimetype; }
		}

		public int Index
		{
			get { return _index; }
		}

		public EnvelopeObj(string filename, string mimetype)
		{
			_filename = filename;
			_mimetype = mimetype;
		}

		public EnvelopeObj(string filename, string mimetype, int size, int index)
			: this(filename, mimetype)
		{
			_index = index;
		}
	}
}
