/*
 * An in-memory part library that holds catalogs keyed by name, saves and loads them in a binary
 * format, and forwards notifications to the owning LibraryService when one is linked. Adding and
 * deleting a catalog send events through the service; renaming and loading do not. The stream
 * starts with a 12-character "Part Library" tag, then an Int32 version, the name and the catalog
 * count, followed by each catalog's own data. File methods wrap the stream methods, and the
 * source-file versions use SourceFile and mark Saved. Dispose frees every part thumbnail and
 * empties the catalog table.
 */
namespace Vallera.DalmeRio
{
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using System.Collections;
	using System.Drawing.Imaging;
	using Vallera.DalmeRio.Component;
	using Vallera.DalmeRio.Project;

	public class PartLibrary : IDisposable
	{
		/// <summary>
		/// Keys are catalog names and must match each catalog's Name; Rename_Catalog updates both
		/// together.
		/// </summary>
		private Hashtable _catalogs;
		private bool _saved;
        private string _Name;
        /// <summary>
        /// When true, LibraryService.Remove_Library disposes the library without saving it.
        /// </summary>
        public bool Lock;
        /// <summary>
        /// Set by LibraryService.Add_Library and cleared on removal; while it is null, every
        /// notification is dropped.
        /// </summary>
        public LibraryService Service;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool Saved
		{
			get { return _saved; }
			set { _saved = value; }
		}
		public string SourceFile = "";

		public PartLibrary()
		{
			_catalogs = new Hashtable();
		}

		public LibraryCatalog New_Catalog(string catalog_name)
		{
            // A duplicate name throws before anything is created or announced.
            if (_catalogs.ContainsKey(catalog_name)) throw new Exception("群組名稱已存在");

            LibraryCatalog lc = new LibraryCatalog(this, catalog_name);
			_catalogs.Add(catalog_name, lc);
            OnInsertCatalog(lc);
            return lc;
		}

		public void Delete_Catalog(string catalog_name)
		{
			if (_catalogs.ContainsKey(catalog_name) )
			{

                LibraryCatalog lc = (LibraryCatalog)_catalogs[catalog_name];
                // The catalog is removed before the event, so handlers no longer find it by name;
                // an unknown name is ignored.
                _catalogs.Remove(catalog_name);
                OnRemoveCatalog(lc);
			}
		}

		public LibraryCatalog[] Get_Catalog()
		{
            // The order follows the hashtable, not the order in which catalogs were added.
            LibraryCatalog[] list = new LibraryCatalog[_catalogs.Values.Count];
            _catalogs.Values.CopyTo(list, 0);
            return list;
		}
		
		public LibraryCatalog Get_Catalog(string catalog_name)
		{
			if ( _catalogs.ContainsKey(catalog_name) )
			{
				return (LibraryCatalog)_catalogs[catalog_name];
			}
			return null;
		}

		public void Rename_Catalog(string oldName, string newName)
		{
			// Sends no catalog event, so listeners are not told about renames.
			LibraryCatalog lc = (LibraryCatalog)_catalogs[oldName];

			_catalogs.Remove(oldName);
			_catalogs.Add(newName, lc);
			lc.Name = newName;
		}

		//儲存
		public void SaveToStream(Stream output)
		{
			string strFormat = "Part Library";
			PersistentWriter writer = new PersistentWriter(output, Encoding.Unicode);
			PersistentArgs args = new PersistentArgs(PersistentAction.Save);

			// Writes the 12-character tag that LoadFromStream reads back with ReadChars(12) and
			// compares.
			writer.Write(strFormat.ToCharArray());
			// LoadFromStream rejects any version below 2000.
			writer.Write((Int32)2000);	//v 2.0
			writer.Write(_Name);
			writer.Write((Int32)_catalogs.Count);

			foreach (LibraryCatalog catalog in _catalogs.Values)
			{                
				catalog.SaveToStream(writer, args);
			}
		}

		//讀取
		public bool LoadFromStream(Stream input)
		{
			string strFormat = "Part Library";
			PersistentReader reader = new PersistentReader(input, Encoding.Unicode);
			PersistentArgs args = new PersistentArgs(PersistentAction.Load);
			char[] chars;

			chars = reader.ReadChars(12);
			if (strFormat != new string(chars))
			{
                // A wrong tag shows an error box owned by the active form; a version that is too
                // old returns false without a message.
                DevExpress.XtraEditors.XtraMessageBox.Show(Form.ActiveForm, "The file format is wrong!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

            int version = reader.ReadInt32();
            if( version < 2000)
            {
                return false;
            }

			_Name = reader.ReadString();
			int count = reader.ReadInt32();

            for( int i = 0 ; i < count ; i++)
			{
				// Each catalog starts with an empty name and is stored under the name it reads;
				// loaded catalogs are added to the existing ones without raising insert events.
				LibraryCatalog catalog = new LibraryCatalog(this, "");
				catalog.LoadFromStream(reader, args);
				_catalogs.Add(catalog.Name, catalog);
			}
			return true;
		}

        public override string ToString()
        {
            return _Name;
        }
		//儲存到檔案
		public void SaveToFile(string file)
		{
            // FileMode.Create overwrites an existing file.
            FileStream output = new FileStream(file, FileMode.Create, FileAccess.Write);
            SaveToStream(output);
            output.Close();            
		}

		//從檔案讀起
		public bool LoadFromFile(string file)
		{
            FileStream input = new FileStream(file, FileMode.Open, FileAccess.Read);
            bool result = LoadFromStream(input);
            input.Close();                        
            return result;
		}

		//儲存到來源檔案
		public void SaveToSourceFile()
		{
			this.SaveToFile(SourceFile);
            // Saved is set only after the write finishes, so a failed write leaves it unchanged.
            this.Saved = true;
		}

		//從來源檔案讀起
		public bool LoadFromSourceFile()
		{
			bool result = this.LoadFromFile(SourceFile);
            // Saved becomes true even when the load returns false.
            this.Saved = true;
            return result;
		}

        public void Dispose()
        {
            // Only thumbnails are disposed; catalogs and parts are just released when the table is
            // cleared.
            foreach (LibraryCatalog catalog in _catalogs.Values)
            {

                Part[] list = catalog.Get_Part();
                foreach (Part part in list)
                {
                    if (part.ThumbnailImage != null) part.ThumbnailImage.Dispose();

                }

            }

            _catalogs.Clear();
        }

        #region Event

        internal void OnInsertPart(LibraryCatalog catalog, Part part)
        {
            // Like every forwarder here, this does nothing until a service is linked.
            if (this.Service != null) this.Service.OnInsertPart(this, catalog, part);
        }

        internal void OnRemovePart(LibraryCatalog catalog, Part part)
        {
            if (this.Service != null) this.Service.OnRemovePart(this, catalog, part);
        }
        #endregion

        #region LibraryEvent

        //內部使用的函數
        internal void OnRemoveLibrary()
        {
            if (this.Service != null) this.Service.OnRemoveLibrary(this);
        }

        internal void OnInsertLibrary()
        {
            if (this.Service != null) this.Service.OnInsertLibrary(this);
        }

        #endregion


        #region CatalogEvent

        //內部使用 function
        internal void OnInsertCatalog(LibraryCatalog catalog)
        {
            if (this.Service != null) this.Service.OnInsertCatalog(this, catalog);
        }

        //內部使用 function
        internal void OnRemoveCatalog(LibraryCatalog catalog)
        {
            if (this.Service != null) this.Service.OnRemoveCatalog(this, catalog);
        }
        #endregion
    }

}
