/*
 * Draws an indicator from the closing series of SYM1 and SYM2 loaded through FML. ADL passes the
 * absolute gap between them through MA with N1, so it tracks how far apart the two are regardless
 * of which is larger. ADLA and ADLA2 are MA of ADL with N2 and N3, and four fills shade the
 * crossings and the bars where ADL and ADLA share a side of ADLA2. All seven series return in one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_NYSE_Plurality_Index : FormulaBase {
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";

        public HK_NYSE_Plurality_Index() {
            AddParam("N1", "21", "2", "200", "");
            AddParam("N2", "4", "4", "300", "");
            AddParam("N3", "34", "0", "100", "");
            AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            var AD = FML(SYM2, "C");
            AD.Name = "AD";
            // ABS drops the sign, so AA 1,200 with AD 1,500 and the reverse both give 300.
            FormulaData ADL = MA(ABS(AA - AD), N1);
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(ADL, N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(ADL, N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData FillRegion9 = FILLRGN((ADL > ADLA), ADL, ADLA);
            FillRegion9.SetAttrs("Brush#5000FFFF");
            FormulaData FillRegion10 = FILLRGN((ADL < ADLA), ADLA, ADL);
            FillRegion10.SetAttrs("Brush#504169E1");
            FormulaData MAXX = MAX(ADL, ADLA);
            MAXX.Name = "MaxX";
            FormulaData MINX = MIN(ADL, ADLA);
            MINX.Name = "MinX";
            // MINX above ADLA2 means both ADL and ADLA are above it; MAXX below ADLA2 means both
            // are under it.
            FormulaData FillRegion11 = FILLRGN((MINX > ADLA2), MINX, ADLA2);
            FillRegion11.SetAttrs("Brush#4098FB98");
            FormulaData FillRegion12 = FILLRGN((MAXX < ADLA2), MAXX, ADLA2);
            FillRegion12.SetAttrs("Brush#20FF0000");
            SETTEXTVISIBLE(ADL, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);
            return new FormulaPackage(new[] {ADL, ADLA, ADLA2, FillRegion9, FillRegion10, FillRegion11, FillRegion12}, "");
        }

        public override string LongName {
            get { return "Osc"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
