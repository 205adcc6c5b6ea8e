/*
 * Keeps the table and record sources for a recipe remove step and moves them between the project
 * file, the compiled stream, the property panel, the checks and the tag and search tools. Each
 * source is a type plus either a constant ID or a variable ID, and every reader and writer
 * branches on that type the same way. SaveToStream and LoadFromStream must stay in step, as must
 * Compiler and Uncompiler, because each reads fields back in the order the other wrote them.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Collections;
using System.Resources;

using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Functions
{
	public class RecipeRemoveFunction : FunctionBase
	{
		/// <summary>
		/// Read by every method below: AssignTo copies it into clones, and the save, compile,
		/// check, tag and search paths all read its type and ID fields.
		/// </summary>
		public Prop_RecipeDataSource PropRecipeDataSource;

		public RecipeRemoveFunction()
		{
			PropRecipeDataSource  = new Prop_RecipeDataSource ();
		}

		#region Override Functions
		public override int ID
		{
			get{return 13;}
		}


		/// <summary>
		/// The cast throws InvalidCastException if obj is another function type; the data source
		/// goes to the target before the base fields.
		/// </summary>
		protected override void AssignTo(Vallera.DalmeRio.Functions.FunctionBase obj)
		{
			RecipeRemoveFunction target = (RecipeRemoveFunction)obj;
			PropRecipeDataSource.AssignTo (target.PropRecipeDataSource );
		    base.AssignTo (obj);
		}

		/// <summary>
		/// A new instance is filled through AssignTo, so any field added to the data source must
		/// also be handled there to survive cloning.
		/// </summary>
		public override FunctionBase Clone()
		{
			RecipeRemoveFunction clone = new RecipeRemoveFunction ();
			AssignTo (clone);
			return clone;
		}

		/// <summary>
		/// The panel gets the project and this function before it draws its localized text and
		/// loads the current values into its controls.
		/// </summary>
		public override Control GetPropertyPanel(Vallera.DalmeRio.Project.IProject project)
		{
			RecipeRemovePanel panel = new RecipeRemovePanel ();
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent ();

			panel.UpdateData ();

			return panel;
		}


		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// The version marker goes first so LoadFromStream can tell the current layout from
			// older streams before it reads anything else.
			writer.Write (DfnFunction.Project_Infinity);

			PropRecipeDataSource.SaveToStream(writer,args);
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int fileVersion = reader.ReadInt32();
			// Without this skip, an older stream would be read one boolean early and every data
			// source field after it would be misaligned.
			if (fileVersion < DfnFunction.Project_Infinity)
			{
				//舊的檔案格式，跳過一個bool變數
				reader.ReadBoolean();
			}

			PropRecipeDataSource.LoadFromStream(reader,args);
		}

		public override void Compiler(Vallera.DalmeRio.Project.IProject project, System.Data.DataSet resData, System.IO.Stream stream)
		{
			CompileWriter writer = new CompileWriter (stream);

			// Leading format number, read back first by Uncompiler. Full layout: 1000, TableType,
			// TableID or table variable, RecordType, RecordID or record variable.
			writer.Write (1000);

			//Record 部份
			writer.Write (PropRecipeDataSource.TableType);
			// Only a constant source writes a raw int ID; any other type writes a variable
			// reference, so the reader must branch on the same test.
			if(PropRecipeDataSource.TableType ==(int)Prop_RecipeDataSource.DefinedTable.Constant)
			{
				writer.Write (PropRecipeDataSource.TableID);
			}
			else
			{
				writer.WriteVarID (PropRecipeDataSource.TableVarID,resData);
			}

			writer.Write (PropRecipeDataSource.RecordType);
			if(PropRecipeDataSource.RecordType ==(int)Prop_RecipeDataSource.DefinedTable.Constant)
			{
				writer.Write (PropRecipeDataSource.RecordID);
			}
			else
			{
				writer.WriteVarID (PropRecipeDataSource.RecordVarID ,resData);
			}


		}

		public override void Uncompiler(int version, System.Data.DataSet resData, System.IO.Stream stream)
		{
			CompileReader reader = new CompileReader (stream);

			// Consumes the format number Compiler wrote first so that the fields after it line up.
			version = reader.ReadInt32 ();

			//Record 部份;

			PropRecipeDataSource.TableType = reader.ReadInt32 ();
			if(PropRecipeDataSource.TableType ==(int)Prop_RecipeDataSource.DefinedTable.Constant)
			{
				PropRecipeDataSource.TableID = reader.ReadInt32 ();
			}
			else
			{
				PropRecipeDataSource.TableVarID = reader.ReadVarID (resData);
			}

			PropRecipeDataSource.RecordType = reader.ReadInt32 ();
			if(PropRecipeDataSource.RecordType ==(int)Prop_RecipeDataSource.DefinedTable.Constant)
			{
				PropRecipeDataSource.RecordID = reader.ReadInt32 ();
			}
			else
			{
				PropRecipeDataSource.RecordVarID  = reader.ReadVarID (resData);
			}
		}



		public override bool DataChecked(Vallera.DalmeRio.Project.IProject project, ArrayList outputMessage)
		{
			// Returns false if any check fails, but still collects every message. Example: a
			// missing table variable and a Float record variable add two messages, Msg0 and Msg3,
			// and the result is false.
			bool result = true;
			// Message text comes from a resource set chosen by appending the current UI language
			// to the base name.
			string resourceFileName = "Vallera.DalmeRio.Project.Functions.RecipeRemove." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;

			Vallera.DalmeRio.Project.F7000.VariableManager varManager = (Vallera.DalmeRio.Project.F7000.VariableManager)project.GetManager ("VariableManager");

			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(resourceFileName, this.GetType().Assembly);

			Vallera.DalmeRio.Project.F7000.Variable var;

			// Only type 1 is checked, so any other nonzero type is compiled as a variable but
			// never validated here. A missing variable and a Float variable are each
			// reported, and the check keeps going so that all problems are collected.
			if(PropRecipeDataSource.TableType ==(int)Prop_RecipeDataSource.DefinedTable.Variable)
			{
				var =varManager.GetVariable (PropRecipeDataSource.TableVarID);
				if(var==null)
				{
					string message = "[" + this.Caption + "]" + rm.GetString("Msg0");
					outputMessage.Add (message);
					result = false;
				}
				else if( var.Type == (int)DataTypes.Float)
				{
					// The message names the offending type through its DataTypes enum name.
					string message = "[" + this.Caption + "]" + string.Format (rm.GetString("Msg1"), ((DataTypes)var.Type).ToString ());
					outputMessage.Add (message);
					result = false;
				}
			}

			if(PropRecipeDataSource.RecordType ==(int)Prop_RecipeDataSource.DefinedTable.Variable)
			{
				var =varManager.GetVariable (PropRecipeDataSource.RecordVarID);
				if(var==null)
				{
					string message = "[" + this.Caption + "]" + rm.GetString("Msg2");
					outputMessage.Add (message);
					result = false;
				}
				else if( var.Type == (int)DataTypes.Float)
				{
					string message = "[" + this.Caption + "]" + string.Format (rm.GetString("Msg3"), ((DataTypes)var.Type).ToString ());
					outputMessage.Add (message);
					result = false;
				}
			}

			return result;
		}


        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            // Base tags come first, then each source that refers to a variable adds its ID;
            // constant sources add nothing.
            base.EnumerateTag(type, output);

            if (PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
            {
                //變數
                output.Add(PropRecipeDataSource.TableVarID);
            }

            if (PropRecipeDataSource.RecordType == (int)Prop_RecipeDataSource.DefinedTable.Variable)
            {
                //變數
                output.Add(PropRecipeDataSource.RecordVarID);
            }

        }

        public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);

            // Only variable searches can match here; the base search has already added its own
            // results.
            if (e.Type != SearchType.Variable)
                return;

            // Matches by comparing the search text with the ID's string form, so e.Value must use
            // that same form; a hit adds a result whose text is resource 12-1 from the caller's
            // manager.
            if (PropRecipeDataSource.TableType == (int)Prop_RecipeDataSource.DefinedTable.Variable &&
                e.Value == PropRecipeDataSource.TableVarID.ToString())
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("12-1")));
            }

            // Same test for the record source, reported with resource 12-2.
            if (PropRecipeDataSource.RecordType == (int)Prop_RecipeDataSource.DefinedTable.Variable &&
                e.Value == PropRecipeDataSource.RecordVarID.ToString())
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("12-2")));
            }

        }

		#endregion
	}
}
