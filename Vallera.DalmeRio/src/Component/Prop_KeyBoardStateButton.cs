/*
 * Holds the keyboard state button settings and saves them as four 32-bit ints: a version flag, the
 * type, StateCount and ChangeState. LoadFromStream reads them back in the same order that
 * SaveToStream writes them.
 */
using System;
using Vallera.DalmeRio.Property;

using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Prop_KeyBoardStateButton 的摘要描述。
	/// </summary>
	public class Prop_KeyBoardStateButton : IPersistentObject
	{
		/// <summary>
		/// new on an enum gives its zero value, which SaveToStream writes as the int 0.
		/// </summary>
		public ButtonStateTypes Type=new ButtonStateTypes();
		public int ChangeState = 0 ; 
		/// <summary>
		/// This default of 4 applies only until LoadFromStream overwrites it.
		/// </summary>
		public int StateCount= 4 ; 
		
		public Prop_KeyBoardStateButton()
		{
			
		}

		public void LoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			/************
			4byte	版本
			4byte   ButtonStateType 的type 值;
			4byte   StateCount
			4byte   ChangeState

			*************/
			int iFlag=reader.ReadInt32();
			Type=(ButtonStateTypes)reader.ReadInt32();
			StateCount=reader.ReadInt32();
			ChangeState=reader.ReadInt32();
			
			
		}

		public void SaveToStream(PersistentWriter writer,PersistentArgs args)
		{            
			// The flag 1000 is the version word that LoadFromStream reads first into iFlag.
			int iFlag=1000;
			writer.Write(iFlag);
			            
			writer.Write((int)Type);
			writer.Write(StateCount);
			writer.Write(ChangeState);
		}
	}
}
