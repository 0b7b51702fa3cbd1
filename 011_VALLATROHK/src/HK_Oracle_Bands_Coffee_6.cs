/*
 * Builds a price oscillator and charts how many of ten weighted averages of it are above zero,
 * both as a count line and as a stack of filled strips. Run stores the data provider first, then
 * derives the per-bar oscillator from the close, high, low and the close six bars back. Ten 0/1
 * flags are taken from its weighted moving averages over 5 to 50 bars. The flags are summed into
 * Total and smoothed into TotalA, and each flag also chooses the fill of one fixed 10-unit strip
 * between levels 0 and 100. All of this is returned as one package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Coffee_6 : FormulaBase
    {
        public HK_Oracle_Bands_Coffee_6()
            :base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any of the price series below are referenced.
            this.DataProvider = DP;

            // MaxHigh and MinLow widen this bar's high and low to include the close six bars
            // earlier, so the range covers both.
            var MaxHigh = MAX(REF(CLOSE, 6), HIGH);
            MaxHigh.Name = "MaxHigh";
            var MinLow = MIN(REF(CLOSE, 6), LOW);
            MinLow.Name = "MinLow";
            var Range = MaxHigh - MinLow;
            Range.Name = "Range";
            // Range is 0 only when the high, the low and the close six bars back are all equal, so
            // the close equals them too. The oscillator's numerator is then 0, and the 0.0001
            // divisor only stops a division by zero, giving 0.
            var Divisor = IF(Range == 0, 0.0001, Range);
            Divisor.Name = "Divisor";
            // This equals (2*CLOSE - MinLow - MaxHigh) / range, and runs from -1 when the close is
            // at MinLow to +1 when it is at MaxHigh. Example: MaxHigh 12, MinLow 8, close 11 gives
            // ((11-8) - (12-11)) / 4 = 0.5.
            var Coffee = ((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor;
            Coffee.Name = "Coffee";
            
            // The flag is 1 only when the 5-bar weighted average is strictly above zero; a value
            // of exactly 0 gives 0.
            var A5 = IF(WMA(Coffee, 5) > 0, 1, 0);
            A5.Name = "A5";
            
            // The same test repeats with windows growing by 5 up to 50 bars, and each flag drives
            // one strip further up the band stack.
            var A10 = IF(WMA(Coffee, 10) > 0, 1, 0);
            A10.Name = "A10";
            
            var A15 = IF(WMA(Coffee, 15) > 0, 1, 0);
            A15.Name = "A15";
            
            var A20 = IF(WMA(Coffee, 20) > 0, 1, 0);
            A20.Name = "A20";
            
            var A25 = IF(WMA(Coffee, 25) > 0, 1, 0);
            A25.Name = "A25";
            
            var A30 = IF(WMA(Coffee, 30) > 0, 1, 0);
            A30.Name = "A30";
            
            var A35 = IF(WMA(Coffee, 35) > 0, 1, 0);
            A35.Name = "A35";
            
            var A40 = IF(WMA(Coffee, 40) > 0, 1, 0);
            A40.Name = "A40";
            
            var A45 = IF(WMA(Coffee, 45) > 0, 1, 0);
            A45.Name = "A45";
            
            var A50 = IF(WMA(Coffee, 50) > 0, 1, 0);
            A50.Name = "A50";
            
            // Total counts the positive windows times ten, so it runs from 0 to 100 in steps of
            // 10. For example, seven positive windows give 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // TotalA is a 3-bar moving average of Total. Example: Totals of 70, 80 and 90 give 80.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Band creation
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 gives a band width of 10.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            
            // band1 sits at 100, and each following band is 10 lower.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            
            // band11 reaches 0, the same as lowest, so the ten gaps between band1 and band11 make
            // ten strips covering 0 to 100.
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            
            // Track assignments and fills
            var track1_AR50 = IF(A50 == 1, band1, band2);
            // When A50 is 1, track1 is band1 (100) and track2 is band2 (90); when it is 0 the two
            // swap. The pair always spans the 90–100 strip, and only the order of its edges
            // follows the flag.
            track1_AR50.Name = "track1_AR50";
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            // The two fills for A50 use opposite conditions. Since the flag is only 0 or 1,
            // exactly one of them applies on each bar, and each has its own brush.
            var trackAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            trackAR50.SetAttrs("Brush#70008000");
            var trackAR50a = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            trackAR50a.SetAttrs("Brush#70800000");
            
            // Each following flag uses the next strip down. A45 takes 80–90, and so on, so the
            // longest window is drawn at the top.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            var trackAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            trackAR45.SetAttrs("Brush#70008000");
            var trackAR45a = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            trackAR45a.SetAttrs("Brush#70800000");
            
            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            var trackAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            trackAR40.SetAttrs("Brush#70008000");
            var trackAR40a = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            trackAR40a.SetAttrs("Brush#70800000");
            
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            var trackAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            trackAR35.SetAttrs("Brush#70008000");
            var trackAR35a = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            trackAR35a.SetAttrs("Brush#70800000");
            
            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            var trackAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            trackAR30.SetAttrs("Brush#70008000");
            var trackAR30a = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            trackAR30a.SetAttrs("Brush#70800000");
            
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            var trackAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            trackAR25.SetAttrs("Brush#70008000");
            var trackAR25a = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            trackAR25a.SetAttrs("Brush#70800000");
            
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            var trackAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            trackAR20.SetAttrs("Brush#70008000");
            var trackAR20a = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            trackAR20a.SetAttrs("Brush#70800000");
            
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            var trackAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            trackAR15.SetAttrs("Brush#70008000");
            var trackAR15a = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            trackAR15a.SetAttrs("Brush#70800000");
            
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            var trackAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            trackAR10.SetAttrs("Brush#70008000");
            var trackAR10a = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            trackAR10a.SetAttrs("Brush#70800000");
            
            // The 5-bar flag takes the bottom strip, 0 to 10, between band10 and band11.
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            var trackAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            trackAR5.SetAttrs("Brush#70008000");
            var trackAR5a = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            trackAR5a.SetAttrs("Brush#70800000");
            
            // The text of all twenty track edge series is hidden; the fills built from them are
            // still returned.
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
            
            // The package lists Total, TotalA and the twenty fills, highest strip first. The band
            // and track series are not listed on their own.
            return new FormulaPackage(
                new FormulaData[] {
                Total,
                TotalA,
                trackAR50,
                trackAR50a,
                trackAR45,
                trackAR45a,
                trackAR40,
                trackAR40a,
                trackAR35,
                trackAR35a,
                trackAR30,
                trackAR30a,
                trackAR25,
                trackAR25a,
                trackAR20,
                trackAR20a,
                trackAR15,
                trackAR15a,
                trackAR10,
                trackAR10a,
                trackAR5,
                trackAR5a
                },
                ""
            );
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Bands";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }
    }
}
