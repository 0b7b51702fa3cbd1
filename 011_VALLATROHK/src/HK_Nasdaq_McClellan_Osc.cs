using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Nasdaq_McClellan_Osc : FormulaBase
    {
        public double N1;
        public double N2;
        public string SYM1 = "";
        public string SYM2 = "";
        public HK_Nasdaq_McClellan_Osc()
        {
            AddParam("N1", "4", "2", "200");
            AddParam("N2", "34", "4", "300");
            AddParam("Sym1", "$ADVQ", "", "", "", FormulaParamType.CompositeSymbol);
            AddParam("Sym2", "$DECQ", "", "", "", FormulaParamType.CompositeSymbol);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ADF = FML(SYM1, "C");
            ADF.Name = "AA";
            FormulaData ADG = FML(SYM2, "C");
            ADG.Name = "AD";
            // With 300 advancing and 100 declining the ratio is 200/400 = 0.5; zero total issues
            // divides by zero.
            FormulaData RANA = (ADF - ADG) / (ADF + ADG);
            RANA.Name = "RANA";
            // Difference of the two ratio EMAs, plotted without accumulation.
            FormulaData ADL = EMA(RANA, 19) - EMA(RANA, 39);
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
            // Green band needs both ADL and ADLA above ADLA2, red both below; mixed bars stay
            // unshaded.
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
