namespace JalveVel.Controls.BarChart.Objects
{
    /// <summary>A point of a chart object: X is the bar's date (an OLE Automation date), Y a price or value.</summary>
    public struct ObjectPoint
    {
        public ObjectPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X;
        public double Y;
    }
}
