/*
 * Keeps one private static instance and maps type names to editor objects; AddEditor throws
 * ArgumentException if a name is already registered.
 */
using System.Collections;
namespace Vallera.DalmeRio.Properties
{
	public class TypeEditorManager
	{
		private TypeEditorManager()
		{
		}
		private static TypeEditorManager _manager= new TypeEditorManager();
		private Hashtable _table = new Hashtable();
		public void AddEditor(string typeName,object editor)
		{
			_table.Add(typeName,editor);
		}
	}
}
