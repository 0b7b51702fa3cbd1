/*
 * Draws an indicator from the closing series of SYM1 and SYM2, loaded through FML with "C". Run
 * turns their difference into ADL, passes ADL through MA with N1 and N2 to get ADLA and ADLA2,
 * then shades four regions between these lines. Run reads the public fields, whose names match the
 * AddParam entries, and returns the three lines and the four fills in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_NYSE_Advance_Decline_Line_Osc : FormulaBase {
        public double N1;
        public double N2;
        public double R1;
        public string SYM1 = "";
        public string SYM2 = "";

        public HK_NYSE_Advance_Decline_Line_Osc() {
            AddParam("N1", "10", "2", "200", "");
            AddParam("N2", "34", "4", "300", "");
            AddParam("R1", "10", "0", "100", "");
            AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            var AD = FML(SYM2, "C");
            AD.Name = "AD";
            // ADL is SUM of AA minus AD, less that same SUM taken through REF with R1; a SUM of
            // 500 on this bar against 420 from REF gives 80.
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
            // Fill 11 marks bars where even the lower of ADL and ADLA lies above ADLA2, and fill
            // 12 marks bars where even the higher lies below it; where ADLA2 sits between them
            // neither condition holds.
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
