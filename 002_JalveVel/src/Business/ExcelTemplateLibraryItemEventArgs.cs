using System;

namespace JalveVel.Business
{
    /// <summary>
    /// Carries the template library item an event refers to.
    /// </summary>
    public class ExcelTemplateLibraryItemEventArgs : EventArgs
    {
        public ExcelTemplateLibraryItem LibraryItem { get; set; }
    }
}
