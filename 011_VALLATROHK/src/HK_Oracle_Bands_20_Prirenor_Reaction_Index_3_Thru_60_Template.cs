/*
 * Scores price action over twenty lookback lengths, 3 to 60 bars in steps of 3. For each length it
 * marks a bar 1 when relative range, divided by relative volume and multiplied by the close change
 * over that length, is not negative, and 0 otherwise. The twenty flags are summed and scaled to a
 * 0 to 50 score, which is then smoothed. Each flag also yields a +1/-1/0 switch signal and copies
 * lagged by one and two bars. Run assigns the data provider to the base class before building any
 * series, and returns everything in one package in a fixed order.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class keeps no state of its own: all series are built inside Run, and LongName and
    /// Description only supply fixed text.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Prirenor_Reaction_Index_3_Thru_60_Template : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Nothing to set up: the constructor returns at once, and the provider arrives later as
        /// the argument to Run.
        /// </summary>
        public HK_Oracle_Bands_20_Prirenor_Reaction_Index_3_Thru_60_Template()
        {
            return; 
        }
        
        /// <summary>
        /// Builds every series in one pass from the provider passed in. Later series are formed
        /// from earlier ones: the flags feed Total, the signals and the lagged copies, and Total
        /// feeds TotalA. The statements therefore keep this order.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, before any of H, L, C, V, EMA or REF is used to build a series.
            base.DataProvider=DP;
            // (H-L)/EMA(H-L,3) is the bar's range relative to its 3-bar EMA, and V/EMA(V,3) is
            // volume relative to its 3-bar EMA. Only the sign of the whole product decides the
            // flag. Example: range 2 against EMA 1 gives 2, volume 1000 against EMA 500 gives 2,
            // so the ratio is 1. A close of 10 against 9 three bars back gives +1, so the flag is
            // 1. A close of 9 against 10 gives -1, so the flag is 0. An unchanged close gives 0,
            // which also yields 1.
            FormulaData A1 = IF(((H-L)/EMA(H-L,3)/(V/EMA(V,3))*(C-REF(C,3)))>=0, 1, 0);
            A1.Name="A1";
            // Same formula as A1 with 6 in place of 3, in all three spots (both EMAs and the close
            // lookback). A3 to A20 continue in steps of 3, up to 60 for A20.
            FormulaData A2 = IF(((H-L)/EMA(H-L,6)/(V/EMA(V,6))*(C-REF(C,6)))>=0, 1, 0);
            A2.Name="A2";
            FormulaData A3 = IF(((H-L)/EMA(H-L,9)/(V/EMA(V,9))*(C-REF(C,9)))>=0, 1, 0);
            A3.Name="A3";
            FormulaData A4 = IF(((H-L)/EMA(H-L,12)/(V/EMA(V,12))*(C-REF(C,12)))>=0, 1, 0);
            A4.Name="A4";
            FormulaData A5 = IF(((H-L)/EMA(H-L,15)/(V/EMA(V,15))*(C-REF(C,15)))>=0, 1, 0);
            A5.Name="A5";
            FormulaData A6 = IF(((H-L)/EMA(H-L,18)/(V/EMA(V,18))*(C-REF(C,18)))>=0, 1, 0);
            A6.Name="A6";
            FormulaData A7 = IF(((H-L)/EMA(H-L,21)/(V/EMA(V,21))*(C-REF(C,21)))>=0, 1, 0);
            A7.Name="A7";
            FormulaData A8 = IF(((H-L)/EMA(H-L,24)/(V/EMA(V,24))*(C-REF(C,24)))>=0, 1, 0);
            A8.Name="A8";
            FormulaData A9 = IF(((H-L)/EMA(H-L,27)/(V/EMA(V,27))*(C-REF(C,27)))>=0, 1, 0);
            A9.Name="A9";
            FormulaData A10 = IF(((H-L)/EMA(H-L,30)/(V/EMA(V,30))*(C-REF(C,30)))>=0, 1, 0);
            A10.Name="A10";
            FormulaData A11 = IF(((H-L)/EMA(H-L,33)/(V/EMA(V,33))*(C-REF(C,33)))>=0, 1, 0);
            A11.Name="A11";
            FormulaData A12 = IF(((H-L)/EMA(H-L,36)/(V/EMA(V,36))*(C-REF(C,36)))>=0, 1, 0);
            A12.Name="A12";
            FormulaData A13 = IF(((H-L)/EMA(H-L,39)/(V/EMA(V,39))*(C-REF(C,39)))>=0, 1, 0);
            A13.Name="A13";
            FormulaData A14 = IF(((H-L)/EMA(H-L,42)/(V/EMA(V,42))*(C-REF(C,42)))>=0, 1, 0);
            A14.Name="A14";
            FormulaData A15 = IF(((H-L)/EMA(H-L,45)/(V/EMA(V,45))*(C-REF(C,45)))>=0, 1, 0);
            A15.Name="A15";
            FormulaData A16 = IF(((H-L)/EMA(H-L,48)/(V/EMA(V,48))*(C-REF(C,48)))>=0, 1, 0);
            A16.Name="A16";
            FormulaData A17 = IF(((H-L)/EMA(H-L,51)/(V/EMA(V,51))*(C-REF(C,51)))>=0, 1, 0);
            A17.Name="A17";
            FormulaData A18 = IF(((H-L)/EMA(H-L,54)/(V/EMA(V,54))*(C-REF(C,54)))>=0, 1, 0);
            A18.Name="A18";
            FormulaData A19 = IF(((H-L)/EMA(H-L,57)/(V/EMA(V,57))*(C-REF(C,57)))>=0, 1, 0);
            A19.Name="A19";
            FormulaData A20 = IF(((H-L)/EMA(H-L,60)/(V/EMA(V,60))*(C-REF(C,60)))>=0, 1, 0);
            A20.Name="A20";
            // Sums the twenty 0/1 flags (0 to 20) and scales by 2.5, so the score runs from 0 to
            // 50. Example: 12 flags at 1 gives 12 × 2.5 = 30. Adding or removing a flag changes
            // this range unless the 2.5 factor is adjusted to match.
            FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*2.5;
            Total.Name="Total";
            // Plot attributes are passed as one comma-separated string of settings.
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total. Example: Total values of 30, 35 and 40 give
            // TotalA = 35.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // +1 on the bar where A1 turns from 0 to 1, -1 where it turns from 1 to 0, and 0 while
            // it stays the same. Both comparisons in a branch must hold. Example: previous A1 = 1
            // and current A1 = 0 fails the first test and passes the second, giving -1.
            FormulaData A1Sig = IF(A1==1 & REF(A1,1)==0,1,IF(A1==0 & REF(A1,1)==1,-1,0));
            A1Sig.Name="A1Sig";
            // The same transition rule as A1Sig, applied to A2. A3Sig to A20Sig repeat it for each
            // remaining flag.
            FormulaData A2Sig = IF(A2==1 & REF(A2,1)==0,1,IF(A2==0 & REF(A2,1)==1,-1,0));
            A2Sig.Name="A2Sig";
            FormulaData A3Sig = IF(A3==1 & REF(A3,1)==0,1,IF(A3==0 & REF(A3,1)==1,-1,0));
            A3Sig.Name="A3Sig";
            FormulaData A4Sig = IF(A4==1 & REF(A4,1)==0,1,IF(A4==0 & REF(A4,1)==1,-1,0));
            A4Sig.Name="A4Sig";
            FormulaData A5Sig = IF(A5==1 & REF(A5,1)==0,1,IF(A5==0 & REF(A5,1)==1,-1,0));
            A5Sig.Name="A5Sig";
            FormulaData A6Sig = IF(A6==1 & REF(A6,1)==0,1,IF(A6==0 & REF(A6,1)==1,-1,0));
            A6Sig.Name="A6Sig";
            FormulaData A7Sig = IF(A7==1 & REF(A7,1)==0,1,IF(A7==0 & REF(A7,1)==1,-1,0));
            A7Sig.Name="A7Sig";
            FormulaData A8Sig = IF(A8==1 & REF(A8,1)==0,1,IF(A8==0 & REF(A8,1)==1,-1,0));
            A8Sig.Name="A8Sig";
            FormulaData A9Sig = IF(A9==1 & REF(A9,1)==0,1,IF(A9==0 & REF(A9,1)==1,-1,0));
            A9Sig.Name="A9Sig";
            FormulaData A10Sig = IF(A10==1 & REF(A10,1)==0,1,IF(A10==0 & REF(A10,1)==1,-1,0));
            A10Sig.Name="A10Sig";
            FormulaData A11Sig = IF(A11==1 & REF(A11,1)==0,1,IF(A11==0 & REF(A11,1)==1,-1,0));
            A11Sig.Name="A11Sig";
            FormulaData A12Sig = IF(A12==1 & REF(A12,1)==0,1,IF(A12==0 & REF(A12,1)==1,-1,0));
            A12Sig.Name="A12Sig";
            FormulaData A13Sig = IF(A13==1 & REF(A13,1)==0,1,IF(A13==0 & REF(A13,1)==1,-1,0));
            A13Sig.Name="A13Sig";
            FormulaData A14Sig = IF(A14==1 & REF(A14,1)==0,1,IF(A14==0 & REF(A14,1)==1,-1,0));
            A14Sig.Name="A14Sig";
            FormulaData A15Sig = IF(A15==1 & REF(A15,1)==0,1,IF(A15==0 & REF(A15,1)==1,-1,0));
            A15Sig.Name="A15Sig";
            FormulaData A16Sig = IF(A16==1 & REF(A16,1)==0,1,IF(A16==0 & REF(A16,1)==1,-1,0));
            A16Sig.Name="A16Sig";
            FormulaData A17Sig = IF(A17==1 & REF(A17,1)==0,1,IF(A17==0 & REF(A17,1)==1,-1,0));
            A17Sig.Name="A17Sig";
            FormulaData A18Sig = IF(A18==1 & REF(A18,1)==0,1,IF(A18==0 & REF(A18,1)==1,-1,0));
            A18Sig.Name="A18Sig";
            FormulaData A19Sig = IF(A19==1 & REF(A19,1)==0,1,IF(A19==0 & REF(A19,1)==1,-1,0));
            A19Sig.Name="A19Sig";
            FormulaData A20Sig = IF(A20==1 & REF(A20,1)==0,1,IF(A20==0 & REF(A20,1)==1,-1,0));
            A20Sig.Name="A20Sig";
            // A1 shifted back one bar. Together with R2A1 it puts the flag's previous two states
            // beside its current one in the package, so the output carries three consecutive
            // values per flag.
            FormulaData R1A1 = REF(A1,1);
            R1A1.Name="R1A1";
            // A1 shifted back two bars.
            FormulaData R2A1 = REF(A1,2);
            R2A1.Name="R2A1";
            // Lagged copies for A2. The pattern repeats for every flag up to A20, always one-bar
            // copy first, then two-bar copy.
            FormulaData R1A2 = REF(A2,1);
            R1A2.Name="R1A2";
            FormulaData R2A2 = REF(A2,2);
            R2A2.Name="R2A2";
            FormulaData R1A3 = REF(A3,1);
            R1A3.Name="R1A3";
            FormulaData R2A3 = REF(A3,2);
            R2A3.Name="R2A3";
            FormulaData R1A4 = REF(A4,1);
            R1A4.Name="R1A4";
            FormulaData R2A4 = REF(A4,2);
            R2A4.Name="R2A4";
            FormulaData R1A5 = REF(A5,1);
            R1A5.Name="R1A5";
            FormulaData R2A5 = REF(A5,2);
            R2A5.Name="R2A5";
            FormulaData R1A6 = REF(A6,1);
            R1A6.Name="R1A6";
            FormulaData R2A6 = REF(A6,2);
            R2A6.Name="R2A6";
            FormulaData R1A7 = REF(A7,1);
            R1A7.Name="R1A7";
            FormulaData R2A7 = REF(A7,2);
            R2A7.Name="R2A7";
            FormulaData R1A8 = REF(A8,1);
            R1A8.Name="R1A8";
            FormulaData R2A8 = REF(A8,2);
            R2A8.Name="R2A8";
            FormulaData R1A9 = REF(A9,1);
            R1A9.Name="R1A9";
            FormulaData R2A9 = REF(A9,2);
            R2A9.Name="R2A9";
            FormulaData R1A10 = REF(A10,1);
            R1A10.Name="R1A10";
            FormulaData R2A10 = REF(A10,2);
            R2A10.Name="R2A10";
            FormulaData R1A11 = REF(A11,1);
            R1A11.Name="R1A11";
            FormulaData R2A11 = REF(A11,2);
            R2A11.Name="R2A11";
            FormulaData R1A12 = REF(A12,1);
            R1A12.Name="R1A12";
            FormulaData R2A12 = REF(A12,2);
            R2A12.Name="R2A12";
            FormulaData R1A13 = REF(A13,1);
            R1A13.Name="R1A13";
            FormulaData R2A13 = REF(A13,2);
            R2A13.Name="R2A13";
            FormulaData R1A14 = REF(A14,1);
            R1A14.Name="R1A14";
            FormulaData R2A14 = REF(A14,2);
            R2A14.Name="R2A14";
            FormulaData R1A15 = REF(A15,1);
            R1A15.Name="R1A15";
            FormulaData R2A15 = REF(A15,2);
            R2A15.Name="R2A15";
            FormulaData R1A16 = REF(A16,1);
            R1A16.Name="R1A16";
            FormulaData R2A16 = REF(A16,2);
            R2A16.Name="R2A16";
            FormulaData R1A17 = REF(A17,1);
            R1A17.Name="R1A17";
            FormulaData R2A17 = REF(A17,2);
            R2A17.Name="R2A17";
            FormulaData R1A18 = REF(A18,1);
            R1A18.Name="R1A18";
            FormulaData R2A18 = REF(A18,2);
            R2A18.Name="R2A18";
            FormulaData R1A19 = REF(A19,1);
            R1A19.Name="R1A19";
            FormulaData R2A19 = REF(A19,2);
            R2A19.Name="R2A19";
            FormulaData R1A20 = REF(A20,1);
            R1A20.Name="R1A20";
            FormulaData R2A20 = REF(A20,2);
            R2A20.Name="R2A20";
            // The package holds 82 series in this order: the 20 flags, Total, TotalA, the 20
            // signals, then the 40 lagged copies (R1 and R2 for each flag, A1 to A20). The order
            // here is the order the series appear in the package. The second argument is passed as
            // an empty string.
            return new FormulaPackage(
                new FormulaData[] {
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
                    R2A20}
                , "");
        }
        /// <summary>
        /// Fixed display name for the formula.
        /// </summary>
        public override string LongName {
            get { return "Template";}
        }
        /// <summary>
        /// Fixed empty description text.
        /// </summary>
        public override string Description {
            get {return "";
    }
}
}
}
