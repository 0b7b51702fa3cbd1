/*
 * Computes an RSI of closing prices over the integer parameter N. It returns one Event series from
 * CROSS with 50 as the first argument and the RSI second, the reverse of the XA50 order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_XB50 : FormulaBase
    {
        public double N;

        public HK_Oracle_Bands_RSI_XB50()
            : base()
        {
            // N is registered as an integer parameter with the values 3, 3 and 100, and Run uses
            // the field as the RSI period.
            this.AddParam("N", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            var PlotRSI = RSI(CLOSE, N); PlotRSI.Name = "PlotRSI";
            var Event = CROSS(50.0, PlotRSI); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
