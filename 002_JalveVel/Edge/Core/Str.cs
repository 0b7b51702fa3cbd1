using System.Net;

namespace Core
{
    /// <summary>
    /// String helpers the scripts call (the HK scripts' descriptions).
    /// </summary>
    public static class Str
    {
        /// <summary>Decodes HTML character references, such as "&amp;#160;" (a no-break space).</summary>
        public static string Decode(string text)
        {
            return WebUtility.HtmlDecode(text);
        }
    }
}
