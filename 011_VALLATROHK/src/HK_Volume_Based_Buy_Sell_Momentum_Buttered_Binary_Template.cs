/*
 * Builds a volume-weighted momentum line from bar-to-bar close changes and compares it with twelve
 * two-pole Butterworth smoothings of itself. Each percent close change is kept only on bars where
 * volume rose or fell against the prior bar. The kept values are summed per direction and added
 * into nRes3. nRes3 is then filtered at six short periods (A1–A6) and six long periods (B1–B6).
 * For each filter the code derives a cross signal, an above/below flag, and that flag one and two
 * bars back. All 61 series are returned, and there are no parameters.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_Based_Buy_Sell_Momentum_Buttered_Binary_Template : FormulaBase
    {
        #region Object Methods
        public HK_Volume_Based_Buy_Sell_Momentum_Buttered_Binary_Template()
        {
              
        }
        #endregion
        #region Function Methods
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any expression is built, so the series below are computed from this
            // call's bars.
            DataProvider = DP;
            
            // Percent change of the close from the previous bar: a close of 102 after 100 gives
            // (102/100 - 1) * 100 = 2.
            FormulaData xROC = ((CLOSE / REF(CLOSE, 1)) - 1 ) * 100; xROC.Name = "xROC";
            // Vdn and Vup use strict comparisons, so a bar whose volume equals the prior bar's
            // falls in neither, and its close change is dropped from both sums below.
            FormulaData Vdn = VOLUME < REF(VOLUME, 1 ); Vdn.Name = "Vdn";
            FormulaData Vup = VOLUME > REF(VOLUME, 1 ); Vup.Name = "Vup";
            // Zero stands in on bars outside the condition, so they add nothing to the sums.
            FormulaData xROC_Vdn = IF(Vdn,xROC,0); xROC_Vdn.Name = "xROC_Vdn";
            FormulaData xROC_Vup = IF(Vup,xROC,0); xROC_Vup.Name = "xROC_Vup";
            // SUM is called without a period argument. nRes3 adds the two results, so a 2 percent
            // rise on higher volume and a 1 percent fall on lower volume contribute 2 + (-1) = 1.
            FormulaData nRes1 = SUM(xROC_Vdn); nRes1.Name = "nRes1";
            FormulaData nRes2 = SUM(xROC_Vup); nRes2.Name = "nRes2";
            FormulaData nRes3 = nRes1 + nRes2; nRes3.Name = "nRes3";
            // A1 to A6 smooth nRes3 with periods 3 to 15 in cyan, and B1 to B6 use periods 30 to
            // 60 in blue. Changing a period here also shifts the matching Sig, Pos and R1/R2
            // series below.
            FormulaData A1 = BUTTERWORTHFILTER_2POLE( nRes3, 3 ); A1.Name = "A1"; A1.SetAttrs("width2,ColorCyan");
            FormulaData A2 = BUTTERWORTHFILTER_2POLE( nRes3, 5 ); A2.Name = "A2"; A2.SetAttrs("width2,ColorCyan");
            FormulaData A3 = BUTTERWORTHFILTER_2POLE( nRes3, 8 ); A3.Name = "A3"; A3.SetAttrs("width2,ColorCyan");
            FormulaData A4 = BUTTERWORTHFILTER_2POLE( nRes3, 10 ); A4.Name = "A4"; A4.SetAttrs("width2,ColorCyan");
            FormulaData A5 = BUTTERWORTHFILTER_2POLE( nRes3, 12 ); A5.Name = "A5"; A5.SetAttrs("width2,ColorCyan");
            FormulaData A6 = BUTTERWORTHFILTER_2POLE( nRes3, 15 ); A6.Name = "A6"; A6.SetAttrs("width2,ColorCyan");
            FormulaData B1 = BUTTERWORTHFILTER_2POLE( nRes3, 30 ); B1.Name = "B1"; B1.SetAttrs("width2,ColorBlue");
            FormulaData B2 = BUTTERWORTHFILTER_2POLE( nRes3, 35 ); B2.Name = "B2"; B2.SetAttrs("width2,ColorBlue");
            FormulaData B3 = BUTTERWORTHFILTER_2POLE( nRes3, 40 ); B3.Name = "B3"; B3.SetAttrs("width2,ColorBlue");
            FormulaData B4 = BUTTERWORTHFILTER_2POLE( nRes3, 45 ); B4.Name = "B4"; B4.SetAttrs("width2,ColorBlue");
            FormulaData B5 = BUTTERWORTHFILTER_2POLE( nRes3, 50 ); B5.Name = "B5"; B5.SetAttrs("width2,ColorBlue");
            FormulaData B6 = BUTTERWORTHFILTER_2POLE( nRes3, 60 ); B6.Name = "B6"; B6.SetAttrs("width2,ColorBlue");
            // The signal is 1 on a bar where nRes3 crosses above the filter, -1 where it crosses
            // below, and 0 otherwise. The above test is checked first, so it wins if both report
            // true.
            FormulaData A1Sig = IF(CROSSABOVE( nRes3 , A1 ), 1 , IF(CROSSBELOW( nRes3 , A1 ),-1, 0 )); A1Sig.Name = "A1Sig";
            FormulaData A2Sig = IF(CROSSABOVE( nRes3 , A2 ), 1 , IF(CROSSBELOW( nRes3 , A2 ),-1, 0 )); A2Sig.Name = "A2Sig";
            FormulaData A3Sig = IF(CROSSABOVE( nRes3 , A3 ), 1 , IF(CROSSBELOW( nRes3 , A3 ),-1, 0 )); A3Sig.Name = "A3Sig";
            FormulaData A4Sig = IF(CROSSABOVE( nRes3 , A4 ), 1 , IF(CROSSBELOW( nRes3 , A4 ),-1, 0 )); A4Sig.Name = "A4Sig";
            FormulaData A5Sig = IF(CROSSABOVE( nRes3 , A5 ), 1 , IF(CROSSBELOW( nRes3 , A5 ),-1, 0 )); A5Sig.Name = "A5Sig";
            FormulaData A6Sig = IF(CROSSABOVE( nRes3 , A6 ), 1 , IF(CROSSBELOW( nRes3 , A6 ),-1, 0 )); A6Sig.Name = "A6Sig";
            FormulaData B1Sig = IF(CROSSABOVE( nRes3 , B1 ), 1 , IF(CROSSBELOW( nRes3 , B1 ),-1, 0 )); B1Sig.Name = "B1Sig";
            FormulaData B2Sig = IF(CROSSABOVE( nRes3 , B2 ), 1 , IF(CROSSBELOW( nRes3 , B2 ),-1, 0 )); B2Sig.Name = "B2Sig";
            FormulaData B3Sig = IF(CROSSABOVE( nRes3 , B3 ), 1 , IF(CROSSBELOW( nRes3 , B3 ),-1, 0 )); B3Sig.Name = "B3Sig";
            FormulaData B4Sig = IF(CROSSABOVE( nRes3 , B4 ), 1 , IF(CROSSBELOW( nRes3 , B4 ),-1, 0 )); B4Sig.Name = "B4Sig";
            FormulaData B5Sig = IF(CROSSABOVE( nRes3 , B5 ), 1 , IF(CROSSBELOW( nRes3 , B5 ),-1, 0 )); B5Sig.Name = "B5Sig";
            FormulaData B6Sig = IF(CROSSABOVE( nRes3 , B6 ), 1 , IF(CROSSBELOW( nRes3 , B6 ),-1, 0 )); B6Sig.Name = "B6Sig";
            // Strict greater-than gives 1 while nRes3 is above the filter and 0 when it is equal
            // or below. Unlike the Sig series, this holds its value between crossings.
            FormulaData PosA1 = IF(nRes3 > A1, 1 , 0 );  PosA1.Name = "PosA1";
            FormulaData PosA2 = IF(nRes3 > A2, 1 , 0 );  PosA2.Name = "PosA2";
            FormulaData PosA3 = IF(nRes3 > A3, 1 , 0 );  PosA3.Name = "PosA3";
            FormulaData PosA4 = IF(nRes3 > A4, 1 , 0 );  PosA4.Name = "PosA4";
            FormulaData PosA5 = IF(nRes3 > A5, 1 , 0 );  PosA5.Name = "PosA5";
            FormulaData PosA6 = IF(nRes3 > A6, 1 , 0 );  PosA6.Name = "PosA6";
            FormulaData PosB1 = IF(nRes3 > B1, 1 , 0 );  PosB1.Name = "PosB1";
            FormulaData PosB2 = IF(nRes3 > B2, 1 , 0 );  PosB2.Name = "PosB2";
            FormulaData PosB3 = IF(nRes3 > B3, 1 , 0 );  PosB3.Name = "PosB3";
            FormulaData PosB4 = IF(nRes3 > B4, 1 , 0 );  PosB4.Name = "PosB4";
            FormulaData PosB5 = IF(nRes3 > B5, 1 , 0 );  PosB5.Name = "PosB5";
            FormulaData PosB6 = IF(nRes3 > B6, 1 , 0 );  PosB6.Name = "PosB6";
            // Each filter gets its flag one bar back (R1) and two bars back (R2), so the last
            // three bars of every flag are returned side by side.
            FormulaData R1PosA1 = REF(PosA1,1); R1PosA1.Name = "R1PosA1";
            FormulaData R2PosA1 = REF(PosA1,2); R2PosA1.Name = "R2PosA1";
            FormulaData R1PosA2 = REF(PosA2,1); R1PosA2.Name = "R1PosA2";
            FormulaData R2PosA2 = REF(PosA2,2); R2PosA2.Name = "R2PosA2";
            FormulaData R1PosA3 = REF(PosA3,1); R1PosA3.Name = "R1PosA3";
            FormulaData R2PosA3 = REF(PosA3,2); R2PosA3.Name = "R2PosA3";
            FormulaData R1PosA4 = REF(PosA4,1); R1PosA4.Name = "R1PosA4";
            FormulaData R2PosA4 = REF(PosA4,2); R2PosA4.Name = "R2PosA4";
            FormulaData R1PosA5 = REF(PosA5,1); R1PosA5.Name = "R1PosA5";
            FormulaData R2PosA5 = REF(PosA5,2); R2PosA5.Name = "R2PosA5";
            FormulaData R1PosA6 = REF(PosA6,1); R1PosA6.Name = "R1PosA6";
            FormulaData R2PosA6 = REF(PosA6,2); R2PosA6.Name = "R2PosA6";
            FormulaData R1PosB1 = REF(PosB1,1); R1PosB1.Name = "R1PosB1";
            FormulaData R2PosB1 = REF(PosB1,2); R2PosB1.Name = "R2PosB1";
            FormulaData R1PosB2 = REF(PosB2,1); R1PosB2.Name = "R1PosB2";
            FormulaData R2PosB2 = REF(PosB2,2); R2PosB2.Name = "R2PosB2";
            FormulaData R1PosB3 = REF(PosB3,1); R1PosB3.Name = "R1PosB3";
            FormulaData R2PosB3 = REF(PosB3,2); R2PosB3.Name = "R2PosB3";
            FormulaData R1PosB4 = REF(PosB4,1); R1PosB4.Name = "R1PosB4";
            FormulaData R2PosB4 = REF(PosB4,2); R2PosB4.Name = "R2PosB4";
            FormulaData R1PosB5 = REF(PosB5,1); R1PosB5.Name = "R1PosB5";
            FormulaData R2PosB5 = REF(PosB5,2); R2PosB5.Name = "R2PosB5";
            FormulaData R1PosB6 = REF(PosB6,1); R1PosB6.Name = "R1PosB6";
            FormulaData R2PosB6 = REF(PosB6,2); R2PosB6.Name = "R2PosB6";
            // The output order is nRes3, the twelve filters, the twelve cross signals, the twelve
            // flags, then the R1/R2 pairs. Anything reading these outputs by position depends on
            // this order.
            return new FormulaPackage(new FormulaData[]{nRes3,A1,A2,A3,A4,A5,A6,B1,B2,B3,B4,B5,B6,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,B1Sig,B2Sig,B3Sig,B4Sig,B5Sig,B6Sig,PosA1,PosA2,PosA3,PosA4,PosA5,PosA6,PosB1,PosB2,PosB3,PosB4,PosB5,PosB6,R1PosA1,R2PosA1,R1PosA2,R2PosA2,R1PosA3,R2PosA3,R1PosA4,R2PosA4,R1PosA5,R2PosA5,R1PosA6,R2PosA6,R1PosB1,R2PosB1,R1PosB2,R2PosB2,R1PosB3,R2PosB3,R1PosB4,R2PosB4,R1PosB5,R2PosB5,R1PosB6,R2PosB6}, "");
        }

        public override string LongName { get { return "Template"; } }

        public override string Description { get { return ""; } }

        #endregion
    }
}
