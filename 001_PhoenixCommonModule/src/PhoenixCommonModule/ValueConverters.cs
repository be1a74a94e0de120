/*
 * Supplies two WPF binding converters: one inverts a boolean in both directions, and the other
 * halves a number toward the target and doubles it on the way back. Both throw ArgumentException
 * for types they do not handle.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace PhoenixCommonModule
{
    public class NotBooleanValueConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a bool source bound to a bool target is inverted; any other pairing throws.
            if (value is bool && targetType.Equals(typeof(bool)))
                return !(bool)value;
            throw new ArgumentException("Unsupported conversion");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && targetType.Equals(typeof(bool)))
                return !(bool)value;
            throw new ArgumentException("Unsupported conversion");
        }
        #endregion
    }

    public class HalfConverter : IValueConverter
    {
 
		#region IValueConverter Members
 
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Forward halves and back doubles; both factors are exact in float, so no rounding
			// error is added before the target cast.
			return Convert(value, targetType, 0.5f);
		}
 
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return Convert(value, targetType, 2.0f);
		}
 
        /// <summary>
        /// Widens any built-in numeric source to double, multiplies by the factor and casts to the
        /// target type, where integral targets truncate toward zero. So int 7 converts to 3, and 3
        /// converts back to 6, which means odd integers do not round-trip.
        /// </summary>
        private static object Convert(object value, System.Type targetType, float param)
        {
            double dvalue;
			if (value is sbyte)
				dvalue = ((sbyte)value) * param;
			else if (value is byte)
				dvalue = ((byte)value) * param;
			else if (value is short)
				dvalue = ((short)value) * param;
			else if (value is ushort)
				dvalue = ((ushort)value) * param;
			else if (value is int)
				dvalue = ((double)(int)value) * param;
			else if (value is uint)
				dvalue = ((double)(uint)value) * param;
			else if (value is long)
				dvalue = ((double)(long)value) * param;
			else if (value is ulong)
				dvalue = ((double)(ulong)value) * param;
			else if (value is float)
				dvalue = ((double)(float)value) * param;
			else if (value is double)
				dvalue = ((double)value) * param;
			else if (value is decimal)
				dvalue = ((double)((decimal)value)) * param;
			else
				throw new System.ArgumentException("Unsupported source type", "value");
 
			// The target type must match exactly, so a nullable numeric target matches none of
			// these checks.
			if (targetType.Equals(typeof(sbyte)))
				return (sbyte)dvalue;
			else if (targetType.Equals(typeof(byte)))
				return (byte)dvalue;
			else if (targetType.Equals(typeof(short)))
				return (short)dvalue;
			else if (targetType.Equals(typeof(ushort)))
				return (ushort)dvalue;
			else if (targetType.Equals(typeof(int)))
				return (int)dvalue;
			else if (targetType.Equals(typeof(uint)))
				return (uint)dvalue;
			else if (targetType.Equals(typeof(long)))
				return (long)dvalue;
			else if (targetType.Equals(typeof(ulong)))
				return (ulong)dvalue;
			else if (targetType.Equals(typeof(float)))
				return (float)dvalue;
			else if (targetType.Equals(typeof(double)))
				return (double)dvalue;
			else if (targetType.Equals(typeof(decimal)))
				return (decimal)dvalue;
			// Reached for any target type not listed above, including nullable types.
			throw new System.ArgumentException("Unsupported target type", "targetType");
        }
        #endregion
    }

}
