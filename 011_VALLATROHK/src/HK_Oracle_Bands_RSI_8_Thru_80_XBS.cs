/*
 * Builds a sell-side event series from ten RSIs of the closing price, with periods 8, 16 and so on
 * up to 80. Each RSI becomes a flag of 1 when at or above 50, the ten flags are summed and
 * multiplied by 10 into Total, and a three-bar moving average of Total gives TotalA. Only Event,
 * the bars where Total crosses below TotalA, is returned.
 */
using JalveVel.Edge.Scripting; // This line is needed for all formulas
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_8_Thru_80_XBS : FormulaBase {
        public HK_Oracle_Bands_RSI_8_Thru_80_XBS() {

        }

        public override FormulaPackage Run(IDataProvider DP) {

            // The provider is stored first, ahead of every read of CLOSE below.
            DataProvider = DP;

            FormulaData PlotRSI5 = RSI(CLOSE, 8); PlotRSI5.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 16); PlotRSI10.Name = "PlotRSI10";
            FormulaData PlotRSI15 = RSI(CLOSE, 24); PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 32); PlotRSI20.Name = "PlotRSI20";
            FormulaData PlotRSI25 = RSI(CLOSE, 40); PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 48); PlotRSI30.Name = "PlotRSI30";
            FormulaData PlotRSI35 = RSI(CLOSE, 56); PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 64); PlotRSI40.Name = "PlotRSI40";
            FormulaData PlotRSI45 = RSI(CLOSE, 72); PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 80); PlotRSI50.Name = "PlotRSI50";

            // Each flag is 1 or 0 per bar, so their sum counts how many RSIs are at or above 50.
            FormulaData a5 = (IF(PlotRSI5 >= 50, 1, 0)); a5.Name = "A5";
            FormulaData a10 = (IF(PlotRSI10 >= 50, 1, 0)); a10.Name = "A10";
            FormulaData a15 = (IF(PlotRSI15 >= 50, 1, 0)); a15.Name = "A15";
            FormulaData a20 = (IF(PlotRSI20 >= 50, 1, 0)); a20.Name = "A20";
            FormulaData a25 = (IF(PlotRSI25 >= 50, 1, 0)); a25.Name = "A25";
            FormulaData a30 = (IF(PlotRSI30 >= 50, 1, 0)); a30.Name = "A30";
            FormulaData a35 = (IF(PlotRSI35 >= 50, 1, 0)); a35.Name = "A35";
            FormulaData a40 = (IF(PlotRSI40 >= 50, 1, 0)); a40.Name = "A40";
            FormulaData a45 = (IF(PlotRSI45 >= 50, 1, 0)); a45.Name = "A45";
            FormulaData a50 = (IF(PlotRSI50 >= 50, 1, 0)); a50.Name = "A50";

            // Total is a multiple of 10, from 0 when no RSI is at or above 50 to 100 when all ten
            // are.
            FormulaData Total = (((a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10)); Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Totals of 80, 70 and 60 on the last three bars give a TotalA of 70, so a Total of 60
            // sits below its average.
            FormulaData TotalA = (MA(Total, 3));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // A drop in the count below its recent average marks an Event bar.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            FormulaData[] OUTS = new FormulaData[] {
                    Event
                };
            string reason = "";

            return new FormulaPackage(OUTS, reason);
        }

        public override string LongName {
            get { return "Event"; }
        }
        public override string Description {
            get { return ""; }
        }
    }
}
