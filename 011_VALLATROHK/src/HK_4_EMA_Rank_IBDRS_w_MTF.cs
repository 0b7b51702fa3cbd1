/*
 * Builds a chart indicator from the ratio of the chart's close to the close of the SYM1 series. It
 * smooths that ratio with four shorter EMAs (N1–N4) and four longer ones (N5–N8). It scores how
 * each group of four is ordered, giving DRank in -5..5 and WRank in -50..50, and adds them into
 * TRank. Run returns WRank and TRank as lines, shaded bands that mark WRank's level, and two fills
 * between TRank and WRank whose colour depends on the sign of DRank.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Each N parameter is an EMA period. SYM1 names the series that the chart's close is divided
    /// by.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_IBDRS_w_MTF : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public string SYM1 = "";

        /// <summary>
        /// Registers each input with its default and its allowed range. The N periods default to 3,
        /// 6, 9, 12 for the short group and 15, 30, 45, 60 for the long group, and the symbol
        /// defaults to SPY.
        /// </summary>
        public HK_4_EMA_Rank_IBDRS_w_MTF()
        {
            this.AddParam("N1", "3", "0", "200", "", FormulaParamType.Int);
            this.AddParam("N2", "6", "0", "250", "", FormulaParamType.Int);
            this.AddParam("N3", "9", "0", "300", "", FormulaParamType.Int);
            this.AddParam("N4", "12", "0", "350", "", FormulaParamType.Int);
            this.AddParam("N5", "15", "0", "400", "", FormulaParamType.Int);
            this.AddParam("N6", "30", "0", "450", "", FormulaParamType.Int);
            this.AddParam("N7", "45", "0", "500", "", FormulaParamType.Int);
            this.AddParam("N8", "60", "0", "550", "", FormulaParamType.Int);
            this.AddParam("Sym1", "SPY", "", "", "", FormulaParamType.Text);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The data provider is set first because FML, CLOSE and EMA below read their data
            // through it.
            this.DataProvider = DP;

            FormulaData INDprice = FML(SYM1, "C");
            INDprice.Name = "INDprice";

            // Dividing bar by bar gives a relative-strength ratio. It rises when the chart's
            // symbol outperforms INDprice, even if both prices fall.
            FormulaData Price = CLOSE / INDprice;
            Price.Name = "Price";

            // D1–D4 use periods N1–N4. With the default periods, D1 reacts fastest and D4 slowest.
            FormulaData D1 = EMA(Price, N1);
            D1.Name = "D1";

            FormulaData D2 = EMA(Price, N2);
            D2.Name = "D2";

            FormulaData D3 = EMA(Price, N3);
            D3.Name = "D3";

            FormulaData D4 = EMA(Price, N4);
            D4.Name = "D4";

            // W1–W4 apply the same smoothing with periods N5–N8. They are scored by the same
            // scheme as D1–D4 but weighted ten times higher.
            FormulaData W1 = EMA(Price, N5);
            W1.Name = "W1";

            FormulaData W2 = EMA(Price, N6);
            W2.Name = "W2";

            FormulaData W3 = EMA(Price, N7);
            W3.Name = "W3";

            FormulaData W4 = EMA(Price, N8);
            W4.Name = "W4";

            // Each IF tests one strict descending order of D1..D4. Because the orders are strict,
            // at most one test can pass on a bar, and any tie between EMAs makes every test fail.
            // The fully stacked order D1>D2>D3>D4 scores 5, and orders further from it score 4
            // down to 1.
            FormulaData DP5 = IF((D1 > D2) & (D2 > D3) & (D3 > D4), 5, 0);
            DP5.Name = "DP5";

            FormulaData DP4C1 = IF((D1 > D2) & (D2 > D4) & (D4 > D3), 4, 0);
            DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF((D1 > D3) & (D3 > D2) & (D2 > D4), 4, 0);
            DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF((D2 > D1) & (D1 > D3) & (D3 > D4), 4, 0);
            DP4C3.Name = "DP4C3";
            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
            DP4.Name = "DP4";

            FormulaData DP3 = IF((D2 > D1) & (D1 > D4) & (D4 > D3), 3, 0);
            DP3.Name = "DP3";

            FormulaData DP2C1 = IF((D1 > D3) & (D3 > D4) & (D4 > D2), 2, 0);
            DP2C1.Name = "DP2C1";
            FormulaData DP2C2 = IF((D1 > D4) & (D4 > D2) & (D2 > D3), 2, 0);
            DP2C2.Name = "DP2C2";
            FormulaData DP2C3 = IF((D2 > D3) & (D3 > D1) & (D1 > D4), 2, 0);
            DP2C3.Name = "DP2C3";
            FormulaData DP2C4 = IF((D3 > D1) & (D1 > D2) & (D2 > D4), 2, 0);
            DP2C4.Name = "DP2C4";
            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
            DP2.Name = "DP2";

            // Only 22 of the 24 possible orders are scored. D2>D4>D1>D3 and D3>D1>D4>D2 match no
            // test and leave DRank at 0.
            FormulaData DP1C1 = IF((D1 > D4) & (D4 > D3                      ) & (D3 > D2), 1, 0);
            DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = IF((D3 > D2) & (D2 > D1                      ) & (D1 > D4), 1, 0);
            DP1C2.Name = "DP1C2";
            FormulaData DP1 = DP1C1 + DP1C2;
            DP1.Name = "DP1";

            // Each negative score is the exact reverse of the positive order with the same weight.
            // For example, D4>D3>D2>D1 scores -5, mirroring DP5.
            FormulaData DM5 = IF((D4 > D3) & (D3 > D2) & (D2 > D1), -5, 0);
            DM5.Name = "DM5";


            FormulaData DM4C1 = IF((D3 > D4) & (D4 > D2) & (D2 > D1), -4, 0);
            DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = IF((D4 > D2) & (D2 > D3) & (D3 > D1), -4, 0);
            DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = IF((D4 > D3) & (D3 > D1) & (D1 > D2), -4, 0);
            DM4C3.Name = "DM4C3";
            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
            DM4.Name = "DM4";

            FormulaData DM3 = IF((D3 > D4) & (D4 > D1) & (D1 > D2), -3, 0);
            DM3.Name = "DM3";

            FormulaData DM2C1 = IF((D2 > D4) & (D4 > D3) & (D3 > D1), -2, 0);
            DM2C1.Name = "DM2C1";
            FormulaData DM2C2 = IF((D3 > D2) & (D2 > D4) & (D4 > D1), -2, 0);
            DM2C2.Name = "DM2C2";
            FormulaData DM2C3 = IF((D4 > D1) & (D1 > D3) & (D3 > D2), -2, 0);
            DM2C3.Name = "DM2C3";
            FormulaData DM2C4 = IF((D4 > D2) & (D2 > D1) & (D1 > D3), -2, 0);
            DM2C4.Name = "DM2C4";
            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
            DM2.Name = "DM2";

            FormulaData DM1C1 = IF((D2 > D3) & (D3 > D4) & (D4 > D1), -1, 0);
            DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = IF((D4 > D1) & (D1 > D2) & (D2 > D3), -1, 0);
            DM1C2.Name = "DM1C2";
            FormulaData DM1 = DM1C1 + DM1C2;
            DM1.Name = "DM1";

            // Only one term can be non-zero on a bar, so the sum is just that bar's score, an
            // integer from -5 to 5.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";


            // The weekly group uses the same 22 orders with scores multiplied by ten. WRank can
            // therefore only be 0 or ±10..±50 in steps of 10.
            FormulaData WP5 = IF((W1 > W2) & (W2 > W3) & (W3 > W4), 50, 0);
            WP5.Name = "WP5";

            FormulaData WP4C1 = IF((W1 > W2) & (W2 > W4) & (W4 > W3), 40, 0);
            WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = IF((W1 > W3) & (W3 > W2) & (W2 > W4), 40, 0);
            WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = IF((W2 > W1) & (W1 > W3) & (W3 > W4), 40, 0);
            WP4C3.Name = "WP4C3";
            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
            WP4.Name = "WP4";

            FormulaData WP3 = IF((W2 > W1) & (W1 > W4) & (W4 > W3), 30, 0);
            WP3.Name = "WP3";

            FormulaData WP2C1 = IF((W1 > W3) & (W3 > W4) & (W4 > W2), 20, 0);
            WP2C1.Name = "WP2C1";
            FormulaData WP2C2 = IF((W1 > W4) & (W4 > W2) & (W2 > W3), 20, 0);
            WP2C2.Name = "WP2C2";
            FormulaData WP2C3 = IF((W2 > W3) & (W3 > W1) & (W1 > W4), 20, 0);
            WP2C3.Name = "WP2C3";
            FormulaData WP2C4 = IF((W3 > W1) & (W1 > W2) & (W2 > W4), 20, 0);
            WP2C4.Name = "WP2C4";
            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
            WP2.Name = "WP2";

            FormulaData WP1C1 = IF((W1 > W4) & (W4 > W3                      ) & (W3 > W2), 10, 0);
            WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = IF((W3 > W2) & (W2 > W1                      ) & (W1 > W4), 10, 0);
            WP1C2.Name = "WP1C2";
            FormulaData WP1 = WP1C1 + WP1C2;
            WP1.Name = "WP1";

            FormulaData WM5 = IF((W4 > W3) & (W3 > W2) & (W2 > W1), -50, 0);
            WM5.Name = "WM5";


            FormulaData WM4C1 = IF((W3 > W4) & (W4 > W2) & (W2 > W1), -40, 0);
            WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = IF((W4 > W2) & (W2 > W3) & (W3 > W1), -40, 0);
            WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = IF((W4 > W3) & (W3 > W1) & (W1 > W2), -40, 0);
            WM4C3.Name = "WM4C3";
            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
            WM4.Name = "WM4";

            FormulaData WM3 = IF((W3 > W4) & (W4 > W1) & (W1 > W2), -30, 0);
            WM3.Name = "WM3";

            FormulaData WM2C1 = IF((W2 > W4) & (W4 > W3) & (W3 > W1), -20, 0);
            WM2C1.Name = "WM2C1";
            FormulaData WM2C2 = IF((W3 > W2) & (W2 > W4) & (W4 > W1), -20, 0);
            WM2C2.Name = "WM2C2";
            FormulaData WM2C3 = IF((W4 > W1) & (W1 > W3) & (W3 > W2), -20, 0);
            WM2C3.Name = "WM2C3";
            FormulaData WM2C4 = IF((W4 > W2) & (W2 > W1) & (W1 > W3), -20, 0);
            WM2C4.Name = "WM2C4";
            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
            WM2.Name = "WM2";

            FormulaData WM1C1 = IF((W2 > W3) & (W3 > W4) & (W4 > W1), -10, 0);
            WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = IF((W4 > W1) & (W1 > W2) & (W2 > W3), -10, 0);
            WM1C2.Name = "WM1C2";
            FormulaData WM1 = WM1C1 + WM1C2;
            WM1.Name = "WM1";

            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";

            // TRank keeps WRank's tens and adds DRank as the units. For example, W2>W1>W3>W4 gives
            // WRank 40 and D1>D2>D3>D4 gives DRank 5, so TRank is 45.
            FormulaData TRank = DRank + WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");

            // Because WRank is a multiple of 10, these bands split it as follows. Strong covers 40
            // and 50, StrongReject 20 and 30, Weak 10, WeakReject -10, VWeak -20 and -30, and
            // VWeakReject -40 and -50. Each band fills between WRank and 0.
            FormulaData Strong = FILLRGN(WRank >= 33.32, WRank, 0);
            Strong.SetAttrs("Brush#80008000");
            FormulaData StrongReject = FILLRGN((WRank <= 33.31) & (WRank > 16.66), WRank, 0);
            StrongReject.SetAttrs("Brush#8000FF00");
            FormulaData Weak = FILLRGN((WRank < 16.65) & (WRank > 0), WRank, 0);
            Weak.SetAttrs("Brush#FFADFF2F");
            // A WRank of 0 falls in no band, because Weak needs a value above 0 and WeakReject a
            // value below 0.
            FormulaData WeakReject = FILLRGN((WRank < 0) & (WRank >= -16.65), WRank, 0);
            WeakReject.SetAttrs("Brush#FFFFA500");
            FormulaData VWeak = FILLRGN((WRank <= -16.66) & (WRank >= -33.31), WRank, 0);
            VWeak.SetAttrs("Brush#80FF0000");
            FormulaData VWeakReject = FILLRGN(WRank <= -33.32, WRank, 0);
            VWeakReject.SetAttrs("Brush#808B008B");

            // TRank minus WRank equals DRank. So TDir shades the gap between the two lines when
            // DRank is positive, and WDir when it is negative. When DRank is 0, neither fills.
            FormulaData TDir = FILLRGN(TRank > WRank, TRank, WRank);
            TDir.SetAttrs("Brush#FF0000FF");
            FormulaData WDir = FILLRGN(TRank < WRank, TRank, WRank);
            WDir.SetAttrs("Brush#FFFF0000");

            // The order of this array is the order of the outputs. DRank has no line of its own
            // and shows only through TRank and the TDir and WDir fills.
            return new FormulaPackage(new FormulaData[] {WRank, TRank, Strong, StrongReject, Weak, WeakReject,
                VWeak, VWeakReject, TDir, WDir}, ""
            );

        }

        /// <summary>
        /// This is the display name. The empty Description adds no text.
        /// </summary>
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }
    }
}
