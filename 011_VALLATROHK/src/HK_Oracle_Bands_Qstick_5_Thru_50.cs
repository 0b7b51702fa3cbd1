/*
 * Scores ten averaging lengths from 5 through 50 by whether the average of close minus open over
 * each length is non-negative, and draws each result as a shaded strip on a fixed 0 to 110 scale.
 * The band values split that scale into steps of 10, from band1 at 100 down to band11 at 0. Each
 * length's 0/1 flag decides which of two neighbouring band lines becomes track1 and which becomes
 * track2, and a pair of FILLRGN calls shades between them with one of two brushes. Run returns the
 * score, its 3-bar average and the forty track and fill series as one package.
 */
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_5_Thru_50 : FormulaBase {
        public HK_Oracle_Bands_Qstick_5_Thru_50(){  
        }
        /// <summary>
        /// Assigns DP to DataProvider before any series is built, so every later calculation in Run
        /// comes after the provider is in place.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With lowest 0 and highest 110, a width of 11 gives BandWidth (110 - 0) / 11 = 10.
            // Changing any of these three values moves every band line and every strip below.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band is BandWidth lower than the one before it: band1 = 110 - 10 = 100, band2 =
            // 90, and so on down to band11 = 0. Eleven bands bound the ten strips, one strip for
            // each averaging length.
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
            // MA averages close minus open over the last 5 bars. IF turns a non-negative average,
            // including exactly zero, into 1 and anything below zero into 0. For example, bar
            // differences of +2, -1, -1, 0 and +1 average 0.2, which gives 1.
            FormulaData A5 = IF(MA(C - O, 5) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(MA(C - O, 10) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(MA(C - O, 15) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(MA(C - O, 20) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(MA(C - O, 25) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(MA(C - O, 30) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(MA(C - O, 35) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(MA(C - O, 40) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(MA(C - O, 45) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(MA(C - O, 50) >= 0, 1, 0);
            A50.Name = "A50";
            // Adds the ten 0/1 flags and multiplies by 10, so Total runs from 0 to 100 in steps of
            // 10. For example, seven lengths with a non-negative average give 70.
            FormulaData total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Smooths Total with a 3-bar moving average. For example, totals of 70, 80 and 60 give
            // a TotalA of 70.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // The length-50 strip lies between band1 (100) and band2 (90). A50 only swaps which
            // line is track1 and which is track2, so both lines always cover the same two values
            // and the strip never moves.
            FormulaData t1AR50 = IF(A50 == 1, band1, band2);
            t1AR50.Name = "track1_AR50";
            t1AR50.SetAttrs("width2,ColorBlack");
            FormulaData t2AR50 = IF(A50 == 1, band2, band1);
            t2AR50.Name = "track2_AR50";
            t2AR50.SetAttrs("width2,ColorBlack");
            // The two conditions are opposites, so on any bar exactly one of up50 and down50 has
            // its condition met. The brush shows whether the 50-bar average was non-negative.
            FormulaData up50 = FILLRGN(A50 == 1, t1AR50, t2AR50);
            up50.SetAttrs("Brush#70008000");
            FormulaData down50 = FILLRGN(A50 == 0, t1AR50, t2AR50);
            down50.SetAttrs("Brush#70800000");
            // Each shorter length takes the next pair of bands down: 45 uses band2 and band3, 40
            // uses band3 and band4, and so on until 5 uses band10 and band11. This stacks the
            // longest length at the top and the shortest at the bottom.
            FormulaData t1AR45 = IF(A45 == 1, band2, band3);
            t1AR45.Name = "track1_AR45";
            t1AR45.SetAttrs("width2,ColorBlack");
            FormulaData t2AR45 = IF(A45 == 1, band3, band2);
            t2AR45.Name = "track2_AR45";
            t2AR45.SetAttrs("width2,ColorBlack");
            FormulaData up45 = FILLRGN(A45 == 1, t1AR45, t2AR45);
            up45.SetAttrs("Brush#70008000");
            FormulaData down45 = FILLRGN(A45 == 0, t1AR45, t2AR45);
            down45.SetAttrs("Brush#70800000");
            FormulaData t1AR40 = IF(A40 == 1, band3, band4);
            t1AR40.Name = "track1_AR40";
            t1AR40.SetAttrs("width2,ColorBlack");
            FormulaData t2AR40 = IF(A40 == 1, band4, band3);
            t2AR40.Name = "track2_AR40";
            t2AR40.SetAttrs("width2,ColorBlack");
            FormulaData up40 = FILLRGN(A40 == 1, t1AR40, t2AR40);
            up40.SetAttrs("Brush#70008000");
            FormulaData down40 = FILLRGN(A40 == 0, t1AR40, t2AR40);
            down40.SetAttrs("Brush#70800000");
            FormulaData t1AR35 = IF(A35 == 1, band4, band5);
            t1AR35.Name = "track1_AR35";
            t1AR35.SetAttrs("width2,ColorBlack");
            FormulaData t2AR35 = IF(A35 == 1, band5, band4);
            t2AR35.Name = "track2_AR35";
            t2AR35.SetAttrs("width2,ColorBlack");
            FormulaData up35 = FILLRGN(A35 == 1, t1AR35, t2AR35);
            up35.SetAttrs("Brush#70008000");
            FormulaData down35 = FILLRGN(A35 == 0, t1AR35, t2AR35);
            down35.SetAttrs("Brush#70800000");
            FormulaData t1AR30 = IF(A30 == 1, band5, band6);
            t1AR30.Name = "track1_AR30";
            t1AR30.SetAttrs("width2,ColorBlack");
            FormulaData t2AR30 = IF(A30 == 1, band6, band5);
            t2AR30.Name = "track2_AR30";
            t2AR30.SetAttrs("width2,ColorBlack");
            FormulaData up30 = FILLRGN(A30 == 1, t1AR30, t2AR30);
            up30.SetAttrs("Brush#70008000");
            FormulaData down30 = FILLRGN(A30 == 0, t1AR30, t2AR30);
            down30.SetAttrs("Brush#70800000");
            FormulaData t1AR25 = IF(A25 == 1, band6, band7);
            t1AR25.Name = "track1_AR25";
            t1AR25.SetAttrs("width2,ColorBlack");
            FormulaData t2AR25 = IF(A25 == 1, band7, band6);
            t2AR25.Name = "track2_AR25";
            t2AR25.SetAttrs("width2,ColorBlack");
            FormulaData up25 = FILLRGN(A25 == 1, t1AR25, t2AR25);
            up25.SetAttrs("Brush#70008000");
            FormulaData down25 = FILLRGN(A25 == 0, t1AR25, t2AR25);
            down25.SetAttrs("Brush#70800000");
            FormulaData t1AR20 = IF(A20 == 1, band7, band8);
            t1AR20.Name = "track1_AR20";
            t1AR20.SetAttrs("width2,ColorBlack");
            FormulaData t2AR20 = IF(A20 == 1, band8, band7);
            t2AR20.Name = "track2_AR20";
            t2AR20.SetAttrs("width2,ColorBlack");
            FormulaData up20 = FILLRGN(A20 == 1, t1AR20, t2AR20);
            up20.SetAttrs("Brush#70008000");
            FormulaData down20 = FILLRGN(A20 == 0, t1AR20, t2AR20);
            down20.SetAttrs("Brush#70800000");
            FormulaData t1AR15 = IF(A15 == 1, band8, band9);
            t1AR15.Name = "track1_AR15";
            t1AR15.SetAttrs("width2,ColorBlack");
            FormulaData t2AR15 = IF(A15 == 1, band9, band8);
            t2AR15.Name = "track2_AR15";
            t2AR15.SetAttrs("width2,ColorBlack");
            FormulaData up15 = FILLRGN(A15 == 1, t1AR15, t2AR15);
            up15.SetAttrs("Brush#70008000");
            FormulaData down15 = FILLRGN(A15 == 0, t1AR15, t2AR15);
            down15.SetAttrs("Brush#70800000");
            FormulaData t1AR10 = IF(A10 == 1, band9, band10);
            t1AR10.Name = "track1_AR10";
            t1AR10.SetAttrs("width2,ColorBlack");
            FormulaData t2AR10 = IF(A10 == 1, band10, band9);
            t2AR10.Name = "track2_AR10";
            t2AR10.SetAttrs("width2,ColorBlack");
            FormulaData up10 = FILLRGN(A10 == 1, t1AR10, t2AR10);
            up10.SetAttrs("Brush#70008000");
            FormulaData down10 = FILLRGN(A10 == 0, t1AR10, t2AR10);
            down10.SetAttrs("Brush#70800000");
            // The length-5 strip uses the last pair of bands, band10 (10) and band11 (0), so it
            // sits at the bottom of the scale.
            FormulaData t1AR5 = IF(A5 == 1, band10, band11);
            t1AR5.Name = "track1_AR5";
            t1AR5.SetAttrs("width2,ColorBlack");
            FormulaData t2AR5 = IF(A5 == 1, band11, band10);
            t2AR5.Name = "track2_AR5";
            t2AR5.SetAttrs("width2,ColorBlack");
            FormulaData up5 = FILLRGN(A5 == 1, t1AR5, t2AR5);
            up5.SetAttrs("Brush#70008000");
            FormulaData down5 = FILLRGN(A5 == 0, t1AR5, t2AR5);
            down5.SetAttrs("Brush#70800000");
            // Hides the text for all twenty track lines. Total, TotalA and the fill series are not
            // passed here.
            SETTEXTVISIBLE(t1AR5, false);
            SETTEXTVISIBLE(t2AR5, false);
            SETTEXTVISIBLE(t1AR10, false);
            SETTEXTVISIBLE(t2AR10, false);
            SETTEXTVISIBLE(t1AR15, false);
            SETTEXTVISIBLE(t2AR15, false);
            SETTEXTVISIBLE(t1AR20, false);
            SETTEXTVISIBLE(t2AR20, false);
            SETTEXTVISIBLE(t1AR25, false);
            SETTEXTVISIBLE(t2AR25, false);
            SETTEXTVISIBLE(t1AR30, false);
            SETTEXTVISIBLE(t2AR30, false);
            SETTEXTVISIBLE(t1AR35, false);
            SETTEXTVISIBLE(t2AR35, false);
            SETTEXTVISIBLE(t1AR40, false);
            SETTEXTVISIBLE(t2AR40, false);
            SETTEXTVISIBLE(t1AR45, false);
            SETTEXTVISIBLE(t2AR45, false);
            SETTEXTVISIBLE(t1AR50, false);
            SETTEXTVISIBLE(t2AR50, false);
            // Output order is total and totalA, then one group of track1, track2, up and down for
            // each length from 50 down to 5. The band and flag series are used only to build these
            // and are not returned themselves.
            return new FormulaPackage(new FormulaData[] { total, totalA, t1AR50, t2AR50, up50, down50, t1AR45, t2AR45, up45, down45, t1AR40, t2AR40, up40, down40, t1AR35, t2AR35, up35, down35, t1AR30, t2AR30, up30, down30, t1AR25, t2AR25, up25, down25, t1AR20, t2AR20, up20, down20, t1AR15, t2AR15, up15, down15, t1AR10, t2AR10, up10, down10, t1AR5, t2AR5, up5, down5}, "");
        }
        /// <summary>
        /// The name is the fixed text "Bands" and is not taken from the class name.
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
