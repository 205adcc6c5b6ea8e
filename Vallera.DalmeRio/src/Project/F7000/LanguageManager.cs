/*
 * Keeps up to a fixed number of language slots indexed by language ID, and raises add, remove and
 * change events as slots are filled, emptied or switched. The constructor fills slot 0 from the UI
 * language property. Changes to slots or to the default mark the owning project unsaved.
 * Serialization writes a tagged block with a back-patched length, then a version, the slot count,
 * the default and one record per slot; loading checks the tag and version, picks a reader and ends
 * at the block's end. A comparer is also included that orders sampling structures by their
 * trailing digits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
	public class LanguageManager : AbstractManager
	{
		#region public variable

		#endregion

		#region private variable
		/// <summary>
		/// Ten slots at construction; LoadFromStream also rejects any stored size above this.
		/// </summary>
		int fDef_size = 10;			//default and minimum size
		private LngItem[] fLngData;
		private LngPresetManager fLngPresetManager;
		private IProject fProject;
		/// <summary>
		/// Starts at 0, the slot the constructor fills.
		/// </summary>
		private int fDefaultLng;
		#endregion



		internal LanguageManager(IProject project)
			: base(project)
		{
			fLngData = new LngItem[fDef_size];

            fLngPresetManager = new LngPresetManager();


            //預設語言會依UI語言來改變
            Vallera.DalmeRio.Service.PropertyService properyService = Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService") as Vallera.DalmeRio.Service.PropertyService;
            string lang = (string)properyService.GetProperty("UiLanguage", "ENG");

            // Any value other than CHT or CHS, including the "ENG" fallback, takes the English
            // branch, so slot 0 is filled in every case; the IDs are Windows locale identifiers.
            switch (lang)
            {
                default:
                case "ENG":
                    fLngData[0] = new LngItem(fLngPresetManager);
                    fLngData[0].LngID = 0x0409;
                    fLngData[0].Name = "Language 0";
                    break;

                case "CHT":
                    fLngData[0] = new LngItem(fLngPresetManager);
                    fLngData[0].LngID = 0x0404;
                    fLngData[0].Name = "Language 0";
                    break;

                case "CHS":
                    fLngData[0] = new LngItem(fLngPresetManager);
                    fLngData[0].LngID = 0x0804;
                    fLngData[0].Name = "Language 0";
                    break;
            }


			// Needs the preset manager to return a preset for the chosen locale ID.
			fLngData[0].LngFont = fLngPresetManager.GetPreset(fLngData[0].LngID).OriginFont;
			fProject = project;
		}
		#region 事件實作

		#region 新增語言之Handler
		private LangageEventHandler2 fAddLanguageHandler;
		/// <summary>
		/// Occurs when a new language is added.
		/// The first parameter is the new language ID
		/// the second presents the ID of reference
		/// </summary>
		public event LangageEventHandler2 fAddLanguage
		{
			// Synchronized instance accessors lock on this object, so subscriptions from several
			// threads are serialized.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.fAddLanguageHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.fAddLanguageHandler -= value;
			}
		}
		#endregion

		#region 移除語言之Handler
		private LangageEventHandler1 fRemoveLanguageHandler;
		/// <summary>
		/// Occur when a language is removed.
		/// </summary>
		public event LangageEventHandler1 fRemoveLanguage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.fRemoveLanguageHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.fRemoveLanguageHandler -= value;
			}
		}
		#endregion


		#region 更改語言之handler
		private LangageEventHandler1 fChangedLanguageHandler;
		/// <summary>
		/// Occur when switching a language.
		/// </summary>
		public event LangageEventHandler1 fChangedLanguage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.fChangedLanguageHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.fChangedLanguageHandler -= value;
			}
		}
		#endregion

		#region APP語系改變時的響應
		/// <summary>
		/// Only redraws preset content and leaves the slot array untouched.
		/// </summary>
		public void App_LanguageChanged()
		{
			this.fLngPresetManager.RedrawAllContent();
		}

		public LngPresetManager PresetManager
		{
			get
			{
				return fLngPresetManager;
			}
		}

		#endregion

		/// <summary>
		/// The null check skips raising the event when nobody has subscribed.
		/// </summary>
		protected void OnAddLanguage(int id, int ref_id)
		{
			if (fAddLanguageHandler != null)
			{
				fAddLanguageHandler(id, ref_id);
			}
		}


		protected void OnRemoveLanguage(int id)
		{
			if (fRemoveLanguageHandler != null)
			{
				fRemoveLanguageHandler(id);
			}
		}

		protected void OnChangedLanguage(int id)
		{
			if (fChangedLanguageHandler != null)
			{
				fChangedLanguageHandler(id);
			}
		}
		#endregion


		/// <summary>
		/// Overwrites whatever occupies slot id and passes ref_id through to subscribers unchanged;
		/// an id outside 0..Length-1 throws IndexOutOfRangeException before the project is marked
		/// unsaved.
		/// </summary>
		public void AddLangage(int id, int ref_id, LngItem obj)
		{
			fLngData[id] = obj;
			fProject.ProjectSaved = false;
			OnAddLanguage(id, ref_id);
		}

		public void RemoveLanguage(int id)
		{
			// Removing an empty slot does nothing: no event is raised and the saved state is kept.
			if (fLngData[id] != null)
			{
				fLngData[id] = null;
				fProject.ProjectSaved = false;
				OnRemoveLanguage(id);
			}
		}

		/// <summary>
		/// Only raises the event; no stored state changes.
		/// </summary>
		public void ChangeLanuage(int id)
		{
			OnChangedLanguage(id);
		}

		/// <summary>
		/// Copies occupied slots in index order and skips holes, so slots 0 and 3 filled give a
		/// collection of two.
		/// </summary>
		public LngArray GetAllLngItem()
		{
			LngArray collection = new LngArray();
			foreach (LngItem lng in fLngData)
			{
				if (lng != null)
				{
					collection.Add(lng);
				}
			}

			return collection;
		}

		public LngItem GetLngItem(int id)
		{
			return fLngData[id];
		}

		/// <summary>
		/// Returns slot capacity, not the number of languages.
		/// </summary>
		public int LngCollectionsSize()
		{
			return fLngData.Length;
		}

		public bool IsVaild(int id)
		{
			return (fLngData[id] != null);
		}

		/// <summary>
		/// Gets or sets the default language.
		/// </summary>
		/// <value>The default lng.</value>
		public int DefaultLng
		{
			get
			{
				return fDefaultLng;
			}
			set
			{
				// Silently ignores an empty slot, so the default can only be set to a language
				// present at that moment; an out-of-range value throws.
				if (fLngData[value] == null)
				{
					return;
				}
				fDefaultLng = value;
				fProject.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Clear all languages
		/// </summary>
		public void Clear()
		{
			//清除
			for (int i = 0; i < fLngData.Length; i++)
			{
				// Keeps the array length and fDefaultLng, raises no events and leaves the saved
				// flag alone.
				fLngData[i] = null;
			}
		}

		#region Serialization

		public override void SaveToStream(Stream s)
		{
			// Encoding.Unicode makes Write(string) emit a byte-count prefix followed by UTF-16
			// bytes.
			BinaryWriter writer = new BinaryWriter(s, Encoding.Unicode);

			writer.Write("LanguageTable");

			// Records where the 4-byte length placeholder goes so it can be patched after the body
			// is written.
			long p_len = writer.Seek(0, SeekOrigin.Current);
			writer.Write(0);

			int version = 1100;
			writer.Write(version);
			writer.Write(fLngData.Length);
			writer.Write(fDefaultLng);

			for (int i = 0; i < fLngData.Length; i++)
			{
				LngItem item = fLngData[i];
				// An empty slot writes its array index, while a filled one writes item.ID; the
				// loader uses that value as the target slot.
				if (item == null)
				{
					writer.Write(i);
					writer.Write(false);
				}
				else
				{
					writer.Write(item.ID);
					writer.Write(true);
					item.SaveToStream(writer);
				}
			}

			// Worked example: placeholder at 30, end at 134, so len = 100; seek back 104 to 30,
			// write 100, then seek forward 100 to 134.
			int len = (int)(writer.Seek(0, SeekOrigin.Current) - p_len - 4);
			writer.Seek(-(len + 4), SeekOrigin.Current);
			writer.Write(len);
			writer.Seek(len, SeekOrigin.Current);
		}

		public override void LoadFromStream(Stream s)
		{
			BinaryReader reader = new BinaryReader(s, Encoding.Unicode);

			string magic = reader.ReadString();
			if (magic != "LanguageTable")
			{
				throw new Exception("語言表資料 字串識別碼不符!");
			}
			int blockLen = reader.ReadInt32();
			// The block end is taken right after the length is read, and the stream is returned
			// there at the end whatever the readers consumed.
			long p_restore = s.Position + blockLen;

			//讀取版本號
			int version = reader.ReadInt32();

			// Version 1000 uses the old reader, and any other version up to 1100 is read with the
			// current layout.
			if (version > 1100)
			{
				throw new Exception("版本不符");
			}

			//依版本號讀取
			if (version == 1000)
			{
				LoadFromStream_v1000(reader);
			}
			else
			{
				int size = reader.ReadInt32();
				int defaultLng = reader.ReadInt32();
				// The size must lie in 1..10 and the default inside that size.
				if (size > fDef_size || size <= 0)
				{
					throw new Exception("不正確的陣列長度");
				}
				if (defaultLng < 0 || defaultLng >= size)
				{
					throw new Exception("不正確的預設語言");
				}
				fDefaultLng = defaultLng;
				// The array is replaced with exactly size slots, so capacity can drop below ten
				// and previous items are discarded.
				fLngData = new LngItem[size];
				int index;
				bool isvaild = false;

				for (int i = 0; i < size; i++)
				{
					// The stored index chooses the slot, so a repeated index overwrites an earlier
					// record; slots whose flag is false stay null.
					index = reader.ReadInt32();
					if (index < 0 || index >= size)
					{
						throw new Exception("不正確的語言索引");
					}
					isvaild = reader.ReadBoolean();
					if (isvaild)
					{
						fLngData[index] = new LngItem(fLngPresetManager);
						fLngData[index].LoadFromStream(reader);
					}
				}
			}

			s.Position = p_restore;
		}

		/// <summary>
		/// Old records hold an index and a code: 0 leaves the slot empty, 1, 2 and 3 set a fixed
		/// locale and name, and other nonzero codes create an item with only ID set. The array is
		/// reset to ten slots and fDefaultLng is untouched.
		/// </summary>
		public void LoadFromStream_v1000(BinaryReader reader)
		{
			int size = reader.ReadInt32();

			fLngData = new LngItem[fDef_size];

			int index;
			int dummy_lng;

			for (int i = 0; i < size; i++)
			{
				index = reader.ReadInt32();
				if (index < 0 || index >= fLngData.Length)
				{
					throw new Exception("不正確的語言索引");
				}
				dummy_lng = reader.ReadInt32();
				if (dummy_lng != 0)
				{
					fLngData[index] = new LngItem(fLngPresetManager);

					//set ID ,
					fLngData[index].ID = index;
					if (dummy_lng == 1)
					{
						fLngData[index].LngID = 0x0409;
						fLngData[index].Name = "English";
					}
					else if (dummy_lng == 2)
					{
						fLngData[index].LngID = 0x404;
						fLngData[index].Name = "Chinese Traditional";
					}
					else if (dummy_lng == 3)
					{
						fLngData[index].LngID = 0x804;
						fLngData[index].Name = "Chinese Simplified";
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Sort the the samplingstructure by name.
	/// </summary>
	/// 
	public class SortCompare : System.Collections.IComparer
	{
		public SortCompare()
		{

		}
		
		/// <summary>
		/// Keeps each name's trailing run of digits and compares those as strings, so "Sample12" vs
		/// "Sample3" compares "12" with "3" and "12" sorts first. A name of only digits keeps all
		/// of it, and a name with no trailing digits makes the result 0.
		/// </summary>
		public Int32 Compare(object x, object y)
		{
			SamplingStructure s1 = (SamplingStructure)x;
			SamplingStructure s2 = (SamplingStructure)y;
			string xSuffix = s1.Name;
			string ySuffix = s2.Name;

			//尋找尾端最後的不是數字的結尾
			for (int i = xSuffix.Length - 1; i >= 0; i--)
			{
				if (!Char.IsNumber(xSuffix[i]))
				{
					xSuffix = xSuffix.Remove(0, i + 1);
					break;
				}
			}
			//尋找尾端最後的不是數字的結尾
			for (int i = ySuffix.Length - 1; i >= 0; i--)
			{
				if (!Char.IsNumber(ySuffix[i]))
				{
					ySuffix = ySuffix.Remove(0, i + 1);
					break;
				}
			}
			if (xSuffix == "" || ySuffix == "")
			{
				return 0;
			}
			return xSuffix.CompareTo(ySuffix);

		}

	}
}
