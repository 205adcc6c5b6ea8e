/*
 * Base class for every function type. Each subclass supplies an ID and its own save, load, check,
 * compile and uncompile routines. Cloning follows one pattern: a subclass's Clone builds a new
 * instance and passes it to AssignTo, which copies the subclass fields and then chains to the base
 * AssignTo. The default property panel, tag enumeration, search and dispose do nothing until a
 * subclass overrides them.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using System.Data;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Functions
{
	public abstract class FunctionBase : IEnumerateTag,IDisposable
	{
		public abstract int ID
		{ get; }
		public virtual string Caption 
		{
			get 
			{
				// The localized name comes from the shared "Function.Function" resources, keyed by
				// the decimal text of ID. For example, ID 19 looks up key "19".
				ResourceManager resourceManager = ServiceManager.ResourceService.GetResourceManager("Function.Function");				
                return resourceManager.GetString(ID.ToString());
			}
		}
		public FunctionBase()
		{
		}
		/// <summary>
		/// Returns the localized caption, so lists that show function objects display their
		/// translated name.
		/// </summary>
		public override string ToString()
		{
			return Caption;
		}
		public abstract FunctionBase Clone() ;
		protected virtual void AssignTo(FunctionBase obj)
		{
		}
		public virtual Control GetPropertyPanel(IProject project)
		{
			return null;
		}
		public abstract void SaveToStream(PersistentWriter writer, PersistentArgs args);
		public abstract void LoadFromStream(PersistentReader reader, PersistentArgs args );
		public abstract bool DataChecked(Vallera.DalmeRio.Project.IProject project, ArrayList outputMessage);
		public abstract void Compiler(Vallera.DalmeRio.Project.IProject project, DataSet resData, Stream stream);
		public abstract void Uncompiler(int version ,DataSet resData, Stream stream) ;
		public virtual void UncompilerInitialCorelation(Vallera.DalmeRio.Project.IProject project)
		{

		}
		
		public virtual void EnumerateTag(EnumerateTagType type, ArrayList output)
		{

		}
        public virtual void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
        }
        public virtual void Dispose()
        {
        }

	}
}
