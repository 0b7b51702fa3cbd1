/*
 * Takes the four-price average of each bar and smooths it with four exponential averages of
 * lengths P1 to P4. It adds their successive differences into one spread line and builds a band
 * from the spread's 30-bar mean plus and minus 1.3185 standard deviations. Only a marker series
 * for bars where the spread crosses below zero is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_4_EMA_Spread_XB0 : FormulaBase
    {
        public double P1, P2, P3, P4;

        public HK_4_EMA_Spread_XB0()
        {
            AddParam("P1", "5", "0", "300");
            AddParam("P2", "10", "0", "300");
            AddParam("P3", "20", "0", "300");
            AddParam("P4", "30", "0", "300");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            #region ==============[   OUTPUT VARIABLES   ]==============
            FormulaData Price = (O + H + L + C)/4; Price.Name = "Price";
            FormulaData SMA1 = EMA(Price, P1); SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, P2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, P3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, P4); SMA4.Name = "SMA4";
            // The three differences collapse to SMA1 - SMA4, e.g. 105 - 100 = 5, so the spread
            // stays positive while the shortest-length average sits above the longest.
            FormulaData Spread = (SMA1 - SMA2) + (SMA2 - SMA3) + (SMA3 - SMA4); Spread.Name = "Spread"; Spread.SetAttrs("Width2,ColorBlack");
            FormulaData UZ = (MA(Spread, 30) + (FormulaData)1.3185 * STD(Spread, 30)); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = (MA(Spread, 30) - (FormulaData)1.3185 * STD(Spread, 30)); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSSBELOW(Spread, (FormulaData)0); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            #endregion

            return new FormulaPackage(new[] { Event }, "");
        }
    }
}
