using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Property grid drop-down editor for enum properties: lists the enum's names and returns the
	/// one picked; any other value is returned unchanged.
	/// </summary>
	public class BaseTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (value == null || !value.GetType().IsEnum || provider == null)
				return value;
			IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (service == null)
				return value;
			ListBox list = new ListBox();
			list.BorderStyle = BorderStyle.None;
			list.Items.AddRange(Enum.GetNames(value.GetType()));
			list.SelectedItem = value.ToString();
			list.Click += delegate { service.CloseDropDown(); };
			service.DropDownControl(list);
			if (list.SelectedItem != null)
				value = Enum.Parse(value.GetType(), (string)list.SelectedItem);
			list.Dispose();
			return value;
		}
	}
}
