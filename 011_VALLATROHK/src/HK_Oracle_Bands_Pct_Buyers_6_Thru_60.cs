/*
 * Builds a chart indicator that rates each bar by where its open and close sit within its high-low
 * range. It smooths that rating over ten lookback lengths from 6 to 60 bars and turns each result
 * into a 1/0 flag by testing whether it is above 50. The flags are summed into a 0–100 score with
 * a 3-bar average. Each flag also gets its own 10-unit horizontal strip, stacked with the 60-bar
 * flag at the top and the 6-bar flag at the bottom. Run does all the work in one pass and returns
 * every series in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files the formula under the "HK" category.
    /// </summary>
    [UserCategory("HK")]

    public class HK_Oracle_Bands_Pct_Buyers_6_Thru_60 : FormulaBase
    {

        /// <summary>
        /// Nothing is set up here; all state is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_Pct_Buyers_6_Thru_60()
        {

        }

        /// <summary>
        /// Run is the only entry point, and every series is a local built from the price series on
        /// each call, so no state carries over between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any price series such as HIGH or LOW is read, since
            // those series come through the base class.
            DataProvider = DP;

            // The per-bar rating is ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100 and
            // lies from 0 to 100; for example, H=10, L=0, O=2, C=8 gives (8 + 8) / 10 / 2 * 100 =
            // 80. A zero range would divide by zero, so it is replaced by 50, the neutral value,
            // which by itself never passes the > 50 test. The rating is averaged over 6 bars, then
            // twice more over 2 bars, and AB5 is 1 only when that result is strictly above 50.
            FormulaData AB5=IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 6),2),2 ) > 50, 1, 0); AB5.Name ="AB5";
            // The formula is the same as AB5, and only the first averaging length changes,
            // stepping by 6 up to 60 in AB50, so later flags react more slowly to a change in bar
            // shape.
            FormulaData AB10 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 12),2),2 ) > 50, 1, 0); AB10.Name ="AB10";
            FormulaData AB15 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 18),2),2 ) > 50, 1, 0); AB15.Name ="AB15";
            FormulaData AB20 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 24),2),2 ) > 50, 1, 0); AB20.Name ="AB20";
            FormulaData AB25 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 30),2),2 ) > 50, 1, 0); AB25.Name ="AB25";
            FormulaData AB30 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 36),2),2 ) > 50, 1, 0); AB30.Name ="AB30";
            FormulaData AB35 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 42),2),2 ) > 50, 1, 0); AB35.Name ="AB35";
            FormulaData AB40 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 48),2),2 ) > 50, 1, 0); AB40.Name ="AB40";
            FormulaData AB45 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 54),2),2 ) > 50, 1, 0); AB45.Name ="AB45";
            FormulaData AB50 =IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN ) + (CLOSE - LOW )) / (HIGH - LOW ) / 2 * 100), 60),2),2 ) > 50, 1, 0); AB50.Name ="AB50";
            // Eleven equal divisions of the span from 0 to 110 give BandWidth = 110 / 11 = 10.
            FormulaData width = 11; width.Name ="width";
            FormulaData lowest = 0; lowest.Name ="lowest";
            FormulaData highest = 110; highest.Name ="highest";
            FormulaData BandWidth  = ( highest - lowest  ) / width; BandWidth.Name ="BandWidth";
            // band1 = 100 and each later band is 10 lower, so band11 = 0; the eleven levels bound
            // ten strips, one per flag.
            FormulaData band1  = highest  - BandWidth; band1.Name ="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2  = band1 - BandWidth; band2.Name ="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3  = band2 - BandWidth; band3.Name ="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4  = band3 - BandWidth; band4.Name ="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5  = band4 - BandWidth; band5.Name ="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each flag adds 10, so Total runs from 0 to 100 in steps of 10; seven flags above 50
            // give 70, which lines up with the band scale.
            FormulaData Total  = ( AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50 ) * 10; Total.Name ="Total"; Total.SetAttrs("width2,ColorBlack");
            // TotalA is the 3-bar mean of Total; for example, 60, 70 and 80 give 70.
            FormulaData TotalA  = MA(Total , 3); TotalA.Name ="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The AB50 strip lies between band1 and band2, at 100 and 90. track1 is the upper edge
            // when the flag is 1 and the lower edge when it is 0, and track2 is the opposite. The
            // pair therefore always spans the same strip and only swaps which line is on top.
            FormulaData track1_AR50  = IF (AB50  == 1, band1 , band2 ); track1_AR50.Name ="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50  = IF (AB50  == 1, band2 , band1 ); track2_AR50.Name ="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills take opposite conditions on the same pair of tracks, each with its own
            // brush, so on each bar the strip gets either the flag-1 brush or the flag-0 brush,
            // never both.
            FormulaData track1_AR50_A = FILLRGN( AB50 == 1, track1_AR50, track2_AR50); track1_AR50_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR50_A = FILLRGN( AB50  == 0, track1_AR50, track2_AR50); track2_AR50_A.SetAttrs("Brush#70800000");
            // Each following block repeats the AB50 pattern one strip lower: AB45 uses 90/80, AB40
            // uses 80/70, and so on down to AB5.
            FormulaData track1_AR45  = IF (AB45  == 1, band2 , band3 ); track1_AR45.Name ="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45  = IF (AB45  == 1, band3 , band2 ); track2_AR45.Name ="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR45_A = FILLRGN( AB45 == 1, track1_AR45, track2_AR45); track1_AR45_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR45_A = FILLRGN( AB45  == 0, track1_AR45, track2_AR45); track2_AR45_A.SetAttrs("Brush#70800000");
            FormulaData track1_AR40  = IF (AB40  == 1, band3 , band4 ); track1_AR40.Name ="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40  = IF (AB40  == 1, band4 , band3 ); track2_AR40.Name ="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR40_A = FILLRGN( AB40 == 1, track1_AR40, track2_AR40); track1_AR40_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR40_A = FILLRGN( AB40  == 0, track1_AR40, track2_AR40); track2_AR40_A.SetAttrs("Brush#70800000");
            FormulaData track1_AR35  = IF (AB35  == 1, band4 , band5 ); track1_AR35.Name ="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35  = IF (AB35  == 1, band5 , band4 ); track2_AR35.Name ="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR35_A = FILLRGN( AB35 == 1, track1_AR35, track2_AR35); track1_AR35_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR35_A = FILLRGN( AB35  == 0, track1_AR35, track2_AR35); track2_AR35_A.SetAttrs("Brush#70800000");
            FormulaData track1_AR30  = IF (AB30  == 1, band5 , band6 ); track1_AR30.Name ="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30  = IF (AB30  == 1, band6 , band5 ); track2_AR30.Name ="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR30_A = FILLRGN( AB30 == 1, track1_AR30, track2_AR30); track1_AR30_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR30_A = FILLRGN( AB30  == 0, track1_AR30, track2_AR30); track2_AR30_A.SetAttrs("Brush#70800000");
            FormulaData track1_AR25  = IF (AB25  == 1, band6 , band7 ); track1_AR25.Name ="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25  = IF (AB25  == 1, band7 , band6 ); track2_AR25.Name ="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR25_A = FILLRGN( AB25 == 1, track1_AR25, track2_AR25); track1_AR25_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR25_A = FILLRGN( AB25  == 0, track1_AR25, track2_AR25); track2_AR25_A.SetAttrs("Brush#70800000");
            FormulaData track1_AR20  = IF (AB20  == 1, band7 , band8 ); track1_AR20.Name ="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20  = IF (AB20  == 1, band8 , band7 ); track2_AR20.Name ="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR20_A = FILLRGN( AB20 == 1, track1_AR20, track2_AR20); track1_AR20_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR20_A = FILLRGN( AB20  == 0, track1_AR20, track2_AR20); track2_AR20_A.SetAttrs("Brush#70800000");
            FormulaData track1_AR15  = IF (AB15  == 1, band8 , band9 ); track1_AR15.Name ="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15  = IF (AB15  == 1, band9 , band8 ); track2_AR15.Name ="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR15_A = FILLRGN( AB15 == 1, track1_AR15, track2_AR15); track1_AR15_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR15_A = FILLRGN( AB15  == 0, track1_AR15, track2_AR15); track2_AR15_A.SetAttrs("Brush#70800000");
            FormulaData track1_AR10  = IF (AB10  == 1, band9 , band10 ); track1_AR10.Name ="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10  = IF (AB10  == 1, band10 , band9 ); track2_AR10.Name ="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR10_A = FILLRGN( AB10 == 1, track1_AR10, track2_AR10); track1_AR10_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR10_A = FILLRGN( AB10  == 0, track1_AR10, track2_AR10); track2_AR10_A.SetAttrs("Brush#70800000");
            // AB5, the 6-bar flag, takes the lowest strip, between band10 at 10 and band11 at 0.
            FormulaData track1_AR5  = IF (AB5  == 1, band10 , band11 ); track1_AR5.Name ="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5  = IF (AB5  == 1, band11 , band10 ); track2_AR5.Name ="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track1_AR5_A = FILLRGN( AB5 == 1, track1_AR5, track2_AR5); track1_AR5_A.SetAttrs("Brush#70008000");
            FormulaData track2_AR5_A = FILLRGN( AB5  == 0, track1_AR5, track2_AR5); track2_AR5_A.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track lines, while Total, TotalA and the
            // fills are left as they are.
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


            // The package holds 42 series: Total and TotalA, then four per flag from AB50 down to
            // AB5, in the order track1, track2, the flag-1 fill and the flag-0 fill.
            return new FormulaPackage (new FormulaData []{ 
                Total , TotalA, track1_AR50,track2_AR50, track1_AR50_A, track2_AR50_A
                            ,track1_AR45, track2_AR45, track1_AR45_A, track2_AR45_A
                            ,track1_AR40, track2_AR40,track1_AR40_A, track2_AR40_A
                            ,track1_AR35, track2_AR35,track1_AR35_A, track2_AR35_A
                            ,track1_AR30, track2_AR30,track1_AR30_A, track2_AR30_A
                            ,track1_AR25, track2_AR25,track1_AR25_A, track2_AR25_A
                            ,track1_AR20, track2_AR20,track1_AR20_A, track2_AR20_A
                            ,track1_AR15, track2_AR15,track1_AR15_A, track2_AR15_A
                            ,track1_AR10, track2_AR10,track1_AR10_A, track2_AR10_A
                            ,track1_AR5, track2_AR5,track1_AR5_A, track2_AR5_A
            }, "" );
        }
        /// <summary>
        /// This is the short display name of the indicator; the Description below is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
