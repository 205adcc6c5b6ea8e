/*
 * Holds a multi-state setting: how many states there are, whether stepping wraps around, and the
 * direction of stepping. AssignTo copies all three fields to another instance. Persistence writes
 * a version int followed by the three fields in a fixed order.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Functions
{
	public class Prop_ComplexState : IPersistentObject
	{
		/// <summary>
		/// 狀態數目
		/// </summary>
		public int StateCount = 2;

		/// <summary>
		/// 使否循環
		/// </summary>
		public bool UseCyclle = false;
		/// <summary>
		/// 狀態增減方向
		/// </summary>
		public State StateOrder = State.Next;

		#region
			public Prop_ComplexState()
			{}
		#endregion

		#region
		// 變數+值類型
		public void AssignTo(Prop_ComplexState state)
		{
			state.StateCount = StateCount;
			state.UseCyclle = UseCyclle;
			state.StateOrder = StateOrder;
		}
		#endregion

		#region
		//讀取檔案
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
		
			// The version is read only to advance the stream and is not checked. Every stream is
			// read with the 2000 layout, so the field order must stay in step with SaveToStream.
			int version = reader.ReadInt32();
			StateCount = reader.ReadInt32();	
			UseCyclle = reader.ReadBoolean();
			StateOrder = (State) reader.ReadInt32();

		}
		#endregion

		#region
		//儲存檔案
		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{

			/*						Version
			 * StateCount			     2000
			 * UseCyclle               2000
			 * StateOrder              2000
			 */


				int nVersion = 2000;
				writer.Write(nVersion);
				writer.Write(StateCount);				
				writer.Write(UseCyclle);
				writer.Write((int) StateOrder);

		}
		#endregion

	}

}
