/*
 * Plots five exponential averages of the close (12, 24, 36, 120 and 240 bars) with shaded areas
 * between neighbouring averages, then eight envelope lines around the 120-bar average spaced by
 * multiples of a smoothed ATR, each gap between them also shaded. Run is the only entry point. It
 * assigns DataProvider before any price series such as CLOSE or ATR is touched, then builds each
 * series, names it, sets drawing attributes and returns the visible ones in one package. The
 * min/max helper series serve only as fill edges and are never returned.
 */
namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_5_X_MA_w_ATR_Bands : JalveVel.Edge.Scripting.FormulaBase {
        public HK_5_X_MA_w_ATR_Bands() { }
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            this.DataProvider = DP;

            JalveVel.Edge.Scripting.FormulaData M1 = EMA(CLOSE, 12);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            JalveVel.Edge.Scripting.FormulaData M2 = EMA(base.CLOSE, 24);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            JalveVel.Edge.Scripting.FormulaData M3 = EMA(base.CLOSE, 36);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            JalveVel.Edge.Scripting.FormulaData M4 = EMA(base.CLOSE, 120);
            M4.Name = "M4";
            M4.SetAttrs("Width4,ColorDarkRed");
            JalveVel.Edge.Scripting.FormulaData M5 = EMA(base.CLOSE, 240);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlackk");

            // Pairwise and running extremes of the faster averages give each slower pair's fill an
            // inner edge that starts where the faster group's shading ends, so the fills stack
            // instead of overlapping.
            JalveVel.Edge.Scripting.FormulaData M12mx = MAX(M1, M2);
            M12mx.Name = "M12mx";
            JalveVel.Edge.Scripting.FormulaData M12mn = MIN(M1, M2);
            M12mn.Name = "M12mn";

            JalveVel.Edge.Scripting.FormulaData M23mx = MAX(M2, M3);
            M23mx.Name = "M23mx";
            JalveVel.Edge.Scripting.FormulaData M23mn = MIN(M2, M3);
            M23mn.Name = "M23mn";

            JalveVel.Edge.Scripting.FormulaData M123mx = MAX(M1, (MAX(M2, M3)));
            M123mx.Name = "M123mx";
            JalveVel.Edge.Scripting.FormulaData M123mn = MIN(M1, (MIN(M2, M3)));
            M123mn.Name = "M123mn";

            JalveVel.Edge.Scripting.FormulaData M1234mx = MAX(M1, (MAX(M2, (MAX(M3, M4)))));
            M1234mx.Name = "M1234mx";
            JalveVel.Edge.Scripting.FormulaData M1234mn = MIN(M1, (MIN(M2, (MIN(M3, M4)))));
            M1234mn.Name = "M1234mn";



            // The M1/M2 area is split into two fills by which average is on top; the two brushes
            // differ in colour and in their leading ARGB alpha byte (0x20 rising, 0x40 falling),
            // and the same rising/falling split repeats for every pair below.
            JalveVel.Edge.Scripting.FormulaData FILLRGN1 = this.FILLRGN((M1 >= M2), M1, M2);
            JalveVel.Edge.Scripting.FormulaData FILLRGN2 = this.FILLRGN((M1 < M2), M1, M2);
            FILLRGN1.SetAttrs("Brush#2000FF00");
            FILLRGN2.SetAttrs("Brush#40006400");

            // Example: M1=105, M2=103, M3=100 gives FILLRGN1 between 105 and 103, and because
            // M2>=M3 FILLRGN3 runs from min(105,103)=103 down to 100, so the two shaded bands meet
            // at 103.
            JalveVel.Edge.Scripting.FormulaData FILLRGN3 = this.FILLRGN((M2 >= M3), M12mn, M3);
            JalveVel.Edge.Scripting.FormulaData FILLRGN4 = this.FILLRGN((M2 < M3), M12mx, M3);
            FILLRGN3.SetAttrs("Brush#20FF0000");
            FILLRGN4.SetAttrs("Brush#40FF0000");

            // Same layering one level out: the M3/M4 fill starts at the extreme of M1..M3, and the
            // M4/M5 fill below starts at the extreme of M1..M4.
            JalveVel.Edge.Scripting.FormulaData FILLRGN5 = this.FILLRGN((M3 >= M4), M123mn, M4);
            JalveVel.Edge.Scripting.FormulaData FILLRGN6 = this.FILLRGN((M3 < M4), M123mx, M4);
            FILLRGN5.SetAttrs("Brush#250000FF");
            FILLRGN6.SetAttrs("Brush#500000FF");

            JalveVel.Edge.Scripting.FormulaData FILLRGN7 = this.FILLRGN((M4 >= M5), M1234mn, M5);
            JalveVel.Edge.Scripting.FormulaData FILLRGN8 = this.FILLRGN((M4 < M5), M1234mx, M5);
            FILLRGN7.SetAttrs("Brush#30FF8C00");
            FILLRGN8.SetAttrs("Brush#50FF8C00");

            // The 20-bar ATR is averaged again over 120 bars, so band spacing follows volatility
            // slowly rather than bar to bar.
            JalveVel.Edge.Scripting.FormulaData A = 1 * this.ATR(20);
            A.Name = "A";
            JalveVel.Edge.Scripting.FormulaData TR = MA(A, 120);
            TR.Name = "TR";
            // Every band is M4 plus or minus k times TR, with k = 1.618, 2.618, 4.25, 6.85; with
            // M4=100 and TR=2 the upper lines sit at 103.236, 105.236, 108.5 and 113.7, mirrored
            // below at 96.764, 94.764, 91.5 and 86.3.
            JalveVel.Edge.Scripting.FormulaData UB4 = M4 + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("colorViolet");
            // Each of the eight band lines gets SETTEXTVISIBLE with false, which the five averages
            // do not.
            this.SETTEXTVISIBLE(UB4, false);

            JalveVel.Edge.Scripting.FormulaData UB3 = M4 + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(UB3, false);

            JalveVel.Edge.Scripting.FormulaData UB2 = M4 + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("ColorViolet");
            this.SETTEXTVISIBLE(UB2, false);

            JalveVel.Edge.Scripting.FormulaData UB1 = M4 + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(UB1, false);

            JalveVel.Edge.Scripting.FormulaData LB1 = M4 - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(LB1, false);

            JalveVel.Edge.Scripting.FormulaData LB2 = M4 - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("ColorViolet");
            this.SETTEXTVISIBLE(LB2, false);

            JalveVel.Edge.Scripting.FormulaData LB3 = M4 - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(LB3, false);

            JalveVel.Edge.Scripting.FormulaData LB4 = M4 - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("ColorViolet");
            this.SETTEXTVISIBLE(LB4, false);

            // These fills pass the edge series itself as the first argument instead of a
            // comparison, and the innermost one is anchored on M5 rather than M4, so its width
            // also varies with the M4-M5 gap; ExtendLR is set on every band fill.
            JalveVel.Edge.Scripting.FormulaData FILLRGN9 = this.FILLRGN(M5, M5, UB1);
            FILLRGN9.SetAttrs("ExtendLR,Brush#2098FB98");
            JalveVel.Edge.Scripting.FormulaData FILLRGN10 = this.FILLRGN(UB1, UB1, UB2);
            FILLRGN10.SetAttrs("ExtendLR,Brush#25FA8072");
            JalveVel.Edge.Scripting.FormulaData FILLRGN11 = this.FILLRGN(UB2, UB2, UB3);
            FILLRGN11.SetAttrs("ExtendLR,Brush#20EEE8AA");
            JalveVel.Edge.Scripting.FormulaData FILLRGN12 = this.FILLRGN(UB3, UB3, UB4);
            FILLRGN12.SetAttrs("ExtendLR,Brush#3087CEFA");

            // Mirror of the upper fills, using identical brushes for each matching lower gap.
            JalveVel.Edge.Scripting.FormulaData FILLRGN13 = this.FILLRGN(M5, M5, LB1);
            FILLRGN13.SetAttrs("ExtendLR,Brush#2098FB98");
            JalveVel.Edge.Scripting.FormulaData FILLRGN14 = this.FILLRGN(LB1, LB1, LB2);
            FILLRGN14.SetAttrs("ExtendLR,Brush#25FA8072");
            JalveVel.Edge.Scripting.FormulaData FILLRGN15 = this.FILLRGN(LB2, LB2, LB3);
            FILLRGN15.SetAttrs("ExtendLR,Brush#20EEE8AA");
            JalveVel.Edge.Scripting.FormulaData FILLRGN16 = this.FILLRGN(LB3, LB3, LB4);
            FILLRGN16.SetAttrs("ExtendLR,Brush#3087CEFA");

            // Only the five averages, the sixteen fills and the eight band lines are output; TR, A
            // and the min/max helpers stay internal.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] {
        M1, M2, M3, M4, M5,
        FILLRGN1, FILLRGN2, FILLRGN3, FILLRGN4, FILLRGN5, FILLRGN6, FILLRGN7, FILLRGN8,
        UB4, UB3, UB2, UB1, LB1, LB2, LB3, LB4,
        FILLRGN9, FILLRGN10, FILLRGN11, FILLRGN12, FILLRGN13, FILLRGN14, FILLRGN15, FILLRGN16
    }, "");
        }

        public override string LongName {
            get {
                return "Plot on Price";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }
    }
}
