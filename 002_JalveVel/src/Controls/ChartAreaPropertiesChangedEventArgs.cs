/*
 * Carries a chart formula area together with the serialized formula string built from its editors
 * to PropertiesChanged handlers.
 */
using System;

namespace JalveVel.Controls
{
    internal sealed class ChartAreaPropertiesChangedEventArgs : EventArgs
    {
        public JalveVel.Controls.BarChart.FormulaArea ChartArea;
        public string SerializedFormulas;

        public ChartAreaPropertiesChangedEventArgs(JalveVel.Controls.BarChart.FormulaArea chartArea, string serializedFormulas)
        {
            this.ChartArea = chartArea;
            this.SerializedFormulas = serializedFormulas;
        }
    }
}
