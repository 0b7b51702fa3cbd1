/*
 * Draws an indicator from the closing series of SYM1 and SYM2 loaded through FML with "C". ADL
 * takes SUM of their difference and subtracts the same SUM passed through REF with R1, so it is
 * the gap between two readings of one sum. ADLA and ADLA2 are MA of ADL with N1 and N2, and four
 * shaded regions compare the three lines. Run returns all seven series in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_NYSE_New_High_vs_New_Low_Osc : FormulaBase {
        public double N1;
        public double N2;
        public double R1;
        public string SYM1 = "";
        public string SYM2 = "";

        public HK_NYSE_New_High_vs_New_Low_Osc() {
            AddParam("N1", "10", "2", "200", "");
            AddParam("N2", "34", "4", "300", "");
            AddParam("R1", "10", "0", "100", "");
            AddParam("Sym1", "$HIGN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$LOWN", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            var AD = FML(SYM2, "C");
            AD.Name = "AD";
            // The SUM expression is written twice, once bare and once inside REF; with 1,200 on
            // this bar and 1,150 from REF, ADL is 50.
            FormulaData ADL = SUM(AA - AD) - REF(SUM(AA - AD), R1);
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(ADL, N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(ADL, N2);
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
            // These two fills need both ADL and ADLA on the same side of ADLA2, since they test
            // MINX and MAXX rather than either line alone.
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
