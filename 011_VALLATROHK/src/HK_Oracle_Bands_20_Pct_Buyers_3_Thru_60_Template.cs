/*
 * Scores each bar by where its open and close sit inside its high-low range, on a 0 to 100 scale,
 * and smooths that score over twenty look-back lengths from 3 to 60 bars in steps of 3. Each
 * smoothed line becomes a 0/1 flag for being above 50. The flags are summed and scaled into a
 * breadth line, and that line is averaged again over 3 bars. Each flag also yields a turn signal
 * and copies shifted back one and two bars. Run builds every series from the data provider it is
 * given and returns them in one package in a fixed order, so any consumer that reads outputs by
 * position depends on that order.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    
    /// <summary>
    /// The LANDERA category groups this formula with the others in the same namespace.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_Pct_Buyers_3_Thru_60_Template : FormulaBase
    {
        
        /// <summary>
        /// The constructor does no setup, so an instance has no data until Run attaches a provider
        /// and builds the series.
        /// </summary>
        public HK_Oracle_Bands_20_Pct_Buyers_3_Thru_60_Template()
        {
        }
        
        /// <summary>
        /// Each call rebuilds every series from scratch using the given provider, so nothing
        /// computed in an earlier call is reused. The flags must be built before Total and the
        /// signal rows, because those later expressions read them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any expression is built, so the HIGH, LOW, OPEN and
            // CLOSE series used below come from the provider passed to this call.
            this.DataProvider = DP;
            // Per bar, the score is ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100. For a bar with
            // O=10, H=12, L=8 and C=11 this gives (2+3)/4/2*100 = 62.5. With HIGH at or above OPEN
            // and CLOSE, and LOW at or below them, each bracket lies between 0 and the range, so
            // the score stays within 0 to 100. Bars with zero range take 50 through the IF. The
            // score is averaged over 3 bars and then twice more over 2 bars, and the flag is 1
            // only when the result is strictly above 50, so a value of exactly 50 gives 0.
            FormulaData A1 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 3), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            // The name assigned here labels the A1 series in the returned package. Each series
            // below is named the same way after its variable.
            A1.Name = "A1";
            // This line is identical to A1 except that the first average covers 6 bars. Each later
            // flag adds 3 bars, so flag An averages over 3×n bars before the same two 2-bar passes
            // and the same strict comparison with 50.
            FormulaData A2 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 6), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A2.Name = "A2";
            FormulaData A3 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 9), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A3.Name = "A3";
            // With a 12-bar first pass, a single strong bar moves this flag less than it moves A1.
            // Shorter windows react to fewer bars.
            FormulaData A4 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 12), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A4.Name = "A4";
            FormulaData A5 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 15), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A5.Name = "A5";
            FormulaData A6 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 18), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A6.Name = "A6";
            FormulaData A7 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 21), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A7.Name = "A7";
            FormulaData A8 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 24), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A8.Name = "A8";
            FormulaData A9 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 27), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A9.Name = "A9";
            FormulaData A10 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 30), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A10.Name = "A10";
            // A11 starts the second half of the ladder at 33 bars. Its first pass averages eleven
            // times as many bars as A1's.
            FormulaData A11 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 33), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A11.Name = "A11";
            FormulaData A12 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 36), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A12.Name = "A12";
            FormulaData A13 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 39), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A13.Name = "A13";
            FormulaData A14 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 42), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A14.Name = "A14";
            FormulaData A15 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 45), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A15.Name = "A15";
            FormulaData A16 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 48), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A16.Name = "A16";
            FormulaData A17 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 51), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A17.Name = "A17";
            FormulaData A18 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 54), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A18.Name = "A18";
            FormulaData A19 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 57), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A19.Name = "A19";
            // A20 uses the longest window, 60 bars plus the two 2-bar passes. It is the slowest of
            // the flags to change state after the bar scores shift.
            FormulaData A20 = IF(((MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / ((FormulaData)2) * ((FormulaData)100)), 60), 2), 2) > ((FormulaData)50))), ((FormulaData)1), ((FormulaData)0));
            A20.Name = "A20";
            // Each flag is 0 or 1, so the sum runs from 0 to 20, and multiplying by 2.5 maps it
            // onto 0 to 50. For example, 12 flags above 50 gives 12 × 2.5 = 30. If flags are added
            // or removed, this factor sets the new top of the range, because the maximum is the
            // flag count times 2.5.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * ((FormulaData)2.5);
            Total.Name = "Total";
            // The attribute string sets how Total is drawn: a width-2 black line.
            Total.SetAttrs("Width2,ColorBlack");
            // This is a 3-bar average of Total. For example, Total values of 30, 35 and 40 on
            // consecutive bars give TotalA = 35 on the third bar. Because it averages Total,
            // TotalA also stays within 0 to 50.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            // TotalA is drawn as a width-2 red line, so it can be told apart from the black Total
            // line.
            TotalA.SetAttrs("Width2,ColorRed");
            // The signal is 1 on the bar where A1 changes from 0 to 1, and -1 on the bar where it
            // changes from 1 to 0. Every other pair of values gives 0. For a flag run of 0, 1, 1,
            // 0, the second, third and fourth bars give 1, 0 and -1. The & combines the two
            // per-bar comparisons, so both must hold on the same bar.
            FormulaData A1Sig = IF((((A1 == ((FormulaData)1)) 
                        & (REF(A1, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A1 == ((FormulaData)0)) 
                            & (REF(A1, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A1Sig.Name = "A1Sig";
            // A2Sig and each later signal apply the same rule to their own flag only. No signal
            // reads any flag other than the one in its name.
            FormulaData A2Sig = IF((((A2 == ((FormulaData)1)) 
                        & (REF(A2, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A2 == ((FormulaData)0)) 
                            & (REF(A2, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF((((A3 == ((FormulaData)1)) 
                        & (REF(A3, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A3 == ((FormulaData)0)) 
                            & (REF(A3, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF((((A4 == ((FormulaData)1)) 
                        & (REF(A4, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A4 == ((FormulaData)0)) 
                            & (REF(A4, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF((((A5 == ((FormulaData)1)) 
                        & (REF(A5, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A5 == ((FormulaData)0)) 
                            & (REF(A5, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF((((A6 == ((FormulaData)1)) 
                        & (REF(A6, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A6 == ((FormulaData)0)) 
                            & (REF(A6, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A6Sig.Name = "A6Sig";
            FormulaData A7Sig = IF((((A7 == ((FormulaData)1)) 
                        & (REF(A7, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A7 == ((FormulaData)0)) 
                            & (REF(A7, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A7Sig.Name = "A7Sig";
            FormulaData A8Sig = IF((((A8 == ((FormulaData)1)) 
                        & (REF(A8, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A8 == ((FormulaData)0)) 
                            & (REF(A8, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A8Sig.Name = "A8Sig";
            FormulaData A9Sig = IF((((A9 == ((FormulaData)1)) 
                        & (REF(A9, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A9 == ((FormulaData)0)) 
                            & (REF(A9, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A9Sig.Name = "A9Sig";
            // A10Sig marks the bars where the 30-bar flag turns. Because that flag changes less
            // often than A1, this series is nonzero on fewer bars.
            FormulaData A10Sig = IF((((A10 == ((FormulaData)1)) 
                        & (REF(A10, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A10 == ((FormulaData)0)) 
                            & (REF(A10, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A10Sig.Name = "A10Sig";
            FormulaData A11Sig = IF((((A11 == ((FormulaData)1)) 
                        & (REF(A11, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A11 == ((FormulaData)0)) 
                            & (REF(A11, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A11Sig.Name = "A11Sig";
            FormulaData A12Sig = IF((((A12 == ((FormulaData)1)) 
                        & (REF(A12, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A12 == ((FormulaData)0)) 
                            & (REF(A12, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A12Sig.Name = "A12Sig";
            FormulaData A13Sig = IF((((A13 == ((FormulaData)1)) 
                        & (REF(A13, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A13 == ((FormulaData)0)) 
                            & (REF(A13, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A13Sig.Name = "A13Sig";
            FormulaData A14Sig = IF((((A14 == ((FormulaData)1)) 
                        & (REF(A14, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A14 == ((FormulaData)0)) 
                            & (REF(A14, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A14Sig.Name = "A14Sig";
            FormulaData A15Sig = IF((((A15 == ((FormulaData)1)) 
                        & (REF(A15, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A15 == ((FormulaData)0)) 
                            & (REF(A15, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A15Sig.Name = "A15Sig";
            FormulaData A16Sig = IF((((A16 == ((FormulaData)1)) 
                        & (REF(A16, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A16 == ((FormulaData)0)) 
                            & (REF(A16, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A16Sig.Name = "A16Sig";
            FormulaData A17Sig = IF((((A17 == ((FormulaData)1)) 
                        & (REF(A17, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A17 == ((FormulaData)0)) 
                            & (REF(A17, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A17Sig.Name = "A17Sig";
            FormulaData A18Sig = IF((((A18 == ((FormulaData)1)) 
                        & (REF(A18, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A18 == ((FormulaData)0)) 
                            & (REF(A18, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A18Sig.Name = "A18Sig";
            FormulaData A19Sig = IF((((A19 == ((FormulaData)1)) 
                        & (REF(A19, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A19 == ((FormulaData)0)) 
                            & (REF(A19, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A19Sig.Name = "A19Sig";
            // A20Sig is the last signal row. It marks turns of the 60-bar flag and closes the
            // block of twenty signals that follows TotalA in the package.
            FormulaData A20Sig = IF((((A20 == ((FormulaData)1)) 
                        & (REF(A20, 1) == ((FormulaData)0)))), ((FormulaData)1), IF((((A20 == ((FormulaData)0)) 
                            & (REF(A20, 1) == ((FormulaData)1)))), ((FormulaData)(-1)), ((FormulaData)0)));
            A20Sig.Name = "A20Sig";
            // R1 copies each flag shifted back one bar, and R2 copies it shifted back two bars.
            // Together with the current flag, they show the last three values of a flag side by
            // side on each bar.
            FormulaData R1A1 = REF(A1, 1);
            R1A1.Name = "R1A1";
            // The two-bar copy follows its one-bar partner for every flag, so the shifted series
            // appear as interleaved R1/R2 pairs in the package.
            FormulaData R2A1 = REF(A1, 2);
            R2A1.Name = "R2A1";
            FormulaData R1A2 = REF(A2, 1);
            R1A2.Name = "R1A2";
            FormulaData R2A2 = REF(A2, 2);
            R2A2.Name = "R2A2";
            FormulaData R1A3 = REF(A3, 1);
            R1A3.Name = "R1A3";
            FormulaData R2A3 = REF(A3, 2);
            R2A3.Name = "R2A3";
            FormulaData R1A4 = REF(A4, 1);
            R1A4.Name = "R1A4";
            FormulaData R2A4 = REF(A4, 2);
            R2A4.Name = "R2A4";
            FormulaData R1A5 = REF(A5, 1);
            R1A5.Name = "R1A5";
            FormulaData R2A5 = REF(A5, 2);
            R2A5.Name = "R2A5";
            FormulaData R1A6 = REF(A6, 1);
            R1A6.Name = "R1A6";
            FormulaData R2A6 = REF(A6, 2);
            R2A6.Name = "R2A6";
            FormulaData R1A7 = REF(A7, 1);
            R1A7.Name = "R1A7";
            FormulaData R2A7 = REF(A7, 2);
            R2A7.Name = "R2A7";
            FormulaData R1A8 = REF(A8, 1);
            R1A8.Name = "R1A8";
            FormulaData R2A8 = REF(A8, 2);
            R2A8.Name = "R2A8";
            FormulaData R1A9 = REF(A9, 1);
            R1A9.Name = "R1A9";
            FormulaData R2A9 = REF(A9, 2);
            R2A9.Name = "R2A9";
            // The pairs continue with the same lags of 1 and 2 for every flag. Only the source
            // flag changes from row to row.
            FormulaData R1A10 = REF(A10, 1);
            R1A10.Name = "R1A10";
            FormulaData R2A10 = REF(A10, 2);
            R2A10.Name = "R2A10";
            FormulaData R1A11 = REF(A11, 1);
            R1A11.Name = "R1A11";
            FormulaData R2A11 = REF(A11, 2);
            R2A11.Name = "R2A11";
            FormulaData R1A12 = REF(A12, 1);
            R1A12.Name = "R1A12";
            FormulaData R2A12 = REF(A12, 2);
            R2A12.Name = "R2A12";
            FormulaData R1A13 = REF(A13, 1);
            R1A13.Name = "R1A13";
            FormulaData R2A13 = REF(A13, 2);
            R2A13.Name = "R2A13";
            FormulaData R1A14 = REF(A14, 1);
            R1A14.Name = "R1A14";
            FormulaData R2A14 = REF(A14, 2);
            R2A14.Name = "R2A14";
            FormulaData R1A15 = REF(A15, 1);
            R1A15.Name = "R1A15";
            FormulaData R2A15 = REF(A15, 2);
            R2A15.Name = "R2A15";
            FormulaData R1A16 = REF(A16, 1);
            R1A16.Name = "R1A16";
            FormulaData R2A16 = REF(A16, 2);
            R2A16.Name = "R2A16";
            FormulaData R1A17 = REF(A17, 1);
            R1A17.Name = "R1A17";
            FormulaData R2A17 = REF(A17, 2);
            R2A17.Name = "R2A17";
            FormulaData R1A18 = REF(A18, 1);
            R1A18.Name = "R1A18";
            FormulaData R2A18 = REF(A18, 2);
            R2A18.Name = "R2A18";
            FormulaData R1A19 = REF(A19, 1);
            R1A19.Name = "R1A19";
            FormulaData R2A19 = REF(A19, 2);
            R2A19.Name = "R2A19";
            FormulaData R1A20 = REF(A20, 1);
            R1A20.Name = "R1A20";
            // R2A20 is the last series built and the last entry in the package array.
            FormulaData R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";
            // The package holds 82 series in this order: A1 to A20, then Total and TotalA, then
            // the twenty Sig series, then forty shifted copies paired R1An, R2An for each flag.
            // Reordering or inserting entries shifts the position of every series after the
            // change. The second argument is passed as an empty string.
            return new FormulaPackage(new FormulaData[] {
                        A1,
                        A2,
                        A3,
                        A4,
                        A5,
                        A6,
                        A7,
                        A8,
                        A9,
                        A10,
                        A11,
                        A12,
                        A13,
                        A14,
                        A15,
                        A16,
                        A17,
                        A18,
                        A19,
                        A20,
                        Total,
                        TotalA,
                        A1Sig,
                        A2Sig,
                        A3Sig,
                        A4Sig,
                        A5Sig,
                        A6Sig,
                        A7Sig,
                        A8Sig,
                        A9Sig,
                        A10Sig,
                        A11Sig,
                        A12Sig,
                        A13Sig,
                        A14Sig,
                        A15Sig,
                        A16Sig,
                        A17Sig,
                        A18Sig,
                        A19Sig,
                        A20Sig,
                        R1A1,
                        R2A1,
                        R1A2,
                        R2A2,
                        R1A3,
                        R2A3,
                        R1A4,
                        R2A4,
                        R1A5,
                        R2A5,
                        R1A6,
                        R2A6,
                        R1A7,
                        R2A7,
                        R1A8,
                        R2A8,
                        R1A9,
                        R2A9,
                        R1A10,
                        R2A10,
                        R1A11,
                        R2A11,
                        R1A12,
                        R2A12,
                        R1A13,
                        R2A13,
                        R1A14,
                        R2A14,
                        R1A15,
                        R2A15,
                        R1A16,
                        R2A16,
                        R1A17,
                        R2A17,
                        R1A18,
                        R2A18,
                        R1A19,
                        R2A19,
                        R1A20,
                        R2A20}, "");
        }
        
        /// <summary>
        /// The display name is fixed text that does not depend on any computed series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Template";
            }
        }
        
        /// <summary>
        /// The description is a fixed empty string, so this formula supplies no description text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
