/*
 * Builds a breadth-style trend indicator from the bar midpoint, (OPEN + CLOSE) / 2, smoothed by 35
 * two-pole Butterworth filters of rising period. Twenty of these filters are each compared with a
 * slower one, giving twenty 0/1 flags. The flags are summed into Total, and Total is averaged over
 * 5 bars into TotalA. Each flag also produces a crossing signal and copies of itself lagged one
 * and two bars. All of these series go back to the caller in one FormulaPackage.
 */
using JalveVel;
using JalveVel.Edge;

using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files this FormulaBase subclass under the user category "HK".
    /// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_20_BMA_Divide_BMA_X4_5_Thru_100_Template : FormulaBase
	{
		/// <summary>
		/// Display name for the formula, fixed to "Template".
		/// </summary>
		public override string LongName
        {
			get	{ return "Template"; }
        }
		
		/// <summary>
		/// Description is empty, so nothing more than the long name is shown.
		/// </summary>
		public override string Description
        {
            get { return ""; }
        }
		
		/// <summary>
		/// Runs once per call with a data provider and returns 82 named series built from it. The
		/// provider is stored first, before any series is built from OPEN and CLOSE.
		/// </summary>
		public override FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

			// B1 through B20 use periods 5 to 100 in steps of 5, and B21 through B35 use periods
			// 120 to 400 in steps of 20. Every filter gets the same midpoint input, for example 11
			// for a bar with open 10 and close 12.
			var B1 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 5  ); B1.Name = "B1";
			var B2 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 10 ); B2.Name = "B2";
			var B3 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 15 ); B3.Name = "B3";
			var B4 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 20 ); B4.Name = "B4";
			var B5 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 25 ); B5.Name = "B5";
			var B6 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 30 ); B6.Name = "B6";
			var B7 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 35 ); B7.Name = "B7";
			var B8 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 40 ); B8.Name = "B8";
			var B9 = BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 45 ); B9.Name = "B9";
			var B10= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 50 ); B10.Name= "B10";
			var B11= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 55 ); B11.Name= "B11";
			var B12= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 60 ); B12.Name= "B12";
			var B13= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 65 ); B13.Name= "B13";
			var B14= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 70 ); B14.Name= "B14";
			var B15= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 75 ); B15.Name= "B15";
			var B16= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 80 ); B16.Name= "B16";
			var B17= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 85 ); B17.Name= "B17";
			var B18= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 90 ); B18.Name= "B18";
			var B19= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 95 ); B19.Name= "B19";
			var B20= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 100); B20.Name= "B20";
			var B21= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 120); B21.Name= "B21";
			var B22= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 140); B22.Name= "B22";
			var B23= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 160); B23.Name= "B23";
			var B24= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 180); B24.Name= "B24";
			var B25= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 200); B25.Name= "B25";
			var B26= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 220); B26.Name= "B26";
			var B27= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 240); B27.Name= "B27";
			var B28= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 260); B28.Name= "B28";
			var B29= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 280); B29.Name= "B29";
			var B30= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 300); B30.Name= "B30";
			var B31= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 320); B31.Name= "B31";
			var B32= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 340); B32.Name= "B32";
			var B33= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 360); B33.Name= "B33";
			var B34= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 380); B34.Name= "B34";
			var B35= BUTTERWORTHFILTER_2POLE( (OPEN + CLOSE) / 2, 400); B35.Name= "B35";


			// A flag is 1 when the faster filter divided by the slower one exceeds 1, otherwise 0.
			// For positive filter values this means the fast line is above the slow line. For
			// example, B1 = 101 and B4 = 100 give 1.01, so A1 is 1; equal values give exactly 1
			// and therefore 0. A1 to A5 pair Bn with B(4n): periods 5/20, 10/40, 15/60, 20/80 and
			// 25/100.
			var A1 =  IF(B1  / B4  > 1, 1, 0);  A1.Name =  "A1";
			var A2 =  IF(B2  / B8  > 1, 1, 0);  A2.Name =  "A2";
			var A3 =  IF(B3  / B12 > 1, 1, 0);  A3.Name =  "A3";
			var A4 =  IF(B4  / B16 > 1, 1, 0);  A4.Name =  "A4";
			var A5 =  IF(B5  / B20 > 1, 1, 0);  A5.Name =  "A5";
			// From A6 on, the pairing changes to Bn against B(n+15). That runs from periods 30/120
			// for A6 up to 100/400 for A20.
			var A6 =  IF(B6  / B21 > 1, 1, 0);  A6.Name =  "A6";
			var A7 =  IF(B7  / B22 > 1, 1, 0);  A7.Name =  "A7";
			var A8 =  IF(B8  / B23 > 1, 1, 0);  A8.Name =  "A8";
			var A9 =  IF(B9  / B24 > 1, 1, 0);  A9.Name =  "A9";
			var A10 = IF(B10 / B25 > 1, 1, 0);  A10.Name = "A10";
			var A11 = IF(B11 / B26 > 1, 1, 0);  A11.Name = "A11";
			var A12 = IF(B12 / B27 > 1, 1, 0);  A12.Name = "A12";
			var A13 = IF(B13 / B28 > 1, 1, 0);  A13.Name = "A13";
			var A14 = IF(B14 / B29 > 1, 1, 0);  A14.Name = "A14";
			var A15 = IF(B15 / B30 > 1, 1, 0);  A15.Name = "A15";
			var A16 = IF(B16 / B31 > 1, 1, 0);  A16.Name = "A16";
			var A17 = IF(B17 / B32 > 1, 1, 0);  A17.Name = "A17";
			var A18 = IF(B18 / B33 > 1, 1, 0);  A18.Name = "A18";
			var A19 = IF(B19 / B34 > 1, 1, 0);  A19.Name = "A19";
			var A20 = IF(B20 / B35 > 1, 1, 0);  A20.Name = "A20";

			// Total counts how many of the twenty flags are set on each bar, so it ranges from 0
			// to 20. It is drawn as a wide black line.
			var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			// TotalA is the 5-bar moving average of Total, drawn as a wide red line. For example,
			// totals of 10, 12, 14, 12 and 12 average to 12.
			var TotalA = MA(Total, 5);  TotalA.Name = "TotalA";  TotalA.SetAttrs("Width3,ColorRed");


			// Each signal is +1 on the bar where its flag turns from 0 to 1 and -1 where it turns
			// from 1 to 0. It is 0 while the flag holds steady. For example, A1 over four bars of
			// 0, 1, 1, 0 gives A1Sig values of 1, 0 and -1 on the last three bars.
			var A1Sig  = IF(A1==1  & REF(A1,1)==0, 1 , IF(A1==0  & REF(A1,1)==1, -1 , 0)); A1Sig.Name  = "A1Sig"; 
			var A2Sig  = IF(A2==1  & REF(A2,1)==0, 1 , IF(A2==0  & REF(A2,1)==1, -1 , 0)); A2Sig.Name  = "A2Sig"; 
			var A3Sig  = IF(A3==1  & REF(A3,1)==0, 1 , IF(A3==0  & REF(A3,1)==1, -1 , 0)); A3Sig.Name  = "A3Sig"; 
			var A4Sig  = IF(A4==1  & REF(A4,1)==0, 1 , IF(A4==0  & REF(A4,1)==1, -1 , 0)); A4Sig.Name  = "A4Sig"; 
			var A5Sig  = IF(A5==1  & REF(A5,1)==0, 1 , IF(A5==0  & REF(A5,1)==1, -1 , 0)); A5Sig.Name  = "A5Sig"; 
			var A6Sig  = IF(A6==1  & REF(A6,1)==0, 1 , IF(A6==0  & REF(A6,1)==1, -1 , 0)); A6Sig.Name  = "A6Sig"; 
			var A7Sig  = IF(A7==1  & REF(A7,1)==0, 1 , IF(A7==0  & REF(A7,1)==1, -1 , 0)); A7Sig.Name  = "A7Sig"; 
			var A8Sig  = IF(A8==1  & REF(A8,1)==0, 1 , IF(A8==0  & REF(A8,1)==1, -1 , 0)); A8Sig.Name  = "A8Sig"; 
			var A9Sig  = IF(A9==1  & REF(A9,1)==0, 1 , IF(A9==0  & REF(A9,1)==1, -1 , 0)); A9Sig.Name  = "A9Sig"; 
			var A10Sig = IF(A10==1 & REF(A10,1)==0, 1 , IF(A10==0 & REF(A10,1)==1, -1 , 0)); A10Sig.Name = "A10Sig"; 
			var A11Sig = IF(A11==1 & REF(A11,1)==0, 1 , IF(A11==0 & REF(A11,1)==1, -1 , 0)); A11Sig.Name = "A11Sig"; 
			var A12Sig = IF(A12==1 & REF(A12,1)==0, 1 , IF(A12==0 & REF(A12,1)==1, -1 , 0)); A12Sig.Name = "A12Sig"; 
			var A13Sig = IF(A13==1 & REF(A13,1)==0, 1 , IF(A13==0 & REF(A13,1)==1, -1 , 0)); A13Sig.Name = "A13Sig"; 
			var A14Sig = IF(A14==1 & REF(A14,1)==0, 1 , IF(A14==0 & REF(A14,1)==1, -1 , 0)); A14Sig.Name = "A14Sig"; 
			var A15Sig = IF(A15==1 & REF(A15,1)==0, 1 , IF(A15==0 & REF(A15,1)==1, -1 , 0)); A15Sig.Name = "A15Sig"; 
			var A16Sig = IF(A16==1 & REF(A16,1)==0, 1 , IF(A16==0 & REF(A16,1)==1, -1 , 0)); A16Sig.Name = "A16Sig"; 
			var A17Sig = IF(A17==1 & REF(A17,1)==0, 1 , IF(A17==0 & REF(A17,1)==1, -1 , 0)); A17Sig.Name = "A17Sig"; 
			var A18Sig = IF(A18==1 & REF(A18,1)==0, 1 , IF(A18==0 & REF(A18,1)==1, -1 , 0)); A18Sig.Name = "A18Sig"; 
			var A19Sig = IF(A19==1 & REF(A19,1)==0, 1 , IF(A19==0 & REF(A19,1)==1, -1 , 0)); A19Sig.Name = "A19Sig"; 
			var A20Sig = IF(A20==1 & REF(A20,1)==0, 1 , IF(A20==0 & REF(A20,1)==1, -1 , 0)); A20Sig.Name = "A20Sig"; 

			// Every flag is exposed again, lagged by one bar (R1) and by two bars (R2), so the
			// current and two previous states can be read side by side. For example, if A1 over
			// the last three bars is 0, 1, 1, the current bar shows A1 = 1, R1A1 = 1 and R2A1 = 0.
			var R1A1 = REF(A1,1); R1A1.Name = "R1A1"; 
			var R2A1 = REF(A1,2); R2A1.Name = "R2A1"; 
			var R1A2 = REF(A2,1); R1A2.Name = "R1A2"; 
			var R2A2 = REF(A2,2); R2A2.Name = "R2A2"; 
			var R1A3 = REF(A3,1); R1A3.Name = "R1A3"; 
			var R2A3 = REF(A3,2); R2A3.Name = "R2A3"; 
			var R1A4 = REF(A4,1); R1A4.Name = "R1A4"; 
			var R2A4 = REF(A4,2); R2A4.Name = "R2A4"; 
			var R1A5 = REF(A5,1); R1A5.Name = "R1A5"; 
			var R2A5 = REF(A5,2); R2A5.Name = "R2A5"; 
			var R1A6 = REF(A6,1); R1A6.Name = "R1A6"; 
			var R2A6 = REF(A6,2); R2A6.Name = "R2A6"; 
			var R1A7 = REF(A7,1); R1A7.Name = "R1A7"; 
			var R2A7 = REF(A7,2); R2A7.Name = "R2A7"; 
			var R1A8 = REF(A8,1); R1A8.Name = "R1A8"; 
			var R2A8 = REF(A8,2); R2A8.Name = "R2A8"; 
			var R1A9 = REF(A9,1); R1A9.Name = "R1A9"; 
			var R2A9 = REF(A9,2); R2A9.Name = "R2A9"; 
			var R1A10 = REF(A10,1); R1A10.Name = "R1A10"; 
			var R2A10 = REF(A10,2); R2A10.Name = "R2A10"; 
			var R1A11 = REF(A11,1); R1A11.Name = "R1A11"; 
			var R2A11 = REF(A11,2); R2A11.Name = "R2A11"; 
			var R1A12 = REF(A12,1); R1A12.Name = "R1A12"; 
			var R2A12 = REF(A12,2); R2A12.Name = "R2A12"; 
			var R1A13 = REF(A13,1); R1A13.Name = "R1A13"; 
			var R2A13 = REF(A13,2); R2A13.Name = "R2A13"; 
			var R1A14 = REF(A14,1); R1A14.Name = "R1A14"; 
			var R2A14 = REF(A14,2); R2A14.Name = "R2A14"; 
			var R1A15 = REF(A15,1); R1A15.Name = "R1A15"; 
			var R2A15 = REF(A15,2); R2A15.Name = "R2A15"; 
			var R1A16 = REF(A16,1); R1A16.Name = "R1A16"; 
			var R2A16 = REF(A16,2); R2A16.Name = "R2A16"; 
			var R1A17 = REF(A17,1); R1A17.Name = "R1A17"; 
			var R2A17 = REF(A17,2); R2A17.Name = "R2A17"; 
			var R1A18 = REF(A18,1); R1A18.Name = "R1A18"; 
			var R2A18 = REF(A18,2); R2A18.Name = "R2A18"; 
			var R1A19 = REF(A19,1); R1A19.Name = "R1A19"; 
			var R2A19 = REF(A19,2); R2A19.Name = "R2A19"; 
			var R1A20 = REF(A20,1); R1A20.Name = "R1A20"; 
			var R2A20 = REF(A20,2); R2A20.Name = "R2A20"; 

			// The output order is the 20 flags, Total, TotalA, the 20 signals, then the 40 lagged
			// series paired flag by flag. That makes 82 series in all. The filters B1 to B35 are
			// not in the list; only series derived from them are. The Name set on each series
			// labels it in the package.
			return new FormulaPackage( new FormulaData[] { A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20, Total,TotalA, 
				 				       A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,
									   A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig, 
									   R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,
									   R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,
									   R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20 }, "" ); 
		}
	}
}
