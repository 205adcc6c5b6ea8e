/*
 * Recipe-remove button function that names a recipe table and a record, each given either as a
 * constant number or as a variable. Compiler and Uncompiler move this pair through the compiled
 * stream, and the save and load methods delegate it to Prop_RecipeDataSource. DataChecked
 * validates the variable references, and Search and EnumerateTag report the variables the pair
 * uses. Changing how one source is encoded means changing Compiler, Uncompiler and both
 * persistence methods together.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;
using System.Collections;
using System.IO;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

using DevExpress.XtraEditors;
using DevExpress.Utils;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunRecipeRemove : AbstractFunction
	{		
		public override Functions FunctionCode
		{
			get
			{
				return Functions.Recipe_Remove;
			}
		}

		/// <summary>
		/// Holds the table and record sources. The Type fields decide whether the ID member or the
		/// VarID member is meaningful.
		/// </summary>
		public Prop_RecipeDataSource PropRecipeDataSource = new Prop_RecipeDataSource();
	
		public FunRecipeRemove(SF_FunctionButton source) : base(source)
		{
		}

		public override Control GetPropertyPanel()
		{
			FunRecipeRemovePanel panel = new FunRecipeRemovePanel();

			return panel;
		}

		public override void Compiler(Component.BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			CompileWriter writer = new CompileWriter(stream);

			writer.Write(Convert.ToInt32(this.ActionFlag)); //1
			
			// Each source is written as its type followed by either an Int32 constant or a
			// variable reference. A reader must read the type first to know which form follows.
			writer.Write(this.PropRecipeDataSource.TableType); //2
			if (this.PropRecipeDataSource.TableType == (int) DataSourceType.Constant)
			{
				writer.Write(Convert.ToInt32(this.PropRecipeDataSource.TableID));
			}
			else
			{
				writer.WriteVarID(this.PropRecipeDataSource.TableVarID, resData);
			}	

			writer.Write(this.PropRecipeDataSource.RecordType); //3
			if (this.PropRecipeDataSource.RecordType == (int) DataSourceType.Constant)
			{
				writer.Write(Convert.ToInt32(this.PropRecipeDataSource.RecordID));
			}
			else
			{
				writer.WriteVarID(this.PropRecipeDataSource.RecordVarID, resData);
			}
		}


		public override void Uncompiler(int version, Component.BaseComponent c, DataSet ds,  Stream stream)
		{
			base.Uncompiler(version, c, ds, stream);
			CompileReader reader = new CompileReader(stream);

			this.ActionFlag = Convert.ToBoolean(reader.ReadInt32()); //1

			// Compiled data older than version 1005 carries only the flag, so PropRecipeDataSource
			// keeps whatever values it already had. For example, version 1004 reads one Int32 and
			// stops.
			if (version >= 1005)
			{				
				this.PropRecipeDataSource.TableType = reader.ReadInt32(); //2
				if (this.PropRecipeDataSource.TableType == (int) DataSourceType.Constant)
				{
					this.PropRecipeDataSource.TableID = reader.ReadInt32();
				}
				else
				{
					this.PropRecipeDataSource.TableVarID = reader.ReadVarID(ds);
				}

				this.PropRecipeDataSource.RecordType = reader.ReadInt32(); //3
				if (this.PropRecipeDataSource.RecordType == (int) DataSourceType.Constant)
				{
					this.PropRecipeDataSource.RecordID = reader.ReadInt32();
				}
				else
				{
					this.PropRecipeDataSource.RecordVarID = reader.ReadVarID(ds);
				}
			}
		}		
		
		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// The leading Int32, written as 2000, is skipped unchecked. The flag and the data
			// source must be read in the order OnSaveToStream writes them.
			reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();
			this.PropRecipeDataSource.LoadFromStream(reader,args);			
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(this.ActionFlag);
			this.PropRecipeDataSource.SaveToStream(writer, args);			
		}

		public override ToolTipControllerShowEventArgs CreateShowArgs(ToolTipController control)
		{
			ToolTipControllerShowEventArgs args = control.CreateShowArgs();
			// The tooltip title and text are fixed strings, not taken from a resource table.
			args.IconType =  ToolTipIconType.Hand;
			args.ImageIndex = -1; 
			args.IconSize = ToolTipIconSize.Small; 
			args.Title = "刪除配方記錄";			

			args.ToolTip = "刪除配方記錄索引變量或常數所指定的位置。";
			return args;
		}


		/// <summary>
		/// Checks only variable-sourced table and record references: each must exist in the
		/// project's VariableManager and must not be Float. Every problem is reported to the output
		/// pad and checking continues. A button with a missing table variable and a Float record
		/// variable therefore gets two messages and returns false. Constant sources are not
		/// checked.
		/// </summary>
		public override bool DataChecked(IProject project)
		{
			bool isPass = true;

			IPropertyService ps = (IPropertyService) ServiceManager.GetService("PropertyService");
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			Vallera.DalmeRio.UI.IOutputPad _outputPad = (Vallera.DalmeRio.UI.IOutputPad) ws.PadViewManager.FindViewByID("OutputPad"); 

			VariableManager vMgr = (VariableManager) project.GetManager("VariableManager");	

			string UiLanguage = (string) ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_"+UiLanguage, this.GetType().Assembly);

			Variable var;

			if (this.PropRecipeDataSource.TableType == (int) DataSourceType.Variable)
			{
				var = vMgr.GetVariable(this.PropRecipeDataSource.TableVarID);
				if (var == null)
				{
					string msg = string.Format(rm.GetString("Msg27"), this.Button.Name);									
					_outputPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
					isPass = false;
				}						
				else
				{
					// A Float variable is rejected, and the message names the variable's data
					// type.
					if (var.Type == (int) DataTypes.Float)
					{
						string msg = string.Format(rm.GetString("Msg28"), this.Button.Name, ((DataTypes) var.Type).ToString());									
						_outputPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						isPass = false;
					}
				}  
			}

			if (this.PropRecipeDataSource.RecordType == (int) DataSourceType.Variable)
			{
				var = vMgr.GetVariable(this.PropRecipeDataSource.RecordVarID);
				if (var == null)
				{
					string msg = string.Format(rm.GetString("Msg29"), this.Button.Name);									
					_outputPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
					isPass = false;
				}						
				else
				{
					if (var.Type == (int) DataTypes.Float)
					{
						string msg = string.Format(rm.GetString("Msg30"), this.Button.Name, ((DataTypes) var.Type).ToString());									
						_outputPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						isPass = false;
					}
				}  
			}
		
			return isPass;
		}

		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search(e, rm, outputList);
			// Only variable searches can match, and the search value is compared with the text
			// form of each variable ID. A button whose table and record use the same variable
			// yields two results, labelled 12-1 and 12-2.
			if (e.Type != SearchType.Variable)	return;
			if ((this.PropRecipeDataSource.TableType == (int) DataSourceType.Variable) &&
				(e.Value == this.PropRecipeDataSource.TableVarID.ToString()))
			{
				outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-1")));			
			}
			if ((this.PropRecipeDataSource.RecordType == (int) DataSourceType.Variable) &&
				(e.Value == this.PropRecipeDataSource.RecordVarID.ToString()))
			{
				outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-2")));			
			}
		}


		/// <summary>
		/// Adds the IDs of the variable-sourced table and record after the base entries. Constants
		/// add nothing, and a variable used by both is added twice.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			if (this.PropRecipeDataSource.TableType == (int) DataSourceType.Variable)
			{
				output.Add(this.PropRecipeDataSource.TableVarID);	
			}
			if (this.PropRecipeDataSource.RecordType == (int) DataSourceType.Variable)
			{
				output.Add(this.PropRecipeDataSource.RecordVarID);	
			}
		}

	}
}
