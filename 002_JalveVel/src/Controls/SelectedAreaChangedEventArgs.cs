/*
 * Carries the FormulaArea that became selected; whoever raises the event sets it.
 */
using System;
using JalveVel.Controls.BarChart;

namespace JalveVel.Controls
{
    public class SelectedAreaChangedEventArgs : EventArgs
    {
        public FormulaArea NewArea { get; set; }
    }
}
