namespace JalveVel
{
    /// <summary>
    /// What a selector designer holds: the series selector (a chart script), the event selector,
    /// or a rank selector.
    /// </summary>
    public enum DesignerPurpose
    {
        SeriesSelectorDesigner,
        EventSelectorDesigner,
        RankSelectorDesigner
    }
}
