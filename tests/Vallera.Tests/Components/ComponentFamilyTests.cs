/*
 * Tests build single screen components, set their properties, and check them through up to three
 * routes: a save/load round trip, the component's data check, and the bytes its compiler writes to
 * Screen.dat. Build creates a component by class id and places it at (10,20), 100x60, on the first
 * screen. Reload and CompiledBody then assert that name and bounds survive, and CompiledBody
 * leaves the reader at the component's own fields. Other tests open property pages, paint into
 * bitmaps, or use reflection on private fields and on the project's InsertScreenEvent. These check
 * how editor panels store values and subscribe to the project.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Control = System.Windows.Forms.Control;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Component.Part;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Components
{
	public class ComponentFamilyTests
	{
		/// <summary>A component made by its Builder from its ClassRegister id, placed at (10,20) 100x60 on the project's screen.</summary>
		static T Build<T>(F7Project project, string classId, string name) where T : BaseComponent
		{
			// The cast throws if the class id builds a type other than T.
			T c = (T)ServiceManager.ComponentService.CreateObject(classId, project);
			c.Name = name;
			// This rectangle is the one CompiledBody later expects as the four bound integers 10,
			// 20, 100 and 60.
			c.Transform(new Point(10, 20), new Size(100, 60));
			c.Parent = project.Screens[0];
			return c;
		}

		static T Reload<T>(T c) where T : BaseComponent
		{
			MemoryStream ms = new MemoryStream();
			// The component is written as a one-element array with a save action. It is read back
			// from the same memory stream with a load action.
			new PersistentHelper().SaveToStream(new BaseComponent[] { c }, new PersistentWriter(ms), new ComponentPersistentArgs(PersistentAction.Save, null));
			// Rewinding is needed; otherwise the load would start at the end of the stream.
			ms.Position = 0;
			// Assert.Single requires exactly one component back, and IsType requires it to be
			// exactly T.
			T copy = Assert.IsType<T>(Assert.Single(new PersistentHelper().LoadFromStream(new PersistentReader(ms), new ComponentPersistentArgs(PersistentAction.Load, null))));
			Assert.Equal(c.Name, copy.Name);
			Assert.Equal(c.Bounds, copy.Bounds);
			return copy;
		}

		static bool Check(F7Project project, BaseComponent c)
		{
			// Messages are cleared first so a test's Contains check sees only the output of this
			// check.
			Designer.Messages.Clear();
			// The checker is created from the component's ClassID by the component service and is
			// given the project, so variable lookups go through that project.
			return ((BaseComponentChecked)ServiceManager.ComponentService.CreateCheck(c.ClassID)).Checked(project, c);
		}

		/// <summary>Compiles the project and reads the screen's one component in Screen.dat up to its own fields.</summary>
		static BinaryReader CompiledBody(F7Project project, int objectId, string name)
		{
			// The layout read below assumes a project with one screen that holds exactly one
			// component; the count assert fails otherwise.
			Designer.Compile(project);
			BinaryReader r = Designer.Output("Screen.dat");
			r.ReadBytes(12);					// version, screen count, the screen's object id
			r.ReadBytes(r.ReadInt32());		// the screen's body
			Assert.Equal(1, r.ReadInt32());		// its components
			// Tests pass the object id either from the component's compiler or as a literal.
			Assert.Equal(objectId, r.ReadInt32());
			r.ReadInt32();						// body length
			// The record starts with the value 1000, then the name, then the bounds that Build
			// set.
			Assert.Equal(1000, r.ReadInt32());
			Assert.Equal(name, Designer.ReadText(r));
			Assert.Equal(new[] { 10, 20, 100, 60 }, new[] { r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32() });
			r.ReadBytes(25 * 4);				// the common component block
			// The reader now stands at the component's own fields, which each test reads in its
			// compiler's order.
			return r;
		}

		[Fact]
		public void CircleKeepsPenAndBrushAndCompilesItsSizeVariable()
		{
			F7Project project = Designer.NewProject();
			Variable size = Designer.AddVariable(project, "Size", DataTypes.Word, "LW5");
			SF_Circle circle = Build<SF_Circle>(project, "F7_Circle", "Lamp");
			circle.PropPen.ForeColor = Color.Red;
			circle.PropPen.Width = 3;
			circle.PropBrush.ForeColor = Color.Lime;
			// Turning on the horizontal size offset without binding a variable makes the first
			// check fail. It also shows up later in the compiled record as the in-use flag.
			circle.PropSizeOffset.H_IsUse = true;

			SF_Circle copy = Reload(circle);
			Assert.Equal(Color.Red.ToArgb(), copy.PropPen.ForeColor.ToArgb());
			Assert.Equal(3, copy.PropPen.Width);
			Assert.Equal(Color.Lime.ToArgb(), copy.PropBrush.ForeColor.ToArgb());
			Assert.True(copy.PropSizeOffset.H_IsUse);

			// Check and the later compile use the original circle, not the reloaded copy, so
			// binding the tag on circle is what lets compilation pass.
			Assert.False(Check(project, circle));
			Assert.Contains("Lamp: the horizontal size variable does not exist.", Designer.Messages);
			circle.PropSizeOffset.H_VarTag.ID = size.ID;
			Assert.True(Check(project, circle));

			BinaryReader r = CompiledBody(project, 24, "Lamp");
			Assert.Equal(1001, r.ReadInt32());
			Assert.Equal(0x0000FF, r.ReadInt32());	// pen colour, red in the low byte
			r.ReadBytes(4 * 6);
			Assert.Equal(1, r.ReadInt32());			// horizontal size offset in use
			// The stream holds a numeric VarID rather than the variable's Guid. With Size as the
			// project's only variable, 1 is expected.
			Assert.Equal(1, r.ReadInt32());			// with the VarID of "Size"
		}

		[Fact]
		public void BitSwitchNeedsAReadVariableAndCompilesIt()
		{
			F7Project project = Designer.NewProject();
			Variable motor = Designer.AddVariable(project, "Motor", DataTypes.Bit, "LW3.2");
			SF_BitSwitch sw = Build<SF_BitSwitch>(project, "F7_BitSwitch", "Start");
			sw.PropSwitchType = BitSwitchType.Toggle;

			Assert.False(Check(project, sw));
			Assert.Contains("Start: the read variable does not exist.", Designer.Messages);
			sw.PropReadTag.ID = motor.ID;
			Assert.True(Check(project, sw));
			Assert.Equal(motor.ID, sw.PropWriteTag.ID);	// the write variable falls back to the read one

			SF_BitSwitch copy = Reload(sw);
			Assert.Equal(BitSwitchType.Toggle, copy.PropSwitchType);
			Assert.Equal(motor.ID, copy.PropReadTag.ID);

			// The object id is taken from the component's compiler instead of being hard-coded.
			BinaryReader r = CompiledBody(project, new SF_BitSwitchCompiler().GetObjectID(sw), "Start");
			r.ReadBytes(10 * 4);					// version, surface, colours, alignment
			Assert.Equal(1, r.ReadInt32());			// the read variable's VarID
		}

		[Fact]
		public void NumericNeedsAReadVariableAndCompilesItForReadAndWrite()
		{
			F7Project project = Designer.NewProject();
			Variable count = Designer.AddVariable(project, "Count", DataTypes.Word, "LW7");
			SF_Numeric numeric = Build<SF_Numeric>(project, "F7_Numeric", "Counter");
			numeric.PropNumeric.TypeChoice = NumericOperateMode.ReadWrite;
			numeric.PropNumeric.NumericLength = 6;
			numeric.PropNumeric.DotSite = 2;

			Assert.False(Check(project, numeric));
			// A numeric reports a missing read tag with "is not set", unlike the "does not exist"
			// wording used by the switch and the bar graph.
			Assert.Contains("Counter: the read variable is not set.", Designer.Messages);
			numeric.PropReadTag.ID = count.ID;
			Assert.True(Check(project, numeric));

			SF_Numeric copy = Reload(numeric);
			Assert.Equal(NumericOperateMode.ReadWrite, copy.PropNumeric.TypeChoice);
			Assert.Equal(new[] { 6, 2 }, new[] { copy.PropNumeric.NumericLength, copy.PropNumeric.DotSite });
			Assert.Equal(count.ID, copy.PropReadTag.ID);

			BinaryReader r = CompiledBody(project, new SF_NumericCompiler().GetObjectID(numeric), "Counter");
			Assert.Equal(1005, r.ReadInt32());
			r.ReadBytes(9 * 4);						// text and range colours
			Assert.Equal(new[] { 6, 2 }, new[] { r.ReadInt32(), r.ReadInt32() });
			r.ReadBytes(4 * 4);						// display type, alignment, mode, zero fill
			Assert.Equal(new[] { 1, 1 }, new[] { r.ReadInt32(), r.ReadInt32() });	// the read variable for reading and writing
		}

		[Fact]
		public void RecipeComboBoxChoiceColoursComeBackFromItsCompiledRecord()
		{
			F7Project project = Designer.NewProject();
			Variable table = Designer.AddVariable(project, "Table", DataTypes.Word, "LW13");
			SF_RecipeComboBox box = Build<SF_RecipeComboBox>(project, "F7_RecipeComboBox", "Recipes");
			box.PropRecipeDataSource.TableVarID = table.ID;
			box.PropComboBox.ChoiceText.ForeColor = Color.Red;
			box.PropComboBox.ChoiceText.BackColor = Color.Blue;

			Designer.Compile(project);
			BinaryReader r = Designer.Output("Screen.dat");
			r.ReadBytes(12);
			r.ReadBytes(r.ReadInt32());
			r.ReadBytes(3 * 4);						// component count, object id, body length
			// The uncompiler reads from the shared base stream, so the skips above decide where it
			// starts. Colours are compared by ToArgb, because a rebuilt Color does not equal a
			// named one such as Color.Red.
			SF_RecipeComboBox copy = (SF_RecipeComboBox)new SF_RecipeComboBoxUncompiler().Uncompiler(project, new Vallera.DalmeRio.Project.Uncompiler.UncompilerDataset(), r.BaseStream, 54);
			Assert.Equal(Color.Red.ToArgb(), copy.PropComboBox.ChoiceText.ForeColor.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), copy.PropComboBox.ChoiceText.BackColor.ToArgb());
		}

		[Fact]
		public void FullCircleDialWithAMaxVariableButNoPointerVariableFailsItsCheck()
		{
			F7Project project = Designer.NewProject();
			Variable top = Designer.AddVariable(project, "Top", DataTypes.Word, "LW7");
			SF_FullCircleDial dial = Build<SF_FullCircleDial>(project, "F7_FullCircleDial", "Dial");
			dial.PropScale.MaxType = (int)DataSourceType.Variable;
			dial.PropScale.MaxVarID.ID = top.ID;

			// Only the maximum is bound to a variable and no pointer variable is set; the check
			// must fail in that state.
			Assert.False(Check(project, dial));
		}

		[Fact]
		public void NumericWithOnlyAWriteVariableCompilesItsLimitsByThatVariablesType()
		{
			F7Project project = Designer.NewProject();
			Variable speed = Designer.AddVariable(project, "Speed", DataTypes.Int, "LW7");
			SF_Numeric numeric = Build<SF_Numeric>(project, "F7_Numeric", "Speed");
			numeric.PropNumeric.TypeChoice = NumericOperateMode.ReadWrite;
			numeric.PropWriteTag.ID = speed.ID;
			numeric.PropNumericRange.Max_Constant = 100;
			// The minimum is negative so the compiled record shows whether limits are written as
			// signed values, as the Int variable's type requires.
			numeric.PropNumericRange.Min_Constant = -10;

			BinaryReader r = CompiledBody(project, new SF_NumericCompiler().GetObjectID(numeric), "Speed");
			r.ReadBytes(16 * 4);					// up to the zero fill
			Assert.Equal(new[] { 1, 1 }, new[] { r.ReadInt32(), r.ReadInt32() });	// the write variable for reading and writing
			r.ReadBytes(3 * 4);						// range use, limit kinds
			Assert.Equal(new[] { 100, -10 }, new[] { r.ReadInt32(), r.ReadInt32() });	// signed, as the variable is
		}

		[Fact]
		public void NumericScalePageStoresTheEditedGainAndOffset()
		{
			F7Project project = Designer.NewProject();
			SF_Numeric numeric = Build<SF_Numeric>(project, "F7_Numeric", "Scaled");
			// The asserts run only after the page is disposed, so the edited values must be on the
			// component by then, whether they are stored on change or on disposal.
			using (View_NumericScale page = new View_NumericScale())
			{
				page.DataSource(project, numeric, null);
				page.UpdateData();
				((DevExpress.XtraEditors.SpinEdit)page.Controls["seGain"]).Value = 2.5m;
				((DevExpress.XtraEditors.SpinEdit)page.Controls["seOffset"]).Value = 7m;
			}
			// The 2.5m typed into the spin edit is expected back as the float 2.5.
			Assert.Equal(2.5f, numeric.PropNumericScale.Gain);
			Assert.Equal(7, numeric.PropNumericScale.OffsetValue);
		}

		[Fact]
		public void TrendLimitPageKeepsTheStoredLimitsWhenTheAxisTakesItsEndsFromVariables()
		{
			F7Project project = Designer.NewProject();
			SF_TrendGraph trend = Build<SF_TrendGraph>(project, "F7_TrendGraph", "Trend");
			// Both axis limits are set to type 1 before the page loads. Loading the page must then
			// leave the stored constants 500 and -50 unchanged.
			trend.PropSamplingYAxis.MaxLimit.Type = 1;
			trend.PropSamplingYAxis.MinLimit.Type = 1;
			trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant = 500;
			trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant = -50;
			using (View_TrendYCritial page = new View_TrendYCritial())
			{
				page.DataSource(project, trend, null);
				page.UpdateData();
			}
			Assert.Equal(new[] { 500, -50 }, new[] { trend.PropSamplingGeneral.YMaxLimit.LimitSet.Constant, trend.PropSamplingGeneral.YMinLimit.LimitSet.Constant });
		}

		[Fact]
		public void BarGraphNeedsAReadVariableAndCompilesItAndItsRange()
		{
			F7Project project = Designer.NewProject();
			Variable level = Designer.AddVariable(project, "Level", DataTypes.Word, "LW9");
			SF_BarGraph bar = Build<SF_BarGraph>(project, "F7_BarGraph", "Tank");
			bar.PropBarGraph.BarGraphDirec = Vallera.DalmeRio.Property.Directions.Up;
			// The maximum is set on NormalnNmberRange. It must survive the reload as 500m and
			// compile as an unsigned 500.
			bar.NormalnNmberRange.Max_Constant = 500;

			Assert.False(Check(project, bar));
			Assert.Contains("Tank: the read variable does not exist.", Designer.Messages);
			bar.PropReadTag.ID = level.ID;
			Assert.True(Check(project, bar));

			SF_BarGraph copy = Reload(bar);
			Assert.Equal(Vallera.DalmeRio.Property.Directions.Up, copy.PropBarGraph.BarGraphDirec);
			Assert.Equal(500m, copy.NormalnNmberRange.Max_Constant);
			Assert.Equal(level.ID, copy.PropReadTag.ID);

			BinaryReader r = CompiledBody(project, new SF_BarGraphCompiler().GetObjectID(bar), "Tank");
			r.ReadInt32();							// version
			Assert.Equal(new[] { 1, 1 }, new[] { r.ReadInt32(), r.ReadInt32() });	// direction up, VarID of "Level"
			r.ReadBytes(2 * 4);						// maximum and minimum kinds
			Assert.Equal(500u, r.ReadUInt32());		// the maximum, unsigned as the word variable
		}

		[Fact]
		public void LabelKeepsItsTextAndShadowAndCompilesThemPerLanguage()
		{
			F7Project project = Designer.NewProject();
			SF_Label label = Build<SF_Label>(project, "F7_Label", "Title");
			label.PropText.Text[0] = "Hello";
			label.PropShadow.IsUse = true;
			label.PropShadow.Offset_X = 3;

			SF_Label copy = Reload(label);
			Assert.Equal("Hello", copy.PropText.Text[0]);
			Assert.True(copy.PropShadow.IsUse);
			Assert.Equal(3, copy.PropShadow.Offset_X);
			Assert.True(Check(project, label));

			BinaryReader r = CompiledBody(project, new SF_LabelCompiler().GetObjectID(label), "Title");
			r.ReadBytes(4 * 4);						// version, colours, transparency
			Assert.Equal(1, r.ReadInt32());			// shadow in use
			r.ReadInt32();
			Assert.Equal(3, r.ReadInt32());
			// The 24-byte offset from the end depends on the text being exactly "Hello". A text of
			// another length would move where the language count is read.
			r.BaseStream.Position = r.BaseStream.Length - 24;	// the texts end the record, before its child count
			Assert.Equal(1, r.ReadInt32());			// one language
			Assert.Equal("Hello", Designer.ReadText(r));
			Assert.Equal(0, r.ReadInt32());
		}

		[Fact]
		public void PictureForA256ColourOrGrayPanelIsReducedPixelByPixel()
		{
			Bitmap bmp = new Bitmap(64, 64);
			using (Graphics g = Graphics.FromImage(bmp))
				g.Clear(Color.FromArgb(255, 200, 100, 50));
			ImageItem item = new ImageItem("P.png", bmp, null, false);
			// The bitmap is filled with one solid colour, so the corner pixel is enough to check
			// the result of each conversion.
			Assert.Equal(Color.FromArgb(255, 223, 127, 0).ToArgb(), ((Bitmap)item.ConvertImage(HmiColorType.Color_8)).GetPixel(63, 63).ToArgb());
			Assert.Equal(Color.FromArgb(255, 119, 119, 119).ToArgb(), ((Bitmap)item.ConvertImage(HmiColorType.Gray_4)).GetPixel(63, 63).ToArgb());
		}

		[Fact]
		public void ShapesAreHitOnTheirOutlineOrFillAndPaintThere()
		{
			F7Project project = Designer.NewProject();
			SF_Circle circle = Build<SF_Circle>(project, "F7_Circle", "C");
			circle.PropBrush.FillStyle = 1;
			SF_Line line = (SF_Line)ServiceManager.ComponentService.CreateObject("F7_Line", project);
			line.VectorPoints = new[] { new PointF(0, 0), new PointF(1, 1) };
			line.Transform(new Point(10, 20), new Size(100, 60));
			line.PropPen.Width = 3;
			SF_Polygon polygon = (SF_Polygon)ServiceManager.ComponentService.CreateObject("F7_Polygon", project);
			polygon.VectorPoints = new ArrayList { new PointF(0, 0), new PointF(1, 0), new PointF(1, 1) };
			polygon.Transform(new Point(10, 20), new Size(100, 60));
			polygon.PropPen.Width = 3;

			// screen points: inside the shape, inside the bounds but off the shape, outside the bounds
			Assert.Equal(new[] { true, false, false }, new[] { circle.IsRegion(new Point(60, 50)), circle.IsRegion(new Point(11, 21)), circle.IsRegion(new Point(200, 50)) });
			// Screen points are offset by the bounds' origin (10,20). The line's (60,50) becomes
			// local (50,30), which lies on the diagonal from (0,0) to (100,60), while (100,25)
			// becomes local (90,5), well off the line.
			Assert.Equal(new[] { true, false, false }, new[] { line.IsRegion(new Point(60, 50)), line.IsRegion(new Point(100, 25)), line.IsRegion(new Point(5, 5)) });
			Assert.Equal(new[] { true, false, false }, new[] { polygon.IsRegion(new Point(60, 20)), polygon.IsRegion(new Point(30, 60)), polygon.IsRegion(new Point(5, 5)) });

			foreach (BaseComponent shape in new BaseComponent[] { circle, line, polygon })
			{
				Bitmap bmp = new Bitmap(100, 60);
				using (Graphics g = Graphics.FromImage(bmp))
					shape.Paint(new DrawingEventArgs(g, new Size(10, 10), false, new Rectangle(0, 0, 100, 60), DrawMode.Design, project));
				// The polygon's points run along the top and down the right side, so it is probed
				// at y=1. (20,40), below its diagonal, must stay empty; (1,58) lies outside both
				// the circle and the line.
				Point on = shape == polygon ? new Point(50, 1) : new Point(50, 30);
				Assert.True(bmp.GetPixel(on.X, on.Y).A != 0, shape.GetType().Name);
				Assert.Equal(0, bmp.GetPixel(shape == polygon ? 20 : 1, shape == polygon ? 40 : 58).A);
			}
		}

		[Fact]
		public void ScrollBarMapsItsThumbBackToTheValueAboveTheMinimum()
		{
			SF_ScrollBarPart bar = new SF_ScrollBarPart(null);
			bar.Width = 240;
			bar.Height = 20;
			bar.MinValue = 50;
			bar.MaxValue = 150;
			foreach (int value in new[] { 50, 100, 150 })
			{
				bar.Value = value;
				// For the minimum, middle and maximum values, feeding the thumb rectangle back
				// through CalculateValue must return the same value. This means the mapping must
				// add back the MinValue of 50.
				Assert.Equal(value, bar.CalculateValue(bar.GetBlockRectangle()));
			}
		}

		[Fact]
		public void LastRecordButtonTakesIntegerTableAndRecordVariables()
		{
			F7Project project = Designer.NewProject();
			Variable table = Designer.AddVariable(project, "Table", DataTypes.Int, "LW13");
			Variable row = Designer.AddVariable(project, "Row", DataTypes.Int, "LW14");
			SF_FunctionButton button = Build<SF_FunctionButton>(project, "F7_FunctionButton", "Last");
			Vallera.DalmeRio.Component.Buttons.FunRecipeLastRec last = new Vallera.DalmeRio.Component.Buttons.FunRecipeLastRec(button);
			last.PropRecipeDataSource.TableType = 1;
			last.PropRecipeDataSource.TableVarID = table.ID;
			last.PropRecipeDataSource.RecordVarID = row.ID;

			Designer.Messages.Clear();
			// DataChecked writes to Designer.Messages, which was just cleared. True with no
			// messages shows that both Int variables were accepted.
			Assert.True(last.DataChecked(project));
			Assert.Empty(Designer.Messages);
		}

		[Fact]
		public void FunctionButtonWithTheRecipeSaveActionIsKeptAndNamed()
		{
			F7Project project = Designer.NewProject();
			SF_FunctionButton button = Build<SF_FunctionButton>(project, "F7_FunctionButton", "Save");
			Vallera.DalmeRio.Property.Prop_ButtonFunction fun = new Vallera.DalmeRio.Property.Prop_ButtonFunction();
			fun.FunctionCode = Functions.Recipe_Modify;
			fun.Function = Vallera.DalmeRio.Component.FunctionBuilder.CreateFunction(button, fun.FunctionCode);
			button.PropFunctions.Add(fun);

			SF_FunctionButton copy = Reload(button);
			// After the round trip, the button's single function must be a FunRecipeModify again.
			// Its display name is checked separately through FunctionBuilder.
			Assert.IsType<Vallera.DalmeRio.Component.Buttons.FunRecipeModify>(((Vallera.DalmeRio.Property.Prop_ButtonFunction)Assert.Single(copy.PropFunctions)).Function);
			Assert.Equal("Save Recipe Record", Vallera.DalmeRio.Component.FunctionBuilder.GetFunctionName(Functions.Recipe_Modify));
		}

		[Fact]
		public void RecipeTextBoxIsFoundByItsRecordVariable()
		{
			F7Project project = Designer.NewProject();
			Variable row = Designer.AddVariable(project, "Row", DataTypes.Word, "LW11");
			SF_RecipeTextBox box = Build<SF_RecipeTextBox>(project, "F7_RecipeTextBox", "Entry");
			box.PropRecipe.RecordType = 1;
			box.PropRecipe.RecordVarID = row.ID;

			ArrayList found = new ArrayList();
			// The search value is the row variable's Guid as text. Exactly one result pointing at
			// the box is expected, and the same variable must also appear among the Read tags.
			box.Search(new SearchArgument(SearchType.Variable, SearchRange.Project, row.ID.ToString()), found);
			Assert.Same(box, ((SearchResultItem)Assert.Single(found)).Target);
			ArrayList used = new ArrayList();
			box.EnumerateTag(EnumerateTagType.Read, used);
			Assert.True(used.Contains(row.ID));
		}

		/// <summary>The recipe and password views' previews draw as many rows as fit their height.</summary>
		[Theory]
		[InlineData("F7_RecipeView")]
		[InlineData("F7_PasswordView")]
		public void ListViewPreviewPaintsAsManyRowsAsItsColumnsHold(string classId)
		{
			F7Project project = Designer.NewProject();
			SF_ListView view = Build<SF_ListView>(project, classId, "View");
			using (Bitmap bmp = new Bitmap(100, 60))
			using (Graphics g = Graphics.FromImage(bmp))
				view.Paint(new DrawingEventArgs(g, new Size(10, 10), false, new Rectangle(0, 0, 100, 60), DrawMode.Design, project));
			// RowCount is read after Paint and must equal the number of names in the first
			// column's information, for both class ids.
			Assert.Equal(view.PropView.ColumnInformation[0].Name.Length, view.PropView.RowCount);
		}

		[Fact]
		public void AlarmColumnPageShowsNoRowsForAViewWithNoFields()
		{
			F7Project project = Designer.NewProject();
			SF_AlarmView full = Build<SF_AlarmView>(project, "F7_AlarmView", "Alarms");
			SF_AlarmView empty = Build<SF_AlarmView>(project, "F7_AlarmView", "Empty");
			empty.PropFields.Clear();
			using (View_AlarmColumn page = new View_AlarmColumn())
			{
				page.DataSource(project, full, null);
				page.UpdateData();
				// The page is first filled from a view with fields, then switched to one with
				// none. Its list must end up empty instead of keeping the earlier rows.
				page.DataSource(project, empty, null);
				page.UpdateData();
				Assert.Empty(((System.Windows.Forms.ListView)page.Controls.Find("listViewEx1", true).Single()).Items);
			}
		}

		static T Field<T>(object o, string name)
		{
			// Reads a private instance field by name. A wrong name makes GetField return null, and
			// the GetValue call then throws.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>How many of the project's screen-insert handlers belong to the panel.</summary>
		static int ScreenListeners(F7Project project, Control panel)
		{
			Delegate d = (Delegate)typeof(AbstractProject).GetField("InsertScreenEvent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(project);
			// Reads the event's backing delegate from AbstractProject and counts the handlers
			// whose target is the panel. With no subscribers the count is 0.
			return d == null ? 0 : d.GetInvocationList().Count(h => h.Target == panel);
		}

		/// <summary>The numeric input panels of the function list and of the function button.</summary>
		static Control[] InputNumericPanels(F7Project project, Variable write, decimal min)
		{
			InputNumericFunction f = new InputNumericFunction();
			f.PropWriteTag.ID = write.ID;
			f.MinValueConstant = min;
			FunInputNumeric b = new FunInputNumeric(Build<SF_FunctionButton>(project, "F7_FunctionButton", "Enter"));
			b.PropWriteTag.ID = write.ID;
			b.MinValueConstant = min;
			// One panel belongs to an InputNumericFunction and one to a FunInputNumeric on a
			// button, so each test puts both through the same checks.
			return new[] { f.GetPropertyPanel(project), b.GetPropertyPanel() };
		}

		[Fact]
		public void InputNumericPanelListensOnceToTheProjectUntilDisposed()
		{
			F7Project project = Designer.NewProject();
			Variable speed = Designer.AddVariable(project, "Speed", DataTypes.Int, "LW7");
			foreach (Control panel in InputNumericPanels(project, speed, 0))
			{
				panel.GetType().GetMethod("UpdateData").Invoke(panel, null);	// as choosing a write variable refreshes it
				// UpdateData must subscribe exactly once and Dispose must remove the subscription;
				// a second subscription would show as 2.
				Assert.Equal(1, ScreenListeners(project, panel));
				panel.Dispose();
				Assert.Equal(0, ScreenListeners(project, panel));
			}
		}

		[Fact]
		public void InputNumericPanelTakesTheHexRangeWhenTheFormatTurnsHex()
		{
			F7Project project = Designer.NewProject();
			Variable speed = Designer.AddVariable(project, "Speed", DataTypes.Int, "LW7");
			foreach (Control panel in InputNumericPanels(project, speed, -100))
				using (panel)
				{
					Field<DevExpress.XtraEditors.ComboBoxEdit>(panel, "comboBox3").SelectedIndex = 1;	// hex
					Vallera.DalmeRio.UI.SF_SpinEdit min = Field<Vallera.DalmeRio.UI.SF_SpinEdit>(panel, "sF_SpinEdit2");
					// Switching to hex sets the minimum spin edit's range to 0 through 65535 and
					// moves the earlier -100 to 0.
					Assert.Equal(new[] { 0m, 65535m, 0m }, new[] { min.MinValue, min.MaxValue, min.Value });
					object function = panel.GetType().GetProperty("PropFunction").GetValue(panel, null);
					Assert.Equal(0m, function.GetType().GetField("MinValueConstant").GetValue(function));	// the stored minimum follows
				}
		}
	}
}
