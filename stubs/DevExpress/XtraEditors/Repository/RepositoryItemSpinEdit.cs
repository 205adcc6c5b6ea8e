// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit, written from this project's callers.
using System;
using System.Globalization;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a numeric spin editor. MinValue equal to MaxValue means no limits.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private decimal increment = 1;
        private bool isFloatValue = true;

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public decimal Increment
        {
            get { return increment; }
            set { increment = value; OnPropertiesChanged(); }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnPropertiesChanged(); }
        }

        /// <summary>Number of decimals shown: from the mask ("d", "N00", "f6"), else from the increment.</summary>
        internal int DecimalPlaces
        {
            get
            {
                if (!isFloatValue)
                    return 0;
                string mask = Mask.EditMask ?? "";
                if (mask.Length > 0)
                {
                    char kind = char.ToLowerInvariant(mask[0]);
                    int digits;
                    if (kind == 'd')
                        return 0;
                    if ((kind == 'n' || kind == 'f') && mask.Length > 1 && int.TryParse(mask.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out digits))
                        return Math.Min(digits, 15);
                    if (kind == 'n' || kind == 'f')
                        return 2;
                }
                return Scale(increment);
            }
        }

        /// <summary>Whether values keep their own decimals: IsFloatValue without a mask.</summary>
        private bool KeepsDecimals
        {
            get { return isFloatValue && string.IsNullOrEmpty(Mask.EditMask); }
        }

        private static int Scale(decimal value)
        {
            return (decimal.GetBits(value)[3] >> 16) & 0xFF;
        }

        /// <summary>Number of decimals shown for a value: DecimalPlaces, or more when the value keeps its own decimals.</summary>
        internal int DecimalPlacesOf(decimal value)
        {
            return KeepsDecimals ? Math.Max(DecimalPlaces, Scale(value)) : DecimalPlaces;
        }

        /// <summary>A value kept within the limits (when there are limits) and rounded to the decimals unless it keeps its own.</summary>
        internal decimal Fit(decimal value)
        {
            if (maxValue != minValue)
                value = Math.Max(minValue, Math.Min(maxValue, value));
            return KeepsDecimals ? value : Math.Round(value, DecimalPlaces);
        }

        public override BaseEdit CreateEditor()
        {
            return Attach(new SpinEdit());
        }
    }
}
