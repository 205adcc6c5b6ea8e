/*
 * Edits a Prop_ComboBox in place through a modal form built in code: a NumericUpDown for the list
 * count and four buttons whose back colour shows each colour. The colours are staged in a local
 * array that the button handlers update, and they are written to the combo along with the count
 * only when the form closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Property.UITypeEditor
{
	/// <summary>
	/// Property grid editor of a Prop_ComboBox: a small dialog for the visible list count and the
	/// colours of the text and of the list items. Cancel leaves the value unchanged.
	/// </summary>
	public class Prop_ComboBox_Editor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			Prop_ComboBox combo = value as Prop_ComboBox;
			if (combo == null)
				return value;
			// Index 0, 1: text fore/back colour; 2, 3: list item fore/back colour.
			Color[] colors = new Color[] { combo.Text.ForeColor, combo.Text.BackColor, combo.ChoiceText.ForeColor, combo.ChoiceText.BackColor };
			string[] captions = new string[] { "Text ForeColor", "Text BackColor", "List ForeColor", "List BackColor" };
			using (Form form = new Form())
			{
				form.Text = "ComboBox";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new Size(240, 210);
				form.MinimizeBox = form.MaximizeBox = false;
				Label label = new Label();
				label.Text = "List Count";
				label.SetBounds(8, 12, 110, 20);
				NumericUpDown count = new NumericUpDown();
				count.Minimum = 1;
				count.Maximum = 100;
				// NumericUpDown throws when Value is outside Minimum..Maximum, so the stored count
				// is clamped first; 0 shows as 1, 250 as 100.
				count.Value = Math.Max(1, Math.Min(100, combo.ListCount));
				count.SetBounds(124, 8, 108, 20);
				form.Controls.Add(label);
				form.Controls.Add(count);
				for (int i = 0; i < colors.Length; i++)
				{
					Button button = new Button();
					button.Text = captions[i];
					button.BackColor = colors[i];
					// The index rides in Tag because every handler captures the same loop variable
					// i, which is 4 by the time any button is clicked.
					button.Tag = i;
					button.SetBounds(8, 40 + i * 30, 224, 26);
					button.Click += delegate(object sender, EventArgs e)
					{
						Button b = (Button)sender;
						using (ColorDialog dialog = new ColorDialog())
						{
							dialog.Color = colors[(int)b.Tag];
							if (dialog.ShowDialog() == DialogResult.OK)
								b.BackColor = colors[(int)b.Tag] = dialog.Color;
						}
					};
					form.Controls.Add(button);
				}
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(72, 172, 76, 26);
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds(156, 172, 76, 26);
				form.Controls.Add(ok);
				form.Controls.Add(cancel);
				// Enter and Esc now press OK and Cancel, and their DialogResult closes the form
				// with that result.
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog() == DialogResult.OK)
				{
					combo.ListCount = (int)count.Value;
					combo.Text.ForeColor = colors[0];
					combo.Text.BackColor = colors[1];
					combo.ChoiceText.ForeColor = colors[2];
					combo.ChoiceText.BackColor = colors[3];
				}
			}
			return combo;
		}
	}
}
