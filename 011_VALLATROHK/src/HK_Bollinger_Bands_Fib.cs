/*
 * Draws a Bollinger-style envelope around an N-bar moving average of the close. The inner bands
 * sit PZ1 population standard deviations from that average and the outer bands sit PZ2 from it.
 * Two extra lines mark the 38.2% and 61.8% points of the outer band width. Run derives every
 * series from MID and the shared STDP term, styles each one, hides its value text and returns
 * seven of them in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Bollinger_Bands_Fib : FormulaBase
    {
        public double N;
        public double PZ1;
        public double PZ2;

        public HK_Bollinger_Bands_Fib()
        {
            AddParam("N", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MID = MA(CLOSE, N); MID.Name = "MID"; MID.SetAttrs("Width2,ColorBlack");
            FormulaData HL = MID + PZ1 * STDP(CLOSE, N); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, N); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, N); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, N); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // Height is twice PZ2 times the deviation, and Fl1 and Fl2 sit at fixed fractions of
            // it above LL2. For example, MID 100, STDP 5 and PZ2 2 give LL2 90, HL2 110 and Height
            // 20, so Fl1 is 97.64 and Fl2 is 102.36, symmetric about MID.
            FormulaData Height = HL2 - LL2; Height.Name = "Height";
            FormulaData Fl1 = LL2 + Height * 0.382; Fl1.Name = "Fl1"; Fl1.SetAttrs("width2,ColorBlue");
            FormulaData Fl2 = LL2 + Height * 0.618; Fl2.Name = "Fl2"; Fl2.SetAttrs("width2,ColorBlue");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(Fl1, false);
            SETTEXTVISIBLE(Fl2, false);

            // Height is left out of the package; it exists only to feed Fl1 and Fl2.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Fl1, Fl2 }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
