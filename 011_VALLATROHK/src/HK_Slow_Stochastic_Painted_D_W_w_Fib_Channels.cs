/*
 * Plots two slow stochastics on one pane: a short one over LB bars and a longer one over WLB bars,
 * both smoothed with N1 and N2. Fills shade where each D sits relative to its signal, and where
 * both lines are beyond 80 or 20. A channel is also built from the highest and lowest earlier D
 * over PER bars, split at fixed fractions of its width. Three bands in that channel are filled on
 * every bar. K, WK, dist and four of the fraction levels are inputs only and are not returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_Slow_Stochastic_Painted_D_W_w_Fib_Channels : FormulaBase
    {
        public double LB;
        public double N1;
        public double N2;
        public double PER;
        public double WLB;

        public HK_Slow_Stochastic_Painted_D_W_w_Fib_Channels()
        {

            AddParam("LB", "10", "0", "100", "");
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "3", "0", "100", "");
            AddParam("per", "50", "0", "500", "");
            AddParam("WLB", "50", "0", "500", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            K  = (CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlue");
            D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorGreen");
            DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorBlack");

            // Same formula as K, with WLB in place of LB. N1 and N2 are shared, so changing them
            // smooths both stochastics.
            WK = (CLOSE - LLV(LOW, WLB)) / (HHV(H, WLB) - LLV(LOW, WLB)) * 100; WK.Name = "WK"; WK.SetAttrs("Width2,ColorBlue");
            WD = MA(WK, N1); WD.Name = "WD"; WD.SetAttrs("Width2,ColorBlue");
            WDS = MA(WD, N2); WDS.Name = "WDS"; WDS.SetAttrs("Width2,ColorRed");


            EightyLine = 80; EightyLine.Name = "EightyLine"; EightyLine.SetAttrs("Width2,ColorRed");
            FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            TwentyLine = 20; TwentyLine.Name = "TwentyLine"; TwentyLine.SetAttrs("Width2,ColorGreen");
            SETTEXTVISIBLE(EightyLine, false); SETTEXTVISIBLE(FiftyLine, false); SETTEXTVISIBLE(TwentyLine, false);
            SETHLINE(new double[] { 20, 50, 80 });

            fd = FILLRGN(D > DS, D, DS); fd.SetAttrs("Brush#400000FF");
            fe = FILLRGN(D < DS, D, DS); fe.SetAttrs("Brush#40FF0000");
            // Fills only when both D and DS are above 80, since their minimum exceeds it, running
            // from the lower line down to 80. f20 mirrors this below 20.
            f80 = FILLRGN(MIN(D, DS) > 80, MIN(D, DS), 80); f80.SetAttrs("Brush#55FFA500");
            f20 = FILLRGN(MAX(D, DS) < 20, MAX(D, DS), 20); f20.SetAttrs("Brush#7500FF00");

            // These repeat fd, fe, f80 and f20 for the WD and WDS pair.
            F90 = FILLRGN(WD > WDS, WD, WDS); F90.SetAttrs("Brush#850000FF");
            F20 = FILLRGN(WD < WDS, WD, WDS); F20.SetAttrs("Brush#85FF0000");
            F880 = FILLRGN(MIN(WD, WDS) > 80, MIN(WD, WDS), 80); F880.SetAttrs("Brush#55FFA500");
            F200 = FILLRGN(MAX(WD, WDS) < 20, MAX(WD, WDS), 20); F200.SetAttrs("Brush#7500FF00");


            // The channel is built from D one bar back, so the current bar's D never widens its
            // own channel.
            hl = HHV(REF(D, 1), PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
            ll = LLV(REF(D, 1), PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");

            dist = hl - ll; dist.Name = "dist";
            // Each level lies a fixed fraction of dist below hl. With hl = 80 and ll = 20, dist is
            // 60, giving hf 65.84, cfh 57.08, Mid 50, cfl 42.92 and lf 34.16. So lf sits as far
            // above ll as hf sits below hl.
            hf = hl - dist * 0.236; hf.Name = "hf";
            cfh = hl - dist * 0.382;    cfh.Name = "cfh";
            Mid = hl - dist * 0.5;      Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            cfl = hl - dist * 0.618;    cfl.Name = "cfl";
            lf = hl - dist * 0.764; lf.Name = "lf";

            // A condition of 1 holds on every bar, so all three bands are always filled: hl to hf
            // at the top, cfh to cfl around Mid, and ll to lf at the bottom.
            Z900 = FILLRGN(1, hl, hf); Z900.SetAttrs("ExtendLR,Brush#30FFA500");
            Z20 = FILLRGN(1, cfh, cfl); Z20.SetAttrs("ExtendLR,Brush#60B0C4DE");
            Z80 = FILLRGN(1, ll, lf); Z80.SetAttrs("ExtendLR,Brush#30FFA500");

            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(Mid, false);

            return new FormulaPackage(new FormulaData[] { D, DS, WD, WDS, EightyLine, FiftyLine, TwentyLine, fd, fe, f80, f20, F90, F20, F880, F200, hl, ll, Mid, Z900, Z20, Z80 }, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        FormulaData K;
        FormulaData D;
        FormulaData DS;
        FormulaData WK;
        FormulaData WD;
        FormulaData EightyLine;
        FormulaData FiftyLine;
        FormulaData TwentyLine;
        FormulaData fd;
        FormulaData fe;
        FormulaData f80;
        FormulaData f20;
        FormulaData  WDS;
        FormulaData F90;
        FormulaData F20;
        FormulaData F880;
        FormulaData F200;
        FormulaData hl;
        FormulaData ll;
        FormulaData dist;
        FormulaData hf;
        FormulaData cfh;
        FormulaData Mid;
        FormulaData cfl;
        FormulaData lf;
        FormulaData Z900;
        FormulaData Z20;
        FormulaData Z80;
    }
}
