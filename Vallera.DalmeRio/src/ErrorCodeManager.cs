/*
 * Maps compile error codes to message text, shared through one instance that is created on first
 * access. The constructor fills the table with built-in texts. RedrawAllContent replaces them from
 * a resource set whose name is a namespace prefix plus the UiLanguage property, and it does so
 * only when that language differs from the last one loaded. GetErrorMessage returns a fixed
 * English fallback for codes not in the table. MacroErrorMsgPara formats these texts with
 * string.Format, so a {0} in a message receives that message's extra text.
 */
using System;
using System.Collections;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio
{
	public class ErrorCodeManager : IRedrawAllContent
	{
		/// <summary>
		/// Created by GetErrorCodeManager the first time it is read. Later reads return the same
		/// instance.
		/// </summary>
		static ErrorCodeManager fErrorCodeManager;
		private Hashtable fErrMsgCollection;

		public static ErrorCodeManager GetErrorCodeManager
		{
			get
			{
				if ( fErrorCodeManager == null )
				{
					fErrorCodeManager = new ErrorCodeManager();
				}
				return fErrorCodeManager;
			}
		}

		#region 重新整理選單
		private string resNameSpace = "Vallera.DalmeRio.ErrorMsg.Resource.";
		/// <summary>
		/// Empty at start, so the first RedrawAllContent compares unequal to any non-empty
		/// UiLanguage value and loads the resources.
		/// </summary>
		private string fLangage = "";

		/// <summary>
		/// Public as well, so calling new directly builds a separate table that the shared getter
		/// never returns.
		/// </summary>
		public ErrorCodeManager()
		{
			this.fErrMsgCollection = new Hashtable();
			this.initErrorMessage();
		}

		public void RedrawAllContent()
		{
			IPropertyService ProeprtySrv = (IPropertyService)ServiceManager.GetService( "PropertyService" );

			// Skips the reload when the language is unchanged, so repeated redraws cost one
			// property read.
			if( this.fLangage == (String)ProeprtySrv.GetProperty( "UiLanguage", "ENG" ) )
				return;
			this.fLangage =  (String)ProeprtySrv.GetProperty( "UiLanguage", "ENG" );

			//macro error code 字串  
			String rL = this.resNameSpace + (String)ProeprtySrv.GetProperty( "UiLanguage", "ENG" );
			// The resource base name is the namespace prefix plus the language code, for example
			// "Vallera.DalmeRio.ErrorMsg.Resource.ENG".
			System.Resources.ResourceManager ResManager = new System.Resources.ResourceManager(
				rL,this.GetType().Assembly );

			// Indexer assignment overwrites the built-in entries that initErrorMessage added,
			// where Add would throw on the existing keys.
			this.fErrMsgCollection["C000001"] = ResManager.GetString("C000001");
			this.fErrMsgCollection["C000002"] = ResManager.GetString("C000002");
			this.fErrMsgCollection["C000003"] = ResManager.GetString("C000003");
			
			this.fErrMsgCollection["C010001"] = ResManager.GetString("C010001");
			this.fErrMsgCollection["C010002"] = ResManager.GetString("C010002");
			
			this.fErrMsgCollection["C020001"] = ResManager.GetString("C020001");
			
			this.fErrMsgCollection["C030001"] = ResManager.GetString("C030001");
			this.fErrMsgCollection["C030002"] = ResManager.GetString("C030002");
			this.fErrMsgCollection["C030003"] = ResManager.GetString("C030003");
			
			this.fErrMsgCollection["C040001"] = ResManager.GetString("C040001");
			this.fErrMsgCollection["C040002"] = ResManager.GetString("C040002");
			this.fErrMsgCollection["C040003"] = ResManager.GetString("C040003");
			this.fErrMsgCollection["C040004"] = ResManager.GetString("C040004");
			this.fErrMsgCollection["C040005"] = ResManager.GetString("C040005");
			this.fErrMsgCollection["C040006"] = ResManager.GetString("C040006");
			this.fErrMsgCollection["C040007"] = ResManager.GetString("C040007");
			this.fErrMsgCollection["C040008"] = ResManager.GetString("C040008");
			this.fErrMsgCollection["C040009"] = ResManager.GetString("C040009");
			this.fErrMsgCollection["C040010"] = ResManager.GetString("C040010");
			this.fErrMsgCollection["C040011"] = ResManager.GetString("C040011");

			// L05014 is not listed here, so after a language switch it keeps its built-in text.
			this.fErrMsgCollection["L05001"] = ResManager.GetString("L05001");
			this.fErrMsgCollection["L05002"] = ResManager.GetString("L05002");
			this.fErrMsgCollection["L05003"] = ResManager.GetString("L05003");
			this.fErrMsgCollection["L05004"] = ResManager.GetString("L05004");
			this.fErrMsgCollection["L05005"] = ResManager.GetString("L05005");
			this.fErrMsgCollection["L05006"] = ResManager.GetString("L05006");
			this.fErrMsgCollection["L05007"] = ResManager.GetString("L05007");
			this.fErrMsgCollection["L05008"] = ResManager.GetString("L05008");
			this.fErrMsgCollection["L05009"] = ResManager.GetString("L05009");
			this.fErrMsgCollection["L05010"] = ResManager.GetString("L05010");
			this.fErrMsgCollection["L05011"] = ResManager.GetString("L05011");
			this.fErrMsgCollection["L05012"] = ResManager.GetString("L05012");
			this.fErrMsgCollection["L05013"] = ResManager.GetString("L05013");

		}

		#endregion

		/// <summary>
		/// Uses Hashtable.Add, which throws on a key already present, so this can fill a given
		/// table only once.
		/// </summary>
		private void initErrorMessage()
		{
			this.fErrMsgCollection.Add("C000001", "未支援的運算式");
			this.fErrMsgCollection.Add("C000002", "未定義的識別字");
			this.fErrMsgCollection.Add("C000003", "未定義的變量");
			this.fErrMsgCollection.Add("C010001", "找不到對應的 FOR");
			this.fErrMsgCollection.Add("C010002", "找不到對應的 NEXT");
			this.fErrMsgCollection.Add("C020001", "重複定義的識別字");
			this.fErrMsgCollection.Add("C030001", "尋找不到右括弧");
			this.fErrMsgCollection.Add("C030002", "尋找不到左括弧");
			this.fErrMsgCollection.Add("C030003", "尋找不到逗號");
			this.fErrMsgCollection.Add("C040001", "無法判讀的運算式");
			this.fErrMsgCollection.Add("C040002", "無效的IF");
			this.fErrMsgCollection.Add("C040003", "無效的運算子");
			this.fErrMsgCollection.Add("C040004", "無效的子巨集");
			this.fErrMsgCollection.Add("C040005", "無效的變量名稱");
			this.fErrMsgCollection.Add("C040006", "無效的運算式");
			this.fErrMsgCollection.Add("C040007", "無效的運算符號");
			this.fErrMsgCollection.Add("C040008", "無效的字元");
			this.fErrMsgCollection.Add("C040009", "無效的關鍵字");
			this.fErrMsgCollection.Add("C040010", "錯誤的比較子");
			this.fErrMsgCollection.Add("C040011", "錯誤的設定字元");

			//Address特別指出 Tag 的錯誤
			this.fErrMsgCollection.Add("L05001", "參數F0只能為內部變量");
			this.fErrMsgCollection.Add("L05002", "參數F0只能為外部變量");
			this.fErrMsgCollection.Add("L05003", "參數F0只能為Bit型別的內部變量");
			this.fErrMsgCollection.Add("L05004", "參數F0不能為數值");
			this.fErrMsgCollection.Add("L05005", "參數F1只能為內部變量");
			this.fErrMsgCollection.Add("L05006", "參數F1只能為外部變量");
			this.fErrMsgCollection.Add("L05007", "參數F1只能為Bit型別的內部變量");
			this.fErrMsgCollection.Add("L05008", "參數F1不能為數值");
			this.fErrMsgCollection.Add("L05009", "參數F2只能為內部變量");
			this.fErrMsgCollection.Add("L05010", "參數F2只能為外部變量");
			this.fErrMsgCollection.Add("L05011", "參數F2只能為Bit型別的內部變量");
			this.fErrMsgCollection.Add("L05012", "參數F2不能為數值");
			// The {0} is filled by MacroErrorMsgPara.Text. For example, a message built with
			// "70000" reads that value as the current size.
			this.fErrMsgCollection.Add("L05013", "巨集資料超統限制，當前巨集大小{0}byte，系統限制為65535byte");
			this.fErrMsgCollection.Add("L05014", "此操作不支援陣列型別");

		}

		/// <summary>
		/// An unknown code yields the fallback text instead of an exception.
		/// </summary>
		public string GetErrorMessage( string ErrorCode )
		{
			if ( this.fErrMsgCollection.ContainsKey( ErrorCode ) )
			{
				return (string)this.fErrMsgCollection[ErrorCode];
			}
			else
			{
				return "System Error : Can't Find Compile Error Message.";
			}
		}

	}
}
