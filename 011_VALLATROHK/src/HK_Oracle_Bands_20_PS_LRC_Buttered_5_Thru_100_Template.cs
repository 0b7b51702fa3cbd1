/*
 * Runs twenty versions of one comparison per bar and combines them into a count. Each version
 * compares LRC of the close against BUTTERWORTHFILTER_2POLE of the open–close midpoint, at periods
 * from 5 to 100 in steps of 5. Each comparison becomes a 0/1 state that holds until the opposite
 * comparison occurs. The states produce one- and two-bar lagged copies and flip signals of +1 or
 * −1. They also produce Total, a scaled count of states at 1, and a three-bar average of Total.
 * Each series depends only on series built above it, so the statements must stay in top-down
 * order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// The class is listed under the LANDERA user category.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_PS_LRC_Buttered_5_Thru_100_Template : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_20_PS_LRC_Buttered_5_Thru_100_Template() : base() 
		{
			
		}

		/// <summary>
		/// Builds every series from the provider passed in and returns them as one package; nothing
		/// is kept between calls except what the base class holds.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP ) 
		{
			// Must come before any series is built, because OPEN, CLOSE and C below are base-class
			// members and are read after this assignment.
			base.DataProvider = DP;
			// The input is the midpoint of each bar's open and close; for example, open 10 and
			// close 12 give 11. The cast makes the divisor a FormulaData series. Filter B_i uses
			// period 5·i, so B1 uses 5, B10 uses 50 and B20 uses 100.
			var B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),5);B1.Name = "B1";//B1:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
			var B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),10);B2.Name = "B2";//B2:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);
			var B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),15);B3.Name = "B3";//B3:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
			var B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),20);B4.Name = "B4";//B4:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
			var B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),25);B5.Name = "B5";//B5:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
			var B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),30);B6.Name = "B6";//B6:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
			var B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),35);B7.Name = "B7";//B7:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
			var B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),40);B8.Name = "B8";//B8:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
			var B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),45);B9.Name = "B9";//B9:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
			var B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),50);B10.Name = "B10";//B10:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
			var B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),55);B11.Name = "B11";//B11:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55);
			var B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),60);B12.Name = "B12";//B12:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
			var B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),65);B13.Name = "B13";//B13:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65);
			var B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),70);B14.Name = "B14";//B14:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70);
			var B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),75);B15.Name = "B15";//B15:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
			var B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),80);B16.Name = "B16";//B16:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
			var B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),85);B17.Name = "B17";//B17:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85);
			var B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),90);B18.Name = "B18";//B18:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90);
			var B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),95);B19.Name = "B19";//B19:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95);
			var B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/(FormulaData)(2),100);B20.Name = "B20";//B20:= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);

// Oracle Bands
			var D1 = LRC(C,5)>B1;D1.Name = "D1";//D1:=LRC(C,5)>B1;
			// Both comparisons are strict. On a bar where LRC exactly equals the filter, D_i and
			// E_i are both false, and that bar counts as neither above nor below.
			var E1 = LRC(C,5)<B1;E1.Name = "E1";//E1:=LRC(C,5)<B1;
			var D2 = LRC(C,10)>B2;D2.Name = "D2";//D2:=LRC(C,10)>B2;
			var E2 = LRC(C,10)<B2;E2.Name = "E2";//E2:=LRC(C,10)<B2;
			var D3 = LRC(C,15)>B3;D3.Name = "D3";//D3:=LRC(C,15)>B3;
			var E3 = LRC(C,15)<B3;E3.Name = "E3";//E3:=LRC(C,15)<B3;
			var D4 = LRC(C,20)>B4;D4.Name = "D4";//D4:=LRC(C,20)>B4;
			var E4 = LRC(C,20)<B4;E4.Name = "E4";//E4:=LRC(C,20)<B4;
			var D5 = LRC(C,25)>B5;D5.Name = "D5";//D5:=LRC(C,25)>B5;
			var E5 = LRC(C,25)<B5;E5.Name = "E5";//E5:=LRC(C,25)<B5;
			var D6 = LRC(C,30)>B6;D6.Name = "D6";//D6:=LRC(C,30)>B6;
			var E6 = LRC(C,30)<B6;E6.Name = "E6";//E6:=LRC(C,30)<B6;
			var D7 = LRC(C,35)>B7;D7.Name = "D7";//D7:=LRC(C,35)>B7;
			var E7 = LRC(C,35)<B7;E7.Name = "E7";//E7:=LRC(C,35)<B7;
			var D8 = LRC(C,40)>B8;D8.Name = "D8";//D8:=LRC(C,40)>B8;
			var E8 = LRC(C,40)<B8;E8.Name = "E8";//E8:=LRC(C,40)<B8;
			var D9 = LRC(C,45)>B9;D9.Name = "D9";//D9:=LRC(C,45)>B9;
			var E9 = LRC(C,45)<B9;E9.Name = "E9";//E9:=LRC(C,45)<B9;
			var D10 = LRC(C,50)>B10;D10.Name = "D10";//D10:=LRC(C,50)>B10;
			var E10 = LRC(C,50)<B10;E10.Name = "E10";//E10:=LRC(C,50)<B10;
			var D11 = LRC(C,55)>B11;D11.Name = "D11";//D11:=LRC(C,55)>B11;
			var E11 = LRC(C,55)<B11;E11.Name = "E11";//E11:=LRC(C,55)<B11;
			var D12 = LRC(C,60)>B12;D12.Name = "D12";//D12:=LRC(C,60)>B12;
			var E12 = LRC(C,60)<B12;E12.Name = "E12";//E12:=LRC(C,60)<B12;
			var D13 = LRC(C,65)>B13;D13.Name = "D13";//D13:=LRC(C,65)>B13;
			var E13 = LRC(C,65)<B13;E13.Name = "E13";//E13:=LRC(C,65)<B13;
			var D14 = LRC(C,70)>B14;D14.Name = "D14";//D14:=LRC(C,70)>B14;
			var E14 = LRC(C,70)<B14;E14.Name = "E14";//E14:=LRC(C,70)<B14;
			var D15 = LRC(C,75)>B15;D15.Name = "D15";//D15:=LRC(C,75)>B15;
			var E15 = LRC(C,75)<B15;E15.Name = "E15";//E15:=LRC(C,75)<B15;
			var D16 = LRC(C,80)>B16;D16.Name = "D16";//D16:=LRC(C,80)>B16;
			var E16 = LRC(C,80)<B16;E16.Name = "E16";//E16:=LRC(C,80)<B16;
			var D17 = LRC(C,85)>B17;D17.Name = "D17";//D17:=LRC(C,85)>B17;
			var E17 = LRC(C,85)<B17;E17.Name = "E17";//E17:=LRC(C,85)<B17;
			var D18 = LRC(C,90)>B18;D18.Name = "D18";//D18:=LRC(C,90)>B18;
			var E18 = LRC(C,90)<B18;E18.Name = "E18";//E18:=LRC(C,90)<B18;
			var D19 = LRC(C,95)>B19;D19.Name = "D19";//D19:=LRC(C,95)>B19;
			var E19 = LRC(C,95)<B19;E19.Name = "E19";//E19:=LRC(C,95)<B19;
			var D20 = LRC(C,100)>B20;D20.Name = "D20";//D20:=LRC(C,100)>B20;
			var E20 = LRC(C,100)<B20;E20.Name = "E20";//E20:=LRC(C,100)<B20;

// PS
			var A1 = IF(BARSSINCE(D1)<BARSSINCE(E1),1,0);A1.Name = "A1";//A1:=IF(BARSSINCE(D1)<BARSSINCE(E1),1,0);
			// A_i is 1 when the most recent bar with D_i true is more recent than the most recent
			// bar with E_i true. For example, D2 true 2 bars ago and E2 true 5 bars ago give 2 <
			// 5, so A2 = 1. On bars where neither D nor E holds, both counts rise by one together,
			// so A_i keeps its last value. A_i only changes on a bar where the opposite comparison
			// fires.
			var A2 = IF(BARSSINCE(D2)<BARSSINCE(E2),1,0);A2.Name = "A2";//A2:=IF(BARSSINCE(D2)<BARSSINCE(E2),1,0);
			var A3 = IF(BARSSINCE(D3)<BARSSINCE(E3),1,0);A3.Name = "A3";//A3:=IF(BARSSINCE(D3)<BARSSINCE(E3),1,0);
			var A4 = IF(BARSSINCE(D4)<BARSSINCE(E4),1,0);A4.Name = "A4";//A4:=IF(BARSSINCE(D4)<BARSSINCE(E4),1,0);
			var A5 = IF(BARSSINCE(D5)<BARSSINCE(E5),1,0);A5.Name = "A5";//A5:=IF(BARSSINCE(D5)<BARSSINCE(E5),1,0);
			var A6 = IF(BARSSINCE(D6)<BARSSINCE(E6),1,0);A6.Name = "A6";//A6:=IF(BARSSINCE(D6)<BARSSINCE(E6),1,0);
			var A7 = IF(BARSSINCE(D7)<BARSSINCE(E7),1,0);A7.Name = "A7";//A7:=IF(BARSSINCE(D7)<BARSSINCE(E7),1,0);
			var A8 = IF(BARSSINCE(D8)<BARSSINCE(E8),1,0);A8.Name = "A8";//A8:=IF(BARSSINCE(D8)<BARSSINCE(E8),1,0);
			var A9 = IF(BARSSINCE(D9)<BARSSINCE(E9),1,0);A9.Name = "A9";//A9:=IF(BARSSINCE(D9)<BARSSINCE(E9),1,0);
			var A10 = IF(BARSSINCE(D10)<BARSSINCE(E10),1,0);A10.Name = "A10";//A10:=IF(BARSSINCE(D10)<BARSSINCE(E10),1,0);
			var A11 = IF(BARSSINCE(D11)<BARSSINCE(E11),1,0);A11.Name = "A11";//A11:=IF(BARSSINCE(D11)<BARSSINCE(E11),1,0);
			var A12 = IF(BARSSINCE(D12)<BARSSINCE(E12),1,0);A12.Name = "A12";//A12:=IF(BARSSINCE(D12)<BARSSINCE(E12),1,0);
			var A13 = IF(BARSSINCE(D13)<BARSSINCE(E13),1,0);A13.Name = "A13";//A13:=IF(BARSSINCE(D13)<BARSSINCE(E13),1,0);
			var A14 = IF(BARSSINCE(D14)<BARSSINCE(E14),1,0);A14.Name = "A14";//A14:=IF(BARSSINCE(D14)<BARSSINCE(E14),1,0);
			var A15 = IF(BARSSINCE(D15)<BARSSINCE(E15),1,0);A15.Name = "A15";//A15:=IF(BARSSINCE(D15)<BARSSINCE(E15),1,0);
			var A16 = IF(BARSSINCE(D16)<BARSSINCE(E16),1,0);A16.Name = "A16";//A16:=IF(BARSSINCE(D16)<BARSSINCE(E16),1,0);
			var A17 = IF(BARSSINCE(D17)<BARSSINCE(E17),1,0);A17.Name = "A17";//A17:=IF(BARSSINCE(D17)<BARSSINCE(E17),1,0);
			var A18 = IF(BARSSINCE(D18)<BARSSINCE(E18),1,0);A18.Name = "A18";//A18:=IF(BARSSINCE(D18)<BARSSINCE(E18),1,0);
			var A19 = IF(BARSSINCE(D19)<BARSSINCE(E19),1,0);A19.Name = "A19";//A19:=IF(BARSSINCE(D19)<BARSSINCE(E19),1,0);
			var A20 = IF(BARSSINCE(D20)<BARSSINCE(E20),1,0);A20.Name = "A20";//A20:=IF(BARSSINCE(D20)<BARSSINCE(E20),1,0);

		    
// R1 series hold each state one bar back and R2 series two bars back. If A1 over the last three
// bars was 0, 1, 1, then the current bar has A1 = 1, R1A1 = 1 and R2A1 = 0. Only the R1 series
// feed the flip signals below; the R2 series go straight to the output.
var R1A1 = REF(A1,1);R1A1.Name = "R1A1";
var R2A1 = REF(A1,2);R2A1.Name = "R2A1";
var R1A2 = REF(A2,1);R1A2.Name = "R1A2";
var R2A2 = REF(A2,2);R2A2.Name = "R2A2";
var R1A3 = REF(A3,1);R1A3.Name = "R1A3";
var R2A3 = REF(A3,2);R2A3.Name = "R2A3";
var R1A4 = REF(A4,1);R1A4.Name = "R1A4";
var R2A4 = REF(A4,2);R2A4.Name = "R2A4";
var R1A5 = REF(A5,1);R1A5.Name = "R1A5";
var R2A5 = REF(A5,2);R2A5.Name = "R2A5";
var R1A6 = REF(A6,1);R1A6.Name = "R1A6";
var R2A6 = REF(A6,2);R2A6.Name = "R2A6";
var R1A7 = REF(A7,1);R1A7.Name = "R1A7";
var R2A7 = REF(A7,2);R2A7.Name = "R2A7";
var R1A8 = REF(A8,1);R1A8.Name = "R1A8";
var R2A8 = REF(A8,2);R2A8.Name = "R2A8";
var R1A9 = REF(A9,1);R1A9.Name = "R1A9";
var R2A9 = REF(A9,2);R2A9.Name = "R2A9";
var R1A10 = REF(A10,1);R1A10.Name = "R1A10";
var R2A10 = REF(A10,2);R2A10.Name = "R2A10";
var R1A11 = REF(A11,1);R1A11.Name = "R1A11";
var R2A11 = REF(A11,2);R2A11.Name = "R2A11";
var R1A12 = REF(A12,1);R1A12.Name = "R1A12";
var R2A12 = REF(A12,2);R2A12.Name = "R2A12";
var R1A13 = REF(A13,1);R1A13.Name = "R1A13";
var R2A13 = REF(A13,2);R2A13.Name = "R2A13";
var R1A14 = REF(A14,1);R1A14.Name = "R1A14";
var R2A14 = REF(A14,2);R2A14.Name = "R2A14";
var R1A15 = REF(A15,1);R1A15.Name = "R1A15";
var R2A15 = REF(A15,2);R2A15.Name = "R2A15";
var R1A16 = REF(A16,1);R1A16.Name = "R1A16";
var R2A16 = REF(A16,2);R2A16.Name = "R2A16";
var R1A17 = REF(A17,1);R1A17.Name = "R1A17";
var R2A17 = REF(A17,2);R2A17.Name = "R2A17";
var R1A18 = REF(A18,1);R1A18.Name = "R1A18";
var R2A18 = REF(A18,2);R2A18.Name = "R2A18";
var R1A19 = REF(A19,1);R1A19.Name = "R1A19";
var R2A19 = REF(A19,2);R2A19.Name = "R2A19";
var R1A20 = REF(A20,1);R1A20.Name = "R1A20";
var R2A20 = REF(A20,2);R2A20.Name = "R2A20";

			// Marks a change of state: +1 when A_i is 1 now and was 0 on the previous bar, −1 when
			// it is 0 now and was 1, and 0 when it did not change. With A1 at 0 then 1, A1Sig is 1
			// on the second bar. It falls back to 0 on the next bar if A1 stays at 1.
			var A1Sig = IF(A1==1 & R1A1==0, 1, IF(A1==0 & R1A1==1, -1, 0));A1Sig.Name = "A1Sig";
			var A2Sig = IF(A2==1 & R1A2==0, 1, IF(A2==0 & R1A2==1, -1, 0));A2Sig.Name = "A2Sig";
			var A3Sig = IF(A3==1 & R1A3==0, 1, IF(A3==0 & R1A3==1, -1, 0));A3Sig.Name = "A3Sig";
			var A4Sig = IF(A4==1 & R1A4==0, 1, IF(A4==0 & R1A4==1, -1, 0));A4Sig.Name = "A4Sig";
			var A5Sig = IF(A5==1 & R1A5==0, 1, IF(A5==0 & R1A5==1, -1, 0));A5Sig.Name = "A5Sig";
			var A6Sig = IF(A6==1 & R1A6==0, 1, IF(A6==0 & R1A6==1, -1, 0));A6Sig.Name = "A6Sig";
			var A7Sig = IF(A7==1 & R1A7==0, 1, IF(A7==0 & R1A7==1, -1, 0));A7Sig.Name = "A7Sig";
			var A8Sig = IF(A8==1 & R1A8==0, 1, IF(A8==0 & R1A8==1, -1, 0));A8Sig.Name = "A8Sig";
			var A9Sig = IF(A9==1 & R1A9==0, 1, IF(A9==0 & R1A9==1, -1, 0));A9Sig.Name = "A9Sig";
			var A10Sig = IF(A10==1 & R1A10==0, 1, IF(A10==0 & R1A10==1, -1, 0));A10Sig.Name = "A10Sig";
			var A11Sig = IF(A11==1 & R1A11==0, 1, IF(A11==0 & R1A11==1, -1, 0));A11Sig.Name = "A11Sig";
			var A12Sig = IF(A12==1 & R1A12==0, 1, IF(A12==0 & R1A12==1, -1, 0));A12Sig.Name = "A12Sig";
			var A13Sig = IF(A13==1 & R1A13==0, 1, IF(A13==0 & R1A13==1, -1, 0));A13Sig.Name = "A13Sig";
			var A14Sig = IF(A14==1 & R1A14==0, 1, IF(A14==0 & R1A14==1, -1, 0));A14Sig.Name = "A14Sig";
			var A15Sig = IF(A15==1 & R1A15==0, 1, IF(A15==0 & R1A15==1, -1, 0));A15Sig.Name = "A15Sig";
			var A16Sig = IF(A16==1 & R1A16==0, 1, IF(A16==0 & R1A16==1, -1, 0));A16Sig.Name = "A16Sig";
			var A17Sig = IF(A17==1 & R1A17==0, 1, IF(A17==0 & R1A17==1, -1, 0));A17Sig.Name = "A17Sig";
			var A18Sig = IF(A18==1 & R1A18==0, 1, IF(A18==0 & R1A18==1, -1, 0));A18Sig.Name = "A18Sig";
			var A19Sig = IF(A19==1 & R1A19==0, 1, IF(A19==0 & R1A19==1, -1, 0));A19Sig.Name = "A19Sig";
			var A20Sig = IF(A20==1 & R1A20==0, 1, IF(A20==0 & R1A20==1, -1, 0));A20Sig.Name = "A20Sig";

			// Each A_i is 0 or 1, so the sum runs from 0 to 20 and Total runs from 0 to 400 in
			// steps of 20. For example, seven states at 1 give 7·20 = 140. The attribute string
			// sets how the host draws this line.
			var Total = 20*(A1 + A2 + A3 +A4 +A5 +A6 +A7 +A8 +A9 +A10 +A11 +A12 +A13 +A14 +A15 +A16 +A17 +A18 +A19 +A20);Total.Name = "Total";Total.SetAttrs("width2,ColorBlack");
			// This is a three-bar simple average of Total. For example, Total values of 140, 160
			// and 180 give 160. It starts reacting one bar after Total changes and reaches the new
			// level two bars later.
			var TotalA = MA(Total,3);TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

			// The returned series come in a fixed order of 82 entries. The twenty states come
			// first, then the R1/R2 pairs for each state, then the twenty flip signals, and
			// finally Total and TotalA. Names were assigned above so the host can label each one.
			return new FormulaPackage(new FormulaData[]{A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,Total,TotalA},"");
		}

		/// <summary>
		/// Both properties return constants, so the host shows this formula as "Template" with an
		/// empty description, whatever the class is called.
		/// </summary>
		public override string LongName { get { return "Template"; } }
		public override string Description { get { return ""; } }
	} // .. class
}
