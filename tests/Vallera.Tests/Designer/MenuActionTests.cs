using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Vallera.DalmeRio.Command;
using Xunit;

namespace Vallera.Tests.DesignerProgram
{
	public class MenuActionTests
	{
		/// <summary>
		/// Every action of the designer's MenuAction.xml (what its menus and toolbars are built from)
		/// names an action class of the program, which the action service creates by that name and id.
		/// </summary>
		[Fact]
		public void EveryMenuActionIsAnActionClassOfTheDesigner()
		{
			Assembly designer = typeof(HmiGenerator.Start).Assembly;
			XmlDocument doc = new XmlDocument();
			using (Stream s = designer.GetManifestResourceStream("HmiGenerator.MenuAction.xml"))
				doc.Load(s);

			XmlNodeList actions = doc.DocumentElement.SelectNodes("Action");
			Assert.True(actions.Count >= 60);
			foreach (XmlElement action in actions)
			{
				Assert.Equal("", action.GetAttribute("dll"));
				Type type = designer.GetType(action.GetAttribute("class"));
				Assert.True(type != null, action.GetAttribute("id"));
				Assert.True(typeof(AbstractAction).IsAssignableFrom(type) && type.GetConstructor(new Type[] { typeof(string) }) != null,
					action.GetAttribute("id"));
			}
		}
	}
}
