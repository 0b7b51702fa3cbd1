/*
 * Builds a chart indicator that scores trend agreement across ten percentage price oscillators,
 * each taken from a pair of adjacent exponential moving averages of the close, from 3/5 up to
 * 45/50. Each oscillator becomes a 0/1 flag, and the flags are summed into a 0–100 score that is
 * then smoothed. Each flag also drives one filled horizontal strip in a fixed stack of ten. The
 * 45/50 flag sits in the top strip and the 3/5 flag in the bottom one. All series are built in one
 * pass of Run, which returns them as a single package for the host to draw.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the "HK" category; all its work happens in Run, and the two
    /// properties below only supply display text.
    /// </summary>
    [UserCategory("HK")]
    
    public class HK_Oracle_Bands_PPO_v1_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_5_Thru_50()
        // Constructor
        {
        }

        /// <summary>
        /// Sets DataProvider before any series is built, because CLOSE, EMA, MA and the other
        /// helpers read from it. Every later series is derived from the ones above it, so the order
        /// of these statements must be kept.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Required, assigns a DataProviders to class

            DataProvider = DP;
            // FormulaData stores current and historical data for the symbol period and interval rates for inputs and outputs

            FormulaData PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 5)) / EMA(CLOSE, 5) * 100; PPO5.Name = "PPO5";
            // Each PPO line takes the shorter EMA minus the next longer EMA, as a percentage of
            // the longer one. For example, EMA(5)=102 and EMA(10)=100 give (102-100)/100*100 = 2.
            FormulaData PPO10 = (EMA(CLOSE, 5) - EMA(CLOSE, 10)) / EMA(CLOSE, 10) * 100; PPO10.Name = "PPO10";
            FormulaData PPO15 = (EMA(CLOSE, 10) - EMA(CLOSE, 15)) / EMA(CLOSE, 15) * 100; PPO15.Name = "PPO15";
            FormulaData PPO20 = (EMA(CLOSE, 15) - EMA(CLOSE, 20)) / EMA(CLOSE, 20) * 100; PPO20.Name = "PPO20";
            FormulaData PPO25 = (EMA(CLOSE, 20) - EMA(CLOSE, 25)) / EMA(CLOSE, 25) * 100; PPO25.Name = "PPO25";
            FormulaData PPO30 = (EMA(CLOSE, 25) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100; PPO30.Name = "PPO30";
            FormulaData PPO35 = (EMA(CLOSE, 30) - EMA(CLOSE, 35)) / EMA(CLOSE, 35) * 100; PPO35.Name = "PPO35";
            FormulaData PPO40 = (EMA(CLOSE, 35) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100; PPO40.Name = "PPO40";
            FormulaData PPO45 = (EMA(CLOSE, 40) - EMA(CLOSE, 45)) / EMA(CLOSE, 45) * 100; PPO45.Name = "PPO45";
            FormulaData PPO50 = (EMA(CLOSE, 45) - EMA(CLOSE, 50)) / EMA(CLOSE, 50) * 100; PPO50.Name = "PPO50";

            // These three constants set the fixed vertical scale of the strip stack and do not
            // depend on price.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // (110 - 0) / 11 = 10, so each strip is 10 units tall; changing any of the three
            // constants moves every band line.
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
            // The bands step down from the top by BandWidth, giving band1=100, band2=90, …
            // band10=10, band11=0. The eleven lines bound ten strips, one per oscillator.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");


            // A flag is 1 when its oscillator is zero or positive and 0 otherwise, so an exact
            // zero counts on the rising side.
            FormulaData A5 = IF(PPO5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(PPO10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(PPO15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(PPO20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(PPO25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(PPO30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(PPO35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(PPO40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(PPO45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(PPO50 >= 0, 1, 0); A50.Name = "A50";



            // Sums the ten flags and scales by 10, so Total runs from 0 to 100 in steps of 10. For
            // example, seven flags at 1 give 70.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");



            // Three-bar moving average of Total. For example, Totals of 60, 70 and 80 give TotalA
            // = 70, which smooths single-bar jumps in the score.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // The 45/50 flag owns the top strip between band1 (100) and band2 (90). The two tracks
            // swap ends with the flag: with A50 = 1, track1 is 100 and track2 is 90, and with A50
            // = 0 they reverse. This is why the fill calls below receive the same pair in both
            // cases.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Only one of the two fills has a true condition on any bar. WBull1 shades the strip
            // between the tracks when A50 is 1, and WBear1 shades it when A50 is 0. The two brush
            // attributes give the two states different colours.
            FormulaData WBull1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            WBull1.SetAttrs("Brush#70008000");
            FormulaData WBear1 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            WBear1.SetAttrs("Brush#70800000");

            // Same pattern one strip lower, between band2 (90) and band3 (80), driven by the 40/45
            // flag.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData WBull2 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            WBull2.SetAttrs("Brush#70008000");
            FormulaData WBear2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            WBear2.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData WBull3 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            WBull3.SetAttrs("Brush#70008000");
            FormulaData WBear3 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            WBear3.SetAttrs("Brush#70800000");

            // The middle strips continue down by one band each. The 30/35 flag uses band4 to band5
            // (70 to 60), and each later group shifts both bounds down by 10.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData WBull4 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            WBull4.SetAttrs("Brush#70008000");
            FormulaData WBear4 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            WBear4.SetAttrs("Brush#70800000");


            // The 25/30 flag fills the strip from band5 (60) to band6 (50).
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData WBull5 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            WBull5.SetAttrs("Brush#70008000");
            FormulaData WBear5 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            WBear5.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData WBull6 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            WBull6.SetAttrs("Brush#70008000");
            FormulaData WBear6 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            WBear6.SetAttrs("Brush#70800000");

            // The 15/20 flag uses the strip from band7 (30) to band8 (20).
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData WBull7 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            WBull7.SetAttrs("Brush#70008000");
            FormulaData WBear7 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            WBear7.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData WBull8 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            WBull8.SetAttrs("Brush#70008000");
            FormulaData WBear8 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            WBear8.SetAttrs("Brush#70800000");


            // The 5/10 flag uses the strip from band9 (20) to band10 (10).
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData WBull9 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            WBull9.SetAttrs("Brush#70008000");
            FormulaData WBear9 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            WBear9.SetAttrs("Brush#70800000");

            // The bottom strip, between band10 (10) and band11 (0), belongs to the fastest pair,
            // 3/5. Its track1 sits on top when A5 is 1.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData WBull10 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            WBull10.SetAttrs("Brush#70008000");
            FormulaData WBear10 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            WBear10.SetAttrs("Brush#70800000");


            // Text display is switched off for all twenty track series, one pair per strip, so the
            // strip edges do not add text to the chart. Total and TotalA are not included here.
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





//State the formulaData you want to include in the result package, this goes in the [] below, seperated by commas/variable name
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, WBull1, WBear1, 
                track1_AR45, track2_AR45, WBull2, WBear2,
                track1_AR40, track2_AR40, WBull3, WBear3,
                track1_AR35, track2_AR35, WBull4, WBear4,
                track1_AR30, track2_AR30, WBull5, WBear5,
                track1_AR25, track2_AR25, WBull6, WBear6,
                track1_AR20, track2_AR20, WBull7, WBear7,
                track1_AR15, track2_AR15, WBull8, WBear8, 
                track1_AR10, track2_AR10, WBull9, WBear9,
                track1_AR5, track2_AR5, WBull10, WBear10}, "");
        }

        #region IFormula Members

        /// <summary>
        /// Short display name the host shows for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion
    }
}
