/*
 * Builds a chart panel of 21 stacked strips from close and volume data, each strip filled with one
 * of two brushes per bar. Run signs each bar's volume by the close-to-close direction and divides
 * its EMA by the EMA of plain volume for periods 5, 10 … 100. Each ratio becomes a 0/1 flag for
 * "at or above zero", and the twenty flags are summed into Total. Fixed levels two units apart,
 * from 40 down to -2, give one strip per flag, with the 100-period strip on top and the 5-period
 * strip at the bottom. A last strip below those shows whether Total rose or fell from the previous
 * bar, and Run returns every strip's two track lines and two complementary fills.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class listed under the "HK" category; all of its work happens in one call to Run,
	/// and it keeps no state of its own beyond the provider assigned there.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Oracle_Bands_20_VZO_5_Thru_100_Bands : FormulaBase
    {	
		public HK_Oracle_Bands_20_VZO_5_Thru_100_Bands() {
		}

		/// <summary>
		/// Builds every series in one pass over the whole provider. The order is: signed volume,
		/// twenty oscillator ratios, twenty flags, their sum, the fixed band levels, then one strip
		/// per flag plus one for the sum. Later steps use only values built earlier in this method.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{	
			// The rest of Run reads this.C and this.V, so the provider is assigned before anything
			// else.
			this.DataProvider = DP;

			// Signed volume per bar. A close above the previous close keeps the volume positive;
			// an equal or lower close makes it negative. Example: volume 1000 with close 10.5
			// after 10.0 gives 1000, and close 10.0 after 10.0 gives -1000, so unchanged bars
			// count on the negative side.
			FormulaData R             = IF(this.C > REF(this.C, 1), this.V, -this.V);		R.Name = "R";

			// Ratio of smoothed signed volume to smoothed volume, scaled by 100. Each bar's R is
			// either +V or -V, and both EMAs use the same period, so the result stays between -100
			// and 100. Example: EMA(R,5) = 300 and EMA(V,5) = 1200 gives 300 / 1200 * 100 = 25.
			FormulaData VZO1          = EMA(R, 5) / EMA(this.V,  5) * 100;				VZO1.Name = "VZO1";
			FormulaData VZO2          = EMA(R, 10) / EMA(this.V, 10) * 100;				VZO2.Name = "VZO2";
			FormulaData VZO3          = EMA(R, 15) / EMA(this.V, 15) * 100;				VZO3.Name = "VZO3";
			FormulaData VZO4          = EMA(R, 20) / EMA(this.V, 20) * 100;				VZO4.Name = "VZO4";
			FormulaData VZO5          = EMA(R, 25) / EMA(this.V, 25) * 100;				VZO5.Name = "VZO5";
			FormulaData VZO6          = EMA(R, 30) / EMA(this.V, 30) * 100;				VZO6.Name = "VZO6";
			FormulaData VZO7          = EMA(R, 35) / EMA(this.V, 35) * 100;				VZO7.Name = "VZO7";
			FormulaData VZO8          = EMA(R, 40) / EMA(this.V, 40) * 100;				VZO8.Name = "VZO8";
			FormulaData VZO9          = EMA(R, 45) / EMA(this.V, 45) * 100;				VZO9.Name = "VZO9";
			FormulaData VZO10         = EMA(R, 50) / EMA(this.V, 50) * 100;				VZO10.Name = "VZO10";
			FormulaData VZO11         = EMA(R, 55) / EMA(this.V, 55) * 100;				VZO11.Name = "VZO11";
			FormulaData VZO12         = EMA(R, 60) / EMA(this.V, 60) * 100;				VZO12.Name = "VZO12";
			FormulaData VZO13         = EMA(R, 65) / EMA(this.V, 65) * 100;				VZO13.Name = "VZO13";
			FormulaData VZO14         = EMA(R, 70) / EMA(this.V, 70) * 100;				VZO14.Name = "VZO14";
			FormulaData VZO15         = EMA(R, 75) / EMA(this.V, 75) * 100;				VZO15.Name = "VZO15";
			FormulaData VZO16         = EMA(R, 80) / EMA(this.V, 80) * 100;				VZO16.Name = "VZO16";
			FormulaData VZO17         = EMA(R, 85) / EMA(this.V, 85) * 100;				VZO17.Name = "VZO17";
			FormulaData VZO18         = EMA(R, 90) / EMA(this.V, 90) * 100;				VZO18.Name = "VZO18";
			FormulaData VZO19         = EMA(R, 95) / EMA(this.V, 95) * 100;				VZO19.Name = "VZO19";
			// The twenty periods run from 5 to 100 in steps of 5, so VZOk uses period 5·k. VZO20
			// is the slowest of them and VZO1 the fastest.
			FormulaData VZO20         = EMA(R, 100) / EMA(this.V, 100) * 100;				VZO20.Name = "VZO20";

			// Flag is 1 when the ratio is at or above zero and 0 otherwise, so a ratio of exactly
			// 0 counts as up. Every A value is therefore only ever 0 or 1, which the strip
			// conditions below rely on.
			FormulaData A1            = IF(VZO1 >=0, 1, 0);									A1.Name = "A1";
			FormulaData A2            = IF(VZO2 >=0, 1, 0);								    A2.Name = "A2";
			FormulaData A3            = IF(VZO3 >=0, 1, 0);									A3.Name = "A3";
			FormulaData A4            = IF(VZO4 >=0, 1, 0);								    A4.Name = "A4";
			FormulaData A5            = IF(VZO5 >=0, 1, 0);									A5.Name = "A5";
			FormulaData A6            = IF(VZO6 >=0, 1, 0);									A6.Name = "A6";
			FormulaData A7            = IF(VZO7 >=0, 1, 0);									A7.Name = "A7";
			FormulaData A8            = IF(VZO8 >=0, 1, 0);								    A8.Name = "A8";
			FormulaData A9            = IF(VZO9 >=0, 1, 0);									A9.Name = "A9";
			FormulaData A10           = IF(VZO10 >=0, 1, 0);									A10.Name = "A10";
			FormulaData A11           = IF(VZO11 >=0, 1, 0);								    A11.Name = "A11";
			FormulaData A12           = IF(VZO12 >=0, 1, 0);								    A12.Name = "A12";
			FormulaData A13           = IF(VZO13 >=0, 1, 0);								    A13.Name = "A13";
			FormulaData A14           = IF(VZO14 >=0, 1, 0);								    A14.Name = "A14";
			FormulaData A15           = IF(VZO15 >=0, 1, 0);								    A15.Name = "A15";
			FormulaData A16           = IF(VZO16 >=0, 1, 0);								    A16.Name = "A16";
			FormulaData A17           = IF(VZO17 >=0, 1, 0);								    A17.Name = "A17";
			FormulaData A18           = IF(VZO18 >=0, 1, 0);								    A18.Name = "A18";
			FormulaData A19           = IF(VZO19 >=0, 1, 0);								    A19.Name = "A19";
			FormulaData A20           = IF(VZO20 >=0, 1, 0);								    A20.Name = "A20";

			// Count of periods whose ratio is at or above zero, ranging from 0 to 20. Example: if
			// 13 of the twenty ratios are non-negative on a bar, Total is 13 there.
			FormulaData Total         =  A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;	Total.Name = "Total";  Total.SetAttrs("Width3,ColorBlack");	// Make lines thicker

			FormulaData TotalA        = MA(Total, 5);	TotalA.Name = "TotalA";  TotalA.SetAttrs("Width3,ColorRed");

			// The three constants fix the vertical layout of the strips. They are constant series,
			// so every band level is the same on each bar.
			FormulaData width  = 21;							width.Name = "width";
			FormulaData lowest = 0;						    lowest.Name = "lowest";
			FormulaData highest= 42;						    highest.Name = "highest";

			// (42 - 0) / 21 = 2, so each strip is two units tall.
			FormulaData BandWidth     = (highest - lowest) / width;			BandWidth.Name = "BandWidth";
			// Each band is one BandWidth below the previous one, so bandk = 42 - 2k. That gives
			// band1 = 40, band20 = 2, band21 = 0 and band22 = -2. The 22 levels bound 21 strips:
			// twenty for the flags and one for Total.
			FormulaData band1         = highest - BandWidth;				band1.Name = "band1";
			FormulaData band2         = band1 - BandWidth;					band2.Name = "band2";
			FormulaData band3         = band2 - BandWidth;					band3.Name = "band3";
			FormulaData band4         = band3 - BandWidth;					band4.Name = "band4";
			FormulaData band5         = band4 - BandWidth;					band5.Name = "band5";
			FormulaData band6         = band5 - BandWidth;					band6.Name = "band6";
			FormulaData band7         = band6 - BandWidth;					band7.Name = "band7";
			FormulaData band8         = band7 - BandWidth;					band8.Name = "band8";
			FormulaData band9         = band8 - BandWidth;					band9.Name = "band9";
			FormulaData band10        = band9 - BandWidth;					band10.Name = "band10";
			FormulaData band11        = band10 - BandWidth;				    band11.Name = "band11";
			FormulaData band12        = band11 - BandWidth;				    band12.Name = "band12";
			FormulaData band13        = band12 - BandWidth;				    band13.Name = "band13";
			FormulaData band14        = band13 - BandWidth;				    band14.Name = "band14";
			FormulaData band15        = band14 - BandWidth;				    band15.Name = "band15";
			FormulaData band16        = band15 - BandWidth;				    band16.Name = "band16";
			FormulaData band17        = band16 - BandWidth;				    band17.Name = "band17";
			FormulaData band18        = band17 - BandWidth;				    band18.Name = "band18";
			FormulaData band19        = band18 - BandWidth;				    band19.Name = "band19";
			FormulaData band20        = band19 - BandWidth;				    band20.Name = "band20";
			FormulaData band21        = band20 - BandWidth;				    band21.Name = "band21";
			FormulaData band22        = band21 - BandWidth;				    band22.Name = "band22";

			// The strip for the 100-period flag sits between band1 (40) and band2 (38). When A20
			// is 1, track1 is 40 and track2 is 38; when A20 is 0, the two are swapped to 38 and
			// 40. Either way the pair spans the same two-unit strip.
			FormulaData track1_AR20   = IF(A20 == 1, band1, band2);							track1_AR20.Name = "track1_AR20";	track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20   = IF(A20 == 1, band2, band1);							track2_AR20.Name = "track2_AR20";	track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills use opposite conditions on a value that is only 0 or 1, so on each bar
			// exactly one of them covers the strip. Which brush shows there depends on that flag
			// alone.
			FormulaData ARBLUE_20     = this.FILLRGN(A20 == 1, track1_AR20, track2_AR20);			ARBLUE_20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_20      = this.FILLRGN(A20 == 0, track1_AR20, track2_AR20);			ARRED_20.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Each next block moves down one BandWidth and uses the next shorter period. A19 gets
			// band2 to band3 (38 to 36), A18 gets 36 to 34, and so on. Adding or removing a period
			// means shifting every band index below it and changing width to match.
			FormulaData track1_AR19   = IF(A19 == 1, band2, band3);							track1_AR19.Name = "track1_AR19";	track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19   = IF(A19 == 1, band3, band2);							track2_AR19.Name = "track2_AR19";	track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_19     = this.FILLRGN(A19 == 1, track1_AR19, track2_AR19);			ARBLUE_19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_19      = this.FILLRGN(A19 == 0, track1_AR19, track2_AR19);			ARRED_19.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR18   = IF(A18 == 1, band3, band4);							track1_AR18.Name = "track1_AR18";	track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18   = IF(A18 == 1, band4, band3);							track2_AR18.Name = "track2_AR18";	track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_18     = this.FILLRGN(A18 == 1, track1_AR18, track2_AR18);			ARBLUE_18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_18      = this.FILLRGN(A18 == 0, track1_AR18, track2_AR18);			ARRED_18.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR17   = IF(A17 == 1, band4, band5);							track1_AR17.Name = "track1_AR17";	track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17   = IF(A17 == 1, band5, band4);							track2_AR17.Name = "track2_AR17";	track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_17     = this.FILLRGN(A17 == 1, track1_AR17, track2_AR17);			ARBLUE_17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_17      = this.FILLRGN(A17 == 0, track1_AR17, track2_AR17);			ARRED_17.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR16   = IF(A16 == 1, band5, band6);							track1_AR16.Name = "track1_AR16";	track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16   = IF(A16 == 1, band6, band5);							track2_AR16.Name = "track2_AR16";	track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_16     = this.FILLRGN(A16 == 1, track1_AR16, track2_AR16);			ARBLUE_16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_16      = this.FILLRGN(A16 == 0, track1_AR16, track2_AR16);			ARRED_16.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR15   = IF(A15 == 1, band6, band7);							track1_AR15.Name = "track1_AR15";	track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15   = IF(A15 == 1, band7, band6);							track2_AR15.Name = "track2_AR15";	track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_15     = this.FILLRGN(A15 == 1, track1_AR15, track2_AR15);			ARBLUE_15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_15      = this.FILLRGN(A15 == 0, track1_AR15, track2_AR15);			ARRED_15.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR14   = IF(A14 == 1, band7, band8);							track1_AR14.Name = "track1_AR14";	track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14   = IF(A14 == 1, band8, band7);							track2_AR14.Name = "track2_AR14";	track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_14     = this.FILLRGN(A14 == 1, track1_AR14, track2_AR14);			ARBLUE_14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_14      = this.FILLRGN(A14 == 0, track1_AR14, track2_AR14);			ARRED_14.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR13   = IF(A13 == 1, band8, band9);							track1_AR13.Name = "track1_AR13";	track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13   = IF(A13 == 1, band9, band8);							track2_AR13.Name = "track2_AR13";	track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_13     = this.FILLRGN(A13 == 1, track1_AR13, track2_AR13);			ARBLUE_13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_13      = this.FILLRGN(A13 == 0, track1_AR13, track2_AR13);			ARRED_13.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR12   = IF(A12 == 1, band9, band10);							track1_AR12.Name = "track1_AR12";	track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12   = IF(A12 == 1, band10, band9);							track2_AR12.Name = "track2_AR12";	track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_12     = this.FILLRGN(A12 == 1, track1_AR12, track2_AR12);			ARBLUE_12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_12      = this.FILLRGN(A12 == 0, track1_AR12, track2_AR12);			ARRED_12.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR11   = IF(A11 == 1, band10, band11);							track1_AR11.Name = "track1_AR11";	track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11   = IF(A11 == 1, band11, band10);							track2_AR11.Name = "track2_AR11";	track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_11     = this.FILLRGN(A11 == 1, track1_AR11, track2_AR11);			ARBLUE_11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData ARRED_11      = this.FILLRGN(A11 == 0, track1_AR11, track2_AR11);			ARRED_11.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR10   = IF(A10 == 1, band11, band12);							track1_AR10.Name = "track1_AR10";	track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10   = IF(A10 == 1, band12, band11);							track2_AR10.Name = "track2_AR10";	track2_AR10.SetAttrs("width2,ColorBlack");
			// From this strip down, the two fills use a different pair of brush strings than the
			// strips for A11 to A20. This splits the panel into a longer-period upper half and a
			// shorter-period lower half.
			FormulaData ARBLUE_10     = this.FILLRGN(A10 == 1, track1_AR10, track2_AR10);			ARBLUE_10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_10      = this.FILLRGN(A10 == 0, track1_AR10, track2_AR10);			ARRED_10.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR9    = IF(A9 == 1, band12, band13);							track1_AR9.Name = "track1_AR9";		track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9    = IF(A9 == 1, band13, band12);							track2_AR9.Name = "track2_AR9";		track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_9      = this.FILLRGN(A9 == 1, track1_AR9, track2_AR9);				ARBLUE_9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_9       = this.FILLRGN(A9 == 0, track1_AR9, track2_AR9);				ARRED_9.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR8    = IF(A8 == 1, band13, band14);							track1_AR8.Name = "track1_AR8";		track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8    = IF(A8 == 1, band14, band13);							track2_AR8.Name = "track2_AR8";		track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_8      = this.FILLRGN(A8 == 1, track1_AR8, track2_AR8);				ARBLUE_8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_8       = this.FILLRGN(A8 == 0, track1_AR8, track2_AR8);				ARRED_8.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR7    = IF(A7 == 1, band14, band15);							track1_AR7.Name = "track1_AR7";		track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7    = IF(A7 == 1, band15, band14);							track2_AR7.Name = "track2_AR7";		track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_7      = this.FILLRGN(A7 == 1, track1_AR7, track2_AR7);				ARBLUE_7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_7       = this.FILLRGN(A7 == 0, track1_AR7, track2_AR7);				ARRED_7.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR6    = IF(A6 == 1, band15, band16);							track1_AR6.Name = "track1_AR6";		track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6    = IF(A6 == 1, band16, band15);							track2_AR6.Name = "track2_AR6";		track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_6      = this.FILLRGN(A6 == 1, track1_AR6, track2_AR6);				ARBLUE_6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_6       = this.FILLRGN(A6 == 0, track1_AR6, track2_AR6);				ARRED_6.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR5    = IF(A5 == 1, band16, band17);							track1_AR5.Name = "track1_AR5";		track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5    = IF(A5 == 1, band17, band16);							track2_AR5.Name = "track2_AR5";		track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_5      = this.FILLRGN(A5 == 1, track1_AR5, track2_AR5);				ARBLUE_5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_5       = this.FILLRGN(A5 == 0, track1_AR5, track2_AR5);				ARRED_5.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR4    = IF(A4 == 1, band17, band18);							track1_AR4.Name = "track1_AR4";		track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4    = IF(A4 == 1, band18, band17);							track2_AR4.Name = "track2_AR4";		track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_4      = this.FILLRGN(A4 == 1, track1_AR4, track2_AR4);				ARBLUE_4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_4       = this.FILLRGN(A4 == 0, track1_AR4, track2_AR4);				ARRED_4.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR3    = IF(A3 == 1, band18, band19);							track1_AR3.Name = "track1_AR3";		track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3    = IF(A3 == 1, band19, band18);							track2_AR3.Name = "track2_AR3";		track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_3      = this.FILLRGN(A3 == 1, track1_AR3, track2_AR3);				ARBLUE_3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_3       = this.FILLRGN(A3 == 0, track1_AR3, track2_AR3);				ARRED_3.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR2    = IF(A2 == 1, band19, band20);							track1_AR2.Name = "track1_AR2";		track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2    = IF(A2 == 1, band20, band19);							track2_AR2.Name = "track2_AR2";		track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_2      = this.FILLRGN(A2 == 1, track1_AR2, track2_AR2);				ARBLUE_2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_2       = this.FILLRGN(A2 == 0, track1_AR2, track2_AR2);				ARRED_2.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// Lowest flag strip: the 5-period flag fills between band20 (2) and band21 (0).
			FormulaData track1_AR1    = IF(A1 == 1, band20, band21);							track1_AR1.Name = "track1_AR1";		track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1    = IF(A1 == 1, band21, band20);							track2_AR1.Name = "track2_AR1";		track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData ARBLUE_1      = this.FILLRGN(A1 == 1, track1_AR1, track2_AR1);				ARBLUE_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData ARRED_1       = this.FILLRGN(A1 == 0, track1_AR1, track2_AR1);				ARRED_1.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// Bottom strip between band21 (0) and band22 (-2), driven by the change in Total
			// rather than a flag. An unchanged Total counts as rising. Example: Total 12 after 12
			// selects the rising layout, while 11 after 12 selects the falling one.
			FormulaData track1_AR0    = IF(Total >= REF(Total, 1), band21, band22);		track1_AR0.Name = "track1_AR0";     track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0    = IF(Total >= REF(Total, 1), band22, band21);		track2_AR0.Name = "track2_AR0";     track2_AR0.SetAttrs("width2,ColorBlack");
			// The conditions >= and < on the same pair of values are complementary, so exactly one
			// of these two fills covers the bottom strip on each bar.
			FormulaData ARGREEN       = this.FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);	ARGREEN.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData ARRED_0       = this.FILLRGN(Total < REF(Total, 1),  track1_AR0, track2_AR0);	ARRED_0.SetAttrs("ExtendLR,Brush#FF800000");

			// Text is hidden for all 42 track series, the two boundary lines of each of the 21
			// strips. The fill series returned next to them get no such call.
			this.SETTEXTVISIBLE(track1_AR1,    false);
			this.SETTEXTVISIBLE(track2_AR1,    false);
			this.SETTEXTVISIBLE(track1_AR2,    false);
			this.SETTEXTVISIBLE(track2_AR2,    false);
			this.SETTEXTVISIBLE(track1_AR3,    false);
			this.SETTEXTVISIBLE(track2_AR3,    false);
			this.SETTEXTVISIBLE(track1_AR4,    false);
			this.SETTEXTVISIBLE(track2_AR4,    false);
			this.SETTEXTVISIBLE(track1_AR5,    false);
			this.SETTEXTVISIBLE(track2_AR5,    false);
			this.SETTEXTVISIBLE(track1_AR6,    false);
			this.SETTEXTVISIBLE(track2_AR6,    false);
			this.SETTEXTVISIBLE(track1_AR7,    false);
			this.SETTEXTVISIBLE(track2_AR7,    false);
			this.SETTEXTVISIBLE(track1_AR8,    false);
			this.SETTEXTVISIBLE(track2_AR8,    false);
			this.SETTEXTVISIBLE(track1_AR9,    false);
			this.SETTEXTVISIBLE(track2_AR9,    false);
			this.SETTEXTVISIBLE(track1_AR10,   false);
			this.SETTEXTVISIBLE(track2_AR10,   false);
			this.SETTEXTVISIBLE(track1_AR11,   false);
			this.SETTEXTVISIBLE(track2_AR11,   false);
			this.SETTEXTVISIBLE(track1_AR12,   false);
			this.SETTEXTVISIBLE(track2_AR12,   false);
			this.SETTEXTVISIBLE(track1_AR13,   false);
			this.SETTEXTVISIBLE(track2_AR13,   false);
			this.SETTEXTVISIBLE(track1_AR14,   false);
			this.SETTEXTVISIBLE(track2_AR14,   false);
			this.SETTEXTVISIBLE(track1_AR15,   false);
			this.SETTEXTVISIBLE(track2_AR15,   false);
			this.SETTEXTVISIBLE(track1_AR16,   false);
			this.SETTEXTVISIBLE(track2_AR16,   false);
			this.SETTEXTVISIBLE(track1_AR17,   false);
			this.SETTEXTVISIBLE(track2_AR17,   false);
			this.SETTEXTVISIBLE(track1_AR18,   false);
			this.SETTEXTVISIBLE(track2_AR18,   false);
			this.SETTEXTVISIBLE(track1_AR19,   false);
			this.SETTEXTVISIBLE(track2_AR19,   false);
			this.SETTEXTVISIBLE(track1_AR20,   false);
			this.SETTEXTVISIBLE(track2_AR20,   false);
			this.SETTEXTVISIBLE(track1_AR0,   false);
			this.SETTEXTVISIBLE(track2_AR0,   false);
		
		// The order of this list sets the draw order. The A flags, the VZO lines and Total are not
		// returned, so they are not output, although Total still drives the bottom row.
		return new FormulaPackage (
			new FormulaData[] {
					track1_AR20
					,track2_AR20
					,ARBLUE_20
					,ARRED_20
					,track1_AR19
					,track2_AR19
					,ARBLUE_19
					,ARRED_19
					,track1_AR18
					,track2_AR18
					,ARBLUE_18
					,ARRED_18
					,track1_AR17
					,track2_AR17
					,ARBLUE_17
					,ARRED_17
					,track1_AR16
					,track2_AR16
					,ARBLUE_16
					,ARRED_16
					,track1_AR15
					,track2_AR15
					,ARBLUE_15
					,ARRED_15
					,track1_AR14
					,track2_AR14
					,ARBLUE_14
					,ARRED_14
					,track1_AR13
					,track2_AR13
					,ARBLUE_13
					,ARRED_13
					,track1_AR12
					,track2_AR12
					,ARBLUE_12
					,ARRED_12
					,track1_AR11
					,track2_AR11
					,ARBLUE_11
					,ARRED_11
					,track1_AR10
					,track2_AR10
					,ARBLUE_10
					,ARRED_10
					,track1_AR9
					,track2_AR9
					,ARBLUE_9
					,ARRED_9
					,track1_AR8
					,track2_AR8
					,ARBLUE_8
					,ARRED_8
					,track1_AR7
					,track2_AR7
					,ARBLUE_7
					,ARRED_7
					,track1_AR6
					,track2_AR6
					,ARBLUE_6
					,ARRED_6
					,track1_AR5
					,track2_AR5
					,ARBLUE_5
					,ARRED_5
					,track1_AR4
					,track2_AR4
					,ARBLUE_4
					,ARRED_4
					,track1_AR3
					,track2_AR3
					,ARBLUE_3
					,ARRED_3
					,track1_AR2
					,track2_AR2
					,ARBLUE_2
					,ARRED_2
					,track1_AR1
					,track2_AR1
					,ARBLUE_1
					,ARRED_1
					,track1_AR0
					,track2_AR0
					,ARGREEN
					,ARRED_0

			}
			, ""
			);
		}

		/// <summary>
		/// Display name shown for this formula. The description is left empty.
		/// </summary>
		public override string LongName => "Bands";
        public override string Description => "";
    }
}
