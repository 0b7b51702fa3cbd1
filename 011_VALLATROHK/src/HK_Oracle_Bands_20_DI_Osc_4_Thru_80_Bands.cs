/*
 * Builds a chart study that stacks twenty-one strips, each two units tall, on a fixed scale from
 * -2 to 40 that does not depend on price. Run first computes twenty directional-index oscillators,
 * PDI minus MDI, over periods 4 through 80 in steps of 4. Each oscillator becomes a 1 or 0 flag
 * for whether it is at or above zero. Flag An drives the strip between 2n and 2n-2, so the 80-bar
 * flag sits on top at 38 to 40 and the 4-bar flag at 0 to 2. The bottom strip, -2 to 0, follows
 * whether the count of set flags rose or held against the prior bar. Every strip is drawn as two
 * boundary tracks plus two conditional fills, and all of them return to the host in one
 * FormulaPackage.
 */
namespace VALLATRO.HK
{
	using System.ComponentModel;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Registered under the HK category. The class declares no fields of its own, and all of its
	/// computation happens inside Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_DI_Osc_4_Thru_80_Bands : FormulaBase
	{
		/// <summary>
		/// Needs nothing beyond the base constructor, because every period, threshold and scale
		/// value used in Run is a fixed constant rather than an input.
		/// </summary>
		public HK_Oracle_Bands_20_DI_Osc_4_Thru_80_Bands()
			: base()
		{
		}

		/// <summary>
		/// Run returns a FormulaPackage containing all FormulaData
		/// objects necessary for this Formula.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the instance first. The lines below never use DP again and
			// read this.HIGH, this.LOW and this.CLOSE instead, so this assignment is what ties
			// them to the data that was passed in.
			this.DataProvider = DP;

			// ----------  FORMULA  ----------
			FormulaData DIOsc1 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 4) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 4); DIOsc1.Name = @"DIOsc1";
			// Each oscillator is the plus directional index minus the minus directional index over
			// the same period, so a positive value means PDI exceeds MDI. The period rises by 4
			// per row, from 4 in DIOsc1 and 8 here up to 80 in DIOsc20. Both sides of each
			// subtraction must use the same period, and changing one row's period affects only the
			// flag with the same number.
			FormulaData DIOsc2 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 8) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 8); DIOsc2.Name = @"DIOsc2";
			FormulaData DIOsc3 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 12) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 12); DIOsc3.Name = @"DIOsc3";
			FormulaData DIOsc4 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 16) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 16); DIOsc4.Name = @"DIOsc4";
			FormulaData DIOsc5 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 20) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 20); DIOsc5.Name = @"DIOsc5";
			FormulaData DIOsc6 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 24) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 24); DIOsc6.Name = @"DIOsc6";
			FormulaData DIOsc7 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 28) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 28); DIOsc7.Name = @"DIOsc7";
			FormulaData DIOsc8 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 32) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 32); DIOsc8.Name = @"DIOsc8";
			FormulaData DIOsc9 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 36) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 36); DIOsc9.Name = @"DIOsc9";
			FormulaData DIOsc10 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 40) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 40); DIOsc10.Name = @"DIOsc10";
			FormulaData DIOsc11 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 44) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 44); DIOsc11.Name = @"DIOsc11";
			FormulaData DIOsc12 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 48) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 48); DIOsc12.Name = @"DIOsc12";
			FormulaData DIOsc13 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 52) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 52); DIOsc13.Name = @"DIOsc13";
			FormulaData DIOsc14 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 56) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 56); DIOsc14.Name = @"DIOsc14";
			FormulaData DIOsc15 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 60) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 60); DIOsc15.Name = @"DIOsc15";
			FormulaData DIOsc16 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 64) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 64); DIOsc16.Name = @"DIOsc16";
			FormulaData DIOsc17 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 68) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 68); DIOsc17.Name = @"DIOsc17";
			FormulaData DIOsc18 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 72) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 72); DIOsc18.Name = @"DIOsc18";
			FormulaData DIOsc19 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 76) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 76); DIOsc19.Name = @"DIOsc19";
			// The longest period, 80, feeds A20 and therefore the top strip of the display.
			FormulaData DIOsc20 = this.PDI(this.HIGH, this.LOW, this.CLOSE, 80) - this.MDI(this.HIGH, this.LOW, this.CLOSE, 80); DIOsc20.Name = @"DIOsc20";
			// Each flag is 1 when its oscillator is at or above zero and 0 otherwise, so an exact
			// tie between PDI and MDI counts as 1. The track and fill logic below compares these
			// flags with exactly 1 and exactly 0, so if this produced any other value, neither
			// fill of that strip would be active.
			FormulaData A1 = IF(DIOsc1 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A1.Name = @"A1";
			FormulaData A2 = IF(DIOsc2 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A2.Name = @"A2";
			FormulaData A3 = IF(DIOsc3 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A3.Name = @"A3";
			FormulaData A4 = IF(DIOsc4 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A4.Name = @"A4";
			FormulaData A5 = IF(DIOsc5 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A5.Name = @"A5";
			FormulaData A6 = IF(DIOsc6 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A6.Name = @"A6";
			FormulaData A7 = IF(DIOsc7 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A7.Name = @"A7";
			FormulaData A8 = IF(DIOsc8 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A8.Name = @"A8";
			FormulaData A9 = IF(DIOsc9 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A9.Name = @"A9";
			FormulaData A10 = IF(DIOsc10 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A10.Name = @"A10";
			FormulaData A11 = IF(DIOsc11 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A11.Name = @"A11";
			FormulaData A12 = IF(DIOsc12 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A12.Name = @"A12";
			FormulaData A13 = IF(DIOsc13 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A13.Name = @"A13";
			FormulaData A14 = IF(DIOsc14 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A14.Name = @"A14";
			FormulaData A15 = IF(DIOsc15 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A15.Name = @"A15";
			FormulaData A16 = IF(DIOsc16 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A16.Name = @"A16";
			FormulaData A17 = IF(DIOsc17 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A17.Name = @"A17";
			FormulaData A18 = IF(DIOsc18 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A18.Name = @"A18";
			FormulaData A19 = IF(DIOsc19 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A19.Name = @"A19";
			FormulaData A20 = IF(DIOsc20 >= (FormulaData)0, (FormulaData)1, (FormulaData)0); A20.Name = @"A20";
			// Total counts how many of the twenty flags are set, so it ranges from 0 to 20. For
			// example, if only the 4, 8 and 12 bar oscillators are at or above zero, Total is 3.
			// Apart from the moving average below, only the bottom strip reads it, through its
			// bar-to-bar comparison.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = @"Total";
			Total.SetAttrs("Width3,ColorBlack");
			// TotalA smooths Total over 5 bars with MA.
			FormulaData TotalA = MA(Total, 5); TotalA.Name = @"TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// width, lowest and highest define a fixed vertical scale: 42 units split into 21
			// equal steps.
			FormulaData width = (FormulaData) 21; width.Name = @"width";
			FormulaData lowest = (FormulaData) 0; lowest.Name = @"lowest";
			FormulaData highest = (FormulaData) 42; highest.Name = @"highest";
			// BandWidth is (42 - 0) / 21 = 2, the height of every strip. Twenty-two bands are
			// always cut downward from highest. A smaller step would leave the whole stack above
			// lowest, and a larger one would push the bottom further below it.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = @"BandWidth";
			// Bands are counted down from the top: bandk equals 42 - 2k, so band1 is 40, band2 is
			// 38, band10 is 22 and band21 is exactly 0.
			FormulaData band1 = highest - BandWidth; band1.Name = @"band1";
			FormulaData band2 = band1 - BandWidth; band2.Name = @"band2";
			FormulaData band3 = band2 - BandWidth; band3.Name = @"band3";
			FormulaData band4 = band3 - BandWidth; band4.Name = @"band4";
			FormulaData band5 = band4 - BandWidth; band5.Name = @"band5";
			FormulaData band6 = band5 - BandWidth; band6.Name = @"band6";
			FormulaData band7 = band6 - BandWidth; band7.Name = @"band7";
			FormulaData band8 = band7 - BandWidth; band8.Name = @"band8";
			FormulaData band9 = band8 - BandWidth; band9.Name = @"band9";
			FormulaData band10 = band9 - BandWidth; band10.Name = @"band10";
			FormulaData band11 = band10 - BandWidth; band11.Name = @"band11";
			FormulaData band12 = band11 - BandWidth; band12.Name = @"band12";
			FormulaData band13 = band12 - BandWidth; band13.Name = @"band13";
			FormulaData band14 = band13 - BandWidth; band14.Name = @"band14";
			FormulaData band15 = band14 - BandWidth; band15.Name = @"band15";
			FormulaData band16 = band15 - BandWidth; band16.Name = @"band16";
			FormulaData band17 = band16 - BandWidth; band17.Name = @"band17";
			FormulaData band18 = band17 - BandWidth; band18.Name = @"band18";
			FormulaData band19 = band18 - BandWidth; band19.Name = @"band19";
			FormulaData band20 = band19 - BandWidth; band20.Name = @"band20";
			// band21 lands on lowest, 0, and is the floor of the strip for flag A1.
			FormulaData band21 = band20 - BandWidth; band21.Name = @"band21";
			// band22 is one step below lowest, at -2, and serves only as the floor of the bottom
			// strip that follows Total.
			FormulaData band22 = band21 - BandWidth; band22.Name = @"band22";
			// Each strip uses a pair of tracks that trade places with its flag. When A20 is 1,
			// track1 is the upper edge (band1, 40) and track2 the lower edge (band2, 38); when A20
			// is 0 they swap to 38 and 40. Both cases span the same 38 to 40 strip, so the flag
			// changes only which of the two fills below is active on that bar.
			FormulaData track1_AR20 = IF(A20 == (FormulaData)1, band1, band2); track1_AR20.Name = @"track1_AR20";
			// Every track gets the same width2 and ColorBlack attributes, so each strip is
			// outlined by identical lines.
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == (FormulaData)1, band2, band1); track2_AR20.Name = @"track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Two fills share the same pair of tracks. Their conditions, A20 equal to 1 and A20
			// equal to 0, are complementary, so on any bar where the flag is 0 or 1, exactly one
			// fill paints the strip. Both fills set ExtendLR, and the brush value is what tells
			// the two states apart.
			FormulaData cloud20_on = this.FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20);
			cloud20_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			// The off fill uses a different brush from the on fill. Rows 11 to 20 share one brush
			// pair, and rows 1 to 10 share another.
			FormulaData cloud20_off = this.FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20);
			cloud20_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Row 19 repeats the same pattern one step lower, on band2 and band3 (38 to 36),
			// driven by the 76-bar flag. Each following row shifts down by one band and one flag.
			FormulaData track1_AR19 = IF(A19 == (FormulaData)1, band2, band3); track1_AR19.Name = @"track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == (FormulaData)1, band3, band2); track2_AR19.Name = @"track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData cloud19_on = this.FILLRGN(A19 == (FormulaData)1, track1_AR19, track2_AR19);
			cloud19_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud19_off = this.FILLRGN(A19 == (FormulaData)0, track1_AR19, track2_AR19);
			cloud19_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A18, the 72-bar flag, covers 36 to 34 using band3 and band4.
			FormulaData track1_AR18 = IF(A18 == (FormulaData)1, band3, band4); track1_AR18.Name = @"track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == (FormulaData)1, band4, band3); track2_AR18.Name = @"track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData cloud18_on = this.FILLRGN(A18 == (FormulaData)1, track1_AR18, track2_AR18);
			cloud18_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud18_off = this.FILLRGN(A18 == (FormulaData)0, track1_AR18, track2_AR18);
			cloud18_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A17, the 68-bar flag, takes band4 and band5, 34 down to 32.
			FormulaData track1_AR17 = IF(A17 == (FormulaData)1, band4, band5); track1_AR17.Name = @"track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == (FormulaData)1, band5, band4); track2_AR17.Name = @"track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData cloud17_on = this.FILLRGN(A17 == (FormulaData)1, track1_AR17, track2_AR17);
			cloud17_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud17_off = this.FILLRGN(A17 == (FormulaData)0, track1_AR17, track2_AR17);
			cloud17_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A16, from the 64-bar oscillator, sits on band5 and band6, 32 down to 30.
			FormulaData track1_AR16 = IF(A16 == (FormulaData)1, band5, band6); track1_AR16.Name = @"track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == (FormulaData)1, band6, band5); track2_AR16.Name = @"track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData cloud16_on = this.FILLRGN(A16 == (FormulaData)1, track1_AR16, track2_AR16);
			cloud16_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud16_off = this.FILLRGN(A16 == (FormulaData)0, track1_AR16, track2_AR16);
			cloud16_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == (FormulaData)1, band6, band7); track1_AR15.Name = @"track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == (FormulaData)1, band7, band6); track2_AR15.Name = @"track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData cloud15_on = this.FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15);
			cloud15_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud15_off = this.FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15);
			cloud15_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == (FormulaData)1, band7, band8); track1_AR14.Name = @"track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == (FormulaData)1, band8, band7); track2_AR14.Name = @"track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData cloud14_on = this.FILLRGN(A14 == (FormulaData)1, track1_AR14, track2_AR14);
			cloud14_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud14_off = this.FILLRGN(A14 == (FormulaData)0, track1_AR14, track2_AR14);
			cloud14_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == (FormulaData)1, band8, band9); track1_AR13.Name = @"track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == (FormulaData)1, band9, band8); track2_AR13.Name = @"track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData cloud13_on = this.FILLRGN(A13 == (FormulaData)1, track1_AR13, track2_AR13);
			cloud13_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud13_off = this.FILLRGN(A13 == (FormulaData)0, track1_AR13, track2_AR13);
			cloud13_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == (FormulaData)1, band9, band10); track1_AR12.Name = @"track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == (FormulaData)1, band10, band9); track2_AR12.Name = @"track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData cloud12_on = this.FILLRGN(A12 == (FormulaData)1, track1_AR12, track2_AR12);
			cloud12_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud12_off = this.FILLRGN(A12 == (FormulaData)0, track1_AR12, track2_AR12);
			cloud12_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A11, the 44-bar flag, is the lowest row that uses the first brush pair. It covers
			// band10 and band11, 22 down to 20.
			FormulaData track1_AR11 = IF(A11 == (FormulaData)1, band10, band11); track1_AR11.Name = @"track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == (FormulaData)1, band11, band10); track2_AR11.Name = @"track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData cloud11_on = this.FILLRGN(A11 == (FormulaData)1, track1_AR11, track2_AR11);
			cloud11_on.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData cloud11_off = this.FILLRGN(A11 == (FormulaData)0, track1_AR11, track2_AR11);
			cloud11_off.SetAttrs("ExtendLR,Brush#FFFF0000");
			// From A10 down, covering the 40-bar flag and shorter, the fills switch to a second
			// brush pair, so the lower ten strips are painted differently from the upper ten. A10
			// occupies band11 and band12, 20 down to 18.
			FormulaData track1_AR10 = IF(A10 == (FormulaData)1, band11, band12); track1_AR10.Name = @"track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == (FormulaData)1, band12, band11); track2_AR10.Name = @"track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData cloud10_on = this.FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10);
			cloud10_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud10_off = this.FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10);
			cloud10_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A9, the 36-bar flag, takes band12 and band13, 18 down to 16.
			FormulaData track1_AR9 = IF(A9 == (FormulaData)1, band12, band13); track1_AR9.Name = @"track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == (FormulaData)1, band13, band12); track2_AR9.Name = @"track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData cloud9_on = this.FILLRGN(A9 == (FormulaData)1, track1_AR9, track2_AR9);
			cloud9_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud9_off = this.FILLRGN(A9 == (FormulaData)0, track1_AR9, track2_AR9);
			cloud9_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == (FormulaData)1, band13, band14); track1_AR8.Name = @"track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == (FormulaData)1, band14, band13); track2_AR8.Name = @"track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData cloud8_on = this.FILLRGN(A8 == (FormulaData)1, track1_AR8, track2_AR8);
			cloud8_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud8_off = this.FILLRGN(A8 == (FormulaData)0, track1_AR8, track2_AR8);
			cloud8_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == (FormulaData)1, band14, band15); track1_AR7.Name = @"track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == (FormulaData)1, band15, band14); track2_AR7.Name = @"track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData cloud7_on = this.FILLRGN(A7 == (FormulaData)1, track1_AR7, track2_AR7);
			cloud7_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud7_off = this.FILLRGN(A7 == (FormulaData)0, track1_AR7, track2_AR7);
			cloud7_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == (FormulaData)1, band15, band16); track1_AR6.Name = @"track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == (FormulaData)1, band16, band15); track2_AR6.Name = @"track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData cloud6_on = this.FILLRGN(A6 == (FormulaData)1, track1_AR6, track2_AR6);
			cloud6_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud6_off = this.FILLRGN(A6 == (FormulaData)0, track1_AR6, track2_AR6);
			cloud6_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A5, from the 20-bar oscillator, takes band16 and band17, 10 down to 8.
			FormulaData track1_AR5 = IF(A5 == (FormulaData)1, band16, band17); track1_AR5.Name = @"track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == (FormulaData)1, band17, band16); track2_AR5.Name = @"track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData cloud5_on = this.FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5);
			cloud5_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud5_off = this.FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5);
			cloud5_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == (FormulaData)1, band17, band18); track1_AR4.Name = @"track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == (FormulaData)1, band18, band17); track2_AR4.Name = @"track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData cloud4_on = this.FILLRGN(A4 == (FormulaData)1, track1_AR4, track2_AR4);
			cloud4_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud4_off = this.FILLRGN(A4 == (FormulaData)0, track1_AR4, track2_AR4);
			cloud4_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == (FormulaData)1, band18, band19); track1_AR3.Name = @"track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == (FormulaData)1, band19, band18); track2_AR3.Name = @"track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData cloud3_on = this.FILLRGN(A3 == (FormulaData)1, track1_AR3, track2_AR3);
			cloud3_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud3_off = this.FILLRGN(A3 == (FormulaData)0, track1_AR3, track2_AR3);
			cloud3_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == (FormulaData)1, band19, band20); track1_AR2.Name = @"track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == (FormulaData)1, band20, band19); track2_AR2.Name = @"track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData cloud2_on = this.FILLRGN(A2 == (FormulaData)1, track1_AR2, track2_AR2);
			cloud2_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud2_off = this.FILLRGN(A2 == (FormulaData)0, track1_AR2, track2_AR2);
			cloud2_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A1, from the 4-bar oscillator, is the lowest flag row, spanning band20 and band21, 2
			// down to 0.
			FormulaData track1_AR1 = IF(A1 == (FormulaData)1, band20, band21); track1_AR1.Name = @"track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == (FormulaData)1, band21, band20); track2_AR1.Name = @"track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData cloud1_on = this.FILLRGN(A1 == (FormulaData)1, track1_AR1, track2_AR1);
			cloud1_on.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData cloud1_off = this.FILLRGN(A1 == (FormulaData)0, track1_AR1, track2_AR1);
			cloud1_off.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip is driven by Total instead of a single flag. REF(Total, 1) is Total
			// one bar earlier, so the condition holds when the count rose or stayed the same. For
			// example, going from 9 set flags to 11, or from 11 to 11, puts track1 on band21 (0)
			// and track2 on band22 (-2), while going from 11 to 9 swaps them.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22); track1_AR0.Name = @"track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21); track2_AR0.Name = @"track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// The on and off conditions here are >= and <, which are complementary wherever both
			// bars have a value. The same one-fill-per-bar rule therefore holds as for the flag
			// rows.
			FormulaData cloud0_on = this.FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			// This strip has its own brush pair, distinct from both brush pairs used by the flag
			// rows.
			cloud0_on.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData cloud0_off = this.FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			cloud0_off.SetAttrs("ExtendLR,Brush#FF800000");
			// graph tool tips
			this.SETTEXTVISIBLE(track1_AR1, false);
			// Every track, two per row across all twenty-one rows, has its text turned off here;
			// the fills are not passed to SETTEXTVISIBLE. A track added later needs its own pair
			// of calls to match the others.
			this.SETTEXTVISIBLE(track2_AR1, false);
			this.SETTEXTVISIBLE(track1_AR2, false);
			this.SETTEXTVISIBLE(track2_AR2, false);
			this.SETTEXTVISIBLE(track1_AR3, false);
			this.SETTEXTVISIBLE(track2_AR3, false);
			this.SETTEXTVISIBLE(track1_AR4, false);
			this.SETTEXTVISIBLE(track2_AR4, false);
			this.SETTEXTVISIBLE(track1_AR5, false);
			this.SETTEXTVISIBLE(track2_AR5, false);
			this.SETTEXTVISIBLE(track1_AR6, false);
			this.SETTEXTVISIBLE(track2_AR6, false);
			this.SETTEXTVISIBLE(track1_AR7, false);
			this.SETTEXTVISIBLE(track2_AR7, false);
			this.SETTEXTVISIBLE(track1_AR8, false);
			this.SETTEXTVISIBLE(track2_AR8, false);
			this.SETTEXTVISIBLE(track1_AR9, false);
			this.SETTEXTVISIBLE(track2_AR9, false);
			this.SETTEXTVISIBLE(track1_AR10, false);
			this.SETTEXTVISIBLE(track2_AR10, false);
			this.SETTEXTVISIBLE(track1_AR11, false);
			this.SETTEXTVISIBLE(track2_AR11, false);
			this.SETTEXTVISIBLE(track1_AR12, false);
			this.SETTEXTVISIBLE(track2_AR12, false);
			this.SETTEXTVISIBLE(track1_AR13, false);
			this.SETTEXTVISIBLE(track2_AR13, false);
			this.SETTEXTVISIBLE(track1_AR14, false);
			this.SETTEXTVISIBLE(track2_AR14, false);
			this.SETTEXTVISIBLE(track1_AR15, false);
			this.SETTEXTVISIBLE(track2_AR15, false);
			this.SETTEXTVISIBLE(track1_AR16, false);
			this.SETTEXTVISIBLE(track2_AR16, false);
			this.SETTEXTVISIBLE(track1_AR17, false);
			this.SETTEXTVISIBLE(track2_AR17, false);
			this.SETTEXTVISIBLE(track1_AR18, false);
			this.SETTEXTVISIBLE(track2_AR18, false);
			this.SETTEXTVISIBLE(track1_AR19, false);
			this.SETTEXTVISIBLE(track2_AR19, false);
			this.SETTEXTVISIBLE(track1_AR20, false);
			this.SETTEXTVISIBLE(track2_AR20, false);
			// The bottom strip's tracks are hidden the same way as the flag rows.
			this.SETTEXTVISIBLE(track1_AR0, false);
			this.SETTEXTVISIBLE(track2_AR0, false);
			// The package lists 84 series, four per row for twenty-one rows, from row 20 down to
			// row 0, each in the order track1, track2, on fill, off fill. A new row must be added
			// to this list as well as built above, because only the listed series are part of the
			// returned package.
			return new FormulaPackage(new FormulaData[] {
				track1_AR20,
				track2_AR20,
				cloud20_on,
				cloud20_off,
				track1_AR19,
				track2_AR19,
				cloud19_on,
				cloud19_off,
				track1_AR18,
				track2_AR18,
				cloud18_on,
				cloud18_off,
				track1_AR17,
				track2_AR17,
				cloud17_on,
				cloud17_off,
				track1_AR16,
				track2_AR16,
				cloud16_on,
				cloud16_off,
				track1_AR15,
				track2_AR15,
				cloud15_on,
				cloud15_off,
				track1_AR14,
				track2_AR14,
				cloud14_on,
				cloud14_off,
				track1_AR13,
				track2_AR13,
				cloud13_on,
				cloud13_off,
				track1_AR12,
				track2_AR12,
				cloud12_on,
				cloud12_off,
				track1_AR11,
				track2_AR11,
				cloud11_on,
				cloud11_off,
				track1_AR10,
				track2_AR10,
				cloud10_on,
				cloud10_off,
				track1_AR9,
				track2_AR9,
				cloud9_on,
				cloud9_off,
				track1_AR8,
				track2_AR8,
				cloud8_on,
				cloud8_off,
				track1_AR7,
				track2_AR7,
				cloud7_on,
				cloud7_off,
				track1_AR6,
				track2_AR6,
				cloud6_on,
				cloud6_off,
				track1_AR5,
				track2_AR5,
				cloud5_on,
				cloud5_off,
				track1_AR4,
				track2_AR4,
				cloud4_on,
				cloud4_off,
				track1_AR3,
				track2_AR3,
				cloud3_on,
				cloud3_off,
				track1_AR2,
				track2_AR2,
				cloud2_on,
				cloud2_off,
				track1_AR1,
				track2_AR1,
				cloud1_on,
				cloud1_off,
				track1_AR0,
				track2_AR0,
				cloud0_on,
				cloud0_off }, "");
		}

		/// <summary>
		/// LongName returns a fixed short string, separate from the longer class name.
		/// </summary>
		public override string LongName { get { return @"Bands"; } }

		public override string Description { get { return @""; } }
	}
}
