// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit, written from this project's callers.
using System;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a check editor.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";
        private CheckStyles checkStyle;
        private int radioGroupIndex = -1;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; OnPropertiesChanged(); }
        }

        public CheckStyles CheckStyle
        {
            get { return checkStyle; }
            set { checkStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>Check editors of one parent with the same index (not -1) act as radio buttons.</summary>
        public int RadioGroupIndex
        {
            get { return radioGroupIndex; }
            set { radioGroupIndex = value; }
        }

        /// <summary>Picture of the checked state for the UserDefined style.</summary>
        public Image PictureChecked { get; set; }

        /// <summary>Picture of the unchecked state for the UserDefined style.</summary>
        public Image PictureUnchecked { get; set; }

        public override BaseEdit CreateEditor()
        {
            return Attach(new CheckEdit());
        }

        public override string GetDisplayText(object editValue)
        {
            return IsChecked(editValue) ? "True" : "False";
        }

        internal static bool IsChecked(object value)
        {
            if (value == null || value is DBNull)
                return false;
            if (value is bool)
                return (bool)value;
            try
            {
                return Convert.ToBoolean(value);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
    }
}
