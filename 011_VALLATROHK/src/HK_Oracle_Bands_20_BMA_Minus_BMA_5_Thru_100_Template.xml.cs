/*
 * Measures how strongly short-term price smoothing sits above longer-term smoothing, as a count of
 * up to 20 on each bar. The bar midpoint, (OPEN+CLOSE)/2, is smoothed at 30 lengths, and 20 pairs
 * are tested, each pairing a length with the one twice as long. The 0/1 results are summed into
 * Total and averaged into TotalA. Turn signals and one- and two-bar lags are also derived for each
 * pair. All of these go back to the host as one FormulaPackage, while the 30 smoothed series stay
 * internal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
   /// <summary>
   /// Files the formula under the "HK" category; the class has no fields and keeps no state between
   /// runs.
   /// </summary>
   [UserCategory("HK")]
   public class HK_Oracle_Bands_20_BMA_Minus_BMA_5_Thru_100_Template : FormulaBase
   {
      public HK_Oracle_Bands_20_BMA_Minus_BMA_5_Thru_100_Template()
      {
      }
      /// <summary>
      /// Builds every series in dependency order: filters, pair flags, the sum and its average,
      /// transition signals, then lagged copies. Each series is named before it is returned, so the
      /// host can label and look up the outputs.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP)
      {
         // OPEN and CLOSE, used by every filter below, are members of the base class, so the
         // provider is stored before any of them is touched.
         DataProvider = DP;
         // Every filter takes the same midpoint input, e.g. open 10 and close 12 give 11. Lengths
         // rise by 5 from B1 (5) to B20 (100).
         var B1 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 5);
         B1 .Name = "B1";
         var B2 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 10);
         B2 .Name = "B2";
         var B3 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 15);
         B3 .Name = "B3";
         var B4 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 20);
         B4 .Name = "B4";
         var B5 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 25);
         B5 .Name = "B5";
         var B6 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 30);
         B6 .Name = "B6";
         var B7 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 35);
         B7 .Name = "B7";
         var B8 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 40);
         B8 .Name = "B8";
         var B9 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 45);
         B9 .Name = "B9";
         var B10 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 50);
         B10 .Name = "B10";
         var B11 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 55);
         B11 .Name = "B11";
         var B12 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 60);
         B12 .Name = "B12";
         var B13 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 65);
         B13 .Name = "B13";
         var B14 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 70);
         B14 .Name = "B14";
         var B15 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 75);
         B15 .Name = "B15";
         var B16 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 80);
         B16 .Name = "B16";
         var B17 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 85);
         B17 .Name = "B17";
         var B18 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 90);
         B18 .Name = "B18";
         var B19 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 95);
         B19 .Name = "B19";
         var B20 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 100);
         B20 .Name = "B20";
         // From here the step widens to 10, so B21 through B30 cover lengths 110 to 200. This is
         // what gives B11 through B20 a partner of twice their length.
         var B21 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 110);
         B21 .Name = "B21";
         var B22 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 120);
         B22 .Name = "B22";
         var B23 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 130);
         B23 .Name = "B23";
         var B24 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 140);
         B24 .Name = "B24";
         var B25 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 150);
         B25 .Name = "B25";
         var B26 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 160);
         B26 .Name = "B26";
         var B27 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 170);
         B27 .Name = "B27";
         var B28 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 180);
         B28 .Name = "B28";
         var B29 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 190);
         B29 .Name = "B29";
         var B30 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, 200);
         B30 .Name = "B30";
         // A1 is 1 when the length-5 series is strictly above the length-10 series, and 0 when it
         // is equal or below. Every A flag uses this same strict test.
         var A1 = IF(B1-B2>0, 1, 0);
         A1 .Name = "A1";
         var A2 = IF(B2-B4>0, 1, 0);
         A2 .Name = "A2";
         var A3 = IF(B3-B6>0, 1, 0);
         A3 .Name = "A3";
         var A4 = IF(B4-B8>0, 1, 0);
         A4 .Name = "A4";
         var A5 = IF(B5-B10>0, 1, 0);
         A5 .Name = "A5";
         var A6 = IF(B6-B12>0, 1, 0);
         A6 .Name = "A6";
         var A7 = IF(B7-B14>0, 1, 0);
         A7 .Name = "A7";
         var A8 = IF(B8-B16>0, 1, 0);
         A8 .Name = "A8";
         var A9 = IF(B9-B18>0, 1, 0);
         A9 .Name = "A9";
         var A10 = IF(B10-B20>0, 1, 0);
         A10 .Name = "A10";
         // The pairing switches from Bi against B(2i) to Bi against B(i+10), yet the 2:1 length
         // ratio holds. For example, A11 compares B11 (55) with B21 (110), and A20 compares B20
         // (100) with B30 (200).
         var A11 = IF(B11-B21>0, 1, 0);
         A11 .Name = "A11";
         var A12 = IF(B12-B22>0, 1, 0);
         A12 .Name = "A12";
         var A13 = IF(B13-B23>0, 1, 0);
         A13 .Name = "A13";
         var A14 = IF(B14-B24>0, 1, 0);
         A14 .Name = "A14";
         var A15 = IF(B15-B25>0, 1, 0);
         A15 .Name = "A15";
         var A16 = IF(B16-B26>0, 1, 0);
         A16 .Name = "A16";
         var A17 = IF(B17-B27>0, 1, 0);
         A17 .Name = "A17";
         var A18 = IF(B18-B28>0, 1, 0);
         A18 .Name = "A18";
         var A19 = IF(B19-B29>0, 1, 0);
         A19 .Name = "A19";
         var A20 = IF(B20-B30>0, 1, 0);
         A20 .Name = "A20";
         // Because each term is 0 or 1, Total ranges from 0 to 20. For example, if 13 of the 20
         // pairs have the shorter length on top, Total is 13.
         var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
         Total .Name = "Total";
         // Draws Total as a width-3 black line.
         Total .SetAttrs("Width3,ColorBlack");
         // TotalA is a 5-bar MA of Total. For example, totals of 10, 12, 14, 16 and 18 give 14
         // when MA is a simple average. It is drawn as a width-3 red line.
         var TotalA = MA(Total, 5);
         TotalA .Name = "TotalA";
         TotalA .SetAttrs("Width3,ColorRed");
         // A1Sig is +1 on the bar where A1 goes from 0 to 1, and -1 where it goes from 1 to 0.
         // Since A1 only takes 0 or 1, every other bar, including a run of equal values, falls to
         // 0. For example, A1 values of 0, 1, 1, 0 give signals of ?, +1, 0, -1 from the second
         // bar on. All 20 Sig series follow this pattern for their own flag.
         var A1Sig = IF(A1==1 & REF(A1,1)==0, 1, IF(A1==0 & REF(A1,1)==1, -1, 0));
         A1Sig .Name = "A1Sig";
         var A2Sig = IF(A2==1 & REF(A2,1)==0, 1, IF(A2==0 & REF(A2,1)==1, -1, 0));
         A2Sig .Name = "A2Sig";
         var A3Sig = IF(A3==1 & REF(A3,1)==0, 1, IF(A3==0 & REF(A3,1)==1, -1, 0));
         A3Sig .Name = "A3Sig";
         var A4Sig = IF(A4==1 & REF(A4,1)==0, 1, IF(A4==0 & REF(A4,1)==1, -1, 0));
         A4Sig .Name = "A4Sig";
         var A5Sig = IF(A5==1 & REF(A5,1)==0, 1, IF(A5==0 & REF(A5,1)==1, -1, 0));
         A5Sig .Name = "A5Sig";
         var A6Sig = IF(A6==1 & REF(A6,1)==0, 1, IF(A6==0 & REF(A6,1)==1, -1, 0));
         A6Sig .Name = "A6Sig";
         var A7Sig = IF(A7==1 & REF(A7,1)==0, 1, IF(A7==0 & REF(A7,1)==1, -1, 0));
         A7Sig .Name = "A7Sig";
         var A8Sig = IF(A8==1 & REF(A8,1)==0, 1, IF(A8==0 & REF(A8,1)==1, -1, 0));
         A8Sig .Name = "A8Sig";
         var A9Sig = IF(A9==1 & REF(A9,1)==0, 1, IF(A9==0 & REF(A9,1)==1, -1, 0));
         A9Sig .Name = "A9Sig";
         var A10Sig = IF(A10==1 & REF(A10,1)==0, 1, IF(A10==0 & REF(A10,1)==1, -1, 0));
         A10Sig .Name = "A10Sig";
         var A11Sig = IF(A11==1 & REF(A11,1)==0, 1, IF(A11==0 & REF(A11,1)==1, -1, 0));
         A11Sig .Name = "A11Sig";
         var A12Sig = IF(A12==1 & REF(A12,1)==0, 1, IF(A12==0 & REF(A12,1)==1, -1, 0));
         A12Sig .Name = "A12Sig";
         var A13Sig = IF(A13==1 & REF(A13,1)==0, 1, IF(A13==0 & REF(A13,1)==1, -1, 0));
         A13Sig .Name = "A13Sig";
         var A14Sig = IF(A14==1 & REF(A14,1)==0, 1, IF(A14==0 & REF(A14,1)==1, -1, 0));
         A14Sig .Name = "A14Sig";
         var A15Sig = IF(A15==1 & REF(A15,1)==0, 1, IF(A15==0 & REF(A15,1)==1, -1, 0));
         A15Sig .Name = "A15Sig";
         var A16Sig = IF(A16==1 & REF(A16,1)==0, 1, IF(A16==0 & REF(A16,1)==1, -1, 0));
         A16Sig .Name = "A16Sig";
         var A17Sig = IF(A17==1 & REF(A17,1)==0, 1, IF(A17==0 & REF(A17,1)==1, -1, 0));
         A17Sig .Name = "A17Sig";
         var A18Sig = IF(A18==1 & REF(A18,1)==0, 1, IF(A18==0 & REF(A18,1)==1, -1, 0));
         A18Sig .Name = "A18Sig";
         var A19Sig = IF(A19==1 & REF(A19,1)==0, 1, IF(A19==0 & REF(A19,1)==1, -1, 0));
         A19Sig .Name = "A19Sig";
         var A20Sig = IF(A20==1 & REF(A20,1)==0, 1, IF(A20==0 & REF(A20,1)==1, -1, 0));
         A20Sig .Name = "A20Sig";
         // R1A1 is A1 one bar back (the same REF(A1,1) used inside A1Sig) and R2A1 is A1 two bars
         // back. Returning both with the current flag lets the caller compare three consecutive
         // bars of each pair without recomputing anything.
         var R1A1 = REF(A1, 1);
         R1A1 .Name = "R1A1";
         var R2A1 = REF(A1, 2);
         R2A1 .Name = "R2A1";
         var R1A2 = REF(A2, 1);
         R1A2 .Name = "R1A2";
         var R2A2 = REF(A2, 2);
         R2A2 .Name = "R2A2";
         var R1A3 = REF(A3, 1);
         R1A3 .Name = "R1A3";
         var R2A3 = REF(A3, 2);
         R2A3 .Name = "R2A3";
         var R1A4 = REF(A4, 1);
         R1A4 .Name = "R1A4";
         var R2A4 = REF(A4, 2);
         R2A4 .Name = "R2A4";
         var R1A5 = REF(A5, 1);
         R1A5 .Name = "R1A5";
         var R2A5 = REF(A5, 2);
         R2A5 .Name = "R2A5";
         var R1A6 = REF(A6, 1);
         R1A6 .Name = "R1A6";
         var R2A6 = REF(A6, 2);
         R2A6 .Name = "R2A6";
         var R1A7 = REF(A7, 1);
         R1A7 .Name = "R1A7";
         var R2A7 = REF(A7, 2);
         R2A7 .Name = "R2A7";
         var R1A8 = REF(A8, 1);
         R1A8 .Name = "R1A8";
         var R2A8 = REF(A8, 2);
         R2A8 .Name = "R2A8";
         var R1A9 = REF(A9, 1);
         R1A9 .Name = "R1A9";
         var R2A9 = REF(A9, 2);
         R2A9 .Name = "R2A9";
         var R1A10 = REF(A10, 1);
         R1A10 .Name = "R1A10";
         var R2A10 = REF(A10, 2);
         R2A10 .Name = "R2A10";
         var R1A11 = REF(A11, 1);
         R1A11 .Name = "R1A11";
         var R2A11 = REF(A11, 2);
         R2A11 .Name = "R2A11";
         var R1A12 = REF(A12, 1);
         R1A12 .Name = "R1A12";
         var R2A12 = REF(A12, 2);
         R2A12 .Name = "R2A12";
         var R1A13 = REF(A13, 1);
         R1A13 .Name = "R1A13";
         var R2A13 = REF(A13, 2);
         R2A13 .Name = "R2A13";
         var R1A14 = REF(A14, 1);
         R1A14 .Name = "R1A14";
         var R2A14 = REF(A14, 2);
         R2A14 .Name = "R2A14";
         var R1A15 = REF(A15, 1);
         R1A15 .Name = "R1A15";
         var R2A15 = REF(A15, 2);
         R2A15 .Name = "R2A15";
         var R1A16 = REF(A16, 1);
         R1A16 .Name = "R1A16";
         var R2A16 = REF(A16, 2);
         R2A16 .Name = "R2A16";
         var R1A17 = REF(A17, 1);
         R1A17 .Name = "R1A17";
         var R2A17 = REF(A17, 2);
         R2A17 .Name = "R2A17";
         var R1A18 = REF(A18, 1);
         R1A18 .Name = "R1A18";
         var R2A18 = REF(A18, 2);
         R2A18 .Name = "R2A18";
         var R1A19 = REF(A19, 1);
         R1A19 .Name = "R1A19";
         var R2A19 = REF(A19, 2);
         R2A19 .Name = "R2A19";
         var R1A20 = REF(A20, 1);
         R1A20 .Name = "R1A20";
         var R2A20 = REF(A20, 2);
         R2A20 .Name = "R2A20";
         // Outputs are returned by position: the 20 flags, Total, TotalA, the 20 Sig series, then
         // R1/R2 pairs for A1 through A20, 82 series in all. Anything that reads results by index
         // depends on this order, so new series should be appended rather than inserted. The B
         // filters are left out and serve only as inputs.
         return new FormulaPackage (new FormulaData[]{A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, A1Sig, A2Sig, A3Sig, A4Sig, A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig, A12Sig, A13Sig, A14Sig, A15Sig, A16Sig, A17Sig, A18Sig, A19Sig, A20Sig, R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10, R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20}, "");
      }
      /// <summary>
      /// The display name is the fixed text "Template", not the class name.
      /// </summary>
      public override string LongName
      {
         get { return "Template"; }
      }
      /// <summary>
      /// Returns an empty description.
      /// </summary>
      public override string Description
      {
         get { return "";}
      }
   }
}
