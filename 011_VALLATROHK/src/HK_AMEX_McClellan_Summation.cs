using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_AMEX_McClellan_Summation : FormulaBase
    {
        public double N1;
        public double N2;
        public string SYM1 = "";
        public string SYM2 = "";
        public HK_AMEX_McClellan_Summation()
        {
            AddParam("N1", "4", "2", "200");
            AddParam("N2", "34", "4", "300");
            AddParam("Sym1", "$ADVA", "", "", "", FormulaParamType.CompositeSymbol);
            AddParam("Sym2", "$DECA", "", "", "", FormulaParamType.CompositeSymbol);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ADF = FML(SYM1, "C");
            ADF.Name = "AA";
            FormulaData ADG = FML(SYM2, "C");
            ADG.Name = "AD";
            // Ratio ranges -1 to 1; e.g. 150 up and 50 down gives 0.5. No guard for a zero total.
            FormulaData RANA = (ADF - ADG) / (ADF + ADG);
            RANA.Name = "RANA";
            // Cumulative over all loaded history, so values differ between chart ranges.
            FormulaData ADL = SUM(EMA(RANA, 19) - EMA(RANA, 39));
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(ADL, N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(ADL, N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData TT = FILLRGN(ADL > ADLA, ADL, ADLA);
            TT.SetAttrs("Brush#5000FFFF");
            FormulaData TT2 = FILLRGN(ADL < ADLA, ADLA, ADL);
            TT2.SetAttrs("Brush#504169E1");
            FormulaData MAXX = MAX(ADL, ADLA);
            MAXX.Name = "MaxX";
            FormulaData MINX = MIN(ADL, ADLA);
            MINX.Name = "MinX";
            // Shading against ADLA2 uses the lower or upper of ADL and ADLA, so it appears only
            // when both agree.
            FormulaData TT3 = FILLRGN(MINX > ADLA2, MINX, ADLA2);
            TT3.SetAttrs("Brush#4098FB98");
            FormulaData TT4 = FILLRGN(MAXX < ADLA2, MAXX, ADLA2);
            TT4.SetAttrs("Brush#20FF0000");
            // Unlike the sibling indicators, line values here are not hidden via SETTEXTVISIBLE
            // before returning.
            return new FormulaPackage(new FormulaData[] { ADL, ADLA, ADLA2, TT, TT2, TT3, TT4 });
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
