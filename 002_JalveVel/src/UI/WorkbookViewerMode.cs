namespace JalveVel.UI
{
    /// <summary>
    /// What a workbook viewer shows: a general workbook, a report, a settings workbook or a trade
    /// list.
    /// </summary>
    public enum WorkbookViewerMode
    {
        General,
        Report,
        Settings,
        TradeList
    }
}
