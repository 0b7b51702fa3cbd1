// Stand-in for SpreadsheetGear.Data.SetDataFlags: options of IRange.CopyFromDataTable.
namespace SpreadsheetGear.Data
{
    [System.Flags]
    public enum SetDataFlags
    {
        None = 0,
        NoColumnHeaders = 1
    }
}
