/*
 * Builds a chart panel that scores price breakouts over ten lookback windows and draws one
 * coloured strip per window. For each window from 12 to 120 bars, in steps of 12, a condition
 * tests whether the close sits more than two 10-bar ATRs above the lowest low of that window. The
 * ten results are summed into a 0–100 score with a 3-bar average. Eleven fixed levels from 100
 * down to 0 split the panel into ten strips, and each strip is filled with one of two brushes
 * depending on its window's condition. Run does all the work in one pass and returns the plotted
 * series in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_12 : FormulaBase
    {
        /// <summary>
        /// Every series below is built from the provider passed in here. The only instance state
        /// touched is DataProvider, which is set before any price series is read.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that C, L, H and ATR below work on the bars of this provider.
            DataProvider = DP;

            // True on bars where the close beats the 12-bar lowest low by more than twice the
            // 10-bar ATR. Example: a lowest low of 50 and an ATR of 1.5 give a threshold of 53, so
            // a close of 53.2 makes it true and a close of 52.9 does not. The ATR length stays at
            // 10 for every window.
            var A5 = C > LLV(L, 12) + 2 * ATR(10);
            A5.Name = "A5";
            var B5 = C < HHV(H, 12) - 2 * ATR(10);
            B5.Name = "B5";
            var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            // Same test over a 24-bar window. Each later A condition adds 12 bars to the window,
            // up to 120 bars for A50, while the 2×ATR(10) margin stays the same.
            var A10 = C > LLV(L, 24) +  2 * ATR(10);
            A10.Name = "A10";
            var B10 = C < HHV(H, 24) - 2 * ATR(10);
            B10.Name = "B10";
            var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10) , 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            var A15 = C > LLV(L, 36) + 2 * ATR(10);
            A15.Name = "A15";
            var B15 = C < HHV(H, 36) - 2 * ATR(10);
            B15.Name = "B15";
            var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            var A20 = C > LLV(L, 48) + 2 * ATR(10);
            A20.Name = "A20";
            var B20 = C < HHV(H, 48) - 2 * ATR(10);
            B20.Name = "B20";
            var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");
            var A25 = C > LLV(L, 60) + 2 * ATR(10);
            A25.Name = "A25";
            var B25 = C < HHV(H, 60) - 2 * ATR(10);
            B25.Name = "B25";
            var AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), 1, 0);
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");
            var A30 = C > LLV(L, 72) + 2 * ATR(10);
            A30.Name = "A30";
            var B30 = C < HHV(H, 72) - 2 * ATR(10);
            B30.Name = "B30";
            var AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30) , 1, 0);
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");
            var A35 = C> LLV(L, 84) + 2 * ATR(10);
            A35.Name = "A35";
            var B35 = C < HHV(H, 84) - 2 * ATR(10);
            B35.Name = "B35";
            var AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35) , 1, 0);
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");
            var A40 = C > LLV(L, 96) + 2 * ATR(10);
            A40.Name = "A40";
            var B40 = C < HHV(H, 96) - 2 * ATR(10);
            B40.Name = "B40";
            var AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40) , 1, 0);
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");
            var A45 = C > LLV(L, 108) + 2 * ATR(10);
            A45.Name = "A45";
            var B45 = C < HHV(H, 108) - 2 * ATR(10);
            B45.Name = "B45";
            var AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45) , 1, 0);
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");
            var A50 = C > LLV(L, 120) + 2 * ATR(10);
            A50.Name = "A50";
            var B50 = C < HHV(H, 120) - 2 * ATR(10);
            B50.Name = "B50";
            var AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50) , 1, 0);
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");
            // The constants become FormulaData so the band arithmetic stays in series form. With
            // lowest 0, highest 110 and width 11, the step is (110 − 0) / 11 = 10.
            FormulaData width = 11;
            width.Name="width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one before: band1 = 100, band2 = 90, down to
            // band10 = 10 and band11 = 0. The eleven levels bound ten strips of height 10, and
            // changing highest, lowest or width moves every level together.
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
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack"); 

            // Each condition adds 0 or 1, so the score is ten times the number of windows in
            // breakout; seven true conditions give 70. The 0–100 range matches the span from
            // band11 to band1, so the score can be read against the strip levels.
            var Total = (A5 + A10 + A15+ A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            // Average of the last three Total values; for example, 60, 70 and 80 give 70.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The top strip belongs to the 120-bar window. The two tracks always hold 100 and 90,
            // and when A50 changes they only swap which value each one carries, so the strip keeps
            // its place.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1,band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks on bars where A50 is 1, using the long brush
            // (semi-transparent green in ARGB form). The short fill covers bars where A50 is 0
            // with a semi-transparent dark red brush, so each bar of the strip takes one colour or
            // the other.
            var long2_bgcolor = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            long2_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short2_bgcolor = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            short2_bgcolor.SetAttrs("extendLR,Brush#70800000");

            // Same layout one strip lower, between 90 and 80, for the 108-bar window. The strips
            // continue downward in this way, with shorter windows toward the bottom.
            var track1_AR45 = IF(A45 == 1 , band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1 , band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var long3_bgcolor = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            long3_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short3_bgcolor = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            short3_bgcolor.SetAttrs("extendLR,Brush#70800000");

            var track1_AR40 = IF(A40 == 1 , band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var long4_bgcolor = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            long4_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short4_bgcolor = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            short4_bgcolor.SetAttrs("extendLR,Brush#70800000");

            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var long5_bgcolor = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            long5_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short5_bgcolor = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            short5_bgcolor.SetAttrs("extendLR,Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var long6_bgcolor = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            long6_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short6_bgcolor = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            short6_bgcolor.SetAttrs("extendLR,Brush#70800000");

            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var long7_bgcolor = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            long7_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short7_bgcolor = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            short7_bgcolor.SetAttrs("extendLR,Brush#70800000");

            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var long8_bgcolor = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            long8_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short8_bgcolor = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            short8_bgcolor.SetAttrs("extendLR,Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var long9_bgcolor = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            long9_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short9_bgcolor = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            short9_bgcolor.SetAttrs("extendLR,Brush#70800000");

            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var long10_bgcolor = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            long10_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short10_bgcolor = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            short10_bgcolor.SetAttrs("extendLR,Brush#70800000");
    
            // The bottom strip, between band10 (10) and band11 (0), shows the shortest window of
            // 12 bars.
            var track1_AR5  = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var long11_bgcolor  = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            long11_bgcolor.SetAttrs("extendLR,Brush#70008000");
            var short11_bgcolor = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            short11_bgcolor.SetAttrs("extendLR,Brush#70800000");

            // Turns the text display off for all twenty track lines; Total and TotalA are left as
            // they are.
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

            // The package lists the score and its average first, then each strip's two tracks and
            // two fills from the top strip down. The bands and the A conditions reach the chart
            // only through these series.
            return new FormulaPackage(new FormulaData[]
            {
                Total, TotalA,
                track1_AR50, track2_AR50, long2_bgcolor, short2_bgcolor,
                track1_AR45, track2_AR45, long3_bgcolor, short3_bgcolor,
                track1_AR40, track2_AR40, long4_bgcolor, short4_bgcolor,
                track1_AR35, track2_AR35, long5_bgcolor, short5_bgcolor,
                track1_AR30, track2_AR30, long6_bgcolor, short6_bgcolor,
                track1_AR25, track2_AR25, long7_bgcolor, short7_bgcolor,
                track1_AR20, track2_AR20, long8_bgcolor, short8_bgcolor,
                track1_AR15, track2_AR15, long9_bgcolor, short9_bgcolor,
                track1_AR10, track2_AR10, long10_bgcolor, short10_bgcolor,
                track1_AR5, track2_AR5, long11_bgcolor, short11_bgcolor
            }, "");
        }

        /// <summary>
        /// Name under which the formula is shown.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
    }
}
