/*
 * Holds the settings of a function button whose function code is SetOn: one write tag, stored in
 * PropWriteTag. The tag is saved by its Guid through the Persistent stream pair. In the compiled
 * form it is stored as the integer that DataConvert gives for it in the resource data, and
 * Uncompiler reads it back as both Guid and name. DataChecked requires the tag to exist and not to
 * be a Float variable. GetHint shows the tag name, and EnumerateTag and Search expose the tag ID.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunSetOn : AbstractFunction
	{
		public Vallera.DalmeRio.Property.Prop_Tag PropWriteTag = null;

		public override Functions FunctionCode
		{
			get{ return Functions.SetOn; }
		}

		public FunSetOn(SF_FunctionButton source) : base(source)
		{
			// The constructor creates the tag holder, so PropWriteTag is never null on a
			// constructed object.
			this.PropWriteTag = new Prop_Tag(SupportDataTypes.Bit);
		}
		
		override public void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);		// version
			writer.Write(this.ActionFlag);				// 動作旗標設定
			writer.Write(this.PropWriteTag.ID);
		}
		
		override public void OnLoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			// The version number is read and discarded, because this layout has no optional
			// fields.
			reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();				// 動作旗標設定
			this.PropWriteTag.ID = reader.ReadGuid();
		}

		override public System.Windows.Forms.Control GetPropertyPanel()
		{
			SetOnPanel panel = new SetOnPanel();
			panel.Project = Button.DesignerHost.Project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		override public void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);
			BinaryWriter binWriter = new BinaryWriter(stream);
			binWriter.Write(Convert.ToInt32(this.ActionFlag));
			binWriter.Write(DataConvert.VarGuidToInt(this.PropWriteTag.ID, resData));
		}
		override public void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
			base.Uncompiler (version, c, ds, stream);
			BinaryReader binReader = new BinaryReader(stream);
			this.ActionFlag = Convert.ToBoolean( binReader.ReadInt32());
			// The integer is an index into ds. It is resolved back to both the Guid and the
			// display name.
			int varIndex = (int)binReader.ReadInt32();
			this.PropWriteTag.ID = this.GetTagGuid(varIndex, ds);
			this.PropWriteTag.Name = GetTagName(varIndex, ds);
		}

		override public bool DataChecked(IProject project)
		{
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad pad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
			string filename = @"Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_"+uiLanguage;
			System.Resources.ResourceManager RM = new System.Resources.ResourceManager(filename, this.GetType().Assembly);
			
			VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
			
			bool rightValue = true;
			Variable variable = varManager.GetVariable(this.PropWriteTag.ID);
			// A missing variable returns at once with Msg5, so the type check below only runs on
			// an existing variable.
			if (variable == null)
			{
				string ErrorMsg2 = string.Format(RM.GetString("Msg5"), Button.Name);
				pad.Message(new ComponentErrorMessage(ErrorMsg2, project, Button.GetScreen(), Button));
				return false;
			}

			// A Float variable is reported with its type name and marked invalid. Any other type
			// passes.
			if (variable.Type == (int)DataTypes.Float)
			{
				string ErrorMsg = string.Format(RM.GetString("Msg12"), Button.Name, ((DataTypes)variable.Type).ToString());
				pad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
				rightValue = false;
			}
			return rightValue;
		}

		public override void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
		{
			base.EnumerateTag (type, output);
			// The tag is listed for Write and every other enumeration type except Read.
			if (type != EnumerateTagType.Read)
			{
				output.Add(this.PropWriteTag.ID);
			}
		}
		
		public override void Search(SearchArgument e, ResourceManager rm, System.Collections.ArrayList outputList)
		{
			base.Search (e, rm, outputList);
			if (this.PropWriteTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("1-1")));
			}
		}

		override public string GetHint(IProject project)
		{
			VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
			Variable tag;
			string info = "";
			tag = varManager.GetVariable(this.PropWriteTag.ID);
			// For a variable named Lamp1, the hint is "W: Lamp1". An unknown ID gives just "W: ".
			if(tag != null)
			{
				info += "W: " + tag.Name;
			}else
			{
				info += "W: ";
			}
			
			return info;
		}
	}
}
