/*
 * Computes and returns the oscillator itself as two plotted lines. data1 is the 10-bar minus the
 * 70-bar MA of the midpoint of HO and HC. data2 is a 10-bar EMA of that same difference.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_10_70_10_Osc_Value : FormulaBase
    {
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData Length1 = 10; Length1.Name = "Length1";
            FormulaData length2 = 70; length2.Name = "length2";
            FormulaData length3 = 10; length3.Name = "length3";

            FormulaData HC = STOCKHEIKINASHI;HC.Name = "HC";

            FormulaData HO = HC["O"];HO.Name = "HO";

            FormulaData HH = HC["H"];HH.Name = "HH";

            FormulaData HL = HC["L"];HL.Name = "HL";

            // Midpoint of HO and HC; 100 and 104 give 102.
            FormulaData Price = (HO + HC) / 2; Price.Name = "Price";

            FormulaData data1 = MA(Price, Length1) - MA(Price, length2); data1.Name = "data1";
            data1.SetAttrs("Width2,ColorGreen");

            // data2 recomputes the data1 expression inline rather than reusing data1, so both
            // lines change together only if both expressions are edited.
            FormulaData data2 = EMA(MA(Price, Length1) - MA(Price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");

            // Both series are returned, data1 first; LongName labels the package Osc.
            return new FormulaPackage(new FormulaData[] { data1, data2 }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }
    }
}
