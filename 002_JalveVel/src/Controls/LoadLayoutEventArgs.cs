/*
 * Event data carrying the name and category of a layout to load.
 */
namespace JalveVel.Controls
{
    internal class LoadLayoutEventArgs : EventArgs
    {
        public string Name;
        public string Category;
    }
}
