/*
 * Defines a recipe-upload action for a function button, holding an action flag, a show flag and a
 * recipe data source whose table and record are each given either as a fixed number or as a
 * variable. Compiler and Uncompiler write and read a binary form in which each type field decides
 * whether a number or a variable ID follows. OnSaveToStream and OnLoadFromStream persist the same
 * settings under a version stamp. DataChecked, Search and EnumerateTag only look at the table and
 * record variables when the matching type is 1.
 */
#define TRACE
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunRecipeUpload : AbstractFunction
	{
		/// <summary>
		/// TableType and RecordType pick the source. With 0, TableID and RecordID are used.
		/// Compiler writes a variable ID for any other value, while the checks, search and tag
		/// listing treat only 1 as variable-backed.
		/// </summary>
		public Prop_RecipeDataSource PropRecipeDataSource;

		/// <summary>
		/// Starts as true in the constructor. It is persisted from stream version 2001 and compiled
		/// from version 1010.
		/// </summary>
		public bool ShowFlag;

		public override Functions FunctionCode
		{
			get
			{
				return Functions.Recipe_Upload;
			}
		}

		public FunRecipeUpload(SF_FunctionButton source)
			: base(source)
		{
			PropRecipeDataSource = new Prop_RecipeDataSource();
			ShowFlag = true;
		}

		public override Control GetPropertyPanel()
		{
			return new FunRecipeUploadPanel();
		}

		/// <summary>
		/// Field order after the base data is: action flag as an int, table type, table ID or table
		/// variable ID, record type, record ID or record variable ID, then the show flag as an int.
		/// Uncompiler reads back in exactly this order, so both methods must change together.
		/// </summary>
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			CompileWriter compileWriter = new CompileWriter(stream);
			compileWriter.Write(Convert.ToInt32(ActionFlag));
			compileWriter.Write(PropRecipeDataSource.TableType);
			if (PropRecipeDataSource.TableType == 0)
			{
				compileWriter.Write(Convert.ToInt32(PropRecipeDataSource.TableID));
			}
			else
			{
				compileWriter.WriteVarID(PropRecipeDataSource.TableVarID, resData);
			}
			compileWriter.Write(PropRecipeDataSource.RecordType);
			if (PropRecipeDataSource.RecordType == 0)
			{
				compileWriter.Write(Convert.ToInt32(PropRecipeDataSource.RecordID));
			}
			else
			{
				compileWriter.WriteVarID(PropRecipeDataSource.RecordVarID, resData);
			}
			compileWriter.Write(Convert.ToInt32(ShowFlag));
		}

		/// <summary>
		/// Older streams carry fewer fields. Below 1005 only the action flag is read, and the data
		/// source and ShowFlag keep their current values. For example, version 1007 reads the flag,
		/// table and record but leaves ShowFlag unchanged, since only 1010 and later include it.
		/// </summary>
		public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
			base.Uncompiler(version, c, ds, stream);
			CompileReader compileReader = new CompileReader(stream);
			ActionFlag = Convert.ToBoolean(compileReader.ReadInt32());
			if (version >= 1005)
			{
				PropRecipeDataSource.TableType = compileReader.ReadInt32();
				if (PropRecipeDataSource.TableType == 0)
				{
					PropRecipeDataSource.TableID = compileReader.ReadInt32();
				}
				else
				{
					PropRecipeDataSource.TableVarID = compileReader.ReadVarID(ds);
				}
				PropRecipeDataSource.RecordType = compileReader.ReadInt32();
				if (PropRecipeDataSource.RecordType == 0)
				{
					PropRecipeDataSource.RecordID = compileReader.ReadInt32();
				}
				else
				{
					PropRecipeDataSource.RecordVarID = compileReader.ReadVarID(ds);
				}
				if (version >= 1010)
				{
					ShowFlag = Convert.ToBoolean(compileReader.ReadInt32());
				}
			}
		}

		/// <summary>
		/// Reads the version, the action flag, the show flag only when the version is at least
		/// 2001, then the data source. A version 2000 stream skips the show flag and keeps its
		/// current value.
		/// </summary>
		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			ActionFlag = reader.ReadBoolean();
			if (version >= 2001)
			{
				ShowFlag = reader.ReadBoolean();
			}
			PropRecipeDataSource.LoadFromStream(reader, args);
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Always writes 2001, so every saved stream includes the show flag that
			// OnLoadFromStream expects.
			writer.Write(2001);
			writer.Write(ActionFlag);
			writer.Write(ShowFlag);
			PropRecipeDataSource.SaveToStream(writer, args);
		}

		public override ToolTipControllerShowEventArgs CreateShowArgs(ToolTipController control)
		{
			ToolTipControllerShowEventArgs toolTipControllerShowEventArgs = control.CreateShowArgs();
			toolTipControllerShowEventArgs.IconType = ToolTipIconType.Hand;
			toolTipControllerShowEventArgs.ImageIndex = -1;
			toolTipControllerShowEventArgs.IconSize = ToolTipIconSize.Small;
			toolTipControllerShowEventArgs.Title = "上傳配方記錄";
			toolTipControllerShowEventArgs.ToolTip = "從設備取得配方記錄至人機，儲存在配方記錄索引指定的位置。";
			return toolTipControllerShowEventArgs;
		}

		/// <summary>
		/// Each variable-backed reference fails if its variable is missing or is a float. Every
		/// failure posts an error to the output pad, and checking continues instead of returning
		/// early. This way a bad table and a bad record are both reported in one pass, with the
		/// result false.
		/// </summary>
		public override bool DataChecked(Vallera.DalmeRio.Project.IProject project)
		{
			bool result = true;
			IPropertyService iPropertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService workbenchService = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad iOutputPad = (IOutputPad)workbenchService.PadViewManager.FindViewByID("OutputPad");
			VariableManager variableManager = (VariableManager)project.GetManager("VariableManager");
			string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
			// The resource set name ends with the current UI language, so messages are looked up
			// in that language by key.
			ResourceManager resourceManager = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + uiLanguage, GetType().Assembly);
			if (PropRecipeDataSource.TableType == 1)
			{
				Variable variable = variableManager.GetVariable(PropRecipeDataSource.TableVarID);
				if (variable == null)
				{
					string text = string.Format(resourceManager.GetString("Msg27"), Button.Name);
					iOutputPad.Message(new ComponentErrorMessage(text, project, Button.GetScreen(), Button));
					result = false;
				}
				else if (variable.Type == (int)DataTypes.Float)
				{
					string text = string.Format(resourceManager.GetString("Msg28"), Button.Name, ((DataTypes)variable.Type).ToString());
					iOutputPad.Message(new ComponentErrorMessage(text, project, Button.GetScreen(), Button));
					result = false;
				}
			}
			if (PropRecipeDataSource.RecordType == 1)
			{
				Variable recordVariable = variableManager.GetVariable(PropRecipeDataSource.RecordVarID);
				if (recordVariable == null)
				{
					string text = string.Format(resourceManager.GetString("Msg29"), Button.Name);
					iOutputPad.Message(new ComponentErrorMessage(text, project, Button.GetScreen(), Button));
					result = false;
				}
				else if (recordVariable.Type == (int)DataTypes.Float)
				{
					string text = string.Format(resourceManager.GetString("Msg30"), Button.Name, ((DataTypes)recordVariable.Type).ToString());
					iOutputPad.Message(new ComponentErrorMessage(text, project, Button.GetScreen(), Button));
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Only variable searches match. The search value is compared with the string form of each
		/// referenced variable ID. If the table and record use the same variable, two result items
		/// are added.
		/// </summary>
		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search(e, rm, outputList);
			if (e.Type != SearchType.Variable)
			{
				return;
			}
			if (PropRecipeDataSource.TableType == 1 && e.Value == PropRecipeDataSource.TableVarID.ToString())
			{
				outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-1")));
			}
			if (PropRecipeDataSource.RecordType == 1 && e.Value == PropRecipeDataSource.RecordVarID.ToString())
			{
				outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-2")));
			}
		}

		/// <summary>
		/// Adds the table and record variable IDs only when their type is 1, after the base
		/// entries.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag(type, output);
			if (PropRecipeDataSource.TableType == 1)
			{
				output.Add(PropRecipeDataSource.TableVarID);
			}
			if (PropRecipeDataSource.RecordType == 1)
			{
				output.Add(PropRecipeDataSource.RecordVarID);
			}
		}
	}
}
