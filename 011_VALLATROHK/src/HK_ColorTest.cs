/*
 * Builds a price overlay from three exponential moving averages of the close, with periods 8, 9
 * and 24, and shades the gaps between them. Run assigns the data provider first, then derives the
 * averages and the fills between them, hides the averages' value labels and packages the results.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ColorTest : FormulaBase
    {
        

        public HK_ColorTest()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that CLOSE and every average below draw on the bars passed in.
            DataProvider = DP;

            FormulaData sym1 = EMA(CLOSE,8);
            sym1.Name = "A";
            sym1.SetAttrs("Width2,ColorDodgerBlue");
            FormulaData sym1avg = EMA(CLOSE,9);
            sym1avg.Name = "M1";
            sym1avg.SetAttrs("width2,ColorBlue");

            FormulaData sym1avg2 = EMA(CLOSE, 24);
            sym1avg2.Name = "M2";
            sym1avg2.SetAttrs("width2,ColorRed");

            FormulaData mx = MAX(sym1avg, sym1avg2);
            mx.Name = "mx";
            FormulaData mn = MIN(sym1avg, sym1avg2);
            mn.Name = "mn";

            FormulaData sys = IF(CLOSE >= mx, 1, IF(CLOSE <= mn, -1, 0));
            sys.Name = "Sys";

            // The two fills split on which average is higher. On a bar where both averages are
            // equal, neither strict comparison holds, so that bar is left unshaded.
            FormulaData Blue = FILLRGN(sym1avg > sym1avg2, sym1avg, sym1avg2);
            Blue.SetAttrs("Brush#300000FF");
            FormulaData Red = FILLRGN(sym1avg2 > sym1avg, sym1avg2, sym1avg);
            Red.SetAttrs("Brush#30FF0000");
            SETTEXTVISIBLE(sym1, false);
            SETTEXTVISIBLE(sym1avg, false);
            SETTEXTVISIBLE(sym1avg2, false);


            // This test uses >=, unlike the pair above, so a bar where the 8-bar and 9-bar
            // averages tie is shaded by BlueOsc rather than left empty.
            FormulaData BlueOsc = FILLRGN(sym1 >= sym1avg, sym1, sym1avg);
            BlueOsc.SetAttrs("Brush#FF1E90FF");
            FormulaData RedOsc = FILLRGN(sym1 < sym1avg, sym1, sym1avg);
            RedOsc.SetAttrs("Brush#FFFF0000");

            return new FormulaPackage(new FormulaData[] { sym1, sym1avg, sym1avg2,Blue, Red, BlueOsc, RedOsc }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
