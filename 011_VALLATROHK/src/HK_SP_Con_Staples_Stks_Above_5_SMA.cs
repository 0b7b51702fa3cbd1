/*
 * Plots a chosen symbol's close against its own N-bar simple moving average and shades where one
 * line sits above the other. Run sets the data provider, loads the close and derives the average.
 * It then takes the per-bar maximum and minimum of the two lines to shade bands only where both
 * lines are above 50 or both are below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

//http://www.aiqsystems.com/EDF_INDEX_5ma.htm


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_SP_Con_Staples_Stks_Above_5_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_Con_Staples_Stks_Above_5_SMA()
        {
            // N is declared as an integer parameter with default 10 and bounds 3 to 100, and the
            // symbol parameter supplies its own default.
            AddParam("Sym1", "$SPFD", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData sym1 = FML(SYM1, "C");
            sym1.Name = "AA";
            sym1.SetAttrs("Width2,ColorBlue");
            FormulaData sym1avg = SMA(sym1, N);
            sym1avg.Name = "AAAvg";
            sym1avg.SetAttrs("Width2,ColorRed");

            // Because both comparisons are strict, a bar where the line equals its average gets
            // neither fill.
            FormulaData Blue = FILLRGN(sym1 > sym1avg, sym1, sym1avg);
            Blue.SetAttrs("Brush#500000FF");
            FormulaData Red = FILLRGN(sym1 < sym1avg, sym1, sym1avg);
            Red.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(sym1, false);
            SETTEXTVISIBLE(sym1avg, false);


            FormulaData fifty = 50;
            fifty.Name = "F";
            fifty.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(fifty, false);

            FormulaData mx = MAX(sym1, sym1avg);
            mx.Name = "Mx";
            FormulaData mn = MIN(sym1, sym1avg);
            mn.Name = "Mn";

            // mn is the lower line, so this band shows only when both lines exceed 50. With the
            // line at 62 and the average at 58, mn is 58 and the fill spans 58 to 50. If the lines
            // straddle 50, as 55 and 45 do, neither band is drawn.
            FormulaData RedOsc = FILLRGN(mn > 50, mn, 50);
            RedOsc.SetAttrs("Brush#100000FF");
            FormulaData BlueOsc = FILLRGN(mx < 50, mx, 50);
            BlueOsc.SetAttrs("Brush#10FF0000");

            return new FormulaPackage(new FormulaData[] { sym1, sym1avg, Blue, Red , fifty , RedOsc, BlueOsc}, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
