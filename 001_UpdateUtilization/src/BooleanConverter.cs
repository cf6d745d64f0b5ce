using System;
using System.Globalization;
using System.Windows.Data;

namespace UpdateUtilization
{
	/// <summary>
	/// Converts a bool to one of two values, and such a value back to a bool.
	/// </summary>
	public class BooleanConverter<T> : IValueConverter
	{
		private readonly T trueValue, falseValue;

		public BooleanConverter(T trueValue, T falseValue)
		{
			this.trueValue = trueValue;
			this.falseValue = falseValue;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is bool && (bool)value ? trueValue : falseValue;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Equals(value, trueValue);
		}
	}
}
