/*
 * Builds a chart study that turns ten momentum-style ratios into a stacked grid of filled rows
 * plus a score line. Run reads the closing series and forms a signed close R. For each period from
 * 12 to 120 in steps of 12, it divides an EMA of R by an EMA of the close and multiplies by 100.
 * Each ratio's sign becomes a 0/1 flag. The flags are summed into Total and smoothed into TotalA,
 * and each flag also picks which of two filled regions is drawn in its own 10-unit row. All series
 * are returned in one package, with the longest period's row listed first.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the study under the HK category. The class overrides only Run and two text properties
    /// of FormulaBase.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_12_Thru_120 : FormulaBase
    {
        public HK_Oracle_Bands_PZO_12_Thru_120() : base() { }
        /// <summary>
        /// Builds every series in dependency order: R, then the ten ratios, the fixed band levels,
        /// the flags, the score, and finally the tracks and fills for each row. Nothing is stored
        /// in fields, so each call works only from the provider it is given.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the supplied provider on the base class before any price series such as C is
            // touched; every formula below comes after this assignment.
            DataProvider = DP;
            #region Formula Objects
            // R is the close with a sign: positive on a bar whose close is above the previous
            // close, negative otherwise, so an unchanged close counts as negative. Example: closes
            // 50, 52, 51 give R = 52 on the second bar and -51 on the third.
            FormulaData R =  IF(C > REF(C,1),C, -C);
            R.Name = "R";
            // Each ratio compares a smoothed signed close with the smoothed close over the same
            // period, and only its sign is used below. The suffix in the name is not the period:
            // PZO5 uses 12 bars, and each following name adds 12 bars, up to 120 for PZO50.
            FormulaData PZO5 = 100*EMA(R, 12)/EMA(C, 12);
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100*EMA(R, 24)/EMA(C, 24);
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100*EMA(R, 36)/EMA(C,36);
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100*EMA(R,48)/EMA(C, 48);
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100*EMA(R,60)/EMA(C, 60);
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100*EMA(R, 72)/EMA(C, 72);
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100*EMA(R,84)/EMA(C,84);
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100*EMA(R,96)/EMA(C, 96);
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100*EMA(R, 108)/EMA(C, 108);
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100*EMA(R, 120)/EMA(C, 120);
            PZO50.Name = "PZO50";
            // width, lowest and highest are constant series that lay out the grid: BandWidth =
            // (110 - 0) / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest-lowest)/width;
            BandWidth.Name = "BandWidth";

            // Each band steps down by BandWidth from highest, so band1 = 100, band2 = 90, and so
            // on down to band11 = 0. Changing width, lowest or highest moves all eleven levels and
            // every row built on them. The level at 110 itself is not returned.
            FormulaData band1 = (highest-BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1-BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2-BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3-BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4-BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5-BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6-BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7-BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8-BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9-BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10-BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // A flag is 1 when its ratio is zero or positive and 0 otherwise, so a ratio of
            // exactly 0 counts as 1.
            FormulaData A5 = IF(PZO5>=0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10>=0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15>=0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20>=0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25>=0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30>=0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35>=0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40>=0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45>=0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50>=0, 1, 0);
            A50.Name = "A50";

            // Total counts the non-negative ratios and scales the count by 10, so it runs from 0
            // to 100 in steps of 10 and lines up with the band levels. For example, seven
            // non-negative ratios give 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar moving average of Total, drawn with the same width as Total but a
            // different color attribute.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The row for the 120-bar flag sits between band1 (100) and band2 (90). Both tracks
            // hold the same pair of levels but swap them when A50 changes: with A50 = 1, track1 is
            // 100 and track2 is 90; with A50 = 0, track1 is 90 and track2 is 100.
            FormulaData track1_AR50 = IF(A50==1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50==1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills share the same tracks and have opposite conditions. Because A50 is
            // either 1 or 0, only one of them applies on a given bar, so the row shows one brush
            // or the other depending on the flag.
            FormulaData row1_AR50 = FILLRGN(A50==1, track1_AR50, track2_AR50);
            row1_AR50.SetAttrs("Brush#70008000");
            FormulaData row2_AR50 = FILLRGN(A50==0, track1_AR50, track2_AR50);
            row2_AR50.SetAttrs("Brush#70800000");

            // Same pattern one row lower, between band2 and band3, for the 108-bar flag. Each
            // following block moves down one band and uses a period 12 bars shorter.
            FormulaData track1_AR45 = IF(A45==1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45==1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR45 = FILLRGN(A45==1, track1_AR45, track2_AR45);
            row1_AR45.SetAttrs("Brush#70008000");
            FormulaData row2_AR45 = FILLRGN(A45==0, track1_AR45, track2_AR45);
            row2_AR45.SetAttrs("Brush#70800000");

            // Row between band3 (80) and band4 (70) for the 96-bar flag.
            FormulaData track1_AR40 = IF(A40==1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40==1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR40 = FILLRGN(A40==1, track1_AR40, track2_AR40);
            row1_AR40.SetAttrs("Brush#70008000");
            FormulaData row2_AR40 = FILLRGN(A40==0, track1_AR40, track2_AR40);
            row2_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35==1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35==1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR35 = FILLRGN(A35==1, track1_AR35, track2_AR35);
            row1_AR35.SetAttrs("Brush#70008000");
            FormulaData row2_AR35 = FILLRGN(A35==0, track1_AR35, track2_AR35);
            row2_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30==1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30==1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR30 = FILLRGN(A30==1, track1_AR30, track2_AR30);
            row1_AR30.SetAttrs("Brush#70008000");
            FormulaData row2_AR30 = FILLRGN(A30==0, track1_AR30, track2_AR30);
            row2_AR30.SetAttrs("Brush#70800000");

            // Row between band6 (50) and band7 (40) for the 60-bar flag.
            FormulaData track1_AR25 = IF(A25==1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25==1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR25 = FILLRGN(A25==1, track1_AR25, track2_AR25);
            row1_AR25.SetAttrs("Brush#70008000");
            FormulaData row2_AR25 = FILLRGN(A25==0, track1_AR25, track2_AR25);
            row2_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20==1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20==1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR20 = FILLRGN(A20==1, track1_AR20, track2_AR20);
            row1_AR20.SetAttrs("Brush#70008000");
            FormulaData row2_AR20 = FILLRGN(A20==0, track1_AR20, track2_AR20);
            row2_AR20.SetAttrs("Brush#70800000");


            FormulaData track1_AR15 = IF(A15==1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15==1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR15 = FILLRGN(A15==1, track1_AR15, track2_AR15);
            row1_AR15.SetAttrs("Brush#70008000");
            FormulaData row2_AR15 = FILLRGN(A15==0, track1_AR15, track2_AR15);
            row2_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10==1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10==1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR10 = FILLRGN(A10==1, track1_AR10, track2_AR10);
            row1_AR10.SetAttrs("Brush#70008000");
            FormulaData row2_AR10 = FILLRGN(A10==0, track1_AR10, track2_AR10);
            row2_AR10.SetAttrs("Brush#70800000");

            // Bottom row, between band10 (10) and band11 (0), for the 12-bar flag.
            FormulaData track1_AR5 = IF(A5==1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5==1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData row1_AR5 = FILLRGN(A5==1, track1_AR5, track2_AR5);
            row1_AR5.SetAttrs("Brush#70008000");
            FormulaData row2_AR5 = FILLRGN(A5==0, track1_AR5, track2_AR5);
            row2_AR5.SetAttrs("Brush#70800000");

            // All twenty track series are passed to SETTEXTVISIBLE with false; the fills, Total
            // and TotalA are not.
            this.SETTEXTVISIBLE(track1_AR5, false);
            this.SETTEXTVISIBLE(track2_AR5, false);
            this.SETTEXTVISIBLE(track1_AR10, false);
            this.SETTEXTVISIBLE(track2_AR10, false);
            this.SETTEXTVISIBLE(track1_AR15, false);
            this.SETTEXTVISIBLE(track2_AR15, false);
            this.SETTEXTVISIBLE(track1_AR20, false);
            this.SETTEXTVISIBLE(track2_AR20, false);
            this.SETTEXTVISIBLE(track1_AR25, false);
            this.SETTEXTVISIBLE(track2_AR25, false);
            this.SETTEXTVISIBLE(track1_AR30, false);
            this.SETTEXTVISIBLE(track2_AR30, false);
            this.SETTEXTVISIBLE(track1_AR35, false);
            this.SETTEXTVISIBLE(track2_AR35, false);
            this.SETTEXTVISIBLE(track1_AR40, false);
            this.SETTEXTVISIBLE(track2_AR40, false);
            this.SETTEXTVISIBLE(track1_AR45, false);
            this.SETTEXTVISIBLE(track2_AR45, false);
            this.SETTEXTVISIBLE(track1_AR50, false);
            this.SETTEXTVISIBLE(track2_AR50, false);
					
            #endregion

            // Returns 42 series: Total and TotalA first, then four per row, from the 120-bar row
            // at the top to the 12-bar row at the bottom. Adding or removing a row means changing
            // both its block above and this list. The flags, ratios and band levels are not
            // returned on their own.
            return new FormulaPackage
            (
                new FormulaData[]{Total, TotalA, 
                                  track1_AR50, track2_AR50, row1_AR50, row2_AR50, 
                                  track1_AR45, track2_AR45, row1_AR45, row2_AR45, 
                                  track1_AR40, track2_AR40, row1_AR40, row2_AR40, 
                                  track1_AR35, track2_AR35, row1_AR35, row2_AR35, 
                                  track1_AR30, track2_AR30, row1_AR30, row2_AR30, 
                                  track1_AR25, track2_AR25, row1_AR25, row2_AR25,
                                  track1_AR20, track2_AR20, row1_AR20, row2_AR20, 
                                  track1_AR15, track2_AR15, row1_AR15, row2_AR15, 
                                  track1_AR10, track2_AR10, row1_AR10, row2_AR10,
                                  track1_AR5, track2_AR5, row1_AR5, row2_AR5, 
                                } 
                , "" 
            );
        }
        /// <summary>
        /// Display name of the study.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// No description text is supplied.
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
