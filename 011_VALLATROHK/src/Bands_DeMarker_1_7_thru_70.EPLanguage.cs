/*
 * Builds a chart study that compares, bar by bar, average rises of the high against average drops
 * of the low over ten windows from 7 to 70 bars in steps of 7. Each window gives a flag that is 1
 * when rises hold at least half of the combined movement. The ten flags are summed into Total,
 * scaled to 0 to 100, and smoothed over three bars. Each flag also picks which of two fills shades
 * its own strip in a fixed ladder of horizontal bands from 0 to 100. Run builds every series in
 * dependency order from the provider's highs and lows. It returns only the totals and the strip
 * series.
 */
using System.Drawing;
using System.Runtime;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
	/// <summary>
	/// Chart formula listed under the HK category. All the computation happens in Run, and LongName
	/// and Description supply its display name and an empty description.
	/// </summary>
	[UserCategoryAttribute("HK")]  
    public class HK_Oracle_Bands_DeMarker_1_7_thru_70 : FormulaBase {
        public HK_Oracle_Bands_DeMarker_1_7_thru_70() {
        }

        /// <summary>
        /// Builds every series from scratch on each call, using the provider passed in.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // Stored first, ahead of every expression below that reads H, L or REF.
            DataProvider = DP;
            // Up-move series: how far the high rose above the previous bar's high, or 0 when it
            // did not rise, so A is never negative. Example: highs of 10 then 12 give 2, while 12
            // then 11 give 0.
            FormulaData A = /*H > REF(H,1) ? H - REF(H,1) : 0*/ IF(H > REF(H, 1), H - REF(H, 1), 0);
            A.Name = "A";
            // Down-move series: how far the low fell below the previous bar's low, or 0 when the
            // low rose. An unchanged low also gives 0, through the else branch, so B is never
            // negative. Example: lows of 8 then 6 give 2.
            FormulaData B = /*L>REF(L,1)? 0 : REF(L,1)-L*/ IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B.Name = "B";
            // Up-move share of total movement on a 0 to 100 scale, over 7 bars. D5 uses period 7,
            // and each following D series adds 7, so D50 uses 70. Example: MA(A,7)=3 and MA(B,7)=1
            // give 100*(3/4) = 75. When both averages are zero the denominator is zero, and the
            // value then follows FormulaData's own division.
            FormulaData D5 = /*100*MA(A,7) / (MA(A,7)+MA(B,7))*/ 100 * (MA(A, 7) / (MA(A, 7) + MA(B, 7)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");
            FormulaData D10 = /*100*MA(A,14) / (MA(A,14)+MA(B,14))*/ 100 * (MA(A, 14) / (MA(A, 14) + MA(B, 14)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");
            FormulaData D15 = /*100*MA(A,21) / (MA(A,21)+MA(B,21))*/ 100 * (MA(A, 21) / (MA(A, 21) + MA(B, 21)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");
            FormulaData D20 = /*100*MA(A,28) / (MA(A,28)+MA(B,28))*/ 100 * (MA(A, 28) / (MA(A, 28) + MA(B, 28)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");
            FormulaData D25 = /*100*MA(A,35) / (MA(A,35)+MA(B,35))*/ 100 * (MA(A, 35) / (MA(A, 35) + MA(B, 35)));
            D25.Name = "D25";
            D25.SetAttrs("ColorGreen");
            FormulaData D30 = /*100*MA(A,42) / (MA(A,42)+MA(B,42))*/ 100 * (MA(A, 42) / (MA(A, 42) + MA(B, 42)));
            D30.Name = "D30";
            D30.SetAttrs("ColorGreen");
            FormulaData D35 = /*100*MA(A,49) / (MA(A,49)+MA(B,49))*/ 100 * (MA(A, 49) / (MA(A, 49) + MA(B, 49)));
            D35.Name = "D35";
            D35.SetAttrs("ColorGreen");
            FormulaData D40 = /*100*MA(A,56) / (MA(A,56)+MA(B,56))*/ 100 * (MA(A, 56) / (MA(A, 56) + MA(B, 56)));
            D40.Name = "D40";
            D40.SetAttrs("ColorGreen");
            FormulaData D45 = /*100*MA(A,63) / (MA(A,63)+MA(B,63))*/ 100 * (MA(A, 63) / (MA(A, 63) + MA(B, 63)));
            D45.Name = "D45";
            D45.SetAttrs("ColorGreen");
            // Longest window, 70 bars, ten times the 7-bar window of D5.
            FormulaData D50 = /*100*MA(A,70) / (MA(A,70)+MA(B,70))*/ 100 * (MA(A, 70) / (MA(A, 70) + MA(B, 70)));
            D50.Name = "D50";
            D50.SetAttrs("ColorGreen");
            // Flag for the 7-bar window: 1 when the up share is at least 50, meaning average rises
            // at least match average drops, else 0. A value of exactly 50 counts as 1, and the
            // earlier 75 gives 1. The nine flags below apply the same rule to the longer windows.
            FormulaData A5 = /*D5  >=    50  ? 1 : 0*/ IF(D5 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = /*D10  >=    50  ? 1 : 0*/ IF(D10 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = /*D15  >=    50  ? 1 : 0*/ IF(D15 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = /*D20  >=    50  ? 1 : 0*/ IF(D20 >= 50, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = /*D25  >=    50  ? 1 : 0*/ IF(D25 >= 50, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = /*D30  >=    50  ? 1 : 0*/ IF(D30 >= 50, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = /*D35  >=    50  ? 1 : 0*/ IF(D35 >= 50, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = /*D40  >=    50  ? 1 : 0*/ IF(D40 >= 50, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = /*D45  >=    50  ? 1 : 0*/ IF(D45 >= 50, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = /*D50  >=    50  ? 1 : 0*/ IF(D50 >= 50, 1, 0);
            A50.Name = "A50";
            // Layout constants for the band ladder: the span from 110 down to 0 is split into 11
            // steps, so BandWidth is (110-0)/11 = 10.
            FormulaData Highest = /*    110*/110;
            Highest.Name = "Highest";
            FormulaData Lowest = /*   0*/0;
            Lowest.Name = "Lowest";
            FormulaData Width = /*    11*/11;
            Width.Name = "Width";
            FormulaData BandWidth = /*    (Highest - Lowest) /  Width*/ (Highest - Lowest) / Width;
            BandWidth.Name = "BandWidth";
            // Each band is the previous one minus 10, giving band1=100, band2=90, down to
            // band10=10 and band11=0. These eleven levels bound the ten strips built below.
            FormulaData band1 = /*    Highest - BandWidth*/ Highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = /*    band1 - BandWidth*/ band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = /*    band2 - BandWidth*/ band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = /*    band3 - BandWidth*/ band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = /*    band4 - BandWidth*/ band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = /*    band5 - BandWidth*/ band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = /*    band6 - BandWidth*/ band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = /*    band7 - BandWidth*/ band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = /*    band8 - BandWidth*/ band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = /*    band9 - BandWidth*/ band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = /*    band10 - BandWidth*/ band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Number of flags set, times 10, so Total runs from 0 to 100 in steps of 10. Example:
            // seven of the ten flags at 1 give 70, level with band4.
            FormulaData Total = /*    (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) *10*/ (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Three-bar average of Total. Totals of 70, 80 and 90 give 80, so TotalA smooths and
            // lags the step changes.
            FormulaData TotalA = /*    MA(Total,3)*/ MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Top strip, between band1 (100) and band2 (90), shows the 70-bar flag A50. The two
            // tracks always hold the same pair of levels, and the flag only decides which track
            // takes which. With A50=1, track1 is 100 and track2 is 90; with A50=0 they swap.
            FormulaData track1_AR50 = /*    IIF(A50==1, band1, band2)*/IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = /*    IIF(A50==1, band2, band1)*/IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A50 is 1, with the first brush. The next
            // fill covers bars where A50 is 0, with the second brush. A50 is always 0 or 1, so
            // each bar meets exactly one of the two conditions.
            FormulaData AR50l = /*    FILLRGN(A50==1, track1_AR50, track2_AR50)*/FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50l.SetAttrs("Brush#70008000");
            FormulaData AR50s = /*    FILLRGN(A50==0, track1_AR50, track2_AR50)*/FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50s.SetAttrs("Brush#70800000");
            // Same pattern one strip lower: the 63-bar flag A45 between band2 (90) and band3 (80).
            // Each later block moves down one band and one window.
            FormulaData track1_AR45 = /*    IIF(A45==1, band2, band3)*/IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = /*    IIF(A45==1, band3, band2)*/IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45l = /*    FILLRGN(A45==1, track1_AR45, track2_AR45)*/FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45l.SetAttrs("Brush#70008000");
            FormulaData AR45s = /*    FILLRGN(A45==0, track1_AR45, track2_AR45)*/FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45s.SetAttrs("Brush#70800000");
            // A40, the 56-bar flag, occupies the strip from 70 to 80.
            FormulaData track1_AR40 = /*    IIF(A40==1, band3, band4)*/IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = /*    IIF(A40==1, band4, band3)*/IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40l = /*    FILLRGN(A40==1, track1_AR40, track2_AR40)*/FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40l.SetAttrs("Brush#70008000");
            FormulaData AR40s = /*    FILLRGN(A40==0, track1_AR40, track2_AR40)*/FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40s.SetAttrs("Brush#70800000");
            // A35, the 49-bar flag, occupies the strip from 60 to 70.
            FormulaData track1_AR35 = /*    IIF(A35==1, band4, band5)*/IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = /*    IIF(A35==1, band5, band4)*/IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35l = /*    FILLRGN(A35==1, track1_AR35, track2_AR35)*/FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35l.SetAttrs("Brush#70008000");
            FormulaData AR35s = /*    FILLRGN(A35==0, track1_AR35, track2_AR35)*/FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35s.SetAttrs("Brush#70800000");
            // A30, the 42-bar flag, occupies the strip from 50 to 60.
            FormulaData track1_AR30 = /*    IIF(A30==1, band5, band6)*/IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = /*    IIF(A30==1, band6, band5)*/IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30l = /*    FILLRGN(A30==1, track1_AR30, track2_AR30)*/FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30l.SetAttrs("Brush#70008000");
            FormulaData AR30s = /*    FILLRGN(A30==0, track1_AR30, track2_AR30)*/FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30s.SetAttrs("Brush#70800000");
            // A25, the 35-bar flag, occupies the strip from 40 to 50.
            FormulaData track1_AR25 = /*    IIF(A25==1, band6, band7)*/IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = /*    IIF(A25==1, band7, band6)*/IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25l = /*    FILLRGN(A25==1, track1_AR25, track2_AR25)*/FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25l.SetAttrs("Brush#70008000");
            FormulaData AR25s = /*    FILLRGN(A25==0, track1_AR25, track2_AR25)*/FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25s.SetAttrs("Brush#70800000");
            // A20, the 28-bar flag, occupies the strip from 30 to 40.
            FormulaData track1_AR20 = /*    IIF(A20==1, band7, band8)*/IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = /*    IIF(A20==1, band8, band7)*/IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20l = /*    FILLRGN(A20==1, track1_AR20, track2_AR20)*/FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20l.SetAttrs("Brush#70008000");
            FormulaData AR20s = /*    FILLRGN(A20==0, track1_AR20, track2_AR20)*/FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20s.SetAttrs("Brush#70800000");
            // A15, the 21-bar flag, occupies the strip from 20 to 30.
            FormulaData track1_AR15 = /*    IIF(A15==1, band8, band9)*/IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = /*    IIF(A15==1, band9, band8)*/IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15l = /*    FILLRGN(A15==1, track1_AR15, track2_AR15)*/FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15l.SetAttrs("Brush#70008000");
            FormulaData AR15s = /*    FILLRGN(A15==0, track1_AR15, track2_AR15)*/FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15s.SetAttrs("Brush#70800000");
            // A10, the 14-bar flag, occupies the strip from 10 to 20.
            FormulaData track1_AR10 = /*    IIF(A10==1, band9, band10)*/IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = /*    IIF(A10==1, band10, band9)*/IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10l = /*    FILLRGN(A10==1, track1_AR10, track2_AR10)*/FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10l.SetAttrs("Brush#70008000");
            FormulaData AR10s = /*    FILLRGN(A10==0, track1_AR10, track2_AR10)*/FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10s.SetAttrs("Brush#70800000");
            // Bottom strip: A5, the 7-bar flag, between band10 (10) and band11 (0). A Total of 0
            // sits on this strip's lower edge, and a Total of 100 on the top strip's upper edge.
            FormulaData track1_AR5 = /*    IIF(A5==1, band10, band11)*/IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = /*    IIF(A5==1, band11, band10)*/IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5l = /*    FILLRGN(A5==1, track1_AR5, track2_AR5)*/FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5l.SetAttrs("Brush#70008000");
            FormulaData AR5s = /*    FILLRGN(A5==0, track1_AR5, track2_AR5)*/FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5s.SetAttrs("Brush#70800000");
            // Turns off the value text for all twenty track series, which carry only fixed band
            // levels.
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
            // Returns Total, TotalA and the four series of each strip, 42 in all, ordered from the
            // 70-bar strip down to the 7-bar strip. A, B, the D and flag series and the bands are
            // computed but left out of the package.
            return new FormulaPackage(new FormulaData[] {Total,
            TotalA,
            track1_AR50,
            track2_AR50,
            AR50l,
            AR50s,
            track1_AR45,
            track2_AR45,
            AR45l,
            AR45s,
            track1_AR40,
            track2_AR40,
            AR40l,
            AR40s,
            track1_AR35,
            track2_AR35,
            AR35l,
            AR35s,
            track1_AR30,
            track2_AR30,
            AR30l,
            AR30s,
            track1_AR25,
            track2_AR25,
            AR25l,
            AR25s,
            track1_AR20,
            track2_AR20,
            AR20l,
            AR20s,
            track1_AR15,
            track2_AR15,
            AR15l,
            AR15s,
            track1_AR10,
            track2_AR10,
            AR10l,
            AR10s,
            track1_AR5,
            track2_AR5,
            AR5l,
            AR5s}, "");
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName {
            get {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }

    }
}
