/*
 * Works on a private trigger object (_data) and action object (_action) rather than on the edited
 * scheduler. The constructor fills them from edited.CloneMe, or from empty defaults (a Timer
 * trigger with a RunMacro action). ShowTrigger and ShowAction build editor controls whose handlers
 * write straight into those two objects, and the combo handlers swap in new objects and rebuild
 * the matching panel. ok_Click copies the header fields into _data, attaches a clone of _action to
 * it and hands it to the ScheduleManager, removing the edited scheduler first so the replacement
 * keeps its GUID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Dialog for one schedule: name, comment, optional external enable tag, the trigger (timer,
	/// bit or date and time) and the action. OK adds a new schedule to the ScheduleManager or
	/// replaces the edited one.
	/// </summary>
	public class ScheduleDialog : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private ScheduleManager _manager;
		/// <summary>
		/// Null when a new schedule is being created; otherwise this is the scheduler that OK
		/// deletes from the manager and whose ScheduleDataGuid the replacement takes over.
		/// </summary>
		private IScheduler _edited;
		private TextBox txtName = new TextBox();
		private TextBox txtComment = new TextBox();
		private CheckBox chkExtern = new CheckBox();
		private VarComboBox varExtern = new VarComboBox();
		private ComboBox cbTrigger = new ComboBox();
		private ComboBox cbAction = new ComboBox();
		private Panel triggerPanel = new Panel();
		private Panel actionPanel = new Panel();
		/// <summary>
		/// Working trigger object; a change of trigger type replaces it with an empty one, so
		/// earlier trigger settings are dropped.
		/// </summary>
		private IScheduler _data;
		/// <summary>
		/// Working action object; it is re-created through CloneMe against the new trigger when the
		/// trigger type changes, and replaced by an empty one when the action type changes.
		/// </summary>
		private ISchedulerAction _action;

		public ScheduleDialog(IProject project, string name) : this(project, null, name)
		{
		}

		public ScheduleDialog(IScheduler scheduler, IProject project) : this(project, scheduler, scheduler.Name)
		{
		}

		private ScheduleDialog(IProject project, IScheduler edited, string name)
		{
			_project = project;
			_manager = (ScheduleManager)project.GetManager("ScheduleManager");
			_edited = edited;
			this.Text = "Schedule";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(420, 520);
			// Rows sit 28 pixels apart; the trigger panel spans y 150 to 340 and the action panel
			// y 374 to 474, below the Trigger and Action rows.
			AddRow("Name", txtName, 10);
			AddRow("Comment", txtComment, 38);
			chkExtern.Text = "Enable by tag";
			AddRow(null, chkExtern, 66);
			AddRow("Enable tag", varExtern, 94);
			AddRow("Trigger", cbTrigger, 122);
			triggerPanel.SetBounds(10, 150, 400, 190);
			AddRow("Action", cbAction, 346);
			actionPanel.SetBounds(10, 374, 400, 100);
			this.Controls.Add(triggerPanel);
			this.Controls.Add(actionPanel);
			// The external enable tag uses the same bit-only filter as the trigger tag of a bit
			// trigger.
			SetBitOnly(varExtern);
			varExtern.Project = project;
			cbTrigger.DropDownStyle = ComboBoxStyle.DropDownList;
			cbAction.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (ScheduleDataType t in Enum.GetValues(typeof(ScheduleDataType))) cbTrigger.Items.Add(t);
			// The action list holds these four values in this order, while the trigger list takes
			// every ScheduleDataType value.
			foreach (ScheduleActionType t in new ScheduleActionType[] { ScheduleActionType.DataCopy, ScheduleActionType.RTC_Transmission, ScheduleActionType.RunMacro, ScheduleActionType.RTC_Transmission2 })
				cbAction.Items.Add(t);

			txtName.Text = name;
			if (edited != null)
			{
				_data = edited.CloneMe(null);
				_action = _data.SchedulerAction;
				txtComment.Text = edited.Comment;
				chkExtern.Checked = edited.EnabledOnExtern;
				varExtern.ChoiceVarId = edited.ExternControlOnTag;
			}
			else
			{
				_data = ScheduleUtility.CreateEmptySchedulerData(ScheduleDataType.Timer);
				_action = ScheduleUtility.CreateEmptySchedulerAction(_data, ScheduleActionType.RunMacro);
			}
			// Selections are set before the SelectedIndexChanged handlers are attached; otherwise
			// setting them would run the handlers and replace the loaded trigger and action with
			// empty ones.
			cbTrigger.SelectedItem = _data.ObjectType;
			cbAction.SelectedItem = _action.ActionType;
			ShowTrigger();
			ShowAction();
			cbTrigger.SelectedIndexChanged += new EventHandler(cbTrigger_SelectedIndexChanged);
			cbAction.SelectedIndexChanged += new EventHandler(cbAction_SelectedIndexChanged);

			// OK has no DialogResult of its own; ok_Click sets it only after the name check
			// passes, so a blank name leaves the dialog open.
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(254, 488, 75, 23);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(335, 488, 75, 23);
			this.Controls.Add(ok);
			this.Controls.Add(cancel);
			this.CancelButton = cancel;
		}

		private void AddRow(string caption, Control editor, int top)
		{
			AddRow(this, caption, editor, top);
		}

		/// <summary>
		/// The label sits at x=10, moved 3 pixels down to line up with the editor at x=124; a null
		/// caption adds only the editor, which is how check boxes are placed.
		/// </summary>
		private static void AddRow(Control parent, string caption, Control editor, int top)
		{
			if (caption != null)
			{
				Label label = new Label();
				label.Text = caption;
				label.SetBounds(10, top + 3, 110, 20);
				parent.Controls.Add(label);
			}
			editor.SetBounds(124, top, 280, 22);
			parent.Controls.Add(editor);
		}

		/// <summary>
		/// Leaves fBool as the only type flag set on the combo.
		/// </summary>
		private static void SetBitOnly(VarComboBox c)
		{
			c.fArray = false; c.fBool = true; c.fByte = false; c.fChar = false; c.fWord = false;
			c.fInt = false; c.fDWord = false; c.fLong = false; c.fFloat = false; c.fString = false;
		}

		/// <summary>
		/// For non-bit combos, every listed flag except fBool and fString is set true; those two
		/// keep whatever value VarComboBox starts with.
		/// </summary>
		private VarComboBox NewTagCombo(Panel parent, string caption, Guid value, int top, bool bitOnly)
		{
			VarComboBox c = new VarComboBox();
			AddRow(parent, caption, c, top);
			if (bitOnly) SetBitOnly(c);
			else { c.fByte = true; c.fChar = true; c.fWord = true; c.fInt = true; c.fDWord = true; c.fLong = true; c.fFloat = true; c.fArray = true; }
			c.Project = _project;
			c.ChoiceVarId = value;
			return c;
		}

		private void cbTrigger_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Builds an empty trigger of the chosen type and re-creates the action against it
			// before _data is replaced; the action panel is not rebuilt because the action type
			// has not changed.
			IScheduler data = ScheduleUtility.CreateEmptySchedulerData((ScheduleDataType)cbTrigger.SelectedItem);
			_action = _action.CloneMe(null, data);
			_data = data;
			ShowTrigger();
		}

		private void cbAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Discards the current action's settings: the new action is empty and attached to the
			// current trigger.
			_action = ScheduleUtility.CreateEmptySchedulerAction(_data, (ScheduleActionType)cbAction.SelectedItem);
			ShowAction();
		}

		/// <summary>
		/// Editors write straight into the working copy (_data).
		/// </summary>
		private void ShowTrigger()
		{
			// Old editors are removed first because each rebuild adds a fresh set to the same
			// panel.
			triggerPanel.Controls.Clear();
			if (_data is TimerCountSData)
			{
				TimerCountSData timer = (TimerCountSData)_data;
				NumericUpDown n = new NumericUpDown();
				n.Minimum = timer.MinLimit;
				n.Maximum = timer.MaxLimit;
				n.Increment = 1000;
				// Starts at MinLimit when the stored Count is below it, because assigning a Value
				// under Minimum throws.
				n.Value = Math.Max(timer.MinLimit, timer.Count);
				// Count keeps whole thousands only: 2500 becomes 2500/1000 = 2 in integer
				// division, and 2 × 1000 = 2000.
				n.ValueChanged += delegate { timer.Count = (uint)n.Value / 1000 * 1000; };
				AddRow(triggerPanel, "Time (ms)", n, 0);
			}
			else if (_data is BitControlSData)
			{
				BitControlSData bit = (BitControlSData)_data;
				ComboBox edge = new ComboBox();
				edge.DropDownStyle = ComboBoxStyle.DropDownList;
				foreach (BitControlType t in Enum.GetValues(typeof(BitControlType))) edge.Items.Add(t);
				edge.SelectedItem = bit.Type;
				edge.SelectedIndexChanged += delegate { bit.Type = (BitControlType)edge.SelectedItem; };
				AddRow(triggerPanel, "Edge", edge, 0);
				VarComboBox tag = NewTagCombo(triggerPanel, "Trigger tag", bit.TriggerTag, 28, true);
				tag.ChoiceChanged += delegate { bit.TriggerTag = tag.ChoiceVarId; };
			}
			else
			{
				// Any trigger that is neither TimerCountSData nor BitControlSData is cast to
				// DateTimeSData; seven rows, one per DateFlagIndex value, are laid out 26 pixels
				// apart at y 0 to 156.
				DateTimeSData time = (DateTimeSData)_data;
				for (int i = 0; i < 7; i++)
				{
					// The handlers need a per-iteration copy; they would otherwise share i, which
					// reads 7 after the loop and indexes past the arrays.
					int index = i;
					CheckBox use = new CheckBox();
					use.Text = ((DateFlagIndex)i).ToString();
					use.Checked = time.Use[i];
					use.SetBounds(10, i * 26, 110, 22);
					use.CheckedChanged += delegate { time.Use[index] = use.Checked; };
					NumericUpDown n = new NumericUpDown();
					// The range is 0 to 9999, with Minimum left at the NumericUpDown default of 0.
					n.Maximum = 9999;
					n.Value = time.Value[i];
					n.SetBounds(124, i * 26, 100, 22);
					n.ValueChanged += delegate { time.Value[index] = (int)n.Value; };
					triggerPanel.Controls.Add(use);
					triggerPanel.Controls.Add(n);
				}
			}
		}

		private void ShowAction()
		{
			actionPanel.Controls.Clear();
			if (_action is DataCopySAction)
			{
				DataCopySAction copy = (DataCopySAction)_action;
				VarComboBox src = NewTagCombo(actionPanel, "Source tag", copy.SourceTag, 0, false);
				src.ChoiceChanged += delegate { copy.SourceTag = src.ChoiceVarId; };
				VarComboBox dst = NewTagCombo(actionPanel, "Destination tag", copy.DestinationTag, 28, false);
				dst.ChoiceChanged += delegate { copy.DestinationTag = dst.ChoiceVarId; };
			}
			else if (_action is RTCCopySAction)
			{
				RTCCopySAction rtc = (RTCCopySAction)_action;
				VarComboBox dst = NewTagCombo(actionPanel, "Destination tag", rtc.DestinationTag, 0, false);
				dst.ChoiceChanged += delegate { rtc.DestinationTag = dst.ChoiceVarId; };
			}
			else if (_action is RTCCopySAction2)
			{
				RTCCopySAction2 rtc = (RTCCopySAction2)_action;
				VarComboBox dst = NewTagCombo(actionPanel, "Destination tag", rtc.DestinationTag, 0, false);
				dst.ChoiceChanged += delegate { rtc.DestinationTag = dst.ChoiceVarId; };
				CheckBox second = new CheckBox();
				second.Text = "With seconds";
				second.Checked = rtc.Second;
				second.CheckedChanged += delegate { rtc.Second = second.Checked; };
				AddRow(actionPanel, null, second, 28);
				CheckBox bcd = new CheckBox();
				bcd.Text = "BCD";
				bcd.Checked = rtc.UseBCD;
				bcd.CheckedChanged += delegate { rtc.UseBCD = bcd.Checked; };
				AddRow(actionPanel, null, bcd, 56);
			}
			else
			{
				// Every action that is not one of the three copy types is treated as
				// MacroRunSAction; its editor copies the code back only when it loses focus.
				MacroRunSAction macro = (MacroRunSAction)_action;
				MacroRunAction panel = new MacroRunAction(_project);
				panel.MacroCode = macro.MacroCode;
				panel.Dock = DockStyle.Fill;
				panel.Leave += delegate { macro.MacroCode = panel.MacroCode; };
				actionPanel.Controls.Add(panel);
			}
		}

		private void ok_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name returns without saving or closing anything.
			if (txtName.Text.Trim().Length == 0) return;
			// Copies the macro text again so the latest text is stored even if the panel's Leave
			// handler has not fired. The panel exists only for a MacroRunSAction, so the cast
			// holds.
			foreach (Control c in actionPanel.Controls)
				if (c is MacroRunAction) ((MacroRunSAction)_action).MacroCode = ((MacroRunAction)c).MacroCode;
			_data.Name = txtName.Text.Trim();
			_data.Comment = txtComment.Text;
			_data.EnabledOnExtern = chkExtern.Checked;
			_data.ExternControlOnTag = varExtern.ChoiceVarId;
			// The attached action is a CloneMe made against _data as its parent, not the _action
			// object the editors were bound to.
			_data.SchedulerAction = _action.CloneMe(null, _data);
			if (_edited != null)
			{
				// The replacement takes over the edited scheduler's GUID, and the edited scheduler
				// is removed before the new one is added.
				_data.ScheduleDataGuid = _edited.ScheduleDataGuid;
				_manager.DeleteScheduler(_edited);
			}
			else
				_data.ScheduleDataGuid = Guid.NewGuid();
			_manager.AddScheduler(_data);
			// Setting DialogResult closes the modal dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
	}
}
