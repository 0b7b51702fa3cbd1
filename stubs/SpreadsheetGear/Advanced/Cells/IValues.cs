// Stand-in for SpreadsheetGear.Advanced.Cells (IValues, IValue, ValueType): fast cell-by-cell reads and writes of a worksheet.
namespace SpreadsheetGear.Advanced.Cells
{
    public enum ValueType { Empty, Number, Text, Logical, Error }

    /// <summary>Bulk access to a worksheet's cell values by zero-based row and column.</summary>
    public interface IValues
    {
        IValue this[int row, int column] { get; }
        void SetNumber(int row, int column, double number);
        void SetText(int row, int column, string text);
        void Clear(int row, int column);
        bool IsValidNumber(double number);
    }

    /// <summary>A snapshot of one cell's value; null from IValues for an empty cell.</summary>
    public interface IValue
    {
        ValueType Type { get; }
        double Number { get; }
        string Text { get; }
        bool Logical { get; }
    }
}
