/*
 * Defines four chart formulas that turn bar prices into derived series and hand selected ones back
 * to the host in a FormulaPackage. The first scores how four lagged EMAs of the open-close
 * midpoint are ordered, at a short and a long period, and flags bars where the combined score
 * crosses below the long-period score. The other three average open, high, low and close, take
 * four EMAs of that price and measure their spread. Two of them plot the spread with a 30-bar band
 * and shaded areas, and one returns only the bars where the spread crosses above zero. Each Run
 * assigns DataProvider first and builds every series after that assignment.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Scores each bar by the strict order of four EMAs of the same price taken 0, 1, 2 and 3 bars
    /// back, once at a short period and once at a long one, and emits an event from the combined
    /// score.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_Ref_Price_Short : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Period for the D1..D4 EMAs; N2 below serves W1..W4.
        /// </summary>
        public double N1;
        public double N2;

        public HK_4_EMA_Rank_w_MTF_w_Ref_Price_Short()
        {
            // Registers N1 with default 4 and bounds 2..200; N2 gets default 10 and bounds 4..400.
            AddParam("N1", "4", "2", "200", "", FormulaParamType.ParamInt);
            AddParam("N2", "10", "4", "400", "", FormulaParamType.ParamInt);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Midpoint of each bar's open and close, e.g. open 10 and close 12 give 11.
            FormulaData D = (OPEN + CLOSE) / 2;
            D.Name = "D";

            // D1..D4 apply the same N1-period EMA to D shifted by 0, 1, 2 and 3 bars, so their
            // order shows how the smoothed midpoint has moved over recent bars; in a steady rise
            // D1 > D2 > D3 > D4.
            FormulaData D1 = EMA(D, N1);
            D1.Name = "D1";
            D1.SetAttrs("width2,colorGreen");

            FormulaData D2 = EMA(REF(D, 1), N1);
            D2.Name = "D2";
            D2.SetAttrs("width2,ColorRed");

            FormulaData D3 = EMA(REF(D, 2), N1);
            D3.Name = "D3";
            D3.SetAttrs("width2,ColorBlue");

            FormulaData D4 = EMA(REF(D, 3), N1);
            D4.Name = "D4";
            D4.SetAttrs("Width2,ColorBlack");

            // W1..W4 repeat the four lags with the longer N2 period.
            FormulaData W1 = EMA(D, N2);
            W1.Name = "W1";
            W1.SetAttrs("width2,colorGreen");

            FormulaData W2 = EMA(REF(D, 1), N2);
            W2.Name = "W2";
            W2.SetAttrs("width2,ColorRed");

            FormulaData W3 = EMA(REF(D, 2), N2);
            W3.Name = "W3";
            W3.SetAttrs("width2,ColorBlue");

            FormulaData W4 = EMA(REF(D, 3), N2);
            W4.Name = "W4";
            W4.SetAttrs("Width2,ColorBlack");

            #region D ranking
            // Each IF tests one strict descending order of D1..D4 and yields its score or 0. The
            // orders are distinct, so at most one test holds on a bar, and the sums below pick out
            // a single score from -5 to 5. Mirrored orders get opposite scores: D1>D2>D3>D4 gives
            // 5 and D4>D3>D2>D1 gives -5.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            DP5.Name = "DP5";

            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4C1.Name = "DP4C1";

            // For D1=10.4, D2=10.1, D3=10.3 and D4=9.9 the order is D1>D3>D2>D4, so only this test
            // fires and DRank becomes 4.
            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4C2.Name = "DP4C2";

            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4C3.Name = "DP4C3";

            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
            DP4.Name = "DP4";

            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
            DP3.Name = "DP3";

            FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
            DP2C1.Name = "DP2C1";

            FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
            DP2C2.Name = "DP2C2";

            FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
            DP2C3.Name = "DP2C3";

            FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
            DP2C4.Name = "DP2C4";

            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
            DP2.Name = "DP2";

            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            DP1C1.Name = "DP1C1";

            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            DP1C2.Name = "DP1C2";

            FormulaData DP1 = DP1C1 + DP1C2;
            DP1.Name = "DP1";

            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
            DM5.Name = "DM5";

            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            DM4C1.Name = "DM4C1";

            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            DM4C2.Name = "DM4C2";

            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            DM4C3.Name = "DM4C3";

            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
            DM4.Name = "DM4";

            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
            DM3.Name = "DM3";

            FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
            DM2C1.Name = "DM2C1";

            FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
            DM2C2.Name = "DM2C2";

            FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
            DM2C3.Name = "DM2C3";

            FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
            DM2C4.Name = "DM2C4";

            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
            DM2.Name = "DM2";

            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            DM1C1.Name = "DM1C1";

            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            DM1C2.Name = "DM1C2";

            FormulaData DM1 = DM1C1 + DM1C2;
            DM1.Name = "DM1";

            // Two of the 24 orders, D2>D4>D1>D3 and D3>D1>D4>D2, match no test, and any tie fails
            // every strict comparison, so those bars score 0.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";
            #endregion

            #region W ranking
            // Applies the same order table to W1..W4 with scores scaled by ten. WRank is therefore
            // a multiple of 10 from -50 to 50 and never shares a value with DRank.
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            WP5.Name = "WP5";

            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            WP4C1.Name = "WP4C1";

            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            WP4C2.Name = "WP4C2";

            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            WP4C3.Name = "WP4C3";

            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
            WP4.Name = "WP4";

            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
            WP3.Name = "WP3";

            FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
            WP2C1.Name = "WP2C1";

            FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
            WP2C2.Name = "WP2C2";

            FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
            WP2C3.Name = "WP2C3";

            FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
            WP2C4.Name = "WP2C4";

            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
            WP2.Name = "WP2";

            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            WP1C1.Name = "WP1C1";

            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            WP1C2.Name = "WP1C2";

            FormulaData WP1 = WP1C1 + WP1C2;
            WP1.Name = "WP1";

            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            WM5.Name = "WM5";

            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            WM4C1.Name = "WM4C1";

            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            WM4C2.Name = "WM4C2";

            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            WM4C3.Name = "WM4C3";

            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
            WM4.Name = "WM4";

            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
            WM3.Name = "WM3";

            FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
            WM2C1.Name = "WM2C1";

            FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
            WM2C2.Name = "WM2C2";

            FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
            WM2C3.Name = "WM2C3";

            FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
            WM2C4.Name = "WM2C4";

            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
            WM2.Name = "WM2";

            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            WM1C1.Name = "WM1C1";

            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            WM1C2.Name = "WM1C2";

            FormulaData WM1 = WM1C1 + WM1C2;
            WM1.Name = "WM1";

            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";
            #endregion

            // Because DRank stays within ±5 and WRank moves in steps of 10, TRank keeps both
            // readings, e.g. WRank 40 and DRank -2 give 38.
            FormulaData TRank = DRank + WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");

            // TRank minus WRank is exactly DRank, so TRank is below WRank only when DRank is
            // negative. The crossing therefore follows the short-period score turning negative,
            // whatever the long-period score is.
            FormulaData Event = CROSSBELOW(TRank, WRank);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Oscillator of the gap between the fastest and slowest of four EMAs of the bar's average
    /// price, with a band around its 30-bar mean and shading above and below zero.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Spread : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// EMA periods, by default 5, 10, 20 and 30; each accepts 0 to 300.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_EMA_Spread()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.ParamInt);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Average of open, high, low and close, e.g. 10, 14, 8 and 12 give 11.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            // Despite the names, SMA1..SMA4 are exponential averages.
            FormulaData SMA1 = EMA(Price, P1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = EMA(Price, P2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = EMA(Price, P3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = EMA(Price, P4);
            SMA4.Name = "SMA4";

            // The differences telescope to SMA1 - SMA4: with 105, 103, 101 and 100 the terms are 2
            // + 2 + 1 = 5. Only P1 and P4 change the result because the SMA2 and SMA3 terms
            // cancel.
            FormulaData Spread = SMA1 - SMA2 + (SMA2 - SMA3) + (SMA3 - SMA4);
            Spread.Name = "Spread";
            Spread.SetAttrs("Width2,ColorBlack");

            // Band of 1.3185 standard deviations on either side of the spread's 30-bar mean; the
            // 30 is fixed and does not follow P1..P4.
            FormulaData UZ = MA(Spread, 30) + 1.3185 * STD(Spread, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ = MA(Spread, 30) - 1.3185 * STD(Spread, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // Shades between zero and the spread only on bars where the spread is positive.
            // Series2 does the same for negative bars, and a bar at exactly zero gets neither.
            FormulaData Series1 = FILLRGN(Spread > 0, 0, Spread);
            Series1.SetAttrs("Brush#50008000");

            FormulaData Series2 = FILLRGN(Spread < 0, 0, Spread);
            Series2.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Spread, UZ, LZ, Series1, Series2 }, "");
            
        }

        public override string LongName
        {
            get { return "Osc Spread"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Same oscillator as the plain spread, but it weights the three EMA gaps 1, 2 and 3 and
    /// divides by their total.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Spread_Weighted : JalveVel.Edge.Scripting.FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_EMA_Spread_Weighted()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.ParamInt);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            FormulaData SMA1 = EMA(Price, P1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = EMA(Price, P2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = EMA(Price, P3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = EMA(Price, P4);
            SMA4.Name = "SMA4";

            // Expands to (SMA1 + SMA2 + SMA3 - 3*SMA4) / 6, so P2 and P3 now count. With 105, 103,
            // 101 and 100 the gaps 2, 2 and 1 give (2 + 4 + 3) / 6 = 1.5. If all three gaps equal
            // g, the result is g.
            FormulaData Spread = (SMA1 - SMA2 + 2 * (SMA2 - SMA3) + 3 * (SMA3 - SMA4)) / 6;
            Spread.Name = "Spread";
            Spread.SetAttrs("Width2,ColorBlack");

            // The band and fills match the unweighted version, applied to the weighted spread.
            FormulaData UZ = MA(Spread, 30) + 1.3185 * STD(Spread, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ = MA(Spread, 30) - 1.3185 * STD(Spread, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData Series1 = FILLRGN(Spread > 0, 0, Spread);
            Series1.SetAttrs("Brush#50008000");

            FormulaData Series2 = FILLRGN(Spread < 0, 0, Spread);
            Series2.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Spread, UZ, LZ, Series1, Series2 }, "");

        }

        public override string LongName
        {
            get { return "Osc Spread"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Computes the plain telescoped spread and returns only the bars where it crosses above zero.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Spread_XA0 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_EMA_Spread_XA0()
        {
            AddParam("P1", "5", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P2", "10", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P3", "20", "0", "300", "", FormulaParamType.ParamInt);
            AddParam("P4", "30", "0", "300", "", FormulaParamType.ParamInt);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";

            FormulaData SMA1 = EMA(Price, P1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = EMA(Price, P2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = EMA(Price, P3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = EMA(Price, P4);
            SMA4.Name = "SMA4";

            // Equals SMA1 - SMA4, as in the plain spread formula.
            FormulaData Spread = SMA1 - SMA2 + (SMA2 - SMA3) + (SMA3 - SMA4);
            Spread.Name = "Spread";
            Spread.SetAttrs("Width2,ColorBlack");

            FormulaData UZ = MA(Spread, 30) + 1.3185 * STD(Spread, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ = MA(Spread, 30) - 1.3185 * STD(Spread, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            // The spread rises through zero when the P1 EMA moves above the P4 EMA, so this marks
            // the fast average overtaking the slow one.
            FormulaData Event = CROSSABOVE(Spread, 0);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
