/*
 * Defines a function that selects a display language by index. It stores the chosen LangIndex in
 * project streams and translates it to the compiled language index at build time. The property
 * panel is bound to this instance, Clone copies LangIndex through AssignTo, and DataChecked
 * verifies the index against the project's language manager.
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
	/// SetLanguageFunction 的摘要描述。
	/// </summary>
	public class SetLanguageFunction : FunctionBase
	{
		#region public members
		
		/// <summary>
		/// Language identifier as kept in the project. It is compared with LngItem.ID when checking
		/// and with the OriginalIndex column when compiling.
		/// </summary>
		public int LangIndex;
		
		#endregion
		
		public SetLanguageFunction()
		{
		}

		#region FunctionBase 成員

		public override int ID{get{return DfnFunction.Function_SetLanguage;}}


		protected override void AssignTo(FunctionBase obj)
		{
			SetLanguageFunction o = (SetLanguageFunction)obj;
            o.LangIndex = LangIndex;	
			//must be called at last
			base.AssignTo(obj);
		}	


		public override FunctionBase Clone()
		{
			SetLanguageFunction obj = new SetLanguageFunction();
			AssignTo(obj);
			return obj;		
		}

		public override Control GetPropertyPanel(IProject project)
		{
			SetLanguagePanel panel = new SetLanguagePanel();
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();						
			return panel;
		}

		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(DfnFunction.Project_Infinity);
			writer.Write(this.LangIndex);
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
            if (version < DfnFunction.Project_Infinity)
            {
                // read bool reverse
                bool reverse = reader.ReadBoolean();
            }
			// LangIndex follows the marker, and on older streams it also follows the discarded
			// boolean.
			this.LangIndex = reader.ReadInt32();
		}

		public override void Compiler(IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer = new CompileWriter(stream);
			const int version = 1000;
			writer.Write(version);

			//index translate 
			int idxLangIndex = -1;
			// Maps the project index to the compiled one: the first row whose OriginalIndex equals
			// LangIndex supplies its Index. For example, LangIndex 3 with a row (OriginalIndex 3,
			// Index 1) writes 1, and with no matching row -1 is written. Both columns must hold
			// int values or the casts throw.
			DataTable tblLang = resData.Tables["LanguageTable"];
			foreach( DataRow row in tblLang.Rows )
			{
				if( (int)row["OriginalIndex"] == this.LangIndex )
				{
					idxLangIndex =	(int)row["Index"];
					break;
				}		
			}
			writer.Write(idxLangIndex);

			return;
		}

		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader reader = new CompileReader(stream);

			version = reader.ReadInt32();
			this.LangIndex = reader.ReadInt32();

			return;
		}


		#endregion

		public override bool DataChecked(IProject project, ArrayList outputMessage)
		{
			bool bRet = false;

			string ResRootName = "Vallera.DalmeRio.Project.Functions.SetLanguage.";
			string language = ServiceManager.WorkbenchService.UiLanguage;

			LanguageManager langmng = (LanguageManager)project.GetManager("LanguageManager");
			// Messages come from a resource set named by the root plus the current UI language,
			// loaded from this class's assembly.
			ResourceManager msgResource = new ResourceManager( ResRootName + language,GetType().Assembly);
			//check re system language index is exist in language manager
			foreach( LngItem item in langmng.GetAllLngItem() )
			{
				// A language is accepted only if an item has this ID, a nonzero LngID and is
				// enabled. An empty list leaves bRet false and adds Msg0.
				if( item.ID == this.LangIndex && item.LngID != 0 && item.Enabled )
				{
					bRet = true;
					break;
				}
			}

			if( !bRet )
			{
				string outMsg= "[" + Caption + "]" + msgResource.GetString("Msg0");
				outputMessage.Add(outMsg);
			}
			return bRet;
		}

		

	}
}
