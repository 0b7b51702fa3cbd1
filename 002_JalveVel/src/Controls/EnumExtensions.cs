/*
 * An extension block lets callers write Enum.Parse<T>(text, ignoreCase) as if Enum declared it.
 */
namespace JalveVel.Controls
{
    /// <summary>Enum.Parse&lt;T&gt;(string, bool), which .NET Framework 4.8 lacks.</summary>
    internal static class EnumExtensions
    {
        extension(Enum)
        {
            public static T Parse<T>(string value, bool ignoreCase) where T : struct
            {
                // A T that is not an enum type fails inside Enum.Parse.
                return (T)Enum.Parse(typeof(T), value, ignoreCase);
            }
        }
    }
}
