/*
 * Builds a chart study from ten directional-index oscillators, one for each period from 6 to 60 in
 * steps of 6, where each is the PDI series minus the MDI series. Each oscillator becomes a 0/1
 * flag. The flags are counted into a score from 0 to 100 with a three-bar average, and each flag
 * also drives one ten-point horizontal strip between fixed levels 100 and 0. Run does all the
 * work: it stores the data provider first, then builds every series in order, because later series
 * are expressions over earlier ones. Only the score, its average, the strip edges and their fills
 * are returned for plotting.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the study in the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_6_Thru_60 : FormulaBase
    {
        public HK_Oracle_Bands_DI_Osc_6_Thru_60() : base() {}

        /// <summary>
        /// Name the host receives for the study; Description below returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }

        /// <summary>
        /// Builds and returns every plotted series for one data provider. Each FormulaData here is
        /// a whole series, so the arithmetic, comparisons and IF calls below are evaluated bar by
        /// bar.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stored first, ahead of every series expression below that reads HIGH, LOW and CLOSE.
            DataProvider = DP;

            // Periods run 6, 12, …, 60, while the variable names end in 5, 10, …, 50. The pairing
            // is fixed: DIOsc5 uses period 6 and DIOsc50 uses period 60, and the flags and strips
            // below follow the same numbering.
            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 6) - MDI(HIGH, LOW, CLOSE, 6); DIOsc5.Name = "DIOsc5";
            FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12); DIOsc10.Name = "DIOsc10";
            FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 18) - MDI(HIGH, LOW, CLOSE, 18); DIOsc15.Name = "DIOsc15";
            FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24); DIOsc20.Name = "DIOsc20";
            FormulaData DIOsc25 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30); DIOsc25.Name = "DIOsc25";
            FormulaData DIOsc30 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36); DIOsc30.Name = "DIOsc30";
            FormulaData DIOsc35 = PDI(HIGH, LOW, CLOSE, 42) - MDI(HIGH, LOW, CLOSE, 42); DIOsc35.Name = "DIOsc35";
            FormulaData DIOsc40 = PDI(HIGH, LOW, CLOSE, 48) - MDI(HIGH, LOW, CLOSE, 48); DIOsc40.Name = "DIOsc40";
            FormulaData DIOsc45 = PDI(HIGH, LOW, CLOSE, 54) - MDI(HIGH, LOW, CLOSE, 54); DIOsc45.Name = "DIOsc45";
            // Longest period, 60; through A50 it drives the top strip.
            FormulaData DIOsc50 = PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60); DIOsc50.Name = "DIOsc50";

            // A bar counts as 1 when the oscillator is zero or above, so a bar where PDI equals
            // MDI counts as 1, not 0.
            FormulaData A5 = IF(DIOsc5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(DIOsc10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(DIOsc15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(DIOsc20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(DIOsc25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(DIOsc30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(DIOsc35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(DIOsc40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(DIOsc45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(DIOsc50 >= 0, 1, 0); A50.Name = "A50";

            // Summing the ten flags and scaling by 10 gives 0 to 100 in steps of 10. For example,
            // seven non-negative oscillators and three negative ones give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score. For Total values of 60, 70 and 80 on
            // consecutive bars it reads 70 on the third bar.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Constant series that set the strip grid: the span from lowest to highest divided
            // into width parts.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, the height of one strip.
            FormulaData BandWidth = (highest - lowest)/ width; BandWidth.Name = "BandWidth";

            // Levels step down from highest by BandWidth: band1 = 100, band2 = 90, and so on down
            // to band11 = 0. Each strip below lies between two neighbouring levels.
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

            // The top strip, between band1 (100) and band2 (90), follows the period-60 flag. When
            // A50 is 1, track1 is the upper edge and track2 the lower one; when A50 is 0 the two
            // are swapped, so either way the pair spans the same strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills the strip between the two tracks with the first brush on bars where A50 is 1.
            // FillDOWN50 fills the same strip with the second brush where A50 is 0, so on any bar
            // exactly one of the two conditions holds.
            FormulaData FillUP50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); FillUP50.SetAttrs("Brush#70008000");
            FormulaData FillDOWN50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); FillDOWN50.SetAttrs("Brush#70800000");
            
            // Same pattern one strip lower, from 90 to 80, for the period-54 flag. Each following
            // block moves down another ten points with the next shorter period.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FillUP45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); FillUP45.SetAttrs("Brush#70008000");
            FormulaData FillDOWN45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); FillDOWN45.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FillUP40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); FillUP40.SetAttrs("Brush#70008000");
            FormulaData FillDOWN40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); FillDOWN40.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FillUP35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); FillUP35.SetAttrs("Brush#70008000");
            FormulaData FillDOWN35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); FillDOWN35.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FillUP30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); FillUP30.SetAttrs("Brush#70008000");
            FormulaData FillDOWN30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); FillDOWN30.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FillUP25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); FillUP25.SetAttrs("Brush#70008000");
            FormulaData FillDOWN25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); FillDOWN25.SetAttrs("Brush#70800000");
            
            // Strip from 40 to 30 for the period-24 flag A20.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FillUP20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); FillUP20.SetAttrs("Brush#70008000");
            FormulaData FillDOWN20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); FillDOWN20.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillUP15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); FillUP15.SetAttrs("Brush#70008000");
            FormulaData FillDOWN15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); FillDOWN15.SetAttrs("Brush#70800000");
            
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillUP10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); FillUP10.SetAttrs("Brush#70008000");
            FormulaData FillDOWN10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); FillDOWN10.SetAttrs("Brush#70800000");
            
            // Bottom strip, band10 (10) to band11 (0), driven by the period-6 flag.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            // As in every block, the two fill conditions split on A5 being 1 or 0, so the bottom
            // strip is always filled with one brush or the other.
            FormulaData FillUP5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FillUP5.SetAttrs("Brush#70008000");
            FormulaData FillDOWN5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FillDOWN5.SetAttrs("Brush#70800000");

            // Graph Text
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            // Text is turned off for every track line; Total and TotalA are not touched here.
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);
            
            // Output order: the score and its average come first, then the strips from top (A50)
            // to bottom (A5), each given as its two edges followed by its two fills. The DI
            // oscillators, the flags and the band levels are only intermediates and are not
            // returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillUP50, FillDOWN50,
                                                                        track1_AR45, track2_AR45, FillUP45, FillDOWN45,
                                                                        track1_AR40, track2_AR40, FillUP40, FillDOWN40,
                                                                        track1_AR35, track2_AR35, FillUP35, FillDOWN35,
                                                                        track1_AR30, track2_AR30, FillUP30, FillDOWN30,
                                                                        track1_AR25, track2_AR25, FillUP25, FillDOWN25,
                                                                        track1_AR20, track2_AR20, FillUP20, FillDOWN20,
                                                                        track1_AR15, track2_AR15, FillUP15, FillDOWN15,
                                                                        track1_AR10, track2_AR10, FillUP10, FillDOWN10,
                                                                        track1_AR5, track2_AR5, FillUP5, FillDOWN5},""); 
        }

    }
}
