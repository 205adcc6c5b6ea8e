using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Collections;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// Button action for recipes. It writes the first record index of the recipe into the record
	/// index variable.
	/// </summary>
	public sealed class FunRecipeLastRec : AbstractFunction
	{
		#region Public Method

		public override Functions FunctionCode
		{
			get	{return Functions.Recipe_Last;}
		}

		public Prop_RecipeDataSource PropRecipeDataSource = new Prop_RecipeDataSource();

		public FunRecipeLastRec(SF_FunctionButton source) : base(source)
		{			
			// New instances default RecordType to 1.
			this.PropRecipeDataSource.RecordType = 1;
		}

		public override Control GetPropertyPanel()
		{
			return new FunRecipeLastRecPanel();
		}

		public override void Compiler(BaseComponent c,DataSet resData,Stream stream)
		{
			base.Compiler (c, resData, stream);
			CompileWriter writer = new CompileWriter(stream);	

			writer.Write( Convert.ToInt32(base.ActionFlag) );

			// TableType 0 writes a fixed table ID; any other value writes a variable ID.
			// Uncompiler branches the same way, so the two must stay in step.
			writer.Write( this.PropRecipeDataSource.TableType );
			if(this.PropRecipeDataSource.TableType == 0)
			{
				writer.Write( Convert.ToInt32(this.PropRecipeDataSource.TableID) );
			}
			else
			{
				writer.WriteVarID(this.PropRecipeDataSource.TableVarID,resData);
			}

			writer.WriteVarID(this.PropRecipeDataSource.RecordVarID,resData);
		}

		public override void Uncompiler(int version,BaseComponent c,DataSet ds,System.IO.Stream stream)
		{
			base.Uncompiler (version,c, ds, stream);	
			CompileReader reader = new CompileReader(stream);	
			
			base.ActionFlag = Convert.ToBoolean(reader.ReadInt32());

			this.PropRecipeDataSource.TableType = reader.ReadInt32();
			if(this.PropRecipeDataSource.TableType == 0)
			{
				this.PropRecipeDataSource.TableID = reader.ReadInt32();
			}
			else
			{
				this.PropRecipeDataSource.TableVarID = reader.ReadVarID(ds);
			}

			this.PropRecipeDataSource.RecordVarID = reader.ReadVarID(ds);
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();

			base.ActionFlag = reader.ReadBoolean();
			this.PropRecipeDataSource.LoadFromStream(reader,args);
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);

			writer.Write(base.ActionFlag);
			this.PropRecipeDataSource.SaveToStream(writer, args);
		}
	
		public override DevExpress.Utils.ToolTipControllerShowEventArgs CreateShowArgs(DevExpress.Utils.ToolTipController control)
		{
			DevExpress.Utils.ToolTipControllerShowEventArgs e = control.CreateShowArgs();
			
			e.IconType = DevExpress.Utils.ToolTipIconType.Hand;			
			e.ImageIndex = -1;
			e.IconSize = DevExpress.Utils.ToolTipIconSize.Large;
			e.Title = "配方控制-移至最前筆";
			e.ToolTip = "將配方第一筆記錄的索引值寫入記錄索引變量。";

			return e;
		}

		/// <summary>
		/// Reports each problem to the output pad and keeps checking, so one run can list both a
		/// table variable error and a record variable error.
		/// </summary>
		public override bool DataChecked(IProject project)
		{
			bool result = true;
			IPropertyService _ps = (IPropertyService) ServiceManager.GetService("PropertyService");
			WorkbenchService _ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			UI.IOutputPad _outputPad = (UI.IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
			VariableManager variableManager = (VariableManager) project.GetManager("VariableManager");
			string uiLang = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager _rm = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + uiLang,this.GetType().Assembly);
			Variable var;

			//-----------------------------------
			// 檢查配方資料表
			//-----------------------------------	
			if(this.PropRecipeDataSource.TableType == 1)
			{
				// 檢查變數是否存在
				var = variableManager.GetVariable(this.PropRecipeDataSource.TableVarID);
				if(var == null)
				{
					string msg = string.Format(_rm.GetString("Msg27"),this.Button.Name);
					_outputPad.Message( new ComponentErrorMessage(msg,project,this.Button.GetScreen(),this.Button) );
					result = false;
				}
				else if(var.Type == (int)DataTypes.Array)
				{
					string msg = string.Format(_rm.GetString("Msg28"),this.Button.Name,((DataTypes)var.Type).ToString());
					_outputPad.Message( new ComponentErrorMessage(msg,project,this.Button.GetScreen(),this.Button) );
					result = false;
				}
			}

			//-----------------------------------
			// 檢查記錄索引變數
			//-----------------------------------	
			// 檢查變數是否存在
			var = variableManager.GetVariable(this.PropRecipeDataSource.RecordVarID);
			if(var == null)
			{
				string msg = string.Format(_rm.GetString("Msg29"),this.Button.Name);
				_outputPad.Message( new ComponentErrorMessage(msg,project,this.Button.GetScreen(),this.Button) );
				result = false;
			}
			else if(var.Type == (int)DataTypes.Array)
			{
				string msg = string.Format(_rm.GetString("Msg30"),this.Button.Name,((DataTypes)var.Type).ToString());
				_outputPad.Message( new ComponentErrorMessage(msg,project,this.Button.GetScreen(),this.Button) );
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Only variable searches are answered. The table variable can match only while TableType
		/// is 1, and the comparison is on the ID's string form.
		/// </summary>
		public override void Search (Vallera.DalmeRio.SearchArgument e, System.Resources.ResourceManager rm, System.Collections.ArrayList outputList)
		{
			base.Search (e, rm, outputList);

			if (e.Type != SearchType.Variable)
				return ;

			if (this.PropRecipeDataSource.TableType == 1)
			{
				if (e.Value == this.PropRecipeDataSource.TableVarID.ToString())
				{
					outputList.Add (new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-1"))); 
				}
			}

			if (e.Value == this.PropRecipeDataSource.RecordVarID.ToString())
			{
				outputList.Add (new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("12-2"))); 
			}
		}

		/// <summary>
		/// The table variable is listed only when TableType is 1; the record variable is always
		/// listed.
		/// </summary>
		public override void EnumerateTag (Vallera.DalmeRio.EnumerateTagType type, System.Collections.ArrayList output)
		{
			base.EnumerateTag (type, output);

			if (this.PropRecipeDataSource.TableType == 1)
			{
				output.Add (this.PropRecipeDataSource.TableVarID);
			}

			output.Add (this.PropRecipeDataSource.RecordVarID);
		}

		#endregion
	}
}
