// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItem, written from this project's callers.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings and events of an editor. An editor owns one; a grid column or bar item holds one
    /// and makes editors from it with CreateEditor, which then share its settings and events.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject appearanceFocused = new AppearanceObject();
        private bool autoHeight = true;
        private bool readOnly;
        private BorderStyles borderStyle;
        private int initCount;

        public RepositoryItem()
        {
            appearance.Changed += delegate { OnPropertiesChanged(); };
        }

        public string Name { get; set; }

        /// <summary>Whether the editor sizes its height to the font; held only.</summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        /// <summary>Appearance while disabled; held only.</summary>
        public AppearanceObject AppearanceDisabled
        {
            get { return appearanceDisabled; }
        }

        /// <summary>Appearance while focused; held only.</summary>
        public AppearanceObject AppearanceFocused
        {
            get { return appearanceFocused; }
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event EventHandler Leave;

        public event CancelEventHandler Validating;

        /// <summary>Raised when a setting that editors show changes.</summary>
        internal event EventHandler PropertiesChanged;

        protected internal void OnPropertiesChanged()
        {
            if (initCount == 0 && PropertiesChanged != null)
                PropertiesChanged(this, EventArgs.Empty);
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                OnPropertiesChanged();
        }

        /// <summary>A new editor of this kind that uses this item's settings and events.</summary>
        public virtual BaseEdit CreateEditor()
        {
            return Attach(new TextEdit());
        }

        protected BaseEdit Attach(BaseEdit editor)
        {
            editor.AttachProperties(this);
            return editor;
        }

        /// <summary>Text an editor of this kind shows for a value.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return editValue == null || editValue is DBNull ? "" : editValue.ToString();
        }

        internal void RaiseEditValueChanged(object sender, EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(sender, e);
        }

        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (EditValueChanging != null)
                EditValueChanging(sender, e);
        }

        internal void RaiseLeave(object sender, EventArgs e)
        {
            if (Leave != null)
                Leave(sender, e);
        }

        internal void RaiseValidating(object sender, CancelEventArgs e)
        {
            if (Validating != null)
                Validating(sender, e);
        }
    }
}
