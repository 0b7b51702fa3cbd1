/*
 * Smooths each bar's midpoint, (OPEN + CLOSE) / 2, with 22 two-pole Butterworth filters whose
 * periods run from 8 to 176 in steps of 8. It then scores how well ordered the filters are. For
 * each filter it checks whether it sits at or above every slower one (the Cu series) and whether
 * each slower filter sits at or above every faster one (the Cd series). Half the difference of the
 * two counts becomes the strength line. Run derives lagged copies, rising and falling colour
 * splits, capped 34-bar bands and crossing signals from that line, and returns them as one
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the "HK" category; all of its work happens in Run, which keeps no
    /// state between calls other than the DataProvider it assigns.
    /// </summary>
    [UserCategory("HK")]
    public class HK_22MA_Buttered_Strength_8X_Template : FormulaBase
    {
        public HK_22MA_Buttered_Strength_8X_Template()
            : base()
        { }

        /// <summary>
        /// Builds every series in a single pass, with each step depending only on the steps above
        /// it, and returns the plotted and signal series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that the base-class price series used below
            // come from the provider passed to this call.
            this.DataProvider = DP;
         /*****butter X****/                         
             FormulaData X1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);       X1.Name= "X1";      
             // Every filter takes the same midpoint input, and only the period changes, by 8 per
             // step: X1 uses 8, X2 uses 16, and so on up to X22 at 176. Lower numbers therefore
             // follow price more closely.
             FormulaData X2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);      X2.Name= "X2";   
             FormulaData X3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);      X3.Name= "X3";  
             FormulaData X4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);      X4.Name= "X4";   
             FormulaData X5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);      X5.Name= "X5";  
             FormulaData X6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);      X6.Name= "X6"; 
             FormulaData X7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);      X7.Name= "X7";  
             FormulaData X8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);      X8.Name= "X8";  
             FormulaData X9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);      X9.Name= "X9";  
             FormulaData X10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);     X10.Name= "X10"; 
             FormulaData X11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 88);     X11.Name= "X11"; 
             FormulaData X12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);     X12.Name= "X12"; 
             FormulaData X13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 104);    X13.Name= "X13"; 
             FormulaData X14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 112);    X14.Name= "X14"; 
             FormulaData X15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);    X15.Name= "X15";
             FormulaData X16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 128);    X16.Name= "X16";
             FormulaData X17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 136);    X17.Name= "X17"; 
             FormulaData X18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);    X18.Name= "X18"; 
             FormulaData X19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 152);    X19.Name= "X19"; 
             FormulaData X20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);    X20.Name= "X20"; 
             FormulaData X21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 168);    X21.Name= "X21"; 
             FormulaData X22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 176);    X22.Name= "X22";      
         /*****butter X****/


         /*****Calc Cu****/
            FormulaData Cu1 = X1 >= MAX(X2, MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))))); Cu1.Name="Cu1";
            // CuN is true when XN is at least the largest of all slower filters X(N+1)..X22. The
            // nested MAX calls build that maximum pairwise. Cu21 needs only the single comparison
            // X21 >= X22. The test uses >=, so equal values count as true.
            FormulaData Cu2 = X2 >= MAX(X3, MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))))); Cu2.Name="Cu2";
            FormulaData Cu3 = X3 >= MAX(X4, MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))))); Cu3.Name="Cu3";
            FormulaData Cu4 = X4 >= MAX(X5, MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))))); Cu4.Name="Cu4";
            FormulaData Cu5 = X5 >= MAX(X6, MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))))); Cu5.Name="Cu5";
            FormulaData Cu6 = X6 >= MAX(X7, MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))))); Cu6.Name="Cu6";
            FormulaData Cu7 = X7 >= MAX(X8, MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))))); Cu7.Name="Cu7";
            FormulaData Cu8 = X8 >= MAX(X9, MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))))); Cu8.Name="Cu8";
            FormulaData Cu9 = X9 >= MAX(X10, MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))))); Cu9.Name="Cu9";
            FormulaData Cu10 = X10 >= MAX(X11, MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))))); Cu10.Name="Cu10";
            FormulaData Cu11 = X11 >= MAX(X12, MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))))); Cu11.Name="Cu11";
            FormulaData Cu12 = X12 >= MAX(X13, MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))))); Cu12.Name="Cu12";
            FormulaData Cu13 = X13 >= MAX(X14, MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))))); Cu13.Name="Cu13";
            FormulaData Cu14 = X14 >= MAX(X15, MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))))); Cu14.Name="Cu14";
            FormulaData Cu15 = X15 >= MAX(X16, MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))))); Cu15.Name="Cu15";
            FormulaData Cu16 = X16 >= MAX(X17, MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22))))); Cu16.Name="Cu16";
            FormulaData Cu17 = X17 >= MAX(X18, MAX(X19, MAX(X20, MAX(X21, X22)))); Cu17.Name="Cu17";
            FormulaData Cu18 = X18 >= MAX(X19, MAX(X20, MAX(X21, X22))); Cu18.Name="Cu18";
            FormulaData Cu19 = X19 >= MAX(X20, MAX(X21, X22)); Cu19.Name="Cu19";
            FormulaData Cu20 = X20 >= MAX(X21, X22); Cu20.Name="Cu20";
            FormulaData Cu21 = X21 >= X22; Cu21.Name="Cu21";
         /*****Calc Cu****/

         /*****Calc Cd****/
            FormulaData Cd1 = X22 >= MAX(X21, MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))))); Cd1.Name="Cd1";
            // Mirror of the Cu block: CdN is true when the (23-N)th filter, counted from X22 down,
            // is at least the largest of all faster filters. Cd1 tests X22 against X1..X21, and
            // Cd21 reduces to X2 >= X1. Equal values again count as true, so a tie can satisfy a
            // Cu and a Cd test at the same time.
            FormulaData Cd2 = X21 >= MAX(X20, MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))))); Cd2.Name="Cd2";
            FormulaData Cd3 = X20 >= MAX(X19, MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))))); Cd3.Name="Cd3";
            FormulaData Cd4 = X19 >= MAX(X18, MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))))); Cd4.Name="Cd4";
            FormulaData Cd5 = X18 >= MAX(X17, MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))))); Cd5.Name="Cd5";
            FormulaData Cd6 = X17 >= MAX(X16, MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))))); Cd6.Name="Cd6";
            FormulaData Cd7 = X16 >= MAX(X15, MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))))); Cd7.Name="Cd7";
            FormulaData Cd8 = X15 >= MAX(X14, MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))))); Cd8.Name="Cd8";
            FormulaData Cd9 = X14 >= MAX(X13, MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))))); Cd9.Name="Cd9";
            FormulaData Cd10 = X13 >= MAX(X12, MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))))); Cd10.Name="Cd10";
            FormulaData Cd11 = X12 >= MAX(X11, MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))))); Cd11.Name="Cd11";
            FormulaData Cd12 = X11 >= MAX(X10, MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))))); Cd12.Name="Cd12";
            FormulaData Cd13 = X10 >= MAX(X9, MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))))); Cd13.Name="Cd13";
            FormulaData Cd14 = X9 >= MAX(X8, MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))))); Cd14.Name="Cd14";
            FormulaData Cd15 = X8 >= MAX(X7, MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))))); Cd15.Name="Cd15";
            FormulaData Cd16 = X7 >= MAX(X6, MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1))))); Cd16.Name="Cd16";
            FormulaData Cd17 = X6 >= MAX(X5, MAX(X4, MAX(X3, MAX(X2, X1)))); Cd17.Name="Cd17";
            FormulaData Cd18 = X5 >= MAX(X4, MAX(X3, MAX(X2, X1))); Cd18.Name="Cd18";
            FormulaData Cd19 = X4 >= MAX(X3, MAX(X2, X1)); Cd19.Name="Cd19";
            FormulaData Cd20 = X3 >= MAX(X2, X1); Cd20.Name="Cd20";
            FormulaData Cd21 = X2 >= X1; Cd21.Name="Cd21";
            
         /*****Calc Cd****/


            FormulaData Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;            Tup.Name="Tup";
            // Tup and Tdown each add 21 comparison series. If each comparison holds 1 for true and
            // 0 for false, each sum ranges from 0 to 21. Its name label is "Tdn", not the variable
            // name.
            FormulaData Tdown = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21;         Tdown.Name="Tdn";           
            // Worked cases: with filters strictly descending from X1 to X22, all 21 Cu tests pass
            // and no Cd test does, giving 0.5 * (21 - 0) = 10.5. A strictly ascending stack gives
            // -10.5. When all filters are equal, both sums are 21 and the result is 0.
            FormulaData Strengthen = 0.5 * (Tup -Tdown); Strengthen.Name="Str";
            // REF shifts the strength line back by 1 to 4 bars. Only StrengthenR feeds later
            // steps; StrengthenR2 to StrengthenR4 are only returned for display.
            FormulaData StrengthenR = REF(Strengthen, 1); StrengthenR.Name="StrR";
            FormulaData StrengthenR2 = REF(Strengthen, 2); StrengthenR2.Name="StrR2";
            FormulaData StrengthenR3 = REF(Strengthen, 3); StrengthenR3.Name="StrR3";
            FormulaData StrengthenR4 = REF(Strengthen, 4); StrengthenR4.Name="StrR4";
          
            // Split into two series that are NaN on the bars they do not cover, so each draws only
            // the rising or the falling stretches in its own colour. A bar equal to the previous
            // one satisfies both >= and <=, so both series show it.
            FormulaData StrBu = IF(Strengthen >= REF(Strengthen, 1), Strengthen, double.NaN); StrBu.Name="StrBull"; StrBu.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData StrBe = IF(Strengthen <= REF(Strengthen, 1), Strengthen, double.NaN); StrBe.Name="StrBear"; StrBe.SetAttrs("ColorRed,Partline,Width2");

            // Same split applied to the one-bar-lagged line, so each bar compares the value one
            // bar back with the value two bars back.
            FormulaData StrRBu = IF(StrengthenR >= REF(StrengthenR, 1), StrengthenR, double.NaN); StrRBu.Name="StrRBull"; StrRBu.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData StrRBe = IF(StrengthenR <= REF(StrengthenR, 1), StrengthenR, double.NaN); StrRBe.Name="StrRBear"; StrRBe.SetAttrs("ColorRed,Partline,Width2");
            // Upper band: the 34-bar mean of the strength plus 1.618 times its 34-bar standard
            // deviation, capped at 10.5, the largest value the strength line can reach. Example: a
            // mean of 8 and a deviation of 2 give 8 + 3.236 = 11.236, which is capped to 10.5. The
            // lower band below would be 8 - 3.236 = 4.764.
            FormulaData UZA = IF((MA(Strengthen, 34) + 1.618 * STD(Strengthen, 34)) >= 10.5, 10.5, (MA(Strengthen, 34) + 1.618 * STD(Strengthen, 34)));UZA.Name="UZA"; UZA.SetAttrs("width2,ColorBlack");
            // Lower band, built the same way but with the deviation subtracted, and floored at
            // -10.5, the strength line's minimum.
            FormulaData LZA = IF((MA(Strengthen, 34) - 1.618 * STD(Strengthen, 34)) <= -10.5, -10.5, (MA(Strengthen, 34) - 1.618 * STD(Strengthen, 34)));LZA.Name="LZA";LZA.SetAttrs("Width2,ColorBlack");


             // Three-state signal: 1 on a bar where the strength crosses above the lower band, -1
             // where it crosses below it, and 0 otherwise. An upward cross is checked first, so it
             // takes precedence. UZAS does the same against the upper band.
             FormulaData LZAS = IF(CROSSABOVE(Strengthen, LZA), 1, IF(CROSSBELOW(Strengthen, LZA), -1, 0));LZAS.Name="LZAS";
             FormulaData UZAS = IF(CROSSABOVE(Strengthen, UZA), 1, IF(CROSSBELOW(Strengthen, UZA), -1, 0));UZAS.Name="UZAS";
             // Crossing signal of the strength line against its own one-bar-lagged copy, using the
             // same 1 / -1 / 0 coding as the band signals.
             FormulaData StrS = IF(CROSSABOVE(Strengthen, StrengthenR), 1, IF(CROSSBELOW(Strengthen, StrengthenR), -1, 0));StrS.Name="StrS";
            
        // The order of this array is the order of the outputs. The filters, the Cu and Cd tests,
        // and Tup and Tdown stay internal and are not returned, even though they were given names.
        return new FormulaPackage(new FormulaData[] { Strengthen, StrengthenR, StrengthenR2, StrengthenR3, StrengthenR4, StrBu, StrBe, StrRBu, StrRBe, UZA, LZA, LZAS, UZAS ,StrS }, string.Empty);

        }

        /// <summary>
        /// The display name is "Template" and the description is empty, whatever the class name
        /// says.
        /// </summary>
        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }

    }
}
