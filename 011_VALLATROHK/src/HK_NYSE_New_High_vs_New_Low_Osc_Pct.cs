using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_NYSE_New_High_vs_New_Low_Osc_Pct : FormulaBase
    {
        public string SYM1 = "";
        public string SYM2 = "";
        public double N1;
        public double N2;
        public double R1;
        public HK_NYSE_New_High_vs_New_Low_Osc_Pct()
        {
            AddParam("N1", "10", "2", "200");
            AddParam("N2", "34", "4", "300");
            // R1 is the lookback in bars; 0 makes ADL zero on every bar.
            AddParam("R1", "10", "0", "100");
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
            // For 40 highs and 10 lows this is 30/50 = 0.6; zero highs and lows divides by zero.
            FormulaData RANA = ((ADF - ADG) / (ADF + ADG));
            RANA.Name = "RANA";
            // Difference of running sums equals the sum of the last R1 ratios, so it stays within
            // ±R1 and no longer depends on where history starts; e.g. R1 = 10 bounds it to ±10.
            FormulaData ADL = SUM(RANA) - REF(SUM(RANA), R1);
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
            // Green and red bands need both ADL and ADLA on the same side of ADLA2.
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
