/*
 * Keeps recipe tables in a hashtable keyed by integer ID, and reads and writes them as one
 * length-prefixed block in a stream. The block holds a tag string, a length, a version, a count,
 * and then an ID and a table body for each recipe. Loading clears the table first. When two loaded
 * recipes share an ID, the later one is given the next free higher ID. The manager also copies
 * caption text into a new language index for every recipe and column, and reports each column that
 * has a variable link as a search result.
 */
using System;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using System.Collections;
using Vallera.DalmeRio.Service;
using System.Text;
using System.Resources;

namespace Vallera.DalmeRio.Project.F7000
{
	//======================
	//	管理類別定義
	//======================
	
	/// <summary>
	/// 配方管理員
	/// </summary>
	public class RecipeManager : AbstractManager, ISearching
	{
		private Hashtable _recipeTable = new Hashtable();
		
		internal RecipeManager(IProject project) : base(project)
		{
		}
		// 新增配方
		public RecipeTable NewRecipeTable(int id)
		{
			RecipeTable newiTable = new RecipeTable();
			
			// Hashtable.Add throws when the ID already exists, so callers must pass an unused ID.
			_recipeTable.Add(id, newiTable);
			
			return newiTable;
		}
		
		// 不安全的增加新配方
		public void Add(int id, RecipeTable table)
		{
			_recipeTable.Add(id, table);
		}
		
		// 檢查資料集合是否含有特定序號的配方
		public bool ContainsID(int id)
		{
			return _recipeTable.ContainsKey(id);
		}
		
		// 移除特定序號的配方
		public void Remove(int id)
		{
			_recipeTable.Remove(id);
		}
		
		// 取得配方實體
		public RecipeTable GetRecipe(int id)
		{
			return (RecipeTable)_recipeTable[id];
		}
		
		// 當多國語言檔被增加時調動的函式
		public void OnCreateLanguage(int newIndex, int refIndex)
		{
			// A negative reference index leaves every caption unchanged; otherwise the caption at
			// refIndex is copied into newIndex for each table and each of its columns.
			if ( refIndex < 0 )	return;
			
			RecipeTable table;
			foreach ( int id in _recipeTable.Keys )
			{
				table = (RecipeTable)_recipeTable[id];
				table.Caption[newIndex] = table.Caption[refIndex];
				foreach ( RecipeColumn recipeCol in table.Columns )
				{
					recipeCol.Captions[newIndex] = recipeCol.Captions[refIndex];
				}
			}
		}
		
		/// <summary>
		/// 複製配方快取表
		/// </summary>
		public RecipeTable[] GetRecipes()
		{
			RecipeTable[] items = new RecipeTable[_recipeTable.Values.Count];
			_recipeTable.Values.CopyTo(items, 0);
			return items;
		}
		
		/// <summary>
		/// 複製配方快取表的索引值
		/// </summary>
		/// <returns></returns>
		public int[] GetKeys()
		{
			int[] items = new int[_recipeTable.Keys.Count];
			_recipeTable.Keys.CopyTo(items, 0);
			return items;
		}
		
		public override void SaveToStream(Stream s)
		{
			#region Save to stream design pattern
			const int VERSION = 2000;
			
			PersistentWriter bw = new PersistentWriter(s, Encoding.Unicode);
			PersistentArgs pArgs = new PersistentArgs(PersistentAction.Save);
			
			//識別碼
			bw.Write("RecipeTable");
			//資料長度
			long dataLengthPos = bw.Seek(0, SeekOrigin.Current);
			// A zero is written as a placeholder for the block length and is overwritten once the
			// recipes have been written.
			bw.Write(0);
			//版本
			bw.Write(VERSION);
			
			//寫入配方個數
			bw.Write(_recipeTable.Count);
			RecipeTable table;
			foreach ( int key in _recipeTable.Keys )
			{
				table = (RecipeTable)_recipeTable[key];
				//寫入序號
				bw.Write(key);
				//寫入配方
				table.SaveToStream(bw, pArgs);
			}
			
			//開始填入資料長度
			int dataLength = (int)(bw.Seek(0, SeekOrigin.Current) - dataLengthPos - sizeof(Int32));
			// The length counts the bytes after the 4-byte length field. For example, with the
			// field at position 20 and the writer ending at 124, dataLength is 100. Seeking back
			// 104 returns to 20, the length is written there, and seeking forward 100 returns to
			// 124.
			bw.Seek(-(dataLength + sizeof(Int32)), SeekOrigin.Current);
			bw.Write(dataLength);
			bw.Seek(dataLength, SeekOrigin.Current);
			//END 資料長度
			
			#endregion
		}
		
		public override void LoadFromStream(Stream s)
		{
			#region Load to stream design pattern
			const int MAX_VERSION = 2000;
			const int MIN_VERSION = 1200;
			
			//clear
			_recipeTable.Clear();
			
			PersistentReader br = new PersistentReader(s, Encoding.Unicode);
			PersistentArgs pArgs = new PersistentArgs(PersistentAction.Load);
			//識別碼
			if ( br.ReadString() != "RecipeTable" )	throw new Exception("配方表資料 字串識別碼不符!");
			//資料長度
			int len = br.ReadInt32();
			// The end is computed from the stored length, so the reader can jump past any trailing
			// bytes that the table reader does not consume.
			long endPosition = br.BaseStream.Position + len;
			//版本
			int version = br.ReadInt32();
			// Only versions 1201 to 2000 are accepted; 1200 itself is rejected.
			if ( version > MAX_VERSION || version <= MIN_VERSION )	throw new Exception("配方表資料版本不符!");
			
			//讀取配方個數
			int count = br.ReadInt32();
			
			for ( int i = 0 ; i < count ; i++ )
			{
				RecipeTable table = new RecipeTable();
				
				//讀取序號
				int key = br.ReadInt32();
				//讀取配方
				table.LoadFromStream(br, pArgs);
				
				//安全的增加
				int index = key;
				while ( _recipeTable.ContainsKey(index) )	index++;
				_recipeTable.Add(index, table);
			}
			
			//容錯設定
			br.BaseStream.Position = endPosition;
			//END 資料長度
			
			#endregion
		}
		
		/// <summary>
		/// Acts only for variable searches. It adds one result for each column whose Variable is
		/// not Guid.Empty, using the column ID, the column name and the recipe name, plus a text
		/// from the "Search.Recipe" resources.
		/// </summary>
		public void Search(SearchArgument e, ArrayList outputList)
		{
			// 當不是搜尋參考變數時，傳回
			if ( e.Type != SearchType.Variable )	return;
			
			// 取得資源實體
			IResourceService resSrv = (IResourceService)Vallera.DalmeRio.Service.ServiceManager.GetService("ResourceService");
			ResourceManager resMgr = resSrv.CreateResourceManager("Search.Recipe");
			
			foreach ( RecipeTable recipe in _recipeTable.Values )
			{
				foreach ( RecipeColumn col in recipe.Columns )
				{
					if ( col.Variable == Guid.Empty )	continue;
					
					// 增加搜尋結果
					outputList.Add(
						new SearchResultItem(col.ID.ToString(), col.Name, recipe.Name, resMgr.GetString("1"))
						);
				}
			}
			
			resMgr.ReleaseAllResources();
		}
	}
}
