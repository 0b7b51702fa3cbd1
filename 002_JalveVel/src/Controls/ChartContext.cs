using SpreadsheetGear;
using JalveVel.Edge;
using JalveVel.Controls.BarChart;
using JalveVel.Edge.TechnicalAnalysis;

namespace JalveVel.Controls
{
    //Any UI which generates charts will need a context
    internal class ChartContext
    {
        /// <summary>
        /// Setting the workbook only swaps the reference; the previous workbook is not disposed
        /// here.
        /// </summary>
        private IWorkbook workbook;

        public IWorkbook Workbook
        {
            get { return workbook; }
            set { workbook = value; }
        }
        public ChartContext()
        {

        }
    }
}
