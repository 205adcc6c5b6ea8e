/*
 * Function with ID 29 that works on a recipe table and record held in a Prop_RecipeDataSource. The
 * table is given either as a constant table ID or as a variable, and the record is always a
 * variable. Compiler and Uncompiler share one field layout and must stay in step. DataChecked,
 * EnumerateTag and Search all branch on the table type in the same way.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property ;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Functions
{
	public class RecipePriorRecFunction : FunctionBase	
	{

        /// <summary>
        /// The only state of this function. Editing, saving, compiling and checking all go through
        /// this object.
        /// </summary>
        public Prop_RecipeDataSource PropRecipeDataSource;
		
		/// <summary>
		/// 建構式
		/// </summary>
        public RecipePriorRecFunction()
		{
            this.PropRecipeDataSource = new Prop_RecipeDataSource();
            // A new instance starts with its record type set to Variable.
            PropRecipeDataSource.RecordType = (int)Prop_RecipeDataSource.DefinedTable.Variable;
        }

		/// <summary>
		/// 設定或取得ID
		/// </summary>
		public override int ID
		{
			get{ return 29; }
		}

		/// <summary>
		/// Copies into the target's existing data source, so the target must already own one, as
		/// the constructor guarantees.
		/// </summary>
		protected override void AssignTo(FunctionBase obj)
		{
            RecipePriorRecFunction o = (RecipePriorRecFunction)obj;
            this.PropRecipeDataSource.AssignTo(o.PropRecipeDataSource);

            base.AssignTo(obj);
		}
		
		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public override FunctionBase Clone()
		{
            // The constructor is used so that AssignTo has a data source to copy into.
            RecipePriorRecFunction o = new RecipePriorRecFunction();
			this.AssignTo(o);
			return o;
		}

		/// <summary>
		/// 取得屬性視窗
		/// </summary>
		/// <returns></returns>
		public override Control GetPropertyPanel(Project.IProject project)
		{
            RecipePriorRecPanel panel = new RecipePriorRecPanel();
			panel.Project = project;
			panel.PropFunction = this;
			// Project and PropFunction are set first, because redrawing and loading the data rely
			// on them.
			panel.RedrawAllContent();
			panel.UpdateData();

			return panel;
		}
		
		#region 編譯
		/// <summary>
		/// 儲存至串流中
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="args"></param>
		public override void SaveToStream(PersistentWriter writer,PersistentArgs args)
		{
			// The version is written first so that LoadFromStream can recognise older layouts.
			writer.Write(DfnFunction.Project_Infinity); //版本
			
            PropRecipeDataSource.SaveToStream(writer, args);
		}

		/// <summary>
		/// 從串流中載入
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="args"></param>
		public override void LoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			int ver = reader.ReadInt32();
			// Layouts older than Project_Infinity carry one extra boolean, which is read and
			// skipped before the data source.
			if (ver<DfnFunction.Project_Infinity)
			{
				reader.ReadBoolean();
			}
			
            PropRecipeDataSource.LoadFromStream(reader, args);
		}

		/// <summary>
		/// 編譯
		/// </summary>
		/// <param name="resData"></param>
		public override void Compiler(Project.IProject project,DataSet resData,Stream stream)
		{
			CompileWriter cw = new CompileWriter(stream);
			
			// Layout: version 1000, table type, then either the constant table ID or the table
			// variable ID, then the record variable ID. Example: a Constant table with ID 3 writes
			// 1000, the type, 3, and the record variable.
			cw.Write(1000);		//version
			//Table
            cw.Write(this.PropRecipeDataSource.TableType);
            if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant)
                cw.Write(this.PropRecipeDataSource.TableID);
            else
                cw.WriteVarID(PropRecipeDataSource.TableVarID, resData);
            //Record
            cw.WriteVarID(PropRecipeDataSource.RecordVarID, resData);
		}
		
		/// <summary>
		/// 解碼
		/// </summary>
		/// <param name="version"></param>
		/// <param name="resData"></param>
		/// <param name="stream"></param>
		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader cr = new CompileReader(stream);
			
			// The version stored in the stream replaces the passed argument. The reads below
			// mirror Compiler field by field.
			version = cr.ReadInt32();
			//Table
            this.PropRecipeDataSource.TableType = cr.ReadInt32();
            // The table type just read decides whether an int or a variable ID follows.
            if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant)
                this.PropRecipeDataSource.TableID = cr.ReadInt32();
            else
                this.PropRecipeDataSource.TableVarID = cr.ReadVarID(resData);

            //Record
            this.PropRecipeDataSource.RecordVarID = cr.ReadVarID(resData);
        }
		
		/// <summary>
		/// 檢測
		/// </summary>
		/// <param name="outputMessage"></param>
		/// <returns></returns>
		public override bool DataChecked(Project.IProject project,ArrayList outputMessage)
		{
			bool result = true;
			
			string resourceRoot = "Vallera.DalmeRio.Project.Functions.RecipePriorRec.";
            string uiLang = ServiceManager.WorkbenchService.UiLanguage;
			VariableManager vm = (VariableManager) project.GetManager("VariableManager");
			ResourceManager rm = new ResourceManager(resourceRoot + uiLang, this.GetType().Assembly);
			
			//檢查變數設定
			Variable var;
            // The table variable is checked only when the table comes from a variable. A constant
            // table ID is not validated here.
            if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
            {
                var = vm.GetVariable(PropRecipeDataSource.TableVarID);
                if (var == null)
                {
                    string msg = "[" + this.Caption + "]" + rm.GetString("Msg0");
                    outputMessage.Add(msg);
                    result = false;
                }
                else
                {
                    // A table variable of String type is rejected, and the message includes the
                    // type name.
                    if (var.Type == (int)DataTypes.String)
                    {//不能是字串類型
                        string msg = "[" + this.Caption + "]" + string.Format(rm.GetString("Msg1"), ((DataTypes)var.Type).ToString());
                        outputMessage.Add(msg);
                        result = false;
                    }
                }
            }
            // The record variable is checked in every case. The result is only cleared, never
            // returned early, so table and record problems can both be reported.
            var = vm.GetVariable(PropRecipeDataSource.RecordVarID);
            if (var == null)
            {
                string msg = "[" + this.Caption + "]" + rm.GetString("Msg2");
                outputMessage.Add(msg);
                result = false;
            }
            else
            {
                if (var.Type == (int)DataTypes.String)
                {//不能是字串類型
                    string msg = "[" + this.Caption + "]" + string.Format(rm.GetString("Msg3"), ((DataTypes)var.Type).ToString());
                    outputMessage.Add(msg);
                    result = false;
                }
            }			
			return result;
		}
		
		/// <summary>
		/// 列舉出設定中所有使用的變數
		/// </summary>
		/// <param name="type"></param>
		/// <param name="output"></param>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			// Variables collected by the base class come first, then this function's own.
			base.EnumerateTag(type,output);
			
            // The table variable is listed only for a Variable table. The record variable is
            // always listed.
            if (PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
               output.Add(PropRecipeDataSource.TableVarID);
            output.Add(PropRecipeDataSource.RecordVarID);
		}
		#endregion
		
		/// <summary>
		/// 搜尋
		/// </summary>
		/// <param name="e"></param>
		/// <param name="rm"></param>
		/// <param name="outputList"></param>
		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search(e,rm,outputList);
			// Only variable searches can match this function's settings.
			if (e.Type != SearchType.Variable) return;
			
			// Matches compare the searched value with the string form of each variable ID.
			if (PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable && e.Value == PropRecipeDataSource.TableVarID.ToString())
			{
				outputList.Add(new SearchResultItem(null,"","",rm.GetString("12-1")));
			}
			if (e.Value == PropRecipeDataSource.RecordVarID.ToString())
			{
				outputList.Add(new SearchResultItem(null,"","",rm.GetString("12-2")));
			}
		}
	}
}
