/*
 * Turns price and volume into ten volume oscillators over 9 to 90 bars, and charts the sign of
 * each one as a colored strip on a fixed 0-to-100 scale. Run builds everything in one pass. A
 * signed volume series feeds ten ratio-of-EMA oscillators, and each oscillator becomes a 0/1 flag.
 * The flags sum into Total and its 3-bar average, and each flag also picks the fill for its own
 * 10-point strip. The band levels are constants derived from width, lowest and highest, so the
 * strips stack from the 90-bar oscillator at the top to the 9-bar one at the bottom.
 */
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_bands_VZO_9_Thru_90 : FormulaBase
    {
        /// <summary>
        /// Holds no state of its own, so each call to Run rebuilds every series from the provider
        /// it is given.
        /// </summary>
        public HK_Oracle_bands_VZO_9_Thru_90()
        {
        }
        /// <summary>
        /// Every FormulaData value here is a whole series across the chart's bars, so IF, EMA, MA
        /// and FILLRGN act bar by bar rather than on a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because C, V, HIGH, LOW and CLOSE are all read
            // after this point.
            DataProvider = DP;

            // Signed volume: a bar whose close beats the prior close adds its volume, and any
            // other bar subtracts it, including one whose close is unchanged.
            FormulaData R = IF(C > REF(C, 1), V, -V); R.Name = "R";
            // Each oscillator is 100 times the EMA of signed volume over the EMA of raw volume for
            // the same period, so it stays between -100 and 100. For example, if every bar closes
            // up, R equals V and the ratio is 100. Periods run 9, 18, 27 and so on up to 90, while
            // the name suffixes step by 5, so VZO5 is the 9-bar oscillator and VZO50 the 90-bar
            // one.
            FormulaData VZO5 = 100 * (EMA(R, 9) / EMA(V, 9)); VZO5.Name = "VZO5";
            FormulaData VZO10 = 100 * (EMA(R, 18) / EMA(V, 18)); VZO10.Name = "VZO10";
            FormulaData VZO15 = 100 * (EMA(R, 27) / EMA(V, 27)); VZO15.Name = "VZO15";
            FormulaData VZO20 = 100 * (EMA(R, 36) / EMA(V, 36)); VZO20.Name = "VZO20";
            FormulaData VZO25 = 100 * (EMA(R, 45) / EMA(V, 45)); VZO25.Name = "VZO25";
            FormulaData VZO30 = 100 * (EMA(R, 54) / EMA(V, 54)); VZO30.Name = "VZO30";
            FormulaData VZO35 = 100 * (EMA(R, 63) / EMA(V, 63)); VZO35.Name = "VZO35";
            FormulaData VZO40 = 100 * (EMA(R, 72) / EMA(V, 72)); VZO40.Name = "VZO40";
            FormulaData VZO45 = 100 * (EMA(R, 81) / EMA(V, 81)); VZO45.Name = "VZO45";
            FormulaData VZO50 = 100 * (EMA(R, 90) / EMA(V, 90)); VZO50.Name = "VZO50";

            // These constant series fix the chart scale, and (110 - 0) / 11 gives a BandWidth of
            // 10.
            FormulaData width = (FormulaData)11; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down one BandWidth from the one above it: band1 is 100, band2 is 90,
            // and so on down to band11 at 0. That gives ten 10-point strips filling the same
            // 0-to-100 range that Total uses.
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

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
            // The flag is 1 when the oscillator is at or above zero, so an exact zero counts as
            // positive; otherwise it is 0. All ten flags below follow this rule.
            FormulaData A5 = IF(VZO5 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A5.Name = "A5";
            FormulaData A10 = IF(VZO10 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A10.Name = "A10";
            FormulaData A15 = IF(VZO15 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A15.Name = "A15";
            FormulaData A20 = IF(VZO20 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A20.Name = "A20";
            FormulaData A25 = IF(VZO25 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A25.Name = "A25";
            FormulaData A30 = IF(VZO30 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A30.Name = "A30";
            FormulaData A35 = IF(VZO35 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A35.Name = "A35";
            FormulaData A40 = IF(VZO40 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A40.Name = "A40";
            FormulaData A45 = IF(VZO45 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A45.Name = "A45";
            FormulaData A50 = IF(VZO50 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A50.Name = "A50";
            // Counts the non-negative oscillators and scales the count by 10, giving 0 to 100 in
            // steps of 10. For example, seven flags set gives 70, which lines up with band4.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A simple 3-bar average of Total; for example, 70, 80 and 90 average to 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The strip for the 90-bar flag A50 sits at the top of the stack, between band1 and
            // band2. Together the two tracks always hold 100 and 90; the flag only decides which
            // series carries which level, so the region between them never moves.
            FormulaData track1_AR50 = IF(A50 == (FormulaData)1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == (FormulaData)1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills the area between the two tracks with the first brush on bars where A50 is 1.
            FormulaData FOREcolor_AR50 = FILLRGN(A50 == (FormulaData)1, track1_AR50, track2_AR50); FOREcolor_AR50.SetAttrs("Brush#70008000");
            // This complementary fill uses the second brush where A50 is 0, so on any bar exactly
            // one of the pair paints the strip.
            FormulaData REVcolor_AR50 = FILLRGN(A50 == (FormulaData)0, track1_AR50, track2_AR50); REVcolor_AR50.SetAttrs("Brush#70800000");

            // The same pattern repeats one strip lower for each shorter period: A45 spans band2 to
            // band3, A40 spans band3 to band4, and so on downward.
            FormulaData track1_AR45 = IF(A45 == (FormulaData)1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == (FormulaData)1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR45 = FILLRGN(A45 == (FormulaData)1, track1_AR45, track2_AR45); FOREcolor_AR45.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR45 = FILLRGN(A45 == (FormulaData)0, track1_AR45, track2_AR45); REVcolor_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == (FormulaData)1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == (FormulaData)1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR40 = FILLRGN(A40 == (FormulaData)1, track1_AR40, track2_AR40); FOREcolor_AR40.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR40 = FILLRGN(A40 == (FormulaData)0, track1_AR40, track2_AR40); REVcolor_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == (FormulaData)1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == (FormulaData)1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR35 = FILLRGN(A35 == (FormulaData)1, track1_AR35, track2_AR35); FOREcolor_AR35.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR35 = FILLRGN(A35 == (FormulaData)0, track1_AR35, track2_AR35); REVcolor_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == (FormulaData)1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == (FormulaData)1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR30 = FILLRGN(A30 == (FormulaData)1, track1_AR30, track2_AR30); FOREcolor_AR30.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR30 = FILLRGN(A30 == (FormulaData)0, track1_AR30, track2_AR30); REVcolor_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == (FormulaData)1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == (FormulaData)1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR25 = FILLRGN(A25 == (FormulaData)1, track1_AR25, track2_AR25); FOREcolor_AR25.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR25 = FILLRGN(A25 == (FormulaData)0, track1_AR25, track2_AR25); REVcolor_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == (FormulaData)1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == (FormulaData)1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR20 = FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20); FOREcolor_AR20.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR20 = FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20); REVcolor_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == (FormulaData)1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == (FormulaData)1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR15 = FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15); FOREcolor_AR15.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR15 = FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15); REVcolor_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == (FormulaData)1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == (FormulaData)1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR10 = FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10); FOREcolor_AR10.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR10 = FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10); REVcolor_AR10.SetAttrs("Brush#70800000");

            // The 9-bar flag A5 takes the bottom strip, from band10 down to band11, that is from
            // 10 to 0.
            FormulaData track1_AR5 = IF(A5 == (FormulaData)1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == (FormulaData)1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FOREcolor_AR5 = FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5); FOREcolor_AR5.SetAttrs("Brush#70008000");
            FormulaData REVcolor_AR5 = FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5); REVcolor_AR5.SetAttrs("Brush#70800000");

            // Turns text off for all twenty track series, while Total and TotalA keep theirs.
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

            // Output order is the two Total lines first, then four series per strip, from the
            // 90-bar strip down to the 9-bar one. The band, VZO and flag series are not in this
            // list; they serve only as inputs to the listed series.
            FormulaData[] retList = new FormulaData[]
            {
                Total, TotalA, track1_AR50, track2_AR50, FOREcolor_AR50, REVcolor_AR50,
                track1_AR45, track2_AR45, FOREcolor_AR45, REVcolor_AR45, track1_AR40, track2_AR40, FOREcolor_AR40, REVcolor_AR40,
                track1_AR35, track2_AR35, FOREcolor_AR35, REVcolor_AR35, track1_AR30, track2_AR30, FOREcolor_AR30, REVcolor_AR30,
                track1_AR25, track2_AR25, FOREcolor_AR25, REVcolor_AR25, track1_AR20, track2_AR20, FOREcolor_AR20, REVcolor_AR20,
                track1_AR15, track2_AR15, FOREcolor_AR15, REVcolor_AR15, track1_AR10, track2_AR10, FOREcolor_AR10, REVcolor_AR10,
                track1_AR5, track2_AR5, FOREcolor_AR5, REVcolor_AR5
            };
            return new FormulaPackage(retList, "");
        }

        public override string LongName => "Bands";
        public override string Description => "";
    }
}
