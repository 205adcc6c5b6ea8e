using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Edits the public bool, int, uint, decimal, string, enum and Color fields and writable properties of
	/// one object (Guid ones as variables, when a project is given), one row per member, except
	/// the names given to leave out; every change is written to the object at once and raised as
	/// Changed, except a text the object refuses, which is refused when the box is left.
	/// </summary>
	internal class FieldEditorPanel : Panel
	{
		private object _target;
		private IProject _project;
		private int _top = 6;

		/// <summary>
		/// The variable types a Guid member offers, as the checks and compilers take them: a sampled
		/// tag is a number or an array of numbers, its control tags and the backlight tag are bits
		/// (DataSamplingChecked, SettingChecked); recipe elements and MQTT topics take any one value.
		/// </summary>
		private static readonly Hashtable VarTypes = new Hashtable()
		{
			{ "SamplingStructure.ReadTag", "fByte fChar fWord fInt fDWord fLong fFloat fArray" },
			{ "SamplingStructure.DetonateTag", "fBool" }, { "SamplingStructure.OverflowNotifyTag", "fBool" },
			{ "SamplingStructure.ClearControlTag", "fBool" }, { "SamplingStructure.StopControlTag", "fBool" },
			{ "BackLightStructure.Variable", "fBool" }
		};
		private const string AnyVarType = "fBool fByte fChar fWord fInt fDWord fLong fFloat fString";

		public event EventHandler Changed;

		public FieldEditorPanel(object target) : this(target, null)
		{
		}

		public FieldEditorPanel(object target, IProject project, params string[] leaveOut)
		{
			_target = target;
			_project = project;
			this.AutoScroll = true;
			ArrayList skip = new ArrayList(leaveOut);
			foreach (MemberInfo m in target.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				FieldInfo f = m as FieldInfo;
				PropertyInfo p = m as PropertyInfo;
				if (f == null && (p == null || !p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0)) continue;
				if (skip.Contains(m.Name)) continue;
				Control editor = CreateEditor(m, f != null ? f.FieldType : p.PropertyType, f != null ? f.GetValue(target) : p.GetValue(target, null));
				if (editor != null) AddRow(m.Name, editor);
			}
		}

		/// <summary>
		/// Adds a captioned row below the others.
		/// </summary>
		public void AddRow(string caption, Control editor)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(6, _top + 3, 150, 20);
			editor.SetBounds(160, _top, 180, 22);
			this.Controls.Add(label);
			this.Controls.Add(editor);
			_top += 28;
		}

		private Control CreateEditor(MemberInfo m, Type t, object value)
		{
			if (t == typeof(bool))
			{
				CheckBox c = new CheckBox();
				c.Checked = (bool)value;
				c.CheckedChanged += delegate { Set(m, c.Checked); };
				return c;
			}
			if (t == typeof(int) || t == typeof(uint))
			{
				NumericUpDown n = new NumericUpDown();
				n.Minimum = t == typeof(int) ? int.MinValue : 0;
				n.Maximum = t == typeof(int) ? int.MaxValue : uint.MaxValue;
				n.Value = Convert.ToDecimal(value);
				n.ValueChanged += delegate { Set(m, t == typeof(int) ? (object)(int)n.Value : (object)(uint)n.Value); };
				return n;
			}
			if (t == typeof(decimal))
			{
				NumericUpDown d = new NumericUpDown();
				d.DecimalPlaces = 4;
				d.Minimum = -999999999;
				d.Maximum = 999999999;
				d.Value = Math.Max(d.Minimum, Math.Min(d.Maximum, (decimal)value));
				d.ValueChanged += delegate { Set(m, d.Value); };
				return d;
			}
			if (t == typeof(string))
			{
				TextBox s = new TextBox();
				s.Text = (string)value;
				string good = s.Text;
				s.TextChanged += delegate
				{
					try
					{
						Set(m, s.Text);
						good = s.Text;
					}
					catch (TargetInvocationException)
					{
					}
				};
				s.Validating += delegate
				{
					if (s.Text == good)
						return;
					DevExpress.XtraEditors.XtraMessageBox.Show(this.FindForm(), s.Text == "" ? "The name can't be empty!" : "The name has existed!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					s.Text = good;
				};
				return s;
			}
			if (t.IsEnum)
			{
				ComboBox e = new ComboBox();
				e.DropDownStyle = ComboBoxStyle.DropDownList;
				foreach (object v in Enum.GetValues(t)) e.Items.Add(v);
				e.SelectedItem = value;
				e.SelectedIndexChanged += delegate { Set(m, e.SelectedItem); };
				return e;
			}
			if (t == typeof(Guid) && _project != null)
			{
				VarComboBox v = new VarComboBox();
				string types = (string)VarTypes[m.DeclaringType.Name + "." + m.Name];
				foreach (string flag in (types != null ? types : AnyVarType).Split(' '))
					typeof(VarComboBox).GetProperty(flag).SetValue(v, true, null);
				v.Project = _project;
				v.ChoiceVarId = (Guid)value;
				v.ChoiceChanged += delegate { Set(m, v.ChoiceVarId); };
				return v;
			}
			if (t == typeof(Color))
			{
				Button b = new Button();
				b.BackColor = (Color)value;
				b.Click += delegate
				{
					ColorDialog dialog = new ColorDialog();
					dialog.Color = b.BackColor;
					if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK) return;
					b.BackColor = dialog.Color;
					Set(m, dialog.Color);
				};
				return b;
			}
			return null;
		}

		private void Set(MemberInfo m, object value)
		{
			if (m is FieldInfo) ((FieldInfo)m).SetValue(_target, value);
			else ((PropertyInfo)m).SetValue(_target, value, null);
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}
}
