/*
 * Builds a chart study that checks, on each bar, whether the close is at or above each of twenty
 * moving averages (5 to 100 bars in steps of 5) and draws the twenty answers as stacked horizontal
 * strips. Each check first becomes a percentage deviation from its average, then a 1/0 flag, and
 * the twenty flags are summed into a count from 0 to 20. A fixed grid of levels 2 units apart
 * gives each flag its own strip, with the 100-bar flag at the top and the 5-bar flag just above
 * zero. A bottom strip below zero shows whether the count rose or fell since the previous bar.
 * Each strip is made of two boundary lines and two conditional fills, one per state, and Run
 * returns all of them in one package.
 */
namespace VALLATRO.HK {
    using FormulaBase = JalveVel.Edge.Scripting.FormulaBase;
    using DataProvider = JalveVel.Edge.Scripting.DataProvider.IDataProvider;
    using FormulaData = JalveVel.Edge.Scripting.FormulaData;
    using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;

    /// <summary>
    /// The class has no fields, so every call to Run rebuilds every series from the provider it is
    /// handed, and nothing carries over between runs.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Bias_5_Thru_100_Bands:FormulaBase
    {
        /// <summary>
        /// Nothing to initialise; all input arrives through the provider passed to Run.
        /// </summary>
        public HK_Oracle_Bands_20_Bias_5_Thru_100_Bands()
        {
        }
        /// <summary>
        /// Builds the series in dependency order: deviations, then flags, then the count, then the
        /// fixed level grid, then the tracks and fills that read both the flags and the levels.
        /// Everything is a local, so a block can only move below the blocks whose results it reads.
        /// </summary>
        public override FormulaPackage Run(DataProvider DP)
        {
            // Stores the provider on the base class before any series is built, because every
            // CLOSE, MA, IF and REF expression below is evaluated after this assignment.
            DataProvider = DP;


            // Percentage distance of the close from its 5-bar average, for example close 105
            // against an average of 100 gives (105 - 100) / 100 * 100 = 5, and close 98 against
            // 100 gives -2.
            FormulaData BIAS1 = ( CLOSE - MA(CLOSE,5)) / MA(CLOSE,5)*100 ;
            BIAS1.Name = "BIAS1";
            // The other nineteen deviations use the same formula, with the period growing by 5
            // each time, so BIASk uses a 5k-bar average and BIAS20 uses 100 bars; the strip layout
            // below relies on this ascending order.
            FormulaData BIAS2 = ( CLOSE - MA(CLOSE,10)) / MA(CLOSE,10)*100 ;
            BIAS2.Name = "BIAS2";
            FormulaData BIAS3 = ( CLOSE - MA(CLOSE,15)) / MA(CLOSE,15)*100 ;
            BIAS3.Name = "BIAS3";
            FormulaData BIAS4 = ( CLOSE - MA(CLOSE,20)) / MA(CLOSE,20)*100 ;
            BIAS4.Name = "BIAS4";
            FormulaData BIAS5 = ( CLOSE - MA(CLOSE,25)) / MA(CLOSE,25)*100 ;
            BIAS5.Name = "BIAS5";
            FormulaData BIAS6 = ( CLOSE - MA(CLOSE,30)) / MA(CLOSE,30)*100 ;
            BIAS6.Name = "BIAS6";
            FormulaData BIAS7 = ( CLOSE - MA(CLOSE,35)) / MA(CLOSE,35)*100 ;
            BIAS7.Name = "BIAS7";
            FormulaData BIAS8 = ( CLOSE - MA(CLOSE,40)) / MA(CLOSE,40)*100 ;
            BIAS8.Name = "BIAS8";
            FormulaData BIAS9 = ( CLOSE - MA(CLOSE,45)) / MA(CLOSE,45)*100 ;
            BIAS9.Name = "BIAS9";
            FormulaData BIAS10 = ( CLOSE - MA(CLOSE,50)) / MA(CLOSE,50)*100 ;
            BIAS10.Name = "BIAS10";
            FormulaData BIAS11 = ( CLOSE - MA(CLOSE,55)) / MA(CLOSE,55)*100 ;
            BIAS11.Name = "BIAS11";
            FormulaData BIAS12 = ( CLOSE - MA(CLOSE,60)) / MA(CLOSE,60)*100 ;
            BIAS12.Name = "BIAS12";
            FormulaData BIAS13 = ( CLOSE - MA(CLOSE,65)) / MA(CLOSE,65)*100 ;
            BIAS13.Name = "BIAS13";
            FormulaData BIAS14 = ( CLOSE - MA(CLOSE,70)) / MA(CLOSE,70)*100 ;
            BIAS14.Name = "BIAS14";
            FormulaData BIAS15 = ( CLOSE - MA(CLOSE,75)) / MA(CLOSE,75)*100 ;
            BIAS15.Name = "BIAS15";
            FormulaData BIAS16 = ( CLOSE - MA(CLOSE,80)) / MA(CLOSE,80)*100 ;
            BIAS16.Name = "BIAS16";
            FormulaData BIAS17 = ( CLOSE - MA(CLOSE,85)) / MA(CLOSE,85)*100 ;
            BIAS17.Name = "BIAS17";
            FormulaData BIAS18 = ( CLOSE - MA(CLOSE,90)) / MA(CLOSE,90)*100 ;
            BIAS18.Name = "BIAS18";
            FormulaData BIAS19 = ( CLOSE - MA(CLOSE,95)) / MA(CLOSE,95)*100 ;
            BIAS19.Name = "BIAS19";
            FormulaData BIAS20 = ( CLOSE - MA(CLOSE,100)) / MA(CLOSE,100)*100 ;
            BIAS20.Name = "BIAS20";
                        




            // A zero deviation counts as above, so a close exactly on its average gives BIAS1 = 0
            // and AR1 = 1. The flags are numeric 1/0 rather than boolean so they can be added into
            // Total and tested with == 1 and == 0 further down.
            FormulaData AR1 = IF(BIAS1 >= 0,1,0);
            AR1.Name = "A1";
            FormulaData AR2 = IF(BIAS2 >= 0,1,0);
            AR2.Name = "A2";
            FormulaData AR3 = IF(BIAS3 >= 0,1,0);
            AR3.Name = "A3";
            FormulaData AR4 = IF(BIAS4 >= 0,1,0);
            AR4.Name = "A4";
            FormulaData AR5 = IF(BIAS5 >= 0,1,0);
            AR5.Name = "A5";
            FormulaData AR6 = IF(BIAS6 >= 0,1,0);
            AR6.Name = "A6";
            FormulaData AR7 = IF(BIAS7 >= 0,1,0);
            AR7.Name = "A7";
            FormulaData AR8 = IF(BIAS8 >= 0,1,0);
            AR8.Name = "A8";
            FormulaData AR9 = IF(BIAS9 >= 0,1,0);
            AR9.Name = "A9";
            FormulaData AR10 = IF(BIAS10 >= 0,1,0);
            AR10.Name = "A10";
            FormulaData AR11 = IF(BIAS11 >= 0,1,0);
            AR11.Name = "A11";
            FormulaData AR12 = IF(BIAS12 >= 0,1,0);
            AR12.Name = "A12";
            FormulaData AR13 = IF(BIAS13 >= 0,1,0);
            AR13.Name = "A13";
            FormulaData AR14 = IF(BIAS14 >= 0,1,0);
            AR14.Name = "A14";
            FormulaData AR15 = IF(BIAS15 >= 0,1,0);
            AR15.Name = "A15";
            FormulaData AR16 = IF(BIAS16 >= 0,1,0);
            AR16.Name = "A16";
            FormulaData AR17 = IF(BIAS17 >= 0,1,0);
            AR17.Name = "A17";
            FormulaData AR18 = IF(BIAS18 >= 0,1,0);
            AR18.Name = "A18";
            FormulaData AR19 = IF(BIAS19 >= 0,1,0);
            AR19.Name = "A19";
            FormulaData AR20 = IF(BIAS20 >= 0,1,0);
            AR20.Name = "A20";



            // total count of long positions
            FormulaData Total = AR1 + AR2 + AR3 + AR4 + AR5 + AR6 + AR7 + AR8 + AR9 + AR10 + AR11 + AR12 + AR13 + AR14 + AR15 + AR16 + AR17 + AR18 + AR19 + AR20;
            // Total is the sum of the twenty flags, ranging from 0 to 20; if the close is at or
            // above the 5- to 70-bar averages but below the 75- to 100-bar ones, AR1 through AR14
            // are 1 and Total is 14. Total is not placed in the package itself; it reaches the
            // chart only through the bottom strip, which compares it with the previous bar.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // total count of long positions with a 5 bar moving average
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");





            // maxlength of bands
            FormulaData width = 21; // 20 + 1 band
            // This must match the number of strips actually drawn, because the level chain below
            // subtracts exactly 21 steps of BandWidth to reach the bottom of the flag strips.
            width.Name = "width";
            // min count
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            // max count
            FormulaData highest = 42; // 2 x 21
            highest.Name = "highest";


            //width of band


            FormulaData BandWidth = (highest - lowest) / width;
            // (42 - 0) / 21 = 2, so every strip is 2 units tall. Since 21 steps of (highest -
            // lowest) / 21 span the whole range, band21 always lands on lowest, whatever highest
            // and lowest are set to, and band22 sits one step below it.
            BandWidth.Name = "BandWidth";

            // Levels count down from highest in steps of BandWidth: band1 = 40, band2 = 38, and in
            // general bandN = 42 - 2N, so band20 = 2.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth;
            band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth;
            band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth;
            band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth;
            band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth;
            band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth;
            band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth;
            band20.Name = "band20";
            // band21 = 0 is the lower edge of the bottom flag strip; band22 = -2 is used only as
            // the lower edge of the strip driven by the change in Total.
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";


            // get large band to be the longer track
            FormulaData AR20look = IF(AR20 == 1, band1, band2);
            // Both tracks follow the same two levels, just swapped. With AR20 = 1, track1 is at 40
            // and track2 at 38; with AR20 = 0, track1 is at 38 and track2 at 40. The strip itself
            // never moves; only the level on which the line named track1 runs changes.
            FormulaData AR20look2 = IF(AR20 == 1, band2, band1);
            AR20look.Name = "track1_AR20";
            AR20look.SetAttrs("width2,ColorBlack");
            AR20look2.Name = "track2_AR20";
            AR20look2.SetAttrs("width2,ColorBlack");
            // The two fills cover the same strip under complementary conditions. AR20 comes from
            // IF(..., 1, 0), so it is always either 1 or 0, and exactly one of the two brushes is
            // applied on each bar.
            FormulaData AR20FILLRGN = FILLRGN(AR20 == 1, AR20look, AR20look2);
            AR20FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            // The false-state fill uses the same ExtendLR option as the true-state fill, so both
            // states reach the same horizontal extent and differ only in brush.
            FormulaData AR20FILLRGNFALSE = FILLRGN(AR20 == 0, AR20look, AR20look2);
            AR20FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            // This is the same block one strip lower, 36..38 for the 95-bar flag; each following
            // block moves both band indices down by one until AR1.
            FormulaData AR19look = IF(AR19 == 1, band2, band3);
            FormulaData AR19look2 = IF(AR19 == 1, band3, band2);
            AR19look.Name = "track1_AR19";
            AR19look.SetAttrs("width2,ColorBlack");
            AR19look2.Name = "track2_AR19";
            AR19look2.SetAttrs("width2,ColorBlack");
            FormulaData AR19FILLRGN = FILLRGN(AR19 == 1, AR19look, AR19look2);
            AR19FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR19FILLRGNFALSE = FILLRGN(AR19 == 0, AR19look, AR19look2);
            AR19FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData AR18look = IF(AR18 == 1, band3, band4);
            FormulaData AR18look2 = IF(AR18 == 1, band4, band3);
            AR18look.Name = "track1_AR18";
            AR18look.SetAttrs("width2,ColorBlack");
            AR18look2.Name = "track2_AR18";
            AR18look2.SetAttrs("width2,ColorBlack");
            FormulaData AR18FILLRGN = FILLRGN(AR18 == 1, AR18look, AR18look2);
            AR18FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR18FILLRGNFALSE = FILLRGN(AR18 == 0, AR18look, AR18look2);
            AR18FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData AR17look = IF(AR17 == 1, band4, band5);
            FormulaData AR17look2 = IF(AR17 == 1, band5, band4);
            AR17look.Name = "track1_AR17";
            AR17look.SetAttrs("width2,ColorBlack");
            AR17look2.Name = "track2_AR17";
            AR17look2.SetAttrs("width2,ColorBlack");
            FormulaData AR17FILLRGN = FILLRGN(AR17 == 1, AR17look, AR17look2);
            AR17FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR17FILLRGNFALSE = FILLRGN(AR17 == 0, AR17look, AR17look2);
            AR17FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData AR16look = IF(AR16 == 1, band5, band6);
            FormulaData AR16look2 = IF(AR16 == 1, band6, band5);
            AR16look.Name = "track1_AR16";
            AR16look.SetAttrs("width2,ColorBlack");
            AR16look2.Name = "track2_AR16";
            AR16look2.SetAttrs("width2,ColorBlack");
            FormulaData AR16FILLRGN = FILLRGN(AR16 == 1, AR16look, AR16look2);
            AR16FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR16FILLRGNFALSE = FILLRGN(AR16 == 0, AR16look, AR16look2);
            AR16FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData AR15look = IF(AR15 == 1, band6, band7);
            FormulaData AR15look2 = IF(AR15 == 1, band7, band6);
            AR15look.Name = "track1_AR15";
            AR15look.SetAttrs("width2,ColorBlack");
            AR15look2.Name = "track2_AR15";
            AR15look2.SetAttrs("width2,ColorBlack");
            FormulaData AR15FILLRGN = FILLRGN(AR15 == 1, AR15look, AR15look2);
            AR15FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR15FILLRGNFALSE = FILLRGN(AR15 == 0, AR15look, AR15look2);
            AR15FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            // The 70-bar flag, drawn between band7 = 28 and band8 = 26.
            FormulaData AR14look = IF(AR14 == 1, band7, band8);
            FormulaData AR14look2 = IF(AR14 == 1, band8, band7);
            AR14look.Name = "track1_AR14";
            AR14look.SetAttrs("width2,ColorBlack");
            AR14look2.Name = "track2_AR14";
            AR14look2.SetAttrs("width2,ColorBlack");
            FormulaData AR14FILLRGN = FILLRGN(AR14 == 1, AR14look, AR14look2);
            AR14FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR14FILLRGNFALSE = FILLRGN(AR14 == 0, AR14look, AR14look2);
            AR14FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData AR13look = IF(AR13 == 1, band8, band9);
            FormulaData AR13look2 = IF(AR13 == 1, band9, band8);
            AR13look.Name = "track1_AR13";
            AR13look.SetAttrs("width2,ColorBlack");
            AR13look2.Name = "track2_AR13";
            AR13look2.SetAttrs("width2,ColorBlack");
            FormulaData AR13FILLRGN = FILLRGN(AR13 == 1, AR13look, AR13look2);
            AR13FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR13FILLRGNFALSE = FILLRGN(AR13 == 0, AR13look, AR13look2);
            AR13FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData AR12look = IF(AR12 == 1, band9, band10);
            FormulaData AR12look2 = IF(AR12 == 1, band10, band9);
            AR12look.Name = "track1_AR12";
            AR12look.SetAttrs("width2,ColorBlack");
            AR12look2.Name = "track2_AR12";
            AR12look2.SetAttrs("width2,ColorBlack");
            FormulaData AR12FILLRGN = FILLRGN(AR12 == 1, AR12look, AR12look2);
            AR12FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR12FILLRGNFALSE = FILLRGN(AR12 == 0, AR12look, AR12look2);
            AR12FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");


            // This is the last block using the first brush pair: the 55-bar flag, strip 20..22, so
            // strips AR11 to AR20 fill the upper half, 20..40.
            FormulaData AR11look = IF(AR11 == 1, band10, band11);
            FormulaData AR11look2 = IF(AR11 == 1, band11, band10);
            AR11look.Name = "track1_AR11";
            AR11look.SetAttrs("width2,ColorBlack");
            AR11look2.Name = "track2_AR11";
            AR11look2.SetAttrs("width2,ColorBlack");
            FormulaData AR11FILLRGN = FILLRGN(AR11 == 1, AR11look, AR11look2);
            AR11FILLRGN.SetAttrs("ExtendLR,Brush#FF0000FF"); // ExtendLR params extends the climate band left and right
            FormulaData AR11FILLRGNFALSE = FILLRGN(AR11 == 0, AR11look, AR11look2);
            AR11FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF0000");



            // From AR10 downward the fills switch to a second brush pair, so the strips for the 5-
            // to 50-bar averages (0..20) are shaded differently from those for the 55- to 100-bar
            // averages (20..40), even when the flags agree.
            FormulaData AR10look = IF(AR10 == 1, band11, band12);
            FormulaData AR10look2 = IF(AR10 == 1, band12, band11);
            AR10look.Name = "track1_AR10";
            AR10look.SetAttrs("width2,ColorBlack");
            AR10look2.Name = "track2_AR10";
            AR10look2.SetAttrs("width2,ColorBlack");
            FormulaData AR10FILLRGN = FILLRGN(AR10 == 1, AR10look, AR10look2);
            AR10FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR10FILLRGNFALSE = FILLRGN(AR10 == 0, AR10look, AR10look2);
            AR10FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // The 45-bar flag, strip 16..18, between band12 and band13.
            FormulaData AR9look = IF(AR9 == 1, band12, band13);
            FormulaData AR9look2 = IF(AR9 == 1, band13, band12);
            AR9look.Name = "track1_AR9";
            AR9look.SetAttrs("width2,ColorBlack");
            AR9look2.Name = "track2_AR9";
            AR9look2.SetAttrs("width2,ColorBlack");
            FormulaData AR9FILLRGN = FILLRGN(AR9 == 1, AR9look, AR9look2);
            AR9FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR9FILLRGNFALSE = FILLRGN(AR9 == 0, AR9look, AR9look2);
            AR9FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData AR8look = IF(AR8 == 1, band13, band14);
            FormulaData AR8look2 = IF(AR8 == 1, band14, band13);
            AR8look.Name = "track1_AR8";
            AR8look.SetAttrs("width2,ColorBlack");
            AR8look2.Name = "track2_AR8";
            AR8look2.SetAttrs("width2,ColorBlack");
            FormulaData AR8FILLRGN = FILLRGN(AR8 == 1, AR8look, AR8look2);
            AR8FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR8FILLRGNFALSE = FILLRGN(AR8 == 0, AR8look, AR8look2);
            AR8FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData AR7look = IF(AR7 == 1, band14, band15);
            FormulaData AR7look2 = IF(AR7 == 1, band15, band14);
            AR7look.Name = "track1_AR7";
            AR7look.SetAttrs("width2,ColorBlack");
            AR7look2.Name = "track2_AR7";
            AR7look2.SetAttrs("width2,ColorBlack");
            FormulaData AR7FILLRGN = FILLRGN(AR7 == 1, AR7look, AR7look2);
            AR7FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR7FILLRGNFALSE = FILLRGN(AR7 == 0, AR7look, AR7look2);
            AR7FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData AR6look = IF(AR6 == 1, band15, band16);
            FormulaData AR6look2 = IF(AR6 == 1, band16, band15);
            AR6look.Name = "track1_AR6";
            AR6look.SetAttrs("width2,ColorBlack");
            AR6look2.Name = "track2_AR6";
            AR6look2.SetAttrs("width2,ColorBlack");
            FormulaData AR6FILLRGN = FILLRGN(AR6 == 1, AR6look, AR6look2);
            AR6FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR6FILLRGNFALSE = FILLRGN(AR6 == 0, AR6look, AR6look2);
            AR6FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The 25-bar flag, strip 8..10; the band indices are still 21-k and 22-k with k = 5.
            FormulaData AR5look = IF(AR5 == 1, band16, band17);
            FormulaData AR5look2 = IF(AR5 == 1, band17, band16);
            AR5look.Name = "track1_AR5";
            AR5look.SetAttrs("width2,ColorBlack");
            AR5look2.Name = "track2_AR5";
            AR5look2.SetAttrs("width2,ColorBlack");
            FormulaData AR5FILLRGN = FILLRGN(AR5 == 1, AR5look, AR5look2);
            AR5FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR5FILLRGNFALSE = FILLRGN(AR5 == 0, AR5look, AR5look2);
            AR5FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData AR4look = IF(AR4 == 1, band17, band18);
            FormulaData AR4look2 = IF(AR4 == 1, band18, band17);
            AR4look.Name = "track1_AR4";
            AR4look.SetAttrs("width2,ColorBlack");
            AR4look2.Name = "track2_AR4";
            AR4look2.SetAttrs("width2,ColorBlack");
            FormulaData AR4FILLRGN = FILLRGN(AR4 == 1, AR4look, AR4look2);
            AR4FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR4FILLRGNFALSE = FILLRGN(AR4 == 0, AR4look, AR4look2);
            AR4FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData AR3look = IF(AR3 == 1, band18, band19);
            FormulaData AR3look2 = IF(AR3 == 1, band19, band18);
            AR3look.Name = "track1_AR3";
            AR3look.SetAttrs("width2,ColorBlack");
            AR3look2.Name = "track2_AR3";
            AR3look2.SetAttrs("width2,ColorBlack");
            FormulaData AR3FILLRGN = FILLRGN(AR3 == 1, AR3look, AR3look2);
            AR3FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR3FILLRGNFALSE = FILLRGN(AR3 == 0, AR3look, AR3look2);
            AR3FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData AR2look = IF(AR2 == 1, band19, band20);
            FormulaData AR2look2 = IF(AR2 == 1, band20, band19);
            AR2look.Name = "track1_AR2";
            AR2look.SetAttrs("width2,ColorBlack");
            AR2look2.Name = "track2_AR2";
            AR2look2.SetAttrs("width2,ColorBlack");
            FormulaData AR2FILLRGN = FILLRGN(AR2 == 1, AR2look, AR2look2);
            AR2FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR2FILLRGNFALSE = FILLRGN(AR2 == 0, AR2look, AR2look2);
            AR2FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom flag strip belongs to the 5-bar average and sits between band20 = 2 and
            // band21 = 0.
            FormulaData AR1look = IF(AR1 == 1, band20, band21);
            FormulaData AR1look2 = IF(AR1 == 1, band21, band20);
            AR1look.Name = "track1_AR1";
            AR1look.SetAttrs("width2,ColorBlack");
            AR1look2.Name = "track2_AR1";
            AR1look2.SetAttrs("width2,ColorBlack");
            FormulaData AR1FILLRGN = FILLRGN(AR1 == 1, AR1look, AR1look2);
            AR1FILLRGN.SetAttrs("ExtendLR,Brush#FF00FFFF"); // ExtendLR params extends the climate band left and right
            FormulaData AR1FILLRGNFALSE = FILLRGN(AR1 == 0, AR1look, AR1look2);
            AR1FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The strip from -2 to 0 is driven by the change in the count rather than by a flag.
            // REF(Total, 1) is the previous bar's Total, and a tie counts as rising: Total 12
            // after 12 puts track1 on band21 (0), exactly as 13 after 12 does, while 11 after 12
            // puts it on band22 (-2).
            FormulaData AR0look = IF(Total >= REF(Total, 1), band21, band22);
            FormulaData AR0look2 = IF(Total >= REF(Total, 1), band22, band21);
            AR0look.Name = "track1_AR0";
            AR0look.SetAttrs("width2,ColorBlack");
            AR0look2.Name = "track2_AR0";
            AR0look2.SetAttrs("width2,ColorBlack");
            // The true fill uses Total >= previous and the false fill uses Total < previous, which
            // are exact complements, so wherever REF(Total, 1) has a value exactly one of the two
            // brushes is drawn; this pair of brushes differs from both pairs used by the flag
            // strips.
            FormulaData AR0FILLRGN = FILLRGN(Total >= REF(Total, 1), AR0look, AR0look2);
            AR0FILLRGN.SetAttrs("ExtendLR,Brush#FF00FF00"); // ExtendLR params extends the climate band left and right
            FormulaData AR0FILLRGNFALSE = FILLRGN(Total < REF(Total, 1), AR0look, AR0look2);
            AR0FILLRGNFALSE.SetAttrs("ExtendLR,Brush#FF800000");



            // Text display is switched off for all 42 track lines, two for each of the 21 strips;
            // the fill series are not passed here.
            SETTEXTVISIBLE(AR1look, false);
            SETTEXTVISIBLE(AR1look2, false);

            SETTEXTVISIBLE(AR2look, false);
            SETTEXTVISIBLE(AR2look2, false);

            SETTEXTVISIBLE(AR3look, false);
            SETTEXTVISIBLE(AR3look2, false);

            SETTEXTVISIBLE(AR4look, false);
            SETTEXTVISIBLE(AR4look2, false);

            SETTEXTVISIBLE(AR5look, false);
            SETTEXTVISIBLE(AR5look2, false);

            SETTEXTVISIBLE(AR6look, false);
            SETTEXTVISIBLE(AR6look2, false);

            SETTEXTVISIBLE(AR7look, false);
            SETTEXTVISIBLE(AR7look2, false);

            SETTEXTVISIBLE(AR8look, false);
            SETTEXTVISIBLE(AR8look2, false);

            SETTEXTVISIBLE(AR9look, false);
            SETTEXTVISIBLE(AR9look2, false);

            SETTEXTVISIBLE(AR10look, false);
            SETTEXTVISIBLE(AR10look2, false);

            SETTEXTVISIBLE(AR11look, false);
            SETTEXTVISIBLE(AR11look2, false);

            SETTEXTVISIBLE(AR12look, false);
            SETTEXTVISIBLE(AR12look2, false);

            SETTEXTVISIBLE(AR13look, false);
            SETTEXTVISIBLE(AR13look2, false);

            SETTEXTVISIBLE(AR14look, false);
            SETTEXTVISIBLE(AR14look2, false);

            SETTEXTVISIBLE(AR15look, false);
            SETTEXTVISIBLE(AR15look2, false);

            SETTEXTVISIBLE(AR16look, false);
            SETTEXTVISIBLE(AR16look2, false);

            SETTEXTVISIBLE(AR17look, false);
            SETTEXTVISIBLE(AR17look2, false);

            SETTEXTVISIBLE(AR18look, false);
            SETTEXTVISIBLE(AR18look2, false);

            SETTEXTVISIBLE(AR19look, false);
            SETTEXTVISIBLE(AR19look2, false);

            SETTEXTVISIBLE(AR20look, false);
            SETTEXTVISIBLE(AR20look2, false);

            // The pair for the count-change strip is included too, so its boundary lines behave
            // the same way as the flag strips' lines.
            SETTEXTVISIBLE(AR0look, false);
            SETTEXTVISIBLE(AR0look2, false);
            
            // The package holds 84 series, four per strip in the order track1, track2, true-state
            // fill, false-state fill, listed from the top strip (AR20) down to AR0. The
            // deviations, flags, Total and the level grid are not listed, so they reach the chart
            // only through these series.
            FormulaPackage formulaPackage = new FormulaPackage(
                new FormulaData[]
                {





                AR20look,
                AR20look2,
                AR20FILLRGN,
                AR20FILLRGNFALSE,

                AR19look,
                AR19look2,
                AR19FILLRGN,
                AR19FILLRGNFALSE,

                AR18look,
                AR18look2,
                AR18FILLRGN,
                AR18FILLRGNFALSE,

                AR17look,
                AR17look2,
                AR17FILLRGN,
                AR17FILLRGNFALSE,

                AR16look,
                AR16look2,
                AR16FILLRGN,
                AR16FILLRGNFALSE,

                AR15look,
                AR15look2,
                AR15FILLRGN,
                AR15FILLRGNFALSE,

                AR14look,
                AR14look2,
                AR14FILLRGN,
                AR14FILLRGNFALSE,

                AR13look,
                AR13look2,
                AR13FILLRGN,
                AR13FILLRGNFALSE,

                AR12look,
                AR12look2,
                AR12FILLRGN,
                AR12FILLRGNFALSE,


                AR11look,
                AR11look2,
                AR11FILLRGN,
                AR11FILLRGNFALSE,



                AR10look,
                AR10look2,
                AR10FILLRGN,
                AR10FILLRGNFALSE,


                AR9look,
                AR9look2,
                AR9FILLRGN,
                AR9FILLRGNFALSE,

                AR8look,
                AR8look2,
                AR8FILLRGN,
                AR8FILLRGNFALSE,

                AR7look,
                AR7look2,
                AR7FILLRGN,
                AR7FILLRGNFALSE,

                AR6look,
                AR6look2,
                AR6FILLRGN,
                AR6FILLRGNFALSE,

                AR5look,
                AR5look2,
                AR5FILLRGN,
                AR5FILLRGNFALSE,

                AR4look,
                AR4look2,
                AR4FILLRGN,
                AR4FILLRGNFALSE,

                AR3look,
                AR3look2,
                AR3FILLRGN,
                AR3FILLRGNFALSE,

                AR2look,
                AR2look2,
                AR2FILLRGN,
                AR2FILLRGNFALSE,

                AR1look,
                AR1look2,
                AR1FILLRGN,
                AR1FILLRGNFALSE,

                AR0look,
                AR0look2,
                AR0FILLRGN,
                AR0FILLRGNFALSE
                
                },""
            );


            // Returns the same package object built above.
            return formulaPackage;
        }
        /// <summary>
        /// Returns the fixed name "Bands", which does not state the 5 to 100 period range that
        /// appears in the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
