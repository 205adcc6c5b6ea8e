// Stand-in for DevExpress DevExpress.XtraEditors.BaseEdit, written from this project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Base of the editors: a control around one Windows Forms editor (the inner control) that
    /// holds an EditValue and takes its settings and events from a repository item (Properties).
    /// </summary>
    public class BaseEdit : Control
    {
        private RepositoryItem properties;
        private object editValue;
        private Control inner;
        private bool fromInner;

        /// <summary>Set while the editor itself writes to the inner control.</summary>
        protected bool updating;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.PropertiesChanged += OnPropertiesChanged;
            SetStyle(ControlStyles.Selectable, true);
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        public RepositoryItem Properties
        {
            get { return properties; }
        }

        /// <summary>Makes the editor use a repository item held elsewhere (a grid column's, a bar item's).</summary>
        internal void AttachProperties(RepositoryItem item)
        {
            properties.PropertiesChanged -= OnPropertiesChanged;
            properties = item;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged();
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            OnPropertiesChanged();
        }

        /// <summary>Shows the settings of Properties on the inner control.</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (inner != null)
                properties.Appearance.ApplyTo(inner);
        }

        /// <summary>The Windows Forms editor inside.</summary>
        protected internal Control Inner
        {
            get { return inner; }
        }

        /// <summary>Puts a Windows Forms editor inside, filling the control, and passes its input events on.</summary>
        protected void SetInner(Control control)
        {
            if (inner != null)
            {
                Controls.Remove(inner);
                inner.Dispose();
            }
            inner = control;
            inner.Dock = DockStyle.Fill;
            inner.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            inner.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
            inner.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
            inner.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
            inner.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
            inner.MouseLeave += delegate(object s, EventArgs e) { OnMouseLeave(e); };
            inner.Click += delegate(object s, EventArgs e) { OnClick(e); };
            inner.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            Controls.Add(inner);
            inner.BringToFront();
            OnPropertiesChanged();
        }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value); }
        }

        /// <summary>Changes the edit value (raising EditValueChanging, which may cancel, and EditValueChanged).</summary>
        protected bool SetEditValue(object value)
        {
            if (Equals(editValue, value))
            {
                if (!fromInner)
                    UpdateDisplay();
                return true;
            }
            ChangingEventArgs args = new ChangingEventArgs(value);
            properties.RaiseEditValueChanging(this, args);
            if (args.Cancel)
            {
                UpdateDisplay();
                return false;
            }
            editValue = args.NewValue;
            if (!fromInner || !Equals(args.NewValue, value))
                UpdateDisplay();
            OnEditValueChanged();
            return true;
        }

        /// <summary>Changes the edit value to what the user entered in the inner control.</summary>
        protected bool SetEditValueFromInner(object value)
        {
            fromInner = true;
            try
            {
                return SetEditValue(value);
            }
            finally
            {
                fromInner = false;
            }
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        protected virtual void UpdateDisplay()
        {
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        /// <summary>Whether the user is editing in this editor (it has the focus).</summary>
        public bool IsEditorActive
        {
            get { return ContainsFocus; }
        }

        /// <summary>Takes over what the user typed as the edit value; false if it was refused.</summary>
        public virtual bool DoValidate()
        {
            CancelEventArgs e = new CancelEventArgs();
            properties.RaiseValidating(this, e);
            return !e.Cancel;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (inner != null && inner.CanFocus)
                inner.Focus();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            properties.RaiseLeave(this, e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            properties.RaiseValidating(this, e);
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 20); }
        }
    }
}
