using System;

namespace JalveVel.Core
{
    /// <summary>
    /// Which kinds of new data the data server has that this computer has not downloaded yet.
    /// </summary>
    public class DataUpdateStatusEventArgs : EventArgs
    {
        public bool IsNewEodDataAvailable { get; set; }
        public bool IsNewTemplateDataAvailable { get; set; }
        public bool IsNewPkgADataAvailable { get; set; }
    }
}
