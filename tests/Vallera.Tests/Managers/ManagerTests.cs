/*
 * Each test builds a project with Designer.NewProject and drives one manager the way its editor
 * would: a recipe table compiled to its output file, an MQTT subscription saved and loaded again,
 * and old image settings converted against the project's image list. The checks read what the
 * managers give back or what compilation writes. So the tests go through the real file layout, the
 * saved project format and the image lookup, not copies of them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Managers
{
	/// <summary>The project's managers, through the classes their editors use.</summary>
	public class ManagerTests
	{
		[Fact]
		public void RecipeListCompilesIntoItsRows()
		{
			F7Project project = Designer.NewProject();
			// The recipe column below is linked to this variable by its ID, not by its name.
			Variable v = Designer.AddVariable(project, "Speed", DataTypes.Word, "LW12");
			RecipeTable recipe = ((RecipeManager)project.GetManager("RecipeManager")).NewRecipeTable(1);
			recipe.Name = "Oven";
			RecipeColumn column = recipe.NewColumn();
			column.Variable = v.ID;
			column.Fractional = 1;
			RecipeRow row = recipe.NewRow();
			row.Name = "First";
			row.SetValue(column, 12.3m);

			// The reads below walk the compiled file in order: an Int32 that must be 1000, the row
			// count, the row name through Designer.ReadText, then the single cell. Any change to
			// the order of these fields breaks these reads.
			Designer.Compile(project);
			BinaryReader data = Designer.Output("Recipe000.dat");
			Assert.Equal(1000, data.ReadInt32());
			Assert.Equal(1, data.ReadInt32());			// rows
			Assert.Equal("First", Designer.ReadText(data));
			Assert.Equal(123u, data.ReadUInt32());		// 12.3 with one decimal place
		}

		[Fact]
		public void MqttTopicSurvivesSaveAndLoad()
		{
			F7Project project = Designer.NewProject();
			Variable v = Designer.AddVariable(project, "Level", DataTypes.Word, "LW20");
			MqttManager mm = (MqttManager)project.GetManager("MqttManager");
			MQConnection c = new MQConnection();
			c.ConnectionID = "Broker";
			c.BrokerIP = "127.0.0.1";
			c.BrokerPort = 1883;
			mm.AddMQConnection(c);
			MQSubTopic t = new MQSubTopic();
			t.TopicID = "T1";
			t.Topic = "plant/level";
			// The topic refers to its connection only through the connection's Guid. After
			// loading, GetMQConnection must resolve that Guid back to the broker, which the last
			// check confirms.
			t.ConnectionGuid = c.Guid;
			t.TopicQoS = 1;
			t.TopicVariableID = v.ID;
			mm.AddMQSubTopic(t);
			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));

			F7Project loaded = new F7Project();
			Assert.True(loaded.LoadFromFile(file));
			// The file is deleted as soon as it is loaded, so every check below reads the loaded
			// project alone.
			File.Delete(file);
			MqttManager copy = (MqttManager)loaded.GetManager("MqttManager");
			MQSubTopic topic = Assert.Single(copy.MQSubTopics);
			Assert.Equal("plant/level", topic.Topic);
			Assert.Equal(1, topic.TopicQoS);
			Assert.Equal(v.ID, topic.TopicVariableID);
			Assert.Equal("127.0.0.1", copy.GetMQConnection(topic.ConnectionGuid).BrokerIP);
		}

		/// <summary>
		/// Old image settings converted into a project that keeps a picture: the same picture takes its name, another
		/// of the same size and format is added under a new name.
		/// </summary>
		[Fact]
		public void ConvertedPictureReusesOnlyTheNameOfAnEqualPicture()
		{
			F7Project project = Designer.NewProject();
			// Both PNGs are 8x8. blank is saved before the red pixel is set and dot after it, so
			// the two differ in one pixel only.
			MemoryStream blank = new MemoryStream(), dot = new MemoryStream();
			Bitmap picture = new Bitmap(8, 8);
			picture.Save(blank, ImageFormat.Png);
			picture.SetPixel(3, 4, Color.Red);
			picture.Save(dot, ImageFormat.Png);
			((ImageManager)project.GetManager("ImageManager")).Add(new ImageItem("Blank.png", Image.FromStream(blank), blank, true));
			Prop_Image old = new Prop_Image();
			// Each old image is decoded from a fresh copy of the bytes, so the match with
			// Blank.png cannot rest on being the same Image object.
			old.Image[0] = Image.FromStream(new MemoryStream(blank.ToArray()));
			old.Image[1] = Image.FromStream(new MemoryStream(dot.ToArray()));
			Prop_Image_2 converted = new Prop_Image_2();
			converted.ConvertFrom(old, project);
			// Image 0 equals the stored picture and takes its name. Image 1 has the same size and
			// format but one other pixel, so it is added under the new name pic00000.
			Assert.Equal(new[] { "Blank.png", "pic00000" }, converted.ImageID.Take(2));
		}
	}
}
