/*
 * Lets a property grid show an int property as text taken from the component class's static
 * _TextTable string array, pick it from a drop-down, and store the int index. GetTable finds the
 * table by reflection on every call. Each override falls back to the Int32Converter behaviour when
 * there is no table or the value does not match an entry.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Property grid converter for an int that indexes the component's text table (the static
	/// string[] field _TextTable of the component class): the text is shown and chosen from a
	/// list, the index is stored.
	/// </summary>
	public class ComponentStringTableConverter : Int32Converter
	{
		/// <summary>
		/// Returns null when there is no instance, when its class has no static field named
		/// _TextTable, or when that field is not a string[]; callers treat null as no table.
		/// </summary>
		private static string[] GetTable(ITypeDescriptorContext context)
		{
			if (context == null || context.Instance == null)
				return null;
			FieldInfo fi = context.Instance.GetType().GetField("_TextTable", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			if (fi == null)
				return null;
			return fi.GetValue(null) as string[];
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return GetTable(context) != null;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] table = GetTable(context);
			ArrayList values = new ArrayList();
			if (table != null)
			{
				// The standard values are the indexes, not the strings, and ConvertTo turns each
				// index into its text for display; a table of three strings gives 0, 1 and 2.
				for (int i = 0; i < table.Length; i++)
					values.Add(i);
			}
			return new StandardValuesCollection(values);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			string[] table = GetTable(context);
			if (destinationType == typeof(string) && table != null && value is int && (int)value >= 0 && (int)value < table.Length)
				return table[(int)value];
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string[] table = GetTable(context);
			if (value is string && table != null)
			{
				// IndexOf returns the first exact match, so with duplicate texts the lower index
				// is stored. A string that matches no entry goes to Int32Converter and is parsed
				// as a number.
				int index = Array.IndexOf(table, (string)value);
				if (index >= 0)
					return index;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
