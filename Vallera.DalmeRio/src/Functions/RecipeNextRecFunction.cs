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
	/// RecipeNextRecFunction 的目要描述。
	/// </summary>
	public class RecipeNextRecFunction : FunctionBase
	{
		/// <summary>
		/// Created by the constructor and used by every member below, so it is never null on a new
		/// instance.
		/// </summary>
		public	Prop_RecipeDataSource	PropRecipeDataSource;

		public RecipeNextRecFunction()
		{
			this.PropRecipeDataSource = new Prop_RecipeDataSource();
			// RecordType starts in the variable form; other settings keep their
			// Prop_RecipeDataSource defaults.
			this.PropRecipeDataSource.RecordType = (int)Prop_RecipeDataSource.DefinedTable.Variable;
		}
	
		#region FunctionBase implement

		public override int ID
		{
			get{return 30;}
		}

		protected override void AssignTo(FunctionBase obj)
		{
			// obj must be a RecipeNextRecFunction, or the cast throws InvalidCastException.
			RecipeNextRecFunction func = (RecipeNextRecFunction)obj;
			// The values go into the target's existing data source object, so the target never
			// ends up sharing this one; the base then copies the common fields.
			this.PropRecipeDataSource.AssignTo(func.PropRecipeDataSource);
			base.AssignTo (obj);
		}

		/// <summary>
		/// 複製自己
		/// </summary>
		/// <returns></returns>
		public override FunctionBase Clone()
		{
			// Starts from the constructor defaults, which AssignTo then replaces with this
			// instance's values.
			RecipeNextRecFunction func = new RecipeNextRecFunction();
			this.AssignTo(func);
			return func;
		}

		public override Control GetPropertyPanel(IProject project)
		{
			// The panel gets its project and function before it is redrawn and filled.
			RecipeNextRecPanel panel = new RecipeNextRecPanel();
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// The leading version lets LoadFromStream tell this layout from older ones.
			writer.Write(DfnFunction.Project_Infinity);
			this.PropRecipeDataSource.SaveToStream(writer,args);
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			// Data older than Project_Infinity has an extra boolean before the data source; it is
			// read and discarded so the data source read starts at the right offset.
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
			// TableType is written ahead of the table reference because the reader branches on it.
			writer.Write(this.PropRecipeDataSource.TableType);
			// Constant writes the raw TableID; every other value, Variable or not, writes
			// TableVarID as a variable reference.
			if (this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant)
			{
				writer.Write(this.PropRecipeDataSource.TableID);
			}
			else 
			{
				writer.WriteVarID(this.PropRecipeDataSource.TableVarID,resData);
			}
            // The record variable always closes the record.
            writer.WriteVarID(this.PropRecipeDataSource.RecordVarID,resData);
		}

		public override void Uncompiler(int version, DataSet resData, 
			Stream stream)
		{
			CompileReader reader = new CompileReader(stream);

			// The version argument is replaced with the stored one.
			version = reader.ReadInt32();
			// TableType has to be known before the next field can be decoded, so it is read first,
			// as Compiler wrote it.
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
			string PathAndPrefix = "Vallera.DalmeRio.Project.Functions.RecipeNextRec.";
			string lanCode = ServiceManager.WorkbenchService.UiLanguage;

			VariableManager varMgr = (VariableManager) project.GetManager("VariableManager");
			ResourceManager rm = 
				new ResourceManager(PathAndPrefix + lanCode, this.GetType().Assembly);

			Variable var;
			// Only the variable form of the table is checked; a constant table ID passes without a
			// lookup.
			if(this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
			{
				var = varMgr.GetVariable(this.PropRecipeDataSource.TableVarID);
				// A missing variable and a reference-typed variable each add a caption-tagged
				// message and clear checkResult. Neither stops the method, so the record check
				// below still runs.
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
			// The record variable is checked for both table forms.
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
			// True only when every check passed.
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

			// Order of output: base tags, then the table variable if used, then the record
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
			// Non-variable searches stop after the base results.
			if (e.Type != SearchType.Variable)
				return;

			// The search value is compared with the ID's string form, and the table ID is
			// considered only in the variable form.
			if(this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable &&
				e.Value == this.PropRecipeDataSource.TableVarID.ToString())
			{
				// Each match adds one label-only item, so a value equal to both IDs yields two.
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
