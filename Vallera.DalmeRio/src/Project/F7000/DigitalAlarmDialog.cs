/*
 * Builds a fixed-layout form for one digital alarm, fills its controls through the
 * DigitalAlarmDefine setter and writes them back only when OK is pressed. The setter keeps a clone
 * of what it is given, and ok_Click edits that clone, or a fresh define when none was set, so the
 * getter returns the edited copy after OK. Caption and explanation are read and written only in
 * the slot of the project's current language; the other language slots are left as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Dialog for one digital alarm: the bit tag and the state that sets it off (Detonate 0 to 5,
	/// as the digital alarm list names them), the page,
	/// grade, record flag, caption and explanation (current project language), notify tag and
	/// filter groups. Setting DigitalAlarmDefine to null starts a new alarm.
	/// </summary>
	public class DigitalAlarmDialog : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Number of filter groups, Group1 to Group31; group i uses bit i of the 32-bit filter
		/// constant, so 31 groups fill bits 1 to 31.
		/// </summary>
		private const int FilterCount = 31;
		private IProject _project;
		private DigitalAlarmDefine _define;
		private VarComboBox tagCB = new VarComboBox();
		private ComboBox detonateCB = new ComboBox();
		private NumericUpDown pageNUD = new NumericUpDown();
		private ComboBox gradeCB = new ComboBox();
		private CheckBox recordCB = new CheckBox();
		private TextBox captionTB = new TextBox();
		private TextBox explainTB = new TextBox();
		private CheckBox notifyCB = new CheckBox();
		private VarComboBox notifyVarCB = new VarComboBox();
		private CheckedListBox groupList = new CheckedListBox();

		public DigitalAlarmDialog(IProject project)
		{
			_project = project;
			this.Text = "Digital Alarm";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(420, 500);
			AddRow("Tag", tagCB, 10);
			AddRow("Alarm when", detonateCB, 38);
			AddRow("Page", pageNUD, 66);
			AddRow("Grade", gradeCB, 94);
			recordCB.Text = "Record";
			AddRow(null, recordCB, 122);
			AddRow("Caption", captionTB, 150);
			AddRow("Explain", explainTB, 178);
			explainTB.Multiline = true;
			explainTB.Height = 50;
			notifyCB.Text = "Notify";
			// The explanation box is 50 high from 178, so this row starts at 234 instead of the
			// usual 28-pixel step.
			AddRow(null, notifyCB, 234);
			AddRow("Notify tag", notifyVarCB, 262);
			AddRow("Groups", groupList, 290);
			groupList.Height = 170;
			groupList.CheckOnClick = true;
			tagCB.Project = project;
			notifyVarCB.Project = project;
			// Both tag boxes offer only bit variables: every type flag is cleared except fBool.
			foreach (VarComboBox c in new VarComboBox[] { tagCB, notifyVarCB })
			{
				c.fArray = false; c.fBool = true; c.fByte = false; c.fChar = false; c.fWord = false;
				c.fInt = false; c.fDWord = false; c.fLong = false; c.fFloat = false; c.fString = false;
			}
			detonateCB.DropDownStyle = ComboBoxStyle.DropDownList;
			detonateCB.Items.AddRange(new object[] { "None", "Rising edge", "Falling edge", "Both edges", "High (ON)", "Low (OFF)" });
			gradeCB.DropDownStyle = ComboBoxStyle.DropDownList;
			gradeCB.Items.AddRange(new object[] { "Message", "Warning", "Error" });
			pageNUD.Maximum = 65535;
			for (int i = 1; i <= FilterCount; i++) groupList.Items.Add("Group" + i.ToString());
			notifyCB.CheckedChanged += delegate { notifyVarCB.Enabled = notifyCB.Checked; };

			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(254, 468, 75, 23);
			// OK has no DialogResult of its own; ok_Click sets the form's DialogResult after
			// copying the controls, which closes the dialog.
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(335, 468, 75, 23);
			this.Controls.Add(ok);
			this.Controls.Add(cancel);
			this.CancelButton = cancel;
		}

		private void AddRow(string caption, Control editor, int top)
		{
			if (caption != null)
			{
				Label label = new Label();
				label.Text = caption;
				label.SetBounds(10, top + 3, 110, 20);
				this.Controls.Add(label);
			}
			editor.SetBounds(124, top, 286, 22);
			this.Controls.Add(editor);
		}

		public DigitalAlarmDefine DigitalAlarmDefine
		{
			get { return _define; }
			set
			{
				// A null value leaves _define null, so ok_Click later creates a new define; the
				// controls are then filled from a blank DigitalAlarmDefine, with Record checked.
				_define = value == null ? null : value.Clone();
				DigitalAlarmDefine source = _define == null ? new DigitalAlarmDefine() : _define;
				int lang = _project.LangIndex;
				tagCB.ChoiceVarId = source.Tag;
				// Stored values are clamped into each list's range: a Detonate of 7 shows as index
				// 5 and a negative Grade as index 0.
				detonateCB.SelectedIndex = Math.Max(0, Math.Min(5, source.Detonate));
				pageNUD.Value = Math.Max(0, Math.Min(65535, source.Page));
				gradeCB.SelectedIndex = Math.Max(0, Math.Min(2, source.Grade));
				recordCB.Checked = _define == null ? true : source.IsRecord;
				captionTB.Text = source.Caption[lang];
				explainTB.Text = source.Explain[lang];
				notifyCB.Checked = source.UseDetonateNotify;
				notifyVarCB.ChoiceVarId = source.DetonateNotifyTag;
				// Set directly because assigning Checked the value it already has raises no
				// CheckedChanged, so the handler alone could leave the notify tag box in the wrong
				// enabled state.
				notifyVarCB.Enabled = source.UseDetonateNotify;
				// Bit i of the filter constant is group i; bit 0 is always set.
				for (int i = 1; i <= FilterCount; i++)
					groupList.SetItemChecked(i - 1, (source.FilterConstant & (1u << i)) != 0);
			}
		}

		private void ok_Click(object sender, EventArgs e)
		{
			if (_define == null)
			{
				_define = new DigitalAlarmDefine();
				// A new define gets ten caption and explanation slots; only the current language's
				// slot is filled below, and the rest stay null.
				_define.Caption = new string[10];
				_define.Explain = new string[10];
			}
			int lang = _project.LangIndex;
			_define.Tag = tagCB.ChoiceVarId;
			_define.Detonate = detonateCB.SelectedIndex;
			_define.Page = (int)pageNUD.Value;
			_define.Grade = gradeCB.SelectedIndex;
			_define.IsRecord = recordCB.Checked;
			_define.Caption[lang] = captionTB.Text;
			_define.Explain[lang] = explainTB.Text;
			_define.UseDetonateNotify = notifyCB.Checked;
			_define.DetonateNotifyTag = notifyVarCB.ChoiceVarId;
			// Starts with bit 0 set and adds bit i for each checked Group i: checking Group1 and
			// Group3 gives 1 | 2 | 8 = 11.
			uint filter = 1;
			for (int i = 1; i <= FilterCount; i++)
				if (groupList.GetItemChecked(i - 1)) filter |= 1u << i;
			_define.FilterConstant = filter;
			this.DialogResult = DialogResult.OK;
		}
	}
}
