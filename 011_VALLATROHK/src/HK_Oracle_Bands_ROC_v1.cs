/*
 * Computes the percentage rate of change of the close over seven lookbacks (3, 5, 8, 13, 21, 34
 * and 55 bars) and turns each into a 0/1 flag that is 1 when the change is not negative. The flags
 * are plotted two ways in one pane. A score line counts the rising lookbacks at 12.5 points each
 * and has a 3-bar average beside it. A ladder of seven fixed horizontal strips, one per lookback,
 * changes fill with that lookback's flag. Everything is rebuilt inside Run from the provider it
 * receives, and no state is kept between calls.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Formulaic = JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    /// <summary>
    /// Run is the only override that produces series; LongName and Description supply the display
    /// text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1 : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1() : base() { }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the CLOSE and REF calls below read this provider's bars.
            DataProvider = DP;
            // Percent change against the close three bars back: a move from 50 to 53 gives (53 -
            // 50) / 50 * 100 = 6. The next six lines repeat this for the longer lookbacks.
            FormulaData ROC3 = ((CLOSE - REF(CLOSE, 3)) / REF(CLOSE, 3)) * 100; ROC3.Name = "ROC3";
            FormulaData ROC5 = ((CLOSE - REF(CLOSE, 5)) / REF(CLOSE, 5)) * 100; ROC5.Name = "ROC5";
            FormulaData ROC8 = ((CLOSE - REF(CLOSE, 8)) / REF(CLOSE, 8)) * 100; ROC8.Name = "ROC8";
            FormulaData ROC13 = ((CLOSE - REF(CLOSE, 13)) / REF(CLOSE, 13)) * 100; ROC13.Name = "ROC13";
            FormulaData ROC21 = ((CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21)) * 100; ROC21.Name = "ROC21";
            FormulaData ROC34 = ((CLOSE - REF(CLOSE, 34)) / REF(CLOSE, 34)) * 100; ROC34.Name = "ROC34";
            FormulaData ROC55 = ((CLOSE - REF(CLOSE, 55)) / REF(CLOSE, 55)) * 100; ROC55.Name = "ROC55";

            // These three constants fix the band ladder; changing any of them moves every strip.
            FormulaData width = 8; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 114.24; highest.Name = "highest";
            // (114.24 - 0) / 8 gives a BandWidth of 14.28.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the one above it, so band1 through band8 fall at
            // 99.96, 85.68, 71.40, 57.12, 42.84, 28.56, 14.28 and 0. These levels are the same on
            // every bar.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

            // Zero counts as rising, so a close equal to the one three bars back still gives 1.
            FormulaData A3 = IF(ROC3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A5 = IF(ROC5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A8 = IF(ROC8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A13 = IF(ROC13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A21 = IF(ROC21 >= 0, 1, 0); A21.Name = "A21";
            FormulaData A34 = IF(ROC34 >= 0, 1, 0); A34.Name = "A34";
            FormulaData A55 = IF(ROC55 >= 0, 1, 0); A55.Name = "A55";

            // Seven flags at 12.5 each put the score between 0 and 87.5; four rising lookbacks
            // give 50. The maximum lies between band2 (85.68) and band1 (99.96), so the score is
            // drawn on the same scale as the strips.
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of Total, which softens single-bar flips in the score.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The 3-bar lookback owns the strip between band1 and band2, and each longer lookback
            // takes the next strip down. When the flag flips, track1 and track2 trade levels, so
            // the pair always bounds the same strip.
            FormulaData track1_AR3 = IF(A3 == 1, band1, band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band2, band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
            // Because A3 is only 0 or 1, exactly one of these two fills applies on any bar. The
            // first brush marks a rate of change that is not negative, and the second marks a
            // negative one.
            FormulaData rangeBuy_AR3 = FILLRGN((A3 == 1), track1_AR3, track2_AR3); rangeBuy_AR3.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData rangeSell_AR3 = FILLRGN((A3 == 0), track1_AR3, track2_AR3); rangeSell_AR3.SetAttrs("ExpandLR,Brush#70800000");

            // Same pattern one strip lower, between band2 and band3, driven by the 5-bar flag.
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band3, band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData rangeBuy_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5); rangeBuy_AR5.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData rangeSell_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5); rangeSell_AR5.SetAttrs("ExpandLR,Brush#70800000");

            // The 8-bar flag drives the strip between band3 and band4.
            FormulaData track1_AR8 = IF(A8 == 1, band3, band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band4, band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
            FormulaData rangeBuy_AR8 = FILLRGN((A8 == 1), track1_AR8, track2_AR8); rangeBuy_AR8.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData rangeSell_AR8 = FILLRGN((A8 == 0), track1_AR8, track2_AR8); rangeSell_AR8.SetAttrs("ExpandLR,Brush#70800000");

            // The 13-bar flag drives the strip between band4 and band5.
            FormulaData track1_AR13 = IF(A13 == 1, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData rangeBuy_AR13 = FILLRGN((A13 == 1), track1_AR13, track2_AR13); rangeBuy_AR13.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData rangeSell_AR13 = FILLRGN((A13 == 0), track1_AR13, track2_AR13); rangeSell_AR13.SetAttrs("ExpandLR,Brush#70800000");

            // The 21-bar flag drives the strip between band5 and band6.
            FormulaData track1_AR21 = IF(A21 == 1, band5, band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF(A21 == 1, band6, band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData rangeBuy_AR21 = FILLRGN((A21 == 1), track1_AR21, track2_AR21); rangeBuy_AR21.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData rangeSell_AR21 = FILLRGN((A21 == 0), track1_AR21, track2_AR21); rangeSell_AR21.SetAttrs("ExpandLR,Brush#70800000");


            // The 34-bar flag drives the strip between band6 and band7.
            FormulaData track1_AR34 = IF(A34 == 1, band6, band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF(A34 == 1, band7, band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
            FormulaData rangeBuy_AR34 = FILLRGN((A34 == 1), track1_AR34, track2_AR34); rangeBuy_AR34.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData rangeSell_AR34 = FILLRGN((A34 == 0), track1_AR34, track2_AR34); rangeSell_AR34.SetAttrs("ExpandLR,Brush#70800000");

            // The 55-bar strip is the lowest one and rests on band8 at 0.
            FormulaData track1_AR55 = IF(A55 == 1, band7, band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF(A55 == 1, band8, band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
            FormulaData rangeBuy_AR55 = FILLRGN((A55 == 1), track1_AR55, track2_AR55); rangeBuy_AR55.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData rangeSell_AR55 = FILLRGN((A55 == 0), track1_AR55, track2_AR55); rangeSell_AR55.SetAttrs("ExpandLR,Brush#70800000");


            // Text display is switched off for all fourteen track lines; Total and TotalA are left
            // out of these calls.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);


            // Output order is the score and its average first, then four series per lookback from
            // shortest to longest. The fill series go in without names.
            return new FormulaPackage( new FormulaData[] { Total,TotalA,track1_AR3,
                track2_AR3,rangeBuy_AR3,rangeSell_AR3,
                track1_AR5,track2_AR5,rangeBuy_AR5,
                rangeSell_AR5,track1_AR8,track2_AR8,
                rangeBuy_AR8,rangeSell_AR8,track1_AR13,
                track2_AR13,rangeBuy_AR13,rangeSell_AR13,
                track1_AR21,track2_AR21,rangeBuy_AR21,
                rangeSell_AR21,track1_AR34,track2_AR34,
                rangeBuy_AR34,rangeSell_AR34,track1_AR55,
                track2_AR55,rangeBuy_AR55,rangeSell_AR55,
            }, "");
        }
       

        /// <summary>
        /// LongName supplies the display title, and Description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
