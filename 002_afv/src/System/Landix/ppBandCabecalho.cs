namespace System.Landix
{
	/// <summary>
	/// The header: printed after the title and, with ImprimeNovaPagina, again at the top of
	/// every following page.
	/// </summary>
	public class ppBandCabecalho : ppBand
	{
		public bool ImprimeNovaPagina { get; set; }
	}
}
