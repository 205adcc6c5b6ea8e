/*
 * Keeps assist-button settings for a project: one global list with a button per device key, and
 * for each screen page code a list with a button per key. A page's button overrides the global one
 * only while it is enabled. The constructor subscribes to screen insert, remove and page-code
 * events so page lists follow the screens, and OnHmiChanged brings both lists in line with the
 * device's keys. SaveToStream and LoadFromStream store everything as one size-prefixed chunk, and
 * GetButtonType tells callers which definition applies to a key on a page.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project
{
	public class AssistButtonManager:AbstractManager
	{
		#region 資料欄位宣告

		public enum AuxiliaryButtonType
		{
			Global, 
			Local
		};

		/// <summary>
		/// Global buttons in the order they were created. They are looked up by KeyCode with a
		/// linear search.
		/// </summary>
		private ArrayList _globalButtons = new ArrayList();
		/// <summary>
		/// Maps a page code (int) to an ArrayList of AssistButton for that page.
		/// </summary>
		private Hashtable _localButtons = new Hashtable();

		#endregion

		#region 建構、解構

		public AssistButtonManager(IProject project):base(project)
		{
			project.InsertScreenEvent += new InsertScreenEventHandler(project_InsertScreenEvent);
			project.RemoveScreenEvent += new RemoveScreenEventHandler(project_RemoveScreenEvent);
			project.PageCodeChanged += new PageCodeChangedEventHandler(project_PageCodeChanged);
		}

		#endregion

		#region 公開函式

		/// <summary>
		/// 取得畫面下所有輔助鍵
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public AssistButton[] GetButtons(int page)
		{
			// Returns a new array on each call. A page with no list gets an empty array rather
			// than null.
			if(_localButtons.ContainsKey(page))
			{
				ArrayList list = (ArrayList)_localButtons[page];
				return (AssistButton[])list.ToArray(typeof(AssistButton));
			}
			
			return new AssistButton[0];
		}

		/// <summary>
		/// 取輔助鍵
		/// </summary>
		/// <param name="page"></param>
		/// <param name="Id"></param>
		/// <returns></returns>
		public AssistButton GetButton(int page,int id)
		{
			if(_localButtons.ContainsKey(page))
			{
				ArrayList list = (ArrayList)_localButtons[page];
				
				// The first button with a matching KeyCode wins. Returns null when the page or the
				// key is absent.
				foreach(AssistButton btn in list)
				{
					if(btn.KeyCode == id)
						return btn;
				}				
			}
			return null;
		}
		
		/// <summary>
		/// 取得系統按鈕
		/// </summary>
		/// <returns></returns>
		public AssistButton[] GetGlobalButtons()
		{
			return (AssistButton[])_globalButtons.ToArray(typeof(AssistButton));
		}
		
		/// <summary>
		/// Returns Local only when the page has a button with this key and that button is enabled.
		/// A missing page, a missing key or a disabled button all give Global; for example, key 5
		/// stored on page 3 with Enable false yields Global.
		/// </summary>
		public int GetButtonType(int page,int id)
		{
			if(!_localButtons.ContainsKey(page))
				return (int)AuxiliaryButtonType.Global;

			ArrayList list = (ArrayList)_localButtons[page];
			foreach(AssistButton btn in list)
			{
				if(btn.KeyCode == id)
				{
					if(btn.Enable)
						return (int)AuxiliaryButtonType.Local;
					else
						return (int)AuxiliaryButtonType.Global;
				}
			}
			
			return (int)AuxiliaryButtonType.Global;
		}

		/// <summary>
		/// 取系統按鈕輔助鍵
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		public AssistButton GetGlobalButton(int id)
		{
			foreach(AssistButton btn in _globalButtons)
			{
				if(btn.KeyCode == id)
					return btn;
			}
		
			return null;
		}
		
		/// <summary>
		/// 通知byHmiDevice 改變
		/// </summary>
		public void OnHmiChanged()
		{
			// Reconciles stored buttons with the device after it changes: keys the device no
			// longer has are dropped from the global list and every page, and new keys get a
			// global button plus a disabled button on every page.
			HmiDevice hmi = this.Project.HmiDevice;
				
			//***只在啟動時,允許使用輔助鍵
			if((bool)hmi.GetProperty("Button",false))
			{			
				Hashtable globalKeyMap = new Hashtable();
				ArrayList _keyList = new ArrayList();
				
				HmiButton[] globalList = hmi.Buttons;
				AssistButton[] buttons = GetGlobalButtons();
				// With no global buttons stored yet, both lists are rebuilt from the device and
				// the reconcile steps below are skipped.
				if(buttons.Length == 0)
				{
					InitialGlobalButton();
					InitialLocalButton();
					return;
				}
			
				foreach(HmiButton btn in globalList)
				{
					// Hashtable.Add throws ArgumentException if the device reports two buttons
					// with the same ID.
					globalKeyMap.Add(btn.ID,btn);
				}
			
				foreach(AssistButton aBtn in buttons)
				{
					if(globalKeyMap.ContainsKey(aBtn.KeyCode) == false)
						_keyList.Add(aBtn.KeyCode);
				}
			
				// Iterates the array copy from GetGlobalButtons, so removing from _globalButtons
				// here does not disturb the enumeration.
				foreach(AssistButton delBtn in buttons)
				{
					if(_keyList.Contains(delBtn.KeyCode))
						_globalButtons.Remove(delBtn);
				}
			
				foreach(ArrayList list in _localButtons.Values)
				{
					// Each page list is copied to an array first, because removing from an
					// ArrayList while enumerating it throws.
					AssistButton[] delBtns = (AssistButton[])list.ToArray(typeof(AssistButton));			
					foreach(AssistButton delBtn in delBtns)
					{
						if(_keyList.Contains(delBtn.KeyCode))
							list.Remove(delBtn);
					}
				}

				foreach(HmiButton btn in globalList)
				{
					// Keys already present globally are skipped. Deletions ran first, so only keys
					// new to the device reach the code below.
					if(GetGlobalButton(btn.ID) != null)
						continue;

					AssistButton newButton = new AssistButton();
					newButton.KeyCode = btn.ID;
					newButton.KeyName = btn.Name;
					_globalButtons.Add(newButton);

					foreach(ArrayList list in _localButtons.Values)
					{
						AssistButton localButton = new AssistButton();
						localButton.KeyCode = btn.ID;
						localButton.KeyName = btn.Name;
						// New page entries start disabled, so GetButtonType reports Global for
						// them until they are enabled.
						localButton.Enable = false;
						list.Add(localButton);
					}
				}
			}
			else
			{
				// When the device's Button property is false, all stored buttons are disposed and
				// both lists are emptied.
				RemoveAll();
			}
		}

		#endregion

		#region 內部函式

		/// <summary>
		/// 初始化系統按鈕
		/// </summary>
		private void InitialGlobalButton()
		{
			HmiDevice hmi = this.Project.HmiDevice;
			
			_globalButtons.Clear();
			foreach(HmiButton btn in hmi.Buttons)
			{
				AssistButton newButton = new AssistButton();
				newButton.KeyCode = btn.ID;
				newButton.KeyName = btn.Name;
			
				_globalButtons.Add(newButton);
			} 
		}
		/// <summary>
		/// 初始化畫面下所有輔助鍵
		/// </summary>
		private void InitialLocalButton()
		{
			HmiDevice hmi = this.Project.HmiDevice;

			_localButtons.Clear();
			foreach(BaseScreen screen in Project.Screens)
			{
				
				ArrayList buttons = new ArrayList();
				foreach(HmiButton btn in hmi.Buttons)
				{
					AssistButton newButton = new AssistButton();
					newButton.KeyCode = btn.ID;
					newButton.KeyName = btn.Name;
					newButton.Enable = false;
					
					buttons.Add(newButton);
				} 
				
				// Every page gets every device key, disabled. Hashtable.Add throws if two screens
				// share a PageCode.
				_localButtons.Add(screen.PageCode,buttons);
			}
		}
		/// <summary>
		/// 刪除
		/// </summary>
		/// <param name="pageNo"></param>
		private void RemoveButton(int pageNo)
		{
			if(!_localButtons.ContainsKey(pageNo))
				return;
				
			// The page's buttons are disposed before its entry is dropped.
			foreach(AssistButton btn in (ArrayList)_localButtons[pageNo])
			{
				btn.Dispose();
			}
			
			_localButtons.Remove(pageNo);		
		}
		/// <summary>
		/// 刪除畫面輔助鍵
		/// </summary>
		private void RemoveAll()
		{
			foreach(ArrayList list in _localButtons.Values)
			{
				foreach(AssistButton delBtn in list)
				{
					delBtn.Dispose();
				}
			
				list.Clear();
			}
			_localButtons.Clear();
			
			foreach(AssistButton delBtn in _globalButtons)
			{
				delBtn.Dispose();
			}
			
			_globalButtons.Clear();	
		}

		#endregion
		 
		#region 事件函式

		private void project_InsertScreenEvent(object sender, BaseScreen screen)
		{
			HmiDevice hmi = this.Project.HmiDevice;
			
			// 同Page號只能出現一次
			if(_localButtons.ContainsKey(screen.PageCode))
				return;
				
			ArrayList buttons = new ArrayList();
			foreach(HmiButton btn in hmi.Buttons)
			{
				AssistButton newButton = new AssistButton();
				newButton.KeyCode = btn.ID;
				newButton.KeyName = btn.Name;
				newButton.Enable = false;
				
				buttons.Add(newButton);
			}
			 
			// A page is stored only when the device has keys. The global list is filled on the
			// first such page if it is still empty, so both lists start from the same key set.
			if(buttons.Count > 0)
			{
				if(_globalButtons.Count == 0)
					InitialGlobalButton();
					
				_localButtons.Add(screen.PageCode,buttons);
			}
		}

		private void project_RemoveScreenEvent(object sender, BaseScreen screen)
		{
			this.RemoveButton(screen.PageCode);
		}

		#endregion

		#region override

		public override void SaveToStream(Stream s)
		{
			PersistentWriter writer = new PersistentWriter(s,System.Text.Encoding.Unicode);
			PersistentArgs args =  new PersistentArgs(PersistentAction.Save);
			
			const int VER = 1000;
			// A zero placeholder for the chunk size is written first and patched once the body
			// length is known.
			long savePos = writer.Seek(0,SeekOrigin.Current);
			writer.Write(0);			
			writer.Write(VER);

			//***系統
			writer.Write(_globalButtons.Count);
			foreach(AssistButton btn in _globalButtons)
			{
				btn.SaveToStream(writer,args);
			}

			//***畫面
			writer.Write(_localButtons.Count);
			// Each page is written as its code, its button count, then its buttons, in Hashtable
			// key order.
			foreach(int page in _localButtons.Keys)
			{
				ArrayList list = (ArrayList)_localButtons[page];
				writer.Write(page);
				writer.Write(list.Count);

				foreach(AssistButton Btn in list)
				{
					Btn.SaveToStream(writer,args);
				}
			}

			//***
			const int attrSize = 4;
			// chunkSize counts the bytes after the 4-byte size field. Example: starting at
			// position P with a 100-byte body, the writer ends at P+104 and chunkSize is 100.
			// Seeking back 104 lands on P to overwrite the placeholder, and seeking forward 100
			// returns to the end.
			int chunkSize = (int)(writer.Seek(0,SeekOrigin.Current) - savePos - attrSize);
			writer.Seek(-(chunkSize + attrSize),SeekOrigin.Current);
			writer.Write(chunkSize);
			writer.Seek(chunkSize,SeekOrigin.Current);
		}

		public override void LoadFromStream(Stream s)
		{
			PersistentReader reader = new PersistentReader(s,System.Text.Encoding.Unicode);
			PersistentArgs args =  new PersistentArgs(PersistentAction.Load);

			// Both lists are replaced by the stored content, not merged with it.
			_globalButtons.Clear();
			_localButtons.Clear();

			//***
			int chunkSize = reader.ReadInt32();
			// jumpPos marks the end of the chunk, measured from just after the size field, as
			// SaveToStream computed it.
			long jumpPos = reader.BaseStream.Position + chunkSize;
			int VER = reader.ReadInt32();

			int count = reader.ReadInt32();
			for(int i=0;i<count;i++)
			{   
				AssistButton Btn = new AssistButton();
				// Requires Project to be an F7Project; otherwise the cast throws
				// InvalidCastException.
				Btn.LoadFromStream(reader,args,((F7Project)Project).FunctionBuilder);
				_globalButtons.Add(Btn);
			}
			
			int listCount = reader.ReadInt32();
			for(int j=0;j<listCount;j++)
			{
				ArrayList buffers = new ArrayList(); 
				int page = reader.ReadInt32();
				
				count = reader.ReadInt32();
				for(int k=0;k<count;k++)
				{
					AssistButton Btn = new AssistButton();
					Btn.LoadFromStream(reader,args,((F7Project)Project).FunctionBuilder);
					buffers.Add(Btn);				
				}
			
				_localButtons.Add(page,buffers);
			}

			// Seeking to jumpPos leaves the stream at the chunk end even if the button readers
			// consumed a different number of bytes.
			reader.BaseStream.Position = jumpPos;					
		}

		#endregion
		
		#region 事件函式
		
		private void project_PageCodeChanged(object sender, int oldCode, int newCode)
		{
			if(!_localButtons.ContainsKey(oldCode))
				return;
		
			ArrayList btnList = (ArrayList)_localButtons[oldCode];
			_localButtons.Remove(oldCode);
		
			// The same list object moves to the new key. Hashtable.Add throws if newCode already
			// has a list.
			_localButtons.Add(newCode,btnList);
		}

		#endregion
		
		#region 內部屬性

		public Hashtable GetLocalTable()
		{
			// Returns the live table, so callers that change it change this manager's page lists.
			return _localButtons;
		}
		#endregion
	}
}
