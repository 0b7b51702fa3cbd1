using JalveVel.Edge.Scripting; // This line is needed for all formulas
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Mirror of the cross-above-50 formula: the same ten-lookback RSI vote, with the event fired
    /// when the score drops below 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_8_Thru_80_XB50 : FormulaBase {
        public HK_Oracle_Bands_RSI_8_Thru_80_XB50() {

        }

        /// <summary>
        /// DataProvider must be set before RSI or CLOSE are used, since those series are drawn from
        /// it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {

            DataProvider = DP;

            // Lookbacks are 8, 16 and so on up to 80 bars, eight times each suffix; the suffixes
            // are labels, not periods.
            FormulaData PlotRSI5 = RSI(CLOSE, 8); PlotRSI5.Name = "PlotRSI5"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI5
            FormulaData PlotRSI10 = RSI(CLOSE, 16); PlotRSI10.Name = "PlotRSI10"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI10
            FormulaData PlotRSI15 = RSI(CLOSE, 24); PlotRSI15.Name = "PlotRSI15"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI15
            FormulaData PlotRSI20 = RSI(CLOSE, 32); PlotRSI20.Name = "PlotRSI20"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI20
            FormulaData PlotRSI25 = RSI(CLOSE, 40); PlotRSI25.Name = "PlotRSI25"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI25
            FormulaData PlotRSI30 = RSI(CLOSE, 48); PlotRSI30.Name = "PlotRSI30"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI30
            FormulaData PlotRSI35 = RSI(CLOSE, 56); PlotRSI35.Name = "PlotRSI35"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI35
            FormulaData PlotRSI40 = RSI(CLOSE, 64); PlotRSI40.Name = "PlotRSI40"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI40
            FormulaData PlotRSI45 = RSI(CLOSE, 72); PlotRSI45.Name = "PlotRSI45"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI45
            FormulaData PlotRSI50 = RSI(CLOSE, 80); PlotRSI50.Name = "PlotRSI50"; // Get the RSI Indicator by Bar Period, don’t plot yet, put value in variable PlotRSI50

            // Because the test is at or above 50, an RSI sitting on exactly 50 keeps its vote at 1
            // and so does not push the score down.
            FormulaData a5 = (IF(PlotRSI5 >= 50, 1, 0)); a5.Name = "A5";// Determine if PlotRSI5 is at or above 50 for Bar Period A5's RSI ID
            FormulaData a10 = (IF(PlotRSI10 >= 50, 1, 0)); a10.Name = "A10";// Determine if PlotRSI10 is at or above 50 for Bar Period A10's RSI ID
            FormulaData a15 = (IF(PlotRSI15 >= 50, 1, 0)); a15.Name = "A15";// Determine if PlotRSI15 is at or above 50 for Bar Period A15's RSI ID
            FormulaData a20 = (IF(PlotRSI20 >= 50, 1, 0)); a20.Name = "A20";// Determine if PlotRSI20 is at or above 50 for Bar Period A20's RSI ID
            FormulaData a25 = (IF(PlotRSI25 >= 50, 1, 0)); a25.Name = "A25";// Determine if PlotRSI25 is at or above 50 for Bar Period A25's RSI ID
            FormulaData a30 = (IF(PlotRSI30 >= 50, 1, 0)); a30.Name = "A30";// Determine if PlotRSI30 is at or above 50 for Bar Period A30's RSI ID
            FormulaData a35 = (IF(PlotRSI35 >= 50, 1, 0)); a35.Name = "A35";// Determine if PlotRSI35 is at or above 50 for Bar Period A35's RSI ID
            FormulaData a40 = (IF(PlotRSI40 >= 50, 1, 0)); a40.Name = "A40";// Determine if PlotRSI40 is at or above 50 for Bar Period A40's RSI ID
            FormulaData a45 = (IF(PlotRSI45 >= 50, 1, 0)); a45.Name = "A45";// Determine if PlotRSI45 is at or above 50 for Bar Period A45's RSI ID
            FormulaData a50 = (IF(PlotRSI50 >= 50, 1, 0)); a50.Name = "A50";// Determine if PlotRSI50 is at or above 50 for Bar Period A50's RSI ID

            // The ten votes sum to 0 to 10 and are scaled to 0 to 100 in steps of 10; three votes
            // at or above 50 give 30.
            FormulaData Total = (((a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10)); Total.Name = "Total"; // Add the RSI byte’s number 0 - 10, multiply by 10
            Total.SetAttrs("Width2,ColorBlack");// Set the Attributes of the Indicator - Width of line && Color of line

            // This three-bar average is built but not used by this formula's output.
            FormulaData TotalA = (MA(Total, 3));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // With 10-point steps, the event fires on the first bar at 40 or lower after a bar at
            // 50 or above.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
            Event.SetAttrs("ColorRed");// Set the Attributes of the Indicator - Color of line

            // Only Event is returned, so the styling on Total and TotalA has no effect on the
            // output.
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
