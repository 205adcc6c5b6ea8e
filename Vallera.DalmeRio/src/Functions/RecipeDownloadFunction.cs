/*
 * Defines the recipe download function. Its table and its record are each chosen either as a
 * constant number or as a variable, and one Prop_RecipeDataSource holds both choices. This class
 * writes the version header, and that object does its own project-file persistence. Compiler and
 * Uncompiler handle the compiled layout directly: for the table and then the record, a type word
 * followed by either the constant or a resolved variable ID. DataChecked, EnumerateTag and Search
 * only look at a variable ID when its matching type says Variable, so a leftover variable ID
 * behind a constant choice is ignored.
 */
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Resources;


namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Summary description for RecipeDownloadFunction.
	/// </summary>
	public class RecipeDownloadFunction : FunctionBase
	{
		public Prop_RecipeDataSource PropRecipeDataSource;
		public RecipeDownloadFunction()
		{
			PropRecipeDataSource = new Prop_RecipeDataSource();
		}


		#region PersistentPropertyControl members


		protected override void AssignTo(FunctionBase obj)
		{
			RecipeDownloadFunction ins = (RecipeDownloadFunction)obj;
			// The clone's own Prop_RecipeDataSource, created in its constructor, receives the
			// values, so the two functions don't share one object.
			PropRecipeDataSource.AssignTo(ins.PropRecipeDataSource);
			base.AssignTo(obj);
		}


		public override int ID { get { return 16; }}

		public override Vallera.DalmeRio.Functions.FunctionBase Clone()
		{
			RecipeDownloadFunction func = new RecipeDownloadFunction();
			this.AssignTo(func);
			return func;
		}

		public override System.Windows.Forms.Control GetPropertyPanel(IProject project)
		{
			RecipeDownloadPanel ctrl = new RecipeDownloadPanel();
			ctrl.Project = project;
			ctrl.PropFunction = this;
			ctrl.RedrawAllContent();
			ctrl.UpdateData();
			return ctrl;
		}

		public override void SaveToStream( PersistentWriter writer, PersistentArgs args )
		{
			const int VERSION = DfnFunction.Project_Infinity;
			writer.Write( VERSION );  
			this.PropRecipeDataSource.SaveToStream( writer, args );       
		}

		/// <summary>
		/// Older versions carry a boolean before the data-source payload. It is read and discarded
		/// so Prop_RecipeDataSource starts reading at its own fields.
		/// </summary>
		public override void LoadFromStream( PersistentReader reader, PersistentArgs args )
		{
			int version = reader.ReadInt32();

			if (version<DfnFunction.Project_Infinity) // 舊版共用一個 Guid
				reader.ReadBoolean();
			this.PropRecipeDataSource.LoadFromStream( reader, args );
		}

		public override void Compiler( IProject project, DataSet resData, Stream stream )
		{
			CompileWriter writer = new CompileWriter(stream);
			const int VERSION = 1000;
			writer.Write( VERSION );

			// Each part is written with its type first so Uncompiler knows which form follows. For
			// example, a constant table 3 with a variable record gives the table type, the int 3,
			// the record type, then the record's variable ID.
			writer.Write( this.PropRecipeDataSource.TableType );
			if( this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant )
				writer.Write( this.PropRecipeDataSource.TableID );
			else
				writer.WriteVarID( this.PropRecipeDataSource.TableVarID, resData );

			writer.Write( this.PropRecipeDataSource.RecordType );
			if( this.PropRecipeDataSource.RecordType == (int)Prop_RecipeDataSource.DefinedTable.Constant )
				writer.Write( this.PropRecipeDataSource.RecordID );
			else
				writer.WriteVarID( this.PropRecipeDataSource.RecordVarID, resData);   
		}

		public override void Uncompiler( int version, DataSet resData, Stream stream )
		{
			CompileReader reader = new CompileReader( stream );
			version = reader.ReadInt32();

			// Mirrors Compiler step for step. Only the field picked by each type is filled, and
			// the other field keeps whatever value it had.
			this.PropRecipeDataSource.TableType = reader.ReadInt32();
			if( this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Constant )
				this.PropRecipeDataSource.TableID = reader.ReadInt32();
			else
				this.PropRecipeDataSource.TableVarID = reader.ReadVarID( resData );

			this.PropRecipeDataSource.RecordType = reader.ReadInt32();
			if( this.PropRecipeDataSource.RecordType == (int)Prop_RecipeDataSource.DefinedTable.Constant )
				this.PropRecipeDataSource.RecordID = reader.ReadInt32();
			else
				this.PropRecipeDataSource.RecordVarID = reader.ReadVarID( resData );			
		}


		#endregion

		/// <summary>
		/// Validates only the parts that come from variables. Each such variable must exist and
		/// must not be a String. For the table, a missing variable yields Msg0 and a wrong type
		/// Msg1; for the record they are Msg2 and Msg3. Constant choices pass without checks.
		/// </summary>
		public override bool DataChecked( IProject project, ArrayList outputMessage )
		{		
			bool isPass = true;
			string _uiPath = "Vallera.DalmeRio.Project.Functions.RecipeAdd.";
			string _language = ServiceManager.WorkbenchService.UiLanguage;
			VariableManager varMgr = (VariableManager)project.GetManager( "VariableManager" );
			ResourceManager _rm = new ResourceManager( _uiPath + _language, this.GetType().Assembly );

			Variable var;
			if( this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable )
			{
				var = varMgr.GetVariable( this.PropRecipeDataSource.TableVarID );
				if( var == null )
				{
					string msg = "[" + this.Caption + "]" + _rm.GetString("Msg0");  //指定變數不存在
					outputMessage.Add( msg ); 
					isPass = false;
				}
				else if( var.Type == (int)DataTypes.String )
				{
					string msg = "[" + this.Caption + "]" + 
						string.Format(_rm.GetString("Msg1"), ((DataTypes)var.Type).ToString() ); //指定變數資料型態錯誤:{0}
					outputMessage.Add( msg ); 
					isPass = false;
				}
			}


			if( this.PropRecipeDataSource.RecordType == (int)Prop_RecipeDataSource.DefinedTable.Variable )
			{
				var = varMgr.GetVariable( this.PropRecipeDataSource.RecordVarID );
				if( var == null )
				{
					string msg = "[" + this.Caption + "]" + _rm.GetString("Msg2");  //指定變數不存在
					outputMessage.Add( msg ); 
					isPass = false;
				}
				else if( var.Type == (int)DataTypes.String )
				{
					string msg = "[" + this.Caption + "]" + 
						string.Format(_rm.GetString("Msg3"), ((DataTypes)var.Type).ToString() ); //指定變數資料型態錯誤:{0}
					outputMessage.Add( msg ); 
					isPass = false;
				}
			}
			
			return isPass;
				
		}



		/// <summary>
		/// After the base tags, reports the table and record variable IDs only when those parts
		/// come from variables. The enumeration type isn't consulted here.
		/// </summary>
		public override void EnumerateTag( EnumerateTagType type, ArrayList output )
		{
			base.EnumerateTag(type, output);
			
			if( this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable )
				output.Add( this.PropRecipeDataSource.TableVarID );

			if( this.PropRecipeDataSource.RecordType == (int)Prop_RecipeDataSource.DefinedTable.Variable )
				output.Add( this.PropRecipeDataSource.RecordVarID );
		}


		public override void Search( SearchArgument e, ResourceManager rm, ArrayList outputList )
		{
			base.Search (e, rm, outputList);
			// Only variable searches continue past the base results. A matching table or record
			// variable adds one result each, and only when that part comes from a variable.
			if( e.Type != SearchType.Variable)
				return;
	
			if( this.PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable && e.Value == this.PropRecipeDataSource.TableVarID.ToString() )
			{
				outputList.Add( new SearchResultItem( null, "", "", rm.GetString("12-1") ) );
			}

			if( this.PropRecipeDataSource.RecordType == (int)Prop_RecipeDataSource.DefinedTable.Variable && e.Value == this.PropRecipeDataSource.RecordVarID.ToString() )
			{
				outputList.Add( new SearchResultItem( null, "", "", rm.GetString("12-2") ) );
			}
		}   
	}
}
