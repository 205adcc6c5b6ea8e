/*
 * Holds one configurable function, with ID 27, whose only setting is a recipe file name. Clone
 * copies the name, SaveToStream and LoadFromStream persist it behind a version number, and
 * Compiler writes it behind the number 1000 for Uncompiler to read back. GetPropertyPanel supplies
 * an ImportRecipePanel for editing, and DataChecked rejects empty names or names containing
 * characters from a fixed set.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// 匯入配方檔案
	/// </summary>
	public class ImportRecipeFunction : FunctionBase
	{
		/// <summary>
		/// Default name, kept until LoadFromStream, Uncompiler or the panel replaces it.
		/// </summary>
		public string FileName = "Recipe.rp";

		public ImportRecipeFunction()
		{
		}

		public override int ID
		{
			get
			{
				return 27;
			}
		}

		/// <summary>
		/// Copies this class's field, then lets the base class copy its own; Clone depends on this
		/// to fill the new object.
		/// </summary>
		protected override void AssignTo(FunctionBase obj)
		{
			ImportRecipeFunction newObj = (ImportRecipeFunction)obj;
			newObj.FileName = FileName;
			base.AssignTo(obj);
		}

		public override FunctionBase Clone()
		{
			ImportRecipeFunction newObj = new ImportRecipeFunction();
			AssignTo(newObj);
			return newObj;
		}

		/// <summary>
		/// Builds a new panel on every call, sets its project and target function, and then runs
		/// RedrawAllContent and UpdateData before returning it.
		/// </summary>
		public override Control GetPropertyPanel(IProject project)
		{
			ImportRecipePanel p = new ImportRecipePanel();
			p.Project = project;
			p.PropFunction = this;
			p.RedrawAllContent();
			p.UpdateData();
			return p;
		}

		#region 函數讀寫序列化介面
		/// <summary>
		/// 寫入函式到資料流
		/// </summary>
		/// <param name="writer">資料流</param>
		/// <param name="args">化序列化時影響的參數</param>
		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(DfnFunction.Project_Infinity);			// Version number

			// Write Function Data
			writer.Write(FileName);
		}
			
		/// <summary>
		/// 從資料流讀取函式
		/// </summary>
		/// <param name="reader">資料流</param>
		/// <param name="args">化序列化時影響的參數</param>
		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// Streams saved with a version below Project_Infinity hold an extra Boolean before the
			// name; it is read and discarded so that FileName is read from the right place.
			// Current saves write Project_Infinity, so they skip this branch.
			int ver = reader.ReadInt32();
			if (ver < DfnFunction.Project_Infinity)
			{
				reader.ReadBoolean();
			}

			// Read Function Data
			FileName = reader.ReadString();
		}

		#endregion

		#region 編譯介面

		/// <summary>
		/// 寫入執行碼到資料流
		/// </summary>
		/// <param name="project">專案</param>
		/// <param name="resData">資源資料集</param>
		/// <param name="stream">資料流</param>
		public override void Compiler(IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer = new CompileWriter(stream);

			writer.Write(1000);

			// Write Function Data
			writer.Write(FileName);
		}

		/// <summary>
		/// 從資料流讀取執行碼
		/// </summary>
		/// <param name="version">版本</param>
		/// <param name="resData">資源資料集</param>
		/// <param name="stream">資料流</param>
		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader reader = new CompileReader(stream);

			// Reads past the leading number that Compiler writes; the value goes into the
			// parameter and is not used after that.
			version = reader.ReadInt32();

			FileName = reader.ReadString();
		}
		#endregion

		#region 檢查資料介面
		/// <summary>
		/// 檢查資料
		/// </summary>
		/// <param name="project">目前啟用的專案物件</param>
		/// <param name="outputMessage">錯誤訊息</param>
		/// <returns>true 沒錯誤, false 有錯誤</returns>
		public override bool DataChecked(IProject project, ArrayList outputMessage)
		{
			// A name such as "a:b.rp" fails here because of ':'.
			char[] invalidFileChars = { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' };
			
			// 取得資源
			string assemblyName = "Vallera.DalmeRio.Project.Functions.ImportRecipe.";
			// The resource base name is the fixed prefix plus the current UI language, so each
			// language looks up its own resource set.
			string strLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(assemblyName + strLanguage,
				GetType().Assembly);
			
			// Checks stop at the first problem, so each call adds at most one message.
			if (FileName == "")
			{
				string str = "[" + Caption + "]" + rm.GetString("Msg0");	//"檔案不能是空字串
				outputMessage.Add(str);
				return false;
			}

			foreach(char invalidChar in invalidFileChars)
			{
				if (FileName.IndexOf(invalidChar) >= 0)
				{
					string msg = "[" + Caption + "]" + rm.GetString("Msg1");	//"名稱中不能有 \\ / : * ? \"\" < > | ..等符號"
					outputMessage.Add(msg);
					return false;
				}
			}

			return true;
		}
		#endregion
	}
}
