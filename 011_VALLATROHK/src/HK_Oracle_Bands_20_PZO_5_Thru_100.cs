/*
 * Builds twenty ratio oscillators from one signed-close series, with EMA lengths from 5 to 100 in
 * steps of 5. Each oscillator becomes a 0/1 flag, and the flags are summed into a 0 to 100 score
 * that also gets a 5-bar average. For each flag the code also derives a change signal and one- and
 * two-bar lagged copies. All of this is built inside Run as chained series expressions, each using
 * the ones defined above it. The returned package holds the flags, score, average, signals and
 * lags, while R and the twenty oscillators stay internal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")] // Folder for the Formula in the 'NewAddFormula' UI
    public class HK_Oracle_Bands_20_PZO_5_Thru_100 : FormulaBase
    {
        /// <summary>
        /// Returns 82 series in a fixed order: A1 to A20, Total, TotalA, A1sig to A20sig, then each
        /// flag's one-bar and two-bar lag in pairs. Anything reading the package by position
        /// depends on that order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before C or any series function is used, so every expression
            // below is built from the bars this provider supplies.
            DataProvider = DP;

            // The close keeps its sign only when it is strictly above the prior close, otherwise
            // it is negated. A rise from 10 to 11 gives 11, a drop to 9 gives -9, and an unchanged
            // close of 10 gives -10, so flat bars count as down bars.
            var R = (IF(C > REF(C, 1), C, -C));
            R.Name = "R";

            // Numerator and denominator use the same length, so only the sign and weight of R
            // change the ratio. With positive closes the denominator is positive, so the
            // oscillator's sign is the sign of EMA(R, n).
            var PZO1= 100 * (EMA(R, 5) / EMA(C, 5));
            PZO1.Name= "PZO1";
            // Every following band repeats this pattern with the length raised by 5. Band k uses
            // length 5k, so PZO20 uses 100.
            var PZO2= 100 * (EMA(R, 10) / EMA(C, 10));
            PZO2.Name= "PZO2";
            var PZO3= 100 * (EMA(R, 15) / EMA(C, 15));
            PZO3.Name= "PZO3";
            var PZO4= 100 * (EMA(R, 20) / EMA(C, 20));
            PZO4.Name= "PZO4";
            var PZO5= 100 * (EMA(R, 25) / EMA(C, 25));
            PZO5.Name= "PZO5";
            var PZO6= 100 * (EMA(R, 30) / EMA(C, 30));
            PZO6.Name= "PZO6";
            var PZO7= 100 * (EMA(R, 35) / EMA(C, 35));	
            PZO7.Name= "PZO7";
            var PZO8= 100 * (EMA(R, 40) / EMA(C, 40));	
            PZO8.Name= "PZO8";
            var PZO9= 100 * (EMA(R, 45) / EMA(C, 45));	
            PZO9.Name= "PZO9";
            var PZO10= 100 * (EMA(R, 50) / EMA(C, 50));
            PZO10.Name= "PZO10";	
            var PZO11= 100 * (EMA(R, 55) / EMA(C, 55));
            PZO11.Name= "PZO11";
            var PZO12= 100 * (EMA(R, 60) / EMA(C, 60));	
            PZO12.Name= "PZO12";
            var PZO13= 100 * (EMA(R, 65) / EMA(C, 65));
            PZO13.Name= "PZO13";
            var PZO14= 100 * (EMA(R, 70) / EMA(C, 70));
            PZO14.Name= "PZO14";
            var PZO15= 100 * (EMA(R, 75) / EMA(C, 75));
            PZO15.Name= "PZO15";
            var PZO16= 100 * (EMA(R, 80) / EMA(C, 80));
            PZO16.Name= "PZO16";
            var PZO17= 100 * (EMA(R, 85) / EMA(C, 85));	
            PZO17.Name= "PZO17";
            var PZO18= 100 * (EMA(R, 90) / EMA(C, 90));
            PZO18.Name= "PZO18";
            var PZO19= 100 * (EMA(R, 95) / EMA(C, 95));	
            PZO19.Name= "PZO19";
            // This is the longest band, so it needs the most history before its EMA reflects more
            // than a few bars.
            var PZO20= 100 * (EMA(R, 100) / EMA(C, 100));	 	
            PZO20.Name= "PZO20";
            // Zero counts as on: an oscillator of exactly 0 gives 1, and only strictly negative
            // values give 0.
            var A1 = (IF(PZO1 >= 0, 1, 0));
            A1.Name = "A1";
            var A2 = (IF(PZO2 >= 0, 1, 0));
            A2.Name = "A2";
            var A3 = (IF(PZO3 >= 0, 1, 0));	
            A3.Name = "A3";
            var A4 = (IF(PZO4 >= 0, 1, 0));
            A4.Name = "A4";
            var A5 = (IF(PZO5 >= 0, 1, 0));
            A5.Name = "A5";
            var A6 = (IF(PZO6 >= 0, 1, 0));
            A6.Name = "A6";
            var A7= (IF(PZO7 >= 0, 1, 0));
            A7.Name = "A7";		
            var A8 = (IF(PZO8 >= 0, 1, 0));
            A8.Name = "A8";
            var A9 = (IF(PZO9 >= 0, 1, 0));
            A9.Name = "A9";
            var A10 = (IF(PZO10 >= 0, 1, 0));
            A10.Name = "A10";
            var A11 = (IF(PZO11 >= 0, 1, 0));
            A11.Name = "A11";
            var A12 = (IF(PZO12 >= 0, 1, 0));
            A12.Name = "A12";
            var A13 = (IF(PZO13 >= 0, 1, 0));
            A13.Name = "A13";
            var A14 = (IF(PZO14 >= 0, 1, 0));
            A14.Name = "A14";
            var A15 = (IF(PZO15 >= 0, 1, 0));
            A15.Name = "A15";
            var A16 = (IF(PZO16 >= 0, 1, 0));
            A16.Name = "A16";
            var A17 = (IF(PZO17 >= 0, 1, 0));
            A17.Name = "A17";
            var A18 = (IF(PZO18 >= 0, 1, 0));
            A18.Name = "A18";
            var A19 = (IF(PZO19 >= 0, 1, 0));
            A19.Name = "A19";
            var A20 = (IF(PZO20 >= 0, 1, 0));
            A20.Name = "A20";
            // Each of the 20 flags is worth 5 points, so the score runs from 0 to 100 and reads as
            // a percentage of bands at or above zero. For example, 13 bands on gives 13 × 5 = 65.
            var Total= (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10
                            + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
            Total.Name = "Total";
            // The comma-separated attribute string sets this line's drawing style, and TotalA gets
            // its own string below.
            Total.SetAttrs("Width2,ColorBlack");

            // Smooths the score over 5 bars, so one band flipping moves TotalA by only a fraction
            // of the 5-point step it causes in Total.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // REF(A1, 1) is the flag one bar back. The signal is +1 on the bar the flag turns on,
            // -1 on the bar it turns off, and 0 while it holds. A flag sequence 0, 1, 1, 0 gives
            // signals of +1, 0 and -1 on its last three bars. The outer IF is tested first, but
            // the two conditions cannot both hold on one bar.
            var A1sig = (IF(A1 == 1 & REF(A1,1) == 0, 1, IF(A1 == 0 & REF(A1,1) == 1, -1, 0)));
            A1sig.Name = "A1Sig";
            var A2sig = (IF(A2 == 1 & REF(A2,1) == 0, 1, IF(A2 == 0 & REF(A2,1) == 1, -1, 0)));
            A2sig.Name = "A2Sig";
            var A3sig = (IF(A3 == 1 & REF(A3,1) == 0, 1, IF(A3 == 0 & REF(A3,1) == 1, -1, 0)));
            A3sig.Name = "A3Sig";
            var A4sig = (IF(A4 == 1 & REF(A4,1) == 0, 1, IF(A4 == 0 & REF(A4,1) == 1, -1, 0)));
            A4sig.Name = "A4Sig";
            var A5sig = (IF(A5 == 1 & REF(A5,1) == 0, 1, IF(A5 == 0 & REF(A5,1) == 1, -1, 0)));
            A5sig.Name = "A5Sig";
            var A6sig = (IF(A6 == 1 & REF(A6,1) == 0, 1, IF(A6 == 0 & REF(A6,1) == 1, -1, 0)));
            A6sig.Name = "A6Sig";
            var A7sig = (IF(A7 == 1 & REF(A7,1) == 0, 1, IF(A7 == 0 & REF(A7,1) == 1, -1, 0)));
            A7sig.Name = "A7Sig";
            var A8sig = (IF(A8 == 1 & REF(A8,1) == 0, 1, IF(A8 == 0 & REF(A8,1) == 1, -1, 0)));
            A8sig.Name = "A8Sig";
            var A9sig = (IF(A9 == 1 & REF(A9,1) == 0, 1, IF(A9 == 0 & REF(A9,1) == 1, -1, 0)));
            A9sig.Name = "A9Sig";
            var A10sig = (IF(A10 == 1 & REF(A10,1) == 0, 1, IF(A10 == 0 & REF(A10,1) == 1, -1, 0)));
            A10sig.Name = "A10Sig";
            var A11sig = (IF(A11 == 1 & REF(A11,1) == 0, 1, IF(A11 == 0 & REF(A11,1) == 1, -1, 0)));
            A11sig.Name = "A11Sig";
            var A12sig = (IF(A12 == 1 & REF(A12,1) == 0, 1, IF(A12 == 0 & REF(A12,1) == 1, -1, 0)));
            A12sig.Name = "A12Sig";
            var A13sig = (IF(A13 == 1 & REF(A13,1) == 0, 1, IF(A13 == 0 & REF(A13,1) == 1, -1, 0)));
            A13sig.Name = "A13Sig";
            var A14sig = (IF(A14 == 1 & REF(A14,1) == 0, 1, IF(A14 == 0 & REF(A14,1) == 1, -1, 0)));
            A14sig.Name = "A14Sig";
            var A15sig = (IF(A15 == 1 & REF(A15,1) == 0, 1, IF(A15 == 0 & REF(A15,1) == 1, -1, 0)));
            A15sig.Name = "A15Sig";
            var A16sig = (IF(A16 == 1 & REF(A16,1) == 0, 1, IF(A16 == 0 & REF(A16,1) == 1, -1, 0)));
            A16sig.Name = "A16Sig";
            var A17sig = (IF(A17 == 1 & REF(A17,1) == 0, 1, IF(A17 == 0 & REF(A17,1) == 1, -1, 0)));
            A17sig.Name = "A17Sig";
            var A18sig = (IF(A18 == 1 & REF(A18,1) == 0, 1, IF(A18 == 0 & REF(A18,1) == 1, -1, 0)));
            A18sig.Name = "A18Sig";
            var A19sig = (IF(A19 == 1 & REF(A19,1) == 0, 1, IF(A19 == 0 & REF(A19,1) == 1, -1, 0)));
            A19sig.Name = "A19Sig";
            var A20sig = (IF(A20 == 1 & REF(A20,1) == 0, 1, IF(A20 == 0 & REF(A20,1) == 1, -1, 0)));
            // All twenty signal series follow the same rule and are exported right after TotalA.
            A20sig.Name = "A20Sig";
            
            // Lagged copies of each flag, one and two bars back, are exported so a reader of the
            // package can compare the current flag with its recent history. Each band gets an R1
            // and an R2 series, returned as adjacent pairs.
            var R1A1 = (REF(A1, 1));
            R1A1.Name = "R1A1";
            var R2A1 = (REF(A1, 2));
            R2A1.Name = "R2A1";
            var R1A2 = (REF(A2, 1));	
            R1A2.Name = "R1A2";
            var R2A2 = (REF(A2, 2));	
            R2A2.Name = "R2A2";
            var R1A3 = (REF(A3, 1));
            R1A3.Name = "R1A3";
            var R2A3 = (REF(A3, 2));
            R2A3.Name = "R2A3";
            var R1A4 = (REF(A4, 1));
            R1A4.Name = "R1A4";
            var R2A4 = (REF(A4, 2));
            R2A4.Name = "R2A4";
            var R1A5 = (REF(A5, 1));
            R1A5.Name = "R1A5";
            var R2A5 = (REF(A5, 2));
            R2A5.Name = "R2A5";
            var R1A6 = (REF(A6, 1));
            R1A6.Name = "R1A6";
            var R2A6 = (REF(A6, 2));
            R2A6.Name = "R2A6";
            var R1A7 = (REF(A7, 1));
            R1A7.Name = "R1A7";
            var R2A7 = (REF(A7, 2));
            R2A7.Name = "R2A7";
            var R1A8 = (REF(A8, 1));
            R1A8.Name = "R1A8";
            var R2A8 = (REF(A8, 2));
            R2A8.Name = "R2A8";
            var R1A9 = (REF(A9, 1));	
            R1A9.Name = "R1A9";
            var R2A9 = (REF(A9, 2));
            R2A9.Name = "R2A9";
            var R1A10 = (REF(A10, 1));
            R1A10.Name = "R1A10";
            var R2A10 = (REF(A10, 2));
            R2A10.Name = "R2A10";
            var R1A11 = (REF(A11, 1));
            R1A11.Name = "R1A11";
            var R2A11 = (REF(A11, 2));
            R2A11.Name = "R2A11";
            var R1A12 = (REF(A12, 1));	
            R1A12.Name = "R1A12";
            var R2A12 = (REF(A12, 2));
            R2A12.Name = "R2A12";
            var R1A13 = (REF(A13, 1));
            R1A13.Name = "R1A13";
            var R2A13 = (REF(A13, 2));
            R2A13.Name = "R2A13";
            var R1A14 = (REF(A14, 1));
            R1A14.Name = "R1A14";
            var R2A14 = (REF(A14, 2));
            R2A14.Name = "R2A14";
            var R1A15 = (REF(A15, 1));
            R1A15.Name = "R1A15";
            var R2A15 = (REF(A15, 2));
            R2A15.Name = "R2A15";
            var R1A16 = (REF(A16, 1));
            R1A16.Name = "R1A16";
            var R2A16 = (REF(A16, 2));
            R2A16.Name = "R2A16";
            var R1A17 = (REF(A17, 1));
            R1A17.Name = "R1A17";
            var R2A17 = (REF(A17, 2));
            R2A17.Name = "R2A17";
            var R1A18 = (REF(A18, 1));
            R1A18.Name = "R1A18";
            var R2A18 = (REF(A18, 2));
            R2A18.Name = "R2A18";
            var R1A19 = (REF(A19, 1));
            R1A19.Name = "R1A19";
            var R2A19 = (REF(A19, 2));
            R2A19.Name = "R2A19";
            var R1A20 = (REF(A20, 1));
            R1A20.Name = "R1A20";
            var R2A20 = (REF(A20, 2));
            // This is the last lag pair. The return below lists every series built above except R
            // and PZO1 to PZO20.
            R2A20.Name = "R2A20";

            /// Don't Edit this line!
            return new FormulaPackage(new FormulaData[] { A1, A2, A3, A4, A5, A6, A7, A8, A9, A10,
                                                            A11, A12, A13, A14, A15, A16, A17, A18, A19, A20,
                                                        Total, TotalA,
                                                        A1sig, A2sig, A3sig, A4sig, A5sig, A6sig, A7sig, A8sig, A9sig, A10sig,
                                                        A11sig, A12sig, A13sig, A14sig, A15sig, A16sig, A17sig, A18sig, A19sig, A20sig,
                                                        R1A1, R2A1, R1A2, R2A2, R1A3, R2A3, R1A4, R2A4, R1A5, R2A5, R1A6, R2A6, R1A7, R2A7, R1A8, R2A8, R1A9, R2A9, R1A10, R2A10,
                                                        R1A11, R2A11, R1A12, R2A12, R1A13, R2A13, R1A14, R2A14, R1A15, R2A15, R1A16, R2A16, R1A17, R2A17, R1A18, R2A18, R1A19, R2A19, R1A20, R2A20
                                                      }
                                                      , ""
                                        );
        }

        /// <summary>
        /// Display name of this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// Description text for the formula, returned as an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
