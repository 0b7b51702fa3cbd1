using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_NYSE_New_High_vs_New_Low_Pct_Line : FormulaBase
    {
        public string SYM1 = "";
        public string SYM2 = "";
        public double N1;
        public double N2;
        public HK_NYSE_New_High_vs_New_Low_Pct_Line()
        {
            AddParam("N1", "10", "2", "200");
            AddParam("N2", "34", "4", "300");
            AddParam("Sym1", "$HIGN", "", "", "", FormulaParamType.CompositeSymbol);
            AddParam("Sym2", "$LOWN", "", "", "", FormulaParamType.CompositeSymbol);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ADF = FML(SYM1, "C");
            ADF.Name = "AA";
            FormulaData ADG = FML(SYM2, "C");
            ADG.Name = "AD";
            // Ratio of new highs over new lows in -1 to 1; e.g. 40 highs and 10 lows gives 30/50 =
            // 0.6. Days with no highs and no lows divide by zero.
            FormulaData RANA = ((ADF - ADG) / (ADF + ADG));
            RANA.Name = "RANA";
            // Plain running total of the daily ratio with no EMA step, so each bar adds at most
            // ±1.
            FormulaData ADL = SUM(RANA);
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(ADL, N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(ADL, N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            // Strict comparisons leave bars where ADL equals ADLA unfilled.
            FormulaData TT = FILLRGN(ADL > ADLA, ADL, ADLA);
            TT.SetAttrs("Brush#5000FFFF");
            FormulaData TT2 = FILLRGN(ADL < ADLA, ADLA, ADL);
            TT2.SetAttrs("Brush#504169E1");
            FormulaData MAXX = MAX(ADL, ADLA);
            MAXX.Name = "MaxX";
            FormulaData MINX = MIN(ADL, ADLA);
            MINX.Name = "MinX";
            // Outer fills compare the pair's min and max with ADLA2, so they show only when both
            // lines are on the same side.
            FormulaData TT3 = FILLRGN(MINX > ADLA2, MINX, ADLA2);
            TT3.SetAttrs("Brush#4098FB98");
            FormulaData TT4 = FILLRGN(MAXX < ADLA2, MAXX, ADLA2);
            TT4.SetAttrs("Brush#20FF0000");
            SETTEXTVISIBLE(ADL, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);
            return new FormulaPackage(new FormulaData[] { ADL, ADLA, ADLA2, TT, TT2, TT3, TT4 });
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
