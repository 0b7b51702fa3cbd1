/*
 * Builds twenty stochastic RSI series on the closing price, with lookbacks of 5 to 100 in steps of
 * 5. Each series becomes a 0/1 flag that is 1 when the value sits at or above the middle of its
 * recent range. The flags are summed into a 0–100 score with a 5-bar average. Each flag also
 * yields a +1/−1 transition signal and copies of its values one and two bars back. Run stores the
 * data provider first, builds each series from those defined above it, and returns the flags and
 * derived series in one fixed-order package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_20_StochRSI_5_Thru_100 : FormulaBase
    {
		
		public HK_Oracle_Bands_20_StochRSI_5_Thru_100() {}

        /// <summary>
        /// Builds every series in one pass on each call, with no loop, so changing the lookback set
        /// means editing each of the twenty numbered blocks and the package list at the end
        /// together.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because every later step starts from the
            // inherited CLOSE series and the RSI, LLV, HHV, MA and REF helpers that work on it.
            DataProvider = DP;
			
			//==== Template ====
			
			FormulaData wrsi1 = RSI(CLOSE,5); wrsi1.Name="WRSI1";
			// Stochastic RSI places the current RSI within its own lowest-to-highest range over
			// the same n bars, so for data that moves the result runs from 0 at the window low to
			// 1 at the window high. For example, an RSI of 60 with a window low of 40 and high of
			// 80 gives (60−40)/(80−40) = 0.5.
			FormulaData stochrsi1 = (wrsi1 - LLV(wrsi1,5))/(HHV(wrsi1,5)-LLV(wrsi1,5)); stochrsi1.Name="STOCHRSI1";
			// Each later pair repeats the same pattern with n = 5k for block k, and uses that same
			// n for both the RSI length and the high/low window; block 20 uses 100 for both.
			FormulaData wrsi2 = RSI(CLOSE,10); wrsi2.Name="WRSI2";
			FormulaData stochrsi2 = (wrsi2 - LLV(wrsi2,10))/(HHV(wrsi2,10)-LLV(wrsi2,10)); stochrsi2.Name="STOCHRSI2";
			FormulaData wrsi3 = RSI(CLOSE,15); wrsi3.Name="WRSI3";
			FormulaData stochrsi3 = (wrsi3 - LLV(wrsi3,15))/(HHV(wrsi3,15)-LLV(wrsi3,15)); stochrsi3.Name="STOCHRSI3";
			FormulaData wrsi4 = RSI(CLOSE,20); wrsi4.Name="WRSI4";
			FormulaData stochrsi4 = (wrsi4 - LLV(wrsi4,20))/(HHV(wrsi4,20)-LLV(wrsi4,20)); stochrsi4.Name="STOCHRSI4";
			FormulaData wrsi5 = RSI(CLOSE,25); wrsi5.Name="WRSI5";
			FormulaData stochrsi5 = (wrsi5 - LLV(wrsi5,25))/(HHV(wrsi5,25)-LLV(wrsi5,25)); stochrsi5.Name="STOCHRSI5";
			FormulaData wrsi6 = RSI(CLOSE,30); wrsi6.Name="WRSI6";
			FormulaData stochrsi6 = (wrsi6 - LLV(wrsi6,30))/(HHV(wrsi6,30)-LLV(wrsi6,30)); stochrsi6.Name="STOCHRSI6";
			FormulaData wrsi7 = RSI(CLOSE,35); wrsi7.Name="WRSI7";
			FormulaData stochrsi7 = (wrsi7 - LLV(wrsi7,35))/(HHV(wrsi7,35)-LLV(wrsi7,35)); stochrsi7.Name="STOCHRSI7";
			FormulaData wrsi8 = RSI(CLOSE,40); wrsi8.Name="WRSI8";
			FormulaData stochrsi8 = (wrsi8 - LLV(wrsi8,40))/(HHV(wrsi8,40)-LLV(wrsi8,40)); stochrsi8.Name="STOCHRSI8";
			FormulaData wrsi9 = RSI(CLOSE,45); wrsi9.Name="WRSI9";
			FormulaData stochrsi9 = (wrsi9 - LLV(wrsi9,45))/(HHV(wrsi9,45)-LLV(wrsi9,45)); stochrsi9.Name="STOCHRSI9";
			FormulaData wrsi10 = RSI(CLOSE,50); wrsi10.Name="WRSI10";
			FormulaData stochrsi10 = (wrsi10 - LLV(wrsi10,50))/(HHV(wrsi10,50)-LLV(wrsi10,50)); stochrsi10.Name="STOCHRSI10";
			FormulaData wrsi11 = RSI(CLOSE,55); wrsi11.Name="WRSI11";
			FormulaData stochrsi11 = (wrsi11 - LLV(wrsi11,55))/(HHV(wrsi11,55)-LLV(wrsi11,55)); stochrsi11.Name="STOCHRSI11";
			FormulaData wrsi12 = RSI(CLOSE,60); wrsi12.Name="WRSI12";
			FormulaData stochrsi12 = (wrsi12 - LLV(wrsi12,60))/(HHV(wrsi12,60)-LLV(wrsi12,60)); stochrsi12.Name="STOCHRSI12";
			FormulaData wrsi13 = RSI(CLOSE,65); wrsi13.Name="WRSI13";
			FormulaData stochrsi13 = (wrsi13 - LLV(wrsi13,65))/(HHV(wrsi13,65)-LLV(wrsi13,65)); stochrsi13.Name="STOCHRSI13";
			FormulaData wrsi14 = RSI(CLOSE,70); wrsi14.Name="WRSI14";
			FormulaData stochrsi14 = (wrsi14 - LLV(wrsi14,70))/(HHV(wrsi14,70)-LLV(wrsi14,70)); stochrsi14.Name="STOCHRSI14";
			FormulaData wrsi15 = RSI(CLOSE,75); wrsi15.Name="WRSI15";
			FormulaData stochrsi15 = (wrsi15 - LLV(wrsi15,75))/(HHV(wrsi15,75)-LLV(wrsi15,75)); stochrsi15.Name="STOCHRSI15";
			FormulaData wrsi16 = RSI(CLOSE,80); wrsi16.Name="WRSI16";
			FormulaData stochrsi16 = (wrsi16 - LLV(wrsi16,80))/(HHV(wrsi16,80)-LLV(wrsi16,80)); stochrsi16.Name="STOCHRSI16";
			FormulaData wrsi17 = RSI(CLOSE,85); wrsi17.Name="WRSI17";
			FormulaData stochrsi17 = (wrsi17 - LLV(wrsi17,85))/(HHV(wrsi17,85)-LLV(wrsi17,85)); stochrsi17.Name="STOCHRSI17";
			FormulaData wrsi18 = RSI(CLOSE,90); wrsi18.Name="WRSI18";
			FormulaData stochrsi18 = (wrsi18 - LLV(wrsi18,90))/(HHV(wrsi18,90)-LLV(wrsi18,90)); stochrsi18.Name="STOCHRSI18";
			FormulaData wrsi19 = RSI(CLOSE,95); wrsi19.Name="WRSI19";
			FormulaData stochrsi19 = (wrsi19 - LLV(wrsi19,95))/(HHV(wrsi19,95)-LLV(wrsi19,95)); stochrsi19.Name="STOCHRSI19";
			FormulaData wrsi20 = RSI(CLOSE,100); wrsi20.Name="WRSI20";
			FormulaData stochrsi20 = (wrsi20 - LLV(wrsi20,100))/(HHV(wrsi20,100)-LLV(wrsi20,100)); stochrsi20.Name="STOCHRSI20";
			
			// Thresholds at the midpoint, with the boundary counted as on, so 0.5 gives 1 and 0.49
			// gives 0. Only these flags, not the RSI or stochastic series, reach the returned
			// package.
			FormulaData a1 = IF(stochrsi1>=.5,1,0); a1.Name="A1";
			FormulaData a2 = IF(stochrsi2>=.5,1,0); a2.Name="A2";
			FormulaData a3 = IF(stochrsi3>=.5,1,0); a3.Name="A3";
			FormulaData a4 = IF(stochrsi4>=.5,1,0); a4.Name="A4";
			FormulaData a5 = IF(stochrsi5>=.5,1,0); a5.Name="A5";
			FormulaData a6 = IF(stochrsi6>=.5,1,0); a6.Name="A6";
			FormulaData a7 = IF(stochrsi7>=.5,1,0); a7.Name="A7";
			FormulaData a8 = IF(stochrsi8>=.5,1,0); a8.Name="A8";
			FormulaData a9 = IF(stochrsi9>=.5,1,0); a9.Name="A9";
			FormulaData a10 = IF(stochrsi10>=.5,1,0); a10.Name="A10";
			FormulaData a11 = IF(stochrsi11>=.5,1,0); a11.Name="A11";
			FormulaData a12 = IF(stochrsi12>=.5,1,0); a12.Name="A12";
			FormulaData a13 = IF(stochrsi13>=.5,1,0); a13.Name="A13";
			FormulaData a14 = IF(stochrsi14>=.5,1,0); a14.Name="A14";
			FormulaData a15 = IF(stochrsi15>=.5,1,0); a15.Name="A15";
			FormulaData a16 = IF(stochrsi16>=.5,1,0); a16.Name="A16";
			FormulaData a17 = IF(stochrsi17>=.5,1,0); a17.Name="A17";
			FormulaData a18 = IF(stochrsi18>=.5,1,0); a18.Name="A18";
			FormulaData a19 = IF(stochrsi19>=.5,1,0); a19.Name="A19";
			FormulaData a20 = IF(stochrsi20>=.5,1,0); a20.Name="A20";
			
			// With twenty flags each weighted by 5, the score can only take multiples of 5 from 0
			// to 100. For example, 13 flags on gives 65. The attribute string sets how the line is
			// drawn: width 2 in black.
			FormulaData Total = (a1+a2+a3+a4+a5+a6+a7+a8+a9+a10+a11+a12+a13+a14+a15+a16+a17+a18+a19+a20)*5; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
			// Smooths the score over the last 5 bars, drawn in red. Scores of 60, 65, 70, 75 and
			// 80 average to 70. Because each score is a multiple of 5, the average moves in steps
			// of 1.
			FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
			
			// Marks flag changes: 1 on the bar where the flag turns on after being off, −1 where
			// it turns off after being on, and 0 while it holds. The flag sequence 0,1,1,0 gives
			// 1, 0, −1 for its last three bars. The pattern is repeated for flags 2 to 20.
			FormulaData a1Sig = IF(a1==1 & REF(a1,1)==0,1,IF(a1==0 & REF(a1,1)==1,-1,0)); a1Sig.Name="A1Sig";
			FormulaData a2Sig = IF(a2==1 & REF(a2,1)==0,1,IF(a2==0 & REF(a2,1)==1,-1,0)); a2Sig.Name="A2Sig";
			FormulaData a3Sig = IF(a3==1 & REF(a3,1)==0,1,IF(a3==0 & REF(a3,1)==1,-1,0)); a3Sig.Name="A3Sig";
			FormulaData a4Sig = IF(a4==1 & REF(a4,1)==0,1,IF(a4==0 & REF(a4,1)==1,-1,0)); a4Sig.Name="A4Sig";
			FormulaData a5Sig = IF(a5==1 & REF(a5,1)==0,1,IF(a5==0 & REF(a5,1)==1,-1,0)); a5Sig.Name="A5Sig";
			FormulaData a6Sig = IF(a6==1 & REF(a6,1)==0,1,IF(a6==0 & REF(a6,1)==1,-1,0)); a6Sig.Name="A6Sig";
			FormulaData a7Sig = IF(a7==1 & REF(a7,1)==0,1,IF(a7==0 & REF(a7,1)==1,-1,0)); a7Sig.Name="A7Sig";
			FormulaData a8Sig = IF(a8==1 & REF(a8,1)==0,1,IF(a8==0 & REF(a8,1)==1,-1,0)); a8Sig.Name="A8Sig";
			FormulaData a9Sig = IF(a9==1 & REF(a9,1)==0,1,IF(a9==0 & REF(a9,1)==1,-1,0)); a9Sig.Name="A9Sig";
			FormulaData a10Sig = IF(a10==1 & REF(a10,1)==0,1,IF(a10==0 & REF(a10,1)==1,-1,0)); a10Sig.Name="A10Sig";
			FormulaData a11Sig = IF(a11==1 & REF(a11,1)==0,1,IF(a11==0 & REF(a11,1)==1,-1,0)); a11Sig.Name="A11Sig";
			FormulaData a12Sig = IF(a12==1 & REF(a12,1)==0,1,IF(a12==0 & REF(a12,1)==1,-1,0)); a12Sig.Name="A12Sig";
			FormulaData a13Sig = IF(a13==1 & REF(a13,1)==0,1,IF(a13==0 & REF(a13,1)==1,-1,0)); a13Sig.Name="A13Sig";
			FormulaData a14Sig = IF(a14==1 & REF(a14,1)==0,1,IF(a14==0 & REF(a14,1)==1,-1,0)); a14Sig.Name="A14Sig";
			FormulaData a15Sig = IF(a15==1 & REF(a15,1)==0,1,IF(a15==0 & REF(a15,1)==1,-1,0)); a15Sig.Name="A15Sig";
			FormulaData a16Sig = IF(a16==1 & REF(a16,1)==0,1,IF(a16==0 & REF(a16,1)==1,-1,0)); a16Sig.Name="A16Sig";
			FormulaData a17Sig = IF(a17==1 & REF(a17,1)==0,1,IF(a17==0 & REF(a17,1)==1,-1,0)); a17Sig.Name="A17Sig";
			FormulaData a18Sig = IF(a18==1 & REF(a18,1)==0,1,IF(a18==0 & REF(a18,1)==1,-1,0)); a18Sig.Name="A18Sig";
			FormulaData a19Sig = IF(a19==1 & REF(a19,1)==0,1,IF(a19==0 & REF(a19,1)==1,-1,0)); a19Sig.Name="A19Sig";
			FormulaData a20Sig = IF(a20==1 & REF(a20,1)==0,1,IF(a20==0 & REF(a20,1)==1,-1,0)); a20Sig.Name="A20Sig";

			// The R1/R2 series shift each flag one and two bars back. They are returned alongside
			// the flags, so every bar carries a flag's current and two previous states, for
			// example 1, 1, 0 for a flag that turned on a bar ago.
			FormulaData R1A1 = REF(a1,1); R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(a1,2); R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(a2,1); R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(a2,2); R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(a3,1); R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(a3,2); R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(a4,1); R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(a4,2); R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(a5,1); R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(a5,2); R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(a6,1); R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(a6,2); R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(a7,1); R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(a7,2); R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(a8,1); R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(a8,2); R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(a9,1); R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(a9,2); R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(a10,1); R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(a10,2); R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(a11,1); R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(a11,2); R2A11.Name = "R2A11";
			FormulaData R1A12 = REF(a12,1); R1A12.Name = "R1A12";
			FormulaData R2A12 = REF(a12,2); R2A12.Name = "R2A12";
			FormulaData R1A13 = REF(a13,1); R1A13.Name = "R1A13";
			FormulaData R2A13 = REF(a13,2); R2A13.Name = "R2A13";
			FormulaData R1A14 = REF(a14,1); R1A14.Name = "R1A14";
			FormulaData R2A14 = REF(a14,2); R2A14.Name = "R2A14";
			FormulaData R1A15 = REF(a15,1); R1A15.Name = "R1A15";
			FormulaData R2A15 = REF(a15,2); R2A15.Name = "R2A15";
			FormulaData R1A16 = REF(a16,1); R1A16.Name = "R1A16";
			FormulaData R2A16 = REF(a16,2); R2A16.Name = "R2A16";
			FormulaData R1A17 = REF(a17,1); R1A17.Name = "R1A17";
			FormulaData R2A17 = REF(a17,2); R2A17.Name = "R2A17";
			FormulaData R1A18 = REF(a18,1); R1A18.Name = "R1A18";
			FormulaData R2A18 = REF(a18,2); R2A18.Name = "R2A18";
			FormulaData R1A19 = REF(a19,1); R1A19.Name = "R1A19";
			FormulaData R2A19 = REF(a19,2); R2A19.Name = "R2A19";
			FormulaData R1A20 = REF(a20,1); R1A20.Name = "R1A20";
			FormulaData R2A20 = REF(a20,2); R2A20.Name = "R2A20";			

            // Returns 82 series in a fixed order: the twenty flags, then Total and TotalA, then
            // the twenty transition signals, then an R1/R2 pair for each flag from 1 to 20. Any
            // code that reads outputs by position depends on this order. The names given to the
            // RSI and stochastic series do not reach the package, because those series are not
            // included.
            return new FormulaPackage(new FormulaData[]
            { a1,a2,a3,a4,a5,a6,a7,a8,a9,a10,a11,a12,a13,a14,a15,a16,a17,a18,a19,a20,Total,TotalA,a1Sig,
            a2Sig,a3Sig,a4Sig,a5Sig,a6Sig,a7Sig,a8Sig,a9Sig,a10Sig,a11Sig,a12Sig,a13Sig,a14Sig,a15Sig,
            a16Sig,a17Sig,a18Sig,a19Sig,a20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,
            R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,
            R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20},"");
        }

        /// <summary>
        /// The display name is the fixed text "Template" rather than the class name, and the
        /// description is left empty.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
    }
}
