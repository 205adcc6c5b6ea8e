/*
 * Base class for button functions. It stores the owning button and an action flag, and declares
 * virtual hooks for persistence, the property panel, validation, compiling and uncompiling, tag
 * enumeration, search, tooltips and hints. By default these hooks do nothing or return neutral
 * values: Functions.Empty, a null panel, true, null args or an empty hint. The three protected
 * helpers look up a row in the "VarTable" table of the resource DataSet by its Index. They return
 * the row's Guid, Name or Type, or Guid.Empty, an empty string or DataTypes.None when no row
 * matches.
 */
using System;
using Vallera.DalmeRio.Project;
using System.Windows.Forms;
using System.Collections;
using Vallera.DalmeRio.Project.F7000;
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using System.Resources;

using Vallera.DalmeRio.UI;
namespace Vallera.DalmeRio.Component.Buttons
{
	public abstract class AbstractFunction:IEnumerateTag
	{
		/// <summary>
		/// For id 5 the filter is "Index=5". If several rows match, only the first is used. The
		/// Guid column is stored as a string and parsed here.
		/// </summary>
		protected Guid GetTagGuid(int id,System.Data.DataSet resData)
		{
			System.Data.DataTable VarTable=resData.Tables["VarTable"];

			System.Data.DataRow[] rows=VarTable.Select("Index="+id.ToString());
			if(rows.Length==0)
			{
				return Guid.Empty;
			}

			return new Guid((string)rows[0]["Guid"]);
		}

		protected string  GetTagName(int id,System.Data.DataSet resData)
		{
			System.Data.DataTable VarTable=resData.Tables["VarTable"];

			System.Data.DataRow[] rows=VarTable.Select("Index="+id.ToString());
			if(rows.Length==0)
			{
				return "";
			}

			return (string)rows[0]["Name"];
		}

		protected DataTypes GetTagType(int id,System.Data.DataSet resData)
		{
			System.Data.DataTable VarTable=resData.Tables["VarTable"];

			System.Data.DataRow[] rows=VarTable.Select("Index="+id.ToString());
			if(rows.Length==0)
			{
				return DataTypes.None;
			}

			// The Type cell is unboxed straight into DataTypes, so the column must hold a value
			// that can be cast to that enum.
			return (DataTypes)rows[0]["Type"];
		}

		private BaseComponent _Button;
		public BaseComponent Button
		{
			get
			{
				return this._Button;
			}
			set
			{
				this._Button=value;
			}
		}

		public virtual Functions FunctionCode
		{
			get{
				return Functions.Empty;
			}
		}

		/// <summary>
		/// 動作旗標
		/// </summary>
		public bool ActionFlag=true;


		/// <summary>
		/// Keeps the owning component. Subclasses use it for its name, screen and designer host.
		/// </summary>
		public AbstractFunction(BaseComponent source)
		{
			this._Button=source;
		}

		public virtual void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
		}

		public virtual void OnLoadFromStream(PersistentReader reader,PersistentArgs args)
		{
		}

		public virtual Control GetPropertyPanel()
		{
			return null;
		}

		#region ===== Compiler =====
		/// <summary>
		/// The default returns true, so a function with nothing to validate never fails the button
		/// check.
		/// </summary>
		public virtual bool DataChecked(IProject project)
		{
			return true;
		}
		
		/// <summary>
		/// By default nothing is written. Overrides call the base first and then write their own
		/// fields, and Uncompiler must read them back in the same order.
		/// </summary>
		public virtual void Compiler(BaseComponent c,System.Data.DataSet resData,Stream stream)
		{

		}

		public virtual void Uncompiler(int version,BaseComponent c,System.Data.DataSet resData,Stream stream)
		{

		}

		public virtual void UncompilerInitialCorelation(IProject project)
		{
		}

		#endregion

		#region ===== IEnumerateTag Interface =====
		public virtual void EnumerateTag(EnumerateTagType type,ArrayList output)
		{
		}
		#endregion

        public virtual void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
        }

        public virtual DevExpress.Utils.ToolTipControllerShowEventArgs CreateShowArgs(DevExpress.Utils.ToolTipController control)
		{
			return null;
		}

		public virtual string GetHint(IProject project)
		{
			return "";
		}
	}
}
