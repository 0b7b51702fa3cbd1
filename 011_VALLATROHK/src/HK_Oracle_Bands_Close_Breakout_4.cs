/*
 * Scores a price series against ten close-versus-range breakout conditions, one for each lookback
 * length, and draws the result as a stacked strip chart plus a summary line. Run first sets the
 * data provider. It then builds each breakout condition from close, low, high and a 10-bar ATR,
 * and turns each condition into a pair of lines on fixed horizontal bands. The gap between each
 * pair is shaded with one brush or the other, depending on whether its condition holds. The ten
 * conditions are also summed and scaled into Total, then smoothed into TotalA, both on the same 0
 * to 100 scale as the bands. Everything is rebuilt inside each Run call, and only the series
 * placed in the returned package are passed back.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_4 : FormulaBase
    {
        /// <summary>
        /// Nothing is set up here; all series are created in Run from the provider it receives.
        /// </summary>
        public HK_Oracle_Bands_Close_Breakout_4()
        {
        }
        
        /// <summary>
        /// Every series below is an expression over whole bar histories, so each line defines a
        /// column of values, one per bar, rather than a single number.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            
            // Stored before any series expression is evaluated, so the price series C, L and H and
            // the ATR calls below read the bars of the provider passed to this call.
            DataProvider = DP;
            
            // Upside test for the shortest lookback: the close must exceed the lowest low of the
            // last 4 bars by more than twice the 10-bar ATR. For example, a lowest low of 100 and
            // an ATR of 1.5 give a threshold of 103, so a close of 104 makes A5 true, while a
            // close of exactly 103 does not, because the comparison is strict.
            FormulaData A5 = C > LLV(L, 4) + 2 * ATR(10);
            A5.Name = "A5";
            // Mirror downside test against the 4-bar highest high. Both A5 and B5 can hold on the
            // same bar whenever that 4-bar range is wider than four ATRs.
            FormulaData B5 = C < HHV(H, 4) - 2 * ATR(10);
            B5.Name = "B5";
            // BARSSINCE counts the bars since each condition was last true. AB5 is therefore 1
            // when the upside break is the more recent of the two, and 0 otherwise, including on a
            // tie. Example: A5 last true 2 bars ago and B5 last true 5 bars ago gives 2 < 5, so 1.
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            // The same three-step pattern repeats nine more times, with lookbacks 8, 12, 16 and so
            // on up to 40, rising by 4 each time. The ATR period of 10 and the multiplier of 2
            // stay fixed throughout.
            FormulaData A10 = C > LLV(L, 8) + 2 * ATR(10);
            A10.Name = "A10";
            FormulaData B10 = C < HHV(H, 8) - 2 * ATR(10);
            B10.Name = "B10";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            FormulaData A15 = C > LLV(L, 12) + 2 * ATR(10);
            A15.Name = "A15";
            FormulaData B15 = C < HHV(H, 12) - 2 * ATR(10);
            B15.Name = "B15";
            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            FormulaData A20 = C > LLV(L, 16) + 2 * ATR(10);
            A20.Name = "A20";
            FormulaData B20 = C < HHV(H, 16) - 2 * ATR(10);
            B20.Name = "B20";
            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");
            FormulaData A25 = C > LLV(L, 20) + 2 * ATR(10);
            A25.Name = "A25";
            FormulaData B25 = C < HHV(H, 20) - 2 * ATR(10);
            B25.Name = "B25";
            FormulaData AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");
            FormulaData A30 = C > LLV(L, 24) + 2 * ATR(10);
            A30.Name = "A30";
            FormulaData B30 = C < HHV(H, 24) - 2 * ATR(10);
            B30.Name = "B30";
            FormulaData AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), 1, 0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");
            FormulaData A35 = C > LLV(L, 28) + 2 * ATR(10);
            A35.Name = "A35";
            FormulaData B35 = C < HHV(H, 28) - 2 * ATR(10);
            B35.Name = "B35";
            FormulaData AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), 1, 0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");
            FormulaData A40 = C > LLV(L, 32) + 2 * ATR(10);
            A40.Name = "A40";
            FormulaData B40 = C < HHV(H, 32) - 2 * ATR(10);
            B40.Name = "B40";
            FormulaData AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), 1, 0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");
            FormulaData A45 = C > LLV(L, 36) + 2 * ATR(10);
            A45.Name = "A45";
            FormulaData B45 = C < HHV(H, 36) - 2 * ATR(10);
            B45.Name = "B45";
            FormulaData AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), 1, 0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");
            FormulaData A50 = C > LLV(L, 40) + 2 * ATR(10);
            A50.Name = "A50";
            FormulaData B50 = C < HHV(H, 40) - 2 * ATR(10);
            B50.Name = "B50";
            FormulaData AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), 1, 0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");
            // The band grid is fixed: the range from lowest to highest is split into width equal
            // steps. These three values feed every band and track below.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With the values above, (110 - 0) / 11 gives a BandWidth of 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 sits at 100, and each following band is 10 lower, so band2 is 90 and band11 is
            // 0. The eleven levels bound ten strips, one per condition, and they line up with the
            // 0 to 100 range of Total. Changing width, lowest or highest moves every strip
            // relative to Total.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each condition enters the sum as 1 when true and 0 when false; the tracks below test
            // the same series against 1 and 0. Total is therefore the number of active upside
            // breaks times 10, from 0 to 100. With seven of ten true, Total is 70, which is
            // band4's level.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // Three-bar moving average of Total; for example, totals of 70, 80 and 90 give a
            // TotalA of 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The longest-lookback condition owns the top strip, between band1 (100) and band2
            // (90). The two tracks always take these two levels and only swap which one each
            // follows, so the strip is the same on every bar. Only the fill tells its state.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Since A50 is either 1 or 0, exactly one of the two fills applies on each bar.
            // FillHighAR50 shades the strip with its brush while the break is active, and
            // FillLowAR50 shades it with the other brush otherwise.
            FormulaData FillHighAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FillHighAR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FillLowAR50.SetAttrs("extendLR,Brush#70800000");
            // Each following block shifts one strip down. A45 takes 90 to 80 and A40 takes 80 to
            // 70, so longer lookbacks sit higher on the chart.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillHighAR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FillLowAR45.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillHighAR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FillLowAR40.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillHighAR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FillLowAR35.SetAttrs("extendLR,Brush#70800000");
            // A30 sits in the middle of the stack, between band5 (60) and band6 (50).
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillHighAR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FillLowAR30.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillHighAR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FillLowAR25.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillHighAR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillLowAR20.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillHighAR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillLowAR15.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillHighAR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillLowAR10.SetAttrs("extendLR,Brush#70800000");
            // The shortest lookback takes the bottom strip, between band10 (10) and band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillHighAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillHighAR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillLowAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillLowAR5.SetAttrs("extendLR,Brush#70800000");
            // Text display is turned off for all twenty track lines. The fills and the Total and
            // TotalA lines are not passed here.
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
            // The package holds Total and TotalA first. Then, for each condition from A50 down to
            // A5, it holds the two tracks followed by the two fills, 42 series in all. Reordering
            // this list changes the order in which the host receives the series.
            return new FormulaPackage(new[]{Total, TotalA, track1_AR50, track2_AR50, FillHighAR50, FillLowAR50, track1_AR45, track2_AR45, FillHighAR45, FillLowAR45, track1_AR40, track2_AR40, FillHighAR40, FillLowAR40, track1_AR35, track2_AR35, FillHighAR35, FillLowAR35, track1_AR30, track2_AR30, FillHighAR30, FillLowAR30, track1_AR25, track2_AR25, FillHighAR25, FillLowAR25, track1_AR20, track2_AR20, FillHighAR20, FillLowAR20, track1_AR15, track2_AR15, FillHighAR15, FillLowAR15, track1_AR10, track2_AR10, FillHighAR10, FillLowAR10, track1_AR5, track2_AR5, FillHighAR5, FillLowAR5}, "");
            
        }
        
        /// <summary>
        /// Display name the host reads for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

}
