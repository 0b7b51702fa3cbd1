/*
 * Draws a chart study of 21 stacked horizontal strips, recolored bar by bar, from 20 detrended
 * oscillators of growing length. Each oscillator becomes a 0/1 flag for whether the close sits at
 * or above a shifted moving average. Each flag picks which of two fills paints its own strip. The
 * bottom strip instead follows whether the count of set flags held or rose since the previous bar.
 * Strip edges are fixed levels stepping down by 2 from 42 to -2, with the longest oscillator on
 * top, and Run returns every drawn series in one top-to-bottom package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

 namespace VALLATRO.HK
{
/// <summary>
/// The class keeps no fields of its own, so each call to Run rebuilds all series from the provider
/// it is given.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_DPO_4_Thru_80_Bands : FormulaBase
{
     /// <summary>
     /// Needs no setup; all work happens in Run.
     /// </summary>
     public HK_Oracle_Bands_20_DPO_4_Thru_80_Bands()
     {
     }
    
    /// <summary>
    /// Builds everything in one pass: oscillators, flags, the flag count, fixed band levels, then
    /// per-strip boundary lines and fills, and finally the package. Later blocks read earlier
    /// locals directly, so the order matters: flags need the oscillators, and each strip needs its
    /// flag and two band levels.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
      // Stored on the base before any series function is called, since those functions take no
      // provider argument.
      DataProvider = DP;                  
		// Oscillator k subtracts from C the moving average of CLOSE over 4k bars, taken 2k+1 bars
		// back. For k=1 that is a 4-bar average shifted 3, and for k=20 an 80-bar average shifted
		// 41. Keep that pairing when changing rows; longer rows need more history before they
		// yield values.
		FormulaData DPO1 = C - REF(MA(CLOSE,4),3); DPO1.Name = "DPO1";
		FormulaData DPO2 = C - REF(MA(CLOSE,8),5); DPO2.Name = "DPO2";
		FormulaData DPO3 = C - REF(MA(CLOSE,12),7); DPO3.Name = "DPO3";
		FormulaData DPO4 = C - REF(MA(CLOSE,16),9); DPO4.Name = "DPO4";
		FormulaData DPO5 = C - REF(MA(CLOSE,20),11); DPO5.Name = "DPO5";
		FormulaData DPO6 = C - REF(MA(CLOSE,24),13); DPO6.Name = "DPO6";
		FormulaData DPO7 = C - REF(MA(CLOSE,28),15); DPO7.Name = "DPO7";
		FormulaData DPO8 = C - REF(MA(CLOSE,32),17); DPO8.Name = "DPO8";
		FormulaData DPO9 = C - REF(MA(CLOSE,36),19); DPO9.Name = "DPO9";
		FormulaData DPO10 = C - REF(MA(CLOSE,40),21); DPO10.Name = "DPO10";
		FormulaData DPO11 = C - REF(MA(CLOSE,44),23); DPO11.Name = "DPO11";
		FormulaData DPO12 = C - REF(MA(CLOSE,48),25); DPO12.Name = "DPO12";
		FormulaData DPO13 = C - REF(MA(CLOSE,52),27); DPO13.Name = "DPO13";
		FormulaData DPO14 = C - REF(MA(CLOSE,56),29); DPO14.Name = "DPO14";
		FormulaData DPO15 = C - REF(MA(CLOSE,60),31); DPO15.Name = "DPO15";
		FormulaData DPO16 = C - REF(MA(CLOSE,64),33); DPO16.Name = "DPO16";
		FormulaData DPO17 = C - REF(MA(CLOSE,68),35); DPO17.Name = "DPO17";
		FormulaData DPO18 = C - REF(MA(CLOSE,72),37); DPO18.Name = "DPO18";
		FormulaData DPO19 = C - REF(MA(CLOSE,76),39); DPO19.Name = "DPO19";
		FormulaData DPO20 = C - REF(MA(CLOSE,80),41); DPO20.Name = "DPO20";		
		
		// Flag k is 1 when oscillator k is zero or positive and 0 when negative, so a reading of
		// exactly zero counts as on. These 0/1 values are summed into Total and tested with ==1
		// and ==0 in the strip blocks.
		FormulaData A1 = IF(DPO1>=0,1,0); A1.Name = "A1";
		FormulaData A2 =  IF(DPO2>=0,1,0); A2.Name = "A2";
		FormulaData A3 =  IF(DPO3>=0,1,0); A3.Name = "A3";
		FormulaData A4 =  IF(DPO4>=0,1,0); A4.Name = "A4";
		FormulaData A5 =  IF(DPO5>=0,1,0); A5.Name = "A5";
		FormulaData A6 =  IF(DPO6>=0,1,0); A6.Name = "A6";
		FormulaData A7 =  IF(DPO7>=0,1,0); A7.Name = "A7";
		FormulaData A8 =  IF(DPO8>=0,1,0); A8.Name = "A8";
		FormulaData A9 =  IF(DPO9>=0,1,0); A9.Name = "A9";
		FormulaData A10 =  IF(DPO10>=0,1,0); A10.Name = "A10";
		FormulaData A11 =  IF(DPO11>=0,1,0); A11.Name = "A11";
		FormulaData A12 =  IF(DPO12>=0,1,0); A12.Name = "A12";
		FormulaData A13 =  IF(DPO13>=0,1,0); A13.Name = "A13";
		FormulaData A14 =  IF(DPO14>=0,1,0); A14.Name = "A14";
		FormulaData A15 =  IF(DPO15>=0,1,0); A15.Name = "A15";
		FormulaData A16 =  IF(DPO16>=0,1,0); A16.Name = "A16";
		FormulaData A17 =  IF(DPO17>=0,1,0); A17.Name = "A17";
		FormulaData A18 =  IF(DPO18>=0,1,0); A18.Name = "A18";
		FormulaData A19 =  IF(DPO19>=0,1,0); A19.Name = "A19";
		FormulaData A20 =  IF(DPO20>=0,1,0); A20.Name = "A20";
		
		
		// Adds the 20 flags into a per-bar count from 0 to 20; if 13 oscillators are at or above
		// zero, Total is 13. Only the bottom strip uses it, through its change from one bar to the
		// next.
		FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";  Total.SetAttrs("Width3,ColorBlack");
		FormulaData TotalA = MA(Total,5);  TotalA.Name = "TotalA";  TotalA.SetAttrs("Width3,ColorRed");
				
				
		// width, lowest and highest are constant series that fix the strip grid; moving any of
		// them shifts every band level together.
		FormulaData width = 21; width.Name = "width";
		FormulaData lowest = 0; lowest.Name = "lowest";
		FormulaData highest = 42; highest.Name = "highest";
		// With these constants the step is (42 - 0) / 21 = 2.
		FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
				
		// Levels step down by BandWidth from highest: band1 = 40, band2 = 38, and in general bandN
		// = 42 - 2N. That ends at band21 = 0 and band22 = -2. The 22 levels bound 21 strips, one
		// per flag plus the bottom strip.
		FormulaData band1 = highest - BandWidth; band1.Name = "band1";
		FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
		FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
		FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
		FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
		FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
		FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
		FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
		FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
		FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
		FormulaData band11 = band10 - BandWidth; band11.Name = "band11";	
		FormulaData band12 = band11 - BandWidth; band12.Name = "band12";	
		FormulaData band13 = band12 - BandWidth; band13.Name = "band13";	
		FormulaData band14 = band13 - BandWidth; band14.Name = "band14";	
		FormulaData band15 = band14 - BandWidth; band15.Name = "band15";	
		FormulaData band16 = band15 - BandWidth; band16.Name = "band16";	
		FormulaData band17 = band16 - BandWidth; band17.Name = "band17";	
		FormulaData band18 = band17 - BandWidth; band18.Name = "band18";	
		FormulaData band19 = band18 - BandWidth; band19.Name = "band19";	
		FormulaData band20 = band19 - BandWidth; band20.Name = "band20";	
		FormulaData band21 = band20 - BandWidth; band21.Name = "band21";	
		// band22 falls below lowest and serves only as the lower edge of the bottom strip.
		FormulaData band22 = band21 - BandWidth; band22.Name = "band22";	

	
		// The strip for flag 20 lies between band1 and band2 (40 to 38), the top of the stack, so
		// longer oscillators plot higher. On every bar both tracks take the same two levels; the
		// flag only decides which one comes first.
		FormulaData track1_AR20 = IF(A20==1,band1,band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = IF(A20==1,band2,band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack"); 
		// The two fills cover the same area under opposite conditions, A20==1 and A20==0. Since
		// the flag is only ever 1 or 0, one brush or the other paints the strip on each bar.
		FormulaData FILL20 = FILLRGN(A20==1,track1_AR20,track2_AR20); FILL20.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB20 = FILLRGN(A20==0,track1_AR20,track2_AR20); FILLB20.SetAttrs("ExtendLR,Brush#FFFF0000");
		
	
		// Each block below repeats the pattern one strip lower: flag k uses band(21-k) and
		// band(22-k), so flag 19 sits between 38 and 36.
		FormulaData track1_AR19 = IF(A19==1,band2,band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19 = IF(A19==1,band3,band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack"); 
		FormulaData FILL19 = FILLRGN(A19==1,track1_AR19,track2_AR19); FILL19.SetAttrs("ExtendLR,Brush#FF0000FF");
  		FormulaData FILLB19 = FILLRGN(A19==0,track1_AR19,track2_AR19); FILLB19.SetAttrs("ExtendLR,Brush#FFFF0000"); 
	
		FormulaData track1_AR18 = IF(A18==1,band3,band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18 = IF(A18==1,band4,band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData FILL18 = FILLRGN(A18==1,track1_AR18,track2_AR18); FILL18.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB18 = FILLRGN(A18==0,track1_AR18,track2_AR18); FILLB18.SetAttrs("ExtendLR,Brush#FFFF0000"); 	

		FormulaData track1_AR17 = IF(A17==1,band4,band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17 = IF(A17==1,band5,band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData FILL17 = FILLRGN(A17==1,track1_AR17,track2_AR17); FILL17.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB17 = FILLRGN(A17==0,track1_AR17,track2_AR17); FILLB17.SetAttrs("ExtendLR,Brush#FFFF0000"); 		
		
		FormulaData track1_AR16 = IF(A16==1,band5,band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16 = IF(A16==1,band6,band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData FILL16 = FILLRGN(A16==1,track1_AR16,track2_AR16); FILL16.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB16 = FILLRGN(A16==0,track1_AR16,track2_AR16); FILLB16.SetAttrs("ExtendLR,Brush#FFFF0000"); 		
			
		FormulaData track1_AR15 = IF(A15==1,band6,band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = IF(A15==1,band7,band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData FILL15 = FILLRGN(A15==1,track1_AR15,track2_AR15); FILL15.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB15 = FILLRGN(A15==0,track1_AR15,track2_AR15); FILLB15.SetAttrs("ExtendLR,Brush#FFFF0000"); 		
		
		FormulaData track1_AR14 = IF(A14==1,band7,band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14 = IF(A14==1,band8,band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData FILL14 = FILLRGN(A14==1,track1_AR14,track2_AR14); FILL14.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB14 = FILLRGN(A14==0,track1_AR14,track2_AR14); FILLB14.SetAttrs("ExtendLR,Brush#FFFF0000"); 		
		
		FormulaData track1_AR13 = IF(A13==1,band8,band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13 = IF(A13==1,band9,band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
		FormulaData FILL13 = FILLRGN(A13==1,track1_AR13,track2_AR13); FILL13.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB13 =  FILLRGN(A13==0,track1_AR13,track2_AR13); FILLB13.SetAttrs("ExtendLR,Brush#FFFF0000");
		
		FormulaData track1_AR12 = IF(A12==1,band9,band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12 = IF(A12==1,band10,band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
		FormulaData FILL12 = FILLRGN(A12==1,track1_AR12,track2_AR12); FILL12.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB12 = FILLRGN(A12==0,track1_AR12,track2_AR12); FILLB12.SetAttrs("ExtendLR,Brush#FFFF0000"); 		 		

		FormulaData track1_AR11 = IF(A11==1,band10,band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11 = IF(A11==1,band11,band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
		FormulaData FILL11 = FILLRGN(A11==1,track1_AR11,track2_AR11); FILL11.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData FILLB11 = FILLRGN(A11==0,track1_AR11,track2_AR11); FILLB11.SetAttrs("ExtendLR,Brush#FFFF0000"); 		 		
		
		FormulaData track1_AR10 = IF(A10==1,band11,band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = IF(A10==1,band12,band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
		// From flag 10 down to flag 1 the fills switch to a second pair of brushes, shading the
		// ten shorter oscillators apart from the ten longer ones above them.
		FormulaData FILL10 = FILLRGN(A10==1,track1_AR10,track2_AR10); FILL10.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB10 = FILLRGN(A10==0,track1_AR10,track2_AR10); FILLB10.SetAttrs("ExtendLR,Brush#FFFF00FF");  		
		
		FormulaData track1_AR9 = IF(A9==1,band12,band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9 = IF(A9==1,band13,band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
		FormulaData FILL9 = FILLRGN(A9==1,track1_AR9,track2_AR9); FILL9.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB9 = FILLRGN(A9==0,track1_AR9,track2_AR9); FILLB9.SetAttrs("ExtendLR,Brush#FFFF00FF");  		
		
		FormulaData track1_AR8 = IF(A8==1,band13,band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8 = IF(A8==1,band14,band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
		FormulaData FILL8 = FILLRGN(A8==1,track1_AR8,track2_AR8); FILL8.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB8 = FILLRGN(A8==0,track1_AR8,track2_AR8); FILLB8.SetAttrs("ExtendLR,Brush#FFFF00FF");  		
		
		FormulaData track1_AR7 = IF(A7==1,band14,band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7 = IF(A7==1,band15,band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
		FormulaData FILL7 = FILLRGN(A7==1,track1_AR7,track2_AR7); FILL7.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB7 = FILLRGN(A7==0,track1_AR7,track2_AR7); FILLB7.SetAttrs("ExtendLR,Brush#FFFF00FF");  		
		
		FormulaData track1_AR6 = IF(A6==1,band15,band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6 = IF(A6==1,band16,band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
		FormulaData FILL6 = FILLRGN(A6==1,track1_AR6,track2_AR6); FILL6.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB6 = FILLRGN(A6==0,track1_AR6,track2_AR6); FILLB6.SetAttrs("ExtendLR,Brush#FFFF00FF");  		
		
		FormulaData track1_AR5 = IF(A5==1,band16,band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = IF(A5==1,band17,band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData FILL5 = FILLRGN(A5==1,track1_AR5,track2_AR5); FILL5.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB5 = FILLRGN(A5==0,track1_AR5,track2_AR5); FILLB5.SetAttrs("ExtendLR,Brush#FFFF00FF");  		
		
		FormulaData track1_AR4 = IF(A4==1,band17,band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4 = IF(A4==1,band18,band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
		FormulaData FILL4 = FILLRGN(A4==1,track1_AR4,track2_AR4); FILL4.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB4 = FILLRGN(A4==0,track1_AR4,track2_AR4); FILLB4.SetAttrs("ExtendLR,Brush#FFFF00FF");  		
		
		FormulaData track1_AR3 = IF(A3==1,band18,band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack"); 
		FormulaData track2_AR3 = IF(A3==1,band19,band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData FILL3 = FILLRGN(A3==1,track1_AR3,track2_AR3); FILL3.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB3 = FILLRGN(A3==0,track1_AR3,track2_AR3); FILLB3.SetAttrs("ExtendLR,Brush#FFFF00FF");
						
		FormulaData track1_AR2 = IF(A2==1,band19,band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2 = IF(A2==1,band20,band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
		FormulaData FILL2 = FILLRGN(A2==1,track1_AR2,track2_AR2); FILL2.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB2 = FILLRGN(A2==0,track1_AR2,track2_AR2); FILLB2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		
		// Flag 1, from the 4-bar oscillator, takes the lowest flag strip, between band20 and
		// band21 (2 to 0).
		FormulaData track1_AR1 = IF(A1==1,band20,band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1 = IF(A1==1,band21,band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
		FormulaData FILL1 = FILLRGN(A1==1,track1_AR1,track2_AR1); FILL1.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData FILLB1 = FILLRGN(A1==0,track1_AR1,track2_AR1); FILLB1.SetAttrs("ExtendLR,Brush#FFFF00FF");

		// The bottom strip, between band21 and band22 (0 to -2), is tied to no flag: it compares
		// Total with its value one bar earlier. A count going from 12 to 14, or staying at 12,
		// takes the first branch; a drop from 12 to 11 takes the second.
		FormulaData track1_AR0 = IF(Total >= REF(Total,1),band21,band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");	
		FormulaData track2_AR0 = IF(Total >= REF(Total,1),band22,band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");			
		// The conditions >= and < split each bar between these two fills just as the 1/0 flags do
		// above, here with a third brush pair.
		FormulaData FILL = FILLRGN(Total >= REF(Total,1),track1_AR0,track2_AR0); FILL.SetAttrs("ExtendLR,Brush#FF00FF00");
		FormulaData FILLR = FILLRGN(Total < REF(Total,1),track1_AR0,track2_AR0); FILLR.SetAttrs("ExtendLR,Brush#FF800000");

		// Hides the text for all 42 boundary series, both tracks of each of the 21 strips; any
		// added strip needs the same pair of calls.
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
		
		// The bottom strip's tracks are hidden the same way as the flag strips'.
		SETTEXTVISIBLE(track1_AR0,false);
	 	SETTEXTVISIBLE(track2_AR0,false); 	
	
     // Packages 84 series, four per strip (two tracks, then the fill for the true case and the
     // fill for the false case), from the flag 20 strip down to the bottom strip. Oscillators,
     // flags and band levels are left out; they only feed the listed series.
     return new FormulaPackage(new FormulaData[] {track1_AR20,track2_AR20,FILL20,FILLB20,track1_AR19,track2_AR19,FILL19,FILLB19,track1_AR18,track2_AR18,FILL18,FILLB18,
 											track1_AR17,track2_AR17,FILL17,FILLB17,track1_AR16,track2_AR16,FILL16,FILLB16,track1_AR15,track2_AR15,FILL15,FILLB15,
 											track1_AR14,track2_AR14,FILL14,FILLB14,track1_AR13,track2_AR13,FILL13,FILLB13,track1_AR12,track2_AR12,FILL12,FILLB12,
 											track1_AR11,track2_AR11,FILL11,FILLB11,track1_AR10,track2_AR10,FILL10,FILLB10,track1_AR9,track2_AR9,FILL9,FILLB9,
 											track1_AR8,track2_AR8,FILL8,FILLB8,track1_AR7,track2_AR7,FILL7,FILLB7,track1_AR6,track2_AR6,FILL6,FILLB6,
											track1_AR5,track2_AR5,FILL5,FILLB5,track1_AR4,track2_AR4,FILL4,FILLB4,track1_AR3,track2_AR3,FILL3,FILLB3,
											track1_AR2,track2_AR2,FILL2,FILLB2,track1_AR1,track2_AR1,FILL1,FILLB1,track1_AR0,track2_AR0,FILL, FILLR},"");	
	
    }
    /// <summary>
    /// Name under which the study is shown.
    /// </summary>
    public override string LongName {
  	  get{ return "Bands";}
    }
    /// <summary>
    /// Gives an empty description.
    /// </summary>
    public override string Description {
      get{ return "";}
    }      
}

}
