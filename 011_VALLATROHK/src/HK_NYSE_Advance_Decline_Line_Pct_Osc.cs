using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_NYSE_Advance_Decline_Line_Pct_Osc : FormulaBase
    {
        public string SYM1 = "";
        public string SYM2 = "";
        public double N1;
        public double N2;
        public HK_NYSE_Advance_Decline_Line_Pct_Osc()
        {
            AddParam("N1", "10", "2", "200");
            AddParam("N2", "34", "4", "300");
            AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.CompositeSymbol);
            AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.CompositeSymbol);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ADF = FML(SYM1, "C");
            ADF.Name = "AA";
            FormulaData ADG = FML(SYM2, "C");
            ADG.Name = "AD";
            // Sums are taken before dividing, so busy days weigh more than in a per-day ratio; the
            // result lies within ±1000, e.g. 1100 net over 11000 total gives 100.
            FormulaData ADL = SUM(ADF - ADG) / SUM(ADF + ADG) * 1000;
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(ADL, N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(ADL, N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            // Equal ADL and ADLA produce neither inner fill.
            FormulaData TT = FILLRGN(ADL > ADLA, ADL, ADLA);
            TT.SetAttrs("Brush#5000FFFF");
            FormulaData TT2 = FILLRGN(ADL < ADLA, ADLA, ADL);
            TT2.SetAttrs("Brush#504169E1");
            FormulaData MAXX = MAX(ADL, ADLA);
            MAXX.Name = "MaxX";
            FormulaData MINX = MIN(ADL, ADLA);
            MINX.Name = "MinX";
            // Outer shading shows only when ADL and ADLA are both above or both below ADLA2.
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
