// Stand-in for DevExpress (DevExpress.Data): plain Windows Forms in place of the vendor library.

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum SummaryItemType
    {
        None,
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom
    }

    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }

}
