/*
 * Draws a chart panel that turns ten volume oscillators into stacked horizontal strips and one
 * count line. Run builds a signed volume series from closing prices, smooths it with EMAs over 12
 * to 120 bars in steps of 12, and flags each oscillator as at or above zero. Each flag shades its
 * own 10-unit strip between fixed levels 0 and 100, with the 120-bar oscillator at the top and the
 * 12-bar one at the bottom. The flags are also summed into a 0 to 100 total with a 3-bar average,
 * and every series is returned in a single FormulaPackage.
 */
using System.Drawing;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_bands_VZO_12_Thru_120 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_bands_VZO_12_Thru_120()
        {

        }

        /// <summary>
        /// Every series is built from the same provider in one pass, so later steps depend only on
        /// series made earlier in this method.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any price or volume series below is
            // formed.
            DataProvider = DP;

            // Signed volume: a bar's volume counts as positive only when its close is strictly
            // above the previous close. An unchanged or lower close makes it negative.
            var R = (IF(C > REF(C, 1), V, -V)); R.Name = "R";

            // Each oscillator divides the EMA of signed volume by the EMA of plain volume over the
            // same period, times 100. The result stays between -100 and 100, and the variable
            // suffixes do not match the periods, which run 12, 24, up to 120.
            var VZO5 = 100.0 * (EMA(R, 12) / EMA(V, 12)); VZO5.Name = "VZO5";
            var VZO10 = 100.0 * (EMA(R, 24) / EMA(V, 24)); VZO10.Name = "VZO10";
            var VZO15 = 100.0 * (EMA(R, 36) / EMA(V, 36)); VZO15.Name = "VZO15";
            var VZO20 = 100.0 * (EMA(R, 48) / EMA(V, 48)); VZO20.Name = "VZO20";
            var VZO25 = 100.0 * (EMA(R, 60) / EMA(V, 60)); VZO25.Name = "VZO25";
            var VZO30 = 100.0 * (EMA(R, 72) / EMA(V, 72)); VZO30.Name = "VZO30";
            var VZO35 = 100.0 * (EMA(R, 84) / EMA(V, 84)); VZO35.Name = "VZO35";
            var VZO40 = 100.0 * (EMA(R, 96) / EMA(V, 96)); VZO40.Name = "VZO40";
            var VZO45 = 100.0 * (EMA(R, 108) / EMA(V, 108)); VZO45.Name = "VZO45";
            var VZO50 = 100.0 * (EMA(R, 120) / EMA(V, 120)); VZO50.Name = "VZO50";


            // Fixed layout constants kept as series so they can be combined with other series in
            // arithmetic.
            JalveVel.Edge.Scripting.FormulaData width = 11.0; width.Name = "width";
            JalveVel.Edge.Scripting.FormulaData lowest = 0.0; lowest.Name = "lowest";
            JalveVel.Edge.Scripting.FormulaData highest = 110.0; highest.Name = "highest";

            // (110 - 0) / 11 gives a spacing of 10.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each level steps down by BandWidth from the one before, so band1 is 100, band2 is
            // 90, and so on down to band11 at 0. Adjacent levels bound one strip.
            var band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            var TYP = ((HIGH + LOW + CLOSE) / 3); TYP.Name = "TYP";

            // A flag is 1 when its oscillator is at or above zero and 0 otherwise, so an exactly
            // zero oscillator counts as 1.
            var A5 = IF(VZO5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(VZO10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(VZO15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(VZO20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(VZO25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(VZO30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(VZO35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(VZO40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(VZO45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(VZO50 >= 0, 1, 0); A50.Name = "A50";

            // Ten flags each weighted 10 give a value from 0 to 100. For example, six non-negative
            // oscillators give 60.
            var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total, which smooths single-bar flips between counts.
            var TotalA = (MA(Total, 3)); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The two tracks always sit on band1 and band2 and only swap which one is first,
            // depending on A50. The strip between 100 and 90 therefore keeps the same edges while
            // the order passed to FILLRGN changes.
            var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills use opposite conditions on the same tracks, so exactly one brush
            // applies on any bar. Each pair below repeats this pattern one strip lower.
            var AR50GB = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50GB.SetAttrs("Brush#70008000");
            var AR50RB = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50RB.SetAttrs("Brush#70800000");

            var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            var AR45GB = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45GB.SetAttrs("Brush#70008000");
            var AR45RB = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45RB.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            var AR40GB = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40GB.SetAttrs("Brush#70008000");
            var AR40RB = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40RB.SetAttrs("Brush#70800000");

            var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");

            var AR35GB = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35GB.SetAttrs("Brush#70008000");
            var AR35RB = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35RB.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            var AR30GB = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30GB.SetAttrs("Brush#70008000");
            var AR30RB = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30RB.SetAttrs("Brush#70800000");

            var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");

            var AR25GB = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25GB.SetAttrs("Brush#70008000");
            var AR25RB = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25RB.SetAttrs("Brush#70800000");

            var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            var AR20GB = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20GB.SetAttrs("Brush#70008000");
            var AR20RB = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20RB.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            var AR15GB = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15GB.SetAttrs("Brush#70008000");
            var AR15RB = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15RB.SetAttrs("Brush#70800000");

            var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            var AR10GB = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10GB.SetAttrs("Brush#70008000");
            var AR10RB = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10RB.SetAttrs("Brush#70800000");

            // The 12-bar oscillator uses the lowest strip, between band10 at 10 and band11 at 0,
            // so shorter periods sit nearer the bottom.
            var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            var AR5GB = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5GB.SetAttrs("Brush#70008000");
            var AR5RB = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5RB.SetAttrs("Brush#70800000");

            // Hides the value text for all twenty track lines. Only Total and TotalA still show
            // it.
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

            // Total and TotalA come first, then each strip as its two tracks followed by its two
            // fills, from the 120-bar strip down to the 12-bar strip.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { Total, TotalA, track1_AR50, track2_AR50, AR50GB, AR50RB, track1_AR45, track2_AR45, AR45GB, AR45RB, track1_AR40, track2_AR40, AR40GB, AR40RB, track1_AR35, track2_AR35, AR35GB, AR35RB, track1_AR30, track2_AR30, AR30GB, AR30RB, track1_AR25, track2_AR25, AR25GB, AR25RB, track1_AR20, track2_AR20, AR20GB, AR20RB, track1_AR15, track2_AR15, AR15GB, AR15RB, track1_AR10, track2_AR10, AR10GB, AR10RB, track1_AR5, track2_AR5, AR5GB, AR5RB }, "");
        }

        public override string LongName
        {
            // Display name of the panel.
            get { return @"Bands"; }
        }

        public override string Description
        {
            get { return @""; }
        }

    }
}
