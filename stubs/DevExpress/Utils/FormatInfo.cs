// Stand-in for DevExpress (DevExpress.Utils): plain Windows Forms in place of the vendor library.

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }

        /// <summary>The value as text in <see cref="FormatString"/> (a .NET format or a composite "{0:...}" pattern).</summary>
        public string Format(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            if (string.IsNullOrEmpty(FormatString))
                return Convert.ToString(value);
            try
            {
                if (FormatString.Contains("{0"))
                    return string.Format(FormatString, value);
                return value is IFormattable f ? f.ToString(FormatString, null) : Convert.ToString(value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value);
            }
        }
    }

}
