/*
 * Builds a chart panel that turns the close's percentage distance from its 200-bar simple average
 * into twenty on/off flags, shown as a stack of colored strips. Run first derives the distance
 * series and smooths it with twenty averages of lengths 3 to 60. Each average is then replaced by
 * a flag that is 1 where the distance is above that average. The flags are summed into a count
 * from 0 to 20, and each flag is drawn as its own two-unit row between fixed horizontal levels,
 * filled with a brush chosen by the flag. A bottom row is colored from whether the count rose or
 * fell, and only the track lines and fills are returned in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// The attribute places the formula under the "HK" category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Close_Vs_200_MA_20X_Binary : FormulaBase
	{
		/// <summary>
		/// Every series is built in one pass from top to bottom, and the order of the blocks
		/// matters. The averages must exist before the flags overwrite their variables, and the
		/// band levels must exist before the rows that read them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The AR variables start as averages of the distance series and end as 0/1 flags. The
			// Itrack pairs are the two edges of each drawn row, and the _Unity pair is the bottom
			// row for the count's direction.
			FormulaData AR20;
			FormulaData AR19;
			FormulaData AR18;
			FormulaData AR17;
			FormulaData AR16;
			FormulaData AR15;
			FormulaData AR14;
			FormulaData AR13;
			FormulaData AR12;
			FormulaData AR11;
			FormulaData AR10;
			FormulaData AR9;
			FormulaData AR8;
			FormulaData AR7;
			FormulaData AR6;
			FormulaData AR5;
			FormulaData AR4;
			FormulaData AR3;
			FormulaData AR2;
			FormulaData AR1;
			FormulaData Bandwidth;
			FormulaData Itrack1_p20;
			FormulaData Itrack1_p19;
			FormulaData Itrack1_p18;
			FormulaData Itrack1_p17;
			FormulaData Itrack1_p16;
			FormulaData Itrack1_p15;
			FormulaData Itrack1_p14;
			FormulaData Itrack1_p13;
			FormulaData Itrack1_p12;
			FormulaData Itrack1_p11;
			FormulaData Itrack1_p10;
			FormulaData Itrack1_p9;
			FormulaData Itrack1_p8;
			FormulaData Itrack1_p7;
			FormulaData Itrack1_p6;
			FormulaData Itrack1_p5;
			FormulaData Itrack1_p4;
			FormulaData Itrack1_p3;
			FormulaData Itrack1_p2;
			FormulaData Itrack1_p1;
			FormulaData Itrack1_Unity;
			FormulaData Itrack2_p20;
			FormulaData Itrack2_p19;
			FormulaData Itrack2_p18;
			FormulaData Itrack2_p17;
			FormulaData Itrack2_p16;
			FormulaData Itrack2_p15;
			FormulaData Itrack2_p14;
			FormulaData Itrack2_p13;
			FormulaData Itrack2_p12;
			FormulaData Itrack2_p11;
			FormulaData Itrack2_p10;
			FormulaData Itrack2_p9;
			FormulaData Itrack2_p8;
			FormulaData Itrack2_p7;
			FormulaData Itrack2_p6;
			FormulaData Itrack2_p5;
			FormulaData Itrack2_p4;
			FormulaData Itrack2_p3;
			FormulaData Itrack2_p2;
			FormulaData Itrack2_p1;
			FormulaData Itrack2_Unity;
			FormulaData MA200;
			FormulaData MarginAbove;
			FormulaData MarginBelow;
			FormulaData Total;
			FormulaData TotalA;
			FormulaData BSL0;
			// The provider is stored on the base class before CLOSE or any series function is used
			// below.
			base.DataProvider = DP;
			MA200 = SMA(CLOSE,200);
			MA200.Name = "A";
			// Signed percentage distance of the close from the 200-bar average: a close of 105
			// against an average of 100 gives (105-100)/100*100 = 5, and a close of 95 gives -5.
			MarginAbove = ((CLOSE-MA200)/MA200*100);
			MarginAbove.Name = "B";
			MarginAbove.SetAttrs("Width2,ColorGreen");
			// Twenty averages of the distance series with lengths 3, 6, ..., 60, so ARn averages
			// over 3*n bars; for example, AR7 spans 21 bars. Each is labelled Bn.
			AR1 = SMA(MarginAbove,3);
			AR1.Name = "B1";
			AR2 = SMA(MarginAbove,6);
			AR2.Name = "B2";
			AR3 = SMA(MarginAbove,9);
			AR3.Name = "B3";
			AR4 = SMA(MarginAbove,12);
			AR4.Name = "B4";
			AR5 = SMA(MarginAbove,15);
			AR5.Name = "B5";
			AR6 = SMA(MarginAbove,18);
			AR6.Name = "B6";
			AR7 = SMA(MarginAbove,21);
			AR7.Name = "B7";
			AR8 = SMA(MarginAbove,24);
			AR8.Name = "B8";
			AR9 = SMA(MarginAbove,27);
			AR9.Name = "B9";
			AR10 = SMA(MarginAbove,30);
			AR10.Name = "B10";
			AR11 = SMA(MarginAbove,33);
			AR11.Name = "B11";
			AR12 = SMA(MarginAbove,36);
			AR12.Name = "B12";
			AR13 = SMA(MarginAbove,39);
			AR13.Name = "B13";
			AR14 = SMA(MarginAbove,42);
			AR14.Name = "B14";
			AR15 = SMA(MarginAbove,45);
			AR15.Name = "B15";
			AR16 = SMA(MarginAbove,48);
			AR16.Name = "B16";
			AR17 = SMA(MarginAbove,51);
			AR17.Name = "B17";
			AR18 = SMA(MarginAbove,54);
			AR18.Name = "B18";
			AR19 = SMA(MarginAbove,57);
			AR19.Name = "B19";
			AR20 = SMA(MarginAbove,60);
			AR20.Name = "B20";
			// The 3-bar flag goes into MarginBelow rather than AR1, so AR1 keeps holding the 3-bar
			// average, and the rows and Total below read MarginBelow for this first flag. The flag
			// is 1 only when the distance is strictly above its average; equality gives 0.
			MarginBelow = IF(MarginAbove>AR1,1,0);
			MarginBelow.Name = "A1";
			// Each of these lines reads ARn as the average on the right and then overwrites ARn
			// with the 0/1 flag, because C# evaluates the right side before assigning. From here
			// on AR2 to AR20 hold flags, so new code that needs the averages must run before this
			// block or keep them in other variables.
			AR2 = IF(MarginAbove>AR2,1,0);
			AR2.Name = "A2";
			AR3 = IF(MarginAbove>AR3,1,0);
			AR3.Name = "A3";
			AR4 = IF(MarginAbove>AR4,1,0);
			AR4.Name = "A4";
			AR5 = IF(MarginAbove>AR5,1,0);
			AR5.Name = "A5";
			AR6 = IF(MarginAbove>AR6,1,0);
			AR6.Name = "A6";
			AR7 = IF(MarginAbove>AR7,1,0);
			AR7.Name = "A7";
			AR8 = IF(MarginAbove>AR8,1,0);
			AR8.Name = "A8";
			AR9 = IF(MarginAbove>AR9,1,0);
			AR9.Name = "A9";
			AR10 = IF(MarginAbove>AR10,1,0);
			AR10.Name = "A10";
			AR11 = IF(MarginAbove>AR11,1,0);
			AR11.Name = "A11";
			AR12 = IF(MarginAbove>AR12,1,0);
			AR12.Name = "A12";
			AR13 = IF(MarginAbove>AR13,1,0);
			AR13.Name = "A13";
			AR14 = IF(MarginAbove>AR14,1,0);
			AR14.Name = "A14";
			AR15 = IF(MarginAbove>AR15,1,0);
			AR15.Name = "A15";
			AR16 = IF(MarginAbove>AR16,1,0);
			AR16.Name = "A16";
			AR17 = IF(MarginAbove>AR17,1,0);
			AR17.Name = "A17";
			AR18 = IF(MarginAbove>AR18,1,0);
			AR18.Name = "A18";
			AR19 = IF(MarginAbove>AR19,1,0);
			AR19.Name = "A19";
			AR20 = IF(MarginAbove>AR20,1,0);
			AR20.Name = "A20";
			// Count of averages the distance sits above, from 0 to 20. If the distance is above
			// the averages of lengths 3 through 42 but not 45 through 60, Total is 14.
			Total = (MarginBelow+AR2+AR3+AR4+AR5+AR6+AR7+AR8+AR9+AR10+AR11+AR12+AR13+AR14+AR15+AR16+AR17+AR18+AR19+AR20);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the count, with its own label and style.
			TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Fixed layout constants: the levels span 0 to 42 in 21 steps, so BandSize = (42 - 0)
			// / 21 = 2. Every band level derives from these three values, so changing any of them
			// moves every row.
			Bandwidth = (FormulaData) 21;
			Bandwidth.Name = "width";
			FormulaData lowest = (FormulaData) 0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData) 42;
			highest.Name = "highest";
			FormulaData BandSize = ((highest-lowest)/Bandwidth);
			BandSize.Name = "BandWidth";
			// Each band level is two units below the previous one, so bandN = 42 - 2N: band1 = 40,
			// band20 = 2, band21 = 0 and band22 = -2. The 22 levels bound 21 rows, one for each
			// flag plus the bottom row for the count's direction.
			FormulaData band1 = (highest-BandSize);
			band1.Name = "band1";
			FormulaData band2 = (band1-BandSize);
			band2.Name = "band2";
			FormulaData band3 = (band2-BandSize);
			band3.Name = "band3";
			FormulaData band4 = (band3-BandSize);
			band4.Name = "band4";
			FormulaData band5 = (band4-BandSize);
			band5.Name = "band5";
			FormulaData band6 = (band5-BandSize);
			band6.Name = "band6";
			FormulaData band7 = (band6-BandSize);
			band7.Name = "band7";
			FormulaData band8 = (band7-BandSize);
			band8.Name = "band8";
			FormulaData band9 = (band8-BandSize);
			band9.Name = "band9";
			FormulaData band10 = (band9-BandSize);
			band10.Name = "band10";
			FormulaData band11 = (band10-BandSize);
			band11.Name = "band11";
			FormulaData band12 = (band11-BandSize);
			band12.Name = "band12";
			FormulaData band13 = (band12-BandSize);
			band13.Name = "band13";
			FormulaData band14 = (band13-BandSize);
			band14.Name = "band14";
			FormulaData band15 = (band14-BandSize);
			band15.Name = "band15";
			FormulaData band16 = (band15-BandSize);
			band16.Name = "band16";
			FormulaData band17 = (band16-BandSize);
			band17.Name = "band17";
			FormulaData band18 = (band17-BandSize);
			band18.Name = "band18";
			FormulaData band19 = (band18-BandSize);
			band19.Name = "band19";
			FormulaData band20 = (band19-BandSize);
			band20.Name = "band20";
			FormulaData band21 = (band20-BandSize);
			band21.Name = "band21";
			FormulaData band22 = (band21-BandSize);
			band22.Name = "band22";
			// The row for the 60-bar flag sits at the top, between band1 (40) and band2 (38). The
			// two tracks swap edges with the flag: when AR20 is 1, track1 is 40 and track2 is 38,
			// and when it is 0 the values reverse. Either way both lines cover the same strip, so
			// the outline stays put and the flag shows only through the fill.
			Itrack1_p20 = IF(AR20==1,band1,band2);
			Itrack1_p20.Name = "track1_AR20";
			Itrack1_p20.SetAttrs("width2,ColorBlack");
			Itrack2_p20 = IF(AR20==1,band2,band1);
			Itrack2_p20.Name = "track2_AR20";
			Itrack2_p20.SetAttrs("width2,ColorBlack");
			// Two fills share the same pair of tracks, one where the flag is 1 and one where it is
			// 0, so each bar's row meets at most one of the two conditions.
			FormulaData gr_20 = FILLRGN(AR20==1,Itrack1_p20,Itrack2_p20);
			gr_20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_20b = FILLRGN(AR20==0,Itrack1_p20,Itrack2_p20);
			gr_20b.SetAttrs("ExtendLR,Brush#FFFF0000");
			// The remaining rows repeat the same pattern one step lower each time. The row for ARn
			// lies between band(21-n) and band(22-n), so the 57-bar flag uses band2 and band3,
			// down to the 3-bar flag between band20 and band21.
			Itrack1_p19 = IF(AR19==1,band2,band3);
			Itrack1_p19.Name = "track1_AR19";
			Itrack1_p19.SetAttrs("width2,ColorBlack");
			Itrack2_p19 = IF(AR19==1,band3,band2);
			Itrack2_p19.Name = "track2_AR19";
			Itrack2_p19.SetAttrs("width2,ColorBlack");
			FormulaData gr_19 = FILLRGN(AR19==1,Itrack1_p19,Itrack2_p19);
			gr_19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_19b = FILLRGN(AR19==0,Itrack1_p19,Itrack2_p19);
			gr_19b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p18 = IF(AR18==1,band3,band4);
			Itrack1_p18.Name = "track1_AR18";
			Itrack1_p18.SetAttrs("width2,ColorBlack");
			Itrack2_p18 = IF(AR18==1,band4,band3);
			Itrack2_p18.Name = "track2_AR18";
			Itrack2_p18.SetAttrs("width2,ColorBlack");
			FormulaData gr_18 = FILLRGN(AR18==1,Itrack1_p18,Itrack2_p18);
			gr_18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_18b = FILLRGN(AR18==0,Itrack1_p18,Itrack2_p18);
			gr_18b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p17 = IF(AR17==1,band4,band5);
			Itrack1_p17.Name = "track1_AR17";
			Itrack1_p17.SetAttrs("width2,ColorBlack");
			Itrack2_p17 = IF(AR17==1,band5,band4);
			Itrack2_p17.Name = "track2_AR17";
			Itrack2_p17.SetAttrs("width2,ColorBlack");
			FormulaData gr_17 = FILLRGN(AR17==1,Itrack1_p17,Itrack2_p17);
			gr_17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_17b = FILLRGN(AR17==0,Itrack1_p17,Itrack2_p17);
			gr_17b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p16 = IF(AR16==1,band5,band6);
			Itrack1_p16.Name = "track1_AR16";
			Itrack1_p16.SetAttrs("width2,ColorBlack");
			Itrack2_p16 = IF(AR16==1,band6,band5);
			Itrack2_p16.Name = "track2_AR16";
			Itrack2_p16.SetAttrs("width2,ColorBlack");
			FormulaData gr_16 = FILLRGN(AR16==1,Itrack1_p16,Itrack2_p16);
			gr_16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_16b = FILLRGN(AR16==0,Itrack1_p16,Itrack2_p16);
			gr_16b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p15 = IF(AR15==1,band6,band7);
			Itrack1_p15.Name = "track1_AR15";
			Itrack1_p15.SetAttrs("width2,ColorBlack");
			Itrack2_p15 = IF(AR15==1,band7,band6);
			Itrack2_p15.Name = "track2_AR15";
			Itrack2_p15.SetAttrs("width2,ColorBlack");
			FormulaData gr_15 = FILLRGN(AR15==1,Itrack1_p15,Itrack2_p15);
			gr_15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_15b = FILLRGN(AR15==0,Itrack1_p15,Itrack2_p15);
			gr_15b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p14 = IF(AR14==1,band7,band8);
			Itrack1_p14.Name = "track1_AR14";
			Itrack1_p14.SetAttrs("width2,ColorBlack");
			Itrack2_p14 = IF(AR14==1,band8,band7);
			Itrack2_p14.Name = "track2_AR14";
			Itrack2_p14.SetAttrs("width2,ColorBlack");
			FormulaData gr_14 = FILLRGN(AR14==1,Itrack1_p14,Itrack2_p14);
			gr_14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_14b = FILLRGN(AR14==0,Itrack1_p14,Itrack2_p14);
			gr_14b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p13 = IF(AR13==1,band8,band9);
			Itrack1_p13.Name = "track1_AR13";
			Itrack1_p13.SetAttrs("width2,ColorBlack");
			Itrack2_p13 = IF(AR13==1,band9,band8);
			Itrack2_p13.Name = "track2_AR13";
			Itrack2_p13.SetAttrs("width2,ColorBlack");
			FormulaData gr_13 = FILLRGN(AR13==1,Itrack1_p13,Itrack2_p13);
			gr_13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_13b = FILLRGN(AR13==0,Itrack1_p13,Itrack2_p13);
			gr_13b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p12 = IF(AR12==1,band9,band10);
			Itrack1_p12.Name = "track1_AR12";
			Itrack1_p12.SetAttrs("width2,ColorBlack");
			Itrack2_p12 = IF(AR12==1,band10,band9);
			Itrack2_p12.Name = "track2_AR12";
			Itrack2_p12.SetAttrs("width2,ColorBlack");
			FormulaData gr_12 = FILLRGN(AR12==1,Itrack1_p12,Itrack2_p12);
			gr_12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_12b = FILLRGN(AR12==0,Itrack1_p12,Itrack2_p12);
			gr_12b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p11 = IF(AR11==1,band10,band11);
			Itrack1_p11.Name = "track1_AR11";
			Itrack1_p11.SetAttrs("width2,ColorBlack");
			Itrack2_p11 = IF(AR11==1,band11,band10);
			Itrack2_p11.Name = "track2_AR11";
			Itrack2_p11.SetAttrs("width2,ColorBlack");
			FormulaData gr_11 = FILLRGN(AR11==1,Itrack1_p11,Itrack2_p11);
			gr_11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData gr_11b = FILLRGN(AR11==0,Itrack1_p11,Itrack2_p11);
			gr_11b.SetAttrs("ExtendLR,Brush#FFFF0000");
			Itrack1_p10 = IF(AR10==1,band11,band12);
			Itrack1_p10.Name = "track1_AR10";
			Itrack1_p10.SetAttrs("width2,ColorBlack");
			Itrack2_p10 = IF(AR10==1,band12,band11);
			Itrack2_p10.Name = "track2_AR10";
			Itrack2_p10.SetAttrs("width2,ColorBlack");
			FormulaData gr_10 = FILLRGN(AR10==1,Itrack1_p10,Itrack2_p10);
			// From the 30-bar flag down to the 3-bar flag, the fills use a second pair of brushes,
			// which sets the ten shorter averages apart from the ten longer rows above.
			gr_10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_10b = FILLRGN(AR10==0,Itrack1_p10,Itrack2_p10);
			gr_10b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p9 = IF(AR9==1,band12,band13);
			Itrack1_p9.Name = "track1_AR9";
			Itrack1_p9.SetAttrs("width2,ColorBlack");
			Itrack2_p9 = IF(AR9==1,band13,band12);
			Itrack2_p9.Name = "track2_AR9";
			Itrack2_p9.SetAttrs("width2,ColorBlack");
			FormulaData gr_9 = FILLRGN(AR9==1,Itrack1_p9,Itrack2_p9);
			gr_9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_9b = FILLRGN(AR9==0,Itrack1_p9,Itrack2_p9);
			gr_9b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p8 = IF(AR8==1,band13,band14);
			Itrack1_p8.Name = "track1_AR8";
			Itrack1_p8.SetAttrs("width2,ColorBlack");
			Itrack2_p8 = IF(AR8==1,band14,band13);
			Itrack2_p8.Name = "track2_AR8";
			Itrack2_p8.SetAttrs("width2,ColorBlack");
			FormulaData gr_8 = FILLRGN(AR8==1,Itrack1_p8,Itrack2_p8);
			gr_8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_8b = FILLRGN(AR8==0,Itrack1_p8,Itrack2_p8);
			gr_8b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p7 = IF(AR7==1,band14,band15);
			Itrack1_p7.Name = "track1_AR7";
			Itrack1_p7.SetAttrs("width2,ColorBlack");
			Itrack2_p7 = IF(AR7==1,band15,band14);
			Itrack2_p7.Name = "track2_AR7";
			Itrack2_p7.SetAttrs("width2,ColorBlack");
			FormulaData gr_7 = FILLRGN(AR7==1,Itrack1_p7,Itrack2_p7);
			gr_7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_7b = FILLRGN(AR7==0,Itrack1_p7,Itrack2_p7);
			gr_7b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p6 = IF(AR6==1,band15,band16);
			Itrack1_p6.Name = "track1_AR6";
			Itrack1_p6.SetAttrs("width2,ColorBlack");
			Itrack2_p6 = IF(AR6==1,band16,band15);
			Itrack2_p6.Name = "track2_AR6";
			Itrack2_p6.SetAttrs("width2,ColorBlack");
			FormulaData gr_6 = FILLRGN(AR6==1,Itrack1_p6,Itrack2_p6);
			gr_6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_6b = FILLRGN(AR6==0,Itrack1_p6,Itrack2_p6);
			gr_6b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p5 = IF(AR5==1,band16,band17);
			Itrack1_p5.Name = "track1_AR5";
			Itrack1_p5.SetAttrs("width2,ColorBlack");
			Itrack2_p5 = IF(AR5==1,band17,band16);
			Itrack2_p5.Name = "track2_AR5";
			Itrack2_p5.SetAttrs("width2,ColorBlack");
			FormulaData gr_5 = FILLRGN(AR5==1,Itrack1_p5,Itrack2_p5);
			gr_5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_5b = FILLRGN(AR5==0,Itrack1_p5,Itrack2_p5);
			gr_5b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p4 = IF(AR4==1,band17,band18);
			Itrack1_p4.Name = "track1_AR4";
			Itrack1_p4.SetAttrs("width2,ColorBlack");
			Itrack2_p4 = IF(AR4==1,band18,band17);
			Itrack2_p4.Name = "track2_AR4";
			Itrack2_p4.SetAttrs("width2,ColorBlack");
			FormulaData gr_4 = FILLRGN(AR4==1,Itrack1_p4,Itrack2_p4);
			gr_4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_4b = FILLRGN(AR4==0,Itrack1_p4,Itrack2_p4);
			gr_4b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p3 = IF(AR3==1,band18,band19);
			Itrack1_p3.Name = "track1_AR3";
			Itrack1_p3.SetAttrs("width2,ColorBlack");
			Itrack2_p3 = IF(AR3==1,band19,band18);
			Itrack2_p3.Name = "track2_AR3";
			Itrack2_p3.SetAttrs("width2,ColorBlack");
			FormulaData gr_3 = FILLRGN(AR3==1,Itrack1_p3,Itrack2_p3);
			gr_3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_3b = FILLRGN(AR3==0,Itrack1_p3,Itrack2_p3);
			gr_3b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			Itrack1_p2 = IF(AR2==1,band19,band20);
			Itrack1_p2.Name = "track1_AR2";
			Itrack1_p2.SetAttrs("width2,ColorBlack");
			Itrack2_p2 = IF(AR2==1,band20,band19);
			Itrack2_p2.Name = "track2_AR2";
			Itrack2_p2.SetAttrs("width2,ColorBlack");
			FormulaData gr_2 = FILLRGN(AR2==1,Itrack1_p2,Itrack2_p2);
			gr_2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_2b = FILLRGN(AR2==0,Itrack1_p2,Itrack2_p2);
			gr_2b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The 3-bar row reads MarginBelow, which holds this flag, and sits just above zero
			// between band20 (2) and band21 (0).
			Itrack1_p1 = IF(MarginBelow==1,band20,band21);
			Itrack1_p1.Name = "track1_AR1";
			Itrack1_p1.SetAttrs("width2,ColorBlack");
			Itrack2_p1 = IF(MarginBelow==1,band21,band20);
			Itrack2_p1.Name = "track2_AR1";
			Itrack2_p1.SetAttrs("width2,ColorBlack");
			FormulaData gr_1 = FILLRGN(MarginBelow==1,Itrack1_p1,Itrack2_p1);
			gr_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData gr_1b = FILLRGN(MarginBelow==0,Itrack1_p1,Itrack2_p1);
			gr_1b.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom row, between band21 (0) and band22 (-2), swaps its edges on whether the
			// count is at least its value on the previous bar. An unchanged count is therefore
			// treated like a rise for the track lines.
			Itrack1_Unity = IF(Total>=REF(Total,1),band21,band22);
			Itrack1_Unity.Name = "track1_AR0";
			Itrack1_Unity.SetAttrs("width2,ColorBlack");
			Itrack2_Unity = IF(Total>=REF(Total,1),band22,band21);
			Itrack2_Unity.Name = "track2_AR0";
			Itrack2_Unity.SetAttrs("width2,ColorBlack");
			// Direction of the count on each bar: 1 when it rose from the previous bar, -1 when it
			// fell and 0 when unchanged. For example, Total going 12, 14, 14, 11 gives 1, 0, -1 on
			// the last three bars.
			BSL0 = IF(Total>REF(Total,1),1,IF(Total<REF(Total,1),-1,0));
			BSL0.Name = "BSL";
			// The onset tests mark the first bar of a run. BSL0==1 & REF(BSL0,1)!=1 holds where
			// the count rises after a bar that did not rise, and the matching -1 test marks the
			// first bar of a fall. This fill passes the rise onset first and the fall onset second
			// to BARSSINCEWITHRESET.
			FormulaData gr = FILLRGN(BARSSINCEWITHRESET(BSL0==1 & REF(BSL0,1)!=1,BSL0==-1 & REF(BSL0,1)!=-1),Itrack1_Unity,Itrack2_Unity);
			gr.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Same two onset tests as the fill above but passed in the opposite order, with its
			// own brush.
			FormulaData gr_b = FILLRGN(BARSSINCEWITHRESET(BSL0==-1 & REF(BSL0,1)!=-1,BSL0==1 & REF(BSL0,1)!=1),Itrack1_Unity,Itrack2_Unity);
			gr_b.SetAttrs("ExtendLR,Brush#FF800000");
			// All 42 track lines, two for each of the 21 rows, are passed to SETTEXTVISIBLE with
			// false. A new row needs the same two calls.
			SETTEXTVISIBLE(Itrack1_p1,false);
			SETTEXTVISIBLE(Itrack2_p1,false);
			SETTEXTVISIBLE(Itrack1_p2,false);
			SETTEXTVISIBLE(Itrack2_p2,false);
			SETTEXTVISIBLE(Itrack1_p3,false);
			SETTEXTVISIBLE(Itrack2_p3,false);
			SETTEXTVISIBLE(Itrack1_p4,false);
			SETTEXTVISIBLE(Itrack2_p4,false);
			SETTEXTVISIBLE(Itrack1_p5,false);
			SETTEXTVISIBLE(Itrack2_p5,false);
			SETTEXTVISIBLE(Itrack1_p6,false);
			SETTEXTVISIBLE(Itrack2_p6,false);
			SETTEXTVISIBLE(Itrack1_p7,false);
			SETTEXTVISIBLE(Itrack2_p7,false);
			SETTEXTVISIBLE(Itrack1_p8,false);
			SETTEXTVISIBLE(Itrack2_p8,false);
			SETTEXTVISIBLE(Itrack1_p9,false);
			SETTEXTVISIBLE(Itrack2_p9,false);
			SETTEXTVISIBLE(Itrack1_p10,false);
			SETTEXTVISIBLE(Itrack2_p10,false);
			SETTEXTVISIBLE(Itrack1_p11,false);
			SETTEXTVISIBLE(Itrack2_p11,false);
			SETTEXTVISIBLE(Itrack1_p12,false);
			SETTEXTVISIBLE(Itrack2_p12,false);
			SETTEXTVISIBLE(Itrack1_p13,false);
			SETTEXTVISIBLE(Itrack2_p13,false);
			SETTEXTVISIBLE(Itrack1_p14,false);
			SETTEXTVISIBLE(Itrack2_p14,false);
			SETTEXTVISIBLE(Itrack1_p15,false);
			SETTEXTVISIBLE(Itrack2_p15,false);
			SETTEXTVISIBLE(Itrack1_p16,false);
			SETTEXTVISIBLE(Itrack2_p16,false);
			SETTEXTVISIBLE(Itrack1_p17,false);
			SETTEXTVISIBLE(Itrack2_p17,false);
			SETTEXTVISIBLE(Itrack1_p18,false);
			SETTEXTVISIBLE(Itrack2_p18,false);
			SETTEXTVISIBLE(Itrack1_p19,false);
			SETTEXTVISIBLE(Itrack2_p19,false);
			SETTEXTVISIBLE(Itrack1_p20,false);
			SETTEXTVISIBLE(Itrack2_p20,false);
			SETTEXTVISIBLE(Itrack1_Unity,false);
			SETTEXTVISIBLE(Itrack2_Unity,false);
			// The package holds 84 series in groups of four, row by row from the 60-bar flag at
			// the top to the count-direction row at the bottom. Each group is track1, track2, the
			// fill for flag 1 (or a rise onset), then the fill for flag 0 (or a fall onset).
			return new FormulaPackage(new FormulaData[]{Itrack1_p20,Itrack2_p20,gr_20,gr_20b,Itrack1_p19,Itrack2_p19,gr_19,gr_19b,Itrack1_p18,Itrack2_p18,gr_18,gr_18b,Itrack1_p17,Itrack2_p17,gr_17,gr_17b,Itrack1_p16,Itrack2_p16,gr_16,gr_16b,Itrack1_p15,Itrack2_p15,gr_15,gr_15b,Itrack1_p14,Itrack2_p14,gr_14,gr_14b,Itrack1_p13,Itrack2_p13,gr_13,gr_13b,Itrack1_p12,Itrack2_p12,gr_12,gr_12b,Itrack1_p11,Itrack2_p11,gr_11,gr_11b,Itrack1_p10,Itrack2_p10,gr_10,gr_10b,Itrack1_p9,Itrack2_p9,gr_9,gr_9b,Itrack1_p8,Itrack2_p8,gr_8,gr_8b,Itrack1_p7,Itrack2_p7,gr_7,gr_7b,Itrack1_p6,Itrack2_p6,gr_6,gr_6b,Itrack1_p5,Itrack2_p5,gr_5,gr_5b,Itrack1_p4,Itrack2_p4,gr_4,gr_4b,Itrack1_p3,Itrack2_p3,gr_3,gr_3b,Itrack1_p2,Itrack2_p2,gr_2,gr_2b,Itrack1_p1,Itrack2_p1,gr_1,gr_1b,Itrack1_Unity,Itrack2_Unity,gr,gr_b},"");
		}
		/// <summary>
		/// Display name reported for the formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Binary";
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
