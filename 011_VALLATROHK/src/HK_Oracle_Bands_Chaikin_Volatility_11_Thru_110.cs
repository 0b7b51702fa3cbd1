/*
 * Builds a chart overlay from ten volatility readings taken from the bars the data provider
 * supplies. For each period from 11 to 110 in steps of 11, Run smooths the high-low range with an
 * EMA, takes its percent change against its own value the same number of bars back, and reduces
 * that to 1 when the change is zero or positive and 0 otherwise. The ten flags are summed and
 * scaled into a 0 to 100 line, which also gets a 3-bar average. Each flag also colors its own
 * horizontal strip between two of eleven fixed band levels. All work is done on whole series
 * through the FormulaBase helpers, so Run only chains expressions together and hands the plotted
 * series back in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_11_Thru_110 : FormulaBase
    {
        // Empty Constructor
        public HK_Oracle_Bands_Chaikin_Volatility_11_Thru_110() { }
        /// <summary>
        /// Runs the formulaic calculations using the given data from the data provider.
        /// The calling Edge object uses the FormulaPackage returned by this method.
        /// </summary>
        /// <param name="DP"> The data source that provides pricing and other information. </param>
        /// <returns> A FormulaPackage that can be loaded into Oracle. </returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // It is necessary to set the DataProvider for proper calculations.
            this.DataProvider = DP;
            // EC5 is the EMA of the bar range HIGH - LOW over 11 bars; the ten EMAs from EC5 to
            // EC50 use periods 11, 22, 33 and so on up to 110, in that order.
            FormulaData    EC5 = EMA((HIGH - LOW), 11);
            EC5.Name = "EC5";
            // Percent change of the smoothed range against itself one period back, using the same
            // period as its EMA. For example, if EC5 is 2.4 now and was 2.0 eleven bars ago, the
            // result is (2.4 - 2.0) / 2.0 * 100 = 20. A shrinking range gives a negative value.
            // Each CV pair below repeats this with its own period.
            FormulaData    CV5 = (((EC5 - REF(EC5, 11)) / REF(EC5, 11)) * 100);
            CV5.Name = "CV5";
            FormulaData    EC10 = EMA((HIGH - LOW), 22);
            EC10.Name = "EC10";
            FormulaData    CV10 = (((EC10 - REF(EC10, 22)) / REF(EC10, 22)) * 100);
            CV10.Name = "CV10";
            FormulaData    EC15 = EMA((HIGH - LOW), 33);
            EC15.Name = "EC15";
            FormulaData    CV15 = (((EC15 - REF(EC15, 33)) / REF(EC15, 33)) * 100);
            CV15.Name = "CV15";
            FormulaData    EC20 = EMA((HIGH - LOW), 44);
            EC20.Name = "EC20";
            FormulaData    CV20 = (((EC20 - REF(EC20, 44)) / REF(EC20, 44)) * 100);
            CV20.Name = "CV20";
            FormulaData    EC25 = EMA((HIGH - LOW), 55);
            EC25.Name = "EC25";
            FormulaData    CV25 = (((EC25 - REF(EC25, 55)) / REF(EC25, 55)) * 100);
            CV25.Name = "CV25";
            FormulaData    EC30 = EMA((HIGH - LOW), 66);
            EC30.Name = "EC30";
            FormulaData    CV30 = (((EC30 - REF(EC30, 66)) / REF(EC30, 66)) * 100);
            CV30.Name = "CV30";
            FormulaData    EC35 = EMA((HIGH - LOW), 77);
            EC35.Name = "EC35";
            FormulaData    CV35 = (((EC35 - REF(EC35, 77)) / REF(EC35, 77)) * 100);
            CV35.Name = "CV35";
            FormulaData    EC40 = EMA((HIGH - LOW), 88);
            EC40.Name = "EC40";
            FormulaData    CV40 = (((EC40 - REF(EC40, 88)) / REF(EC40, 88)) * 100);
            CV40.Name = "CV40";
            FormulaData    EC45 = EMA((HIGH - LOW), 99);
            EC45.Name = "EC45";
            FormulaData    CV45 = (((EC45 - REF(EC45, 99)) / REF(EC45, 99)) * 100);
            CV45.Name = "CV45";
            FormulaData    EC50 = EMA((HIGH - LOW), 110);
            EC50.Name = "EC50";
            FormulaData    CV50 = (((EC50 - REF(EC50, 110)) / REF(EC50, 110)) * 100);
            CV50.Name = "CV50";
            // Each flag is 1 when its CV is zero or positive, so an unchanged EMA counts as 1 and
            // only a falling one gives 0. These ten flags drive both Total and the strip fills.
            FormulaData    A5 = IF((CV5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData    A10 = IF((CV10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData    A15 = IF((CV15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData    A20 = IF((CV20 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData    A25 = IF((CV25 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData    A30 = IF((CV30 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData    A35 = IF((CV35 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData    A40 = IF((CV40 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData    A45 = IF((CV45 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData    A50 = IF((CV50 >= 0), 1, 0);
            A50.Name = "A50";
            // The constants are held as FormulaData so they can be combined with series
            // arithmetic. BandWidth works out to (110 - 0) / 11 = 10.
            FormulaData    width = 11.0;
            width.Name = "width";
            FormulaData    lowest = 0.0;
            lowest.Name = "lowest";
            FormulaData    highest = 110.0;
            highest.Name = "highest";
            FormulaData    BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // band1 is 100 and each following band is 10 lower, so band11 is 0. Eleven levels
            // bound ten strips, one per flag, on the same 0 to 100 scale that Total uses.
            FormulaData    band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData    band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData    band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData    band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData    band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData    band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData    band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData    band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData    band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData    band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData    band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Counts the flags that are set and multiplies by 10, so Total ranges from 0 to 100 in
            // steps of 10. For example, seven non-negative CVs give 70.
            FormulaData    Total = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10));
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // A 3-bar simple average of Total that softens the 10-point jumps as flags flip. For
            // example, Total values of 60, 70 and 80 give 70.
            FormulaData    TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The longest period (A50, 110 bars) gets the top strip between band1 (100) and band2
            // (90). Each shorter period sits one strip lower. The IF only swaps which track is the
            // upper edge: with A50 = 1, track1 is 100 and track2 is 90, and with 0 it is the
            // reverse. Either way the pair spans the same strip.
            FormulaData    track1_AR50 = IF((A50 == 1), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR50 = IF((A50 == 1), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on a flag that is only ever 0 or 1, so on
            // each bar exactly one of them covers the strip, each with its own brush setting.
            FormulaData    Region1_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            Region1_AR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            Region2_AR50.SetAttrs("extendLR,Brush#70800000");
            // Same pattern as the top strip, one band pair lower; every block down to A5 repeats
            // it with the next flag and the next pair of bands.
            FormulaData    track1_AR45 = IF((A45 == 1), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR45 = IF((A45 == 1), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            Region1_AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            Region2_AR45.SetAttrs("extendLR,Brush#70800000");
            FormulaData    track1_AR40 = IF((A40 == 1), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR40 = IF((A40 == 1), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            Region1_AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            Region2_AR40.SetAttrs("extendLR,Brush#70800000");
            FormulaData    track1_AR35 = IF((A35 == 1), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR35 = IF((A35 == 1), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            Region1_AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            Region2_AR35.SetAttrs("extendLR,Brush#70800000");
            FormulaData    track1_AR30 = IF((A30 == 1), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR30 = IF((A30 == 1), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            Region1_AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            Region2_AR30.SetAttrs("extendLR,Brush#70800000");
            FormulaData    track1_AR25 = IF((A25 == 1), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR25 = IF((A25 == 1), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            Region1_AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            Region2_AR25.SetAttrs("extendLR,Brush#70800000");
            FormulaData    track1_AR20 = IF((A20 == 1), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR20 = IF((A20 == 1), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            Region1_AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            Region2_AR20.SetAttrs("extendLR,Brush#70800000");
            FormulaData    track1_AR15 = IF((A15 == 1), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR15 = IF((A15 == 1), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            Region1_AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            Region2_AR15.SetAttrs("extendLR,Brush#70800000");
            FormulaData    track1_AR10 = IF((A10 == 1), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR10 = IF((A10 == 1), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            Region1_AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            Region2_AR10.SetAttrs("extendLR,Brush#70800000");
            // The shortest period (A5, 11 bars) fills the bottom strip between band10 (10) and
            // band11 (0), so the strips read from shortest period at the bottom to longest at the
            // top.
            FormulaData    track1_AR5 = IF((A5 == 1), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData    track2_AR5 = IF((A5 == 1), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData    Region1_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            Region1_AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData    Region2_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            Region2_AR5.SetAttrs("extendLR,Brush#70800000");
            // Turns text off for all twenty track lines, while Total and TotalA keep theirs. The
            // tracks still plot as lines and as the edges of the fills.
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
            // Only the series listed here are returned: Total and TotalA first, then each strip
            // from top to bottom as track1, track2, Region1 and Region2. The EMAs, CVs, flags and
            // bands only feed these calculations, so any new series has to be added to this array
            // to be returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Region1_AR50, Region2_AR50, track1_AR45, track2_AR45, Region1_AR45, Region2_AR45, track1_AR40, track2_AR40, Region1_AR40, Region2_AR40, track1_AR35, track2_AR35, Region1_AR35, Region2_AR35, track1_AR30, track2_AR30, Region1_AR30, Region2_AR30, track1_AR25, track2_AR25, Region1_AR25, Region2_AR25, track1_AR20, track2_AR20, Region1_AR20, Region2_AR20, track1_AR15, track2_AR15, Region1_AR15, Region2_AR15, track1_AR10, track2_AR10, Region1_AR10, Region2_AR10, track1_AR5, track2_AR5, Region1_AR5, Region2_AR5 }, "");
        }
        /// <summary>
        /// Name reported for this formula, separate from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return @""; }
        }
    }
}
