/*
 * Smooths each bar's midpoint price, (OPEN+CLOSE)/2, with 36 two-pole Butterworth filters of
 * rising period, and turns twenty short/long pairs of them into 0/1 trend flags. Total counts how
 * many flags are up on each bar, and TotalA averages that count over five bars. The Sig series
 * mark the bars where a flag changes state, and the R series give each flag's value one and two
 * bars back. Run assigns the data provider first, then builds every series from the ones above it,
 * and returns the flags and derived series in a fixed order.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_X5_4_Thru_80_Template : JalveVel.Edge.Scripting.FormulaBase
    {

        public HK_Oracle_Bands_20_BMA_Divide_BMA_X5_4_Thru_80_Template()
        {
        }

        /// <summary>
        /// Builds every series in a single pass, each from series already built above it, and
        /// returns the package; the B filters feed only the flags and are not returned themselves.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before the first use of OPEN and CLOSE below.
            DataProvider = DP; 


// The input to every filter is the bar midpoint, so a bar opening at 10 and closing at 12 feeds
// 11. B1 to B20 use periods 4 to 80 in steps of 4.
FormulaData B1= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4); B1.Name="B1"; 
 
 FormulaData B2= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8); B2.Name="B2"; 
 
 FormulaData B3= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); B3.Name="B3"; 
 
 FormulaData B4= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16); B4.Name="B4"; 
 
 FormulaData B5= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20); B5.Name="B5"; 
 
 FormulaData B6= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); B6.Name="B6"; 
 
 FormulaData B7= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28); B7.Name="B7"; 
 
 FormulaData B8= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32); B8.Name="B8"; 
 
 FormulaData B9= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); B9.Name="B9"; 
 
 FormulaData B10= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40); B10.Name="B10"; 
 
 FormulaData B11= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44); B11.Name="B11"; 
 
 FormulaData B12= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); B12.Name="B12"; 
 
 FormulaData B13= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52); B13.Name="B13"; 
 
 FormulaData B14= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56); B14.Name="B14"; 
 
 FormulaData B15= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B15.Name="B15"; 
 
 FormulaData B16= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64); B16.Name="B16"; 
 
 FormulaData B17= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68); B17.Name="B17"; 
 
 FormulaData B18= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72); B18.Name="B18"; 
 
 FormulaData B19= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76); B19.Name="B19"; 
 
 FormulaData B20= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80); B20.Name="B20"; 
 
 // From B21 on, the periods jump in steps of 20, running from 100 up to 400 at B36.
 FormulaData B21= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100); B21.Name="B21"; 
 
 FormulaData B22= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120); B22.Name="B22"; 
 
 FormulaData B23= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,140); B23.Name="B23"; 
 
 FormulaData B24= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160); B24.Name="B24"; 
 
 FormulaData B25= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180); B25.Name="B25"; 
 
 FormulaData B26= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200); B26.Name="B26"; 
 
 FormulaData B27= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,220); B27.Name="B27"; 
 
 FormulaData B28= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240); B28.Name="B28"; 
 
 FormulaData B29= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,260); B29.Name="B29"; 
 
 FormulaData B30= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,280); B30.Name="B30"; 
 
 FormulaData B31= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300); B31.Name="B31"; 
 
 FormulaData B32= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,320); B32.Name="B32"; 
 
 FormulaData B33= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,340); B33.Name="B33"; 
 
 FormulaData B34= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,360); B34.Name="B34"; 
 
 FormulaData B35= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,380); B35.Name="B35"; 
 
 FormulaData B36= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,400); B36.Name="B36"; 



// Each flag is 1 when the short filter divided by the long filter exceeds 1, otherwise 0. For
// example, B1 = 10.5 and B5 = 10 give 1.05, so A1 = 1. While the long filter is positive, this
// means the short filter sits above the long one. A1 to A4 pair Bk with B(5k): periods 4/20, 8/40,
// 12/60 and 16/80.
FormulaData A1= IF(B1/B5>1,1,0); A1.Name="A1";

FormulaData A2= IF(B2/B10>1,1,0); A2.Name="A2";

FormulaData A3= IF(B3/B15>1,1,0); A3.Name="A3";

FormulaData A4= IF(B4/B20>1,1,0); A4.Name="A4";

// A5 to A20 pair Bk with B(k+16): 20/100, 24/120 and so on up to 80/400. Every pair, including A1
// to A4, keeps a long period exactly five times the short one.
FormulaData A5= IF(B5/B21>1,1,0); A5.Name="A5";

FormulaData A6= IF(B6/B22>1,1,0); A6.Name="A6";

FormulaData A7= IF(B7/B23>1,1,0); A7.Name="A7";

FormulaData A8= IF(B8/B24>1,1,0); A8.Name="A8";

FormulaData A9= IF(B9/B25>1,1,0); A9.Name="A9";

FormulaData A10= IF(B10/B26>1,1,0); A10.Name="A10";

FormulaData A11= IF(B11/B27>1,1,0); A11.Name="A11";

FormulaData A12= IF(B12/B28>1,1,0); A12.Name="A12";

FormulaData A13= IF(B13/B29>1,1,0); A13.Name="A13";

FormulaData A14= IF(B14/B30>1,1,0); A14.Name="A14";

FormulaData A15= IF(B15/B31>1,1,0); A15.Name="A15";

FormulaData A16= IF(B16/B32>1,1,0); A16.Name="A16";

FormulaData A17= IF(B17/B33>1,1,0); A17.Name="A17";

FormulaData A18= IF(B18/B34>1,1,0); A18.Name="A18";

FormulaData A19= IF(B19/B35>1,1,0); A19.Name="A19";

FormulaData A20= IF(B20/B36>1,1,0); A20.Name="A20";

// Since each flag is 0 or 1, Total ranges from 0 to 20 and counts the pairs whose short filter is
// above its long one on that bar.
FormulaData Total= A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total"; Total.SetAttrs ("Width3,ColorBlack");

// A simple 5-bar average of the count. Totals of 10, 12, 14, 16 and 18 give 14.
FormulaData TotalA=MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");

// Set to +1 on the bar where A1 turns from 0 to 1, to -1 where it turns from 1 to 0, and to 0
// while it holds. The flag run 0, 1, 1, 0 gives 1, 0, -1 on its last three bars. The other
// nineteen Sig lines apply the same rule to their own flag.
FormulaData A1Sig= IF(A1==1 & REF(A1,1)==0,1,IF(A1==0 & REF(A1,1)==1,-1,0)); A1Sig.Name="A1Sig";

FormulaData A2Sig= IF(A2==1 & REF(A2,1)==0,1,IF(A2==0 & REF(A2,1)==1,-1,0)); A2Sig.Name="A2Sig";

FormulaData A3Sig= IF(A3==1 & REF(A3,1)==0,1,IF(A3==0 & REF(A3,1)==1,-1,0)); A3Sig.Name="A3Sig";

FormulaData A4Sig= IF(A4==1 & REF(A4,1)==0,1,IF(A4==0 & REF(A4,1)==1,-1,0)); A4Sig.Name="A4Sig";

FormulaData A5Sig= IF(A5==1 & REF(A5,1)==0,1,IF(A5==0 & REF(A5,1)==1,-1,0)); A5Sig.Name="A5Sig";

FormulaData A6Sig= IF(A6==1 & REF(A6,1)==0,1,IF(A6==0 & REF(A6,1)==1,-1,0)); A6Sig.Name="A6Sig";

FormulaData A7Sig= IF(A7==1 & REF(A7,1)==0,1,IF(A7==0 & REF(A7,1)==1,-1,0)); A7Sig.Name="A7Sig";

FormulaData A8Sig= IF(A8==1 & REF(A8,1)==0,1,IF(A8==0 & REF(A8,1)==1,-1,0)); A8Sig.Name="A8Sig";

FormulaData A9Sig= IF(A9==1 & REF(A9,1)==0,1,IF(A9==0 & REF(A9,1)==1,-1,0)); A9Sig.Name="A9Sig";

FormulaData A10Sig= IF(A10==1 & REF(A10,1)==0,1,IF(A10==0 & REF(A10,1)==1,-1,0)); A10Sig.Name="A10Sig";

FormulaData A11Sig= IF(A11==1 & REF(A11,1)==0,1,IF(A11==0 & REF(A11,1)==1,-1,0)); A11Sig.Name="A11Sig";

FormulaData A12Sig= IF(A12==1 & REF(A12,1)==0,1,IF(A12==0 & REF(A12,1)==1,-1,0)); A12Sig.Name="A12Sig";

FormulaData A13Sig= IF(A13==1 & REF(A13,1)==0,1,IF(A13==0 & REF(A13,1)==1,-1,0)); A13Sig.Name="A13Sig";

FormulaData A14Sig= IF(A14==1 & REF(A14,1)==0,1,IF(A14==0 & REF(A14,1)==1,-1,0)); A14Sig.Name="A14Sig";

FormulaData A15Sig= IF(A15==1 & REF(A15,1)==0,1,IF(A15==0 & REF(A15,1)==1,-1,0)); A15Sig.Name="A15Sig";

FormulaData A16Sig= IF(A16==1 & REF(A16,1)==0,1,IF(A16==0 & REF(A16,1)==1,-1,0)); A16Sig.Name="A16Sig";

FormulaData A17Sig= IF(A17==1 & REF(A17,1)==0,1,IF(A17==0 & REF(A17,1)==1,-1,0)); A17Sig.Name="A17Sig";

FormulaData A18Sig= IF(A18==1 & REF(A18,1)==0,1,IF(A18==0 & REF(A18,1)==1,-1,0)); A18Sig.Name="A18Sig";

FormulaData A19Sig= IF(A19==1 & REF(A19,1)==0,1,IF(A19==0 & REF(A19,1)==1,-1,0)); A19Sig.Name="A19Sig";

FormulaData A20Sig= IF(A20==1 & REF(A20,1)==0,1,IF(A20==0 & REF(A20,1)==1,-1,0)); A20Sig.Name="A20Sig";

// Each flag is exposed one bar back (R1) and two bars back (R2), so A1 = 1 with R1A1 = 0 and R2A1
// = 0 shows a flag that has just turned on after two bars off.
FormulaData R1A1= REF(A1,1); R1A1.Name="R1A1";
FormulaData R2A1= REF(A1,2); R2A1.Name="R2A1";
FormulaData R1A2= REF(A2,1); R1A2.Name="R1A2";
FormulaData R2A2= REF(A2,2); R2A2.Name="R2A2";
FormulaData R1A3= REF(A3,1); R1A3.Name="R1A3";
FormulaData R2A3= REF(A3,2); R2A3.Name="R2A3";
FormulaData R1A4= REF(A4,1); R1A4.Name="R1A4";
FormulaData R2A4= REF(A4,2); R2A4.Name="R2A4";
FormulaData R1A5= REF(A5,1); R1A5.Name="R1A5";
FormulaData R2A5= REF(A5,2); R2A5.Name="R2A5";
FormulaData R1A6= REF(A6,1); R1A6.Name="R1A6";
FormulaData R2A6= REF(A6,2); R2A6.Name="R2A6";
FormulaData R1A7= REF(A7,1); R1A7.Name="R1A7";
FormulaData R2A7= REF(A7,2); R2A7.Name="R2A7";
FormulaData R1A8= REF(A8,1); R1A8.Name="R1A8";
FormulaData R2A8= REF(A8,2); R2A8.Name="R2A8";
FormulaData R1A9= REF(A9,1); R1A9.Name="R1A9";
FormulaData R2A9= REF(A9,2); R2A9.Name="R2A9";
FormulaData R1A10= REF(A10,1); R1A10.Name="R1A10";
FormulaData R2A10= REF(A10,2); R2A10.Name="R2A10";
FormulaData R1A11= REF(A11,1); R1A11.Name="R1A11";
FormulaData R2A11= REF(A11,2); R2A11.Name="R2A11";
FormulaData R1A12= REF(A12,1); R1A12.Name="R1A12";
FormulaData R2A12= REF(A12,2); R2A12.Name="R2A12";
FormulaData R1A13= REF(A13,1); R1A13.Name="R1A13";
FormulaData R2A13= REF(A13,2); R2A13.Name="R2A13";
FormulaData R1A14= REF(A14,1); R1A14.Name="R1A14";
FormulaData R2A14= REF(A14,2); R2A14.Name="R2A14";
FormulaData R1A15= REF(A15,1); R1A15.Name="R1A15";
FormulaData R2A15= REF(A15,2); R2A15.Name="R2A15";
FormulaData R1A16= REF(A16,1); R1A16.Name="R1A16";
FormulaData R2A16= REF(A16,2); R2A16.Name="R2A16";
FormulaData R1A17= REF(A17,1); R1A17.Name="R1A17";
FormulaData R2A17= REF(A17,2); R2A17.Name="R2A17";
FormulaData R1A18= REF(A18,1); R1A18.Name="R1A18";
FormulaData R2A18= REF(A18,2); R2A18.Name="R2A18";
FormulaData R1A19= REF(A19,1); R1A19.Name="R1A19";
FormulaData R2A19= REF(A19,2); R2A19.Name="R2A19";
FormulaData R1A20= REF(A20,1); R1A20.Name="R1A20";
FormulaData R2A20= REF(A20,2); R2A20.Name="R2A20";





            // The package holds 82 series in this order: the 20 flags, Total, TotalA, the 20 Sig
            // lines, then an R1/R2 pair for each flag in flag order. Anything that reads these
            // outputs by position depends on this order, so a new series goes at the end.
            return new FormulaPackage(new FormulaData[] { 
A1
,A2
,A3
,A4
,A5
,A6
,A7
,A8
,A9
,A10
,A11
,A12
,A13
,A14
,A15
,A16
,A17
,A18
,A19
,A20
,Total
,TotalA
,A1Sig
,A2Sig
,A3Sig
,A4Sig
,A5Sig
,A6Sig
,A7Sig
,A8Sig
,A9Sig
,A10Sig
,A11Sig
,A12Sig
,A13Sig
,A14Sig
,A15Sig
,A16Sig
,A17Sig
,A18Sig
,A19Sig
,A20Sig
,R1A1
,R2A1
,R1A2
,R2A2
,R1A3
,R2A3
,R1A4
,R2A4
,R1A5
,R2A5
,R1A6
,R2A6
,R1A7
,R2A7
,R1A8
,R2A8
,R1A9
,R2A9
,R1A10
,R2A10
,R1A11
,R2A11
,R1A12
,R2A12
,R1A13
,R2A13
,R1A14
,R2A14
,R1A15
,R2A15
,R1A16
,R2A16
,R1A17
,R2A17
,R1A18
,R2A18
,R1A19
,R2A19
,R1A20
,R2A20
            }, "");
        } 
        /// <summary>
        /// The display name is the fixed text "Template", and the description is empty.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return "";} }
    }
}
