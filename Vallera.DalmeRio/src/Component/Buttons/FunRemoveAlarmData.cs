/*
 * Defines a function-button action that removes alarm data, carrying an action flag and a removal
 * type that starts at 1. Save and load persist a version stamp, the flag and the type, in that
 * order. Compiler and Uncompiler write and read the flag and type as two 32-bit integers after the
 * base data. DataChecked forces a zero or negative type back to 1 and always passes.
 */
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunRemoveAlarmData : AbstractFunction
	{
		public int RemoveType;

		public override Functions FunctionCode
		{
			get
			{
				return Functions.RemoveAlarmData;
			}
		}

		public FunRemoveAlarmData(SF_FunctionButton source)
			: base(source)
		{
			RemoveType = 1;
		}

		public override Control GetPropertyPanel()
		{
			RemoveAlarmDataPanel removeAlarmDataPanel = new RemoveAlarmDataPanel();
			// Project and PropFunction are set before the redraw and UpdateData calls so the panel
			// can fill its controls from this function's current values.
			removeAlarmDataPanel.Project = base.Button.DesignerHost.Project;
			removeAlarmDataPanel.PropFunction = this;
			removeAlarmDataPanel.RedrawAllContent();
			removeAlarmDataPanel.UpdateData();
			return removeAlarmDataPanel;
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(ActionFlag);
			writer.Write(RemoveType);
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// The stored version is read to keep the stream aligned but is otherwise ignored,
			// because the layout has a single form.
			reader.ReadInt32();
			ActionFlag = reader.ReadBoolean();
			RemoveType = reader.ReadInt32();
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			BinaryWriter binaryWriter = new BinaryWriter(stream);
			binaryWriter.Write(Convert.ToInt32(ActionFlag));
			binaryWriter.Write(RemoveType);
		}

		public override void Uncompiler(int version, BaseComponent c, DataSet resData, Stream stream)
		{
			base.Uncompiler(version, c, resData, stream);
			BinaryReader binaryReader = new BinaryReader(stream);
			ActionFlag = Convert.ToBoolean(binaryReader.ReadInt32());
			RemoveType = binaryReader.ReadInt32();
		}

		/// <summary>
		/// Changes state while checking: a type of 0 or -5 becomes 1, and the check never reports
		/// an error.
		/// </summary>
		public override bool DataChecked(Vallera.DalmeRio.Project.IProject project)
		{
			if (RemoveType <= 0)
			{
				RemoveType = 1;
			}
			return true;
		}
	}
}
