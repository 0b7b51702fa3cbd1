/*
 * Computes a Chande momentum reading, (up moves minus down moves) divided by (up moves plus down
 * moves) times 100, over ten windows of 12, 24 and so on up to 120 bars. Each reading is reduced
 * to a 0/1 flag for whether it is at or above zero. Ten flags times 10 give a 0–100 score, which
 * is also smoothed over 3 bars. Each flag also drives one horizontal strip of a fixed 0–100 grid,
 * so the longest window sits in the top row and the shortest in the bottom row.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using VALLATRO;

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_12_Thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_Chande_Momentum_Osc_12_Thru_120() : base()
        {

        }
        /// <summary>
        /// Builds every series as a chain of FormulaData expressions and returns them together;
        /// later lines only combine series made on earlier lines, so the order of statements
        /// follows the data flow.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any formula line runs; every expression below, starting with C, is
            // built after this assignment.
            DataProvider = DP;

            // Splits each bar's close-to-close change into two non-negative parts: closes of 50
            // then 53 give inc 3 and dec 0, while 53 then 50 give inc 0 and dec 3. An unchanged
            // close gives 0 to both.
            FormulaData inc = IF(C>REF(C,1), C-REF(C,1), 0); inc.Name="inc";
            FormulaData dec = IF(REF(C,1)>C, REF(C,1)-C, 0); dec.Name="dec";
            // The numeric suffixes in these names are not the window lengths: sumInc5 covers 12
            // bars, sumInc10 covers 24, and each later pair adds 12 more, up to 120 bars for
            // sumInc50.
            FormulaData sumInc5 = SUM(inc, 12); sumInc5.Name="sumInc5";
            FormulaData sumDec5 = SUM(dec, 12); sumDec5.Name="sumDec5";
            // With sumInc 30 and sumDec 10 the reading is (30−10)/(30+10)*100 = 50. The result
            // always lies between −100 and 100. When the window holds no change at all, the
            // denominator is zero and the guard returns 0 instead of dividing.
            FormulaData B5 = IF((sumInc5 + sumDec5) == 0, 0, (sumInc5 - sumDec5)/(sumInc5 + sumDec5)*100); B5.Name="B5";
            // Same calculation as the 12-bar block, repeated for each longer window; only the SUM
            // length changes.
            FormulaData sumInc10 = SUM(inc, 24); sumInc10.Name="sumInc10";
            FormulaData sumDec10 = SUM(dec, 24); sumDec10.Name="sumDec10";
            FormulaData B10 = IF((sumInc10 + sumDec10) == 0, 0, (sumInc10 - sumDec10)/(sumInc10 + sumDec10)*100); B10.Name="B10";
            FormulaData sumInc15 = SUM(inc, 36); sumInc15.Name="sumInc15";
            FormulaData sumDec15 = SUM(dec, 36); sumDec15.Name="sumDec15";
            FormulaData B15 = IF((sumInc15 + sumDec15) == 0, 0, (sumInc15 - sumDec15)/(sumInc15 + sumDec15)*100); B15.Name="B15";
            FormulaData sumInc20 = SUM(inc, 48); sumInc20.Name="sumInc20";
            FormulaData sumDec20 = SUM(dec, 48); sumDec20.Name="sumDec20";
            FormulaData B20 = IF((sumInc20 + sumDec20) == 0, 0, (sumInc20 - sumDec20)/(sumInc20 + sumDec20)*100); B20.Name="B20";
            FormulaData sumInc25 = SUM(inc, 60); sumInc25.Name="sumInc25";
            FormulaData sumDec25 = SUM(dec, 60); sumDec25.Name="sumDec25";
            FormulaData B25 = IF((sumInc25 + sumDec25) == 0, 0, (sumInc25 - sumDec25)/(sumInc25 + sumDec25)*100); B25.Name="B25";
            FormulaData sumInc30 = SUM(inc, 72); sumInc30.Name="sumInc30";
            FormulaData sumDec30 = SUM(dec, 72); sumDec30.Name="sumDec30";
            FormulaData B30 = IF((sumInc30 + sumDec30) == 0, 0, (sumInc30 - sumDec30)/(sumInc30 + sumDec30)*100); B30.Name="B30";
            FormulaData sumInc35 = SUM(inc, 84); sumInc35.Name="sumInc35";
            FormulaData sumDec35 = SUM(dec, 84); sumDec35.Name="sumDec35";
            FormulaData B35 = IF((sumInc35 + sumDec35) == 0, 0, (sumInc35 - sumDec35)/(sumInc35 + sumDec35)*100); B35.Name="B35";
            FormulaData sumInc40 = SUM(inc, 96); sumInc40.Name="sumInc40";
            FormulaData sumDec40 = SUM(dec, 96); sumDec40.Name="sumDec40";
            FormulaData B40 = IF((sumInc40 + sumDec40) == 0, 0, (sumInc40 - sumDec40)/(sumInc40 + sumDec40)*100); B40.Name="B40";
            FormulaData sumInc45 = SUM(inc, 108); sumInc45.Name="sumInc45";
            FormulaData sumDec45 = SUM(dec, 108); sumDec45.Name="sumDec45";
            FormulaData B45 = IF((sumInc45 + sumDec45) == 0, 0, (sumInc45 - sumDec45)/(sumInc45 + sumDec45)*100); B45.Name="B45";
            FormulaData sumInc50 = SUM(inc, 120); sumInc50.Name="sumInc50";
            FormulaData sumDec50 = SUM(dec, 120); sumDec50.Name="sumDec50";
            FormulaData B50 = IF((sumInc50 + sumDec50) == 0, 0, (sumInc50 - sumDec50)/(sumInc50 + sumDec50)*100); B50.Name="B50";
            // A reading of exactly 0, which includes a completely flat window caught by the zero
            // guard, counts as 1 here, not 0.
            FormulaData A5 = IF(B5 >= 0, 1, 0); A5.Name="A5";
            FormulaData A10 = IF(B10 >= 0, 1, 0); A10.Name="A10";
            FormulaData A15 = IF(B15 >= 0, 1, 0); A15.Name="A15";
            FormulaData A20 = IF(B20 >= 0, 1, 0); A20.Name="A20";
            FormulaData A25 = IF(B25 >= 0, 1, 0); A25.Name="A25";
            FormulaData A30 = IF(B30 >= 0, 1, 0); A30.Name="A30";
            FormulaData A35 = IF(B35 >= 0, 1, 0); A35.Name="A35";
            FormulaData A40 = IF(B40 >= 0, 1, 0); A40.Name="A40";
            FormulaData A45 = IF(B45 >= 0, 1, 0); A45.Name="A45";
            FormulaData A50 = IF(B50 >= 0, 1, 0); A50.Name="A50";

            // These three constants fix the grid: (110 − 0) / 11 gives a BandWidth of 10. Changing
            // any of them moves every band and track line below.
            FormulaData Highest = 110; Highest.Name="Highest";
            FormulaData Lowest = 0; Lowest.Name="Lowest";
            FormulaData Width = 11; Width.Name="Width";
            FormulaData BandWidth = (Highest - Lowest)/ Width; BandWidth.Name="BandWidth";
            // Each band is one BandWidth below the previous one, so band1 is 100, band2 is 90 and
            // so on down to band11 at 0. That gives ten rows of height 10, one row for each
            // window.
            FormulaData band1 = Highest - BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each flag adds 10, so the score is 0 to 100 in steps of 10. For example, seven
            // windows at or above zero give 70. Because one flag is worth exactly one row height,
            // the score shares the band scale.
            FormulaData Total = (
            A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) *10; Total.Name="Total"; Total.SetAttrs("width3,ColorBlack");
            // A 3-bar simple average of the score, so it can fall between the steps of 10; for
            // example, scores of 70, 80 and 90 average to 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // The 120-bar flag owns the top row between band1 (100) and band2 (90). Both track
            // lines always sit on these two levels; the flag only decides which of them is track1
            // and which is track2.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the same row: the first is drawn when the flag is 1 and the second
            // when it is 0, each with its own brush, so the row's look shows the flag. These fill
            // series are given no Name.
            FormulaData track1_AN50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); track1_AN50.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); track2_AN50.SetAttrs("extendLR,Brush#70800000");
            // The 108-bar window uses the next row down, band2 to band3. Each later block moves
            // down one band and 12 bars shorter.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); track1_AN45.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); track2_AN45.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); track1_AN40.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); track2_AN40.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); track1_AN35.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); track2_AN35.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); track1_AN30.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); track2_AN30.SetAttrs("extendLR,Brush#70800000");
            // The 60-bar window uses the row from band6 (50) to band7 (40).
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); track1_AN25.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); track2_AN25.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); track1_AN20.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); track2_AN20.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); track1_AN15.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); track2_AN15.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); track1_AN10.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); track2_AN10.SetAttrs("extendLR,Brush#70800000");
            // The 12-bar window uses the bottom row, band10 (10) to band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track1_AN5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); track1_AN5.SetAttrs("extendLR,Brush#70008000");
            FormulaData track2_AN5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); track2_AN5.SetAttrs("extendLR,Brush#70800000");
            // Turns off the text display of all twenty track line series. The fill series are not
            // included in these calls.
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

            // Returns the score and its average first, then, for each window from 120 bars down to
            // 12, its two track lines followed by its two fills. The intermediate sums, readings,
            // flags and band levels are not returned.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, track1_AN50, track2_AN50, track1_AR45, track2_AR45, track1_AN45, track2_AN45, track1_AR40, track2_AR40, track1_AN40, track2_AN40, track1_AR35, track2_AR35, track1_AN35, track2_AN35, track1_AR30, track2_AR30, track1_AN30, track2_AN30, track1_AR25, track2_AR25, track1_AN25, track2_AN25, track1_AR20, track2_AR20, track1_AN20, track2_AN20, track1_AR15, track2_AR15, track1_AN15, track2_AN15, track1_AR10, track2_AR10, track1_AN10, track2_AN10, track1_AR5, track2_AR5, track1_AN5, track2_AN5}, "");

        }
        /// <summary>
        /// Short display name of the indicator.
        /// </summary>
        public override string LongName => "Bands";  

        /// <summary>
        /// Left empty, so no description text is supplied.
        /// </summary>
        public override string Description => "";
    }
}
