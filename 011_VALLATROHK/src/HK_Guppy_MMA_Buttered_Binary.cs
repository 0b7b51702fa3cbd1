/*
 * Draws twelve stacked horizontal strips, each coloured by whether one of twelve two-pole
 * Butterworth filters of the bar midpoint rose or fell against the previous bar. Run first builds
 * six short filters (A1..A6) and six long filters (B1..B6). It then builds a fixed ladder of
 * thirteen constant levels. For each filter it places a pair of tracks on two adjacent levels and
 * adds two complementary fills. The slowest filter, B6, takes the top strip and the fastest, A1,
 * the bottom one.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The formula takes no parameters: every period and every level is a constant in Run, so
    /// changing a strip means editing those constants.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_MMA_Buttered_Binary : FormulaBase
    {
        public HK_Guppy_MMA_Buttered_Binary()
        {
        }

        /// <summary>
        /// Builds every series in one pass and returns them as one package; the provider is
        /// assigned before any price series is used, so keep that assignment first.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Short group, with periods 3, 5, 8, 10, 12 and 15 on the bar midpoint; for example,
            // open 10 and close 12 give an input of 11. Each of these filters drives one of the
            // lower six strips.
            var A1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            A1.Name = "A1";
            A1.SetAttrs("width2,ColorCyan");
            var A2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            A2.Name = "A2";
            A2.SetAttrs("width2,ColorCyan");
            var A3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            A3.Name = "A3";
            A3.SetAttrs("width2,ColorCyan");
            var A4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            A4.Name = "A4";
            A4.SetAttrs("width2,ColorCyan");
            var A5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            A5.Name = "A5";
            A5.SetAttrs("width2,ColorCyan");
            var A6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            A6.Name = "A6";
            A6.SetAttrs("width2,ColorCyan");

            // Long group, with periods 30, 35, 40, 45, 50 and 60; these filters drive the upper
            // six strips, with B6 at the very top.
            var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B1.Name = "B1";
            B1.SetAttrs("width2,ColorBlue");
            var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            B2.Name = "B2";
            B2.SetAttrs("width2,ColorBlue");
            var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B3.Name = "B3";
            B3.SetAttrs("width2,ColorBlue");
            var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B4.Name = "B4";
            B4.SetAttrs("width2,ColorBlue");
            var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            B5.Name = "B5";
            B5.SetAttrs("width2,ColorBlue");
            var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B6.Name = "B6";
            B6.SetAttrs("width2,ColorBlue");

            // BandWidth = (24 - 0) / 12 = 2, so band1..band13 come out as 22, 20, 18, ... 0, -2.
            // Each strip spans two adjacent bands and is 2 units tall, and changing width, lowest
            // or highest rescales every strip together.
            FormulaData width = 12;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 24;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band is derived from the one above it, so these assignments must stay in this
            // order; band k equals highest minus k times BandWidth.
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
            var band12 = band11 - BandWidth;
            band12.Name = "band12";
            band12.SetAttrs("Width2,ColorBlack");
            var band13 = band12 - BandWidth;
            band13.Name = "band13";
            band13.SetAttrs("Width2,ColorBlack");

            // Top strip, flagged by B6. When B6 is at or above its previous value, track1 sits on
            // the upper band (22) and track2 on the lower one (20); otherwise the two swap. The
            // strip therefore always covers 20..22, while the order of its two tracks flips with
            // the direction.
            var track1_BR1 = IF(B6 >= REF(B6, 1), band1, band2);
            track1_BR1.Name = "track1_BR1";
            track1_BR1.SetAttrs("width2,ColorBlack");
            var track2_BR1 = IF(B6 >= REF(B6, 1), band2, band1);
            track2_BR1.Name = "track2_BR1";
            track2_BR1.SetAttrs("width2,ColorBlack");
            // Text display is switched off for both helper tracks, since their values are only the
            // constant strip edges.
            SETTEXTVISIBLE(track1_BR1, false);
            SETTEXTVISIBLE(track2_BR1, false);
            // The two fills use complementary conditions (>= and <), so on any bar where B6 and
            // its previous value compare, exactly one of them applies. A flat bar counts as rising
            // and gets the first brush.
            var BR1 = FILLRGN(B6 >= REF(B6, 1), track1_BR1, track2_BR1);
            BR1.SetAttrs("Brush#FF0000FF");
            var BR2 = FILLRGN(B6 < REF(B6, 1), track1_BR1, track2_BR1);
            BR2.SetAttrs("Brush#FFFF0000");

            // Same pattern one strip lower (20..18) for B5. Each following block steps down one
            // band and on to the next faster filter.
            var track1_BR2 = IF(B5 >= REF(B5, 1), band2, band3);
            track1_BR2.Name = "track1_BR2";
            track1_BR2.SetAttrs("width2,ColorBlack");
            var track2_BR2 = IF(B5 >= REF(B5, 1), band3, band2);
            track2_BR2.Name = "track2_BR2";
            track2_BR2.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR2, false);
            SETTEXTVISIBLE(track2_BR2, false);
            var BR3 = FILLRGN(B5 >= REF(B5, 1), track1_BR2, track2_BR2);
            BR3.SetAttrs("Brush#FF0000FF");
            var BR4 = FILLRGN(B5 < REF(B5, 1), track1_BR2, track2_BR2);
            BR4.SetAttrs("Brush#FFFF0000");

            // B4 takes the strip from band3 to band4, that is 18 down to 16.
            var track1_BR3 = IF(B4 >= REF(B4, 1), band3, band4);
            track1_BR3.Name = "track1_BR3";
            track1_BR3.SetAttrs("width2,ColorBlack");
            var track2_BR3 = IF(B4 >= REF(B4, 1), band4, band3);
            track2_BR3.Name = "track2_BR3";
            track2_BR3.SetAttrs("width2,colorBlack");
            SETTEXTVISIBLE(track1_BR3, false);
            SETTEXTVISIBLE(track2_BR3, false);
            var BR5 = FILLRGN(B4 >= REF(B4, 1), track1_BR3, track2_BR3);
            BR5.SetAttrs("Brush#FF0000FF");
            var BR6 = FILLRGN(B4 < REF(B4, 1), track1_BR3, track2_BR3);
            BR6.SetAttrs("Brush#FFFF0000");

            var track1_BR4 = IF(B3 >= REF(B3, 1), band4, band5);
            track1_BR4.Name = "track1_BR4";
            track1_BR4.SetAttrs("width2,ColorBlack");
            var track2_BR4 = IF(B3 >= REF(B3, 1), band5, band4);
            track2_BR4.Name = "track2_BR4";
            track2_BR4.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR4, false);
            SETTEXTVISIBLE(track2_BR4, false);
            var BR7 = FILLRGN(B3 >= REF(B3, 1), track1_BR4, track2_BR4);
            BR7.SetAttrs("Brush#FF0000FF");
            var BR8 = FILLRGN(B3 < REF(B3, 1), track1_BR4, track2_BR4);
            BR8.SetAttrs("Brush#FFFF0000");

            // B2 takes the strip from 14 down to 12, and B1 below it takes 12 down to 10.
            var track1_BR5 = IF(B2 >= REF(B2, 1), band5, band6);
            track1_BR5.Name = "track1_BR5";
            track1_BR5.SetAttrs("width2,ColorBlack");
            var track2_BR5 = IF(B2 >= REF(B2, 1), band6, band5);
            track2_BR5.Name = "track2_BR5";
            track2_BR5.SetAttrs("width2,colorBlack");
            SETTEXTVISIBLE(track1_BR5, false);
            SETTEXTVISIBLE(track2_BR5, false);
            var BR9 = FILLRGN(B2 >= REF(B2, 1), track1_BR5, track2_BR5);
            BR9.SetAttrs("Brush#FF0000FF");
            var BR10 = FILLRGN(B2 < REF(B2, 1), track1_BR5, track2_BR5);
            BR10.SetAttrs("Brush#FFFF0000");

            var track1_BR6 = IF(B1 >= REF(B1, 1), band6, band7);
            track1_BR6.Name = "track1_BR6";
            track1_BR6.SetAttrs("width2,ColorBlack");
            var track2_BR6 = IF(B1 >= REF(B1, 1), band7, band6);
            track2_BR6.Name = "track2_BR6";
            track2_BR6.SetAttrs("width2,colorBlack");
            SETTEXTVISIBLE(track1_BR6, false);
            SETTEXTVISIBLE(track2_BR6, false);
            var BR11 = FILLRGN(B1 >= REF(B1, 1), track1_BR6, track2_BR6);
            BR11.SetAttrs("Brush#FF0000FF");
            var BR12 = FILLRGN(B1 < REF(B1, 1), track1_BR6, track2_BR6);
            BR12.SetAttrs("Brush#FFFF0000");

            // From here the strips are driven by the short filters, starting with A6 on 10..8, and
            // they use a second pair of brushes, so the long and short groups appear as two colour
            // families.
            var track1_BR7 = IF(A6 >= REF(A6, 1), band7, band8);
            track1_BR7.Name = "track1_BR7";
            track1_BR7.SetAttrs("Width2,ColorBlack");
            var track2_BR7 = IF(A6 >= REF(A6, 1), band8, band7);
            track2_BR7.Name = "track2_BR7";
            track2_BR7.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR7, false);
            SETTEXTVISIBLE(track2_BR7, false);
            var BG1 = FILLRGN(A6 >= REF(A6, 1), track1_BR7, track2_BR7);
            BG1.SetAttrs("Brush#FF00FFFF");
            var BG2 = FILLRGN(A6 < REF(A6, 1), track1_BR7, track2_BR7);
            BG2.SetAttrs("Brush#FFFF00FF");

            var track1_BR8 = IF(A5 >= REF(A5, 1), band8, band9);
            track1_BR8.Name = "track1_BR8";
            track1_BR8.SetAttrs("width2,ColorBlack");
            var track2_BR8 = IF(A5 >= REF(A5, 1), band9, band8);
            track2_BR8.Name = "track2_BR8";
            track2_BR8.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR8, false);
            SETTEXTVISIBLE(track2_BR8, false);
            var BG3 = FILLRGN(A5 >= REF(A5, 1), track1_BR8, track2_BR8);
            BG3.SetAttrs("Brush#FF00FFFF");
            var BG4 = FILLRGN(A5 < REF(A5, 1), track1_BR8, track2_BR8);
            BG4.SetAttrs("Brush#FFFF00FF");

            // A4 takes the strip from 6 down to 4, and each following block continues one band
            // lower.
            var track1_BR9 = IF(A4 >= REF(A4, 1), band9, band10);
            track1_BR9.Name = "track1_BR9";
            track1_BR9.SetAttrs("Width2,ColorBlack");
            var track2_BR9 = IF(A4 >= REF(A4, 1), band10, band9);
            track2_BR9.Name = "track2_BR9";
            track2_BR9.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR9, false);
            SETTEXTVISIBLE(track2_BR9, false);
            var BG5 = FILLRGN(A4 >= REF(A4, 1), track1_BR9, track2_BR9);
            BG5.SetAttrs("Brush#FF00FFFF");
            var BG6 = FILLRGN(A4 < REF(A4, 1), track1_BR9, track2_BR9);
            BG6.SetAttrs("Brush#FFFF00FF");

            var track1_BR10 = IF(A3 >= REF(A3, 1), band10, band11);
            track1_BR10.Name = "track1_BR10";
            track1_BR10.SetAttrs("Width2,ColorBlack");
            var track2_BR10 = IF(A3 >= REF(A3, 1), band11, band10);
            track2_BR10.Name = "track2_BR10";
            track2_BR10.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR10, false);
            SETTEXTVISIBLE(track2_BR10, false);
            var BG7 = FILLRGN(A3 >= REF(A3, 1), track1_BR10, track2_BR10);
            BG7.SetAttrs("Brush#FF00FFFF");
            var BG8 = FILLRGN(A3 < REF(A3, 1), track1_BR10, track2_BR10);
            BG8.SetAttrs("Brush#FFFF00FF");

            var track1_BR11 = IF(A2 >= REF(A2, 1), band11, band12);
            track1_BR11.Name = "track1_BR11";
            track1_BR11.SetAttrs("Width2,ColorBlack");
            var track2_BR11 = IF(A2 >= REF(A2, 1), band12, band11);
            track2_BR11.Name = "track2_BR11";
            track2_BR11.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR11, false);
            SETTEXTVISIBLE(track2_BR11, false);
            var BG9 = FILLRGN(A2 >= REF(A2, 1), track1_BR11, track2_BR11);
            BG9.SetAttrs("Brush#FF00FFFF");
            var BG10 = FILLRGN(A2 < REF(A2, 1), track1_BR11, track2_BR11);
            BG10.SetAttrs("Brush#FFFF00FF");

            // Bottom strip: A1, the period-3 filter, on band12..band13, that is from 0 down to -2,
            // which lies below lowest.
            var track1_BR12 = IF(A1 >= REF(A1, 1), band12, band13);
            track1_BR12.Name = "track1_BR12";
            track1_BR12.SetAttrs("Width2,ColorBlack");
            var track2_BR12 = IF(A1 >= REF(A1, 1), band13, band12);
            track2_BR12.Name = "track2_BR12";
            track2_BR12.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR12, false);
            SETTEXTVISIBLE(track2_BR12, false);
            var BG11 = FILLRGN(A1 >= REF(A1, 1), track1_BR12, track2_BR12);
            BG11.SetAttrs("Brush#FF00FFFF");
            var BG12 = FILLRGN(A1 < REF(A1, 1), track1_BR12, track2_BR12);
            BG12.SetAttrs("Brush#FFFF00FF");

            // The package holds 48 series, four per strip in the order track1, track2, rising
            // fill, falling fill, listed from the top strip (B6) down to the bottom one (A1). If
            // strips are added or removed, keep that grouping and change the array size to match
            // the element count, or the initializer will not compile.
            return new FormulaPackage(new FormulaData[48] 
            { track1_BR1, track2_BR1, BR1, BR2, 
              track1_BR2, track2_BR2, BR3, BR4, 
              track1_BR3, track2_BR3, BR5, BR6, 
              track1_BR4, track2_BR4, BR7, BR8,
              track1_BR5, track2_BR5, BR9, BR10,
              track1_BR6, track2_BR6, BR11, BR12,
              track1_BR7, track2_BR7, BG1, BG2, 
              track1_BR8, track2_BR8, BG3, BG4, 
              track1_BR9, track2_BR9, BG5, BG6, 
              track1_BR10, track2_BR10, BG7, BG8,
              track1_BR11, track2_BR11, BG9, BG10,
              track1_BR12, track2_BR12, BG11, BG12     }, 
              "");
        }

        /// <summary>
        /// LongName and Description both return fixed strings, and Run reads neither of them.
        /// </summary>
        public override String LongName
        {
            get { return ""; }
        }

        public override String Description
        {
            get
            {
                // The text lists twelve filters with periods N1..N12 and fills between adjacent
                // filter lines. It is only returned, never evaluated, so the periods and strips
                // actually drawn are the ones written in Run.
                return @"A1: ButterworthFilter_2Pole((Open+Close)/2,N1),width2,ColorCyan;
A2: ButterworthFilter_2Pole((Open+Close)/2,N2),width2,ColorCyan;
A3: ButterworthFilter_2Pole((Open+Close)/2,N3),width2,ColorCyan;
A4: ButterworthFilter_2Pole((Open+Close)/2,N4),width2,ColorCyan;
A5: ButterworthFilter_2Pole((Open+Close)/2,N5),width2,ColorCyan;
A6: ButterworthFilter_2Pole((Open+Close)/2,N6),width2,ColorCyan;
B1: ButterworthFilter_2Pole((Open+Close)/2,N7),width2,ColorBlue;
B2: ButterworthFilter_2Pole((Open+Close)/2,N8),width2,ColorBlue;
B3: ButterworthFilter_2Pole((Open+Close)/2,N9),width2,ColorBlue;
B4: ButterworthFilter_2Pole((Open+Close)/2,N10),width2,ColorBlue;
B5: ButterworthFilter_2Pole((Open+Close)/2,N11),width2,ColorBlue;
B6: ButterworthFilter_2Pole((Open+Close)/2,N12),width2,ColorBlue;

FILLRGN(A1>A2,A1,A2),Brush#5000FFFF;
FILLRGN(A1<A2,A1,A2),Brush#50FF00FF;
FILLRGN(A2>A3,A2,A3),Brush#5000FFFF;
FILLRGN(A2<A3,A2,A3),Brush#50FF00FF;
FILLRGN(A3>A4,A3,A4),Brush#5000FFFF;
FILLRGN(A3<A4,A3,A4),Brush#50FF00FF;
FILLRGN(A4>A5,A4,A5),Brush#5000FFFF;
FILLRGN(A4<A5,A4,A5),Brush#50FF00FF;
FILLRGN(A5>A6,A5,A6),Brush#5000FFFF;
FILLRGN(A5<A6,A5,A6),Brush#50FF00FF;

FILLRGN(B1>B2,B1,B2),Brush#500000FF;
FILLRGN(B1<B2,B1,B2),Brush#50FF0000;
FILLRGN(B2>B3,B2,B3),Brush#500000FF;
FILLRGN(B2<B3,B2,B3),Brush#50FF0000;
FILLRGN(B3>B4,B3,B4),Brush#500000FF;
FILLRGN(B3<B4,B3,B4),Brush#50FF0000;
FILLRGN(B4>B5,B4,B5),Brush#500000FF;
FILLRGN(B4<B5,B4,B5),Brush#50FF0000;
FILLRGN(B5>B6,B5,B6),Brush#500000FF;
FILLRGN(B5<B6,B5,B6),Brush#50FF0000;
";
            }
        }
    }
}
