/*
 * Defines a function-button action that uses a recipe table source, either a fixed ID or a
 * variable, and a record source that is always a variable. The constructor sets RecordType to 1,
 * and neither Compiler nor Uncompiler carries a record type: both always carry RecordVarID after
 * the table fields. DataChecked, Search and EnumerateTag handle the table variable only when
 * TableType is 1, but they always handle the record variable. Persisted data holds a version
 * number, the action flag and the data source.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using DevExpress.Utils;
using Vallera.DalmeRio.Component.Buttons;

namespace Vallera.DalmeRio.Component.Buttons
{
	public sealed class FunRecipeFirstRec : AbstractFunction 
	{
		public override Functions FunctionCode
		{
			get{return Functions.Recipe_First;}
		}

		public Prop_RecipeDataSource PropRecipeDataSource = new Prop_RecipeDataSource();

		public FunRecipeFirstRec(SF_FunctionButton source)
			:base(source)
		{
			// The record source here is always a variable. Compiled data has no record-type field,
			// so this value is never read back from a stream.
			PropRecipeDataSource.RecordType = 1;	// RecordVar
		}

		public override Control GetPropertyPanel()
		{
			return new FunRecipeFirstRecPanel();
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c,resData,stream);

			// The order of writes here must match the order of reads in Uncompiler: action flag,
			// table type, table ID or variable, record variable. No version gates exist on either
			// side.
			CompileWriter writer = new CompileWriter(stream);
			writer.Write(Convert.ToInt32(ActionFlag));
			writer.Write(PropRecipeDataSource.TableType);
			if(PropRecipeDataSource.TableType == 0)
			{
				writer.Write(Convert.ToInt32(PropRecipeDataSource.TableID));
			}
			else
			{
				writer.WriteVarID(PropRecipeDataSource.TableVarID,resData);
			}
			// The record variable is written whatever RecordType holds.
			writer.WriteVarID(PropRecipeDataSource.RecordVarID,resData);
		}
		public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
			base.Uncompiler (version, c, ds, stream);

			CompileReader reader = new CompileReader(stream);
			ActionFlag = Convert.ToBoolean(reader.ReadInt32());
			PropRecipeDataSource.TableType = reader.ReadInt32();
			if(PropRecipeDataSource.TableType == 0)
			{
				PropRecipeDataSource.TableID = reader.ReadInt32();
			}
			else
			{
				PropRecipeDataSource.TableVarID = reader.ReadVarID(ds);
			}
			PropRecipeDataSource.RecordVarID = reader.ReadVarID(ds);
		}
		
		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// The stored version number is read and discarded, because only one layout exists.
			reader.ReadInt32();
			ActionFlag = reader.ReadBoolean();
			PropRecipeDataSource.LoadFromStream(reader,args);
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// This number is written only to fill the version slot that the loader skips.
			writer.Write(2000);
			writer.Write(ActionFlag);
			PropRecipeDataSource.SaveToStream(writer,args);
		}

		public override DevExpress.Utils.ToolTipControllerShowEventArgs CreateShowArgs (DevExpress.Utils.ToolTipController control)
		{
			ToolTipControllerShowEventArgs e = control.CreateShowArgs ();
			e.IconType = ToolTipIconType.Information;
			e.ImageIndex = -1;
			e.IconSize = ToolTipIconSize.Large;
			e.Title = "配方控制-移至最前筆";
			e.ToolTip = "將配方第一筆記錄的索引值寫入記錄索引變量。";
			return e;
		}

		public override bool DataChecked(IProject project)
		{
			bool result=true;

			IPropertyService ps=(IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService ws=(WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad pad=(IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");

			VariableManager vm=(VariableManager)project.GetManager("VariableManager");
			string lang = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resources = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + lang,GetType().Assembly);
			Variable var;
			
			if(PropRecipeDataSource.TableType==1)
			{
				var=vm.GetVariable(PropRecipeDataSource.TableVarID);
				if(var==null)
				{
					string msg=String.Format(resources.GetString("Msg27"),Button.Name);
					pad.Message(new ComponentErrorMessage(msg,project,Button.GetScreen(),Button));
					result=false;
				}
				else
				{
					if(var.Type==(int)DataTypes.Array)
					{
						string msg=String.Format(resources.GetString("Msg28"),Button.Name,((DataTypes)var.Type).ToString());
						pad.Message(new ComponentErrorMessage(msg,project,Button.GetScreen(),Button));
						result=false;
					}
				}
				

			}
			
			// Unlike the table check, the record variable is always checked: a missing variable
			// gives Msg29 and an array gives Msg30.
			var=vm.GetVariable(PropRecipeDataSource.RecordVarID);
			if(var==null)
			{
				string msg=String.Format(resources.GetString("Msg29"),Button.Name);
				pad.Message(new ComponentErrorMessage(msg,project,Button.GetScreen(),Button));
				result=false;
			}
			else
			{
				if(var.Type==(int)DataTypes.Array)
				{
					string msg=String.Format(resources.GetString("Msg30"),Button.Name,((DataTypes)var.Type).ToString());
					pad.Message(new ComponentErrorMessage(msg,project,Button.GetScreen(),Button));
					result=false;
				}
			}

			return result;
		}
		
		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search (e,rm,outputList);
		
			if(e.Type!=SearchType.Variable)
				return;
			
			if(PropRecipeDataSource.TableType==1 && e.Value==PropRecipeDataSource.TableVarID.ToString())
			{
				outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-1")));
			}

			// The record variable matches regardless of RecordType, since it is always in use.
			if(e.Value==PropRecipeDataSource.RecordVarID.ToString())
			{
				outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-2")));
			}
		}
		
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			if(PropRecipeDataSource.TableType==1)
				output.Add(PropRecipeDataSource.TableVarID);
			// The record variable ID is always added, even when the table comes from a fixed ID.
			output.Add(PropRecipeDataSource.RecordVarID);
		}
	}
}
