/*
 * Draws ten stacked horizontal strips, one for each lookback of 5, 10, … 50 bars. On every bar,
 * each strip is coloured by whether a buying-pressure reading is at least as large as a
 * selling-pressure reading over that lookback. Run builds everything as series from the price
 * data. The buy reading is the distance from the recent low and the sell reading is the distance
 * from the recent high; each is scaled against twice its own SMA over LENGTH and then compared for
 * each lookback. Each strip is two fixed-level track lines plus two fills with complementary
 * conditions. TYPE chooses how the raw distances are measured.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Market_Energy_Buyers_Sellers_Binary : FormulaBase
	{
		/// <summary>
		/// Run only tests whether this equals 1. At 1 the distances are measured from the close;
		/// any other value uses the previous-bar form on both the buy and sell side.
		/// </summary>
		public double TYPE;
		/// <summary>
		/// Bar count passed to every SMA in Run, on both the buy and sell side, so it sets how many
		/// bars each reading is normalised against.
		/// </summary>
		public double LENGTH;
		
		/// <summary>
		/// Registers the two user parameters, whose names match the TYPE and LENGTH fields that Run
		/// reads.
		/// </summary>
		public HK_Market_Energy_Buyers_Sellers_Binary()
		{
			AddParam("Type","1","1","2","",FormulaParamType.NoAttrs);
			AddParam("Length","150","100","200","",FormulaParamType.NoAttrs);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, since CLOSE, LOW, HIGH and the functions applied to
			// them below work on this provider's data.
			DataProvider = DP;
			
			// Buy distance for a 5-bar lookback; VBuyk uses 5*k bars, up to 50. With TYPE 1 it is
			// how far the close sits above the lowest low of the last 5 bars, including this one.
			// Otherwise it is this bar's low minus the 5-bar lowest low as of the previous bar,
			// which goes negative on a new low. Example: previous lows 10,9,11,12,8 and a current
			// low of 9 give 9-8 = 1.
			var VBuy1 = IF((TYPE==1), CLOSE-LLV(LOW,5), LOW-REF(LLV(LOW,5),1) );
			VBuy1.Name = "VBuy1";
			var VBuy2 = IF((TYPE==1), CLOSE-LLV(LOW,10), LOW-REF(LLV(LOW,10),1) );
			VBuy2.Name = "VBuy2";
			var VBuy3 = IF((TYPE==1), CLOSE-LLV(LOW,15), LOW-REF(LLV(LOW,15),1) );
			VBuy3.Name = "VBuy3";
			var VBuy4 = IF((TYPE==1), CLOSE-LLV(LOW,20), LOW-REF(LLV(LOW,20),1) );
			VBuy4.Name = "VBuy4";
			var VBuy5 = IF((TYPE==1), CLOSE-LLV(LOW,25), LOW-REF(LLV(LOW,25),1) );
			VBuy5.Name = "VBuy5";
			var VBuy6 = IF((TYPE==1), CLOSE-LLV(LOW,30), LOW-REF(LLV(LOW,30),1) );
			VBuy6.Name = "VBuy6";
			var VBuy7 = IF((TYPE==1), CLOSE-LLV(LOW,35), LOW-REF(LLV(LOW,35),1) );
			VBuy7.Name = "VBuy7";
			var VBuy8 = IF((TYPE==1), CLOSE-LLV(LOW,40), LOW-REF(LLV(LOW,40),1) );
			VBuy8.Name = "VBuy8";
			var VBuy9 = IF((TYPE==1), CLOSE-LLV(LOW,45), LOW-REF(LLV(LOW,45),1) );
			VBuy9.Name = "VBuy9";
			var VBuy10 = IF((TYPE==1), CLOSE-LLV(LOW,50), LOW-REF(LLV(LOW,50),1) );
			VBuy10.Name = "VBuy10";
			
			// Each buy distance is smoothed with SMA over LENGTH bars, and this average is the
			// yardstick for the percentages below.
			var AvgBP1 = SMA(VBuy1,LENGTH);
			AvgBP1.Name = "AvgBP1";
			var AvgBP2 = SMA(VBuy2,LENGTH);
			AvgBP2.Name = "AvgBP2";
			var AvgBP3 = SMA(VBuy3,LENGTH);
			AvgBP3.Name = "AvgBP3";
			var AvgBP4 = SMA(VBuy4,LENGTH);
			AvgBP4.Name = "AvgBP4";
			var AvgBP5 = SMA(VBuy5,LENGTH);
			AvgBP5.Name = "AvgBP5";
			var AvgBP6 = SMA(VBuy6,LENGTH);
			AvgBP6.Name = "AvgBP6";
			var AvgBP7 = SMA(VBuy7,LENGTH);
			AvgBP7.Name = "AvgBP7";
			var AvgBP8 = SMA(VBuy8,LENGTH);
			AvgBP8.Name = "AvgBP8";
			var AvgBP9 = SMA(VBuy9,LENGTH);
			AvgBP9.Name = "AvgBP9";
			var AvgBP10 = SMA(VBuy10,LENGTH);
			AvgBP10.Name = "AvgBP10";
			
			// Doubles the average and substitutes 1 where the doubled value is exactly zero, e.g.
			// on a stretch where every distance is 0, so the division below never divides by zero.
			var VarZB1 = IF(2*AvgBP1==0, 1, 2*AvgBP1);
			VarZB1.Name = "VarZB1";
			var VarZB2 = IF(2*AvgBP2==0, 1, 2*AvgBP2);
			VarZB2.Name = "VarZB2";
			var VarZB3 = IF(2*AvgBP3==0, 1, 2*AvgBP3);
			VarZB3.Name = "VarZB3";
			var VarZB4 = IF(2*AvgBP4==0, 1, 2*AvgBP4);
			VarZB4.Name = "VarZB4";
			var VarZB5 = IF(2*AvgBP5==0, 1, 2*AvgBP5);
			VarZB5.Name = "VarZB5";
			var VarZB6 = IF(2*AvgBP6==0, 1, 2*AvgBP6);
			VarZB6.Name = "VarZB6";
			var VarZB7 = IF(2*AvgBP7==0, 1, 2*AvgBP7);
			VarZB7.Name = "VarZB7";
			var VarZB8 = IF(2*AvgBP8==0, 1, 2*AvgBP8);
			VarZB8.Name = "VarZB8";
			var VarZB9 = IF(2*AvgBP9==0, 1, 2*AvgBP9);
			VarZB9.Name = "VarZB9";
			var VarZB10 = IF(2*AvgBP10==0, 1, 2*AvgBP10);
			VarZB10.Name = "VarZB10";
			
			// A distance equal to its average scores 50 and twice its average scores 100. Example:
			// VBuy 3 with AvgBP 1.5 gives 3/(2*1.5)*100 = 100. Where the zero guard fired, the
			// result is simply VBuy*100.
			var BuyPCT1 = VBuy1/VarZB1*100;
			BuyPCT1.Name = "BuyPCT1";
			var BuyPCT2 = VBuy2/VarZB2*100;
			BuyPCT2.Name = "BuyPCT2";
			var BuyPCT3 = VBuy3/VarZB3*100;
			BuyPCT3.Name = "BuyPCT3";
			var BuyPCT4 = VBuy4/VarZB4*100;
			BuyPCT4.Name = "BuyPCT4";
			var BuyPCT5 = VBuy5/VarZB5*100;
			BuyPCT5.Name = "BuyPCT5";
			var BuyPCT6 = VBuy6/VarZB6*100;
			BuyPCT6.Name = "BuyPCT6";
			var BuyPCT7 = VBuy7/VarZB7*100;
			BuyPCT7.Name = "BuyPCT7";
			var BuyPCT8 = VBuy8/VarZB8*100;
			BuyPCT8.Name = "BuyPCT8";
			var BuyPCT9 = VBuy9/VarZB9*100;
			BuyPCT9.Name = "BuyPCT9";
			var BuyPCT10 = VBuy10/VarZB10*100;
			BuyPCT10.Name = "BuyPCT10";
			
			// Mirrors the buy side. With TYPE 1 it is the distance of the close below the highest
			// high of the last 5*k bars; otherwise it is the previous bar's highest high minus
			// this bar's high, negative on a new high.
			var VSell1 = IF((TYPE==1), HHV(HIGH,5)-CLOSE, REF(HHV(HIGH,5),1)-HIGH );
			VSell1.Name = "VSell1";
			var VSell2 = IF((TYPE==1), HHV(HIGH,10)-CLOSE, REF(HHV(HIGH,10),1)-HIGH );
			VSell2.Name = "VSell2";
			var VSell3 = IF((TYPE==1), HHV(HIGH,15)-CLOSE, REF(HHV(HIGH,15),1)-HIGH );
			VSell3.Name = "VSell3";
			var VSell4 = IF((TYPE==1), HHV(HIGH,20)-CLOSE, REF(HHV(HIGH,20),1)-HIGH );
			VSell4.Name = "VSell4";
			var VSell5 = IF((TYPE==1), HHV(HIGH,25)-CLOSE, REF(HHV(HIGH,25),1)-HIGH );
			VSell5.Name = "VSell5";
			var VSell6 = IF((TYPE==1), HHV(HIGH,30)-CLOSE, REF(HHV(HIGH,30),1)-HIGH );
			VSell6.Name = "VSell6";
			var VSell7 = IF((TYPE==1), HHV(HIGH,35)-CLOSE, REF(HHV(HIGH,35),1)-HIGH );
			VSell7.Name = "VSell7";
			var VSell8 = IF((TYPE==1), HHV(HIGH,40)-CLOSE, REF(HHV(HIGH,40),1)-HIGH );
			VSell8.Name = "VSell8";
			var VSell9 = IF((TYPE==1), HHV(HIGH,45)-CLOSE, REF(HHV(HIGH,45),1)-HIGH );
			VSell9.Name = "VSell9";
			var VSell10 = IF((TYPE==1), HHV(HIGH,50)-CLOSE, REF(HHV(HIGH,50),1)-HIGH );
			VSell10.Name = "VSell10";
			
			// Smoothed, guarded and scaled exactly like the buy side, so BuyPCTk and SellPCTk
			// share one scale and can be compared directly.
			var AvgSP1 = SMA(VSell1,LENGTH);
			AvgSP1.Name = "AvgSP1";
			var AvgSP2 = SMA(VSell2,LENGTH);
			AvgSP2.Name = "AvgSP2";
			var AvgSP3 = SMA(VSell3,LENGTH);
			AvgSP3.Name = "AvgSP3";
			var AvgSP4 = SMA(VSell4,LENGTH);
			AvgSP4.Name = "AvgSP4";
			var AvgSP5 = SMA(VSell5,LENGTH);
			AvgSP5.Name = "AvgSP5";
			var AvgSP6 = SMA(VSell6,LENGTH);
			AvgSP6.Name = "AvgSP6";
			var AvgSP7 = SMA(VSell7,LENGTH);
			AvgSP7.Name = "AvgSP7";
			var AvgSP8 = SMA(VSell8,LENGTH);
			AvgSP8.Name = "AvgSP8";
			var AvgSP9 = SMA(VSell9,LENGTH);
			AvgSP9.Name = "AvgSP9";
			var AvgSP10 = SMA(VSell10,LENGTH);
			AvgSP10.Name = "AvgSP10";
			
			var VarZS1 = IF(2*AvgSP1==0, 1, 2*AvgSP1);
			VarZS1.Name = "VarZS1";
			var VarZS2 = IF(2*AvgSP2==0, 1, 2*AvgSP2);
			VarZS2.Name = "VarZS2";
			var VarZS3 = IF(2*AvgSP3==0, 1, 2*AvgSP3);
			VarZS3.Name = "VarZS3";
			var VarZS4 = IF(2*AvgSP4==0, 1, 2*AvgSP4);
			VarZS4.Name = "VarZS4";
			var VarZS5 = IF(2*AvgSP5==0, 1, 2*AvgSP5);
			VarZS5.Name = "VarZS5";
			var VarZS6 = IF(2*AvgSP6==0, 1, 2*AvgSP6);
			VarZS6.Name = "VarZS6";
			var VarZS7 = IF(2*AvgSP7==0, 1, 2*AvgSP7);
			VarZS7.Name = "VarZS7";
			var VarZS8 = IF(2*AvgSP8==0, 1, 2*AvgSP8);
			VarZS8.Name = "VarZS8";
			var VarZS9 = IF(2*AvgSP9==0, 1, 2*AvgSP9);
			VarZS9.Name = "VarZS9";
			var VarZS10 = IF(2*AvgSP10==0, 1, 2*AvgSP10);
			VarZS10.Name = "VarZS10";
			
			var SellPCT1 = VSell1/VarZS1*100;
			SellPCT1.Name = "SellPCT1";
			var SellPCT2 = VSell2/VarZS2*100;
			SellPCT2.Name = "SellPCT2";
			var SellPCT3 = VSell3/VarZS3*100;
			SellPCT3.Name = "SellPCT3";
			var SellPCT4 = VSell4/VarZS4*100;
			SellPCT4.Name = "SellPCT4";
			var SellPCT5 = VSell5/VarZS5*100;
			SellPCT5.Name = "SellPCT5";
			var SellPCT6 = VSell6/VarZS6*100;
			SellPCT6.Name = "SellPCT6";
			var SellPCT7 = VSell7/VarZS7*100;
			SellPCT7.Name = "SellPCT7";
			var SellPCT8 = VSell8/VarZS8*100;
			SellPCT8.Name = "SellPCT8";
			var SellPCT9 = VSell9/VarZS9*100;
			SellPCT9.Name = "SellPCT9";
			var SellPCT10 = VSell10/VarZS10*100;
			SellPCT10.Name = "SellPCT10";
			
			// Fixed strip layout in indicator units, independent of price: (20-0)/10 gives a band
			// width of 2.
			var width = (FormulaData)10;
			width.Name = "width";
			var lowest = (FormulaData)0;
			lowest.Name = "lowest";
			var highest = (FormulaData)20;
			highest.Name = "highest";
			var BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			
			// Levels step down by 2: band1 is 18, band5 is 10, band10 is 0 and band11 is -2. The
			// strips therefore span 18 down to -2, and the level 20 itself is never drawn.
			var band1 = highest-BandWidth;
			band1.Name = "band1";
			var band2 = band1-BandWidth;
			band2.Name = "band2";
			var band3 = band2-BandWidth;
			band3.Name = "band3";
			var band4 = band3-BandWidth;
			band4.Name = "band4";
			var band5 = band4-BandWidth;
			band5.Name = "band5";
			var band6 = band5-BandWidth;
			band6.Name = "band6";
			var band7 = band6-BandWidth;
			band7.Name = "band7";
			var band8 = band7-BandWidth;
			band8.Name = "band8";
			var band9 = band8-BandWidth;
			band9.Name = "band9";
			var band10 = band9-BandWidth;
			band10.Name = "band10";
			var band11 = band10-BandWidth;
			band11.Name = "band11";
			
			// The top strip, between band1 and band2, compares the 50-bar readings (BuyPCT10 vs
			// SellPCT10). Each strip further down uses a shorter lookback, ending with 5 bars in
			// the bottom strip. A tie counts on the buy side.
			var track1_BR1 = IF((BuyPCT10>=SellPCT10), band1, band2);
			track1_BR1.Name = "track1_BR1";
			track1_BR1.SetAttrs("Width:2,Color:Black");
			// Both tracks always sit on the same two levels. The comparison only decides which one
			// is the upper line, with track1 taking the upper level when buy wins.
			var track2_BR1 = IF((BuyPCT10>=SellPCT10), band2, band1);
			track2_BR1.Name = "track2_BR1";
			track2_BR1.SetAttrs("Width:2,Color:Black");
			// Text display is switched off for both track lines of the strip.
			SETTEXTVISIBLE(track1_BR1,false);
			SETTEXTVISIBLE(track2_BR1,false);
			// The two fills share one pair of tracks but use opposite conditions, so on a given
			// bar BR1 paints when buy >= sell and BR1_color paints when buy < sell.
			var BR1 = FILLRGN((BuyPCT10>=SellPCT10) , track1_BR1 , track2_BR1);
			BR1.SetAttrs("Brush:#FF0000FF");
			var BR1_color = FILLRGN((BuyPCT10<SellPCT10) , track1_BR1 , track2_BR1);
			BR1_color.SetAttrs("Brush:#FFFF0000");
			var track1_BR2 = IF((BuyPCT9>=SellPCT9), band2, band3);
			track1_BR2.Name = "track1_BR2";
			track1_BR2.SetAttrs("Width:2,Color:Black");
			var track2_BR2 = IF((BuyPCT9>=SellPCT9), band3, band2);
			track2_BR2.Name = "track2_BR2";
			track2_BR2.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR2,false);
			SETTEXTVISIBLE(track2_BR2,false);
			var BR2 = FILLRGN((BuyPCT9>=SellPCT9) , track1_BR2 , track2_BR2);
			BR2.SetAttrs("Brush:#FF0000FF");
			var BR2_color = FILLRGN((BuyPCT9<SellPCT9) , track1_BR2 , track2_BR2);
			BR2_color.SetAttrs("Brush:#FFFF0000");
			var track1_BR3 = IF((BuyPCT8>=SellPCT8), band3, band4);
			track1_BR3.Name = "track1_BR3";
			track1_BR3.SetAttrs("Width:2,Color:Black");
			var track2_BR3 = IF((BuyPCT8>=SellPCT8), band4, band3);
			track2_BR3.Name = "track2_BR3";
			track2_BR3.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR3,false);
			SETTEXTVISIBLE(track2_BR3,false);
			var BR3 = FILLRGN((BuyPCT8>=SellPCT8) , track1_BR3 , track2_BR3);
			BR3.SetAttrs("Brush:#FF0000FF");
			var BR3_color = FILLRGN((BuyPCT8<SellPCT8) , track1_BR3 , track2_BR3);
			BR3_color.SetAttrs("Brush:#FFFF0000");
			var track1_BR4 = IF((BuyPCT7>=SellPCT7), band4, band5);
			track1_BR4.Name = "track1_BR4";
			track1_BR4.SetAttrs("Width:2,Color:Black");
			var track2_BR4 = IF((BuyPCT7>=SellPCT7), band5, band4);
			track2_BR4.Name = "track2_BR4";
			track2_BR4.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR4,false);
			SETTEXTVISIBLE(track2_BR4,false);
			var BR4 = FILLRGN((BuyPCT7>=SellPCT7) , track1_BR4 , track2_BR4);
			BR4.SetAttrs("Brush:#FF0000FF");
			var BR4_color = FILLRGN((BuyPCT7<SellPCT7) , track1_BR4 , track2_BR4);
			BR4_color.SetAttrs("Brush:#FFFF0000");
			var track1_BR5 = IF((BuyPCT6>=SellPCT6), band5, band6);
			track1_BR5.Name = "track1_BR5";
			track1_BR5.SetAttrs("Width:2,Color:Black");
			var track2_BR5 = IF((BuyPCT6>=SellPCT6), band6, band5);
			track2_BR5.Name = "track2_BR5";
			track2_BR5.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR5,false);
			SETTEXTVISIBLE(track2_BR5,false);
			var BR5 = FILLRGN((BuyPCT6>=SellPCT6) , track1_BR5 , track2_BR5);
			BR5.SetAttrs("Brush:#FF0000FF");
			var BR5_color = FILLRGN((BuyPCT6<SellPCT6) , track1_BR5 , track2_BR5);
			BR5_color.SetAttrs("Brush:#FFFF0000");
			var track1_BR6 = IF((BuyPCT5>=SellPCT5), band6, band7);
			track1_BR6.Name = "track1_BR6";
			track1_BR6.SetAttrs("Width:2,Color:Black");
			var track2_BR6 = IF((BuyPCT5>=SellPCT5), band7, band6);
			track2_BR6.Name = "track2_BR6";
			track2_BR6.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR6,false);
			SETTEXTVISIBLE(track2_BR6,false);
			var BR6 = FILLRGN((BuyPCT5>=SellPCT5) , track1_BR6 , track2_BR6);
			// From this strip down, covering lookbacks 25 to 5, a second brush pair is used. The
			// five longer and five shorter lookbacks therefore differ in colour as well as
			// position.
			BR6.SetAttrs("Brush:#FF00FFFF");
			var BR6_color = FILLRGN((BuyPCT5<SellPCT5) , track1_BR6 , track2_BR6);
			BR6_color.SetAttrs("Brush:#FFFF00FF");
			var track1_BR7 = IF((BuyPCT4>=SellPCT4), band7, band8);
			track1_BR7.Name = "track1_BR7";
			track1_BR7.SetAttrs("Width:2,Color:Black");
			var track2_BR7 = IF((BuyPCT4>=SellPCT4), band8, band7);
			track2_BR7.Name = "track2_BR7";
			track2_BR7.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR7,false);
			SETTEXTVISIBLE(track2_BR7,false);
			var BR7 = FILLRGN((BuyPCT4>=SellPCT4) , track1_BR7 , track2_BR7);
			BR7.SetAttrs("Brush:#FF00FFFF");
			var BR7_color = FILLRGN((BuyPCT4<SellPCT4) , track1_BR7 , track2_BR7);
			BR7_color.SetAttrs("Brush:#FFFF00FF");
			var track1_BR8 = IF((BuyPCT3>=SellPCT3), band8, band9);
			track1_BR8.Name = "track1_BR8";
			track1_BR8.SetAttrs("Width:2,Color:Black");
			var track2_BR8 = IF((BuyPCT3>=SellPCT3), band9, band8);
			track2_BR8.Name = "track2_BR8";
			track2_BR8.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR8,false);
			SETTEXTVISIBLE(track2_BR8,false);
			var BR8 = FILLRGN((BuyPCT3>=SellPCT3) , track1_BR8 , track2_BR8);
			BR8.SetAttrs("Brush:#FF00FFFF");
			var BR8_color = FILLRGN((BuyPCT3<SellPCT3) , track1_BR8 , track2_BR8);
			BR8_color.SetAttrs("Brush:#FFFF00FF");
			var track1_BR9 = IF((BuyPCT2>=SellPCT2), band9, band10);
			track1_BR9.Name = "track1_BR9";
			track1_BR9.SetAttrs("Width:2,Color:Black");
			var track2_BR9 = IF((BuyPCT2>=SellPCT2), band10, band9);
			track2_BR9.Name = "track2_BR9";
			track2_BR9.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR9,false);
			SETTEXTVISIBLE(track2_BR9,false);
			var BR9 = FILLRGN((BuyPCT2>=SellPCT2) , track1_BR9 , track2_BR9);
			BR9.SetAttrs("Brush:#FF00FFFF");
			var BR9_color = FILLRGN((BuyPCT2<SellPCT2) , track1_BR9 , track2_BR9);
			BR9_color.SetAttrs("Brush:#FFFF00FF");
			var track1_BR10 = IF((BuyPCT1>=SellPCT1), band10, band11);
			track1_BR10.Name = "track1_BR10";
			track1_BR10.SetAttrs("Width:2,Color:Black");
			var track2_BR10 = IF((BuyPCT1>=SellPCT1), band11, band10);
			track2_BR10.Name = "track2_BR10";
			track2_BR10.SetAttrs("Width:2,Color:Black");
			SETTEXTVISIBLE(track1_BR10,false);
			SETTEXTVISIBLE(track2_BR10,false);
			var BR10 = FILLRGN((BuyPCT1>=SellPCT1) , track1_BR10 , track2_BR10);
			BR10.SetAttrs("Brush:#FF00FFFF");
			var BR10_color = FILLRGN((BuyPCT1<SellPCT1) , track1_BR10 , track2_BR10);
			BR10_color.SetAttrs("Brush:#FFFF00FF");
			
			// Output is four series per strip, top strip first: track1, track2, the buy fill, then
			// the sell fill. The intermediate series (distances, averages, percentages, bands) are
			// not returned; only these 40 are.
			return new FormulaPackage(new FormulaData[]{track1_BR1,track2_BR1,BR1,BR1_color,track1_BR2,track2_BR2,BR2,BR2_color,track1_BR3,track2_BR3,BR3,BR3_color,track1_BR4,track2_BR4,BR4,BR4_color,track1_BR5,track2_BR5,BR5,BR5_color,track1_BR6,track2_BR6,BR6,BR6_color,track1_BR7,track2_BR7,BR7,BR7_color,track1_BR8,track2_BR8,BR8,BR8_color,track1_BR9,track2_BR9,BR9,BR9_color,track1_BR10,track2_BR10,BR10,BR10_color}, "");
		}
		
		/// <summary>
		/// Display name of the formula; Description is left empty.
		/// </summary>
		public override string LongName{ get{ return "Binary";}}
		public override string Description{ get{ return "";}}
	}
}
