/*
 * Defines a toggle operation that refers to two bit tags, one to write and one to read, each
 * identified by a Guid. The Guids are saved in project streams, written as compiled variable
 * references using the resource data, and resolved back to IDs and names when uncompiled.
 * DataChecked validates both tags against the variable manager and may fill an empty write tag
 * from the read tag. EnumerateTag and Search expose the two IDs for tag listing and lookup.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using System.Reflection;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// ToggleFunction 的摘要描述。
	/// </summary>
	public class ToggleFunction : FunctionBase
	{
		public Prop_Tag PropWriteTag;
		public Prop_Tag PropReadTag;
		
		public ToggleFunction()
		{
			// Both tags start as Bit-typed Prop_Tag objects. AssignTo copies into these existing
			// instances of the target instead of replacing them, so they must exist.
			PropWriteTag = new Prop_Tag(SupportDataTypes.Bit);
			PropReadTag = new Prop_Tag(SupportDataTypes.Bit);
		}

		#region FunctionBase 成員

		public override int ID{get{return DfnFunction.Function_ToggleOpr;}}


		protected override void AssignTo(FunctionBase obj)
		{
			ToggleFunction o = (ToggleFunction)obj;
			PropWriteTag.AssignTo(o.PropWriteTag);
			PropReadTag.AssignTo(o.PropReadTag);

			//must be called at last
			base.AssignTo(obj);
		}	

		public override FunctionBase Clone()
		{
			ToggleFunction obj = new ToggleFunction();
			AssignTo(obj);
			return obj;		
		}

		public override Control GetPropertyPanel(IProject project)
		{
			TogglePanel panel = new TogglePanel();
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(DfnFunction.Project_Infinity);

			// The write tag comes first, then the read tag; LoadFromStream and Compiler use the
			// same order.
			writer.Write(PropWriteTag.ID);
			writer.Write(PropReadTag.ID);
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
            if (version < DfnFunction.Project_Infinity)
            {
                // read bool reverse
                bool reverse = reader.ReadBoolean();
            }

			PropWriteTag.ID = reader.ReadGuid();
			PropReadTag.ID = reader.ReadGuid();
		}


	    
		public override void Compiler(IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer = new CompileWriter(stream);
			const int version = 1000;
			writer.Write(version);


			writer.WriteVarID(PropWriteTag.ID, resData);
			writer.WriteVarID(PropReadTag.ID, resData);

			return;
		}

		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader reader = new CompileReader(stream);

			version = reader.ReadInt32();

			// A single DataType local is passed by ref to both reads, so afterward it holds
			// whatever value the second read leaves.
			DataTypes DataType = DataTypes.DWord;

			// The tag's Name is passed by ref, and the returned ID is stored. The entries are read
			// in the order Compiler wrote them.
			PropWriteTag.ID = reader.ReadVarID(resData, ref PropWriteTag.Name, ref DataType);
			PropReadTag.ID = reader.ReadVarID(resData, ref PropReadTag.Name, ref DataType);
			return;
		}


		#endregion

		public override bool DataChecked(IProject project, ArrayList outputMessage)
		{
			bool bRet = true;

			string ResRootName = "Vallera.DalmeRio.Project.Functions.Toggle.";
			string language = ServiceManager.WorkbenchService.UiLanguage;

			VariableManager varmng = (VariableManager)project.GetManager("VariableManager");
			ResourceManager msgResource = new ResourceManager( ResRootName + language, GetType().Assembly);
			//read tag
			Variable v = varmng.GetVariable(this.PropReadTag.ID);
			if( v == null )
			{
				string outMsg = "[" + Caption + "]" + msgResource.GetString("Msg1"); 
				outputMessage.Add(outMsg);
				bRet = false;
			}
			else
			{
				if( (DataTypes)v.Type == DataTypes.Float){
					string outMsg = "["+ Caption + "]" + string.Format( msgResource.GetString("Msg3"), ((DataTypes)v.Type).ToString() );
					outputMessage.Add(outMsg);
					bRet = false;
				}
			}
            
			//write tag

			Variable vWrite = null ;
            //讓PropWriteTag.ID和PropReadTag.ID有連動關係
            if (PropWriteTag.ID == Guid.Empty)
            {  
                // This changes the function itself, not just the check: a later save writes the
                // read tag's Guid as the write tag. For example, an empty write Guid and a read
                // Guid X of Bit type give a write Guid of X, and both checks pass.
                PropWriteTag.ID = PropReadTag.ID;
            }
            vWrite = varmng.GetVariable(this.PropWriteTag.ID);
            // Write tag errors use Msg0 for a missing variable and Msg2 for a Float variable.
            if (vWrite == null)
			{
				string outMsg = "[" + Caption + "]" + msgResource.GetString("Msg0"); 
				outputMessage.Add(outMsg);
				bRet = false;
			}
			else 
			{
				if( (DataTypes)vWrite.Type == DataTypes.Float)
				{
					string outMsg = "["+ Caption + "]" + string.Format( msgResource.GetString("Msg2"), ((DataTypes)vWrite.Type).ToString() );
					outputMessage.Add(outMsg);
					bRet = false;
				}
			}

			return bRet;
		}
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			// The write ID is added unless only read tags are requested, and the read ID unless
			// only write tags are; any other type adds both. For example, Read yields just
			// PropReadTag.ID.
			if (type != EnumerateTagType.Read)
			{
				output.Add(this.PropWriteTag.ID);
			}
			if (type != EnumerateTagType.Write)
			{
				output.Add(this.PropReadTag.ID);
			}
		}

        public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);
            // Compares the Guid's default string form (lowercase, hyphenated) exactly with
            // e.Value, so other Guid formats do not match. If both tags share the Guid, two
            // results are added.
            if (PropWriteTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("4-1")));
            }
            if (PropReadTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("4-2")));
            }
        }
	}
}
