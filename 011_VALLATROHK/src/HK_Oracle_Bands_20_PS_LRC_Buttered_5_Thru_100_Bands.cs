/*
 * For each of twenty lookbacks from 5 to 100 in steps of 5, compares LRC of C with a
 * BUTTERWORTHFILTER_2POLE series of the open/close midpoint that uses the same period. Each
 * comparison becomes a 1/0 flag that keeps its last decided side. Data moves in one pass through
 * Run: filters B, strict above/below tests D and E, flags A from their BARSSINCE values, then two
 * track series per flag on a fixed band scale, shaded by two complementary FILLRGN series. The sum
 * of the flags, Total, drives one more strip at the bottom of the stack.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// Listed under the "HK" user category. Run does all the computing, while LongName and
	/// Description only return fixed text.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_PS_LRC_Buttered_5_Thru_100_Bands : FormulaBase
	{
		/// <summary>
		/// Empty: no state is prepared here, so every series is built again inside each call to
		/// Run.
		/// </summary>
		public HK_Oracle_Bands_20_PS_LRC_Buttered_5_Thru_100_Bands()
		{
		
		}

		/// <summary>
		/// Builds every series from the provider passed in and returns the drawable ones as a
		/// single package. All intermediate series are locals, so one call leaves nothing behind
		/// for the next apart from the DataProvider assignment.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any OPEN, CLOSE or C expression below, because those are inherited
			// members and not locals. Keep this as the first statement.
			DataProvider = DP;
			
			// Each of B1 to B20 smooths the bar midpoint (OPEN+CLOSE)/2 with a period of 5 times
			// its index, so B4 uses 20 and B20 uses 100. That period must stay equal to the LRC
			// period used against it in the matching D and E lines.
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
			// The Name values only label the series. Nothing in this method looks a series up by
			// its name.
			B1.Name = "B1";
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);
			B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
			B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
			B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
			B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
			B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
			B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
			B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
			B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
			B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55);
			B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
			B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65);
			B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70);
			B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
			B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
			B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85);
			B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90);
			B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95);
			B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);
			B20.Name = "B20";
			// D and E are strict comparisons of LRC(C,n) with the B series of the same n. On any
			// one bar at most one of them is true, and when the two values are equal neither is.
			// Example: LRC(C,5) of 101.2 against B1 of 100.8 makes D1 true and E1 false.
			FormulaData D1 = LRC(C,5) > B1;
			D1.Name = "D1";
			FormulaData E1 = LRC(C,5) < B1;
			E1.Name = "E1";
			FormulaData D2 = LRC(C,10) > B2;
			D2.Name = "D2";
			FormulaData E2 = LRC(C,10) < B2;
			E2.Name = "E2";
			FormulaData D3 = LRC(C,15) > B3;
			D3.Name = "D3";
			FormulaData E3 = LRC(C,15) < B3;
			E3.Name = "E3";
			FormulaData D4 = LRC(C,20) > B4;
			D4.Name = "D4";
			FormulaData E4 = LRC(C,20) < B4;
			E4.Name = "E4";
			FormulaData D5 = LRC(C,25) > B5;
			D5.Name = "D5";
			FormulaData E5 = LRC(C,25) < B5;
			E5.Name = "E5";
			FormulaData D6 = LRC(C,30) > B6;
			D6.Name = "D6";
			FormulaData E6 = LRC(C,30) < B6;
			E6.Name = "E6";
			FormulaData D7 = LRC(C,35) > B7;
			D7.Name = "D7";
			FormulaData E7 = LRC(C,35) < B7;
			E7.Name = "E7";
			FormulaData D8 = LRC(C,40) > B8;
			D8.Name = "D8";
			FormulaData E8 = LRC(C,40) < B8;
			E8.Name = "E8";
			FormulaData D9 = LRC(C,45) > B9;
			D9.Name = "D9";
			FormulaData E9 = LRC(C,45) < B9;
			E9.Name = "E9";
			FormulaData D10 = LRC(C,50) > B10;
			D10.Name = "D10";
			FormulaData E10 = LRC(C,50) < B10;
			E10.Name = "E10";
			FormulaData D11 = LRC(C,55) > B11;
			D11.Name = "D11";
			FormulaData E11 = LRC(C,55) < B11;
			E11.Name = "E11";
			FormulaData D12 = LRC(C,60) > B12;
			D12.Name = "D12";
			FormulaData E12 = LRC(C,60) < B12;
			E12.Name = "E12";
			FormulaData D13 = LRC(C,65) > B13;
			D13.Name = "D13";
			FormulaData E13 = LRC(C,65) < B13;
			E13.Name = "E13";
			FormulaData D14 = LRC(C,70) > B14;
			D14.Name = "D14";
			FormulaData E14 = LRC(C,70) < B14;
			E14.Name = "E14";
			FormulaData D15 = LRC(C,75) > B15;
			D15.Name = "D15";
			FormulaData E15 = LRC(C,75) < B15;
			E15.Name = "E15";
			FormulaData D16 = LRC(C,80) > B16;
			D16.Name = "D16";
			FormulaData E16 = LRC(C,80) < B16;
			E16.Name = "E16";
			FormulaData D17 = LRC(C,85) > B17;
			D17.Name = "D17";
			FormulaData E17 = LRC(C,85) < B17;
			E17.Name = "E17";
			FormulaData D18 = LRC(C,90) > B18;
			D18.Name = "D18";
			FormulaData E18 = LRC(C,90) < B18;
			E18.Name = "E18";
			FormulaData D19 = LRC(C,95) > B19;
			D19.Name = "D19";
			FormulaData E19 = LRC(C,95) < B19;
			E19.Name = "E19";
			FormulaData D20 = LRC(C,100) > B20;
			D20.Name = "D20";
			FormulaData E20 = LRC(C,100) < B20;
			E20.Name = "E20";
			// A is 1 only when BARSSINCE(D) is strictly smaller than BARSSINCE(E). Equal values
			// give 0, so a tie falls to the below side. Read as bar counts, the flag holds its
			// value on bars where neither test fires. Example: D3 last true 2 bars back and E3 7
			// bars back gives 2 < 7, so A3 = 1.
			FormulaData A1 = IF((BARSSINCE(D1) < BARSSINCE(E1)),1,0);
			A1.Name = "A1";
			FormulaData A2 = IF((BARSSINCE(D2) < BARSSINCE(E2)),1,0);
			A2.Name = "A2";
			FormulaData A3 = IF((BARSSINCE(D3) < BARSSINCE(E3)),1,0);
			A3.Name = "A3";
			FormulaData A4 = IF((BARSSINCE(D4) < BARSSINCE(E4)),1,0);
			A4.Name = "A4";
			FormulaData A5 = IF((BARSSINCE(D5) < BARSSINCE(E5)),1,0);
			A5.Name = "A5";
			FormulaData A6 = IF((BARSSINCE(D6) < BARSSINCE(E6)),1,0);
			A6.Name = "A6";
			FormulaData A7 = IF((BARSSINCE(D7) < BARSSINCE(E7)),1,0);
			A7.Name = "A7";
			FormulaData A8 = IF((BARSSINCE(D8) < BARSSINCE(E8)),1,0);
			A8.Name = "A8";
			FormulaData A9 = IF((BARSSINCE(D9) < BARSSINCE(E9)),1,0);
			A9.Name = "A9";
			FormulaData A10 = IF((BARSSINCE(D10) < BARSSINCE(E10)),1,0);
			A10.Name = "A10";
			FormulaData A11 = IF((BARSSINCE(D11) < BARSSINCE(E11)),1,0);
			A11.Name = "A11";
			FormulaData A12 = IF((BARSSINCE(D12) < BARSSINCE(E12)),1,0);
			A12.Name = "A12";
			FormulaData A13 = IF((BARSSINCE(D13) < BARSSINCE(E13)),1,0);
			A13.Name = "A13";
			FormulaData A14 = IF((BARSSINCE(D14) < BARSSINCE(E14)),1,0);
			A14.Name = "A14";
			FormulaData A15 = IF((BARSSINCE(D15) < BARSSINCE(E15)),1,0);
			A15.Name = "A15";
			FormulaData A16 = IF((BARSSINCE(D16) < BARSSINCE(E16)),1,0);
			A16.Name = "A16";
			FormulaData A17 = IF((BARSSINCE(D17) < BARSSINCE(E17)),1,0);
			A17.Name = "A17";
			FormulaData A18 = IF((BARSSINCE(D18) < BARSSINCE(E18)),1,0);
			A18.Name = "A18";
			FormulaData A19 = IF((BARSSINCE(D19) < BARSSINCE(E19)),1,0);
			A19.Name = "A19";
			FormulaData A20 = IF((BARSSINCE(D20) < BARSSINCE(E20)),1,0);
			A20.Name = "A20";
			// Each A is 0 or 1, so Total is an integer from 0 to 20 that counts the lookbacks
			// whose flag is 1. With thirteen flags at 1 it is 13.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar MA of Total with its own drawing attributes. None of the track or fill
			// series below reads it.
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Fixed scale constants: (42 - 0) / 21 gives a BandWidth of 2, so each band level sits
			// 2 below the one before it.
			FormulaData width = 21;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 42;
			highest.Name = "highest";
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			// Levels count down from highest, so bandN = 42 - 2N: band1 is 40, band20 is 2, band21
			// is 0 and band22 is -2. Adding a strip means extending this chain and shifting every
			// later band pairing by one.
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
			// Flag Ak is drawn between band(21-k) and band(22-k), so A20 (period 100) sits between
			// 40 and 38 at the top and A1 (period 5) between 2 and 0. When the flag is 1, track1
			// takes the upper level and track2 the lower; when it is 0 they swap. Either way the
			// same two levels are covered, and only which series holds which level changes.
			FormulaData track1_AR20 = IF(A20==1,band1,band2);
			track1_AR20.Name = "track1_AR20";
			// Track series carry a width and colour attribute string. The fills below use ExtendLR
			// plus a brush instead.
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20==1,band2,band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The B0 fill is conditioned on A20 == 1 and the S0 fill on A20 == 0. Because A20 is
			// only ever 0 or 1, exactly one condition holds on each bar. Each fill gets its own
			// brush, and both receive the two tracks in the same order.
			FormulaData AR20_B0 = FILLRGN(A20==1,track1_AR20,track2_AR20);
			AR20_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR20_S0 = FILLRGN(A20==0,track1_AR20,track2_AR20);
			AR20_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Same pattern one band lower for each shorter period. The only changes per block are
			// the flag and the pair of band levels.
			FormulaData track1_AR19 = IF(A19==1,band2,band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19==1,band3,band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData AR19_B0 = FILLRGN(A19==1,track1_AR19,track2_AR19);
			AR19_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR19_S0 = FILLRGN(A19==0,track1_AR19,track2_AR19);
			AR19_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18==1,band3,band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18==1,band4,band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData AR18_B0 = FILLRGN(A18==1,track1_AR18,track2_AR18);
			AR18_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR18_S0 = FILLRGN(A18==0,track1_AR18,track2_AR18);
			AR18_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17==1,band4,band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17==1,band5,band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData AR17_B0 = FILLRGN(A17==1,track1_AR17,track2_AR17);
			AR17_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR17_S0 = FILLRGN(A17==0,track1_AR17,track2_AR17);
			AR17_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16==1,band5,band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16==1,band6,band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData AR16_B0 = FILLRGN(A16==1,track1_AR16,track2_AR16);
			AR16_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR16_S0 = FILLRGN(A16==0,track1_AR16,track2_AR16);
			AR16_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15==1,band6,band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15==1,band7,band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_B0 = FILLRGN(A15==1,track1_AR15,track2_AR15);
			AR15_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR15_S0 = FILLRGN(A15==0,track1_AR15,track2_AR15);
			AR15_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14==1,band7,band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14==1,band8,band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData AR14_B0 = FILLRGN(A14==1,track1_AR14,track2_AR14);
			AR14_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR14_S0 = FILLRGN(A14==0,track1_AR14,track2_AR14);
			AR14_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13==1,band8,band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13==1,band9,band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData AR13_B0 = FILLRGN(A13==1,track1_AR13,track2_AR13);
			AR13_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR13_S0 = FILLRGN(A13==0,track1_AR13,track2_AR13);
			AR13_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12==1,band9,band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12==1,band10,band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData AR12_B0 = FILLRGN(A12==1,track1_AR12,track2_AR12);
			AR12_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR12_S0 = FILLRGN(A12==0,track1_AR12,track2_AR12);
			AR12_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11==1,band10,band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11==1,band11,band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData AR11_B0 = FILLRGN(A11==1,track1_AR11,track2_AR11);
			AR11_B0.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR11_S0 = FILLRGN(A11==0,track1_AR11,track2_AR11);
			AR11_S0.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10==1,band11,band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10==1,band12,band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_B0 = FILLRGN(A10==1,track1_AR10,track2_AR10);
			// From the period-50 strip (A10) down to A1, the B0 and S0 fills use a different brush
			// pair from the one used for A11 through A20. This shades the lower half of the stack
			// apart from the upper half.
			AR10_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR10_S0 = FILLRGN(A10==0,track1_AR10,track2_AR10);
			AR10_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9==1,band12,band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9==1,band13,band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData AR9_B0 = FILLRGN(A9==1,track1_AR9,track2_AR9);
			AR9_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR9_S0 = FILLRGN(A9==0,track1_AR9,track2_AR9);
			AR9_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8==1,band13,band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8==1,band14,band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData AR8_B0 = FILLRGN(A8==1,track1_AR8,track2_AR8);
			AR8_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR8_S0 = FILLRGN(A8==0,track1_AR8,track2_AR8);
			AR8_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7==1,band14,band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7==1,band15,band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData AR7_B0 = FILLRGN(A7==1,track1_AR7,track2_AR7);
			AR7_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR7_S0 = FILLRGN(A7==0,track1_AR7,track2_AR7);
			AR7_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6==1,band15,band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6==1,band16,band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData AR6_B0 = FILLRGN(A6==1,track1_AR6,track2_AR6);
			AR6_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR6_S0 = FILLRGN(A6==0,track1_AR6,track2_AR6);
			AR6_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5==1,band16,band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5==1,band17,band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_B0 = FILLRGN(A5==1,track1_AR5,track2_AR5);
			AR5_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR5_S0 = FILLRGN(A5==0,track1_AR5,track2_AR5);
			AR5_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4==1,band17,band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4==1,band18,band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData AR4_B0 = FILLRGN(A4==1,track1_AR4,track2_AR4);
			AR4_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR4_S0 = FILLRGN(A4==0,track1_AR4,track2_AR4);
			AR4_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3==1,band18,band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3==1,band19,band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData AR3_B0 = FILLRGN(A3==1,track1_AR3,track2_AR3);
			AR3_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR3_S0 = FILLRGN(A3==0,track1_AR3,track2_AR3);
			AR3_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2==1,band19,band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2==1,band20,band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData AR2_B0 = FILLRGN(A2==1,track1_AR2,track2_AR2);
			AR2_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR2_S0 = FILLRGN(A2==0,track1_AR2,track2_AR2);
			AR2_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR1 = IF(A1==1,band20,band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1==1,band21,band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData AR1_B0 = FILLRGN(A1==1,track1_AR1,track2_AR1);
			AR1_B0.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR1_S0 = FILLRGN(A1==0,track1_AR1,track2_AR1);
			AR1_S0.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// The bottom strip lies between band21 (0) and band22 (-2), below the lowest constant,
			// and follows Total against REF(Total,1). A result of >= picks the first ordering and
			// Total_B0; < picks the swap and Total_S0. An unchanged Total therefore counts with
			// the >= side: Total going from 12 to 12 selects Total_B0.
			FormulaData track1_AR0 = IF(Total>=REF(Total,1),band21,band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total>=REF(Total,1),band22,band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			FormulaData Total_B0 = FILLRGN(Total>=REF(Total,1),track1_AR0,track2_AR0);
			Total_B0.SetAttrs("ExtendLR,Brush#FF00FF00");
			// This condition is the exact complement of the >= test above, so on each bar only one
			// of the two Total fills has its condition met.
			FormulaData Total_S0 = FILLRGN(Total<REF(Total,1),track1_AR0,track2_AR0);
			Total_S0.SetAttrs("ExtendLR,Brush#FF800000");
			// Turns text display off for all 42 track series, which is both members of each of the
			// 21 pairs. A new pair would need its own two calls here.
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
			
			// The package lists 84 series in 21 groups of four: track1, track2, the B0 fill and
			// the S0 fill. The groups run from the period-100 strip down to the Total strip. A
			// series built above but missing from this list is not part of the output.
			return new FormulaPackage(new FormulaData[]{
				track1_AR20,
				track2_AR20,
				AR20_B0,
				AR20_S0,
				track1_AR19,
				track2_AR19,
				AR19_B0,
				AR19_S0,
				track1_AR18,
				track2_AR18,
				AR18_B0,
				AR18_S0,
				track1_AR17,
				track2_AR17,
				AR17_B0,
				AR17_S0,
				track1_AR16,
				track2_AR16,
				AR16_B0,
				AR16_S0,
				track1_AR15,
				track2_AR15,
				AR15_B0,
				AR15_S0,
				track1_AR14,
				track2_AR14,
				AR14_B0,
				AR14_S0,
				track1_AR13,
				track2_AR13,
				AR13_B0,
				AR13_S0,
				track1_AR12,
				track2_AR12,
				AR12_B0,
				AR12_S0,
				track1_AR11,
				track2_AR11,
				AR11_B0,
				AR11_S0,
				track1_AR10,
				track2_AR10,
				AR10_B0,
				AR10_S0,
				track1_AR9,
				track2_AR9,
				AR9_B0,
				AR9_S0,
				track1_AR8,
				track2_AR8,
				AR8_B0,
				AR8_S0,
				track1_AR7,
				track2_AR7,
				AR7_B0,
				AR7_S0,
				track1_AR6,
				track2_AR6,
				AR6_B0,
				AR6_S0,
				track1_AR5,
				track2_AR5,
				AR5_B0,
				AR5_S0,
				track1_AR4,
				track2_AR4,
				AR4_B0,
				AR4_S0,
				track1_AR3,
				track2_AR3,
				AR3_B0,
				AR3_S0,
				track1_AR2,
				track2_AR2,
				AR2_B0,
				AR2_S0,
				track1_AR1,
				track2_AR1,
				AR1_B0,
				AR1_S0,
				track1_AR0,
				track2_AR0,
				Total_B0,
				Total_S0},"");
		}

		/// <summary>
		/// Short name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			// The description is an empty string.
			get { return ""; }
		}
	}

}
