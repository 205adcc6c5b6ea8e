/*
 * Persists a button's function as a function code plus an AbstractFunction object. Saving writes
 * the 2000 marker, the code and then the function's own data. Loading discards the marker, reads
 * the code, creates the matching function through FunctionBuilder and lets that function read its
 * own data.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Property
{
	public class Prop_ButtonFunction : IPersistentObject
	{
		public Vallera.DalmeRio.Component.Functions FunctionCode;
		public AbstractFunction Function;	

		public Prop_ButtonFunction()
		{

			
		}

		#region IPersistentObject 成員
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32(); //Mark
			this.FunctionCode = (Vallera.DalmeRio.Component.Functions)reader.ReadInt32();
			// The function object has to be created from the code before its data can be read,
			// because the stream layout after the code depends on which function it is.
			this.Function = FunctionBuilder.CreateFunction(null , FunctionCode );
			this.Function.OnLoadFromStream(reader , args);
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write((int)this.FunctionCode);
			this.Function.OnSaveToStream(writer , args);
		}



		#endregion
	}
}
