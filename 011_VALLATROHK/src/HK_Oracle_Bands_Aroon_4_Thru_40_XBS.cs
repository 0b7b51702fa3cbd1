/*
 * Computes the same ten-period Aroon score (periods 4 to 40 in steps of 4) and flags bars where it
 * turns down through its 3-bar moving average. The 0/1 flags are summed and scaled into Total, and
 * MA smooths Total into TotalA. The two series are then compared, and only the crossing series is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    #region Premium Content Script : HK_Oracle_Bands_Aroon_4_Thru_40_XBS
    /// <summary>
    /// Bearish counterpart of the LANDANIX formula: it fires when Total crosses below its own 3-bar
    /// average.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Aroon_4_Thru_40_XBS : FormulaBase
    {
        #region Constructor
        public HK_Oracle_Bands_Aroon_4_Thru_40_XBS()
        {
        }
        #endregion
        #region Methods
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because every formula call below runs on this
            // object.
            DataProvider = DP;
            // A flag is 1 when Aroon Up minus Aroon Down is zero or more. A tie therefore counts
            // the same as Up leading.
            FormulaData A5 = IF((FML("Aroon(4)[UP]")) - (FML("Aroon(4)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";

            FormulaData A10 = IF((FML("Aroon(8)[UP]")) - (FML("Aroon(8)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";

            FormulaData A15 = IF((FML("Aroon(12)[UP]")) - (FML("Aroon(12)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";

            FormulaData A20 = IF((FML("Aroon(16)[UP]")) - (FML("Aroon(16)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";

            FormulaData A25 = IF((FML("Aroon(20)[UP]")) - (FML("Aroon(20)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";

            FormulaData A30 = IF((FML("Aroon(24)[UP]")) - (FML("Aroon(24)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";

            FormulaData A35 = IF((FML("Aroon(28)[UP]")) - (FML("Aroon(28)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";

            FormulaData A40 = IF((FML("Aroon(32)[UP]")) - (FML("Aroon(32)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";

            FormulaData A45 = IF((FML("Aroon(36)[UP]")) - (FML("Aroon(36)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";

            FormulaData A50 = IF((FML("Aroon(40)[UP]")) - (FML("Aroon(40)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";

            // Multiplying by 10 scales the count of bullish periods onto 0–100. For example, eight
            // bullish periods give 80.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs(@"Width2,ColorBlack");

            // A period of 3 makes TotalA lag Total by a few bars. For example, with a simple
            // average, totals of 70, 60 and 50 average to 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");

            // The compared line is TotalA here, so the smoothed series feeds the signal directly,
            // unlike the fixed-level variants.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs(@"ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        #endregion

        /// <summary>
        /// Matches the Name of the only series in the package.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
    #endregion
}
