/*
 * Builds a stacked strip chart from the bars of a price series. For twenty window lengths (5 to
 * 100 bars, in steps of 5), it averages the highs and the lows, takes the midpoint of the two
 * averages, and flags each bar whose close is strictly above that midpoint. Each flag drives one
 * horizontal strip two units tall. A strip is drawn as two track lines that swap order and two
 * fills on complementary conditions, so every bar shows exactly one of the two brushes. The
 * longest window sits at the top (40 to 38), the shortest just above zero, and a bottom strip (0
 * to -2) shows whether the count of set flags held or rose, or fell, against the prior bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{	
	// This is 5,10,15,... 100 (vs Flip_It_F) 

	[UserCategory("HK")]	
	 public class HK_Oracle_Bands_20_Flip_It_F_5_Thru_100_Bands   : FormulaBase 
	{	
		/// <summary>
		/// The class has no fields, so construction sets nothing up. All series are rebuilt from
		/// the provider on each call to Run.
		/// </summary>
		public			HK_Oracle_Bands_20_Flip_It_F_5_Thru_100_Bands()
		{	
		} 
	
		/// <summary>
		/// Builds every series in one pass: midpoints, then flags, then the flag count, then band
		/// levels, then tracks and fills. It returns only the tracks and fills. The intermediate
		/// series feed the calculations but are not part of the returned package.
		/// </summary>
		public override	FormulaPackage Run(IDataProvider DP) 
		{	
			// The provider is stored on the base before any of the HIGH, LOW or CLOSE expressions
			// below are built.
			this.DataProvider=DP; 					
	
			//Calc 20 median mid points X1, X2, ... X20 
	
			var D1= (SUM(HIGH, 5))/5 ; D1.Name = "D1"; 
			// Worked example: if the last 5 highs average 12 and the last 5 lows average 10, D1 is
			// 12 and E1 is 10. F1 is then 11.
			var E1= (SUM(LOW, 5))/5 ; E1.Name = "E1"; 
			// Each F is the midpoint of the two averages over the same window. Only the window
			// length changes from block to block: 5 times the block number.
			var F1= (D1 + E1)/2 ; F1.Name = "F1"; 
	
			var D2= (SUM(HIGH, 10))/10 ; D2.Name = "D2"; 
			var E2= (SUM(LOW, 10))/10 ; E2.Name = "E2"; 
			var F2= (D2 + E2)/2 ; F2.Name = "F2"; 
	
			var D3= (SUM(HIGH, 15))/15 ; D3.Name = "D3"; 
			var E3= (SUM(LOW, 15))/15 ; E3.Name = "E3"; 
			var F3= (D3 + E3)/2 ; F3.Name = "F3"; 
	
			var D4= (SUM(HIGH, 20))/20 ; D4.Name = "D4"; 
			var E4= (SUM(LOW, 20))/20 ; E4.Name = "E4"; 
			var F4= (D4 + E4)/2 ; F4.Name = "F4"; 
	
			var D5= (SUM(HIGH, 25))/25 ; D5.Name = "D5"; 
			var E5= (SUM(LOW, 25))/25 ; E5.Name = "E5"; 
			var F5= (D5 + E5)/2 ; F5.Name = "F5"; 
	
			var D6= (SUM(HIGH, 30))/30 ; D6.Name = "D6"; 
			var E6= (SUM(LOW, 30))/30 ; E6.Name = "E6"; 
			var F6= (D6 + E6)/2 ; F6.Name = "F6"; 
	
			var D7= (SUM(HIGH, 35))/35 ; D7.Name = "D7"; 
			var E7= (SUM(LOW, 35))/35 ; E7.Name = "E7"; 
			var F7= (D7 + E7)/2 ; F7.Name = "F7"; 
	
			var D8= (SUM(HIGH, 40))/40 ; D8.Name = "D8"; 
			var E8= (SUM(LOW, 40))/40 ; E8.Name = "E8"; 
			var F8= (D8 + E8)/2 ; F8.Name = "F8"; 
	
			var D9= (SUM(HIGH, 45))/45 ; D9.Name = "D9"; 
			var E9= (SUM(LOW, 45))/45 ; E9.Name = "E9"; 
			var F9= (D9 + E9)/2 ; F9.Name = "F9"; 
	
			var D10= (SUM(HIGH, 50))/50 ; D10.Name = "D10"; 
			var E10= (SUM(LOW, 50))/50 ; E10.Name = "E10"; 
			var F10= (D10 + E10)/2 ; F10.Name = "F10"; 
	
			var D11= (SUM(HIGH, 55))/55 ; D11.Name = "D11"; 
			var E11= (SUM(LOW, 55))/55 ; E11.Name = "E11"; 
			var F11= (D11 + E11)/2 ; F11.Name = "F11"; 
	
			var D12= (SUM(HIGH, 60))/60 ; D12.Name = "D12"; 
			var E12= (SUM(LOW, 60))/60 ; E12.Name = "E12"; 
			var F12= (D12 + E12)/2 ; F12.Name = "F12"; 
	
			var D13= (SUM(HIGH, 65))/65 ; D13.Name = "D13"; 
			var E13= (SUM(LOW, 65))/65 ; E13.Name = "E13"; 
			var F13= (D13 + E13)/2 ; F13.Name = "F13"; 
	
			var D14= (SUM(HIGH, 70))/70 ; D14.Name = "D14"; 
			var E14= (SUM(LOW, 70))/70 ; E14.Name = "E14"; 
			var F14= (D14 + E14)/2 ; F14.Name = "F14"; 
	
			var D15= (SUM(HIGH, 75))/75 ; D15.Name = "D15"; 
			var E15= (SUM(LOW, 75))/75 ; E15.Name = "E15"; 
			var F15= (D15 + E15)/2 ; F15.Name = "F15"; 
	
			var D16= (SUM(HIGH, 80))/80 ; D16.Name = "D16"; 
			var E16= (SUM(LOW, 80))/80 ; E16.Name = "E16"; 
			var F16= (D16 + E16)/2 ; F16.Name = "F16"; 
	
			var D17= (SUM(HIGH, 85))/85 ; D17.Name = "D17"; 
			var E17= (SUM(LOW, 85))/85 ; E17.Name = "E17"; 
			var F17= (D17 + E17)/2 ; F17.Name = "F17"; 
	
			var D18= (SUM(HIGH, 90))/90 ; D18.Name = "D18"; 
			var E18= (SUM(LOW, 90))/90 ; E18.Name = "E18"; 
			var F18= (D18 + E18)/2 ; F18.Name = "F18"; 
	
			var D19= (SUM(HIGH, 95))/95 ; D19.Name = "D19"; 
			var E19= (SUM(LOW, 95))/95 ; E19.Name = "E19"; 
			var F19= (D19 + E19)/2 ; F19.Name = "F19"; 
	
			// The longest window is 100 bars. Its flag A20 drives the top strip of the chart.
			var D20= (SUM(HIGH, 100))/100 ; D20.Name = "D20"; 
			var E20= (SUM(LOW, 100))/100 ; E20.Name = "E20"; 
			var F20= (D20 + E20)/2 ; F20.Name = "F20"; 
	
	
			// CountX = Number of midpoints that are below the close price 
	
			FormulaData A1= IF(F1<CLOSE,1,0); A1.Name = "A1";
			// The comparison is strict. A bar whose close equals the midpoint gets 0, the same as
			// a close below it. With the F1 of 11 from the example above, a close of 11 gives 0
			// and a close of 11.5 gives 1.
			FormulaData A2= IF(F2<CLOSE,1,0); A2.Name = "A2";
			FormulaData A3= IF(F3<CLOSE,1,0); A3.Name = "A3";
			FormulaData A4= IF(F4<CLOSE,1,0); A4.Name = "A4";
			FormulaData A5= IF(F5<CLOSE,1,0); A5.Name = "A5";
			FormulaData A6= IF(F6<CLOSE,1,0); A6.Name = "A6";
			FormulaData A7= IF(F7<CLOSE,1,0); A7.Name = "A7";
			FormulaData A8= IF(F8<CLOSE,1,0); A8.Name = "A8";
			FormulaData A9= IF(F9<CLOSE,1,0); A9.Name = "A9";
			FormulaData A10= IF(F10<CLOSE,1,0); A10.Name = "A10";
			FormulaData A11= IF(F11<CLOSE,1,0); A11.Name = "A11";
			FormulaData A12= IF(F12<CLOSE,1,0); A12.Name = "A12";
			FormulaData A13= IF(F13<CLOSE,1,0); A13.Name = "A13";
			FormulaData A14= IF(F14<CLOSE,1,0); A14.Name = "A14";
			FormulaData A15= IF(F15<CLOSE,1,0); A15.Name = "A15";
			FormulaData A16= IF(F16<CLOSE,1,0); A16.Name = "A16";
			FormulaData A17= IF(F17<CLOSE,1,0); A17.Name = "A17";
			FormulaData A18= IF(F18<CLOSE,1,0); A18.Name = "A18";
			FormulaData A19= IF(F19<CLOSE,1,0); A19.Name = "A19";
			FormulaData A20= IF(F20<CLOSE,1,0); A20.Name = "A20";

			// Total... number from 0 to 20 
			var Total= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; 
			// Total is compared to its own previous bar further down to drive the bottom strip. It
			// is not one of the returned series.
			Total.Name= "Total"; 
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5) ; TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
	
			//next we do the discrete banding thingy 
	
			FormulaData width = 21;     width.Name = "width";
			FormulaData lowest =0;	   lowest.Name= "lowest"; 
			FormulaData highest =42;	   highest.Name= "highest"; 
	
			// (42 - 0) / 21 gives a BandWidth of 2. Each strip is therefore two units tall.
			var BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth"; 
	
			// Each band steps one BandWidth down from the previous one, so bandN is 42 - 2N. That
			// gives band1 = 40, band2 = 38, and so on down to band21 = 0.
			var band1 =highest-BandWidth; band1.Name = "band1";
			var band2 =band1-BandWidth; band2.Name = "band2";
			var band3 =band2-BandWidth; band3.Name = "band3";
			var band4 =band3-BandWidth; band4.Name = "band4";
			var band5 =band4-BandWidth; band5.Name = "band5";
			var band6 =band5-BandWidth; band6.Name = "band6";
			var band7 =band6-BandWidth; band7.Name = "band7";
			var band8 =band7-BandWidth; band8.Name = "band8";
			var band9 =band8-BandWidth; band9.Name = "band9";
			var band10 =band9-BandWidth; band10.Name = "band10";
			var band11 =band10-BandWidth; band11.Name = "band11";
			var band12 =band11-BandWidth; band12.Name = "band12";
			var band13 =band12-BandWidth; band13.Name = "band13";
			var band14 =band13-BandWidth; band14.Name = "band14";
			var band15 =band14-BandWidth; band15.Name = "band15";
			var band16 =band15-BandWidth; band16.Name = "band16";
			var band17 =band16-BandWidth; band17.Name = "band17";
			var band18 =band17-BandWidth; band18.Name = "band18";
			var band19 =band18-BandWidth; band19.Name = "band19";
			var band20 =band19-BandWidth; band20.Name = "band20";
			var band21 =band20-BandWidth; band21.Name = "band21";
			// band22 works out to -2, one step below lowest. It is used only by the bottom strip
			// that tracks changes in Total.
			var band22 =band21-BandWidth; band22.Name = "band22";
	
			// Track for AR20 

			var track1_AR20= IF(A20==1,band1,band2);
			track1_AR20.Name = "track1_AR20"; 
			// Every track line gets the same width and color attributes. Only the fills differ
			// between the two states.
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20= IF(A20==1,band2,band1);
			track2_AR20.Name = "track2_AR20"; 
			track2_AR20.SetAttrs("width2,ColorBlack");
			 // This fill covers the strip only on bars where A20 is 1.
			 var AR20= FILLRGN(A20==1,track1_AR20,track2_AR20);
			 AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			 // The condition is the complement of the one above. Because A20 is only ever 0 or 1,
			 // each bar gets exactly one of the two brushes in this strip.
			 var AR20N= FILLRGN(A20==0,track1_AR20,track2_AR20);
			 AR20N.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Track for AR19 

			var track1_AR19= IF(A19==1,band2,band3);
			track1_AR19.Name = "track1_AR19"; 
			track1_AR19.SetAttrs("width2,ColorBlack");
			var track2_AR19= IF(A19==1,band3,band2);
			track2_AR19.Name = "track2_AR19"; 
			track2_AR19.SetAttrs("width2,ColorBlack");
			 var AR19= FILLRGN(A19==1,track1_AR19,track2_AR19);
			 // Rows 20 down to 11 share this brush pair. The pair changes from row 10 downward.
			 AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR19N= FILLRGN(A19==0,track1_AR19,track2_AR19);
			 AR19N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR18 

			var track1_AR18= IF(A18==1,band3,band4);
			track1_AR18.Name = "track1_AR18"; 
			track1_AR18.SetAttrs("width2,ColorBlack");
			var track2_AR18= IF(A18==1,band4,band3);
			track2_AR18.Name = "track2_AR18"; 
			track2_AR18.SetAttrs("width2,ColorBlack");
			 var AR18= FILLRGN(A18==1,track1_AR18,track2_AR18);
			 AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR18N= FILLRGN(A18==0,track1_AR18,track2_AR18);
			 AR18N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR17 

			var track1_AR17= IF(A17==1,band4,band5);
			track1_AR17.Name = "track1_AR17"; 
			track1_AR17.SetAttrs("width2,ColorBlack");
			var track2_AR17= IF(A17==1,band5,band4);
			track2_AR17.Name = "track2_AR17"; 
			track2_AR17.SetAttrs("width2,ColorBlack");
			 var AR17= FILLRGN(A17==1,track1_AR17,track2_AR17);
			 AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR17N= FILLRGN(A17==0,track1_AR17,track2_AR17);
			 AR17N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR16 

			var track1_AR16= IF(A16==1,band5,band6);
			track1_AR16.Name = "track1_AR16"; 
			track1_AR16.SetAttrs("width2,ColorBlack");
			var track2_AR16= IF(A16==1,band6,band5);
			track2_AR16.Name = "track2_AR16"; 
			track2_AR16.SetAttrs("width2,ColorBlack");
			 var AR16= FILLRGN(A16==1,track1_AR16,track2_AR16);
			 AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR16N= FILLRGN(A16==0,track1_AR16,track2_AR16);
			 AR16N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR15 

			var track1_AR15= IF(A15==1,band6,band7);
			track1_AR15.Name = "track1_AR15"; 
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15= IF(A15==1,band7,band6);
			track2_AR15.Name = "track2_AR15"; 
			track2_AR15.SetAttrs("width2,ColorBlack");
			 var AR15= FILLRGN(A15==1,track1_AR15,track2_AR15);
			 AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR15N= FILLRGN(A15==0,track1_AR15,track2_AR15);
			 AR15N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR14 

			var track1_AR14= IF(A14==1,band7,band8);
			track1_AR14.Name = "track1_AR14"; 
			track1_AR14.SetAttrs("width2,ColorBlack");
			var track2_AR14= IF(A14==1,band8,band7);
			track2_AR14.Name = "track2_AR14"; 
			track2_AR14.SetAttrs("width2,ColorBlack");
			 var AR14= FILLRGN(A14==1,track1_AR14,track2_AR14);
			 AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR14N= FILLRGN(A14==0,track1_AR14,track2_AR14);
			 AR14N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR13 

			var track1_AR13= IF(A13==1,band8,band9);
			track1_AR13.Name = "track1_AR13"; 
			track1_AR13.SetAttrs("width2,ColorBlack");
			var track2_AR13= IF(A13==1,band9,band8);
			track2_AR13.Name = "track2_AR13"; 
			track2_AR13.SetAttrs("width2,ColorBlack");
			 var AR13= FILLRGN(A13==1,track1_AR13,track2_AR13);
			 AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR13N= FILLRGN(A13==0,track1_AR13,track2_AR13);
			 AR13N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR12 

			var track1_AR12= IF(A12==1,band9,band10);
			track1_AR12.Name = "track1_AR12"; 
			track1_AR12.SetAttrs("width2,ColorBlack");
			var track2_AR12= IF(A12==1,band10,band9);
			track2_AR12.Name = "track2_AR12"; 
			track2_AR12.SetAttrs("width2,ColorBlack");
			 var AR12= FILLRGN(A12==1,track1_AR12,track2_AR12);
			 AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR12N= FILLRGN(A12==0,track1_AR12,track2_AR12);
			 AR12N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR11 

			var track1_AR11= IF(A11==1,band10,band11);
			track1_AR11.Name = "track1_AR11"; 
			track1_AR11.SetAttrs("width2,ColorBlack");
			var track2_AR11= IF(A11==1,band11,band10);
			track2_AR11.Name = "track2_AR11"; 
			track2_AR11.SetAttrs("width2,ColorBlack");
			 var AR11= FILLRGN(A11==1,track1_AR11,track2_AR11);
			 AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			 var AR11N= FILLRGN(A11==0,track1_AR11,track2_AR11);
			 AR11N.SetAttrs("ExtendLR,Brush#FFFF0000");
	
			// Track for AR10 

			var track1_AR10= IF(A10==1,band11,band12);
			track1_AR10.Name = "track1_AR10"; 
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10= IF(A10==1,band12,band11);
			track2_AR10.Name = "track2_AR10"; 
			track2_AR10.SetAttrs("width2,ColorBlack");
	
			// From AR10 down to AR1, the fills use a different pair of brushes from the upper ten
			// rows. This visually separates the windows of 50 bars and shorter from the longer
			// ones.
			var AR10= FILLRGN(A10==1,track1_AR10,track2_AR10);
			AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR10N= FILLRGN(A10==0,track1_AR10,track2_AR10);
			AR10N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR9 
			var track1_AR9= IF(A9==1,band12,band13);
			track1_AR9.Name = "track1_AR9"; 
			track1_AR9.SetAttrs("width2,ColorBlack");
			var track2_AR9= IF(A9==1,band13,band12);
			track2_AR9.Name = "track2_AR9"; 
			track2_AR9.SetAttrs("width2,ColorBlack");
	
			// The same swapped-track pattern applies: the two tracks trade places on A9, and the
			// two fills split the bars between A9 == 1 and A9 == 0.
			var AR9= FILLRGN(A9==1,track1_AR9,track2_AR9);
			AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR9N= FILLRGN(A9==0,track1_AR9,track2_AR9);
			AR9N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR8 
			var track1_AR8= IF(A8==1,band13,band14);
			track1_AR8.Name = "track1_AR8"; 
			track1_AR8.SetAttrs("width2,ColorBlack");
			var track2_AR8= IF(A8==1,band14,band13);
			track2_AR8.Name = "track2_AR8"; 
			track2_AR8.SetAttrs("width2,ColorBlack");
	
			var AR8= FILLRGN(A8==1,track1_AR8,track2_AR8);
			AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR8N= FILLRGN(A8==0,track1_AR8,track2_AR8);
			AR8N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR7 

			var track1_AR7= IF(A7==1,band14,band15);
			track1_AR7.Name = "track1_AR7"; 
			track1_AR7.SetAttrs("width2,ColorBlack");
			var track2_AR7= IF(A7==1,band15,band14);
			track2_AR7.Name = "track2_AR7"; 
			track2_AR7.SetAttrs("width2,ColorBlack");
	
			var AR7= FILLRGN(A7==1,track1_AR7,track2_AR7);
			AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR7N= FILLRGN(A7==0,track1_AR7,track2_AR7);
			AR7N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR6 

			var track1_AR6= IF(A6==1,band15,band16);
			track1_AR6.Name = "track1_AR6"; 
			track1_AR6.SetAttrs("width2,ColorBlack");
			var track2_AR6= IF(A6==1,band16,band15);
			track2_AR6.Name = "track2_AR6"; 
			track2_AR6.SetAttrs("width2,ColorBlack");
	
			var AR6= FILLRGN(A6==1,track1_AR6,track2_AR6);
			AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR6N= FILLRGN(A6==0,track1_AR6,track2_AR6);
			AR6N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR5 
			var track1_AR5= IF(A5==1,band16,band17);
			track1_AR5.Name = "track1_AR5"; 
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5= IF(A5==1,band17,band16);
			track2_AR5.Name = "track2_AR5"; 
			track2_AR5.SetAttrs("width2,ColorBlack");
	
			// Row 5 (the 25-bar window) occupies band16 to band17, which is 10 to 8.
			var AR5= FILLRGN(A5==1,track1_AR5,track2_AR5);
			AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR5N= FILLRGN(A5==0,track1_AR5,track2_AR5);
			AR5N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR4 

			var track1_AR4= IF(A4==1,band17,band18);
			track1_AR4.Name = "track1_AR4"; 
			track1_AR4.SetAttrs("width2,ColorBlack");
			var track2_AR4= IF(A4==1,band18,band17);
			track2_AR4.Name = "track2_AR4"; 
			track2_AR4.SetAttrs("width2,ColorBlack");
	
			var AR4= FILLRGN(A4==1,track1_AR4,track2_AR4);
			AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR4N= FILLRGN(A4==0,track1_AR4,track2_AR4);
			AR4N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR3 

			var track1_AR3= IF(A3==1,band18,band19);
			track1_AR3.Name = "track1_AR3"; 
			track1_AR3.SetAttrs("width2,ColorBlack");
			var track2_AR3= IF(A3==1,band19,band18);
			track2_AR3.Name = "track2_AR3"; 
			track2_AR3.SetAttrs("width2,ColorBlack");
	
			var AR3= FILLRGN(A3==1,track1_AR3,track2_AR3);
			AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR3N= FILLRGN(A3==0,track1_AR3,track2_AR3);
			AR3N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR2 

	
			var track1_AR2= IF(A2==1,band19,band20);
			track1_AR2.Name = "track1_AR2"; 
			track1_AR2.SetAttrs("width2,ColorBlack");
			var track2_AR2= IF(A2==1,band20,band19);
			track2_AR2.Name = "track2_AR2"; 
			track2_AR2.SetAttrs("width2,ColorBlack");
	
			var AR2= FILLRGN(A2==1,track1_AR2,track2_AR2);
			AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR2N= FILLRGN(A2==0,track1_AR2,track2_AR2);
			AR2N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// Track for AR1
	
			var track1_AR1= IF(A1==1,band20,band21);
			track1_AR1.Name = "track1_AR1"; 
			track1_AR1.SetAttrs("width2,ColorBlack");
			var track2_AR1= IF(A1==1,band21,band20);
			track2_AR1.Name = "track2_AR1"; 
			track2_AR1.SetAttrs("width2,ColorBlack");
	
			var AR1= FILLRGN(A1==1,track1_AR1,track2_AR1);
			AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR1N= FILLRGN(A1==0,track1_AR1,track2_AR1);
			AR1N.SetAttrs("ExtendLR,Brush#FFFF00FF");
	
			// The bottom strip runs from band21 (0) to band22 (-2). It is keyed on the change in
			// Total rather than on a single flag. Example: Total 12 after 11 selects the first
			// state, as does 11 after 11, while 10 after 11 selects the second. An unchanged count
			// is grouped with a rise.
			var track1_AR0= IF(Total >= REF(Total,1),band21,band22);
			track1_AR0.Name = "track1_AR0"; 
			track1_AR0.SetAttrs("width2,ColorBlack");
			// The tracks swap on the same condition as in the rows above. The pair always spans 0
			// to -2.
			var track2_AR0= IF(Total >= REF(Total,1),band22,band21);
			track2_AR0.Name = "track2_AR0"; 
			track2_AR0.SetAttrs("width2,ColorBlack");
	
			// This fill covers bars where the count held or rose.
			var AR0D= FILLRGN(Total >= REF(Total,1),track1_AR0,track2_AR0);
			AR0D.SetAttrs("ExtendLR,Brush#FF00FF00");
			// This condition is the exact complement of the one above, so each bar falls into
			// exactly one of the two fills.
			var AR0N= FILLRGN(Total < REF(Total,1),track1_AR0,track2_AR0);
			AR0N.SetAttrs("ExtendLR,Brush#FF800000");


			// Hides the text of all 42 track lines, two for each of the 21 strips. The fill series
			// are not passed here.
			SETTEXTVISIBLE(track1_AR1,  false); 
			SETTEXTVISIBLE(track2_AR1, false); 
			SETTEXTVISIBLE(track1_AR2,  false); 
			SETTEXTVISIBLE(track2_AR2, false); 
			SETTEXTVISIBLE(track1_AR3,  false); 
			SETTEXTVISIBLE(track2_AR3, false); 
			SETTEXTVISIBLE(track1_AR4,  false); 
			SETTEXTVISIBLE(track2_AR4, false); 
			SETTEXTVISIBLE(track1_AR5,  false); 
			SETTEXTVISIBLE(track2_AR5, false); 
			SETTEXTVISIBLE(track1_AR6,  false); 
			SETTEXTVISIBLE(track2_AR6, false); 
			SETTEXTVISIBLE(track1_AR7,  false); 
			SETTEXTVISIBLE(track2_AR7, false); 
			SETTEXTVISIBLE(track1_AR8,  false); 
			SETTEXTVISIBLE(track2_AR8, false); 
			SETTEXTVISIBLE(track1_AR9,  false); 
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
			// The bottom strip's tracks are hidden as well, so no strip shows text for its track
			// lines.
			SETTEXTVISIBLE(track1_AR0, false); 
			SETTEXTVISIBLE(track2_AR0, false); 





			// Returns 84 series: four per strip (two tracks, then the set-state and clear-state
			// fills) for 21 strips. The order runs from AR20 at the top down to AR0. Keeping each
			// group's tracks ahead of its fills matches the order in which they were built. The
			// package's second argument is an empty string.
			return new FormulaPackage(new[] { 
				track1_AR20, track2_AR20, AR20, AR20N, 
				track1_AR19, track2_AR19, AR19, AR19N, 
				track1_AR18, track2_AR18, AR18, AR18N, 
				track1_AR17, track2_AR17, AR17, AR17N, 
				track1_AR16, track2_AR16, AR16, AR16N, 
				track1_AR15, track2_AR15, AR15, AR15N, 
				track1_AR14, track2_AR14, AR14, AR14N, 
				track1_AR13, track2_AR13, AR13, AR13N, 
				track1_AR12, track2_AR12, AR12, AR12N, 
				track1_AR11, track2_AR11, AR11, AR11N, 
				track1_AR10, track2_AR10, AR10, AR10N, 
				track1_AR9, track2_AR9, AR9, AR9N, 
				track1_AR8, track2_AR8, AR8, AR8N, 
				track1_AR7, track2_AR7, AR7, AR7N, 
				track1_AR6, track2_AR6, AR6, AR6N, 
				track1_AR5, track2_AR5, AR5, AR5N, 
				track1_AR4, track2_AR4, AR4, AR4N, 
				track1_AR3, track2_AR3, AR3, AR3N, 
				track1_AR2, track2_AR2, AR2, AR2N, 
				track1_AR1, track2_AR1, AR1, AR1N,
				track1_AR0, track2_AR0, AR0D, AR0N
	
			}				, "");
		} 
	
		/// <summary>
		/// The display name is the single word "Bands". It is shared with nothing else in this
		/// class.
		/// </summary>
		public override	string LongName { 
				get { return "Bands" ; }
		} 
	
		/// <summary>
		/// The description is left as an empty string.
		/// </summary>
		public override	string Description { 
				get { return ""; }
		} 
	} 
 }
