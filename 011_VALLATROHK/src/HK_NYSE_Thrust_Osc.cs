/*
 * Draws a bounded indicator from four closing series loaded through FML: SYM1 and SYM3 are
 * multiplied into one product, SYM2 and SYM4 into another. TO is their difference over their sum
 * as a percentage, passed through MA with N1, and ATO and ATO2 are MA of TO with N2 and N3. Four
 * fills shade TO against ATO and mark bars where both lie on one side of ATO2. Run returns the
 * three lines and four fills in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_NYSE_Thrust_Osc : FormulaBase {
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";

        public HK_NYSE_Thrust_Osc() {
            AddParam("Sym1", "$ADVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym2", "$DECN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym3", "$AVVN", "", "", "", FormulaParamType.Symbol);
            AddParam("Sym4", "$DVCN", "", "", "", FormulaParamType.Symbol);
            AddParam("N1", "10", "0", "100", "");
            AddParam("N2", "4", "0", "100", "");
            AddParam("N3", "34", "0", "100", "");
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
            // With non-negative inputs the per-bar value lies between -100 and 100: products 300
            // and 100 give 200 / 400 * 100 = 50. Bars where both products are zero give 0/0.
            FormulaData TO = MA((AA*AV - AD*AX)/(AA*AV + AD*AX)*100, N1);
            TO.Name = "TO";
            TO.SetAttrs("width2,ColorBlack");
            FormulaData ATO = MA(TO, N2);
            ATO.Name = "ATO";
            ATO.SetAttrs("width2,ColorBlue");
            FormulaData ATO2 = MA(TO, N3);
            ATO2.Name = "ATO2";
            ATO2.SetAttrs("Width2,ColorRed");
            // Each fill lists the higher line first, which is why the second fill swaps TO and
            // ATO.
            FormulaData FillRegion9 = FILLRGN((TO > ATO), TO, ATO);
            FillRegion9.SetAttrs("Brush#5000FFFF");
            FormulaData FillRegion10 = FILLRGN((TO < ATO), ATO, TO);
            FillRegion10.SetAttrs("Brush#504169E1");
            FormulaData MAXX = MAX(TO, ATO);
            MAXX.Name = "MaxX";
            FormulaData MINX = MIN(TO, ATO);
            MINX.Name = "MinX";
            FormulaData FillRegion11 = FILLRGN((MINX > ATO2), MINX, ATO2);
            FillRegion11.SetAttrs("Brush#4098FB98");
            FormulaData FillRegion12 = FILLRGN((MAXX < ATO2), MAXX, ATO2);
            FillRegion12.SetAttrs("Brush#20FF0000");
            SETTEXTVISIBLE(TO, false);
            SETTEXTVISIBLE(ATO, false);
            SETTEXTVISIBLE(ATO2, false);
            return new FormulaPackage(new[] {TO, ATO, ATO2, FillRegion9, FillRegion10, FillRegion11, FillRegion12}, "");
        }

        public override string LongName {
            get { return "Osc"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
