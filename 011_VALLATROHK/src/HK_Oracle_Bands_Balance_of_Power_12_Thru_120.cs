/*
 * Builds a chart indicator from each bar's open, high, low and close. It scores each bar's balance
 * of buying and selling pressure, then smooths that score with ten exponential averages of lengths
 * 12 to 120 in steps of 12. The sign of each average becomes a 0/1 flag. The flags are summed into
 * a 0 to 100 total, drawn with a 3-bar average and a fixed 50 line, and each flag also shades its
 * own 10-unit horizontal strip, with the longest average at the top. All work happens in Run,
 * which assigns DataProvider before any use of the price series and returns every plotted series
 * in one FormulaPackage.
 */
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK category. It has no fields, so each call to Run builds every
	/// series fresh from the provider passed to it.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_12_Thru_120 : FormulaBase
	{
        #region Constructors

		public HK_Oracle_Bands_Balance_of_Power_12_Thru_120()
		{
		}

		#endregion


		/// <summary>
		/// Getting the FormulaPackage that is associated with current 
		/// formula bindings for the given DataProvider.
		/// </summary>
		/// <param name="DP">The data provider which supplies the data
		/// for the FormulaData objects in the package.</param>
		/// <returns>The package of FormulaData that includes all the resulting
		/// FormulaData objects.</returns>
		public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so the H, L, O and C series used below are read only after the given
            // provider is in place.
            DataProvider = DP;
            // Bar range, used as the divisor for every ratio below. A bar with high equal to low
            // would divide by zero, so its range becomes 0.00001 and its ratios stay finite.
            var THL = IF(H - L == 0, 0.00001, H - L);
            THL.Name = "THL";
            // Bull and bear shares measured from the open: how far the bar rose above and fell
            // below its opening price, each as a fraction of THL.
            var BuRBoO = (H - O) / THL;
            BuRBoO.Name = "BuRBoO";
            var BeRBoO = (O - L) / THL;
            BeRBoO.Name = "BeRBoO";
            // The same split measured from the close: the distance up from the low counts as
            // bullish and the distance down from the high as bearish.
            var BuRBoC = (C - L) / THL;
            BuRBoC.Name = "BuRBoC";
            var BeRBoC = (H - C) / THL;
            BeRBoC.Name = "BeRBoC";
            // The bar's body as a share of the range, credited only to the side it moved toward.
            // When C equals O the bear branch is taken, and O - C is zero there, so neither side
            // gains.
            var BuRBoOC = IF(C > O, (C - O) / THL, 0);
            BuRBoOC.Name = "BuRBoOC";
            var BeRBoOC = IF(C > O, 0.0,(O - C) / THL);
            BeRBoOC.Name = "BeRBoOC";
            // Bull average minus bear average. In both body cases the terms cancel algebraically
            // to (C - O) / THL, so BOP runs from -1 to 1. Example with O 10, H 14, L 8, C 13: THL
            // is 6, the bull shares 4, 5 and 3 sixths average 12/18, and the bear shares 2, 1 and
            // 0 sixths average 3/18. That gives 0.5, which equals (13 - 10) / 6.
            var BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3
      ;
            BOP.Name = "BOP";
            // Ten flags, one per EMA length from 12 to 120 in steps of 12; the suffixes 5 to 50 do
            // not match those lengths. An average of exactly zero yields 1, so a flat bar with all
            // prices equal (BOP 0) pulls the flags toward 1.
            var A5 = IF(EMA(BOP, 12) >= 0, 1 ,0);
            A5.Name = "A5";
            var A10 = IF(EMA(BOP, 24) >= 0, 1 ,0);
            A10.Name = "A10";
            var A15 = IF(EMA(BOP, 36) >= 0, 1, 0);
            A15.Name = "A15";
            var A20 = IF(EMA(BOP, 48) >= 0, 1, 0);
            A20.Name = "A20";
            var A25 = IF(EMA(BOP, 60) >= 0, 1, 0);
            A25.Name = "A25";
            var A30 = IF(EMA(BOP, 72) >= 0, 1, 0);
            A30.Name = "A30";
            var A35 = IF(EMA(BOP, 84) >= 0, 1, 0);
            A35.Name = "A35";
            var A40 = IF(EMA(BOP, 96) >= 0, 1, 0);
            A40.Name = "A40";
            var A45 = IF(EMA(BOP, 108) >= 0, 1, 0);
            A45.Name = "A45";
            var A50 = IF(EMA(BOP, 120) >= 0, 1, 0);
            A50.Name = "A50";
            // Counts the non-negative averages and scales by 10, so Total only takes the values 0,
            // 10, ..., 100. With seven of the ten flags at 1 it reads 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10
      ;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Three-bar moving average of Total, drawn in red beside the black Total line.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Constant reference at the midpoint of Total's range, reached when five of the ten
            // flags are 1.
            FormulaData HalfLine = 50;
            HalfLine.SetAttrs(" Color#FF000000,Width2,Label50");
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // Strip edges: (110 - 0) / 11 gives 10, so band1 through band11 sit at 100, 90, ...,
            // 10, 0, each ten below the one before. Changing width, lowest or highest moves every
            // edge together, but the chain below always makes eleven bands and ten strips.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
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
            // Each flag owns one 10-unit strip. A50 (EMA 120) sits between band1 and band2 at 100
            // and 90, down to A5 (EMA 12) between band10 and band11 at 10 and 0. Both tracks hold
            // the same two edges and only swap roles as the flag flips: with A50 at 1, track1 is
            // 100 and track2 is 90; at 0 they are reversed.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the same strip under opposite conditions. Since the flag is only
            // ever 0 or 1, exactly one of the two brushes shades the strip on each bar.
            var filter1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            filter1_AR50.SetAttrs("Brush#70008000");
            var filter2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            filter2_AR50.SetAttrs("Brush#70800000");
            // The same pattern repeats one strip lower for each shorter average. When adding or
            // reordering a strip, change the band pair, the flag in all four expressions, and the
            // package entries together.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3 , band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            var filter1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            filter1_AR45.SetAttrs("Brush#70008000");
            var filter2_AR45 = FILLRGN(A45 == 0, track1_AR45,track2_AR45);
            filter2_AR45.SetAttrs("Brush#70800000");
            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            var filter1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            filter1_AR40.SetAttrs("Brush#70008000");
            var filter2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            filter2_AR40.SetAttrs("Brush#70800000");
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            var filter1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            filter1_AR35.SetAttrs("Brush#70008000");
            var filter2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            filter2_AR35.SetAttrs("Brush#70800000");
            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            var filter1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            filter1_AR30.SetAttrs("Brush#70008000");
            var filter2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            filter2_AR30.SetAttrs("Brush#70800000");
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            var filter1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            filter1_AR25.SetAttrs("Brush#70008000");
            var filter2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            filter2_AR25.SetAttrs("Brush#70800000");
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            var filter1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            filter1_AR20.SetAttrs("Brush#70008000");
            var filter2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            filter2_AR20.SetAttrs("Brush#70800000");
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var filter1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            filter1_AR15.SetAttrs("Brush#70008000");
            var filter2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            filter2_AR15.SetAttrs("Brush#70800000");
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var filter1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            filter1_AR10.SetAttrs("Brush#70008000");
            var filter2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            filter2_AR10.SetAttrs("Brush#70800000");
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var filter1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            filter1_AR5.SetAttrs("Brush#70008000");
            var filter2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            filter2_AR5.SetAttrs("Brush#70800000");
            // Text display is turned off for every track series. Total, TotalA and HalfLine are
            // not touched here.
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
            // Package order is Total, TotalA, HalfLine, then each strip's two tracks and two
            // fills, from the top strip down. BOP, the flags and band1 to band11 are not returned
            // themselves; they reach the chart only through these series.
            return new FormulaPackage(new FormulaData[] {
            Total,
            TotalA,
            HalfLine,
            track1_AR50,
            track2_AR50,
            filter1_AR50,
            filter2_AR50,
            track1_AR45,
            track2_AR45,
            filter1_AR45,
            filter2_AR45,
            track1_AR40,
            track2_AR40,
            filter1_AR40,
            filter2_AR40,
            track1_AR35,
            track2_AR35,
            filter1_AR35,
            filter2_AR35,
            track1_AR30,
            track2_AR30,
            filter1_AR30,
            filter2_AR30,
            track1_AR25,
            track2_AR25,
            filter1_AR25,
            filter2_AR25,
            track1_AR20,
            track2_AR20,
            filter1_AR20,
            filter2_AR20,
            track1_AR15,
            track2_AR15,
            filter1_AR15,
            filter2_AR15,
            track1_AR10,
            track2_AR10,
            filter1_AR10,
            filter2_AR10,
            track1_AR5,
            track2_AR5,
            filter1_AR5,
            filter2_AR5
       }, "");
        }

        #region Properties

		/// <summary>
		/// Fixed display name reported for the formula; it does not reflect the EMA lengths used in
		/// Run.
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
                return @"";
            }
		}


        #endregion
	}
}
