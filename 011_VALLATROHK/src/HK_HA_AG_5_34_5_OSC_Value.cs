/*
 * Builds a momentum oscillator from Heikin-Ashi bars and returns two series for plotting: the gap
 * between a 5-bar and a 34-bar moving average of a midpoint price, and a 5-bar EMA of that gap.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_OSC_Value : FormulaBase
    {
        #region IFormula Members
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData DLength1 = 5; DLength1.Name = "Length1";
            FormulaData DLength2 = 34; DLength2.Name = "length2";
            FormulaData DLength3 = 5; DLength3.Name = "length3";

            FormulaData DHC = this.STOCKHEIKINASHI; DHC.Name = "HC";
            FormulaData DHO = DHC["O"]; DHO.Name = "HO";
            FormulaData DHH = DHC["H"]; DHH.Name = "HH";
            FormulaData DHL = DHC["L"]; DHL.Name = "HL";

            // The midpoint of the Heikin-Ashi open and the series itself taken as close, so HO 10
            // and HC 12 give a price of 11.
            FormulaData DPrice = (DHO + DHC) / 2; DPrice.Name = "Price";

            // Positive while the short average sits above the long one, e.g. MA5 11.2 minus MA34
            // 10.9 gives 0.3.
            FormulaData DData1 = MA(DPrice, DLength1) - MA(DPrice, DLength2); DData1.Name = "data1"; DData1.SetAttrs("Width2,ColorGreen");
            FormulaData DData2 = EMA(MA(DPrice, DLength1) - MA(DPrice, DLength2), DLength3); DData2.Name = "data2"; DData2.SetAttrs("colorBlue");

            return new FormulaPackage(new FormulaData[] { DData1, DData2 }, "");
        }

        public override string LongName
        {
            get
            {
                return "OSC";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion
    }
}
