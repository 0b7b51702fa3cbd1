/*
 * Builds a chart panel that scores each bar's balance between the H, L, O and C series, smooths
 * that score with ten exponential averages of periods 9 through 90, and turns the sign of each
 * average into an on/off flag. Run is the only working method: it takes the data provider and
 * derives every series from H, L, O and C in one chain of series arithmetic. The flags are summed
 * into a 0 to 100 total with a 3-bar average. Each flag is also drawn as a filled horizontal
 * strip, with the longest period at the top, and all shown series are returned in one
 * FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the class under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_9_Thru_90 : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_9_Thru_90() { }

        /// <summary>
        /// Builds every output series in order; each later series depends only on ones defined
        /// above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series arithmetic below runs.
            DataProvider = DP;

            // When H equals L the range is zero and every ratio below would divide by zero;
            // 0.00001 takes its place so such bars stay finite, and a bar with all four values
            // equal gives 0 for every ratio.
            FormulaData THL = IF(H - L == 0, 0.00001, H - L);
            THL.Name = "THL";
            // Each ratio measures a distance within the H-L range; with O between L and H, BuRBoO
            // and BeRBoO sum to 1, and likewise BuRBoC and BeRBoC for C.
            FormulaData BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
            // At most one of the two body ratios is non-zero on a bar; when C equals O the bearish
            // branch is taken but yields 0, so both are 0.
            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0); BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
            // Mean of the three bullish ratios minus mean of the three bearish ones. Example O=10,
            // H=12, L=9, C=11, range 3: bullish 2/3+2/3+1/3=5/3, bearish 1/3+1/3+0=2/3,
            // BOP=5/9-2/9=1/3.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3; BOP.Name = "BOP";
        
            // Each flag is 1 when its EMA of BOP is zero or above and 0 when negative; periods run
            // 9 to 90 in steps of 9, so a name's number is not its period (A5 uses 9, A50 uses
            // 90).
            FormulaData A5 = IF(EMA(BOP,  9) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(BOP, 18) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(BOP, 27) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(BOP, 36) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(BOP, 45) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(BOP, 54) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(BOP, 63) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(BOP, 72) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(BOP, 81) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(BOP, 90) >= 0, 1, 0); A50.Name = "A50";
            
            // Ten 0/1 flags times 10 give 0 to 100 in steps of 10; seven non-negative averages
            // give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Three-bar MA of Total, drawn as the red line against Total's black one.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Constant reference at 50, the midpoint of Total's range, where five of ten flags are
            // on; it is given no Name.
            FormulaData focus = 50; focus.SetAttrs(" Color#FF000000,Width2,Label50");
            
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 by 10. The band
            // series are not returned; they only place the strips.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // ***** THE SIGNALS ********
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // FILLRGN shades between the two tracks where its condition holds; the on and off
            // fills share tracks and have complementary conditions, so each bar of the 90 to 100
            // strip gets one of the two brushes. Track1 is the upper edge when the flag is 1 and
            // the lower one otherwise, but the pair spans the same strip either way.
            FormulaData AR50_on = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50_on.SetAttrs("Brush#70008000");
            FormulaData AR50_off = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50_off.SetAttrs("Brush#70800000");

            // Same pattern for A45 one strip lower, 80 to 90; each following block steps down one
            // band with the next shorter period.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45_on = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_on.SetAttrs("Brush#70008000");
            FormulaData AR45_off = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_off.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40_on = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40_on.SetAttrs("Brush#70008000");
            FormulaData AR40_off = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40_off.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35_on = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35_on.SetAttrs("Brush#70008000");
            FormulaData AR35_off = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_off.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30_on = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_on.SetAttrs("Brush#70008000");
            FormulaData AR30_off = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_off.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25_on = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25_on.SetAttrs("Brush#70008000");
            FormulaData AR25_off = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25_off.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20_on = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_on.SetAttrs("Brush#70008000");
            FormulaData AR20_off = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_off.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15_on = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_on.SetAttrs("Brush#70008000");
            FormulaData AR15_off = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_off.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10_on = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_on.SetAttrs("Brush#70008000");
            FormulaData AR10_off = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_off.SetAttrs("Brush#70800000");

            // A5, the 9-period flag, takes the bottom strip from 0 to 10, so reading upward goes
            // from shortest to longest period.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5_on = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_on.SetAttrs("Brush#70008000");
            FormulaData AR5_off = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_off.SetAttrs("Brush#70800000");

            // Hides the text of all twenty track series.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // Package order: Total, TotalA and focus, then for each period from A50 down to A5 its
            // two tracks and its on and off fills.
            return new FormulaPackage(new FormulaData[] {
                Total,
                TotalA,
                focus,
                track1_AR50,
                track2_AR50,
                AR50_on,
                AR50_off,
                track1_AR45,
                track2_AR45,
                AR45_on,
                AR45_off,
                track1_AR40,
                track2_AR40,
                AR40_on,
                AR40_off,
                track1_AR35,
                track2_AR35,
                AR35_on,
                AR35_off,
                track1_AR30,
                track2_AR30,
                AR30_on,
                AR30_off,
                track1_AR25,
                track2_AR25,
                AR25_on,
                AR25_off,
                track1_AR20,
                track2_AR20,
                AR20_on,
                AR20_off,
                track1_AR15,
                track2_AR15,
                AR15_on,
                AR15_off,
                track1_AR10,
                track2_AR10,
                AR10_on,
                AR10_off,
                track1_AR5,
                track2_AR5,
                AR5_on,
                AR5_off
            }, "");
        }

        /// <summary>
        /// Display name "Bands"; the description is empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
