/*
 * Builds a chart indicator from bar data that tests price change over ten lookbacks (13, 26, … 130
 * bars) and shows each result as a flag. Each flag is 1 when a range-scaled, volume-scaled price
 * change is zero or positive, and 0 otherwise. The ten flags are added and scaled into a 0 to 100
 * score, which is also smoothed. Each flag also drives one horizontal strip in a fixed ladder of
 * constant bands, filled green or red. Everything is built inside one Run call, and the flag, band
 * and track series must exist before the fills and the returned package that refer to them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" user category, next to the other HK formulas.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_13_Thru_130 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_13_Thru_130()
        {

        }
        public override string LongName => "Bands";
        public override string Description => "";
        /// <summary>
        /// Builds every series as a FormulaData expression and returns them in one FormulaPackage:
        /// Total and TotalA first, then four series per lookback from 130 down to 13, for 42 series
        /// in all.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series below is built, because the later
            // expressions read bar data through base members such as H, L, C and V.
            DataProvider = DP;

            // The band count is 11, so the 0 to 110 range below splits into 11 equal steps.
            FormulaData cycle = (FormulaData)11;
            cycle.Name = "width";
            FormulaData lowest = (FormulaData)0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110;
            highest.Name = "highest";
            // BandWidth = (110 - 0) / 11 = 10. If highest, lowest or cycle changes, every band and
            // every strip boundary below moves with it.
            FormulaData BandWidth = (highest - lowest) / cycle;
            BandWidth.Name = "BandWidth";

            // Each band is one BandWidth below the one before, so band1 = 100, band2 = 90 and so
            // on. These constants reach the output only through the track series built from them.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // After eleven steps band11 lands on lowest (0), so the ten strips fill 0 to 100 with
            // no gap.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // A single days variable is reused and stepped by 13 before each flag. Each assignment
            // must stay directly above the expression that uses it, because the value is read when
            // that expression is built.
            double days = 13;
            // High minus low over its 13-bar EMA is divided by volume over its 13-bar EMA, then
            // multiplied by C minus the close 13 bars back. When both ratios are positive, the
            // flag follows the sign of that price change. For example, a close of 50 against 48
            // thirteen bars back gives 1, and against 52 gives 0.
            FormulaData A5 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";
            days = 26;
            // Same test as A5 with a 26-bar lookback. Each later flag adds another 13 bars, up to
            // 130 for A50.
            FormulaData A10 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";
            days = 39;
            FormulaData A15 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";
            days = 52;
            FormulaData A20 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";
            days = 65;
            FormulaData A25 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";
            days = 78;
            FormulaData A30 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";
            days = 91;
            FormulaData A35 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";
            days = 104;
            FormulaData A40 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";
            days = 117;
            FormulaData A45 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";
            days = 130;
            FormulaData A50 = IF((((H - L) / EMA(H - L, days)) / (V / EMA(V, days)) * (C - REF(C, days))) >= (FormulaData)0, (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";

            // The ten 0/1 flags are summed and multiplied by 10, so Total runs from 0 to 100 in
            // steps of 10. For example, 7 flags at 1 gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 +  A50) * (FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar simple average of Total, so three bars of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //AR50
            FormulaData TR150 = IF(A50 == (FormulaData)1, band1, band2);
            // The 130-bar flag owns the top strip, between band1 (100) and band2 (90). When A50 is
            // 1, track 1 takes the upper band; when A50 is 0, it takes the lower one.
            TR150.Name = "track1_AR50";
            TR150.SetAttrs("width2,ColorBlack");
            // Track 2 takes whichever band track 1 did not. The pair always bounds the same 90 to
            // 100 strip, and only their order changes with the flag.
            FormulaData TR250 = IF(A50 == (FormulaData)1, band2, band1);
            TR250.Name = "track2_AR50";
            TR250.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A50 is 1, using the green brush.
            FormulaData FL50G = FILLRGN(A50 == (FormulaData)1, TR150, TR250);
            FL50G.SetAttrs("Brush#70008000"); //TransparentGreen
            // Fills the same strip on bars where A50 is 0, using the red brush. Each bar gets
            // exactly one of the two fills.
            FormulaData FL50R = FILLRGN(A50 == (FormulaData)0, TR150, TR250);
            FL50R.SetAttrs("Brush#70800000"); //TransparentRed

            //AR45
            FormulaData TR145 = IF(A45 == (FormulaData)1, band2, band3);
            // The 117-bar flag uses the next strip down, between band2 (90) and band3 (80). The
            // same swap-and-fill pattern as A50 follows.
            TR145.Name = "track1_AR45";
            TR145.SetAttrs("width2,ColorBlack");

            FormulaData TR245 = IF(A45 == (FormulaData)1, band3, band2);
            TR245.Name = "track2_AR45";
            TR245.SetAttrs("width2,ColorBlack");

            FormulaData FL45G = FILLRGN(A45 == (FormulaData)1, TR145, TR245);
            FL45G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL45R = FILLRGN(A45 == (FormulaData)0, TR145, TR245);
            FL45R.SetAttrs("Brush#70800000"); //TransparentRed


            //AR40
            FormulaData TR140 = IF(A40 == (FormulaData)1, band3, band4);
            // The 104-bar strip spans band3 (80) to band4 (70). Each shorter lookback sits one
            // BandWidth lower.
            TR140.Name = "track1_AR40";
            TR140.SetAttrs("width2,ColorBlack");

            FormulaData TR240 = IF(A40 == (FormulaData)1, band4, band3);
            TR240.Name = "track2_AR40";
            TR240.SetAttrs("width2,ColorBlack");

            FormulaData FL40G = FILLRGN(A40 == (FormulaData)1, TR140, TR240);
            FL40G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL40R = FILLRGN(A40 == (FormulaData)0, TR140, TR240);
            FL40R.SetAttrs("Brush#70800000");//TransparentRed


            //AR35
            FormulaData TR135 = IF(A35 == (FormulaData)1, band4, band5);
            TR135.Name = "track1_AR35";
            TR135.SetAttrs("width2,ColorBlack");

            FormulaData TR235 = IF(A35 == (FormulaData)1, band5, band4);
            TR235.Name = "track2_AR35";
            TR235.SetAttrs("width2,ColorBlack");

            FormulaData FL35G = FILLRGN(A35 == (FormulaData)1, TR135, TR235);
            FL35G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL35R = FILLRGN(A35 == (FormulaData)0, TR135, TR235);
            FL35R.SetAttrs("Brush#70800000");//TransparentRed

            //AR30
            FormulaData TR130 = IF(A30 == (FormulaData)1, band5, band6);
            // The 78-bar strip spans band5 (60) to band6 (50), in the middle of the ladder.
            TR130.Name = "track1_AR30";
            TR130.SetAttrs("width2,ColorBlack");
            FormulaData TR230 = IF(A30 == (FormulaData)1, band6, band5);
            TR230.Name = "track2_AR30";
            TR230.SetAttrs("width2,ColorBlack");
            FormulaData FL30G = FILLRGN(A30 == (FormulaData)1, TR130, TR230);
            FL30G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL30R = FILLRGN(A30 == (FormulaData)0, TR130, TR230);
            FL30R.SetAttrs("Brush#70800000"); //TransparentRed

            //AR25
            FormulaData TR125 = IF(A25 == (FormulaData)1, band6, band7);
            TR125.Name = "track1_AR25";
            TR125.SetAttrs("width2,ColorBlack");
            FormulaData TR225 = IF(A25 == (FormulaData)1, band7, band6);
            TR225.Name = "track2_AR25";
            TR225.SetAttrs("width2,ColorBlack");
            FormulaData FL25G = FILLRGN(A25 == (FormulaData)1, TR125, TR225);
            FL25G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL25R = FILLRGN(A25 == (FormulaData)0, TR125, TR225);
            FL25R.SetAttrs("Brush#70800000"); //TransparentRed

            //AR20
            FormulaData TR120 = IF(A20 == (FormulaData)1, band7, band8);
            // The 52-bar strip spans band7 (40) to band8 (30).
            TR120.Name = "track1_AR20";
            TR120.SetAttrs("width2,ColorBlack");
            FormulaData TR220 = IF(A20 == (FormulaData)1, band8, band7);
            TR220.Name = "track2_AR20";
            TR220.SetAttrs("width2,ColorBlack");
            FormulaData FL20G = FILLRGN(A20 == (FormulaData)1, TR120, TR220);
            FL20G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL20R = FILLRGN(A20 == (FormulaData)0, TR120, TR220);
            FL20R.SetAttrs("Brush#70800000"); //TransparentRed

            //AR15
            FormulaData TR115 = IF(A15 == (FormulaData)1, band8, band9);
            TR115.Name = "track1_AR15";
            TR115.SetAttrs("width2,ColorBlack");
            FormulaData TR215 = IF(A15 == (FormulaData)1, band9, band8);
            TR215.Name = "track2_AR15";
            TR215.SetAttrs("width2,ColorBlack");
            FormulaData FL15G = FILLRGN(A15 == (FormulaData)1, TR115, TR215);
            FL15G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL15R = FILLRGN(A15 == (FormulaData)0, TR115, TR215);
            FL15R.SetAttrs("Brush#70800000"); //TransparentRed

            //AR10
            FormulaData TR110 = IF(A10 == (FormulaData)1, band9, band10);
            // The 26-bar strip spans band9 (20) to band10 (10).
            TR110.Name = "track1_AR10";
            TR110.SetAttrs("width2,ColorBlack");
            FormulaData TR210 = IF(A10 == (FormulaData)1, band10, band9);
            TR210.Name = "track2_AR10";
            TR210.SetAttrs("width2,ColorBlack");
            FormulaData FL10G = FILLRGN(A10 == (FormulaData)1, TR110, TR210);
            FL10G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL10R = FILLRGN(A10 == (FormulaData)0, TR110, TR210);
            FL10R.SetAttrs("Brush#70800000"); //TransparentRed

            //AR5
            FormulaData TR15 = IF(A5 == (FormulaData)1, band10, band11);
            // The 13-bar flag takes the bottom strip, between band10 (10) and band11 (0). The
            // shortest lookback sits lowest, and the strip order runs opposite to the order the
            // flags were built in.
            TR15.Name = "track1_AR5";
            TR15.SetAttrs("width2,ColorBlack");
            FormulaData TR25 = IF(A5 == (FormulaData)1, band11, band10);
            TR25.Name = "track2_AR5";
            TR25.SetAttrs("width2,ColorBlack");
            FormulaData FL5G = FILLRGN(A5 == (FormulaData)1, TR15, TR25);
            FL5G.SetAttrs("Brush#70008000"); //TransparentGreen
            FormulaData FL5R = FILLRGN(A5 == (FormulaData)0, TR15, TR25);
            FL5R.SetAttrs("Brush#70800000"); //TransparentRed
            // SETTEXTVISIBLE is called with false for all twenty track series. Total, TotalA and
            // the fills are not passed to it.
            SETTEXTVISIBLE(TR15, false);
            SETTEXTVISIBLE(TR25, false);

            SETTEXTVISIBLE(TR110, false);
            SETTEXTVISIBLE(TR210, false);

            SETTEXTVISIBLE(TR115, false);
            SETTEXTVISIBLE(TR215, false);

            SETTEXTVISIBLE(TR120, false);
            SETTEXTVISIBLE(TR220, false);

            SETTEXTVISIBLE(TR125, false);
            SETTEXTVISIBLE(TR225, false);

            SETTEXTVISIBLE(TR130, false);
            SETTEXTVISIBLE(TR230, false);

            SETTEXTVISIBLE(TR135, false);
            SETTEXTVISIBLE(TR235, false);

            SETTEXTVISIBLE(TR140, false);
            SETTEXTVISIBLE(TR240, false);

            SETTEXTVISIBLE(TR145, false);
            SETTEXTVISIBLE(TR245, false);

            SETTEXTVISIBLE(TR150, false);
            SETTEXTVISIBLE(TR250, false);

            // Each lookback contributes its group of four in a fixed order: track 1, track 2,
            // green fill, red fill. Groups run from 130 down to 13. Adding or removing a group
            // means editing both the series above and this array.
            return new FormulaPackage(new FormulaData[] { Total, 
                                        TotalA, 
                                        TR150, TR250, FL50G, FL50R,
                                        TR145, TR245, FL45G, FL45R,
                                        TR140, TR240, FL40G, FL40R,
                                        TR135, TR235, FL35G, FL35R,
                                        TR130, TR230, FL30G, FL30R,
                                        TR125, TR225, FL25G, FL25R,
                                        TR120, TR220, FL20G, FL20R,
                                        TR115, TR215, FL15G, FL15R,
                                        TR110, TR210, FL10G, FL10R,
                                        TR15, TR25, FL5G, FL5R
                                      }, "");
        }
    }
}
