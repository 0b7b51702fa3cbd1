// Stand-in for the SpreadsheetGear.Windows.Forms event types raised by WorkbookView.
using System.ComponentModel;

namespace SpreadsheetGear.Windows.Forms
{
    /// <summary>
    /// Kind of a shape action. A click of a button gives Click (the other click names are the same
    /// value); a change of a scroll bar gives Scroll (ScrollChanged and ShapeAction are the same
    /// value).
    /// </summary>
    public enum ShapeActionType
    {
        Click,
        LeftClick = Click,
        ControlClick = Click,
        MouseClick = Click,
        Scroll,
        ScrollChanged = Scroll,
        ShapeAction = Scroll
    }

    public class ShapeActionEventArgs : System.EventArgs
    {
        public ShapeActionEventArgs(Shapes.IShape shape, ShapeActionType shapeActionType, object control)
        {
            Shape = shape;
            ShapeActionType = shapeActionType;
            Control = control;
        }

        public Shapes.IShape Shape { get; }
        public ShapeActionType ShapeActionType { get; }
        /// <summary>The Windows Forms control standing for the shape (a Button, or a VScrollBar/HScrollBar).</summary>
        public object Control { get; }
    }

    public delegate void ShapeActionEventHandler(object sender, ShapeActionEventArgs e);

    public class RangeSelectionChangedEventArgs : System.EventArgs
    {
        public RangeSelectionChangedEventArgs(IRange rangeSelection) { RangeSelection = rangeSelection; }
        public IRange RangeSelection { get; }
    }

    public delegate void RangeSelectionChangedEventHandler(object sender, RangeSelectionChangedEventArgs e);

    public class RangeChangedEventArgs : System.EventArgs
    {
        public RangeChangedEventArgs(IRange range) { Range = range; }
        public IRange Range { get; }
    }

    public delegate void RangeChangedEventHandler(object sender, RangeChangedEventArgs e);

    public class CellBeginEditEventArgs : CancelEventArgs
    {
    }

    public delegate void CellBeginEditEventHandler(object sender, CellBeginEditEventArgs e);

    public class ShapeSelectionChangedEventArgs : System.EventArgs
    {
    }

    public delegate void ShapeSelectionChangedEventHandler(object sender, ShapeSelectionChangedEventArgs e);

    public class ShapeSelectionChangingEventArgs : CancelEventArgs
    {
    }

    public delegate void ShapeSelectionChangingEventHandler(object sender, ShapeSelectionChangingEventArgs e);

    public class ActiveTabChangedEventArgs : System.EventArgs
    {
    }

    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);
}
