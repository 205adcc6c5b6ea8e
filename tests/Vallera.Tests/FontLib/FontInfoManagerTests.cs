/*
 * Checks that FontInfoManager finds fonts in the Fonts folder under the windir environment
 * variable. The test builds a temporary windir holding a TrueType file, a TrueType collection and
 * a text file. It points windir at that folder and checks the names the manager collected and the
 * file each name maps back to.
 */
using System;
using System.IO;
using Vallera.FontLib;
using Xunit;

namespace Vallera.Tests.FontLib
{
	public class FontInfoManagerTests
	{
		// Debian's font files (fonts-dejavu-core, fonts-wqy-zenhei; .ci/run installs them).
		const string Ttf = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
		const string Ttc = "/usr/share/fonts/truetype/wqy/wqy-zenhei.ttc";

		[Fact]
		public void InitialReadsFamilyAndFullNamesOfTtfAndEveryFontOfTtc()
		{
			string windir = Path.Combine(Path.GetTempPath(), "vallera-windir-" + Guid.NewGuid().ToString("N"));
			string fonts = Path.Combine(windir, "Fonts");
			Directory.CreateDirectory(fonts);
			File.Copy(Ttf, Path.Combine(fonts, "DejaVuSans.ttf"));
			File.Copy(Ttc, Path.Combine(fonts, "wqy-zenhei.ttc"));
			File.WriteAllText(Path.Combine(fonts, "readme.txt"), "not a font");
			// The previous windir is kept and put back in finally, because Designer.Start sets
			// windir only when it is unset, and a leftover value would point later tests at a
			// deleted folder.
			string old = Environment.GetEnvironmentVariable("windir");
			try
			{
				Environment.SetEnvironmentVariable("windir", windir);
				FontInfoManager manager = new FontInfoManager();
				manager.Initial();

				string[] names = manager.GetFontNames;
				Assert.Contains("DejaVu Sans", names);		// name ID 1 (family)
				Assert.Contains("WenQuanYi Zen Hei", names);	// first font of the collection
				Assert.Contains("WenQuanYi Zen Hei Mono", names);	// a later font of the collection
				Assert.EndsWith("DejaVuSans.ttf", manager.GetFontFile("DejaVu Sans"));
				Assert.EndsWith("wqy-zenhei.ttc", manager.GetFontFile("WenQuanYi Zen Hei Mono"));
				Assert.Null(manager.GetFontFile("No Such Font"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("windir", old);
				Directory.Delete(windir, true);
			}
		}
	}
}
