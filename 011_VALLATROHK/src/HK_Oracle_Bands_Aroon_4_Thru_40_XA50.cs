/*
 * Computes a ten-period Aroon score and signals when it crosses above the fixed level 50. The
 * periods run from 4 to 40 in steps of 4. Each period gives a 0/1 flag, and the flags are summed
 * and scaled into a Total from 0 to 100. Only the crossing series goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    #region Premium Content Script : HK_Oracle_Bands_Aroon_4_Thru_40_XA50
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Aroon_4_Thru_40_XA50 : FormulaBase
    {
        #region Constructor
        public HK_Oracle_Bands_Aroon_4_Thru_40_XA50()
        {
        }
        #endregion
        #region Methods
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, because the FML, IF and crossing calls below run on this object.
            DataProvider = DP;
            // The names run from A5 to A50 although the periods here are 4 to 40. Each flag is 1
            // when Aroon Up minus Aroon Down is zero or more, so equal readings count as bullish.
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

            // Total is 50 when exactly five of the ten periods are bullish (5 × 10). Six bullish
            // periods give 60, which is above the level.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs(@"Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");

            // The level is a constant series, so whether this fires depends only on how Total
            // moves around 50.
            FormulaData Event = CROSSABOVE(Total, (FormulaData)50);
            Event.Name = "Event";
            Event.SetAttrs(@"ColorGreen");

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
