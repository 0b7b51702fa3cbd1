/*
 * Builds a chart indicator from volume times the one-bar change in close, smoothed by ten
 * exponential averages whose periods run from 12 to 120 bars in steps of 12. Each average is
 * reduced to a 1/0 flag for being at or above zero. The flags are summed and scaled into Total,
 * and a 3-bar average of Total becomes TotalA. The same flags also drive ten stacked 10-unit
 * strips between 0 and 100; each strip is drawn as two track lines and filled with one brush when
 * its flag is 1 and another when it is 0. Run must be given the data provider before any series is
 * computed, and LongName supplies a fixed name.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category; all output comes from Run, which returns the series in a fixed
    /// array order.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_12_Thru_120 : FormulaBase
    {
        // HK_Oracle_Bands_Force_Index_12_Thru_120
        public HK_Oracle_Bands_Force_Index_12_Thru_120()
        {
        }

        /// <summary>
        /// Builds every series in one pass of declarations: the raw value, ten flags, the summary
        /// lines, the band levels, then a track pair and two fills per flag. It returns them with
        /// the summary lines first and the strips from the top one (A50) down to the bottom one
        /// (A5).
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, since V, C and the inherited indicator
            // functions are only used after this point.
            DataProvider = DP;

            // Per-bar volume multiplied by the close minus the previous bar's close. It is
            // positive on up closes, negative on down closes, and zero when the close is unchanged
            // or volume is zero.
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";
            // Each flag is 1 where the EMA of RAW is zero or above and 0 where it is negative, so
            // a flat average counts as 1. The suffix does not match the period: A5 uses 12 bars,
            // each following flag adds 12, and A50 ends at 120.
            FormulaData A5 = IF(EMA(RAW, 12) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(EMA(RAW, 24) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(RAW, 36) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(RAW, 48) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(RAW, 60) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(RAW, 72) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(RAW, 84) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(RAW, 96) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(RAW, 108) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(EMA(RAW, 120) >= 0, 1, 0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 give 0 to 100 in steps of 10. For example, seven non-negative
            // averages give 7 * 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of Total. For Total values 60, 70 and 80 it reads 70, and it
            // can land between the steps of 10.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series; changing any of them shifts every
            // band level computed below.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, so each band sits 10 below the previous one.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 = 110 - 10 = 100, and each following band subtracts another 10, giving 90, 80
            // and so on down to band11 = 0. The slice from 110 to 100 gets no strip.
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
            // Each flag owns the strip between two neighbouring bands, with the longest period on
            // top: A50 sits between band1 and band2 (100 to 90). Both tracks always lie on the
            // same two levels. The flag only decides which level is track1: when A50 is 1, track1
            // is the upper band, and when it is 0, track1 is the lower one.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 only takes 0 or 1, so on each bar exactly one of the two fill conditions is
            // true. The strip therefore gets the buy brush or the sell brush, never both.
            FormulaData a50_area_buy = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            a50_area_buy.SetAttrs("Brush#70008000");
            FormulaData a50_area_sell = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            a50_area_sell.SetAttrs("Brush#70800000");
            // Same pattern one strip lower, between band2 and band3 (90 to 80); each later block
            // moves down by one band.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData a45_area_buy = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            a45_area_buy.SetAttrs("Brush#70008000");
            FormulaData a45_area_sell = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            a45_area_sell.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData a40_area_buy = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            a40_area_buy.SetAttrs("Brush#70008000");
            FormulaData a40_area_sell = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            a40_area_sell.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData a35_area_buy = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            a35_area_buy.SetAttrs("Brush#70008000");
            FormulaData a35_area_sell = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            a35_area_sell.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData a30_area_buy = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            a30_area_buy.SetAttrs("Brush#70008000");
            FormulaData a30_area_sell = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            a30_area_sell.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData a25_area_buy = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            a25_area_buy.SetAttrs("Brush#70008000");
            FormulaData a25_area_sell = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            a25_area_sell.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData a20_area_buy = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            a20_area_buy.SetAttrs("Brush#70008000");
            FormulaData a20_area_sell = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            a20_area_sell.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData a15_area_buy = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            a15_area_buy.SetAttrs("Brush#70008000");
            FormulaData a15_area_sell = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            a15_area_sell.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData a10_area_buy = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            a10_area_buy.SetAttrs("Brush#70008000");
            FormulaData a10_area_sell = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            a10_area_sell.SetAttrs("Brush#70800000");
            // Bottom strip, between band10 and band11 (10 to 0), driven by the 12-bar flag.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData a5_area_buy = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            a5_area_buy.SetAttrs("Brush#70008000");
            FormulaData a5_area_sell = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            a5_area_sell.SetAttrs("Brush#70800000");
            // Hides the text labels of all twenty track lines; Total, TotalA and the fills are not
            // passed here, so their labels keep their default visibility.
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
            // Only these series are returned. The flags, RAW, the band levels and the constants
            // are intermediate values and are not output themselves. The array lists the two
            // summary lines first, then each strip's two tracks followed by its buy and sell
            // fills, starting with the top strip.
            return new FormulaPackage(new FormulaData[]            {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                a50_area_buy,
                a50_area_sell,
                track1_AR45,
                track2_AR45,
                a45_area_buy,
                a45_area_sell,
                track1_AR40,
                track2_AR40,
                a40_area_buy,
                a40_area_sell,
                track1_AR35,
                track2_AR35,
                a35_area_buy,
                a35_area_sell,
                track1_AR30,
                track2_AR30,
                a30_area_buy,
                a30_area_sell,
                track1_AR25,
                track2_AR25,
                a25_area_buy,
                a25_area_sell,
                track1_AR20,
                track2_AR20,
                a20_area_buy,
                a20_area_sell,
                track1_AR15,
                track2_AR15,
                a15_area_buy,
                a15_area_sell,
                track1_AR10,
                track2_AR10,
                a10_area_buy,
                a10_area_sell,
                track1_AR5,
                track2_AR5,
                a5_area_buy,
                a5_area_sell
            }, "");
        }
        
        /// <summary>
        /// Returns a fixed name that does not depend on the data or on anything computed in Run.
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
