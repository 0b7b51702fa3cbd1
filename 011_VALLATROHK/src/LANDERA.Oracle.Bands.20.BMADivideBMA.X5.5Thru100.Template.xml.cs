/*
 * Builds a chart formula that smooths the midpoint of each bar's open and close with thirty-six
 * two-pole Butterworth filters and compares them in twenty short/long pairs. Run is the single
 * entry point. It stores the data provider, derives the filter series, and turns each pair into a
 * 0/1 flag. It then counts, averages, edge-detects and lags those flags. Every series is a local
 * built fresh on each call, and the only shared state is the DataProvider property, which is
 * assigned first. Only the flags and the series derived from them are returned, while the
 * thirty-six filters stay internal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// OPEN, CLOSE, IF, REF, MA and BUTTERWORTHFILTER_2POLE are used unqualified here, so they come
    /// from the FormulaBase base class rather than from this class.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_X5_5_Thru_100_Template : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_20_BMA_Divide_BMA_X5_5_Thru_100_Template()
            : base()
        {
        }
        /// <summary>
        /// Builds the series in dependency order: bands first, then flags, then the count, average,
        /// signals and lags that read those flags. Moving a block above the series it uses would
        /// not compile, since each local must be declared before use.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is derived, so the inherited price series and helpers below
            // are evaluated against the provider passed into this call.
            this.DataProvider = DP;

        //# Band #1  
        FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
        B1.Name = "B1";
        //# Band #2  
        FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
        B2.Name = "B2";
        //# Band #3 
        FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
        B3.Name = "B3";
        //# Band #4  
        FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
        B4.Name = "B4";
        //# Band #5  
        FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
        B5.Name = "B5";
        //# Band #6  
        FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
        B6.Name = "B6";
        //# Band #7  
        FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
        B7.Name = "B7";
        //# Band #8  
        FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
        B8.Name = "B8";
        //# Band #9  
        FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
        B9.Name = "B9";
        //# Band #10  
        FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
        B10.Name = "B10";
        //# Band #11  
        FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
        B11.Name = "B11";
        //# Band #12
        FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
        B12.Name = "B12";
        //# Band #13
        FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
        B13.Name = "B13";
        //# Band #14
        FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
        B14.Name = "B14";
        //# Band #15  
        FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
        B15.Name = "B15";
        //# Band #16
        FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
        B16.Name = "B16";
        //# Band #17  
        FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
        B17.Name = "B17";

        //# Band #18  
        FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
        B18.Name = "B18";

        //# Band #19  
        FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
        B19.Name = "B19";
        //# Band #20  
        FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
        B20.Name = "B20";
        //# Band #21  
        FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125);
        // From B21 the step widens to 25, covering 125 to 500 for B21 to B36. These bands are used
        // only as the long partners of flags A5 to A20.
        B21.Name = "B21";
        //# Band #22  
        FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
        B22.Name = "B22";
        //# Band #23  
        FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175);
        B23.Name = "B23";
        //# Band #24  
        FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
        B24.Name = "B24";
        //# Band #25  
        FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225);
        B25.Name = "B25";
        //# Band #26  
        FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250);
        B26.Name = "B26";
        //# Band #27  
        FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 275);
        B27.Name = "B27";
        //# Band #28  
        FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 300);
        B28.Name = "B28";
        //# Band #29  
        FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 325);
        B29.Name = "B29";
        //# Band #30  
        FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 350);
        B30.Name = "B30";
        //# Band #31  
        FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 375);
        B31.Name = "B31";
        //# Band #32  
        FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 400);
        B32.Name = "B32";
        //# Band #33  
        FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 425);
        B33.Name = "B33";
        //# Band #34  
        FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 450);
        B34.Name = "B34";
        //# Band #35  
        FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 475);
        B35.Name = "B35";
        //# Band #36  
        FormulaData B36 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 500);
        B36.Name = "B36";


        // Each flag Ak compares the band of period 5k with the band of period 25k, a fixed 1:5
        // ratio; A1 is 5 against 25 and A4 is 20 against 100. It is 1 when the ratio exceeds 1,
        // which for a positive long band means the short band is above it. Equal bands give 0.
        FormulaData A1 = IF((B1 / B5 > 1), 1, 0);
        A1.Name = "A1";
        FormulaData A2 = IF((B2 / B10 > 1), 1, 0);
        A2.Name = "A2";
        FormulaData A3 = IF((B3 / B15 > 1), 1, 0);
        A3.Name = "A3";
        FormulaData A4 = IF((B4 / B20 > 1), 1, 0);
        A4.Name = "A4";
        // From here the long partner comes from the second block: B5 (25) against B21 (125), up to
        // B20 (100) against B36 (500). B5 is therefore the long band of A1 and the short band of
        // A5.
        FormulaData A5 = IF((B5 / B21 > 1), 1, 0);
        A5.Name = "A5";
        FormulaData A6 = IF((B6 / B22 > 1), 1, 0);
        A6.Name = "A6";
        FormulaData A7 = IF((B7 / B23 > 1), 1, 0);
        A7.Name = "A7";
        FormulaData A8 = IF((B8 / B24 > 1), 1, 0);
        A8.Name = "A8";
        FormulaData A9 = IF((B9 / B25 > 1), 1, 0);
        A9.Name = "A9";
        FormulaData A10 = IF((B10 / B26 > 1), 1, 0);
        A10.Name = "A10";
        FormulaData A11 = IF((B11 / B27 > 1), 1, 0);
        A11.Name = "A11";
        FormulaData A12 = IF((B12 / B28 > 1), 1, 0);
        A12.Name = "A12";
        FormulaData A13 = IF((B13 / B29 > 1), 1, 0);
        A13.Name = "A13";
        FormulaData A14 = IF((B14 / B30 > 1), 1, 0);
        A14.Name = "A14";
        FormulaData A15 = IF((B15 / B31 > 1), 1, 0);
        A15.Name = "A15";
        FormulaData A16 = IF((B16 / B32 > 1), 1, 0);
        A16.Name = "A16";
        FormulaData A17 = IF((B17 / B33 > 1), 1, 0);
        A17.Name = "A17";
        FormulaData A18 = IF((B18 / B34 > 1), 1, 0);
        A18.Name = "A18";
        FormulaData A19 = IF((B19 / B35 > 1), 1, 0);
        A19.Name = "A19";
        FormulaData A20 = IF((B20 / B36 > 1), 1, 0);
        A20.Name = "A20";


        // Counts the flags that are 1 on a bar, so the value ranges from 0 to 20. For example, 13
        // pairs with the short band above give 13, and a rise means more of the faster bands have
        // moved above their slower partners.
        FormulaData Total1 = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
        // The output series is named Total, not Total1, so anything that looks it up by name must
        // use Total.
        Total1.Name = "Total";
        Total1.SetAttrs("Width3,ColorBlack");


        // Moving average of the count over 5 bars. Totals of 10, 11, 12, 12 and 15 average to 60 /
        // 5 = 12, and the result is output as TotalA.
        FormulaData TotalA1 = MA(Total1, 5);
        TotalA1.Name = "TotalA";
        TotalA1.SetAttrs("Width3,ColorRed");

        // Edge detector for one flag: +1 on the bar where A1 turns from 0 to 1, -1 where it turns
        // from 1 to 0, and 0 while it is unchanged. A1 over four bars of 0, 1, 1, 0 gives 1, 0 and
        // -1 on bars two to four. The other nineteen signals repeat this with their own flag.
        FormulaData A1Signal = IF(A1==1 & REF(A1,1)==0,1,IF(A1==0 & REF(A1,1)==1,-1,0));
        A1Signal.Name = "A1Sig";
        FormulaData A2Signal = IF(A2==1 & REF(A2,1)==0,1,IF(A2==0 & REF(A2,1)==1,-1,0));
        A2Signal.Name = "A2Sig";
        FormulaData A3Signal = IF(A3==1 & REF(A3,1)==0,1,IF(A3==0 & REF(A3,1)==1,-1,0));
        A3Signal.Name = "A3Sig";
        FormulaData A4Signal = IF(A4==1 & REF(A4,1)==0,1,IF(A4==0 & REF(A4,1)==1,-1,0));
        A4Signal.Name = "A4Sig";
        FormulaData A5Signal = IF(A5==1 & REF(A5,1)==0,1,IF(A5==0 & REF(A5,1)==1,-1,0));
        A5Signal.Name = "A5Sig";
        FormulaData A6Signal = IF(A6==1 & REF(A6,1)==0,1,IF(A6==0 & REF(A6,1)==1,-1,0));
        A6Signal.Name = "A6Sig";
        FormulaData A7Signal = IF(A7==1 & REF(A7,1)==0,1,IF(A7==0 & REF(A7,1)==1,-1,0));
        A7Signal.Name = "A7Sig";
        FormulaData A8Signal = IF(A8==1 & REF(A8,1)==0,1,IF(A8==0 & REF(A8,1)==1,-1,0));
        A8Signal.Name = "A8Sig";
        FormulaData A9Signal = IF(A9==1 & REF(A9,1)==0,1,IF(A9==0 & REF(A9,1)==1,-1,0));
        A9Signal.Name = "A9Sig";
        FormulaData A10Signal = IF(A10==1 & REF(A10,1)==0,1,IF(A10==0 & REF(A10,1)==1,-1,0));
        A10Signal.Name = "A10Sig";
        FormulaData A11Signal = IF(A11==1 & REF(A11,1)==0,1,IF(A11==0 & REF(A11,1)==1,-1,0));
        A11Signal.Name = "A11Sig";
        FormulaData A12Signal = IF(A12==1 & REF(A12,1)==0,1,IF(A12==0 & REF(A12,1)==1,-1,0));
        A12Signal.Name = "A12Sig";
        FormulaData A13Signal = IF(A13==1 & REF(A13,1)==0,1,IF(A13==0 & REF(A13,1)==1,-1,0));
        A13Signal.Name = "A13Sig";
        FormulaData A14Signal = IF(A14==1 & REF(A14,1)==0,1,IF(A14==0 & REF(A14,1)==1,-1,0));
        A14Signal.Name = "A14Sig";
        FormulaData A15Signal = IF(A15==1 & REF(A15,1)==0,1,IF(A15==0 & REF(A15,1)==1,-1,0));
        A15Signal.Name = "A15Sig";
        FormulaData A16Signal = IF(A16==1 & REF(A16,1)==0,1,IF(A16==0 & REF(A16,1)==1,-1,0));
        A16Signal.Name = "A16Sig";
        FormulaData A17Signal = IF(A17==1 & REF(A17,1)==0,1,IF(A17==0 & REF(A17,1)==1,-1,0));
        A17Signal.Name = "A17Sig";
        FormulaData A18Signal = IF(A18==1 & REF(A18,1)==0,1,IF(A18==0 & REF(A18,1)==1,-1,0));
        A18Signal.Name = "A18Sig";
        FormulaData A19Signal = IF(A19==1 & REF(A19,1)==0,1,IF(A19==0 & REF(A19,1)==1,-1,0));
        A19Signal.Name = "A19Sig";
        FormulaData A20Signal = IF(A20==1 & REF(A20,1)==0,1,IF(A20==0 & REF(A20,1)==1,-1,0));
        A20Signal.Name = "A20Sig";

        // One-bar and two-bar lags of every flag. Together with Ak they give the last three states
        // of each pair on the same bar. R1Ak is the same previous value that the AkSig test reads.
        FormulaData R1A1 = REF(A1,1);
        R1A1.Name = "R1A1";
        FormulaData R2A1 = REF(A1,2);
        R2A1.Name = "R2A1";
        FormulaData R1A2 = REF(A2,1);
        R1A2.Name = "R1A2";
        FormulaData R2A2 = REF(A2,2);
        R2A2.Name = "R2A2";
        FormulaData R1A3 = REF(A3,1);
        R1A3.Name = "R1A3";
        FormulaData R2A3 = REF(A3,2);
        R2A3.Name = "R2A3";
        FormulaData R1A4 = REF(A4,1);
        R1A4.Name = "R1A4";
        FormulaData R2A4 = REF(A4,2);
        R2A4.Name = "R2A4";
        FormulaData R1A5 = REF(A5,1);
        R1A5.Name = "R1A5";
        FormulaData R2A5 = REF(A5,2);
        R2A5.Name = "R2A5";
        FormulaData R1A6 = REF(A6,1);
        R1A6.Name = "R1A6";
        FormulaData R2A6 = REF(A6,2);
        R2A6.Name = "R2A6";
        FormulaData R1A7 = REF(A7,1);
        R1A7.Name = "R1A7";
        FormulaData R2A7 = REF(A7,2);
        R2A7.Name = "R2A7";
        FormulaData R1A8 = REF(A8,1);
        R1A8.Name = "R1A8";
        FormulaData R2A8 = REF(A8,2);
        R2A8.Name = "R2A8";
        FormulaData R1A9 = REF(A9,1);
        R1A9.Name = "R1A9";
        FormulaData R2A9 = REF(A9,2);
        R2A9.Name = "R2A9";
        FormulaData R1A10 = REF(A10,1);
        R1A10.Name = "R1A10";
        FormulaData R2A10 = REF(A10,2);
        R2A10.Name = "R2A10";
        FormulaData R1A11 = REF(A11,1);
        R1A11.Name = "R1A11";
        FormulaData R2A11 = REF(A11,2);
        R2A11.Name = "R2A11";
        FormulaData R1A12 = REF(A12,1);
        R1A12.Name = "R1A12";
        FormulaData R2A12 = REF(A12,2);
        R2A12.Name = "R2A12";
        FormulaData R1A13 = REF(A13,1);
        R1A13.Name = "R1A13";
        FormulaData R2A13 = REF(A13,2);
        R2A13.Name = "R2A13";
        FormulaData R1A14 = REF(A14,1);
        R1A14.Name = "R1A14";
        FormulaData R2A14 = REF(A14,2);
        R2A14.Name = "R2A14";
        FormulaData R1A15 = REF(A15,1);
        R1A15.Name = "R1A15";
        FormulaData R2A15 = REF(A15,2);
        R2A15.Name = "R2A15";
        FormulaData R1A16 = REF(A16,1);
        R1A16.Name = "R1A16";
        FormulaData R2A16 = REF(A16,2);
        R2A16.Name = "R2A16";
        FormulaData R1A17 = REF(A17,1);
        R1A17.Name = "R1A17";
        FormulaData R2A17 = REF(A17,2);
        R2A17.Name = "R2A17";
        FormulaData R1A18 = REF(A18,1);
        R1A18.Name = "R1A18";
        FormulaData R2A18 = REF(A18,2);
        R2A18.Name = "R2A18";
        FormulaData R1A19 = REF(A19,1);
        R1A19.Name = "R1A19";
        FormulaData R2A19 = REF(A19,2);
        R2A19.Name = "R2A19";
        FormulaData R1A20 = REF(A20,1);
        R1A20.Name = "R1A20";
        FormulaData R2A20 = REF(A20,2);
        R2A20.Name = "R2A20";


            // Output order: the twenty flags, Total, TotalA, the twenty signals, then R1 and R2
            // for each flag in turn, 82 series in all. Consumers that index by position depend on
            // this order. The B bands are not in the package.
            return new FormulaPackage(new FormulaData[]
           {
               A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total1,TotalA1,A1Signal,A2Signal,A3Signal,A4Signal,A5Signal,A6Signal,A7Signal,A8Signal,A9Signal,A10Signal,A11Signal,A12Signal,A13Signal,A14Signal,A15Signal,A16Signal,A17Signal,A18Signal,A19Signal,A20Signal,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20
           }, "");
        }

        /// <summary>
        /// Fixed display text, not taken from the class name.
        /// </summary>
        public override string LongName  // the long name of the formula
        {
            get { return "Template"; }
        }
        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description// the description of the formula
        {
            get { return ""; }
        }
    }
}
