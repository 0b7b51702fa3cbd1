/*
 * Draws an indicator from four closing series, SYM1 to SYM4, each loaded through FML with "C". Run
 * pairs them into two products, AA times AV and AD times AX, takes their difference scaled down by
 * a million, and passes it through MA with N1 to get MT. AMT and AMT2 are MA of MT with N2 and N3,
 * and four fills shade MT against AMT and both against AMT2. The three lines and four fills return
 * together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_NYSE_Market_Thrust : FormulaBase {
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";

        public HK_NYSE_Market_Thrust() {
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
            // The divisor only rescales the units: products of 5,000,000 and 2,000,000 give a
            // difference of 3,000,000, which enters MA as 3.
            FormulaData MT = MA((AA*AV - AD*AX)/1000000, N1);
            MT.Name = "MT";
            MT.SetAttrs("width2,ColorBlack");
            FormulaData AMT = MA(MT, N2);
            AMT.Name = "AMT";
            AMT.SetAttrs("width2,ColorBlue");
            FormulaData AMT2 = MA(MT, N3);
            AMT2.Name = "AMT2";
            AMT2.SetAttrs("Width2,ColorRed");
            FormulaData FillRegion9 = FILLRGN((MT > AMT), MT, AMT);
            FillRegion9.SetAttrs("Brush#5000FFFF");
            FormulaData FillRegion10 = FILLRGN((MT < AMT), AMT, MT);
            FillRegion10.SetAttrs("Brush#504169E1");
            // MAXX and MINX feed only the last two fill conditions, which shade bars where MT and
            // AMT both sit on one side of AMT2.
            FormulaData MAXX = MAX(MT, AMT);
            MAXX.Name = "MaxX";
            FormulaData MINX = MIN(MT, AMT);
            MINX.Name = "MinX";
            FormulaData FillRegion11 = FILLRGN((MINX > AMT2), MINX, AMT2);
            FillRegion11.SetAttrs("Brush#4098FB98");
            FormulaData FillRegion12 = FILLRGN((MAXX < AMT2), MAXX, AMT2);
            FillRegion12.SetAttrs("Brush#20FF0000");
            SETTEXTVISIBLE(MT, false);
            SETTEXTVISIBLE(AMT, false);
            SETTEXTVISIBLE(AMT2, false);
            return new FormulaPackage(new[] {MT, AMT, AMT2, FillRegion9, FillRegion10, FillRegion11, FillRegion12}, "");
        }

        public override string LongName {
            get { return "Osc"; }
        }

        public override string Description {
            get { return ""; }
        }
    }
}
