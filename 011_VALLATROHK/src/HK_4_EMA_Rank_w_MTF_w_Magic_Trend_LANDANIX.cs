/*
 * Scores, on each bar, how four short and four long exponential averages of the open-close
 * midpoint are ordered, and signals when that midpoint crosses above a trailing line built from
 * ATR bands. Run builds the eight averages and maps each strict ordering of a group to a fixed
 * score. It adds the short score (from -5 to 5) to the long score (from -50 to 50), and the sign
 * of the short score picks which band the trailing line follows. Only the crossing series is
 * returned; the other series are named but left out of the package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_Magic_Trend_LANDANIX : FormulaBase
    {
        /// <summary>
        /// ATR period for the trailing bands; N1 to N4 are the short average periods and N5 to N8
        /// the long ones, each registered as a parameter in the constructor.
        /// </summary>
        public double AN;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;

        public HK_4_EMA_Rank_w_MTF_w_Magic_Trend_LANDANIX()
        {
            // Each parameter is registered under its field's name. The first numeric string is the
            // default, so the short periods start at 3, 6, 9, 12 and the long ones at 15, 30, 45,
            // 60.
            AddParam("AN", "5", "0", "100", "", FormulaParamType.Standard);
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Standard);
            AddParam("N2", "6", "0", "100", "", FormulaParamType.Standard);
            AddParam("N3", "9", "0", "100", "", FormulaParamType.Standard);
            AddParam("N4", "12", "0", "100", "", FormulaParamType.Standard);
            AddParam("N5", "15", "0", "100", "", FormulaParamType.Standard);
            AddParam("N6", "30", "0", "100", "", FormulaParamType.Standard);
            AddParam("N7", "45", "0", "100", "", FormulaParamType.Standard);
            AddParam("N8", "60", "0", "100", "", FormulaParamType.Standard);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // The provider is assigned before any series is built, since O, C, H, L and ATR below
            // draw on it; price is the midpoint of each bar's open and close.
            FormulaData price = (O + C) / 2; price.Name = "Price";

            FormulaData D1 = EMA(price, N1); D1.Name = "D1";
            FormulaData D2 = EMA(price, N2); D2.Name = "D2";
            FormulaData D3 = EMA(price, N3); D3.Name = "D3";
            FormulaData D4 = EMA(price, N4); D4.Name = "D4";
            FormulaData W1 = EMA(price, N5); W1.Name = "W1";
            FormulaData W2 = EMA(price, N6); W2.Name = "W2";
            FormulaData W3 = EMA(price, N7); W3.Name = "W3";
            FormulaData W4 = EMA(price, N8); W4.Name = "W4";

            // Each IF tests one strict ordering of D1 to D4 from highest to lowest, so any tie
            // matches nothing. A bar has only one ordering, so at most one condition in these
            // blocks is true and DRank takes that single score. Of the 24 orderings, 22 are
            // scored; D2>D4>D1>D3 and D3>D1>D4>D2 give 0, as ties do.
            FormulaData DP5 = IF((D1 > D2) & (D2 > D3) & (D3 > D4), 5, 0); DP5.Name = "DP5";

            FormulaData temp1 = IF((D1 > D2) & (D2 > D4) & (D4 > D3), 4, 0); temp1.Name = "DP4C1";
            FormulaData temp2 = IF((D1 > D3) & (D3 > D2) & (D2 > D4), 4, 0); temp2.Name = "DP4C2";
            FormulaData temp3 = IF((D2 > D1) & (D1 > D3) & (D3 > D4), 4, 0); temp3.Name = "DP4C3";
            // temp1 to temp3 are reassigned only after this sum is taken, so each block's total
            // holds only its own conditions.
            FormulaData DP4 = temp1 + temp2 + temp3;
            DP4.Name = "DP4";

            FormulaData DP3 = IF((D2 > D1) & (D1 > D4) & (D4 > D3), 3, 0); DP3.Name = "DP3";

            temp1 = IF((D1 > D3) & (D3 > D4) & (D4 > D2), 2, 0); temp1.Name = "DP2C1";
            temp2 = IF((D1 > D4) & (D4 > D2) & (D2 > D3), 2, 0); temp2.Name = "DP2C2";
            temp3 = IF((D2 > D3) & (D3 > D1) & (D1 > D4), 2, 0); temp3.Name = "DP2C3";
            FormulaData temp4 = IF((D3 > D1) & (D1 > D2) & (D2 > D4), 2, 0); temp4.Name = "DP2C4";
            FormulaData DP2 = temp1 + temp2 + temp3 + temp4;
            DP2.Name = "DP2";

            temp1 = IF((D1 > D4) & (D4 > D3) & (D3 > D2), 1, 0); temp1.Name = "DP1C1";
            temp2 = IF((D3 > D2) & (D2 > D1) & (D1 > D4), 1, 0); temp2.Name = "DP1C2";
            FormulaData DP1 = temp1 + temp2;
            DP1.Name = "DP1";

            // Each negative ordering is the reverse of a positive one with the same magnitude, so
            // D4>D3>D2>D1 gives -5, mirroring DP5.
            FormulaData DM5 = IF((D4 > D3) & (D3 > D2) & (D2 > D1), -5, 0); DM5.Name = "DM5";

            temp1 = IF((D3 > D4) & (D4 > D2) & (D2 > D1), -4, 0); temp1.Name = "DM4C1";
            temp2 = IF((D4 > D2) & (D2 > D3) & (D3 > D1), -4, 0); temp2.Name = "DM4C2";
            temp3 = IF((D4 > D3) & (D3 > D1) & (D1 > D2), -4, 0); temp3.Name = "DM4C3";
            FormulaData DM4 = temp1 + temp2 + temp3;
            DM4.Name = "DM4";

            FormulaData DM3 = IF((D3 > D4) & (D4 > D1) & (D1 > D2), -3, 0); DM3.Name = "DM3";

            temp1 = IF((D2 > D4) & (D4 > D3) & (D3 > D1), -2, 0); temp1.Name = "DM2C1";
            temp2 = IF((D3 > D2) & (D2 > D4) & (D4 > D1), -2, 0); temp2.Name = "DM2C2";
            temp3 = IF((D4 > D1) & (D1 > D3) & (D3 > D2), -2, 0); temp3.Name = "DM2C3";
            temp4 = IF((D4 > D2) & (D2 > D1) & (D1 > D3), -2, 0); temp4.Name = "DM2C4";
            FormulaData DM2 = temp1 + temp2 + temp3 + temp4;
            DM2.Name = "DM2";

            temp1 = IF((D2 > D3) & (D3 > D4) & (D4 > D1), -1, 0); temp1.Name = "DM1C1";
            temp2 = IF((D4 > D1) & (D1 > D2) & (D2 > D3), -1, 0); temp2.Name = "DM1C2";
            FormulaData DM1 = temp1 + temp2;
            DM1.Name = "DM1";

            // DRank is therefore a whole number from -5 to 5.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";

            // The same ordering table is applied to W1 to W4 with scores ten times larger, so
            // WRank is a multiple of 10 from -50 to 50.
            FormulaData WP5 = IF((W1 > W2) & (W2 > W3) & (W3 > W4), 50, 0); WP5.Name = "WP5";

            temp1 = IF((W1 > W2) & (W2 > W4) & (W4 > W3), 40, 0); temp1.Name = "WP4C1";
            temp2 = IF((W1 > W3) & (W3 > W2) & (W2 > W4), 40, 0); temp2.Name = "WP4C2";
            temp3 = IF((W2 > W1) & (W1 > W3) & (W3 > W4), 40, 0); temp3.Name = "WP4C3";
            FormulaData WP4 = temp1 + temp2 + temp3;
            WP4.Name = "WP4";

            FormulaData WP3 = IF((W2 > W1) & (W1 > W4) & (W4 > W3), 30, 0); WP3.Name = "WP3";

            temp1 = IF((W1 > W3) & (W3 > W4) & (W4 > W2), 20, 0); temp1.Name = "WP2C1";
            temp2 = IF((W1 > W4) & (W4 > W2) & (W2 > W3), 20, 0); temp2.Name = "WP2C2";
            temp3 = IF((W2 > W3) & (W3 > W1) & (W1 > W4), 20, 0); temp3.Name = "WP2C3";
            temp4 = IF((W3 > W1) & (W1 > W2) & (W2 > W4), 20, 0); temp4.Name = "WP2C4";
            FormulaData WP2 = temp1 + temp2 + temp3 + temp4;
            WP2.Name = "WP2";

            temp1 = IF((W1 > W4) & (W4 > W3) & (W3 > W2), 10, 0); temp1.Name = "WP1C1";
            temp2 = IF((W3 > W2) & (W2 > W1) & (W1 > W4), 10, 0); temp2.Name = "WP1C2";
            FormulaData WP1 = temp1 + temp2;
            WP1.Name = "WP1";

            FormulaData WM5 = IF((W4 > W3) & (W3 > W2) & (W2 > W1), -50, 0); WM5.Name = "WM5";

            temp1 = IF((W3 > W4) & (W4 > W2) & (W2 > W1), -40, 0); temp1.Name = "WM4C1";
            temp2 = IF((W4 > W2) & (W2 > W3) & (W3 > W1), -40, 0); temp2.Name = "WM4C2";
            temp3 = IF((W4 > W3) & (W3 > W1) & (W1 > W2), -40, 0); temp3.Name = "WM4C3";
            FormulaData WM4 = temp1 + temp2 + temp3;
            WM4.Name = "WM4";

            FormulaData WM3 = IF((W3 > W4) & (W4 > W1) & (W1 > W2), -30, 0); WM3.Name = "WM3";

            temp1 = IF((W2 > W4) & (W4 > W3) & (W3 > W1), -20, 0); temp1.Name = "WM2C1";
            temp2 = IF((W3 > W2) & (W2 > W4) & (W4 > W1), -20, 0); temp2.Name = "WM2C2";
            temp3 = IF((W4 > W1) & (W1 > W3) & (W3 > W2), -20, 0); temp3.Name = "WM2C3";
            temp4 = IF((W4 > W2) & (W2 > W1) & (W1 > W3), -20, 0); temp4.Name = "WM2C4";
            FormulaData WM2 = temp1 + temp2 + temp3 + temp4;
            WM2.Name = "WM2";

            temp1 = IF((W2 > W3) & (W3 > W4) & (W4 > W1), -10, 0); temp1.Name = "WM1C1";
            temp2 = IF((W4 > W1) & (W1 > W2) & (W2 > W3), -10, 0); temp2.Name = "WM1C2";
            FormulaData WM1 = temp1 + temp2;
            WM1.Name = "WM1";

            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";

            // Example: D1>D2>D3>D4 gives DRank 5 and W2>W1>W3>W4 gives WRank 40, so TRank is 45.
            FormulaData TRank = DRank + WRank;
            TRank.Name = "TRank"; TRank.SetAttrs("width2,ColorBlack");

            // mh sits one ATR below the highest low over the four-bar window, and ml sits one ATR
            // above the lowest high.
            FormulaData mh = MAX(L, HHV(L, 4)) - ATR(AN); mh.Name = "mh";
            FormulaData ml = MIN(H, LLV(H, 4)) + ATR(AN); ml.Name = "ml";
            // Because TRank is DRank plus WRank, TRank > WRank holds exactly when DRank > 0, and
            // TRank < WRank exactly when DRank < 0. With DRank 5 from the example, MT is the
            // larger of this bar's and the previous bar's mh. A negative DRank gives the smaller
            // of the two ml values, and DRank 0 makes MT equal price.
            FormulaData MT = IF(TRank > WRank, MAX(mh, REF(mh, 1)), IF(TRank < WRank, MIN(ml, REF(ml, 1)), price));
            MT.Name = "MT"; MT.SetAttrs("Width2,ColorBlack");

            // Event marks bars where price crosses above MT; on bars with DRank 0, price equals MT
            // and so is not above it.
            FormulaData Event = CROSSABOVE(price, MT); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");

            // Only Event is handed back, so TRank and MT, despite their display attributes, are
            // not in the returned package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The display name matches the name of the single returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
