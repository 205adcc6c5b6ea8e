/*
 * Keeps a registry of component entries keyed by ID, each naming a DLL and a builder class, and
 * uses it to create components and their companion objects. The constructor registers the EMPTY
 * entry, and LoadFromXml adds one entry for each child element of the XML root. Each Create method
 * looks up the entry, loads the builder by reflection from the DLL under Application.StartupPath,
 * and asks the builder for the object. A new builder instance is made on every call.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Service {
	/// <summary>
	/// 系統元件服務
	/// <remarks>用於統一建立系統元件之用</remarks>
	/// 創建:<code>2005/07/01</code>
	/// </summary>
	public class ComponentService : AbstractService {
		/// <summary>首要元件註冊表</summary>
		private Hashtable _table = new Hashtable();
		/// <summary>註冊表讀取索引</summary>
		public ObjectRegister this[string id]
		{
			// Returns null for an unknown id, because Hashtable's indexer does not throw.
			get { return (ObjectRegister)_table[id];}
		}
		/// <summary>建構子</summary>
		public ComponentService() {
            //註冊 EmptyComponent，其位置為 BaseCore.dll
            ObjectRegister o = new ObjectRegister("EMPTY","BaseCore.dll","Vallera.DalmeRio.Component.EmptyComponentBuilder");
            // Registered before any XML is loaded, so an XML entry with the ID EMPTY makes
            // LoadFromXml throw on the duplicate key.
            _table.Add(o.ID, o);
		}

		/// <summary>從Xml檔案中載入註冊表</summary>
		public void LoadFromXml(Stream stream) {
			XmlDocument doc = new XmlDocument();
			// With XmlResolver set to null, the loader does not fetch external DTDs or entities.
			doc.XmlResolver = null;
			doc.Load(stream);
			ObjectRegister objReg;
			foreach(XmlNode node in doc.DocumentElement.ChildNodes) {
				XmlElement ele = node as XmlElement;
				if(ele == null) continue;
				objReg = new ObjectRegister();
				objReg.LoadFromXmlElement(ele);
                // A repeated ID throws, and the entries read before it stay registered.
                _table.Add(objReg.ID, objReg);
			}
		}

		/// <summary>根據註冊資料，建立對應的類別</summary>
		private Object CreateInstance(String dll,String typeName) {
			// LoadFile needs an absolute path, which is why the callers prefix the DLL name with
			// Application.StartupPath; the path is given in this system's form so that an assembly
			// already loaded from it is not loaded a second time.
			Assembly asm   = Assembly.LoadFile(dll.Replace('\\', Path.DirectorySeparatorChar));
			// typeName must be namespace-qualified. GetType returns null for an unknown name,
			// after which CreateInstance throws. The type also needs a public parameterless
			// constructor.
			Type t         = asm.GetType(typeName);
			Object o       = Activator.CreateInstance(t);
			return o;
		}

		public Object CreateObject(string id) {
			return CreateObject(id,null);
		}

		/// <summary>根據id值，建立對應的元器件的實例</summary>
		public Object CreateObject(string id,IProject project) {
			// Unlike the other Create methods, this one returns null for an unknown id instead of
			// throwing.
			ObjectRegister reg = (ObjectRegister)_table[id];
			if(reg == null) return null;
			ComponentBuilder builder   = (ComponentBuilder)CreateInstance(Application.StartupPath + @"\" + reg.DllFile,reg.ClassBuilder);
            BaseComponent component = builder.CreateComponent(reg.ID);
            // ClassID is set after creation, so the builder does not have to set it.
            // InitialComponent runs only when a project is given, and the one-argument overload
            // never passes one.
            component.ClassID = reg.ID;
            if (project != null) {
                builder.InitialComponent(component, project);
            }
			return component;
		}

        /// <summary>根據id值，建立對應的元器件的編譯器實例</summary>
        public Object CreateCompiler(string id) {
            ObjectRegister reg = (ObjectRegister)_table[id];
            if(reg == null) {
                throw new Exception("從元件註冊表找不到記錄，無法執行建立請求!");
            }
            ComponentBuilder builder = (ComponentBuilder)CreateInstance(Application.StartupPath + @"\" + reg.DllFile, reg.ClassBuilder);
            return builder.CreateCompiler(reg.ID);
        }

        /// <summary>根據id值，建立對應的元器件的反編譯器實例</summary>
        public Object CreateUncompiler(string id) {
            ObjectRegister reg = (ObjectRegister)_table[id];
            if(reg == null) {
                throw new Exception("從元件註冊表找不到記錄，無法執行建立請求!");
            }
            ComponentBuilder builder = (ComponentBuilder)CreateInstance(Application.StartupPath + @"\" + reg.DllFile, reg.ClassBuilder);
            return builder.CreateUncompiler(reg.ID);
        }

        /// <summary>根據id值，建立對應的元器件的圖示</summary>
        public System.Drawing.Image CreateImage(string id) {
            ObjectRegister reg = (ObjectRegister)_table[id];
            if(reg == null) {
                throw new Exception("從元件註冊表找不到記錄，無法執行建立請求!");
            }
            ComponentBuilder builder = (ComponentBuilder)CreateInstance(Application.StartupPath + @"\" + reg.DllFile, reg.ClassBuilder);
            return builder.CreateImage(reg.ID);
        }

        /// <summary>根據id值，建立對應的元器件的檢驗器實例</summary>
        public object CreateCheck(string id) {
            ObjectRegister reg = (ObjectRegister)_table[id];
            if(reg == null) {
                throw new Exception("從元件註冊表找不到記錄，無法執行建立請求!");
            }
            ComponentBuilder builder = (ComponentBuilder)CreateInstance(Application.StartupPath + @"\" + reg.DllFile, reg.ClassBuilder);
            return builder.CreateCheck(reg.ID);
        }
	}
}
