/*
 * Builds a stacked strip chart from one price input: the midpoint of each bar's open and close is
 * smoothed by thirty two-pole Butterworth filters, and twenty flags record whether a filter of
 * period 4k stands above the one of period 8k, for k from 1 to 20. Each flag owns a fixed 2-unit
 * horizontal strip drawn as two tracks and two complementary fills, with the slowest pair at the
 * top. The flags are summed into Total, whose rise or fall from bar to bar drives one more strip
 * below them. Run does all of this in one pass and returns the tracks and fills.
 */
using JalveVel.Edge; using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider; 
namespace VALLATRO.HK
{
	[UserCategory("HK")] 
	public class HK_Oracle_Bands_20_BMA_Divide_BMA_4_Thru_80_Bands : FormulaBase
	{
		/// <summary>
		/// The constructor does no work; every series is built inside Run, so nothing is prepared
		/// ahead of that call.
		/// </summary>
		public HK_Oracle_Bands_20_BMA_Divide_BMA_4_Thru_80_Bands ( )
		{
		}
	
		#region ISignalProvider Members
        		#region ISignalProvider Members

        /// <summary>
        /// Run is one straight pass with no loops or branches: each statement builds a whole series
        /// from earlier ones, and IF, REF and the comparison operators are applied to those series,
        /// so any variable may be used once it has been declared. Reordering statements of the same
        /// kind changes nothing but, for outputs, their place in the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // /// Mandatory
            DataProvider = DP;

            // Each filter smooths the midpoint of the bar's open and close, e.g. open 10 and close
            // 12 give 11, with a two-pole Butterworth filter whose period is the second argument.
            // Periods run 4, 8, 12 … 80 in steps of 4 for B1 to B20, so B k has period 4k over
            // that range.
            var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
            // Each intermediate series gets a Name equal to its variable; the UP, DN, LongFill and
            // ShortFill fill series further down are the only ones left unnamed.
            B1.Name = "B1";

            // Even-numbered filters up to B20 serve as the slow side of one flag and the fast side
            // of another, e.g. B2 in A1 and A2; odd-numbered ones up to B19 only ever appear as
            // the fast side.
            var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            B2.Name = "B2";

            var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            B3.Name = "B3";

            var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
            B4.Name = "B4";

            var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B5.Name = "B5";

            var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            B6.Name = "B6";

            var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
            B7.Name = "B7";

            var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
            B8.Name = "B8";

            var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            B9.Name = "B9";

            var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B10.Name = "B10";

            var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
            B11.Name = "B11";

            var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            B12.Name = "B12";

            var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
            B13.Name = "B13";

            var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
            B14.Name = "B14";

            var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B15.Name = "B15";

            var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
            B16.Name = "B16";

            var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
            B17.Name = "B17";

            var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
            B18.Name = "B18";

            var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
            B19.Name = "B19";

            // B20 (period 80) ends the run of 4-step periods; it is the fast side of A20 and the
            // slow side of A10.
            var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            B20.Name = "B20";

            // From here the step widens to 8: B21 to B30 use 88 up to 160. These ten slower
            // filters appear only as the slow side of A11 to A20, which need periods 8×11 = 88
            // through 8×20 = 160.
            var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 88);
            B21.Name = "B21";

            var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
            B22.Name = "B22";

            var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 104);
            B23.Name = "B23";

            var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 112);
            B24.Name = "B24";

            var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            B25.Name = "B25";

            var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 128);
            B26.Name = "B26";

            var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 136);
            B27.Name = "B27";

            var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
            B28.Name = "B28";

            var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 152);
            B29.Name = "B29";

            // B30, period 160, is the slowest filter and is read only by A20.
            var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
            B30.Name = "B30";

            // Each A flag is 1 when a filter is above the one with twice its period and 0
            // otherwise. For A1 to A10 the partner is B(2k): A5 compares B5 (period 20) with B10
            // (period 40). The ratio test B1/B2 > 1 matches B1 > B2 only while the denominator is
            // positive; with a negative denominator the inequality reverses.
            var A1 = IF(B1 / B2 > 1, 1, 0);
            A1.Name = "A1";

            // A2 pairs period 8 with period 16: the partner's index is twice the flag's index, so
            // the partner's period is always double.
            var A2 = IF(B2 / B4 > 1, 1, 0);
            A2.Name = "A2";

            var A3 = IF(B3 / B6 > 1, 1, 0);
            A3.Name = "A3";

            var A4 = IF(B4 / B8 > 1, 1, 0);
            A4.Name = "A4";

            var A5 = IF(B5 / B10 > 1, 1, 0);
            A5.Name = "A5";

            var A6 = IF(B6 / B12 > 1, 1, 0);
            A6.Name = "A6";

            var A7 = IF(B7 / B14 > 1, 1, 0);
            A7.Name = "A7";

            var A8 = IF(B8 / B16 > 1, 1, 0);
            A8.Name = "A8";

            var A9 = IF(B9 / B18 > 1, 1, 0);
            A9.Name = "A9";

            var A10 = IF(B10 / B20 > 1, 1, 0);
            A10.Name = "A10";

            // From A11 on, B(2k) would run past B20, so the partner becomes B(k+10): A11 compares
            // B11 (44) with B21 (88). The rule stays the same as above, period 4k against period
            // 8k.
            var A11 = IF(B11 / B21 > 1, 1, 0);
            A11.Name = "A11";

            var A12 = IF(B12 / B22 > 1, 1, 0);
            A12.Name = "A12";

            var A13 = IF(B13 / B23 > 1, 1, 0);
            A13.Name = "A13";

            var A14 = IF(B14 / B24 > 1, 1, 0);
            A14.Name = "A14";

            var A15 = IF(B15 / B25 > 1, 1, 0);
            A15.Name = "A15";

            var A16 = IF(B16 / B26 > 1, 1, 0);
            A16.Name = "A16";

            var A17 = IF(B17 / B27 > 1, 1, 0);
            A17.Name = "A17";

            var A18 = IF(B18 / B28 > 1, 1, 0);
            A18.Name = "A18";

            var A19 = IF(B19 / B29 > 1, 1, 0);
            A19.Name = "A19";

            // A20, the slowest pair (80 against 160), drives the top strip of the chart.
            var A20 = IF(B20 / B30 > 1, 1, 0);
            A20.Name = "A20";

            A1 = IF(B1 / B2 > 1, 1, 0);
            A1.Name = "A1";

            A2 = IF(B2 / B4 > 1, 1, 0);
            A2.Name = "A2";

            A3 = IF(B3 / B6 > 1, 1, 0);
            A3.Name = "A3";

            A4 = IF(B4 / B8 > 1, 1, 0);
            A4.Name = "A4";

            A5 = IF(B5 / B10 > 1, 1, 0);
            A5.Name = "A5";

            A6 = IF(B6 / B12 > 1, 1, 0);
            A6.Name = "A6";

            A7 = IF(B7 / B14 > 1, 1, 0);
            A7.Name = "A7";

            A8 = IF(B8 / B16 > 1, 1, 0);
            A8.Name = "A8";

            A9 = IF(B9 / B18 > 1, 1, 0);
            A9.Name = "A9";

            A10 = IF(B10 / B20 > 1, 1, 0);
            A10.Name = "A10";

            A11 = IF(B11 / B21 > 1, 1, 0);
            A11.Name = "A11";

            A12 = IF(B12 / B22 > 1, 1, 0);
            A12.Name = "A12";

            A13 = IF(B13 / B23 > 1, 1, 0);
            A13.Name = "A13";

            A14 = IF(B14 / B24 > 1, 1, 0);
            A14.Name = "A14";

            A15 = IF(B15 / B25 > 1, 1, 0);
            A15.Name = "A15";

            A16 = IF(B16 / B26 > 1, 1, 0);
            A16.Name = "A16";

            A17 = IF(B17 / B27 > 1, 1, 0);
            A17.Name = "A17";

            A18 = IF(B18 / B28 > 1, 1, 0);
            A18.Name = "A18";

            A19 = IF(B19 / B29 > 1, 1, 0);
            A19.Name = "A19";

            A20 = IF(B20 / B30 > 1, 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty flags are 1, so on every bar it lies between 0
            // and 20; e.g. 13 flags up and 7 down give 13. It is not among the returned series,
            // but the bottom strip and BSL read its change from the previous bar.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The three constants describe a vertical scale of 21 slots between 0 and 42. They are
            // constant series, so every bar gets the same band levels.
            var width = (FormulaData)21;
            width.Name = "width";
            // lowest is where the flag stack ends: band21 works out to exactly this 0, and the
            // Total strip hangs below it.
            var lowest = (FormulaData)0;
            lowest.Name = "lowest";
            // highest is the top of the scale, but band1 is highest − BandWidth = 40, so the level
            // 42 itself is never used as a strip edge.
            var highest = (FormulaData)42;
            highest.Name = "highest";
            // BandWidth is (42 − 0) / 21 = 2, the height of each strip. Changing width, lowest or
            // highest moves and resizes every strip at once.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band lies 2 below the one before, so band n = 42 − 2n: band1 = 40, band2 = 38,
            // band10 = 22, band20 = 2, band21 = 0 and band22 = −2. Adjacent bands bound one strip;
            // the 22 levels give 21 strips, one per flag plus one for Total.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            var band12 = band11 - BandWidth;
            band12.Name = "band12";
            var band13 = band12 - BandWidth;
            band13.Name = "band13";
            var band14 = band13 - BandWidth;
            band14.Name = "band14";
            var band15 = band14 - BandWidth;
            band15.Name = "band15";
            var band16 = band15 - BandWidth;
            band16.Name = "band16";
            var band17 = band16 - BandWidth;
            band17.Name = "band17";
            var band18 = band17 - BandWidth;
            band18.Name = "band18";
            var band19 = band18 - BandWidth;
            band19.Name = "band19";
            var band20 = band19 - BandWidth;
            band20.Name = "band20";
            var band21 = band20 - BandWidth;
            band21.Name = "band21";
            var band22 = band21 - BandWidth;
            band22.Name = "band22";
            // Row 20 takes the top strip, band1 to band2 (40 to 38). track1 is the upper edge when
            // A20 is 1 and the lower edge when it is 0.
            var track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // track2_AR20 picks the opposite band of the same pair, so on any bar the two tracks
            // together span 38 to 40, whatever A20 is; only their order follows the flag.
            var track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // UP20 and DN20 test A20 == 1 and A20 == 0. Since A20 is only ever 0 or 1, exactly one
            // of the two conditions is true on each bar, and each fill carries its own brush.
            var UP20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            UP20.SetAttrs("ExtendLR,Brush#FF0000FF");
            // DN20 uses the same two tracks in the same argument order as UP20, differing only in
            // its condition and brush.
            var DN20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            DN20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row k uses band(21 − k) and band(22 − k), one strip lower per step: row 19 sits on
            // band2 and band3 (38 to 36). Editing a row means changing the flag in both tracks and
            // both fill conditions together, or the strip's edges and its fill would follow
            // different flags.
            var track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            var track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            var UP19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            UP19.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            DN19.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row 18 sits on band3 and band4, 36 to 34.
            var track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            var track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            var UP18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            UP18.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            DN18.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            var track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            var UP17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            UP17.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            DN17.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            var track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            var UP16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            UP16.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            DN16.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            var UP15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            UP15.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            DN15.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Row 14 sits on band7 and band8, 28 to 26.
            var track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            var track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            var UP14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            UP14.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            DN14.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var UP13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            UP13.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            DN13.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            var track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            var UP12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            UP12.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            DN12.SetAttrs("ExtendLR,Brush#FFFF0000");
            var track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            var track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            var UP11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            UP11.SetAttrs("ExtendLR,Brush#FF0000FF");
            var DN11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            DN11.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Rows 10 down to 1 use a second pair of brush strings for their up and down fills,
            // while rows 20 to 11 share the first pair, so the lower half of the stack, built on
            // the shorter filter pairs with periods up to 40 against 80, is coloured apart from
            // the upper half.
            var track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            var UP10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            UP10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            DN10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            var track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            var UP9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            UP9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            DN9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var UP8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            UP8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            DN8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            var track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            var UP7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            UP7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            DN7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            var track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            var UP6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            UP6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            DN6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 5 sits on band16 and band17, 10 to 8, and follows A5 (periods 20 and 40).
            var track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var UP5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            UP5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            DN5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            var track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            var UP4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            UP4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            DN4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            var UP3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            UP3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            DN3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            var track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            var track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            var UP2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            UP2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            DN2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Row 1, driven by the fastest pair (periods 4 and 8), takes the lowest flag strip,
            // band20 to band21 (2 to 0), so the stack reads from fastest at the bottom to slowest
            // at the top.
            var track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            var track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            // As in every row, UP1 and DN1 share the row's tracks, and the flag being 0 or 1
            // selects which of the two conditions is true.
            var UP1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            UP1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            var DN1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            DN1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The last strip lies just under the flags, from band21 to band22 (0 to −2). Its track
            // order uses Total >= previous Total, so a flat bar orders the edges the same way as a
            // rising one.
            var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            // track2_AR0 uses the same >= test with the bands swapped, so the two tracks always
            // span 0 to −2.
            var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // BSL gives the direction of Total against the previous bar: +1 when it rose, −1 when
            // it fell and 0 when it stayed the same; e.g. Total going 12, 14, 14, 11 yields +1, 0,
            // −1 on the last three bars.
            var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";
            // The first condition marks a bar where BSL becomes +1 after any other value and the
            // second a bar where it becomes −1; BARSSINCEWITHRESET combines these two turn events
            // and its result is the condition for LongFill. For BSL 1, 0, 1 the third bar counts
            // as a new up turn because its previous value is 0, not 1, while a run of 1, 1 gives
            // only one event.
            var LongFill = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL,1) != 1, BSL == -1 & REF(BSL,1) != -1), track1_AR0, track2_AR0);
            LongFill.SetAttrs("ExtendLR,Brush#FF00FF00");
            // ShortFill passes the same two events with their roles swapped, the down turn first
            // and the up turn second, and fills the same strip with its own brush.
            var ShortFill = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL,1) != -1 , BSL == 1 & REF(BSL,1) != 1), track1_AR0, track2_AR0);
            ShortFill.SetAttrs("ExtendLR,Brush#FF800000");
            // Switches off the text display of all 42 track series, two for each of the 21 strips;
            // the tracks are still placed in the returned package.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // The package lists each strip as its two tracks followed by its two fills, from row
            // 20 at the top down to the Total strip, 84 series in all; the filters, flags, Total,
            // BSL and band levels are left out and serve only as inputs to these.
            return new FormulaPackage(new FormulaData[] {
                    track1_AR20,
                    track2_AR20,
                    UP20,
                    DN20,
                    track1_AR19,
                    track2_AR19,
                    UP19,
                    DN19,
                    track1_AR18,
                    track2_AR18,
                    UP18,
                    DN18,
                    track1_AR17,
                    track2_AR17,
                    UP17,
                    DN17,
                    track1_AR16,
                    track2_AR16,
                    UP16,
                    DN16,
                    track1_AR15,
                    track2_AR15,
                    UP15,
                    DN15,
                    track1_AR14,
                    track2_AR14,
                    UP14,
                    DN14,
                    track1_AR13,
                    track2_AR13,
                    UP13,
                    DN13,
                    track1_AR12,
                    track2_AR12,
                    UP12,
                    DN12,
                    track1_AR11,
                    track2_AR11,
                    UP11,
                    DN11,
                    track1_AR10,
                    track2_AR10,
                    UP10,
                    DN10,
                    track1_AR9,
                    track2_AR9,
                    UP9,
                    DN9,
                    track1_AR8,
                    track2_AR8,
                    UP8,
                    DN8,
                    track1_AR7,
                    track2_AR7,
                    UP7,
                    DN7,
                    track1_AR6,
                    track2_AR6,
                    UP6,
                    DN6,
                    track1_AR5,
                    track2_AR5,
                    UP5,
                    DN5,
                    track1_AR4,
                    track2_AR4,
                    UP4,
                    DN4,
                    track1_AR3,
                    track2_AR3,
                    UP3,
                    DN3,
                    track1_AR2,
                    track2_AR2,
                    UP2,
                    DN2,
                    track1_AR1,
                    track2_AR1,
                    UP1,
                    DN1,
                    track1_AR0,
                    track2_AR0,
                    LongFill,
                    ShortFill}, "");
        }

        #endregion
		#endregion
			
		#region User Documentation
		/// <summary>
		/// Implemention of HK_Oracle_Bands_20_BMA_Divide_BMA_4_Thru_80_Bands into C#
		/// Original EdgeScript below
		/// =====================================================
		/// B1:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,4));
		/// B2:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,8));
		/// B3:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,12));
		/// B4:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,16));
		/// B5:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,20));
		/// B6:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,24));
		/// B7:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,28));
		/// B8:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,32));
		/// B9:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,36));
		/// B10:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,40));
		/// B11:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,44));
		/// B12:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,48));
		/// B13:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,52));
		/// B14:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,56));
		/// B15:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,60));
		/// B16:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,64));
		/// B17:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,68));
		/// B18:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,72));
		/// B19:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,76));
		/// B20:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,80));
		/// B21:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,88));
		/// B22:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,96));
		/// B23:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,104));
		/// B24:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,112));
		/// B25:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,120));
		/// B26:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,128));
		/// B27:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,136));
		/// B28:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,144));
		/// B29:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,152));
		/// B30:=(BUTTERWORTHFILTER(((OPEN+CLOSE)/2),2,160));
		/// A1:=(B1/B2) > 1;
		/// A2:=(B2/B4) > 1;
		/// A3:=(B3/B6) > 1;
		/// A4:=(B4/B8) > 1;
		/// A5:=(B5/B10) > 1;
		/// A6:=(B6/B12) > 1;
		/// A7:=(B7/B14) > 1;
		/// A8:=(B8/B16) > 1;
		/// A9:=(B9/B18) > 1;
		/// A10:=(B10/B20) > 1;
		/// A11:=(B11/B21) > 1;
		/// A12:=(B12/B22) > 1;
		/// A13:=(B13/B23) > 1;
		/// A14:=(B14/B24) > 1;
		/// A15:=(B15/B25) > 1;
		/// A16:=(B16/B26) > 1;
		/// A17:=(B17/B27) > 1;
		/// A18:=(B18/B28) > 1;
		/// A19:=(B19/B29) > 1;
		/// A20:=(B20/B30) > 1;
		/// A1:=(B1/B2) > 1;
		/// A2:=(B2/B4) > 1;
		/// A3:=(B3/B6) > 1;
		/// A4:=(B4/B8) > 1;
		/// A5:=(B5/B10) > 1;
		/// A6:=(B6/B12) > 1;
		/// A7:=(B7/B14) > 1;
		/// A8:=(B8/B16) > 1;
		/// A9:=(B9/B18) > 1;
		/// A10:=(B10/B20) > 1;
		/// A11:=(B11/B21) > 1;
		/// A12:=(B12/B22) > 1;
		/// A13:=(B13/B23) > 1;
		/// A14:=(B14/B24) > 1;
		/// A15:=(B15/B25) > 1;
		/// A16:=(B16/B26) > 1;
		/// A17:=(B17/B27) > 1;
		/// A18:=(B18/B28) > 1;
		/// A19:=(B19/B29) > 1;
		/// A20:=(B20/B30) > 1;
		/// Total:A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
		/// TotalA:MA(Total,5);
		/// width:=21;
		/// lowest:=0;
		/// highest:=42;
		/// BandWidth:=(highest-lowest)/width;
		/// band1:=highest-BandWidth;
		/// band2:=band1-BandWidth;
		/// band3:=band2-BandWidth;
		/// band4:=band3-BandWidth;
		/// band5:=band4-BandWidth;
		/// band6:=band5-BandWidth;
		/// band7:=band6-BandWidth;
		/// band8:=band7-BandWidth;
		/// band9:=band8-BandWidth;
		/// band10:=band9-BandWidth;
		/// band11:=band10-BandWidth;
		/// band12:=band11-BandWidth;
		/// band13:=band12-BandWidth;
		/// band14:=band13-BandWidth;
		/// band15:=band14-BandWidth;
		/// band16:=band15-BandWidth;
		/// band17:=band16-BandWidth;
		/// band18:=band17-BandWidth;
		/// band19:=band18-BandWidth;
		/// band20:=band19-BandWidth;
		/// band21:=band20-BandWidth;
		/// band22:=band21-BandWidth;
		/// track1_AR20:IF(A20=1,band1,band2),COLORBLACK,WIDTH2;
		/// track2_AR20:IF(A20=1,band2,band1),COLORBLACK,WIDTH2;
		/// UP20:FILLRGN(A20=1,track1_AR20,track2_AR20),BRUSH(COLORBLUE);
		/// DN20:FILLRGN(A20=0,track1_AR20,track2_AR20),BRUSH(COLORRED);
		/// track1_AR19:IF(A19=1,band2,band3),COLORBLACK,WIDTH2;
		/// track2_AR19:IF(A19=1,band3,band2),COLORBLACK,WIDTH2;
		/// UP19:FILLRGN(A19=1,track1_AR19,track2_AR19),BRUSH(COLORBLUE);
		/// DN19:FILLRGN(A19=0,track1_AR19,track2_AR19),BRUSH(COLORRED);
		/// track1_AR18:IF(A18=1,band3,band4),COLORBLACK,WIDTH2;
		/// track2_AR18:IF(A18=1,band4,band3),COLORBLACK,WIDTH2;
		/// UP18:FILLRGN(A18=1,track1_AR18,track2_AR18),BRUSH(COLORBLUE);
		/// DN18:FILLRGN(A18=0,track1_AR18,track2_AR18),BRUSH(COLORRED);
		/// track1_AR17:IF(A17=1,band4,band5),COLORBLACK,WIDTH2;
		/// track2_AR17:IF(A17=1,band5,band4),COLORBLACK,WIDTH2;
		/// UP17:FILLRGN(A17=1,track1_AR17,track2_AR17),BRUSH(COLORBLUE);
		/// DN17:FILLRGN(A17=0,track1_AR17,track2_AR17),BRUSH(COLORRED);
		/// track1_AR16:IF(A16=1,band5,band6),COLORBLACK,WIDTH2;
		/// track2_AR16:IF(A16=1,band6,band5),COLORBLACK,WIDTH2;
		/// UP16:FILLRGN(A16=1,track1_AR16,track2_AR16),BRUSH(COLORBLUE);
		/// DN16:FILLRGN(A16=0,track1_AR16,track2_AR16),BRUSH(COLORRED);
		/// track1_AR15:IF(A15=1,band6,band7),COLORBLACK,WIDTH2;
		/// track2_AR15:IF(A15=1,band7,band6),COLORBLACK,WIDTH2;
		/// UP15:FILLRGN(A15=1,track1_AR15,track2_AR15),BRUSH(COLORBLUE);
		/// DN15:FILLRGN(A15=0,track1_AR15,track2_AR15),BRUSH(COLORRED);
		/// track1_AR14:IF(A14=1,band7,band8),COLORBLACK,WIDTH2;
		/// track2_AR14:IF(A14=1,band8,band7),COLORBLACK,WIDTH2;
		/// UP14:FILLRGN(A14=1,track1_AR14,track2_AR14),BRUSH(COLORBLUE);
		/// DN14:FILLRGN(A14=0,track1_AR14,track2_AR14),BRUSH(COLORRED);
		/// track1_AR13:IF(A13=1,band8,band9),COLORBLACK,WIDTH2;
		/// track2_AR13:IF(A13=1,band9,band8),COLORBLACK,WIDTH2;
		/// UP13:FILLRGN(A13=1,track1_AR13,track2_AR13),BRUSH(COLORBLUE);
		/// DN13:FILLRGN(A13=0,track1_AR13,track2_AR13),BRUSH(COLORRED);
		/// track1_AR12:IF(A12=1,band9,band10),COLORBLACK,WIDTH2;
		/// track2_AR12:IF(A12=1,band10,band9),COLORBLACK,WIDTH2;
		/// UP12:FILLRGN(A12=1,track1_AR12,track2_AR12),BRUSH(COLORBLUE);
		/// DN12:FILLRGN(A12=0,track1_AR12,track2_AR12),BRUSH(COLORRED);
		/// track1_AR11:IF(A11=1,band10,band11),COLORBLACK,WIDTH2;
		/// track2_AR11:IF(A11=1,band11,band10),COLORBLACK,WIDTH2;
		/// UP11:FILLRGN(A11=1,track1_AR11,track2_AR11),BRUSH(COLORBLUE);
		/// DN11:FILLRGN(A11=0,track1_AR11,track2_AR11),BRUSH(COLORRED);
		/// track1_AR10:IF(A10=1,band11,band12),COLORBLACK,WIDTH2;
		/// track2_AR10:IF(A10=1,band12,band11),COLORBLACK,WIDTH2;
		/// UP10:FILLRGN(A10=1,track1_AR10,track2_AR10),BRUSH(COLORCYAN);
		/// DN10:FILLRGN(A10=0,track1_AR10,track2_AR10),BRUSH(COLORMAGENTA);
		/// track1_AR9:IF(A9=1,band12,band13),COLORBLACK,WIDTH2;
		/// track2_AR9:IF(A9=1,band13,band12),COLORBLACK,WIDTH2;
		/// UP9:FILLRGN(A9=1,track1_AR9,track2_AR9),BRUSH(COLORCYAN);
		/// DN9:FILLRGN(A9=0,track1_AR9,track2_AR9),BRUSH(COLORMAGENTA);
		/// track1_AR8:IF(A8=1,band13,band14),COLORBLACK,WIDTH2;
		/// track2_AR8:IF(A8=1,band14,band13),COLORBLACK,WIDTH2;
		/// UP8:FILLRGN(A8=1,track1_AR8,track2_AR8),BRUSH(COLORCYAN);
		/// DN8:FILLRGN(A8=0,track1_AR8,track2_AR8),BRUSH(COLORMAGENTA);
		/// track1_AR7:IF(A7=1,band14,band15),COLORBLACK,WIDTH2;
		/// track2_AR7:IF(A7=1,band15,band14),COLORBLACK,WIDTH2;
		/// UP7:FILLRGN(A7=1,track1_AR7,track2_AR7),BRUSH(COLORCYAN);
		/// DN7:FILLRGN(A7=0,track1_AR7,track2_AR7),BRUSH(COLORMAGENTA);
		/// track1_AR6:IF(A6=1,band15,band16),COLORBLACK,WIDTH2;
		/// track2_AR6:IF(A6=1,band16,band15),COLORBLACK,WIDTH2;
		/// UP6:FILLRGN(A6=1,track1_AR6,track2_AR6),BRUSH(COLORCYAN);
		/// DN6:FILLRGN(A6=0,track1_AR6,track2_AR6),BRUSH(COLORMAGENTA);
		/// track1_AR5:IF(A5=1,band16,band17),COLORBLACK,WIDTH2;
		/// track2_AR5:IF(A5=1,band17,band16),COLORBLACK,WIDTH2;
		/// UP5:FILLRGN(A5=1,track1_AR5,track2_AR5),BRUSH(COLORCYAN);
		/// DN5:FILLRGN(A5=0,track1_AR5,track2_AR5),BRUSH(COLORMAGENTA);
		/// track1_AR4:IF(A4=1,band17,band18),COLORBLACK,WIDTH2;
		/// track2_AR4:IF(A4=1,band18,band17),COLORBLACK,WIDTH2;
		/// UP4:FILLRGN(A4=1,track1_AR4,track2_AR4),BRUSH(COLORCYAN);
		/// DN4:FILLRGN(A4=0,track1_AR4,track2_AR4),BRUSH(COLORMAGENTA);
		/// track1_AR3:IF(A3=1,band18,band19),COLORBLACK,WIDTH2;
		/// track2_AR3:IF(A3=1,band19,band18),COLORBLACK,WIDTH2;
		/// UP3:FILLRGN(A3=1,track1_AR3,track2_AR3),BRUSH(COLORCYAN);
		/// DN3:FILLRGN(A3=0,track1_AR3,track2_AR3),BRUSH(COLORMAGENTA);
		/// track1_AR2:IF(A2=1,band19,band20),COLORBLACK,WIDTH2;
		/// track2_AR2:IF(A2=1,band20,band19),COLORBLACK,WIDTH2;
		/// UP2:FILLRGN(A2=1,track1_AR2,track2_AR2),BRUSH(COLORCYAN);
		/// DN2:FILLRGN(A2=0,track1_AR2,track2_AR2),BRUSH(COLORMAGENTA);
		/// track1_AR1:IF(A1=1,band20,band21),COLORBLACK,WIDTH2;
		/// track2_AR1:IF(A1=1,band21,band20),COLORBLACK,WIDTH2;
		/// UP1:FILLRGN(A1=1,track1_AR1,track2_AR1),BRUSH(COLORCYAN);
		/// DN1:FILLRGN(A1=0,track1_AR1,track2_AR1),BRUSH(COLORMAGENTA);
		/// track1_AR0:IF(Total>=REF(Total,1),band21,band22),COLORBLACK,WIDTH2;
		/// track2_AR0:IF(Total>=REF(Total,1),band22,band21),COLORBLACK,WIDTH2;
		/// BSL:=IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0));
		/// LongFill:FILLRGN(BARSSINCE(BSL=1 AND REF(BSL,1)!=1,BSL=-1 AND REF(BSL,1)!=-1),track1_AR0,track2_AR0),BRUSH(GREEN);
		/// ShortFill:FILLRGN(BARSSINCE(BSL=-1 AND REF(BSL,1)!=-1,BSL=1 AND REF(BSL,1)!=1),track1_AR0,track2_AR0),BRUSH(MAROON);
		/// track1_AR1:,INVISIBLE;
		/// track2_AR1:,INVISIBLE;
		/// track1_AR2:,INVISIBLE;
		/// track2_AR2:,INVISIBLE;
		/// track1_AR3:,INVISIBLE;
		/// track2_AR3:,INVISIBLE;
		/// track1_AR4:,INVISIBLE;
		/// track2_AR4:,INVISIBLE;
		/// track1_AR5:,INVISIBLE;
		/// track2_AR5:,INVISIBLE;
		/// track1_AR6:,INVISIBLE;
		/// track2_AR6:,INVISIBLE;
		/// track1_AR7:,INVISIBLE;
		/// track2_AR7:,INVISIBLE;
		/// track1_AR8:,INVISIBLE;
		/// track2_AR8:,INVISIBLE;
		/// track1_AR9:,INVISIBLE;
		/// track2_AR9:,INVISIBLE;
		/// track1_AR10:,INVISIBLE;
		/// track2_AR10:,INVISIBLE;
		/// track1_AR11:,INVISIBLE;
		/// track2_AR11:,INVISIBLE;
		/// track1_AR12:,INVISIBLE;
		/// track2_AR12:,INVISIBLE;
		/// track1_AR13:,INVISIBLE;
		/// track2_AR13:,INVISIBLE;
		/// track1_AR14:,INVISIBLE;
		/// track2_AR14:,INVISIBLE;
		/// track1_AR15:,INVISIBLE;
		/// track2_AR15:,INVISIBLE;
		/// track1_AR16:,INVISIBLE;
		/// track2_AR16:,INVISIBLE;
		/// track1_AR17:,INVISIBLE;
		/// track2_AR17:,INVISIBLE;
		/// track1_AR18:,INVISIBLE;
		/// track2_AR18:,INVISIBLE;
		/// track1_AR19:,INVISIBLE;
		/// track2_AR19:,INVISIBLE;
		/// track1_AR20:,INVISIBLE;
		/// track2_AR20:,INVISIBLE;
		/// track1_AR0:,INVISIBLE;
		/// track2_AR0:,INVISIBLE;
		/// </summary>
		#endregion
		
		#region ISignal Members
		public override string LongName{ 
			// LongName always returns the fixed display name "Bands".
			get{ 
				return "Bands";
			} 
		}
		public override string Description{ 
			// Description always returns an empty string, so no text accompanies the long name.
			get{
				return "";
			} 
		} 
		#endregion
	}
}
