/*
 * Represents a recipe last-record step: one Prop_RecipeDataSource names a recipe table and a
 * record variable, and the class moves those settings through cloning, the property panel,
 * persisted project data, compiled output and back, validation and variable search. The table
 * reference has two forms chosen by TableType: a numeric TableID for Constant, otherwise a
 * TableVarID. The serializer, deserializer, checker and search paths all test that value the same
 * way. The compiled layout is version, table type, table ID or table variable, record variable,
 * and Uncompiler must read it in exactly that order.
 */
using System.IO;
using System.Resources;

using System.Collections;
using System.Windows.Forms;
using System.Data;

using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// RecipeLastRecFunction 的目要描述。
	/// </summary>
	public class RecipeLastRecFunction : FunctionBase
	{
		/// <summary>
		/// Allocated in the constructor, so every method can use it without a null check on a new
		/// instance.
		/// </summary>
		public	Prop_RecipeDataSource	PropRecipeDataSource;

		public RecipeLastRecFunction()
		{
			// Every data source setting stays at its Prop_RecipeDataSource defaults.
			this.PropRecipeDataSource = new Prop_RecipeDataSource();
		}
	
		#region FunctionBase implement

		public override int ID
		{
			get{return 31;}
		}

		protected override void AssignTo(FunctionBase obj)
		{
			// Throws InvalidCastException unless obj is a RecipeLastRecFunction.
			RecipeLastRecFunction func=(RecipeLastRecFunction)obj;
			// Copies into the target's own data source object rather than replacing it, before the
			// base copies the shared fields.
			this.PropRecipeDataSource.AssignTo(func.PropRecipeDataSource);
			base.AssignTo (obj);
		}

		public override FunctionBase Clone()
		{
			// The new instance starts from constructor defaults, which AssignTo then overwrites.
			RecipeLastRecFunction func=new RecipeLastRecFunction();
			this.AssignTo(func);
			return func;
		}

		public override Control GetPropertyPanel(IProject project)
		{
			// The function and project are attached before RedrawAllContent and UpdateData run.
			RecipeLastRecPanel panel = new RecipeLastRecPanel();
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// The version marker is saved first so the loader can spot older layouts.
			writer.Write(DfnFunction.Project_Infinity);
			this.PropRecipeDataSource.SaveToStream(writer,args);
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			// For streams older than Project_Infinity, a leftover boolean precedes the data source
			// and is skipped here; data written by SaveToStream never contains it.
			if(version < DfnFunction.Project_Infinity)
				reader.ReadBoolean(); // IsCreate
			this.PropRecipeDataSource.LoadFromStream(reader,args);
		}

		#endregion

		#region Compile

		public override void Compiler(IProject project, DataSet resData, 
			Stream stream) 
		{
			CompileWriter writer = new CompileWriter(stream);
			// write version
			writer.Write(1000);
			// The table type precedes the table reference so the reader knows which form to
			// decode.
			writer.Write(this.PropRecipeDataSource.TableType);

			// Only Constant writes TableID; any other TableType value goes through the variable
			// branch.
			if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant)
			{
				writer.Write(this.PropRecipeDataSource.TableID);
			}
			else 
			{
				writer.WriteVarID(this.PropRecipeDataSource.TableVarID,resData);
			}
            // The record variable follows in every case.
            writer.WriteVarID(this.PropRecipeDataSource.RecordVarID,resData);
		}

		public override void Uncompiler(int version, DataSet resData, 
			Stream stream) 
		{
			CompileReader reader = new CompileReader(stream);

			// The caller's version argument is overwritten with the value read from the stream.
			version = reader.ReadInt32();
			// TableType is read first because the branch below depends on it, matching Compiler.
			this.PropRecipeDataSource.TableType = reader.ReadInt32();
			if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant)
			{
				this.PropRecipeDataSource.TableID = reader.ReadInt32();
			}
			else
			{
				this.PropRecipeDataSource.TableVarID = reader.ReadVarID(resData);
			}
			this.PropRecipeDataSource.RecordVarID = reader.ReadVarID(resData);
		}

		#endregion //Compile

		#region DataCheck

		public override bool	DataChecked(IProject project, ArrayList outputMessage)
		{
			bool checkResult = true;
			string PathAndPrefix = "Vallera.DalmeRio.Project.Functions.RecipeLastRec.";
			string lanCode = ServiceManager.WorkbenchService.UiLanguage;

			VariableManager varMgr = (VariableManager) project.GetManager("VariableManager");
			ResourceManager rm = 
				new ResourceManager(PathAndPrefix + lanCode, this.GetType().Assembly);

			Variable var;
			// A constant table ID is not checked; only a variable table reference is looked up.
			if(this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
			{
				var = varMgr.GetVariable(this.PropRecipeDataSource.TableVarID);
				// A missing variable and a reference-typed variable are reported separately. Both
				// add a message and set checkResult to false, and validation continues so the
				// record variable is still checked.
				if(var == null)
				{
					string strMsg = "[" + this.Caption + "]" +
						rm.GetString("Msg0");
					outputMessage.Add(strMsg);
					checkResult = false;
				}
				else if (var.Type == (int)DataTypes.REFFERENCE)
				{
					string strMsg = "[" + this.Caption + "]" +
						string.Format(
						rm.GetString("Msg1"),
						((DataTypes)var.Type).ToString());
					outputMessage.Add(strMsg);
					checkResult = false;
				}
			}
			// The record variable is checked whatever form the table reference takes.
			var = varMgr.GetVariable(this.PropRecipeDataSource.RecordVarID);
			if(var == null)
			{
				string strMsg = "[" + this.Caption + "]" +
					rm.GetString("Msg2");
				outputMessage.Add(strMsg);
				checkResult = false;
			}
			else if (var.Type == (int)DataTypes.REFFERENCE)
			{
				string strMsg = "[" + this.Caption + "]" +
					string.Format(
					rm.GetString("Msg3"),
					((DataTypes)var.Type).ToString());
				outputMessage.Add(strMsg);
				checkResult = false;
			}
			// False if any of the checks above added a message.
			return checkResult;
		}

		#endregion //DataCheck

		#region Search
		/// <summary>
		/// 為了搜尋功能所存在的函式
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, 
			ArrayList output)
		{

			// Base tags first, then the table variable when TableType is Variable, then the record
			// variable.
			base.EnumerateTag (type, output);
			if(this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
			{
				output.Add(this.PropRecipeDataSource.TableVarID);
			}

			output.Add(this.PropRecipeDataSource.RecordVarID);

		}
		
		/// <summary>
		/// 為了Search/Replace功能所存在的函式
		/// </summary>
		public override void Search(SearchArgument e, 
			ResourceManager rm,
			ArrayList outputList)
		{
			base.Search (e, rm, outputList);
			// Any search type other than Variable returns with only the base results.
			if (e.Type != SearchType.Variable)
				return;

			// A table match counts only in the variable form and compares the search value with
			// the ID's string form.
			if(this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable &&
				e.Value == this.PropRecipeDataSource.TableVarID.ToString())
			{
				// The label text comes from the keys "12-1" and "12-2" in the resource manager the
				// caller passes.
				outputList.Add(new SearchResultItem(null, "","",rm.GetString("12-1")));
			}

			if(e.Value == this.PropRecipeDataSource.RecordVarID.ToString())
			{
				outputList.Add(new SearchResultItem(null, "","",rm.GetString("12-2")));
			}

		}
		#endregion //Search
	}
}
