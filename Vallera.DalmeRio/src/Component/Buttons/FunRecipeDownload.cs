/*
 * Defines a function-button action whose recipe table and record each come either from a fixed
 * number (type 0) or from a project variable. Compiler writes the action flag, both sources and
 * ShowFlag to a binary stream in a fixed order, and Uncompiler reads them back in that order, with
 * fields gated on the data's version. OnSaveToStream and OnLoadFromStream keep the same state in a
 * separate format with its own version number. DataChecked, Search and EnumerateTag consider a
 * table or record variable only when its type is 1.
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

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunRecipeDownload : AbstractFunction
	{
		public override Functions FunctionCode
		{
			get{return Functions.Recipe_Download;}
		}

		/// <summary>
		/// TableType and RecordType choose the source kind. Compile and uncompile treat 0 as a
		/// fixed ID and any other value as a variable, while checks, search and tag enumeration
		/// treat only 1 as a variable.
		/// </summary>
		public Prop_RecipeDataSource PropRecipeDataSource = new Prop_RecipeDataSource();
		/// <summary>
		/// The constructor sets this to true, so data too old to carry the flag leaves a new
		/// instance with true.
		/// </summary>
		public bool ShowFlag;
		
		public FunRecipeDownload(SF_FunctionButton source)
			:base(source)
		{
			ShowFlag	= true;
		}

		public override Control GetPropertyPanel()
		{
			return new FunRecipeDownloadPanel();
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c,resData,stream);
			
			// The order of writes here must match the order of reads in Uncompiler: action flag,
			// table type, table ID or variable, record type, record ID or variable, show flag.
			CompileWriter writer = new CompileWriter(stream);
			writer.Write(Convert.ToInt32(ActionFlag));
			writer.Write(PropRecipeDataSource.TableType);
			// A fixed ID is written as a plain Int32, and a variable is written through WriteVarID
			// against resData.
			if(PropRecipeDataSource.TableType == 0)
			{
				writer.Write(Convert.ToInt32(PropRecipeDataSource.TableID));
			}
			else
			{
				writer.WriteVarID(PropRecipeDataSource.TableVarID,resData);
			}
			writer.Write(PropRecipeDataSource.RecordType);
			if(PropRecipeDataSource.RecordType == 0)
			{
				writer.Write(Convert.ToInt32(PropRecipeDataSource.RecordID));
			}
			else
			{
				writer.WriteVarID(PropRecipeDataSource.RecordVarID,resData);
			}

			// Booleans go out as Int32 values 1 or 0, the same as ActionFlag.
			writer.Write(Convert.ToInt32(ShowFlag));
		}
		public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
			base.Uncompiler (version, c, ds, stream);

			CompileReader reader = new CompileReader(stream);
			ActionFlag = Convert.ToBoolean(reader.ReadInt32());

			// Data below version 1005 holds only the action flag, so the data source keeps its
			// current values.
			if(version >= 1005)
			{
			PropRecipeDataSource.TableType = reader.ReadInt32();
				if(PropRecipeDataSource.TableType == 0)
				{
					PropRecipeDataSource.TableID = reader.ReadInt32();
				}
				else
				{
					PropRecipeDataSource.TableVarID = reader.ReadVarID(ds);
				}
				PropRecipeDataSource.RecordType	= reader.ReadInt32();
				if(PropRecipeDataSource.RecordType == 0)
				{
					PropRecipeDataSource.RecordID = reader.ReadInt32();
				}
				else
				{
					PropRecipeDataSource.RecordVarID = reader.ReadVarID(ds);
				}
				// Only version 1010 or later carries the show flag. For example, version 1007
				// reads both sources and then stops, and ShowFlag keeps its value.
				if(version >= 1010)
				{
					ShowFlag	= Convert.ToBoolean(reader.ReadInt32());
				}
			}
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// OnSaveToStream writes 2001. A lower number means no ShowFlag entry, so the data
			// source follows the action flag directly.
			int version = reader.ReadInt32();
			ActionFlag = reader.ReadBoolean();
			if(version >= 2001)
			{
				ShowFlag	= reader.ReadBoolean();
			}
			PropRecipeDataSource.LoadFromStream(reader,args);
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// The number must stay at 2001 or above, or OnLoadFromStream skips ShowFlag and
			// misreads the data source. The write order must match the load order.
			writer.Write(2001);
			writer.Write(ActionFlag);
			writer.Write(ShowFlag);
			PropRecipeDataSource.SaveToStream(writer,args);
		}
	
		public override DevExpress.Utils.ToolTipControllerShowEventArgs CreateShowArgs (DevExpress.Utils.ToolTipController control)
		{
			ToolTipControllerShowEventArgs e = control.CreateShowArgs ();
			e.IconType = ToolTipIconType.Information;
			e.ImageIndex = -1;
			e.IconSize = ToolTipIconSize.Large;
			e.Title = "下載配方記錄";
			e.ToolTip = "從人機傳輸配方記錄至設備。";
			return e;
		}

		/// <summary>
		/// Each variable-based source must name an existing variable that is not an array. Every
		/// problem posts its own error to the output pad and sets the result to false, but checking
		/// goes on, so a missing table variable and an array record variable give two messages.
		/// Fixed-ID sources are not checked.
		/// </summary>
		public override bool DataChecked(IProject project)
		{
			bool result=true;

			IPropertyService ps=(IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService ws=(WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad pad=(IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");

			VariableManager vm=(VariableManager)project.GetManager("VariableManager");
			string lang = ServiceManager.WorkbenchService.UiLanguage;
			// The resource base name ends with the UI language code, so the messages follow the
			// workbench language.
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
			
			if(PropRecipeDataSource.RecordType==1)
			{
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
				
			}

			return result;
		}

		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search (e,rm,outputList);
		
			if(e.Type!=SearchType.Variable)
				return;
			
			// The searched value is compared with the variable ID's string form, and only sources
			// of type 1 can match.
			if(PropRecipeDataSource.TableType==1 && e.Value==PropRecipeDataSource.TableVarID.ToString())
			{
				outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-1")));
			}

			if(PropRecipeDataSource.RecordType==1 && e.Value==PropRecipeDataSource.RecordVarID.ToString())
			{
				outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("12-2")));
			}
		}

		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			// Only variable-based sources add an ID, so a button with two fixed IDs adds nothing
			// beyond what the base adds.
			if(PropRecipeDataSource.TableType==1)
				output.Add(PropRecipeDataSource.TableVarID);
			if(PropRecipeDataSource.RecordType==1)
				output.Add(PropRecipeDataSource.RecordVarID);
		}
	}
}
