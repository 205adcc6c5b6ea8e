/*
 * Service wrapper that initialises a font information manager and maps font names to font file
 * names.
 */
using System.Windows.Forms;
using Vallera.FontLib;


namespace Vallera.DalmeRio.Service
{
	public class FontService : AbstractService
	{
		private FontInfoManager _manager = new FontInfoManager();
				
		public FontService()
		{
		}

		
		public override void InitializService()
		{			
			_manager.Initial();
		}
		
		public string GetFontFileName( string fontName)
		{
			return _manager.GetFontFile( fontName );
		}

		/// <summary>
		/// Looks up by the Font's family name only, so style and size do not affect the result.
		/// </summary>
		public string GetFontFileName( System.Drawing.Font font )
		{
			return GetFontFileName( font.Name );
		}
	}
}
