/*
 * Recipe-modify button function that, like the logout function, carries only ActionFlag. The flag
 * is an Int32 (0 or 1) in the compiled stream after the base record, and a boolean after a leading
 * Int32 in the saved project. Its tooltip uses fixed title and text strings rather than a resource
 * table.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;
using System.IO;

using Vallera.DalmeRio;

using DevExpress.XtraEditors;
using DevExpress.Utils;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunRecipeModify : AbstractFunction
	{		
		public override Functions FunctionCode
		{
			get
			{
				return Functions.Recipe_Modify;
			}
		}

		public FunRecipeModify(SF_FunctionButton source) : base(source)
		{
		}

		public override void Compiler(Component.BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(Convert.ToInt32(this.ActionFlag)); 
		}

		public override void Uncompiler(int version, Component.BaseComponent c, DataSet ds,  Stream stream)
		{
			base.Uncompiler(version, c, ds, stream);
			BinaryReader reader = new BinaryReader(stream);
			// Reads back the flag that Compiler wrote, so any nonzero Int32 becomes true.
			this.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
		}		

		public override ToolTipControllerShowEventArgs CreateShowArgs(ToolTipController control)
		{
			ToolTipControllerShowEventArgs args = control.CreateShowArgs();
			args.IconType =  ToolTipIconType.Question;
			args.ImageIndex = -1; 
			args.IconSize = ToolTipIconSize.Small; 
			args.Title = "儲存配方記錄";			

			args.ToolTip = "儲存配方記錄，此功能已過期無效用。";
			return args;
		}
		
		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// Skips the leading Int32 that OnSaveToStream writes as 2000, without checking it.
			reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(this.ActionFlag);
		}
	}
}
