using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Acciona_Spread_Index : FormulaBase{
        public double LB = 0;
        public double N = 0;
        public double N2 = 0;
        public double N3 = 0;
        public HK_Acciona_Spread_Index() {
            AddParam("LB", "1", "0", "100", "",FormulaParamType.Int);
            AddParam("N", "14", "0", "100", "",FormulaParamType.Int);
            AddParam("N2", "5", "0", "100", "",FormulaParamType.Int);
            AddParam("N3", "3", "0", "100", "",FormulaParamType.Int);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            DataProvider = DP;
            FormulaData A1 = FML(DP, "DIPlus(N)[DIPlus]");
            A1.Name = "A1";
            FormulaData A2 = FML(DP, "DIMinus(N)[DIMinus]");
            A2.Name = "A2";
            FormulaData AX = A1 - A2;
            AX.Name = "AX";
            // Example: an AX of 7 smoothed to 5 gives I = 10.
            FormulaData I = WEIGHTEDMA(AX,N2) * 2;
            I.Name = "I";
            I.SetAttrs("Width2,ColorBlue");
            FormulaData SL = MA(I, N3);
            SL.Name = "SL";
            SL.SetAttrs("Width2,ColorRed");
            // If LB is 0, RI equals I, so neither I > RI nor I < RI holds, IRI3 and IRI2a stay
            // empty, and IRI spans 0 to I.
            FormulaData RI = REF(I, LB);
            RI.Name = "RI";
            RI.SetAttrs("Width2,ColorBlack");
            // Example with I = 10 and RI = 6: IRI fills 0 to 6 and IRI3 fills 6 to 10, which
            // shades the stretch beyond the prior value separately.
            FormulaData IRI = FILLRGN(I > 0, MIN(I, RI), 0);
            IRI.SetAttrs("Brush#5000FFFF");
            // For a negative I, MAX picks whichever value is nearer zero. For example, I = -8 and
            // RI = -3 give a fill from -3 to 0, while IRI2a covers -8 to -3.
            FormulaData IRI2 = FILLRGN(I < 0, MAX(RI, I), 0);
            IRI2.SetAttrs("Brush#504169E1");
            FormulaData IRI3 = FILLRGN(I > RI, I, RI);
            IRI3.SetAttrs("Brush#FF0000FF");
            FormulaData IRI2a = FILLRGN(I < RI, I, RI);
            IRI2a.SetAttrs("Brush#FFFF0000");
            return new FormulaPackage(new FormulaData[]{I, SL, RI, IRI, IRI2, IRI3, IRI2a},"");
        }
        public override string LongName {
            get {
                return "Osc";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}
