/*
 * Builds a chart indicator that scores ten pairs of RWI_H and RWI_L series from the bar data and
 * draws the result as a stacked strip of shaded bands. Run binds the data provider, computes each
 * pair, and turns each comparison into a 0 or 1 flag. It sums the flags into a 0 to 100 score and
 * a 3-bar moving average. Each flag also picks the order of two track lines on fixed levels, and
 * two conditional fills shade the 10-unit strip between them. LongName and Description supply the
 * display text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The indicator is listed in the LANDERA category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RWI_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_RWI_4_Thru_40() { }

        /// <summary>
        /// Rebuilds every series from scratch on each call and returns 42 of them in one package.
        /// The RWI series, flags and band levels are intermediate and are not returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider is set before any inherited series function is called. The RWI_H,
            // RWI_L, HIGH, LOW, CLOSE and MA calls below all take their bars from the provider
            // passed in here.
            this.DataProvider = DP;
            // Ten pairs follow with arguments (2,4), (4,8) up to (20,40), stepping by 2 and 4, so
            // the second argument is always twice the first. Each variable's numeric suffix is the
            // second argument times 1.25, for example 4 to 5 and 40 to 50. These series feed only
            // the A flags below, so their names and colors do not appear in the output.
            FormulaData RWIH5 = RWI_H(2, 4);
            RWIH5.Name = "RWIH5";
            RWIH5.SetAttrs("colorblue");
            FormulaData RWIL5 = RWI_L(2, 4);
            RWIL5.Name = "RWIL5";
            RWIL5.SetAttrs("colorred");

            FormulaData RWIH10 = RWI_H(4, 8);
            RWIH10.Name = "RWIH10";
            RWIH10.SetAttrs("colorblue");
            FormulaData RWIL10 = RWI_L(4, 8);
            RWIL10.Name = "RWIL10";
            RWIL10.SetAttrs("colorred");

            FormulaData RWIH15 = RWI_H(6, 12);
            RWIH15.Name = "RWIH15";
            RWIH15.SetAttrs("colorblue");
            FormulaData RWIL15 = RWI_L(6, 12);
            RWIL15.Name = "RWIL15";
            RWIL15.SetAttrs("colorred");

            FormulaData RWIH20 = RWI_H(8, 16);
            RWIH20.Name = "RWIH20";
            RWIH20.SetAttrs("colorblue");
            FormulaData RWIL20 = RWI_L(8, 16);
            RWIL20.Name = "RWIL20";
            RWIL20.SetAttrs("colorred");

            FormulaData RWIH25 = RWI_H(10, 20);
            RWIH25.Name = "RWIH25";
            RWIH25.SetAttrs("colorblue");
            FormulaData RWIL25 = RWI_L(10, 20);
            RWIL25.Name = "RWIL25";
            RWIL25.SetAttrs("colorred");

            FormulaData RWIH30 = RWI_H(12, 24);
            RWIH30.Name = "RWIH30";
            RWIH30.SetAttrs("colorblue");
            FormulaData RWIL30 = RWI_L(12, 24);
            RWIL30.Name = "RWIL30";
            RWIL30.SetAttrs("colorred");

            FormulaData RWIH35 = RWI_H(14, 28);
            RWIH35.Name = "RWIH35";
            RWIH35.SetAttrs("colorblue");
            FormulaData RWIL35 = RWI_L(14, 28);
            RWIL35.Name = "RWIL35";
            RWIL35.SetAttrs("colorred");

            FormulaData RWIH40 = RWI_H(16, 32);
            RWIH40.Name = "RWIH40";
            RWIH40.SetAttrs("colorblue");
            FormulaData RWIL40 = RWI_L(16, 32);
            RWIL40.Name = "RWIL40";
            RWIL40.SetAttrs("colorred");

            FormulaData RWIH45 = RWI_H(18, 36);
            RWIH45.Name = "RWIH45";
            RWIH45.SetAttrs("colorblue");
            FormulaData RWIL45 = RWI_L(18, 36);
            RWIL45.Name = "RWIL45";
            RWIL45.SetAttrs("colorred");

            FormulaData RWIH50 = RWI_H(20, 40);
            RWIH50.Name = "RWIH50";
            RWIH50.SetAttrs("colorblue");
            FormulaData RWIL50 = RWI_L(20, 40);
            RWIL50.Name = "RWIL50";
            RWIL50.SetAttrs("colorred");

            // The band grid is built from constants: BandWidth = (110 - 0) / 11 = 10. band1
            // through band11 therefore come out as 100, 90, 80 and so on down to 10 and 0. Each
            // neighboring pair of levels brackets one flag's strip, and Total's 0 to 100 range
            // sits on the same scale.
            FormulaData divideby = 11;
            divideby.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / divideby);
            BandWidth.Name = "BandWidth";
            // Each band subtracts one width from the band before it, so the declarations must stay
            // in this order. For example, band2 = 100 - 10 = 90 only after band1 exists.
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            FormulaData TYP = ((HIGH + LOW + CLOSE) / 3);
            TYP.Name = "TYP";
            // Each flag is 1 on bars where the RWIH series is at or above the matching RWIL
            // series, including ties, and 0 otherwise. Because the flags hold only these two
            // values, the exact comparisons against 1.0 and 0 below pick one case or the other.
            FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(RWIH25 >= RWIL25, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(RWIH30 >= RWIL30, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(RWIH35 >= RWIL35, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(RWIH40 >= RWIL40, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(RWIH45 >= RWIL45, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(RWIH50 >= RWIL50, 1, 0);
            A50.Name = "A50";

            // Adding the ten flags and multiplying by 10 gives a score from 0 to 100 in steps of
            // 10. For example, seven flags at 1 give 70, which lands on a band level of the grid
            // above.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the moving average of Total over 3 bars. It is drawn in red beside the
            // black Total line.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The A50 strip spans band1 (100) to band2 (90). When A50 is 1, track1 takes the upper
            // level and track2 the lower; when A50 is 0, they swap. Either way, the two lines
            // cover the same 10-unit strip. hc50Green fills between them on bars where A50 equals
            // 1, and hc50Red fills on bars where it equals 0. The two conditions are
            // complementary, so the strip's brush shows the flag.
            FormulaData track1_AR50 = IF(A50 == 1.0, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1.0, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            FormulaData hc50Green = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            hc50Green.SetAttrs("Brush#70008000");
            FormulaData hc50Red = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            hc50Red.SetAttrs("Brush#70800000");

            // The same pattern repeats one band lower for each shorter pair. A45 uses 90 to 80,
            // A40 uses 80 to 70, and so on, so the longest pair sits at the top of the stack.
            // Changing which band a flag uses moves its strip but leaves Total unchanged.
            FormulaData track1_AR45 = IF(A45 == 1.0, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1.0, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData hc45Green = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            hc45Green.SetAttrs("Brush#70008000");
            FormulaData hc45Red = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            hc45Red.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1.0, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1.0, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData hc40Green = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            hc40Green.SetAttrs("Brush#70008000");
            FormulaData hc40Red = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            hc40Red.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1.0, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1.0, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData hc35Green = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            hc35Green.SetAttrs("Brush#70008000");
            FormulaData hc35Red = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            hc35Red.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1.0, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1.0, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData hc30Green = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            hc30Green.SetAttrs("Brush#70008000");
            FormulaData hc30Red = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            hc30Red.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1.0, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1.0, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData hc25Green = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            hc25Green.SetAttrs("Brush#70008000");
            FormulaData hc25Red = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            hc25Red.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1.0, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1.0, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData hc20Green = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            hc20Green.SetAttrs("Brush#70008000");
            FormulaData hc20Red = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            hc20Red.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1.0, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1.0, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData hc15Green = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            hc15Green.SetAttrs("Brush#70008000");
            FormulaData hc15Red = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            hc15Red.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1.0, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1.0, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData hc10Green = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            hc10Green.SetAttrs("Brush#70008000");
            FormulaData hc10Red = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            hc10Red.SetAttrs("Brush#70800000");

            // The A5 strip, from the shortest pair, is the bottom of the stack, between band10
            // (10) and band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1.0, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1.0, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData hc5Green = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            hc5Green.SetAttrs("Brush#70008000");
            FormulaData hc5Red = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            hc5Red.SetAttrs("Brush#70800000");

            // SETTEXTVISIBLE is called with false for each of the 20 track series. Total, TotalA
            // and the fill series are not passed to it.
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

            // Output order is Total, then TotalA, then each strip from A50 down to A5. Each strip
            // contributes track1, track2, the green-named fill and the red-named fill, giving 2 +
            // 10 × 4 = 42 series. A series computed above is returned only if it is listed in this
            // array.
            return new FormulaPackage(new FormulaData[] {Total, TotalA, track1_AR50, track2_AR50, hc50Green, hc50Red,
                track1_AR45, track2_AR45, hc45Green, hc45Red,
                track1_AR40, track2_AR40, hc40Green, hc40Red,
                track1_AR35, track2_AR35, hc35Green, hc35Red,
                track1_AR30, track2_AR30, hc30Green, hc30Red,
                track1_AR25, track2_AR25, hc25Green, hc25Red,
                track1_AR20, track2_AR20, hc20Green, hc20Red,
                track1_AR15, track2_AR15, hc15Green, hc15Red,
                track1_AR10, track2_AR10, hc10Green, hc10Red,
                track1_AR5, track2_AR5, hc5Green, hc5Red}, "");
        }

        /// <summary>
        /// Display name for the indicator, shown in place of the class name.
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
                // The description is an empty string.
                return "";
            }
        }
    }
}
