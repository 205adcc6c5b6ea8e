/*
 * Serializable pair of horizontal and vertical tag references, each with a use flag; both tags are
 * created with SupportDataTypes.NoFloat. The stream holds the integer 2000 and then the horizontal
 * and vertical tag IDs, and LoadFromStream reads them back in that order.
 */
using System;

using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Property
{
	[Serializable]
	public class Prop_DirectMove : IPersistentObject
	{
		public Prop_Tag H_VarTag;
		public bool		H_IsUse = false;
		
		public Prop_Tag V_VarTag;
		public bool		V_IsUse = false;
		
		public Prop_DirectMove()
		{
			H_VarTag = new Prop_Tag(SupportDataTypes.NoFloat);
			V_VarTag = new Prop_Tag(SupportDataTypes.NoFloat);
		}
		
		#region IPersistentObject

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();
			
			H_VarTag.ID = reader.ReadGuid();
			V_VarTag.ID = reader.ReadGuid();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			
			writer.Write(H_VarTag.ID);
			writer.Write(V_VarTag.ID);
		}

		#endregion
	}
}
