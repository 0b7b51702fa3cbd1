/*
 * Computes a ten-period Aroon score from periods 5 to 50 in steps of 5 and signals when it crosses
 * above the fixed level 50. Each period gives a 0/1 flag, and the flags are summed and scaled into
 * a Total from 0 to 100. Only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    #region Premium Content Script : HK_Oracle_Bands_Aroon_5_Thru_50_XA50
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Aroon_5_Thru_50_XA50 : FormulaBase
    {
        #region Constructor
        public HK_Oracle_Bands_Aroon_5_Thru_50_XA50()
        {
        }
        #endregion
        #region Methods
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, because the formula calls below run on this object.
            DataProvider = DP;
            // Here each name matches its period, from A5 for Aroon(5) to A50 for Aroon(50). A flag
            // is 1 when Up minus Down is zero or more, so ties count as bullish.
            FormulaData A5 = IF((FML("Aroon(5)[UP]")) - (FML("Aroon(5)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";

            FormulaData A10 = IF((FML("Aroon(10)[UP]")) - (FML("Aroon(10)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";

            FormulaData A15 = IF((FML("Aroon(15)[UP]")) - (FML("Aroon(15)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";

            FormulaData A20 = IF((FML("Aroon(20)[UP]")) - (FML("Aroon(20)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";

            FormulaData A25 = IF((FML("Aroon(25)[UP]")) - (FML("Aroon(25)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";

            FormulaData A30 = IF((FML("Aroon(30)[UP]")) - (FML("Aroon(30)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";

            FormulaData A35 = IF((FML("Aroon(35)[UP]")) - (FML("Aroon(35)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";

            FormulaData A40 = IF((FML("Aroon(40)[UP]")) - (FML("Aroon(40)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";

            FormulaData A45 = IF((FML("Aroon(45)[UP]")) - (FML("Aroon(45)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";

            FormulaData A50 = IF((FML("Aroon(50)[UP]")) - (FML("Aroon(50)[DOWN]")) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";

            // Each bullish period adds 10, so Total lies between 0 and 100. For example, Up
            // leading or tying on three periods gives 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs(@"Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");

            // The constant 50 marks the point where five of the ten periods are bullish. The
            // crossing is measured against that fixed level.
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
