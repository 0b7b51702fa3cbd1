/*
 * Two formulas share one oscillator, A, which places the close within bands two standard
 * deviations around a 21-bar average. Crossings of 5 and 95 then drive the region fills. The first
 * formula keeps a long or short state between crossings and returns it with the fills. The second
 * builds the fills straight from the crossing series and returns only the fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
 

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_CCT_Bollinger_Band_Osc_21X5_95 : FormulaBase
    {
        public HK_CCT_Bollinger_Band_Osc_21X5_95()
        {
     
        }

 

        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            // For example, a close at MA gives (2·STD)/4/STD·100 = 50, a close at MA + 2·STD gives
            // 100, and a close at MA − 2·STD gives 0. A flat 21-bar window makes STD, the divisor,
            // zero.
            FormulaData A = (C + (2 * STD(@C, 21)) - MA(@C, 21)) / 4 / (STD(@C, 21)) * 100; A.Name = "A";
            FormulaData Long = CROSS(A, 5); Long.Name = "Long";
            FormulaData Short = CROSS(95,A); Short.Name = "Short";
            // Because the comparison is strict in each direction, LE and SE are never both 1. When
            // the two BARSSINCE values are equal, both are 0 and WH fills that bar.
            FormulaData LE = BARSSINCE(Long) < BARSSINCE(Short); LE.Name = "LE"; LE.SetAttrs("ColorGreen");
            FormulaData SE = BARSSINCE(Short) < BARSSINCE(Long); SE.Name = "SE"; SE.SetAttrs("ColorRed");
            FormulaData BG = FILLRGN(LE == 1, 0, LE); BG.SetAttrs("Brush#50008000");
            FormulaData BR = FILLRGN(SE == 1, 0, SE); BR.SetAttrs("Brush#50800000");
            FormulaData WH = FILLRGN(LE==0 & SE==0, 0, 1); WH.SetAttrs("Brush#501E90FF");

            // LE and SE are returned alongside the three fills.
            return new FormulaPackage(new FormulaData[] { LE, SE, BG, BR, WH});

        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    [UserCategory("HK")]
    public class HK_CCT_Bollinger_Band_Osc_21X5_95_entries : FormulaBase
    {
        public HK_CCT_Bollinger_Band_Osc_21X5_95_entries()
        {
     
        }

 

        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            // This class computes the oscillator independently of the one above, so a change to
            // the period or the bounds must be made in both.
            FormulaData A = (C + (2 * STD(@C, 21)) - MA(@C, 21)) / 4 / (STD(@C, 21)) * 100; A.Name = "A";
            // The crossing directions here are the same as the ones in the System formula above.
            FormulaData LE = CROSS(A,5); LE.Name = "LE"; LE.SetAttrs("ColorGreen");
            FormulaData SE = CROSS(95, A); SE.Name = "SE"; SE.SetAttrs("ColorRed");
            FormulaData BG = FILLRGN(LE == 1, 0, LE); BG.SetAttrs("Brush#50008000");
            FormulaData BR = FILLRGN(SE == 1, 0, SE); BR.SetAttrs("Brush#50800000");
            FormulaData WH = FILLRGN(LE == 0 & SE == 0, 0, 1); WH.SetAttrs("Brush#501E90FF");

            // Only the fills are returned here; LE and SE feed them but are not outputs.
            return new FormulaPackage(new FormulaData[] { BG, BR, WH });

        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

}
