/*
 * Holds the combo box's operate mode, which defaults to ReadRecipeList, and persists it as a
 * version int of 2000 followed by the mode as an int.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Property
{
	[Serializable]
	public class Prop_RecipeComboBox : IPersistentObject
	{
		public ComOperateMode OperateMode=ComOperateMode.ReadRecipeList;

		public Prop_RecipeComboBox()
		{
		}

		public void LoadFromStream( Vallera.DalmeRio.PersistentReader reader  ,Vallera.DalmeRio.PersistentArgs args)
		{
			// The version is read only to move past it; the mode is parsed the same way whatever
			// its value.
			int version=reader.ReadInt32();
			this.OperateMode=(ComOperateMode)reader.ReadInt32();
		}
		public void SaveToStream( Vallera.DalmeRio.PersistentWriter writer  ,Vallera.DalmeRio.PersistentArgs args)
		{
			// The version is written before the mode to match the read order in LoadFromStream.
			writer.Write( 2000 );
			writer.Write( (int)this.OperateMode );
		}
	}
}
