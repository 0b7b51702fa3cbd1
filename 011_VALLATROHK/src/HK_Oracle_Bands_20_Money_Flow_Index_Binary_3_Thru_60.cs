/*
 * Builds a chart indicator that runs a money-flow-index calculation over twenty lookbacks and
 * turns it into a stacked grid of on/off rows. Run computes typical price and money flow from the
 * bar data once, then derives twenty MFI series of 3 to 60 bars, each flattened to a 0/1 flag. The
 * flags are summed into a scaled score, and each flag also picks the order of two lines spanning
 * its own row of a fixed 0–44 scale, with a filled region between them. A bottom row shows whether
 * the score rose or fell against the previous bar. Only the score, its average, the row lines and
 * the fills are returned for plotting.
 */
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Groups this formula under the LANDERA category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Money_Flow_Index_Binary_3_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_20_Money_Flow_Index_Binary_3_Thru_60()
		{
		}
	
		/// <summary>
		/// Every series is derived in one pass from the provider's bar data, and the result is a
		/// single package whose item order fixes plot order.
		/// </summary>
		override public FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any price or volume series is referenced below, so all of them are
			// built against the provider passed to this call.
			DataProvider = DP;
			var TP = (HIGH + LOW + CLOSE) / 3.0; TP.Name = "TP";
			// The previous bar's typical price, which is the reference used to classify each bar's
			// money flow as positive or negative.
			var LTP = REF(TP, 1.0); LTP.Name = "LTP";
			var MF = TP * V; MF.Name = "MF";
			// Each bar's money flow lands in exactly one of PMF or NMF, because the two tests are
			// complements; a bar whose typical price is unchanged counts as negative flow.
			var PMF = IF((TP > LTP), MF, 0.0); PMF.Name = "PMF";
			var NMF = IF((TP <= LTP), MF, 0.0); NMF.Name = "NMF";
			// Both averages use the same period, so their ratio equals the ratio of the summed
			// positive and negative flows. Example: positive flow summing to 300 and negative to
			// 100 gives MR1 = 3, and the next line gives MFI1 = 100 - 100/4 = 75.
			var MR1 = (MA(PMF, 3.0) / MA(NMF, 3.0)); MR1.Name = "MR1";
			var MFI1 = 100.0 - 100.0 / (1.0 + MR1); MFI1.Name = "MFI1";
			// The remaining nineteen lookbacks step by 3 bars, so MR1..MR20 cover periods 3, 6, 9
			// and so on up to 60; the index times 3 is the period.
			var MR2 = (MA(PMF, 6.0) / MA(NMF, 6.0)); MR2.Name = "MR2";
			var MFI2 = 100.0 - 100.0 / (1.0 + MR2); MFI2.Name = "MFI2";
			var MR3 = (MA(PMF, 9.0) / MA(NMF, 9.0)); MR3.Name = "MR3";
			var MFI3 = 100.0 - 100.0 / (1.0 + MR3); MFI3.Name = "MFI3";
			var MR4 = (MA(PMF, 12.0) / MA(NMF, 12.0)); MR4.Name = "MR4";
			var MFI4 = 100.0 - 100.0 / (1.0 + MR4); MFI4.Name = "MFI4";
			var MR5 = (MA(PMF, 15.0) / MA(NMF, 15.0)); MR5.Name = "MR5";
			var MFI5 = 100.0 - 100.0 / (1.0 + MR5); MFI5.Name = "MFI5";
			var MR6 = (MA(PMF, 18.0) / MA(NMF, 18.0)); MR6.Name = "MR6";
			var MFI6 = 100.0 - 100.0 / (1.0 + MR6); MFI6.Name = "MFI6";
			var MR7 = (MA(PMF, 21.0) / MA(NMF, 21.0)); MR7.Name = "MR7";
			var MFI7 = 100.0 - 100.0 / (1.0 + MR7); MFI7.Name = "MFI7";
			var MR8 = (MA(PMF, 24.0) / MA(NMF, 24.0)); MR8.Name = "MR8";
			var MFI8 = 100.0 - 100.0 / (1.0 + MR8); MFI8.Name = "MFI8";
			var MR9 = (MA(PMF, 27.0) / MA(NMF, 27.0)); MR9.Name = "MR9";
			var MFI9 = 100.0 - 100.0 / (1.0 + MR9); MFI9.Name = "MFI9";
			var MR10 = (MA(PMF, 30.0) / MA(NMF, 30.0)); MR10.Name = "MR10";
			var MFI10 = 100.0 - 100.0 / (1.0 + MR10); MFI10.Name = "MFI10";
			var MR11 = (MA(PMF, 33.0) / MA(NMF, 33.0)); MR11.Name = "MR11";
			var MFI11 = 100.0 - 100.0 / (1.0 + MR11); MFI11.Name = "MFI11";
			var MR12 = (MA(PMF, 36.0) / MA(NMF, 36.0)); MR12.Name = "MR12";
			var MFI12 = 100.0 - 100.0 / (1.0 + MR12); MFI12.Name = "MFI12";
			var MR13 = (MA(PMF, 39.0) / MA(NMF, 39.0)); MR13.Name = "MR13";
			var MFI13 = 100.0 - 100.0 / (1.0 + MR13); MFI13.Name = "MFI13";
			var MR14 = (MA(PMF, 42.0) / MA(NMF, 42.0)); MR14.Name = "MR14";
			var MFI14 = 100.0 - 100.0 / (1.0 + MR14); MFI14.Name = "MFI14";
			var MR15 = (MA(PMF, 45.0) / MA(NMF, 45.0)); MR15.Name = "MR15";
			var MFI15 = 100.0 - 100.0 / (1.0 + MR15); MFI15.Name = "MFI15";
			var MR16 = (MA(PMF, 48.0) / MA(NMF, 48.0)); MR16.Name = "MR16";
			var MFI16 = 100.0 - 100.0 / (1.0 + MR16); MFI16.Name = "MFI16";
			var MR17 = (MA(PMF, 51.0) / MA(NMF, 51.0)); MR17.Name = "MR17";
			var MFI17 = 100.0 - 100.0 / (1.0 + MR17); MFI17.Name = "MFI17";
			var MR18 = (MA(PMF, 54.0) / MA(NMF, 54.0)); MR18.Name = "MR18";
			var MFI18 = 100.0 - 100.0 / (1.0 + MR18); MFI18.Name = "MFI18";
			var MR19 = (MA(PMF, 57.0) / MA(NMF, 57.0)); MR19.Name = "MR19";
			var MFI19 = 100.0 - 100.0 / (1.0 + MR19); MFI19.Name = "MFI19";
			var MR20 = (MA(PMF, 60.0) / MA(NMF, 60.0)); MR20.Name = "MR20";
			var MFI20 = 100.0 - 100.0 / (1.0 + MR20); MFI20.Name = "MFI20";
			// A flag is 1 when its MFI is at least 50, which happens exactly when MR is at least
			// 1, that is, when average positive flow is at least as large as average negative
			// flow. An MFI of exactly 50 counts as 1.
			var A1 = IF((MFI1 >= 50.0), 1.0, 0.0); A1.Name = "A1";
			var A2 = IF((MFI2 >= 50.0), 1.0, 0.0); A2.Name = "A2";
			var A3 = IF((MFI3 >= 50.0), 1.0, 0.0); A3.Name = "A3";
			var A4 = IF((MFI4 >= 50.0), 1.0, 0.0); A4.Name = "A4";
			var A5 = IF((MFI5 >= 50.0), 1.0, 0.0); A5.Name = "A5";
			var A6 = IF((MFI6 >= 50.0), 1.0, 0.0); A6.Name = "A6";
			var A7 = IF((MFI7 >= 50.0), 1.0, 0.0); A7.Name = "A7";
			var A8 = IF((MFI8 >= 50.0), 1.0, 0.0); A8.Name = "A8";
			var A9 = IF((MFI9 >= 50.0), 1.0, 0.0); A9.Name = "A9";
			var A10 = IF((MFI10 >= 50.0), 1.0, 0.0); A10.Name = "A10";
			var A11 = IF((MFI11 >= 50.0), 1.0, 0.0); A11.Name = "A11";
			var A12 = IF((MFI12 >= 50.0), 1.0, 0.0); A12.Name = "A12";
			var A13 = IF((MFI13 >= 50.0), 1.0, 0.0); A13.Name = "A13";
			var A14 = IF((MFI14 >= 50.0), 1.0, 0.0); A14.Name = "A14";
			var A15 = IF((MFI15 >= 50.0), 1.0, 0.0); A15.Name = "A15";
			var A16 = IF((MFI16 >= 50.0), 1.0, 0.0); A16.Name = "A16";
			var A17 = IF((MFI17 >= 50.0), 1.0, 0.0); A17.Name = "A17";
			var A18 = IF((MFI18 >= 50.0), 1.0, 0.0); A18.Name = "A18";
			var A19 = IF((MFI19 >= 50.0), 1.0, 0.0); A19.Name = "A19";
			var A20 = IF((MFI20 >= 50.0), 1.0, 0.0); A20.Name = "A20";
			// The flag count ranges from 0 to 20, so Total ranges from 2 to 42 in steps of 2,
			// matching the band grid below. Example: 13 flags at 1 give 13 * 2 + 2 = 28.
			var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 2.0 + 2.0; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar moving average of Total, plotted alongside it.
			var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// width, lowest and highest are constants, so BandWidth is (44 - 0) / 22 = 2 and the
			// scale splits into 22 equal rows.
			var width = (FormulaData)22.0; width.Name = "width";
			var lowest = (FormulaData)0.0; lowest.Name = "lowest";
			var highest = (FormulaData)44.0; highest.Name = "highest";
			var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band sits one BandWidth below the previous one, so band n equals 44 - 2n: band1
			// is 42, band21 is 2 and band22 is 0. These values are used only to position the
			// tracks and fills.
			var band1 = highest - BandWidth; band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth; band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth; band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			var band12 = band11 - BandWidth; band12.Name = "band12";
			band12.SetAttrs("Width2,ColorBlack");
			var band13 = band12 - BandWidth; band13.Name = "band13";
			band13.SetAttrs("Width2,ColorBlack");
			var band14 = band13 - BandWidth; band14.Name = "band14";
			band14.SetAttrs("Width2,ColorBlack");
			var band15 = band14 - BandWidth; band15.Name = "band15";
			band15.SetAttrs("Width2,ColorBlack");
			var band16 = band15 - BandWidth; band16.Name = "band16";
			band16.SetAttrs("Width2,ColorBlack");
			var band17 = band16 - BandWidth; band17.Name = "band17";
			band17.SetAttrs("Width2,ColorBlack");
			var band18 = band17 - BandWidth; band18.Name = "band18";
			band18.SetAttrs("Width2,ColorBlack");
			var band19 = band18 - BandWidth; band19.Name = "band19";
			band19.SetAttrs("Width2,ColorBlack");
			var band20 = band19 - BandWidth; band20.Name = "band20";
			band20.SetAttrs("Width2,ColorBlack");
			var band21 = band20 - BandWidth; band21.Name = "band21";
			band21.SetAttrs("Width2,ColorBlack");
			var band22 = band21 - BandWidth; band22.Name = "band22";
			band22.SetAttrs("Width2,ColorBlack");
			// The top row, between band1 and band2, is driven by A20, the 60-bar flag. Both tracks
			// always span the same 42–40 row; the flag only decides which of the two is the upper
			// line.
			var track1_AR21 = IF((A20 == 1.0), band1, band2); track1_AR21.Name = "track1_AR21";
			track1_AR21.SetAttrs("width2,ColorBlack");
			var track2_AR21 = IF((A20 == 1.0), band2, band1); track2_AR21.Name = "track2_AR21";
			track2_AR21.SetAttrs("width2,ColorBlack");
			// Exactly one of the two fills has a true condition on any bar, since A20 is either 1
			// or 0, so the row is drawn with one brush or the other between the same pair of
			// tracks.
			var yellow1 = FILLRGN((A20 == 1.0), track1_AR21, track2_AR21);
			yellow1.SetAttrs("Brush#700000FF");
			var pink1 = FILLRGN((A20 == 0.0), track1_AR21, track2_AR21);
			pink1.SetAttrs("Brush#70FF0000");
			// Each following row moves down one band and one flag: the row labelled AR20 uses A19
			// between band2 and band3, and so on, so longer lookbacks sit higher on the scale.
			var track1_AR20 = IF((A19 == 1.0), band2, band3); track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF((A19 == 1.0), band3, band2); track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			var yellow2 = FILLRGN((A19 == 1.0), track1_AR20, track2_AR20);
			yellow2.SetAttrs("Brush#700000FF");
			var pink2 = FILLRGN((A19 == 0.0), track1_AR20, track2_AR20);
			pink2.SetAttrs("Brush#70FF0000");
			var track1_AR19 = IF((A18 == 1.0), band3, band4); track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19 = IF((A18 == 1.0), band4, band3); track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			var yellow3 = FILLRGN((A18 == 1.0), track1_AR19, track2_AR19);
			yellow3.SetAttrs("Brush#700000FF");
			var pink3 = FILLRGN((A18 == 0.0), track1_AR19, track2_AR19);
			pink3.SetAttrs("Brush#70FF0000");
			var track1_AR18 = IF((A17 == 1.0), band4, band5); track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18 = IF((A17 == 1.0), band5, band4); track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			var yellow4 = FILLRGN((A17 == 1.0), track1_AR18, track2_AR18);
			yellow4.SetAttrs("Brush#700000FF");
			var pink4 = FILLRGN((A17 == 0.0), track1_AR18, track2_AR18);
			pink4.SetAttrs("Brush#70FF0000");
			var track1_AR17 = IF((A16 == 1.0), band5, band6); track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17 = IF((A16 == 1.0), band6, band5); track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			var yellow5 = FILLRGN((A16 == 1.0), track1_AR17, track2_AR17);
			yellow5.SetAttrs("Brush#700000FF");
			var pink5 = FILLRGN((A16 == 0.0), track1_AR17, track2_AR17);
			pink5.SetAttrs("Brush#70FF0000");
			var track1_AR16 = IF((A15 == 1.0), band6, band7); track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16 = IF((A15 == 1.0), band7, band6); track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			var yellow6 = FILLRGN((A15 == 1.0), track1_AR16, track2_AR16);
			yellow6.SetAttrs("Brush#700000FF");
			var pink6 = FILLRGN((A15 == 0.0), track1_AR16, track2_AR16);
			pink6.SetAttrs("Brush#70FF0000");
			var track1_AR15 = IF((A14 == 1.0), band7, band8); track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF((A14 == 1.0), band8, band7); track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var yellow7 = FILLRGN((A14 == 1.0), track1_AR15, track2_AR15);
			yellow7.SetAttrs("Brush#700000FF");
			var pink7 = FILLRGN((A14 == 0.0), track1_AR15, track2_AR15);
			pink7.SetAttrs("Brush#70FF0000");
			var track1_AR14 = IF((A13 == 1.0), band8, band9); track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14 = IF((A13 == 1.0), band9, band8); track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			var yellow8 = FILLRGN((A13 == 1.0), track1_AR14, track2_AR14);
			yellow8.SetAttrs("Brush#700000FF");
			var pink8 = FILLRGN((A13 == 0.0), track1_AR14, track2_AR14);
			pink8.SetAttrs("Brush#70FF0000");
			var track1_AR13 = IF((A12 == 1.0), band9, band10); track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13 = IF((A12 == 1.0), band10, band9); track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			var yellow9 = FILLRGN((A12 == 1.0), track1_AR13, track2_AR13);
			yellow9.SetAttrs("Brush#700000FF");
			var pink9 = FILLRGN((A12 == 0.0), track1_AR13, track2_AR13);
			pink9.SetAttrs("Brush#70FF0000");
			var track1_AR12 = IF((A11 == 1.0), band10, band11); track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12 = IF((A11 == 1.0), band11, band10); track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			var yellow10 = FILLRGN((A11 == 1.0), track1_AR12, track2_AR12);
			yellow10.SetAttrs("Brush#700000FF");
			var pink10 = FILLRGN((A11 == 0.0), track1_AR12, track2_AR12);
			pink10.SetAttrs("Brush#70FF0000");
			var track1_AR11 = IF((A10 == 1.0), band11, band12); track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11 = IF((A10 == 1.0), band12, band11); track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			var yellow11 = FILLRGN((A10 == 1.0), track1_AR11, track2_AR11);
			// From the A10 row downward, which covers periods 30 and shorter, both fills switch to
			// a second pair of brushes, so the longer and shorter halves of the lookbacks are
			// drawn in different colours.
			yellow11.SetAttrs("Brush#7000FFFF");
			var pink11 = FILLRGN((A10 == 0.0), track1_AR11, track2_AR11);
			pink11.SetAttrs("Brush#70FF00FF");
			var track1_AR10 = IF((A9 == 1.0), band12, band13); track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF((A9 == 1.0), band13, band12); track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var yellow12 = FILLRGN((A9 == 1.0), track1_AR10, track2_AR10);
			yellow12.SetAttrs("Brush#7000FFFF");
			var pink12 = FILLRGN((A9 == 0.0), track1_AR10, track2_AR10);
			pink12.SetAttrs("Brush#70FF00FF");
			var track1_AR9 = IF((A8 == 1.0), band13, band14); track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9 = IF((A8 == 1.0), band14, band13); track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			var yellow13 = FILLRGN((A8 == 1.0), track1_AR9, track2_AR9);
			yellow13.SetAttrs("Brush#7000FFFF");
			var pink13 = FILLRGN((A8 == 0.0), track1_AR9, track2_AR9);
			pink13.SetAttrs("Brush#70FF00FF");
			var track1_AR8 = IF((A7 == 1.0), band14, band15); track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8 = IF((A7 == 1.0), band15, band14); track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			var yellow14 = FILLRGN((A7 == 1.0), track1_AR8, track2_AR8);
			yellow14.SetAttrs("Brush#7000FFFF");
			var pink14 = FILLRGN((A7 == 0.0), track1_AR8, track2_AR8);
			pink14.SetAttrs("Brush#70FF00FF");
			var track1_AR7 = IF((A6 == 1.0), band15, band16); track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7 = IF((A6 == 1.0), band16, band15); track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			var yellow15 = FILLRGN((A6 == 1.0), track1_AR7, track2_AR7);
			yellow15.SetAttrs("Brush#7000FFFF");
			var pink15 = FILLRGN((A6 == 0.0), track1_AR7, track2_AR7);
			pink15.SetAttrs("Brush#70FF00FF");
			var track1_AR6 = IF((A5 == 1.0), band16, band17); track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6 = IF((A5 == 1.0), band17, band16); track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			var yellow16 = FILLRGN((A5 == 1.0), track1_AR6, track2_AR6);
			yellow16.SetAttrs("Brush#7000FFFF");
			var pink16 = FILLRGN((A5 == 0.0), track1_AR6, track2_AR6);
			pink16.SetAttrs("Brush#70FF00FF");
			var track1_AR5 = IF((A4 == 1.0), band17, band18); track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF((A4 == 1.0), band18, band17); track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var yellow17 = FILLRGN((A4 == 1.0), track1_AR5, track2_AR5);
			yellow17.SetAttrs("Brush#7000FFFF");
			var pink17 = FILLRGN((A4 == 0.0), track1_AR5, track2_AR5);
			pink17.SetAttrs("Brush#70FF00FF");
			var track1_AR4 = IF((A3 == 1.0), band18, band19); track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4 = IF((A3 == 1.0), band19, band18); track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			var yellow18 = FILLRGN((A3 == 1.0), track1_AR4, track2_AR4);
			yellow18.SetAttrs("Brush#7000FFFF");
			var pink18 = FILLRGN((A3 == 0.0), track1_AR4, track2_AR4);
			pink18.SetAttrs("Brush#70FF00FF");
			var track1_AR3 = IF((A2 == 1.0), band19, band20); track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3 = IF((A2 == 1.0), band20, band19); track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			var yellow19 = FILLRGN((A2 == 1.0), track1_AR3, track2_AR3);
			yellow19.SetAttrs("Brush#7000FFFF");
			var pink19 = FILLRGN((A2 == 0.0), track1_AR3, track2_AR3);
			pink19.SetAttrs("Brush#70FF00FF");
			// The lowest flag row holds A1, the 3-bar flag, between band20 (4) and band21 (2).
			var track1_AR2 = IF((A1 == 1.0), band20, band21); track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2 = IF((A1 == 1.0), band21, band20); track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			var yellow20 = FILLRGN((A1 == 1.0), track1_AR2, track2_AR2);
			yellow20.SetAttrs("Brush#7000FFFF");
			var pink20 = FILLRGN((A1 == 0.0), track1_AR2, track2_AR2);
			pink20.SetAttrs("Brush#70FF00FF");
			// The bottom row, between band21 (2) and band22 (0), tracks the change in Total rather
			// than a single flag. A bar whose Total equals the previous bar's counts as rising.
			// Example: Total going from 28 to 28 picks band21 for track1 and fills with the rising
			// brush.
			var track1_AR1 = IF((Total >= REF(Total, 1.0)), band21, band22); track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1 = IF((Total >= REF(Total, 1.0)), band22, band21); track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			var green21 = FILLRGN((Total >= REF(Total, 1.0)), track1_AR1, track2_AR1);
			green21.SetAttrs("Brush#7000FF00");
			// This condition is the exact complement of the one above, so each bar gets exactly
			// one of the two bottom-row fills.
			var red20 = FILLRGN((Total < REF(Total, 1.0)), track1_AR1, track2_AR1);
			red20.SetAttrs("Brush#708B0000");
			// Text display is turned off for all 42 track series, which are returned only as row
			// edges for the fills.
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
			SETTEXTVISIBLE(track1_AR21, false);
			SETTEXTVISIBLE(track2_AR21, false);
			// The package holds 86 items: Total and TotalA, then four items per row (two tracks
			// and two fills) from the top row down to the bottom row. The MFI series, the flags
			// and the bands are not returned on their own; they appear only through the tracks and
			// fills.
			return new FormulaPackage					(new[] { 
					Total, 
					TotalA, 
					track1_AR21, 
					track2_AR21, 
					yellow1, 
					pink1, 
					track1_AR20, 
					track2_AR20, 
					yellow2, 
					pink2, 
					track1_AR19, 
					track2_AR19, 
					yellow3, 
					pink3, 
					track1_AR18, 
					track2_AR18, 
					yellow4, 
					pink4, 
					track1_AR17, 
					track2_AR17, 
					yellow5, 
					pink5, 
					track1_AR16, 
					track2_AR16, 
					yellow6, 
					pink6, 
					track1_AR15, 
					track2_AR15, 
					yellow7, 
					pink7, 
					track1_AR14, 
					track2_AR14, 
					yellow8, 
					pink8, 
					track1_AR13, 
					track2_AR13, 
					yellow9, 
					pink9, 
					track1_AR12, 
					track2_AR12, 
					yellow10, 
					pink10, 
					track1_AR11, 
					track2_AR11, 
					yellow11, 
					pink11, 
					track1_AR10, 
					track2_AR10, 
					yellow12, 
					pink12, 
					track1_AR9, 
					track2_AR9, 
					yellow13, 
					pink13, 
					track1_AR8, 
					track2_AR8, 
					yellow14, 
					pink14, 
					track1_AR7, 
					track2_AR7, 
					yellow15, 
					pink15, 
					track1_AR6, 
					track2_AR6, 
					yellow16, 
					pink16, 
					track1_AR5, 
					track2_AR5, 
					yellow17, 
					pink17, 
					track1_AR4, 
					track2_AR4, 
					yellow18, 
					pink18, 
					track1_AR3, 
					track2_AR3, 
					yellow19, 
					pink19, 
					track1_AR2, 
					track2_AR2, 
					yellow20, 
					pink20, 
					track1_AR1, 
					track2_AR1, 
					green21, 
					red20, 
				}, "");
		}
	
		/// <summary>
		/// The display name returned for this formula.
		/// </summary>
		override public string LongName
		{
			get { return "Binary"; }
		}
	
		override public string Description
		{
			get { return ""; }
		}
	}
}
