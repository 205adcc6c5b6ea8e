/*
 * Maps each Functions code to the button function class that implements it and to the resource key
 * of its display name. _funTable is the fixed list; on first use InitialHashtable copies it into
 * _table keyed by code, and both CreateFunction and GetFunctionName look items up there.
 * GetFunctionName also keeps one ResourceManager for the current UI language in static fields and
 * rebuilds it only when the language changes. View_DropDownList_StateText redraws a drop-down
 * list's content when its text changes and marks the project unsaved.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class FunctionBuilder
	{
		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		private FunctionBuilder()
		{
		}

		/// <summary>
		/// One row of the lookup: the function code, the AbstractFunction subclass to create, and
		/// the key of its display name in the SF_FunctionButton resources.
		/// </summary>
		private struct FunctionItem
		{
			public Functions Code;
			public Type         Type;
			public string      ResID;

			public FunctionItem(Functions code, Type type, string resID)
			{
				this.Code = code;
				this.Type = type;
				this.ResID = resID;
			}
		}

		/// <summary>
		/// Hashtable.Add throws on a repeated key, so each code may appear only once in _funTable.
		/// </summary>
		private static void InitialHashtable()
		{
			_table = new Hashtable();

			for(int i=0; i< _funTable.Length ; i++)
			{
				_table.Add(_funTable[i].Code,_funTable[i]);
			}
		}

		/// <summary>
		/// Language the current _resManager was built for; it starts empty, so the first
		/// GetFunctionName call made under a non-empty UI language builds a manager.
		/// </summary>
		private static string _langID = "";
		private static Hashtable _table = null;
		private static ResourceManager _resManager = null;
		/// <summary>
		/// Resource keys do not follow table order; for example, SetOn uses List_16 while
		/// ChangePage uses List_1.
		/// </summary>
		private static FunctionItem[] _funTable = new FunctionItem[]
			{
				new FunctionItem(Functions.Empty,typeof(Vallera.DalmeRio.Component.Buttons.FunEmpty),"List_0"),
				new FunctionItem(Functions.SetOn,typeof(Vallera.DalmeRio.Component.Buttons.FunSetOn),"List_16"),
				new FunctionItem(Functions.SetOff,typeof(Vallera.DalmeRio.Component.Buttons.FunSetOff),"List_17"),
				new FunctionItem(Functions.Momentary,typeof(Vallera.DalmeRio.Component.Buttons.FunMomentary),"List_18"),
				new FunctionItem(Functions.Toggle,typeof(Vallera.DalmeRio.Component.Buttons.FunToggle),"List_19"),
				new FunctionItem(Functions.ChangePage,typeof(Vallera.DalmeRio.Component.Buttons.FunChangeScreen),"List_1"),
				new FunctionItem(Functions.ChangePrePage,typeof(Vallera.DalmeRio.Component.Buttons.FunReturnPrvScreen),"List_2"),
				new FunctionItem(Functions.Jog,typeof(Vallera.DalmeRio.Component.Buttons.FunJog),"List_3"),
				new FunctionItem(Functions.ComplexState,typeof(Vallera.DalmeRio.Component.Buttons.FunComplexState),"List_20"),
				new FunctionItem(Functions.SetValue,typeof(Vallera.DalmeRio.Component.Buttons.FunSetValue),"List_4"),
				new FunctionItem(Functions.ChangeLang,typeof(Vallera.DalmeRio.Component.Buttons.FunSetLanguage),"List_5"),
				new FunctionItem(Functions.InputNumeric,typeof(Vallera.DalmeRio.Component.Buttons.FunInputNumeric),"List_15"),
				new FunctionItem(Functions.Recipe_Add,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeAdd),"List_6"),
				new FunctionItem(Functions.Recipe_Remove,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeRemove),"List_7"),
				new FunctionItem(Functions.Recipe_Modify,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeModify),"List_8"),
				new FunctionItem(Functions.Recipe_Upload,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeUpload),"List_9"),
				new FunctionItem(Functions.Recipe_Download,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeDownload),"List_10"),
				new FunctionItem(Functions.ExportRecipe,typeof(Vallera.DalmeRio.Component.Buttons.FunExportRecipe),"List_22"),
				new FunctionItem(Functions.ImportRecipe,typeof(Vallera.DalmeRio.Component.Buttons.FunImportRecipe),"List_23"),
				new FunctionItem(Functions.Recipe_First,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeFirstRec),"List_24"),
				new FunctionItem(Functions.Recipe_Prior,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipePriorRec),"List_25"),
				new FunctionItem(Functions.Recipe_Next,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeNextRec),"List_26"),
				new FunctionItem(Functions.Recipe_Last,typeof(Vallera.DalmeRio.Component.Buttons.FunRecipeLastRec),"List_27"),
				new FunctionItem(Functions.Login,typeof(Vallera.DalmeRio.Component.Buttons.FunLogin),"List_11"),
				new FunctionItem(Functions.Logout,typeof(Vallera.DalmeRio.Component.Buttons.FunLogout),"List_12"),
				new FunctionItem(Functions.ExportAlarmData,typeof(Vallera.DalmeRio.Component.Buttons.FunExportAlarmData),"List_13"),
				new FunctionItem(Functions.RemoveAlarmData,typeof(Vallera.DalmeRio.Component.Buttons.FunRemoveAlarmData),"List_14"),
				new FunctionItem(Functions.ExportDataSampling,typeof(Vallera.DalmeRio.Component.Buttons.FunExportDataSampling),"List_21"),
				new FunctionItem(Functions.ShowWindow,typeof(Vallera.DalmeRio.Component.Buttons.FunShowWindow),"List_28"),
				new FunctionItem(Functions.HideWindow,typeof(Vallera.DalmeRio.Component.Buttons.FunHideWindow),"List_29"),
				new FunctionItem(Functions.ShowCalculator,typeof(Vallera.DalmeRio.Component.Buttons.FunShowCalculator),"List_30")				
			};
		
		/// <summary>
		/// Builds the table on the first call, then creates the registered type by reflection and
		/// passes the button as the only constructor argument, so each listed type needs a public
		/// constructor that accepts an SF_FunctionButton.
		/// </summary>
		public static Buttons.AbstractFunction CreateFunction(SF_FunctionButton button, Functions code)
		{
			if(_table==null)
				InitialHashtable();
			
			FunctionItem item = (FunctionItem)_table[code];  
			object[] objs;
			objs = new object[1];
			objs[0] = button;

			return (Buttons.AbstractFunction)System.Activator.CreateInstance(item.Type,objs);
		}

		/// <summary>
		/// Returns the localized display name for a code; for example, Functions.Toggle gives the
		/// string stored under List_19 in the resource set for the current UI language.
		/// </summary>
		public static string GetFunctionName(Functions code)
		{
            Vallera.DalmeRio.Service.WorkbenchService wbs = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService;
			if(_table==null)
				InitialHashtable();

			if(_langID != wbs.UiLanguage)
			{	
				if(_resManager != null)
				{
					// Releases the old manager's cached resource sets before switching, so only
					// one language's resources are held.
					_resManager.ReleaseAllResources();
				}
				string resName = "Vallera.DalmeRio.Component.SF_FunctionButton.Resource." 
					+ Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
				_resManager = new ResourceManager(resName, typeof(FunctionBuilder).Assembly);
				_langID = wbs.UiLanguage;
			}

			// _resManager is still null only when the UI language equals the initial empty
			// _langID; in that case an empty string is returned.
			if(_resManager != null)
			{
				FunctionItem item = (FunctionItem) _table[code];
				return _resManager.GetString(item.ResID);
			}
			else
				return "";
		}
	}

	/// <summary>script中的StateText物件 在系統執行階段
	/// 改變狀態必須重畫物件</summary>
	public class View_DropDownList_StateText : View_StateText
	{
		public View_DropDownList_StateText() : base()
		{
		}

		/// <summary>
		/// Does nothing unless the component is an SF_DropDownList; otherwise it redraws through ds
		/// and marks the owning project unsaved when there is one.
		/// </summary>
		public override void TextChanged()
		{
			SF_DropDownList sf_stateText = this.Component as SF_DropDownList;
			if(sf_stateText == null)
				return;

			ds.RedrawContent(true);

			if(Component.DesignerHost.Project != null)
				Component.DesignerHost.Project.ProjectSaved = false;
		}
	}
}
