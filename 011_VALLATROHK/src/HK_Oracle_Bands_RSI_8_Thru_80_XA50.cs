using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Screens the close-price RSI at ten lookbacks, 8 to 80 bars in steps of 8, and emits an event
    /// on the bar where the combined score crosses above 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_8_Thru_80_XA50 : FormulaBase {
        public HK_Oracle_Bands_RSI_8_Thru_80_XA50() {

        }

        /// <summary>
        /// DataProvider has to be assigned before RSI or CLOSE are read, since those series come
        /// from the provider passed in here.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {

            DataProvider = DP;

            // Variable suffixes 5 to 50 are labels only; the actual lookback is eight times the
            // series number, so PlotRSI5 is an 8-bar RSI and PlotRSI50 an 80-bar RSI.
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

            // An RSI of exactly 50 counts as a vote of 1, so a flat reading adds to the score
            // rather than taking from it.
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

            // The sum of ten 0/1 votes runs from 0 to 10, and multiplying by 10 gives 0 to 100 in
            // steps of 10; for example, seven readings at or above 50 give 70.
            FormulaData Total = (((a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10)); Total.Name = "Total"; // Add the RSI byte’s number 0 - 10, multiply by 10
            Total.SetAttrs("Width2,ColorBlack");// Set the Attributes of the Indicator - Width of line && Color of line

            // Three-bar average of the score, e.g. 40, 50, 70 average to about 53.3; this formula
            // computes it but never returns it.
            FormulaData TotalA = (MA(Total, 3));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Since the score moves in steps of 10, the cross shows on the first bar whose score
            // is above 50, i.e. 60 or more, after a bar at 50 or below.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
            Event.SetAttrs("ColorGreen");// Set the Attributes of the Indicator - Color of line

            // Only Event is returned, so Total and TotalA are computed and styled here but never
            // plotted.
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
