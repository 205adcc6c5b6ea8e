using System;
using System.ComponentModel;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Property grid converter for the Prop_* objects of a component: the object is shown as one
	/// line with its type name and can be expanded into its members.
	/// </summary>
	public class ComponentMultiLineSelectConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null)
				return value.GetType().Name;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
