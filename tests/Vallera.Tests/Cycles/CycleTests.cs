using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using DevExpress.XtraGrid;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Xunit;

namespace Vallera.Tests.Cycles
{
	/// <summary>The project tree's update cycle list: a cycle added there and a variable using it survive save and open and reach the compiled variables.</summary>
	public class CycleTests
	{
		[Fact]
		public void AddedCycleAndVariableCycleSurviveSaveOpenAndCompile()
		{
			F7Project project = Designer.NewProject();
			XmlDocument tree = new XmlDocument();
			tree.Load(project.GetProjectTree());
			XmlElement module = (XmlElement)tree.SelectSingleNode("//Node[@Name='UpdateCycle']/Module");
			Assert.IsAssignableFrom<ICommand>(Activator.CreateInstance(typeof(F7Project).Assembly.GetType(module.GetAttribute("ClassType"))));

			VariableManager vm = (VariableManager)project.GetManager("VariableManager");
			CycleData cd = new CycleData();	// as the list's New does once its dialog is confirmed
			cd.Name = "Fast";
			cd.CycleTime = 250;
			cd.Commentaries = "fast loop";
			cd.Id = Guid.NewGuid();
			Assert.True(vm.AddCycleData(cd));
			Variable v = Designer.AddVariable(project, "Lamp", DataTypes.Bit, "LW3.2");
			v = vm.GetVariable(v.ID);
			v.CycleID = cd.Id;	// the variable dialog's Update cycle choice, as its OK stores it
			vm.Update(v);

			string file = Path.GetTempFileName();
			Assert.True(project.SaveToFile(file));
			F7Project opened = new F7Project();
			Assert.True(opened.LoadFromFile(file));
			File.Delete(file);
			VariableManager copy = (VariableManager)opened.GetManager("VariableManager");
			CycleData loaded = copy.GetCycleData(cd.Id);
			Assert.Equal(cd.Id, loaded.Id);
			Assert.Equal("Fast", loaded.Name);
			Assert.Equal(250u, loaded.CycleTime);
			Assert.Equal("fast loop", loaded.Commentaries);
			Assert.Equal(cd.Id, copy.GetVariable(v.ID).CycleID);

			using (CycleList list = new CycleList(opened))	// the list shows the reopened cycle
			{
				Assert.Equal("Update Cycles", list.Text);
				object grid = typeof(CycleList).GetField("cycleGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
				GridControl gc = (GridControl)typeof(CycleGrid).GetField("gridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
				DataSet rows = (DataSet)gc.DataSource;
				Assert.Equal("Fast", rows.Tables["CycleTable"].Rows.Find(cd.Id.ToString())["Name_gc"]);
			}
			loaded.CycleTime = 200;	// as the list's Edit stores it

			Designer.Compile(opened);
			BinaryReader vars = Designer.Output("Variable.dat");
			Assert.Equal(1600, vars.ReadInt32());
			Assert.Equal(1, vars.ReadInt32());
			vars.ReadBytes(4 + 16 + 32);	// VarID, Guid, port .. memory offset
			Designer.ReadText(vars);
			Designer.ReadText(vars);
			Assert.Equal(200, vars.ReadInt32());	// update time (ms)
			Assert.Equal(cd.Id, new Guid(vars.ReadBytes(16)));
		}
	}
}
