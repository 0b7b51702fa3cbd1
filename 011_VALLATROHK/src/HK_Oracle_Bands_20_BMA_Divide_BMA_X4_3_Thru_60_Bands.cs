/*
 * Smooths the bar midpoint, (OPEN + CLOSE) / 2, with BUTTERWORTHFILTER_2POLE at 35 periods and
 * turns twenty of them into 1/0 flags, each comparing a filter with one four times its period.
 * Every flag drives one horizontal strip on a fixed scale from -2 to 40. Each strip is two
 * boundary lines that trade levels when the flag flips, plus two fills whose conditions pick a
 * brush by the flag's value. The count of flags at 1 drives one more strip at the bottom, filled
 * by whether that count is rising or falling. Run does all the work in one pass, and only the
 * series placed in the returned FormulaPackage are handed back, ordered from the top strip down
 * and ending with the two trend fills.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	// This file contains your Custom Indicator script.
	// The base class is FormulaBase - all scripts inherit from this class.

	/// <summary>
	/// Plots twenty filter-ratio bands and a trend band for the total of the ratios.
	/// </summary>
	/// 
    [JalveVel.Edge.UserCategory("HK")] 
	public class HK_Oracle_Bands_20_BMA_Divide_BMA_X4_3_Thru_60_Bands : FormulaBase
	{
        /// <summary>
        /// Each call rebuilds every series from DP. The class has no fields, so nothing carries
        /// over between calls. Every local below is built only from series created above it, so the
        /// statement order cannot be rearranged freely.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
		{
			// Establish Data Range
			base.DataProvider = DP;

            // t1 through t20 filter the midpoint at periods 3, 6, 9 and so on up to 60, in steps
            // of 3. For example, a bar with open 100 and close 104 feeds 102 into every filter.
            // These twenty serve as the short side of the flags, and t4, t8, t12, t16 and t20 also
            // serve as the long side of sq1 to sq5.
            FormulaData t1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
			t1.Name = "B1";
			FormulaData t2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
			t2.Name = "B2";
			FormulaData t3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
			t3.Name = "B3";
			FormulaData t4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			t4.Name = "B4";
			FormulaData t5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
			t5.Name = "B5";
			FormulaData t6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
			t6.Name = "B6";
			FormulaData t7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
			t7.Name = "B7";
			FormulaData t8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
			t8.Name = "B8";
			FormulaData t9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
			t9.Name = "B9";
			FormulaData t10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
			t10.Name = "B10";
			FormulaData t11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
			t11.Name = "B11";
			FormulaData t12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
			t12.Name = "B12";
			FormulaData t13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
			t13.Name = "B13";
			FormulaData t14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
			t14.Name = "B14";
			FormulaData t15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
			t15.Name = "B15";
			FormulaData t16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
			t16.Name = "B16";
			FormulaData t17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
			t17.Name = "B17";
			FormulaData t18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
			t18.Name = "B18";
			FormulaData t19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
			t19.Name = "B19";
			FormulaData t20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
			t20.Name = "B20";
			// From t21 on, the period step changes from 3 to 12, giving 72, 84 and so on up to 240
			// for t35. These fifteen filters are used only as the long side of sq6 through sq20.
			FormulaData t21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
			t21.Name = "B21";
			FormulaData t22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84);
			t22.Name = "B22";
			FormulaData t23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
			t23.Name = "B23";
			FormulaData t24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
			t24.Name = "B24";
			FormulaData t25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
			t25.Name = "B25";
			FormulaData t26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 132);
			t26.Name = "B26";
			FormulaData t27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
			t27.Name = "B27";
			FormulaData t28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 156);
			t28.Name = "B28";
			FormulaData t29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 168);
			t29.Name = "B29";
			FormulaData t30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
			t30.Name = "B30";
			FormulaData t31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 192);
			t31.Name = "B31";
			FormulaData t32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 204);
			t32.Name = "B32";
			FormulaData t33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 216);
			t33.Name = "B33";
			FormulaData t34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 228);
			t34.Name = "B34";
			FormulaData t35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240);
			t35.Name = "B35";
			
			// Each flag divides a filter by the one whose period is four times longer. sq1 pairs 3
			// with 12 (t4), sq5 pairs 15 with 60 (t20), sq6 pairs 18 with 72 (t21), and sq20 pairs
			// 60 with 240 (t35). The test is strict. If t1 is 101 and t4 is 100, the ratio 1.01
			// gives 1, but equal values give a ratio of 1 and therefore 0.
			FormulaData sq1=IF((t1/t4)>1,1,0); sq1.Name="A1";
			FormulaData sq2=IF((t2/t8)>1,1,0); sq2.Name="A2";
			FormulaData sq3=IF((t3/t12)>1,1,0); sq3.Name="A3";
			FormulaData sq4=IF((t4/t16)>1,1,0); sq4.Name="A4";
			FormulaData sq5=IF((t5/t20)>1,1,0); sq5.Name="A5";
			FormulaData sq6=IF((t6/t21)>1,1,0); sq6.Name="A6";
			FormulaData sq7=IF((t7/t22)>1,1,0); sq7.Name="A7";
			FormulaData sq8=IF((t8/t23)>1,1,0); sq8.Name="A8";
			FormulaData sq9=IF((t9/t24)>1,1,0); sq9.Name="A9";
			FormulaData sq10=IF((t10/t25)>1,1,0); sq10.Name="A10";
			FormulaData sq11=IF((t11/t26)>1,1,0); sq11.Name="A11";
			FormulaData sq12=IF((t12/t27)>1,1,0); sq12.Name="A12";
			FormulaData sq13=IF((t13/t28)>1,1,0); sq13.Name="A13";
			FormulaData sq14=IF((t14/t29)>1,1,0); sq14.Name="A14";
			FormulaData sq15=IF((t15/t30)>1,1,0); sq15.Name="A15";
			FormulaData sq16=IF((t16/t31)>1,1,0); sq16.Name="A16";
			FormulaData sq17=IF((t17/t32)>1,1,0); sq17.Name="A17";
			FormulaData sq18=IF((t18/t33)>1,1,0); sq18.Name="A18";
			FormulaData sq19=IF((t19/t34)>1,1,0); sq19.Name="A19";
			FormulaData sq20=IF((t20/t35)>1,1,0); sq20.Name="A20";			
			// Because every flag is exactly 0 or 1, total counts the flags at 1 and stays within 0
			// to 20. For example, if thirteen short filters sit above their long partners, total
			// is 13. Bar-to-bar changes in total drive the bottom strip further down.
			FormulaData total = sq1+sq2+sq3+sq4+sq5+sq6+sq7+sq8+sq9+sq10+sq11+sq12+sq13+sq14+sq15+sq16+sq17+sq18+sq19+sq20;
			total.Name="Total"; total.SetAttrs("Width3,ColorBlack");
            FormulaData totMA = MA(total, 5);
			totMA.Name="TotalA"; totMA.SetAttrs("Width3,ColorRed");

			// These three constants fix the vertical scale, not any price level. BandWidth works
			// out to (42 - 0) / 21 = 2. Changing width or highest moves every band level below,
			// because each band is derived from these values.
			FormulaData width = 21; width.Name="width";
			FormulaData lowest = 0; lowest.Name="lowest";
			FormulaData highest = 42; highest.Name="highest";
            FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";

			// Each band subtracts one BandWidth from the band before it, so bandN equals 42 - 2N.
			// This gives band1 = 40, band2 = 38, band20 = 2, band21 = 0 and band22 = -2. No line
			// is ever drawn at highest itself, so the top strip ends at 40.
			FormulaData band1 = highest - BandWidth; band1.Name="band1";
			FormulaData band2 = band1 - BandWidth; band2.Name="band2";
			FormulaData band3 = band2 - BandWidth; band3.Name="band3";
			FormulaData band4 = band3 - BandWidth; band4.Name="band4";
			FormulaData band5 = band4 - BandWidth; band5.Name="band5";
			FormulaData band6 = band5 - BandWidth; band6.Name="band6";
			FormulaData band7 = band6 - BandWidth; band7.Name="band7";
			FormulaData band8 = band7 - BandWidth; band8.Name="band8";
			FormulaData band9 = band8 - BandWidth; band9.Name="band9";
			FormulaData band10 = band9 - BandWidth; band10.Name="band10";
			FormulaData band11 = band10 - BandWidth; band11.Name="band11";
			FormulaData band12 = band11 - BandWidth; band12.Name="band12";
			FormulaData band13 = band12 - BandWidth; band13.Name="band13";
			FormulaData band14 = band13 - BandWidth; band14.Name="band14";
			FormulaData band15 = band14 - BandWidth; band15.Name="band15";
			FormulaData band16 = band15 - BandWidth; band16.Name="band16";
			FormulaData band17 = band16 - BandWidth; band17.Name="band17";
			FormulaData band18 = band17 - BandWidth; band18.Name="band18";
			FormulaData band19 = band18 - BandWidth; band19.Name="band19";
			FormulaData band20 = band19 - BandWidth; band20.Name="band20";
			FormulaData band21 = band20 - BandWidth; band21.Name="band21";
			FormulaData band22 = band21 - BandWidth; band22.Name="band22";

			// Strip AR20 is the topmost strip, between band1 (40) and band2 (38), and is driven by
			// sq20, the 60-versus-240 flag. When sq20 is 1, track1 sits at 40 and track2 at 38.
			// When sq20 is 0, the two lines swap. The strip therefore covers the same two levels
			// either way, and only the upper/lower role of each line follows the flag.
			FormulaData track1_AR20 = IF(sq20 == 1, band1, band2); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(sq20 == 1, band2, band1); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			// sq20 is always 0 or 1, so on any bar exactly one of these two fill conditions holds.
			// Both fills span the same pair of lines, which lets the flag value alone choose which
			// of the two brushes applies to the strip on that bar.
			FormulaData track_AR20 = FILLRGN(sq20 == 1, track1_AR20, track2_AR20); track_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR20_2 = FILLRGN(sq20 == 0, track1_AR20, track2_AR20); track_AR20_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			// Each lower flag moves down one band. Strip ARk lies between band(21 - k) and band(22
			// - k), so AR19 spans band2 to band3 (38 down to 36). It uses the same swap-and-fill
			// pattern as AR20.
			FormulaData track1_AR19 = IF(sq19 == 1, band2, band3); track1_AR19.Name="track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(sq19 == 1, band3, band2); track2_AR19.Name="track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track_AR19 = FILLRGN(sq19 == 1, track1_AR19, track2_AR19); track_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR19_2 = FILLRGN(sq19 == 0, track1_AR19, track2_AR19); track_AR19_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR18 = IF(sq18 == 1, band3, band4); track1_AR18.Name="track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(sq18 == 1, band4, band3); track2_AR18.Name="track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track_AR18 = FILLRGN(sq18 == 1, track1_AR18, track2_AR18); track_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR18_2 = FILLRGN(sq18 == 0, track1_AR18, track2_AR18); track_AR18_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR17 = IF(sq17 == 1, band4, band5); track1_AR17.Name="track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(sq17 == 1, band5, band4); track2_AR17.Name="track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track_AR17 = FILLRGN(sq17 == 1, track1_AR17, track2_AR17); track_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR17_2 = FILLRGN(sq17 == 0, track1_AR17, track2_AR17); track_AR17_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			

			FormulaData track1_AR16 = IF(sq16 == 1, band5, band6); track1_AR16.Name="track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(sq16 == 1, band6, band5); track2_AR16.Name="track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track_AR16 = FILLRGN(sq16 == 1, track1_AR16, track2_AR16); track_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR16_2 = FILLRGN(sq16 == 0, track1_AR16, track2_AR16); track_AR16_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR15 = IF(sq15 == 1, band6, band7); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(sq15 == 1, band7, band6); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track_AR15 = FILLRGN(sq15 == 1, track1_AR15, track2_AR15); track_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR15_2 = FILLRGN(sq15 == 0, track1_AR15, track2_AR15); track_AR15_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR14 = IF(sq14 == 1, band7, band8); track1_AR14.Name="track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(sq14 == 1, band8, band7); track2_AR14.Name="track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track_AR14 = FILLRGN(sq14 == 1, track1_AR14, track2_AR14); track_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR14_2 = FILLRGN(sq14 == 0, track1_AR14, track2_AR14); track_AR14_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR13 = IF(sq13 == 1, band8, band9); track1_AR13.Name="track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(sq13 == 1, band9, band8); track2_AR13.Name="track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track_AR13 = FILLRGN(sq13 == 1, track1_AR13, track2_AR13); track_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR13_2 = FILLRGN(sq13 == 0, track1_AR13, track2_AR13); track_AR13_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR12 = IF(sq12 == 1, band9, band10); track1_AR12.Name="track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(sq12 == 1, band10, band9); track2_AR12.Name="track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track_AR12 = FILLRGN(sq12 == 1, track1_AR12, track2_AR12); track_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR12_2 = FILLRGN(sq12 == 0, track1_AR12, track2_AR12); track_AR12_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR11 = IF(sq11 == 1, band10, band11); track1_AR11.Name="track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(sq11 == 1, band11, band10); track2_AR11.Name="track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track_AR11 = FILLRGN(sq11 == 1, track1_AR11, track2_AR11); track_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData track_AR11_2 = FILLRGN(sq11 == 0, track1_AR11, track2_AR11); track_AR11_2.SetAttrs("ExtendLR,Brush#FFFF0000");
			
			FormulaData track1_AR10 = IF(sq10 == 1, band11, band12); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(sq10 == 1, band12, band11); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			// Starting at AR10, the fills switch to a second pair of brushes. This sets the ten
			// strips driven by the shorter pairs (sq1 to sq10, short periods 3 to 30) apart from
			// the ten upper strips driven by sq11 to sq20.
			FormulaData track_AR10 = FILLRGN(sq10 == 1, track1_AR10, track2_AR10); track_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR10_2 = FILLRGN(sq10 == 0, track1_AR10, track2_AR10); track_AR10_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			FormulaData track1_AR9 = IF(sq9 == 1, band12, band13); track1_AR9.Name="track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(sq9 == 1, band13, band12); track2_AR9.Name="track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track_AR9 = FILLRGN(sq9 == 1, track1_AR9, track2_AR9); track_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR9_2 = FILLRGN(sq9 == 0, track1_AR9, track2_AR9); track_AR9_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			FormulaData track1_AR8 = IF(sq8 == 1, band13, band14); track1_AR8.Name="track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR8 = IF(sq8 == 1, band14, band13); track2_AR8.Name="track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track_AR8 = FILLRGN(sq8 == 1, track1_AR8, track2_AR8); track_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR8_2 = FILLRGN(sq8 == 0, track1_AR8, track2_AR8); track_AR8_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			FormulaData track1_AR7 = IF(sq7 == 1, band14, band15); track1_AR7.Name="track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR7 = IF(sq7 == 1, band15, band14); track2_AR7.Name="track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track_AR7 = FILLRGN(sq7 == 1, track1_AR7, track2_AR7); track_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR7_2 = FILLRGN(sq7 == 0, track1_AR7, track2_AR7); track_AR7_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			
			FormulaData track1_AR6 = IF(sq6 == 1, band15, band16); track1_AR6.Name="track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR6 = IF(sq6 == 1, band16, band15); track2_AR6.Name="track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track_AR6 = FILLRGN(sq6 == 1, track1_AR6, track2_AR6); track_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR6_2 = FILLRGN(sq6 == 0, track1_AR6, track2_AR6); track_AR6_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			FormulaData track1_AR5 = IF(sq5 == 1, band16, band17); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR5 = IF(sq5 == 1, band17, band16); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track_AR5 = FILLRGN(sq5 == 1, track1_AR5, track2_AR5); track_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR5_2 = FILLRGN(sq5 == 0, track1_AR5, track2_AR5); track_AR5_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			FormulaData track1_AR4 = IF(sq4 == 1, band17, band18); track1_AR4.Name="track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR4 = IF(sq4 == 1, band18, band17); track2_AR4.Name="track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track_AR4 = FILLRGN(sq4 == 1, track1_AR4, track2_AR4); track_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR4_2 = FILLRGN(sq4 == 0, track1_AR4, track2_AR4); track_AR4_2.SetAttrs("ExtendLR,Brush#FFFF00FF");		
		
			FormulaData track1_AR3 = IF(sq3 == 1, band18, band19); track1_AR3.Name="track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR3 = IF(sq3 == 1, band19, band18); track2_AR3.Name="track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track_AR3 = FILLRGN(sq3 == 1, track1_AR3, track2_AR3); track_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR3_2 = FILLRGN(sq3 == 0, track1_AR3, track2_AR3); track_AR3_2.SetAttrs("ExtendLR,Brush#FFFF00FF");	
			
			FormulaData track1_AR2 = IF(sq2 == 1, band19, band20); track1_AR2.Name="track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR2 = IF(sq2 == 1, band20, band19); track2_AR2.Name="track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track_AR2 = FILLRGN(sq2 == 1, track1_AR2, track2_AR2); track_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR2_2 = FILLRGN(sq2 == 0, track1_AR2, track2_AR2); track_AR2_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
			
			// AR1 is the lowest flag strip, spanning band20 (2) down to band21 (0). It is driven
			// by sq1, the 3-versus-12 pair, which is the fastest of the twenty comparisons.
			FormulaData track1_AR1 = IF(sq1 == 1, band20, band21); track1_AR1.Name="track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR1 = IF(sq1 == 1, band21, band20); track2_AR1.Name="track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track_AR1 = FILLRGN(sq1 == 1, track1_AR1, track2_AR1); track_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData track_AR1_2 = FILLRGN(sq1 == 0, track1_AR1, track2_AR1); track_AR1_2.SetAttrs("ExtendLR,Brush#FFFF00FF");	
			
			// Strip AR0 lies below all the flag strips, between band21 (0) and band22 (-2), and
			// follows the direction of total rather than a single flag. The test uses >=, so a bar
			// where total is unchanged puts track1 on top, just as a rise does.
			FormulaData track1_AR0 = IF(total>=REF(total,1), band21, band22); track1_AR0.Name="track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");		
			FormulaData track2_AR0 = IF(total>=REF(total,1), band22, band21); track2_AR0.Name="track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
			// BSL encodes the bar-to-bar change in total as 1, -1 or 0. For example, going from 12
			// to 14 gives 1, from 14 to 11 gives -1, and from 11 to 11 gives 0. Unlike the line
			// order above, an unchanged bar here is kept apart from a rise.
			FormulaData BSL = IF(total > REF(total, 1), 1, IF(total < REF(total, 1), -1, 0)); BSL.Name = "BSL";

			// The start condition for BARSSINCEWITHRESET is the first bar of a rise, meaning BSL
			// is 1 and was not 1 on the bar before. The reset condition is the first bar of a
			// fall. An unchanged bar (BSL 0) meets neither condition, so it does not end the
			// current run. Its count is used as BL's fill condition over the AR0 strip.
			FormulaData BL = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0); BL.SetAttrs("ExtendLR,Brush#FF00FF00");
			// SL mirrors BL by swapping the two conditions. It starts on the first falling bar and
			// is reset on the first rising bar. BL and SL fill the same two AR0 lines with
			// different brushes.
			FormulaData SL = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0); SL.SetAttrs("ExtendLR,Brush#FF800000");
		
			// SETTEXTVISIBLE is called with false for every boundary line. That covers the track1
			// and track2 series of strips AR1 through AR20 and AR0, which is 21 pairs or 42
			// series. The fill series and BL and SL are not passed to it.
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
			
			// The AR0 pair is included here as well. This keeps the bottom strip's boundary lines
			// treated the same as the twenty flag strips above it.
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);


			////////////////////////////////////////////////////////////////////////
			// Return

			return new FormulaPackage(new FormulaData[] {track1_AR20, track2_AR20, track_AR20, track_AR20_2, track1_AR19, track2_AR19, track_AR19, track_AR19_2, track1_AR18, track2_AR18, track_AR18, track_AR18_2, track1_AR17, track2_AR17, track_AR17, track_AR17_2, track1_AR16, track2_AR16, track_AR16, track_AR16_2, track1_AR15, track2_AR15, track_AR15, track_AR15_2,  track1_AR14, track2_AR14, track_AR14, track_AR14_2, track1_AR13, track2_AR13, track_AR13, track_AR13_2, track1_AR12, track2_AR12, track_AR12, track_AR12_2, track1_AR11, track2_AR11, track_AR11, track_AR11_2, track1_AR10, track2_AR10, track_AR10, track_AR10_2, track1_AR9, track2_AR9, track_AR9, track_AR9_2, track1_AR8, track2_AR8, track_AR8, track_AR8_2, track1_AR7, track2_AR7, track_AR7, track_AR7_2, track1_AR6, track2_AR6, track_AR6, track_AR6_2, track1_AR5, track2_AR5, track_AR5, track_AR5_2, track1_AR4, track2_AR4, track_AR4, track_AR4_2, track1_AR3, track2_AR3, track_AR3, track_AR3_2, track1_AR2, track2_AR2, track_AR2, track_AR2_2, track1_AR1, track2_AR1, track_AR1, track_AR1_2, track1_AR0, track2_AR0, BL, SL}, "");
		}

	    /// <summary>
	    /// LongName returns the fixed text "Bands", independent of the data provider and of
	    /// anything Run computes.
	    /// </summary>
	    public override string LongName => "Bands";

	    public override string Description => "";
    }
}
