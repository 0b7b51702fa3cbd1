/*
 * Builds a chart indicator from ten Trend Trigger Factor readings, with lookbacks from 13 to 130
 * bars in steps of 13. Run computes each reading from the high and low series, turns it into a 1
 * or a 0 by its sign, and adds those flags into a 0 to 100 Total with a three-bar average. It also
 * lays out eleven fixed levels 10 apart, from 100 down to 0, and gives each lookback its own
 * 10-unit strip. Each strip has two edge lines that swap order and a fill that depends on that
 * lookback's flag. Only Total, TotalA and the strip lines and fills are returned for display.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Bands with Column Count Data
    /// Trend Trigger Factor from 13 through 130.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130 : FormulaBase
    {
        #region FormulaBase Members

        /// <summary>
        /// Everything is built in one straight pass: each series uses only series defined above it,
        /// and the package at the end decides which of them are shown.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that the H and L inputs and functions used
            // below work against the provider passed to this call.
            this.DataProvider = DP;


            // Buying pressure for a 13-bar lookback is the highest high of the latest 13 bars
            // minus the lowest low of the 13 bars before those, shifted back by REF; the line
            // below mirrors it as the earlier window's highest high minus the latest lowest low.
            FormulaData bp5  = HHV(H, 13) - REF(LLV(L, 13), 13) ; bp5.Name = "bp5" ;
            FormulaData sp5  = REF(HHV(H,13),13) - LLV(L, 13) ; sp5.Name = "sp5" ;
            // The difference of the two pressures divided by their average, times 100, so its sign
            // shows which side dominates: with bp 10 and sp 3 it gives 7 / 6.5 * 100, about 107.7,
            // and with bp 3 and sp 10 about -107.7.
            FormulaData ttf5  = (bp5  - sp5 ) / (0.5 * (bp5  + sp5 )) * 100 ; ttf5.Name = "ttf5" ;
            // The numeric suffixes are labels, not lookbacks: suffix 5 uses 13 bars, 10 uses 26,
            // and so on up to 50 using 130. Each step adds 13 bars, and every triple repeats the
            // same three formulas.
            FormulaData bp10  = HHV(H, 26) - REF( LLV(L,26), 26) ; bp10.Name = "bp10" ;
            FormulaData sp10  = REF(HHV( H,26), 26) - LLV(L, 26) ; sp10.Name = "sp10" ;
            FormulaData ttf10  = (bp10  - sp10 ) / (0.5 * (bp10  + sp10 )) * 100 ; ttf10.Name = "ttf10" ;
            FormulaData bp15  = HHV(H, 39) - REF( LLV(L,39), 39) ; bp15.Name = "bp15" ;
            FormulaData sp15  = REF(HHV( H,39), 39) - LLV(L, 39) ; sp15.Name = "sp15" ;
            FormulaData ttf15  = (bp15  - sp15 ) / (0.5 * (bp15  + sp15 )) * 100 ; ttf15.Name = "ttf15" ;
            FormulaData bp20  = HHV(H, 52) - REF( LLV(L,52), 52) ; bp20.Name = "bp20" ;
            FormulaData sp20  = REF(HHV( H,52), 52) - LLV(L, 52) ; sp20.Name = "sp20" ;
            FormulaData ttf20  = (bp20  - sp20 ) / (0.5 * (bp20  + sp20 )) * 100 ; ttf20.Name = "ttf20" ;
            FormulaData bp25  = HHV(H, 65) - REF( LLV(L,65), 65) ; bp25.Name = "bp25" ;
            FormulaData sp25  = REF(HHV( H,65), 65) - LLV(L, 65) ; sp25.Name = "sp25" ;
            FormulaData ttf25  = (bp25  - sp25 ) / (0.5* (bp25  + sp25 )) * 100 ; ttf25.Name = "ttf25" ;
            FormulaData bp30  = HHV(H,78) - REF( LLV(L,78), 78) ; bp30.Name = "bp30" ;
            FormulaData sp30  = REF(HHV( H,78), 78) - LLV(L, 78) ; sp30.Name = "sp30" ;
            FormulaData ttf30  = (bp30 - sp30 ) / (0.5 * (bp30  + sp30 )) * 100 ; ttf30.Name = "ttf30" ;
            FormulaData bp35  = HHV(H, 91) - REF( LLV(L,91), 91) ; bp35.Name = "bp35" ;
            FormulaData sp35  = REF(HHV( H,91), 91) - LLV(L, 91) ; sp35.Name = "sp35" ;
            FormulaData ttf35  = (bp35  - sp35 ) / (0.5 * (bp35 + sp35 )) * 100 ; ttf35.Name = "ttf35" ;
            FormulaData bp40  = HHV(H, 104) - REF( LLV(L,104), 104) ; bp40.Name = "bp40" ;
            FormulaData sp40  = REF(HHV( H,104), 104) - LLV(L, 104) ; sp40.Name = "sp40" ;
            FormulaData ttf40  = (bp40  - sp40 ) / (0.5 * (bp40  + sp40 )) * 100 ; ttf40.Name = "ttf40" ;
            FormulaData bp45  = HHV(H, 117) - REF( LLV(L,117), 117) ; bp45.Name = "bp45" ;
            FormulaData sp45  = REF(HHV( H,117), 117) - LLV(L, 117) ; sp45.Name = "sp45" ;
            FormulaData ttf45  = (bp45 - sp45 ) / (0.5 * (bp45 + sp45 )) * 100 ; ttf45.Name = "ttf45" ;
            FormulaData bp50  = HHV(H, 130) - REF( LLV(L,130), 130) ; bp50.Name = "bp50" ;
            FormulaData sp50  = REF(HHV( H,130), 130) - LLV(L, 130) ; sp50.Name = "sp50" ;
            FormulaData ttf50  = (bp50  - sp50 ) / (0.5 * (bp50  + sp50 )) * 100 ; ttf50.Name = "ttf50" ;

            // Fixed constant series that define the scale of the strip layout: a range from 0 to
            // 110 cut into 11 equal parts.
            FormulaData width  = 11 ; width.Name = "width" ;
            FormulaData lowest  = 0 ; lowest.Name = "lowest" ;
            FormulaData highest = 110 ; highest.Name = "highest" ;


            // (110 - 0) / 11 gives a band spacing of 10.
            FormulaData BandWidth  = (highest - lowest) / width ; BandWidth.Name = "BandWidth" ;
            // Each band sits one spacing below the previous one, so band1 is 100, band2 is 90 and
            // so on down to band11 at 0, which gives ten adjacent 10-unit strips.
            FormulaData band1  = highest - BandWidth; band1.Name = "band1" ; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2  = band1 - BandWidth ; band2.Name = "band2" ; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3  = band2 - BandWidth ; band3.Name = "band3" ; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4  = band3 - BandWidth ; band4.Name = "band4" ; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5  = band4 - BandWidth ; band5.Name = "band5" ; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6  = band5 - BandWidth ; band6.Name = "band6" ; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7  = band6 - BandWidth ; band7.Name = "band7" ; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8  = band7 - BandWidth ; band8.Name = "band8" ; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9  = band8 - BandWidth ; band9.Name = "band9" ; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10  = band9 - BandWidth ; band10.Name = "band10" ; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11  = band10 - BandWidth ; band11.Name = "band11" ; band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when its factor is zero or positive and 0 when it is negative, so a
            // factor of exactly 0 counts as a 1.
            FormulaData A5  = IF(ttf5 >= 0, 1, 0) ; A5.Name = "A5" ;
            FormulaData A10  = IF(ttf10 >= 0, 1, 0) ; A10.Name = "A10" ;
            FormulaData A15  = IF(ttf15 >= 0, 1, 0) ; A15.Name = "A15" ;
            FormulaData A20  = IF(ttf20 >= 0, 1, 0) ; A20.Name = "A20" ;
            FormulaData A25  = IF(ttf25 >= 0, 1, 0) ; A25.Name = "A25" ;
            FormulaData A30  = IF(ttf30 >= 0, 1, 0) ; A30.Name = "A30" ;
            FormulaData A35  = IF(ttf35 >= 0, 1, 0) ; A35.Name = "A35" ;
            FormulaData A40  = IF(ttf40 >= 0, 1, 0) ; A40.Name = "A40" ;
            FormulaData A45  = IF(ttf45 >= 0, 1, 0) ; A45.Name = "A45" ;
            FormulaData A50  = IF(ttf50 >= 0, 1, 0) ; A50.Name = "A50" ;
            // Ten flags each weighted by 10, so Total runs from 0 to 100 in steps of 10; seven
            // non-negative factors give 70.
            FormulaData Total  = (A5  + A10  + A15  + A20  + A25  + A30  + A35  + A40  + A45  + A50 ) * 10 ; Total.Name = "Total" ; Total.SetAttrs("Width2,ColorBlack");
            // A three-bar moving average of Total, so Totals of 70, 80 and 60 on the last three
            // bars give 70.
            FormulaData TotalA  = MA(Total, 3) ; TotalA.Name = "TotalA" ; TotalA.SetAttrs("Width2,ColorRed");

            // The 130-bar flag owns the top strip between band1 (100) and band2 (90), and each
            // shorter lookback takes the next strip down. On each bar the two edge lines trade
            // places depending on the flag: track1 is the upper edge when the flag is 1 and the
            // lower edge when it is 0.
            FormulaData track1_AR50  = IF(A50  == 1 ,band1  ,band2 ) ; track1_AR50.Name = "track1_AR50" ; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50  = IF(A50  == 1 ,band2  ,band1 ) ; track2_AR50.Name = "track2_AR50" ; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills share the same pair of edges but take opposite conditions and
            // different brushes, so on each bar the strip is tied to exactly one of the two
            // depending on this lookback's flag.
            FormulaData fill1_AR50  = FILLRGN(A50  == 1, track1_AR50, track2_AR50) ; fill1_AR50.SetAttrs("Brush#70008000");
            FormulaData fill2_AR50  = FILLRGN(A50  == 0, track1_AR50, track2_AR50) ; fill2_AR50.SetAttrs("Brush#70800000");
            FormulaData track1_AR45  = IF(A45  == 1 ,band2  ,band3 ) ; track1_AR45.Name = "track1_AR45" ; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45  = IF(A45  == 1 ,band3  ,band2 ) ; track2_AR45.Name = "track2_AR45" ; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR45  = FILLRGN(A45  == 1, track1_AR45, track2_AR45) ; fill1_AR45.SetAttrs("Brush#70008000");
            FormulaData fill2_AR45  = FILLRGN(A45  == 0, track1_AR45, track2_AR45) ; fill2_AR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40  = IF(A40  == 1 ,band3  ,band4 ) ; track1_AR40.Name = "track1_AR40" ; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40  = IF(A40  == 1 ,band4  ,band3 ) ; track2_AR40.Name = "track2_AR40" ; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR40  = FILLRGN(A40  == 1, track1_AR40, track2_AR40) ; fill1_AR40.SetAttrs("Brush#70008000");
            FormulaData fill2_AR40  = FILLRGN(A40  == 0, track1_AR40, track2_AR40) ; fill2_AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35  = IF(A35  == 1 ,band4  ,band5 ) ; track1_AR35.Name = "track1_AR35" ; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35  = IF(A35  == 1 ,band5  ,band4 ) ; track2_AR35.Name = "track2_AR35" ; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR35  = FILLRGN(A35  == 1, track1_AR35, track2_AR35) ; fill1_AR35.SetAttrs("Brush#70008000");
            FormulaData fill2_AR35  = FILLRGN(A35  == 0, track1_AR35, track2_AR35) ; fill2_AR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30  = IF(A30  == 1 ,band5  ,band6 ) ; track1_AR30.Name = "track1_AR30" ; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30  = IF(A30  == 1 ,band6  ,band5 ) ; track2_AR30.Name = "track2_AR30" ; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR30  = FILLRGN(A30  == 1, track1_AR30, track2_AR30) ; fill1_AR30.SetAttrs("Brush#70008000");
            FormulaData fill2_AR30  = FILLRGN(A30  == 0, track1_AR30, track2_AR30) ; fill2_AR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25  = IF(A25  == 1 ,band6  ,band7 ) ; track1_AR25.Name = "track1_AR25" ; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25  = IF(A25  == 1 ,band7  ,band6 ) ; track2_AR25.Name = "track2_AR25" ; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR25  = FILLRGN(A25  == 1, track1_AR25, track2_AR25) ; fill1_AR25.SetAttrs("Brush#70008000");
            FormulaData fill2_AR25  = FILLRGN(A25  == 0, track1_AR25, track2_AR25) ; fill2_AR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20  = IF(A20  == 1 ,band7  ,band8 ) ; track1_AR20.Name = "track1_AR20" ; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20  = IF(A20  == 1 ,band8  ,band7 ) ; track2_AR20.Name = "track2_AR20" ; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR20  = FILLRGN(A20  == 1, track1_AR20, track2_AR20) ; fill1_AR20.SetAttrs("Brush#70008000");
            FormulaData fill2_AR20  = FILLRGN(A20  == 0, track1_AR20, track2_AR20) ; fill2_AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15  = IF(A15  == 1 ,band8  ,band9 ) ; track1_AR15.Name = "track1_AR15" ; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15  == 1 ,band9  ,band8 ) ; track2_AR15.Name = "track2_AR15" ; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR15  = FILLRGN(A15  == 1, track1_AR15, track2_AR15) ; fill1_AR15 .SetAttrs("Brush#70008000");
            FormulaData fill2_AR15  = FILLRGN(A15  == 0, track1_AR15, track2_AR15) ; fill2_AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10  = IF(A10  == 1 ,band9  ,band10 ) ; track1_AR10.Name = "track1_AR10" ; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10  = IF(A10  == 1 ,band10  ,band9 ) ; track2_AR10.Name = "track2_AR10" ; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR10  = FILLRGN(A10  == 1, track1_AR10, track2_AR10) ; fill1_AR10.SetAttrs("Brush#70008000");
            FormulaData fill2_AR10  = FILLRGN(A10  == 0, track1_AR10, track2_AR10) ; fill2_AR10.SetAttrs("Brush#70800000");
            // The 13-bar flag gets the bottom strip, between band10 (10) and band11 (0).
            FormulaData track1_AR5  = IF(A5  == 1 ,band10  ,band11 ) ; track1_AR5.Name = "track1_AR5" ; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5  = IF(A5  == 1 ,band11  ,band10 ) ; track2_AR5.Name = "track2_AR5" ; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fill1_AR5  = FILLRGN(A5  == 1, track1_AR5, track2_AR5) ; fill1_AR5 .SetAttrs("Brush#70008000");
            FormulaData fill2_AR5  = FILLRGN(A5  == 0, track1_AR5, track2_AR5) ; fill2_AR5.SetAttrs("Brush#70800000");

            // Each of the twenty edge-line series is passed false here, and these are the only
            // text settings made in the method.
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

            // Only Total, TotalA and the forty strip series reach the package. The pressures,
            // factors, flags and bands are used only as inputs to those series. Strips are listed
            // from the 130-bar lookback down to the 13-bar one, matching their top-to-bottom
            // layout.
            return new FormulaPackage(new FormulaData[] 
            { 
                Total, 
                TotalA, 
                track1_AR50,
                track2_AR50,
                fill1_AR50,
                fill2_AR50,
                track1_AR45,
                track2_AR45,
                fill1_AR45,
                fill2_AR45,
                track1_AR40,
                track2_AR40,
                fill1_AR40,
                fill2_AR40,
                track1_AR35,
                track2_AR35,
                fill1_AR35,
                fill2_AR35,
                track1_AR30,
                track2_AR30,
                fill1_AR30,
                fill2_AR30,
                track1_AR25,
                track2_AR25,
                fill1_AR25,
                fill2_AR25,
                track1_AR20,
                track2_AR20,
                fill1_AR20,
                fill2_AR20,
                track1_AR15,
                track2_AR15,
                fill1_AR15,
                fill2_AR15,
                track1_AR10,
                track2_AR10,
                fill1_AR10,
                fill2_AR10,
                track1_AR5,
                track2_AR5,
                fill1_AR5,
                fill2_AR5
            }
                , "");
        }

        #endregion

        #region LongDescription

        /// <summary>
        /// The display name returned for the whole indicator, no matter which lookbacks it draws.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        /// <summary>
        /// Empty, so this indicator gives no description text of its own.
        /// </summary>
        public override string Description { get { return ""; } }

        #endregion
    }
}
