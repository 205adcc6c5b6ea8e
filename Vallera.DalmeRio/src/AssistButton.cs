/*
 * Holds the settings of one frame button: a key code and name, an enabled flag, a table of
 * MouseDown and MouseUp macro events and an ordered list of FunctionBase objects. Clone goes
 * through AssignTo, which gives the copy its own cloned functions. SaveToStream and LoadFromStream
 * must keep the same field order, and each saved function is prefixed by its ID so the loader can
 * ask a FunctionBuilder for the right type. Validation, tag enumeration, search and disposal are
 * passed on to every function in the list.
 */
using System;
using System.Collections;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using System.Resources;

namespace Vallera.DalmeRio
{
	///<summary>
	/// Frame的按鈕
	///</summary>
	public class AssistButton : IDisposable
	{
		private int _keyCode = -1;
		private string _keyName = "";
		private bool _enable = true;
		private ArrayList _functions = new ArrayList();
		private Prop_EventTable	_propEventTable = new Prop_EventTable();
		
		/// <summary>
		/// Registers the two events by name, because AssignTo, DataChecking and CheckMacro look up
		/// "MouseDown" and "MouseUp" and expect both to exist.
		/// </summary>
		public AssistButton() 
		{
			this.Events.AddEvent("MouseDown", new Prop_Event("MouseDown"));
			this.Events.AddEvent("MouseUp", new Prop_Event("MouseUp"));	
		}
		/// <summary>
		/// 把自己的值複製過去指定的Button物件中
		/// </summary>
		/// <param name="button">要被複製之入的button</param>
		public void AssignTo(AssistButton button) 
		{
			button._keyCode = this._keyCode;
			button._keyName = this._keyName;
			button._enable = this._enable;
			button.Events.GetEvent("MouseDown").MacroCode = this.Events.GetEvent("MouseDown").MacroCode;
			button.Events.GetEvent("MouseUp").MacroCode = this.Events.GetEvent("MouseUp").MacroCode;


			button._functions.Clear();
			foreach (FunctionBase oldFunction in this._functions)
			{
                button._functions.Add(oldFunction.Clone());
			}
		}
		/// <summary>
		/// 複製出一包相同的Button
		/// </summary>
		/// <returns></returns>
		public AssistButton Clone() 
		{
			AssistButton newButton = new AssistButton();
			this.AssignTo(newButton);
			return newButton;
		}
		/// <summary>
		/// The layout is a version int, key code, key name, enabled flag, the event table, the
		/// function count, and then an ID followed by the data for each function.
		/// </summary>
		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{				
			//寫版本
			writer.Write(1000);
			writer.Write(_keyCode);
			writer.Write(_keyName);
			writer.Write(_enable);
			
			//儲存事件表格 & Macro
			_propEventTable.SaveToStream(writer,args);

			//儲存Functions			
			writer.Write(_functions.Count);
			
			foreach (FunctionBase function in _functions)
			{
				// The ID goes in front of each function's data so LoadFromStream can create the
				// matching type before reading it.
				writer.Write(function.ID);
				function.SaveToStream( writer, args );
			}
		}
		public void LoadFromStream(PersistentReader reader, PersistentArgs args, FunctionBuilder builder )
		{
			//讀取版本
			reader.ReadInt32();
			_keyCode = reader.ReadInt32();
			_keyName = reader.ReadString();
			_enable  = reader.ReadBoolean();
			
			//讀取事件表格 & Macro
			_propEventTable.LoadFromStream(reader,args);

			//讀取Functions
			int nCount = reader.ReadInt32();
			// Clearing first makes the loaded list replace the current one instead of adding to
			// it.
			_functions.Clear();
			for (int i=0;i<nCount;i++)
			{
				int functionID = reader.ReadInt32();
				FunctionBase function = builder.CreateFunction(functionID);
				function.LoadFromStream(reader,args);
				_functions.Add(function);
			}
		}
		/// <summary>
		/// Returns true when the button is usable. A disabled button passes at once, with no
		/// checks. Otherwise every function is checked without stopping at the first failure, so
		/// all messages reach outputMessage, and then both macros are checked.
		/// </summary>
		public bool DataChecking(IProject project, ResourceManager rm, ArrayList outputMessage)
		{
            bool error = true;
			//是否有開啟?
			if (_enable==false)
				return true;

			//逐一檢查Function
			foreach(FunctionBase function in _functions)
			{
				if (function.DataChecked(project, outputMessage)==false)
					error = false;
			}
			//檢查Macro
			if (CheckMacro(project, "MouseDown")==false)
			{
				outputMessage.Add(rm.GetString("Msg3"));
				error = false;
			}
			if (CheckMacro(project, "MouseUp")==false)
			{
				outputMessage.Add(rm.GetString("Msg4"));
				error = false;
			}
			return error;
		}
		public void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			foreach (FunctionBase function in _functions)
			{
				function.EnumerateTag(type,output);
			}
		}
		public void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			foreach (FunctionBase func in _functions)
				func.Search(e,rm,outputList);

		}
		public virtual void Dispose() 
		{
			foreach (FunctionBase function in _functions)
				function.Dispose();
			_functions.Clear();
		}
		#region private function
		
		/// <summary>
		/// Translates the event's macro code into a scratch MemoryStream that is thrown away
		/// afterwards. Only whether the translation succeeds matters here, and the errors list is
		/// not passed back.
		/// </summary>
		private bool CheckMacro(IProject project, string eventID)
		{
			System.IO.MemoryStream memo = new System.IO.MemoryStream();
			Prop_Event evt = null;
			ArrayList errors = new ArrayList();
            
			MacroManager mf = MacroManager.GetMacroManager;
			
			evt = this.Events.GetEvent(eventID);
			if (mf.MacroMacroTranslate(0,evt.MacroCode,errors,memo)==false)
			{
				memo.Close();
				return false;
			}
			memo.Close();			
			//全部過完
			return true;
		}
		#endregion
		public Prop_EventTable Events
		{
			get {return this._propEventTable;}
		}
		public ArrayList Functions
		{
			get {return this._functions;}
		}
		public int KeyCode
		{
			get {return this._keyCode;}
			set {this._keyCode = value;}			
		}
		public string KeyName
		{
			get {return this._keyName;}
			set {this._keyName = value;}
		}
		public bool Enable
		{
			get {return this._enable;}
			set {this._enable = value;}
		}
	}
}
