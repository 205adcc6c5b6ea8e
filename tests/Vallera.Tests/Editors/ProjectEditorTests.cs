/*
 * Builds a project with Designer.NewProject and changes it as the project tree's editors would. It
 * then saves the project to a temporary file and opens it into a new F7Project. The tests check
 * that the connection and port speed, an added language with its label text, and the buzzer,
 * backlight and download IP settings all come through.
 */
using System;
using System.IO;
using System.Reflection;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Editors
{
	/// <summary>The project tree's connection, language and setting editors: what they write survives save and open.</summary>
	public class ProjectEditorTests
	{
		/// <summary>
		/// The test fails if either the save or the load reports false, and the temporary file is
		/// deleted only after a successful load.
		/// </summary>
		static F7Project SavedAndOpened(F7Project project)
		{
			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));
			F7Project opened = new F7Project();
			Assert.True(opened.LoadFromFile(file));
			File.Delete(file);
			return opened;
		}

		[Fact]
		public void ConnectionAndPortSpeedSurviveSaveAndOpen()
		{
			F7Project project = Designer.NewProject();
			ConnectManager cm = (ConnectManager)project.GetManager("ConnectManager");
			// This is the first comm port of the new project's panel; its setting is fetched by
			// that port name and the panel ID.
			string port = project.HmiDevice.CommPort[0].Name;
			CommSetting cs = cm.GetCommSetting(port, project.HmiDevice.ID);
			((SerialPortProperties)cs.PortProperties).Speed = 19200;	// as the port setup dialog stores it
			Connection c = cm.NewConnection(cs);	// as the connection table's New does
			c.ConnectID = Guid.NewGuid();
			c.Name = "Boiler";
			c.Comment = "north line";
			c.PLC_ID = cs.PortProperties.PLC_ID;
			// The device setting comes from the controller chosen for the port, and it is then
			// cast to a serial setting to give it station 3.
			c.DeviceSetting = ControllerManager.Controller[c.PLC_ID].GetDreviceSetting(null);
			((SerialDeviceSetting)c.DeviceSetting).StationNo = 3;
			Assert.True(cm.AddConnection(c));

			F7Project opened = SavedAndOpened(project);
			new ShowConnectEditorCommand().Run(opened);	// the project tree's Connections node: opening the table keeps the port's setting
			ConnectManager copy = (ConnectManager)opened.GetManager("ConnectManager");
			Connection loaded = copy.GetConnection(c.ConnectID);
			Assert.Equal("Boiler", loaded.Name);
			Assert.Equal("north line", loaded.Comment);
			Assert.Equal(port, loaded.ComSetting.Name);
			// The port speed is read after the connection table has run on the opened project, so
			// running the table must not reset the stored 19200.
			Assert.Equal(19200, ((SerialPortProperties)copy.GetCommSetting(port, project.HmiDevice.ID).PortProperties).Speed);
			// the table's Edit: the connection dialog shows and keeps the station when OK is pressed
			ConnectEditorDialog dialog = new ConnectEditorDialog(opened, loaded);
			// ok_Click is private, so it is reached by reflection, with a null sender and empty
			// event args.
			typeof(ConnectEditorDialog).GetMethod("ok_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
			Assert.Equal("Station No : 3", loaded.DeviceSetting.ToString());
		}

		[Fact]
		public void AddedLanguageAndItsLabelTextSurviveSaveAndOpen()
		{
			F7Project project = Designer.NewProject();
			SF_Label label = (SF_Label)ServiceManager.ComponentService.CreateObject("F7_Label", project);
			label.Parent = project.Screens[0];
			LanguageManager lm = (LanguageManager)project.GetManager("LanguageManager");
			LngItem item = new LngItem(lm.PresetManager);	// as the new-language dialog makes it
			item.ID = 1;
			item.LngID = 0x0407;
			item.Name = "Deutsch";
			// The new language takes the font of language 0.
			item.LngFont = lm.GetLngItem(0).LngFont;
			lm.AddLangage(1, 0, item);
			Assert.Equal(label.PropText.Text[0], label.PropText.Text[1]);	// texts copied from language 0
			label.PropText.Text[1] = "Hallo";

			F7Project opened = SavedAndOpened(project);
			LngItem language = ((LanguageManager)opened.GetManager("LanguageManager")).GetLngItem(1);
			Assert.Equal("Deutsch", language.Name);
			Assert.Equal(0x0407, language.LngID);
			// The label is the only component of the first screen, and its language 1 text is the
			// one set after the language was added.
			SF_Label copy = (SF_Label)Assert.Single(opened.Screens[0].Components);
			Assert.Equal("Hallo", copy.PropText.Text[1]);
			Assert.Equal(label.PropText.Text[0], copy.PropText.Text[0]);
		}

		[Fact]
		public void BuzzerBacklightAndDownloadIpSurviveSaveAndOpen()
		{
			F7Project project = Designer.NewProject();
			Variable v = Designer.AddVariable(project, "Light", DataTypes.Bit, "LW3.2");
			project.Settings.Buzzer = false;
			project.Settings.BackLightTimer = 5;
			project.Settings.HmiDownloadIP = "127.0.0.1";
			BackLightControlManager blm = (BackLightControlManager)project.GetManager("BackLightControlManager");
			BackLightStructure light = blm.GetData();
			light.Use = true;
			light.Variable = v.ID;
			// The structure changed after GetData is written back through Updata before the save.
			blm.Updata(light);

			F7Project opened = SavedAndOpened(project);
			Assert.False(opened.Settings.Buzzer);
			Assert.Equal(5, opened.Settings.BackLightTimer);
			Assert.Equal("127.0.0.1", opened.Settings.HmiDownloadIP);
			BackLightStructure loaded = ((BackLightControlManager)opened.GetManager("BackLightControlManager")).GetData();
			Assert.True(loaded.Use);
			// The backlight still points at the variable by its ID after save and open.
			Assert.Equal(v.ID, loaded.Variable);
		}
	}
}
