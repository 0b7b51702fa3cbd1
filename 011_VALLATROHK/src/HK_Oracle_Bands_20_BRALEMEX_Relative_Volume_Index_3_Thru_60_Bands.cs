/*
 * Builds a chart of twenty-one shaded strips from price and volume. For each lookback n = 3, 6, …,
 * 60, it averages a signed relative-volume value over n bars and reduces it to a 0/1 flag. Each
 * flag is then drawn as a filled strip between two fixed horizontal levels. One more strip at the
 * bottom shows whether the count of set flags rose or fell since the previous bar. All of this
 * happens in Run, which builds the B series, then the A flags, then the Total count and the fixed
 * band levels, and finally returns the track lines and fills in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_3_Thru_60_Bands : FormulaBase {
		/// <summary>
		/// The constructor does no work; all setup happens in Run once a data provider is passed
		/// in.
		/// </summary>
		public HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_3_Thru_60_Bands() {
		}
		/// <summary>
		/// Computes every series from scratch on each call and keeps nothing between calls. Only
		/// the track and fill series go into the returned package; the other series built here are
		/// not returned.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
			// The provider is stored on the base class before any series is built, so this
			// assignment has to stay ahead of every expression below.
			DataProvider = DP;
			// Each B series uses one lookback n, which is 3 here. The sign is +1 when the close is
			// above the close n bars back and -1 otherwise, so an unchanged close counts as -1.
			// That sign is multiplied by volume divided by its own n-bar average, and the product
			// is averaged over n bars. Example with n = 3: signed products 1.2, -0.8 and 0.5
			// average to 0.3, a positive reading.
			FormulaData B1 = MA((IF(C>REF(C,3),1,-1))*(V/MA(V,3)),3);
			B1.Name = "B1";
			// B2 through B20 repeat the same formula with n growing by 3 each row, so B20 uses 60;
			// the later rows depend on the longest stretch of past bars before they carry values.
			FormulaData B2 = MA((IF(C>REF(C,6),1,-1))*(V/MA(V,6)),6);
			B2.Name = "B2";
			FormulaData B3 = MA((IF(C>REF(C,9),1,-1))*(V/MA(V,9)),9);
			B3.Name = "B3";
			FormulaData B4 = MA((IF(C>REF(C,12),1,-1))*(V/MA(V,12)),12);
			B4.Name = "B4";
			FormulaData B5 = MA((IF(C>REF(C,15),1,-1))*(V/MA(V,15)),15);
			B5.Name = "B5";
			FormulaData B6 = MA((IF(C>REF(C,18),1,-1))*(V/MA(V,18)),18);
			B6.Name = "B6";
			FormulaData B7 = MA((IF(C>REF(C,21),1,-1))*(V/MA(V,21)),21);
			B7.Name = "B7";
			FormulaData B8 = MA((IF(C>REF(C,24),1,-1))*(V/MA(V,24)),24);
			B8.Name = "B8";
			FormulaData B9 = MA((IF(C>REF(C,27),1,-1))*(V/MA(V,27)),27);
			B9.Name = "B9";
			FormulaData B10 = MA((IF(C>REF(C,30),1,-1))*(V/MA(V,30)),30);
			B10.Name = "B10";
			FormulaData B11 = MA((IF(C>REF(C,33),1,-1))*(V/MA(V,33)),33);
			B11.Name = "B11";
			FormulaData B12 = MA((IF(C>REF(C,36),1,-1))*(V/MA(V,36)),36);
			B12.Name = "B12";
			FormulaData B13 = MA((IF(C>REF(C,39),1,-1))*(V/MA(V,39)),39);
			B13.Name = "B13";
			FormulaData B14 = MA((IF(C>REF(C,42),1,-1))*(V/MA(V,42)),42);
			B14.Name = "B14";
			FormulaData B15 = MA((IF(C>REF(C,45),1,-1))*(V/MA(V,45)),45);
			B15.Name = "B15";
			FormulaData B16 = MA((IF(C>REF(C,48),1,-1))*(V/MA(V,48)),48);
			B16.Name = "B16";
			FormulaData B17 = MA((IF(C>REF(C,51),1,-1))*(V/MA(V,51)),51);
			B17.Name = "B17";
			FormulaData B18 = MA((IF(C>REF(C,54),1,-1))*(V/MA(V,54)),54);
			B18.Name = "B18";
			FormulaData B19 = MA((IF(C>REF(C,57),1,-1))*(V/MA(V,57)),57);
			B19.Name = "B19";
			FormulaData B20 = MA((IF(C>REF(C,60),1,-1))*(V/MA(V,60)),60);
			B20.Name = "B20";
			// Each A flag is 1 when its B series is zero or above and 0 when it is negative. The
			// 0.3 reading in the example above gives A1 = 1, and a reading of exactly 0 also gives
			// 1.
			FormulaData A1 = IF(B1>=0,1,0);
			A1.Name = "A1";
			FormulaData A2 = IF(B2>=0,1,0);
			A2.Name = "A2";
			FormulaData A3 = IF(B3>=0,1,0);
			A3.Name = "A3";
			FormulaData A4 = IF(B4>=0,1,0);
			A4.Name = "A4";
			FormulaData A5 = IF(B5>=0,1,0);
			A5.Name = "A5";
			FormulaData A6 = IF(B6>=0,1,0);
			A6.Name = "A6";
			FormulaData A7 = IF(B7>=0,1,0);
			A7.Name = "A7";
			FormulaData A8 = IF(B8>=0,1,0);
			A8.Name = "A8";
			FormulaData A9 = IF(B9>=0,1,0);
			A9.Name = "A9";
			FormulaData A10 = IF(B10>=0,1,0);
			A10.Name = "A10";
			FormulaData A11 = IF(B11>=0,1,0);
			A11.Name = "A11";
			FormulaData A12 = IF(B12>=0,1,0);
			A12.Name = "A12";
			FormulaData A13 = IF(B13>=0,1,0);
			A13.Name = "A13";
			FormulaData A14 = IF(B14>=0,1,0);
			A14.Name = "A14";
			FormulaData A15 = IF(B15>=0,1,0);
			A15.Name = "A15";
			FormulaData A16 = IF(B16>=0,1,0);
			A16.Name = "A16";
			FormulaData A17 = IF(B17>=0,1,0);
			A17.Name = "A17";
			FormulaData A18 = IF(B18>=0,1,0);
			A18.Name = "A18";
			FormulaData A19 = IF(B19>=0,1,0);
			A19.Name = "A19";
			FormulaData A20 = IF(B20>=0,1,0);
			A20.Name = "A20";
			// Total counts how many of the twenty flags are set, so it ranges from 0 to 20. It
			// drives the bottom strip, which compares it with its own previous value.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// The strips sit on a fixed scale unrelated to price: BandWidth = (42 - 0) / 21 = 2.
			// That gives 21 strips of height 2 from 42 down to 0, plus one more level below.
			FormulaData width = (FormulaData)21;
			width.Name = "width";
			FormulaData lowest = (FormulaData)0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)42;
			highest.Name = "highest";
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			// Each band level steps down by BandWidth from the one before: band1 = 40, band2 = 38,
			// …, band20 = 2, band21 = 0 and band22 = -2. Changing width, lowest or highest moves
			// every level at once, but the rows below are tied to band indices, not to values.
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";
			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			FormulaData band12 = band11-BandWidth;
			band12.Name = "band12";
			FormulaData band13 = band12-BandWidth;
			band13.Name = "band13";
			FormulaData band14 = band13-BandWidth;
			band14.Name = "band14";
			FormulaData band15 = band14-BandWidth;
			band15.Name = "band15";
			FormulaData band16 = band15-BandWidth;
			band16.Name = "band16";
			FormulaData band17 = band16-BandWidth;
			band17.Name = "band17";
			FormulaData band18 = band17-BandWidth;
			band18.Name = "band18";
			FormulaData band19 = band18-BandWidth;
			band19.Name = "band19";
			FormulaData band20 = band19-BandWidth;
			band20.Name = "band20";
			FormulaData band21 = band20-BandWidth;
			band21.Name = "band21";
			FormulaData band22 = band21-BandWidth;
			band22.Name = "band22";
			// Row A20 occupies the top strip, between band1 and band2. When the flag is 1, track1
			// is the upper edge and track2 the lower; when it is 0 they swap. The pair therefore
			// always outlines the same strip, and only the order of the two lines changes.
			FormulaData track1_AR20 = IF(A20==1,band1,band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1,band2,band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Because A20 is always 0 or 1, exactly one of the two fills applies on any bar.
			// shadeb carries one brush for the set state and shader another for the clear state.
			FormulaData shadeb_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);
			shadeb_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);
			shader_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each following row moves one strip lower, pairing flag Ak with band(21 - k) and
			// band(22 - k). A19 uses band2 and band3, continuing down to A1 between band20 and
			// band21.
			FormulaData track1_AR19 = IF(A19==1,band2,band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19==1,band3,band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR19 = FILLRGN(A19==1,track1_AR19,track2_AR19);
			shadeb_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR19 = FILLRGN(A19==0,track1_AR19,track2_AR19);
			shader_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18==1,band3,band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18==1,band4,band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR18 = FILLRGN(A18==1,track1_AR18,track2_AR18);
			shadeb_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR18 = FILLRGN(A18==0,track1_AR18,track2_AR18);
			shader_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17==1,band4,band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17==1,band5,band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR17 = FILLRGN(A17==1,track1_AR17,track2_AR17);
			shadeb_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR17 = FILLRGN(A17==0,track1_AR17,track2_AR17);
			shader_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16==1,band5,band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16==1,band6,band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR16 = FILLRGN(A16==1,track1_AR16,track2_AR16);
			shadeb_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR16 = FILLRGN(A16==0,track1_AR16,track2_AR16);
			shader_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15==1,band6,band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1,band7,band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);
			shadeb_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);
			shader_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14==1,band7,band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14==1,band8,band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR14 = FILLRGN(A14==1,track1_AR14,track2_AR14);
			shadeb_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR14 = FILLRGN(A14==0,track1_AR14,track2_AR14);
			shader_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13==1,band8,band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13==1,band9,band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR13 = FILLRGN(A13==1,track1_AR13,track2_AR13);
			shadeb_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR13 = FILLRGN(A13==0,track1_AR13,track2_AR13);
			shader_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12==1,band9,band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12==1,band10,band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR12 = FILLRGN(A12==1,track1_AR12,track2_AR12);
			shadeb_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR12 = FILLRGN(A12==0,track1_AR12,track2_AR12);
			shader_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11==1,band10,band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11==1,band11,band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR11 = FILLRGN(A11==1,track1_AR11,track2_AR11);
			shadeb_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData shader_AR11 = FILLRGN(A11==0,track1_AR11,track2_AR11);
			shader_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10==1,band11,band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1,band12,band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);
			// From A10 downward, the set and clear fills use a different pair of brushes than rows
			// A20 to A11, so the ten shorter lookbacks are shaded apart from the ten longer ones.
			shadeb_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);
			shader_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9==1,band12,band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9==1,band13,band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR9 = FILLRGN(A9==1,track1_AR9,track2_AR9);
			shadeb_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR9 = FILLRGN(A9==0,track1_AR9,track2_AR9);
			shader_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8==1,band13,band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8==1,band14,band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR8 = FILLRGN(A8==1,track1_AR8,track2_AR8);
			shadeb_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR8 = FILLRGN(A8==0,track1_AR8,track2_AR8);
			shader_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7==1,band14,band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7==1,band15,band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR7 = FILLRGN(A7==1,track1_AR7,track2_AR7);
			shadeb_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR7 = FILLRGN(A7==0,track1_AR7,track2_AR7);
			shader_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6==1,band15,band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6==1,band16,band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR6 = FILLRGN(A6==1,track1_AR6,track2_AR6);
			shadeb_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR6 = FILLRGN(A6==0,track1_AR6,track2_AR6);
			shader_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5==1,band16,band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1,band17,band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);
			shadeb_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);
			shader_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4==1,band17,band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4==1,band18,band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR4 = FILLRGN(A4==1,track1_AR4,track2_AR4);
			shadeb_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR4 = FILLRGN(A4==0,track1_AR4,track2_AR4);
			shader_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3==1,band18,band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3==1,band19,band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR3 = FILLRGN(A3==1,track1_AR3,track2_AR3);
			shadeb_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR3 = FILLRGN(A3==0,track1_AR3,track2_AR3);
			shader_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2==1,band19,band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2==1,band20,band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR2 = FILLRGN(A2==1,track1_AR2,track2_AR2);
			shadeb_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR2 = FILLRGN(A2==0,track1_AR2,track2_AR2);
			shader_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// A1, the 3-bar lookback, is the lowest flag row, between band20 = 2 and band21 = 0.
			FormulaData track1_AR1 = IF(A1==1,band20,band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1==1,band21,band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData shadeb_AR1 = FILLRGN(A1==1,track1_AR1,track2_AR1);
			shadeb_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData shader_AR1 = FILLRGN(A1==0,track1_AR1,track2_AR1);
			shader_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom row compares Total with its value one bar earlier, and an equal count
			// takes the same branch as a rise. Example: Total going from 12 to 12 makes band21
			// track1 and selects the rising fill, while 12 to 11 swaps the lines and selects the
			// falling fill. This row sits between band21 = 0 and band22 = -2, below every flag
			// row.
			FormulaData track1_AR0 = IF(Total>=REF(Total,1),band21,band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total>=REF(Total,1),band22,band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// The two fill conditions here, >= and <, are complements, so exactly one fill applies
			// on each bar where both values exist.
			FormulaData shadeb_AR0 = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
			// This row uses a third pair of brushes, distinct from both flag groups.
			shadeb_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData shader_AR0 = FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
			shader_AR0.SetAttrs("ExtendLR,Brush#FF800000");
			// Text display is turned off for all 42 track lines, the two edges of each of the 21
			// rows; none of the fill series are passed here.
			SETTEXTVISIBLE(track1_AR1,false);
			SETTEXTVISIBLE(track2_AR1,false);
			SETTEXTVISIBLE(track1_AR2,false);
			SETTEXTVISIBLE(track2_AR2,false);
			SETTEXTVISIBLE(track1_AR3,false);
			SETTEXTVISIBLE(track2_AR3,false);
			SETTEXTVISIBLE(track1_AR4,false);
			SETTEXTVISIBLE(track2_AR4,false);
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR6,false);
			SETTEXTVISIBLE(track2_AR6,false);
			SETTEXTVISIBLE(track1_AR7,false);
			SETTEXTVISIBLE(track2_AR7,false);
			SETTEXTVISIBLE(track1_AR8,false);
			SETTEXTVISIBLE(track2_AR8,false);
			SETTEXTVISIBLE(track1_AR9,false);
			SETTEXTVISIBLE(track2_AR9,false);
			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR11,false);
			SETTEXTVISIBLE(track2_AR11,false);
			SETTEXTVISIBLE(track1_AR12,false);
			SETTEXTVISIBLE(track2_AR12,false);
			SETTEXTVISIBLE(track1_AR13,false);
			SETTEXTVISIBLE(track2_AR13,false);
			SETTEXTVISIBLE(track1_AR14,false);
			SETTEXTVISIBLE(track2_AR14,false);
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR16,false);
			SETTEXTVISIBLE(track2_AR16,false);
			SETTEXTVISIBLE(track1_AR17,false);
			SETTEXTVISIBLE(track2_AR17,false);
			SETTEXTVISIBLE(track1_AR18,false);
			SETTEXTVISIBLE(track2_AR18,false);
			SETTEXTVISIBLE(track1_AR19,false);
			SETTEXTVISIBLE(track2_AR19,false);
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR0,false);
			SETTEXTVISIBLE(track2_AR0,false);
			// Rows are listed from A20 at the top down to row 0, four series per row (two tracks,
			// then the set fill and the clear fill), 84 in all. Adding or removing a row means
			// keeping this list, the band indices and the SETTEXTVISIBLE calls in step.
			return new FormulaPackage(new FormulaData[] {track1_AR20,track2_AR20,shadeb_AR20,shader_AR20,track1_AR19,track2_AR19,shadeb_AR19,shader_AR19,track1_AR18,track2_AR18,shadeb_AR18,shader_AR18,track1_AR17,track2_AR17,shadeb_AR17,shader_AR17,track1_AR16,track2_AR16,shadeb_AR16,shader_AR16,track1_AR15,track2_AR15,shadeb_AR15,shader_AR15,track1_AR14,track2_AR14,shadeb_AR14,shader_AR14,track1_AR13,track2_AR13,shadeb_AR13,shader_AR13,track1_AR12,track2_AR12,shadeb_AR12,shader_AR12,track1_AR11,track2_AR11,shadeb_AR11,shader_AR11,track1_AR10,track2_AR10,shadeb_AR10,shader_AR10,track1_AR9,track2_AR9,shadeb_AR9,shader_AR9,track1_AR8,track2_AR8,shadeb_AR8,shader_AR8,track1_AR7,track2_AR7,shadeb_AR7,shader_AR7,track1_AR6,track2_AR6,shadeb_AR6,shader_AR6,track1_AR5,track2_AR5,shadeb_AR5,shader_AR5,track1_AR4,track2_AR4,shadeb_AR4,shader_AR4,track1_AR3,track2_AR3,shadeb_AR3,shader_AR3,track1_AR2,track2_AR2,shadeb_AR2,shader_AR2,track1_AR1,track2_AR1,shadeb_AR1,shader_AR1,track1_AR0,track2_AR0,shadeb_AR0,shader_AR0}, "");
		}
		/// <summary>
		/// LongName returns a fixed display name, and Description below returns an empty string.
		/// </summary>
		public override String LongName {
			get {
				return "Bands";
			}
		}
		public override String Description {
			get {
				return "";
			}
		}
	}
}
