/*
 * Draws an indicator from four closing series loaded through FML, with SYM1 to SYM4 becoming AA,
 * AD, AV and AX. ADL is the reciprocal of a scaled ratio of ratios, AA over AD against AV over AX,
 * computed per bar with no MA, and ADLA and ADLA2 are MA of ADL with N2 and N3. Four fills compare
 * these lines, and all seven series return in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_NYSE_Trin_Inverted : FormulaBase {
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";

        public HK_NYSE_Trin_Inverted() {
            AddParam("N1", "21", "0", "200", "");
            AddParam("N2", "4", "0", "100", "");
            AddParam("N3", "34", "0", "200", "");
            AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym3", "$AVVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym4", "$DVCN", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            var AD = FML(SYM2, "C");
            AD.Name = "AD";
            var AV = FML(SYM3, "C");
            AV.Name = "AV";
            var AX = FML(SYM4, "C");
            AX.Name = "AX";
            // Division and multiplication run left to right, so this is 1 divided by
            // (((AA/AD)/(AV/AX))*100) and the 100 ends up in the denominator; AA 2,000, AD 1,000,
            // AV 300, AX 600 give 2/0.5 = 4, times 100 is 400, so ADL is 0.0025. A zero in any of
            // the four inputs divides by zero somewhere in the chain.
            FormulaData ADL = 1/(AA/AD/(AV/AX)*100);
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
            // Fills 11 and 12 test MINX and MAXX, so they only shade when ADL and ADLA both lie
            // above or both below ADLA2.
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
