/*
 * Draws a chart of where the close sits against ten moving averages, with windows from 5 to 50
 * bars in steps of 5. Run does all the work in one pass. It computes each bias as a percentage,
 * turns each bias into a 1/0 flag, and sums the flags into a 0 to 100 score with a 3-bar average.
 * It then lays the ten flags out as ten stacked horizontal strips on fixed levels, each strip
 * filled with one of two brushes. The only shared state is DataProvider, which must be assigned
 * before CLOSE or MA is read.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Linq;

namespace VALLATRO.HK
{
    /// <summary>
    /// Has no fields of its own, so nothing carries over between calls except what Run sets on the
    /// base class.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_5_Thru_50 : FormulaBase
	{
		/// <summary>
		/// Nothing is set up here, because every series is built inside Run from the data provider
		/// it receives.
		/// </summary>
		public HK_Oracle_Bands_Bias_5_Thru_50()
		{
		}

		/// <summary>
		/// The result holds 42 series in a fixed order: Total and TotalA come first. Then, for each
		/// window from 50 down to 5, come its two track lines followed by its two fills (2 + 10 × 4
		/// = 42).
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Attach internal Data provider to the one got from FML system. Pass the external parameters if any.
			this.DataProvider = DP;

            //Bias Indicator (BIAS)
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 5)) / MA(CLOSE, 5) * 100;
            // For example, a close of 105 against a 5-bar average of 100 gives (105 − 100) / 100 ×
            // 100 = 5, meaning 5 percent above the average, while a close of 95 gives −5.
            BIAS5.Name = "BIAS5";

            // Each following block repeats the same formula with a window 5 bars longer. Changing
            // a window here also means changing its flag and its strip block further down, which
            // use the matching names.
            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 10)) / MA(CLOSE, 10) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 15)) / MA(CLOSE, 15) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 20)) / MA(CLOSE, 20) * 100;
            BIAS20.Name = "BIAS20";

            FormulaData BIAS25 = (CLOSE - MA(CLOSE, 25)) / MA(CLOSE, 25) * 100;
            BIAS25.Name = "BIAS25";

            FormulaData BIAS30 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
            BIAS30.Name = "BIAS30";

            FormulaData BIAS35 = (CLOSE - MA(CLOSE, 35)) / MA(CLOSE, 35) * 100;
            BIAS35.Name = "BIAS35";

            FormulaData BIAS40 = (CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40) * 100;
            BIAS40.Name = "BIAS40";

            FormulaData BIAS45 = (CLOSE - MA(CLOSE, 45)) / MA(CLOSE, 45) * 100;
            BIAS45.Name = "BIAS45";

            FormulaData BIAS50 = (CLOSE - MA(CLOSE, 50)) / MA(CLOSE, 50) * 100;
            BIAS50.Name = "BIAS50";


            //How to plot 11 bands on the whole graph
            FormulaData width = 11;
            // With width 11, lowest 0 and highest 110, BandWidth is (110 − 0) / 11 = 10, so every
            // strip is 10 units tall.
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 is 110 − 10 = 100, and each later band is 10 lower, so band2 is 90, band4 is
            // 70 and band11 is 0. The eleven levels bound exactly ten strips, one per window, and
            // their 0 to 100 span matches the range of Total.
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


            //Whether each bias is at or above zero
            FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
            // A bias of exactly zero counts as 1, so a close equal to its average is treated the
            // same as one above it.
            A5.Name = "A5";
            FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(BIAS25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(BIAS30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(BIAS35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(BIAS40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(BIAS45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(BIAS50 >= 0, 1, 0);
            A50.Name = "A50";
            //Total is the sum of the definitions of each bias
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Total runs from 0 to 100 in steps of 10. For example, seven flags at 1 give 70,
            // which falls on band4, so the score lines up with the strip boundaries.
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            //TotalStudy
            FormulaData TotalA = MA(Total, 3);
            // This is a 3-bar moving average of Total. For example, Totals of 60, 70 and 80 on
            // three bars give 70 on the third bar.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            
            // The 50-bar window owns the top strip, between band1 (100) and band2 (90). When A50
            // is 1, track1 sits on 100 and track2 on 90. When A50 is 0, the two lines swap levels,
            // so both lines always stay on the same two levels and only their order changes.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Fills the strip between the two tracks only on bars where A50 is 1. The next fill
            // uses the other brush on bars where A50 is 0, so the colour of the strip shows the
            // flag bar by bar.
            FormulaData BullishBand_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            BullishBand_AR50.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            BearishBand_AR50.SetAttrs("extendLR,Brush#70800000");

            // This is the same pattern one strip lower, between band2 (90) and band3 (80), for the
            // 45-bar flag. Each following block moves down one band as the window shrinks by 5.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            // Bars where A45 is 1 are filled with the same brush as the top strip's first fill, so
            // one colour means the same state in every strip.
            FormulaData BullishBand_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            BullishBand_AR45.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            BearishBand_AR45.SetAttrs("extendLR,Brush#70800000");

            // The 40-bar strip lies between band3 (80) and band4 (70).
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData BullishBand_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            BullishBand_AR40.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            BearishBand_AR40.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData BullishBand_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            BullishBand_AR35.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            BearishBand_AR35.SetAttrs("extendLR,Brush#70800000");

            // The 30-bar strip lies between band5 (60) and band6 (50), so it sits just above the
            // middle of the 0 to 100 range.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData BullishBand_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            BullishBand_AR30.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            BearishBand_AR30.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData BullishBand_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            BullishBand_AR25.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            BearishBand_AR25.SetAttrs("extendLR,Brush#70800000");

            // The 20-bar strip lies between band7 (40) and band8 (30).
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData BullishBand_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            BullishBand_AR20.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            BearishBand_AR20.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData BullishBand_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            BullishBand_AR15.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            BearishBand_AR15.SetAttrs("extendLR,Brush#70800000");

            // The 10-bar strip lies between band9 (20) and band10 (10).
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData BullishBand_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            BullishBand_AR10.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            BearishBand_AR10.SetAttrs("extendLR,Brush#70800000");

            // The shortest window owns the bottom strip, between band10 (10) and band11 (0). The
            // strips therefore run from the 50-bar window at the top to the 5-bar window at the
            // bottom.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            // Like every other fill, this one is drawn only where its flag condition holds on a
            // bar. Its companion below covers the bars where the flag is 0.
            FormulaData BullishBand_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            BullishBand_AR5.SetAttrs("extendLR,Brush#70008000");

            FormulaData BearishBand_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            BearishBand_AR5.SetAttrs("extendLR,Brush#70800000");


            //Set Textvisible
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
            // The entries are listed from the 50-bar window down to the 5-bar window, matching the
            // strips from top to bottom. Adding a window would need another band level, a new
            // strip block and four more entries here.
            return new FormulaPackage(new FormulaData[] {Total, TotalA,
                    track1_AR50, track2_AR50,
                        BullishBand_AR50, BearishBand_AR50,
                    track1_AR45, track2_AR45,
                        BullishBand_AR45, BearishBand_AR45,
                    track1_AR40, track2_AR40,
                        BullishBand_AR40, BearishBand_AR40,
                    track1_AR35, track2_AR35,
                        BullishBand_AR35, BearishBand_AR35,
                    track1_AR30, track2_AR30,
                        BullishBand_AR30, BearishBand_AR30,
                    track1_AR25, track2_AR25,
                        BullishBand_AR25, BearishBand_AR25,
                    track1_AR20, track2_AR20,
                        BullishBand_AR20, BearishBand_AR20,
                    track1_AR15, track2_AR15,
                        BullishBand_AR15, BearishBand_AR15,
                    track1_AR10, track2_AR10,
                        BullishBand_AR10, BearishBand_AR10,
                    track1_AR5, track2_AR5,
                        BullishBand_AR5, BearishBand_AR5}
                    , "");
		}
		/// <summary>
		/// Returns the fixed display name of the formula.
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
