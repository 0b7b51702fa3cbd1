/*
 * Builds a chart formula that scores ten DeMarker-style ratios and draws each as a colored strip
 * on a fixed 0 to 100 scale. Run takes the up-moves of the high and the down-moves of the low and
 * averages them over periods from 3 to 30 in steps of 3. It turns each ratio into a 0 or 1 flag at
 * the 50 mark. The flags are summed into a 0 to 100 score with a 3-bar average, and each flag also
 * picks which fill is drawn between two adjacent horizontal bands. All series are built as whole
 * series inside one Run call and returned in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_3_thru_30: FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_3_thru_30()
        {
        }
        /// <summary>
        /// Builds every series from DP in one call; the only thing kept on the object is the
        /// DataProvider assigned below.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series expression below is built, so the inherited H, L and REF are
            // used only after the provider for this call is in place.
            DataProvider = DP; 
            {
            // Name  : Bands
            // DeMarker


           var A = IF(H > REF(H, 1), H - REF(H, 1), 0).SetName ( "A") ;
           // A (the line above) is the rise of the high over the previous bar, or 0. B is the fall
           // of the low below the previous bar, or 0 when the low rose. For example, a previous
           // low of 10 and a low of 9 give B = 1, while a low of 11 gives 0. An unchanged low
           // takes the else branch and gives REF(L,1) - L = 0, so equal lows also give 0.
           var B = IF(L > REF(L, 1), 0, REF(L, 1) - L).SetName ( "B") ;
           // Each D series is 100 × average up-move ÷ (average up-move + average down-move), so it
           // ranges from 0 to 100. For example, with period 3, A averaging 2 and B averaging 1
           // gives 100 × 2/3 ≈ 66.7. The number in the name is not the period: D5 uses 3 bars,
           // each later line adds 3, and D50 uses 30.
           var D5 = (100 * (MA(A, 3) / (MA(A, 3) + MA(B, 3)))).SetName ( "D5").SetAttrs ("ColorGreen") ;
           var D10 = (100 * (MA(A, 6) / (MA(A, 6) + MA(B, 6)))).SetName ( "D10").SetAttrs ("ColorGreen") ;
           var D15 = (100 * (MA(A, 9) / (MA(A, 9) + MA(B, 9)))).SetName ( "D15").SetAttrs ("ColorGreen") ;
           var D20 = (100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12)))).SetName ( "D20").SetAttrs ("ColorGreen") ;
           var D25 = (100 * (MA(A, 15) / (MA(A, 15) + MA(B, 15)))).SetName ( "D25").SetAttrs ("ColorGreen") ;
           var D30 = (100 * (MA(A, 18) / (MA(A, 18) + MA(B, 18)))).SetName ( "D30").SetAttrs ("ColorGreen") ;
           var D35 = (100 * (MA(A, 21) / (MA(A, 21) + MA(B, 21)))).SetName ( "D35").SetAttrs ("ColorGreen") ;
           var D40 = (100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)))).SetName ( "D40").SetAttrs ("ColorGreen") ;
           var D45 = (100 * (MA(A, 27) / (MA(A, 27) + MA(B, 27)))).SetName ( "D45").SetAttrs ("ColorGreen") ;
           var D50 = (100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30)))).SetName ( "D50").SetAttrs ("ColorGreen") ;
           // Each flag is 1 when its ratio is at or above 50, and 0 otherwise. A ratio of 50 or
           // more means the average up-move is at least as large as the average down-move. Equal
           // averages give exactly 50 and so a flag of 1.
           var A5 = IF(D5 >= 50, 1, 0).SetName ( "A5") ;
           var A10 = IF(D10 >= 50, 1, 0).SetName ( "A10") ;
           var A15 = IF(D15 >= 50, 1, 0).SetName ( "A15") ;
           var A20 = IF(D20 >= 50, 1, 0).SetName ( "A20") ;
           var A25 = IF(D25 >= 50, 1, 0).SetName ( "A25") ;
           var A30 = IF(D30 >= 50, 1, 0).SetName ( "A30") ;
           var A35 = IF(D35 >= 50, 1, 0).SetName ( "A35") ;
           var A40 = IF(D40 >= 50, 1, 0).SetName ( "A40") ;
           var A45 = IF(D45 >= 50, 1, 0).SetName ( "A45") ;
           var A50 = IF(D50 >= 50, 1, 0).SetName ( "A50") ;
           // These are fixed scale constants: 110 at the top, 0 at the bottom and 11 divisions, so
           // BandWidth = (110 - 0) / 11 = 10.
           var Highest = ((FormulaData)110).SetName ( "Highest") ;
           var Lowest = ((FormulaData)0).SetName ( "Lowest") ;
           var Width = ((FormulaData)11).SetName ( "Width") ;
           var BandWidth = ((Highest - Lowest) / Width).SetName ( "BandWidth") ;
           // The bands step down from the top by BandWidth: band1 = 100, band2 = 90, and so on to
           // band11 = 0. Changing Highest, Lowest or Width moves every band and every strip built
           // on them.
           var band1 = (Highest - BandWidth).SetName ( "band1").SetAttrs ("Width2,ColorBlack") ;
           var band2 = (band1 - BandWidth).SetName ( "band2").SetAttrs ("Width2,ColorBlack") ;
           var band3 = (band2 - BandWidth).SetName ( "band3").SetAttrs ("Width2,ColorBlack") ;
           var band4 = (band3 - BandWidth).SetName ( "band4").SetAttrs ("Width2,ColorBlack") ;
           var band5 = (band4 - BandWidth).SetName ( "band5").SetAttrs ("Width2,ColorBlack") ;
           var band6 = (band5 - BandWidth).SetName ( "band6").SetAttrs ("Width2,ColorBlack") ;
           var band7 = (band6 - BandWidth).SetName ( "band7").SetAttrs ("Width2,ColorBlack") ;
           var band8 = (band7 - BandWidth).SetName ( "band8").SetAttrs ("Width2,ColorBlack") ;
           var band9 = (band8 - BandWidth).SetName ( "band9").SetAttrs ("Width2,ColorBlack") ;
           var band10 = (band9 - BandWidth).SetName ( "band10").SetAttrs ("Width2,ColorBlack") ;
           var band11 = (band10 - BandWidth).SetName ( "band11").SetAttrs ("Width2,ColorBlack") ;
           // Counts the flags that are set and multiplies by 10, so Total runs from 0 to 100 in
           // steps of 10. Seven of ten flags at 1 gives 70, which lines up with the band levels
           // that also step by 10.
           var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10).SetName ( "Total").SetAttrs ("Width3,ColorBlack") ;
           // Three-bar simple moving average of Total; Totals of 70, 80 and 90 give 80.
           var TotalA = MA(Total, 3).SetName ( "TotalA").SetAttrs ("Width3,ColorRed") ;
            // Color Fill Conditions
            
            var track1_AR50 = (IF(A50 == 1, band1, band2)).SetName ( "track1_AR50").SetAttrs ("width2,ColorBlack") ;
            // Each flag owns one strip between two neighbouring bands, from A50 at band1 to band2
            // (100 to 90) down to A5 at band10 to band11 (10 to 0). The two tracks swap bands with
            // the flag: a flag of 1 puts track1 on the upper band and a flag of 0 puts it on the
            // lower one. Either way the pair spans the same strip.
            var track2_AR50 = (IF(A50 == 1, band2, band1)).SetName ( "track2_AR50").SetAttrs ("width2,ColorBlack") ;
            // Filled only on bars where the flag is 1.
            var AR50_Color_Fill_Up = FILLRGN(A50 == 1, track1_AR50, track2_AR50).SetAttrs ("Brush#70008000"); // AR50_Color_Fill_Up
            
            // Filled on bars where the flag is 0, with a different brush. Since the flag is always
            // 0 or 1, each bar of the strip gets exactly one of the two fills.
            var AR50_Color_Fill_Dn = FILLRGN(A50 == 0, track1_AR50, track2_AR50).SetAttrs ("Brush#70800000"); // AR50_Color_Fill_Dn
            
            // Same pattern one strip lower, for the 27-bar flag A45 between band2 and band3 (90 to
            // 80).
            var track1_AR45 = (IF(A45 == 1, band2, band3)).SetName ( "track1_AR45").SetAttrs ("width2,ColorBlack") ;
            var track2_AR45 = (IF(A45 == 1, band3, band2)).SetName ( "track2_AR45").SetAttrs ("width2,ColorBlack") ;
            var AR45_Color_Fill_Up = FILLRGN(A45 == 1, track1_AR45, track2_AR45).SetAttrs ("Brush#70008000"); // AR45_Color_Fill_Up
            
            var AR45_Color_Fill_Dn = FILLRGN(A45 == 0, track1_AR45, track2_AR45).SetAttrs ("Brush#70800000"); // AR45_Color_Fill_Dn
            
            // Strip for the 24-bar flag A40, between 80 and 70.
            var track1_AR40 = (IF(A40 == 1, band3, band4)).SetName ( "track1_AR40").SetAttrs ("width2,ColorBlack") ;
            var track2_AR40 = (IF(A40 == 1, band4, band3)).SetName ( "track2_AR40").SetAttrs ("width2,ColorBlack") ;
            var AR40_Color_Fill_Up = FILLRGN(A40 == 1, track1_AR40, track2_AR40).SetAttrs ("Brush#70008000"); // AR40_Color_Fill_Up
            
            var AR40_Color_Fill_Dn = FILLRGN(A40 == 0, track1_AR40, track2_AR40).SetAttrs ("Brush#70800000"); // AR40_Color_Fill_Dn
            
            // Strip for the 21-bar flag A35, between 70 and 60.
            var track1_AR35 = (IF(A35 == 1, band4, band5)).SetName ( "track1_AR35").SetAttrs ("width2,ColorBlack") ;
            var track2_AR35 = (IF(A35 == 1, band5, band4)).SetName ( "track2_AR35").SetAttrs ("width2,ColorBlack") ;
            var AR35_Color_Fill_Up = FILLRGN(A35 == 1, track1_AR35, track2_AR35).SetAttrs ("Brush#70008000"); // AR35_Color_Fill_Up
            
            var AR35_Color_Fill_Dn = FILLRGN(A35 == 0, track1_AR35, track2_AR35).SetAttrs ("Brush#70800000"); // AR35_Color_Fill_Dn
            
            // Strip for the 18-bar flag A30, between 60 and 50.
            var track1_AR30 = (IF(A30 == 1, band5, band6)).SetName ( "track1_AR30").SetAttrs ("width2,ColorBlack") ;
            var track2_AR30 = (IF(A30 == 1, band6, band5)).SetName ( "track2_AR30").SetAttrs ("width2,ColorBlack") ;
            var AR30_Color_Fill_Up = FILLRGN(A30 == 1, track1_AR30, track2_AR30).SetAttrs ("Brush#70008000"); // AR30_Color_Fill_Up
            
            var AR30_Color_Fill_Dn = FILLRGN(A30 == 0, track1_AR30, track2_AR30).SetAttrs ("Brush#70800000"); // AR30_Color_Fill_Dn
            
            // Strip for the 15-bar flag A25, between 50 and 40.
            var track1_AR25 = (IF(A25 == 1, band6, band7)).SetName ( "track1_AR25").SetAttrs ("width2,ColorBlack") ;
            var track2_AR25 = (IF(A25 == 1, band7, band6)).SetName ( "track2_AR25").SetAttrs ("width2,ColorBlack") ;
            var AR25_Color_Fill_Up = FILLRGN(A25 == 1, track1_AR25, track2_AR25).SetAttrs ("Brush#70008000"); // AR25_Color_Fill_Up
            
            var AR25_Color_Fill_Dn = FILLRGN(A25 == 0, track1_AR25, track2_AR25).SetAttrs ("Brush#70800000"); // AR25_Color_Fill_Dn
            
            // Strip for the 12-bar flag A20, between 40 and 30.
            var track1_AR20 = (IF(A20 == 1, band7, band8)).SetName ( "track1_AR20").SetAttrs ("width2,ColorBlack") ;
            var track2_AR20 = (IF(A20 == 1, band8, band7)).SetName ( "track2_AR20").SetAttrs ("width2,ColorBlack") ;
            var AR20_Color_Fill_Up = FILLRGN(A20 == 1, track1_AR20, track2_AR20).SetAttrs ("Brush#70008000"); // AR20_Color_Fill_Up
            
            var AR20_Color_Fill_Dn = FILLRGN(A20 == 0, track1_AR20, track2_AR20).SetAttrs ("Brush#70800000"); // AR20_Color_Fill_Dn
            
            // Strip for the 9-bar flag A15, between 30 and 20.
            var track1_AR15 = (IF(A15 == 1, band8, band9)).SetName ( "track1_AR15").SetAttrs ("width2,ColorBlack") ;
            var track2_AR15 = (IF(A15 == 1, band9, band8)).SetName ( "track2_AR15").SetAttrs ("width2,ColorBlack") ;
            var AR15_Color_Fill_Up = FILLRGN(A15 == 1, track1_AR15, track2_AR15).SetAttrs ("Brush#70008000"); // AR15_Color_Fill_Up
            
            var AR15_Color_Fill_Dn = FILLRGN(A15 == 0, track1_AR15, track2_AR15).SetAttrs ("Brush#70800000"); // AR15_Color_Fill_Dn
            
            // Strip for the 6-bar flag A10, between 20 and 10.
            var track1_AR10 = (IF(A10 == 1, band9, band10)).SetName ( "track1_AR10").SetAttrs ("width2,ColorBlack") ;
            var track2_AR10 = (IF(A10 == 1, band10, band9)).SetName ( "track2_AR10").SetAttrs ("width2,ColorBlack") ;
            var AR10_Color_Fill_Up = FILLRGN(A10 == 1, track1_AR10, track2_AR10).SetAttrs ("Brush#70008000"); // AR10_Color_Fill_Up
            
            var AR10_Color_Fill_Dn = FILLRGN(A10 == 0, track1_AR10, track2_AR10).SetAttrs ("Brush#70800000"); // AR10_Color_Fill_Dn
            
            // Lowest strip, for the 3-bar flag A5, between band10 and band11 (10 to 0).
            var track1_AR5 = (IF(A5 == 1, band10, band11)).SetName ( "track1_AR5").SetAttrs ("width2,ColorBlack") ;
            var track2_AR5 = (IF(A5 == 1, band11, band10)).SetName ( "track2_AR5").SetAttrs ("width2,ColorBlack") ;
            var AR5_Color_Fill_Up = FILLRGN(A5 == 1, track1_AR5, track2_AR5).SetAttrs ("Brush#70008000"); // AR5_Color_Fill_Up
            
            var AR5_Color_Fill_Dn = FILLRGN(A5 == 0, track1_AR5, track2_AR5).SetAttrs ("Brush#70800000"); // AR5_Color_Fill_Dn
            
            // Passes false to SETTEXTVISIBLE for all twenty track series; the tracks are still
            // returned in the package below.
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

 // The score and its average come first. Then, for each flag from A50 down to A5, come its two
 // tracks followed by its up and down fills. The D and A series and the bands are not returned
 // themselves; they reach the output only through Total and these track and fill series.
 return new FormulaPackage ( new[] {Total , TotalA , track1_AR50 , track2_AR50 , AR50_Color_Fill_Up , AR50_Color_Fill_Dn , track1_AR45 , track2_AR45 , AR45_Color_Fill_Up , AR45_Color_Fill_Dn , track1_AR40 , track2_AR40 , AR40_Color_Fill_Up , AR40_Color_Fill_Dn , track1_AR35 , track2_AR35 , AR35_Color_Fill_Up , AR35_Color_Fill_Dn , track1_AR30 , track2_AR30 , AR30_Color_Fill_Up , AR30_Color_Fill_Dn , track1_AR25 , track2_AR25 , AR25_Color_Fill_Up , AR25_Color_Fill_Dn , track1_AR20 , track2_AR20 , AR20_Color_Fill_Up , AR20_Color_Fill_Dn , track1_AR15 , track2_AR15 , AR15_Color_Fill_Up , AR15_Color_Fill_Dn , track1_AR10 , track2_AR10 , AR10_Color_Fill_Up , AR10_Color_Fill_Dn , track1_AR5 , track2_AR5 , AR5_Color_Fill_Up , AR5_Color_Fill_Dn}, "" ) ;
            }
        }
        /// <summary>
        /// Display name reported by the formula; the description below is an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return @""; } }
    }
}
