using System.ComponentModel;
using System.Globalization;

namespace JalveVel.Utils
{
    /// <summary>
    /// Checks a value typed for a parameter of a selector or series function before it is set:
    /// it has to convert to the type of the object's property of that name.
    /// </summary>
    public static class ParameterValidator
    {
        /// <summary>True when the value suits the parameter; otherwise false with the message to show.</summary>
        public static bool ValidateParam(object target, string paramName, object value, out string errorMessage)
        {
            errorMessage = null;
            if (target == null || string.IsNullOrEmpty(paramName))
                return true;
            PropertyDescriptor property = TypeDescriptor.GetProperties(target).Find(paramName, true);
            if (property == null || value == null || property.PropertyType.IsInstanceOfType(value))
                return true;
            try
            {
                TypeConverter converter = property.Converter;
                if (converter != null && converter.CanConvertFrom(value.GetType()))
                    converter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
                else
                    Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                errorMessage = $"'{value}' is not a valid value for {property.DisplayName}.";
                return false;
            }
        }
    }
}
