// Stand-in for the SpreadsheetGear.Shapes interfaces and enums: shapes, form controls, fills and lines.
using System.Collections.Generic;

namespace SpreadsheetGear.Shapes
{
    public enum FormControlType { Button, PushButton = Button, ScrollBar, CheckBox, Label }

    public enum FillType { Solid, Gradient, Patterned, Picture, Background, Mixed }

    public enum LineDashStyle { Solid, Dash, DashDot, DashDotDot, LongDash, LongDashDot, RoundDot, SquareDot, SystemDash, SystemDot, SystemDashDot }

    public interface IShapes : IEnumerable<IShape>
    {
        int Count { get; }
        IShape this[int index] { get; }
        IShape this[string name] { get; }
        IShape AddChart(double left, double top, double width, double height);
        IShape AddFormControl(FormControlType type, double left, double top, double width, double height);
    }

    public interface IShape
    {
        string Name { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        bool HasChart { get; }
        Charts.IChart Chart { get; }
        IControlFormat ControlFormat { get; }
        ITextFrame TextFrame { get; }
        IRange TopLeftCell { get; }
        void Delete();
    }

    public interface ITextFrame
    {
        ICharacters Characters { get; }
    }

    public interface ICharacters
    {
        string Text { get; set; }
    }

    public interface IControlFormat
    {
        int Min { get; set; }
        int Max { get; set; }
        int Value { get; set; }
        int SmallChange { get; set; }
        int LargeChange { get; set; }
    }

    public interface IColorFormat
    {
        Color RGB { get; set; }
        bool RGBDefined { get; }
        int ThemeColor { get; set; }
    }

    public interface IFillFormat
    {
        IColorFormat ForeColor { get; }
        IColorFormat BackColor { get; }
        FillType Type { get; }
        bool TypeDefined { get; }
        bool Visible { get; set; }
        void Solid();
    }

    public interface ILineFormat
    {
        IColorFormat ForeColor { get; }
        IColorFormat BackColor { get; }
        LineDashStyle DashStyle { get; set; }
        double Transparency { get; set; }
        bool Visible { get; set; }
        double Weight { get; set; }
    }
}
