/*
 * Holds two public string fields: a link and a symbol.
 */
namespace JalveVel.Reports
{
    public class LinkedDocumentInfo
    {
        public string Link;

        public string Symbol;
    }
}
