/*
 * Checks that PropertyService counts only real changes and that values written by SaveToStream
 * come back through LoadFromStream into a new instance.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Core
{
	public class PropertyServiceTests
	{
		[Fact]
		public void ConfigSettingsSurviveSaveAndLoad()
		{
			PropertyService saved = new PropertyService();
			int changes = 0;
			saved.PropertyChanged += delegate { changes++; };
			saved.SetProperty("UiLanguage", "CHT");
			saved.SetProperty("UiLanguage", "CHT");
			saved.SetProperty("MainWindowSize", new Size(1024, 768));
			// The default list is stored and handed back, so the later Add reaches the saved data,
			// as the loaded check shows.
			ArrayList recent = (ArrayList)saved.GetProperty("RecentFiles", new ArrayList());
			recent.Add("a.prj");
			// Only the first UiLanguage set and the size count; the repeated value and the fetched
			// list add none.
			Assert.Equal(2, changes);

			MemoryStream config = new MemoryStream();
			saved.SaveToStream(config);
			config.Position = 0;
			PropertyService loaded = new PropertyService();
			loaded.LoadFromStream(config);

			Assert.Equal("CHT", loaded.GetProperty("UiLanguage", "ENG"));
			Assert.Equal(new Size(1024, 768), loaded.GetProperty("MainWindowSize", Size.Empty));
			Assert.Equal(new object[] { "a.prj" }, ((ArrayList)loaded.GetProperty("RecentFiles", null)).ToArray());
			Assert.Equal("ENG", loaded.GetProperty("Missing", "ENG"));
		}
	}
}
