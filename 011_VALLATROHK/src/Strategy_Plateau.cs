/*
 * Builds a chart study from per-bar OPEN, HIGH, LOW, CLOSE and the series V. Run splits V into two
 * shares according to where each bar closed inside its high-low range, scores those shares against
 * the range, and flags bars whose scores are the extreme of the last 20 bars. The flags are merged
 * into groups such as LowVol, ClimaxUp and Churn, and then into event and trigger series.
 * Separately, closes that beat or undercut each of the prior 20 closes drive the plotted series B
 * and Ba, and crosses of CLOSE over its 55-bar HULLMA drive Bb. Only the eight series passed to
 * FormulaPackage are returned.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Strategy_Plateau : FormulaBase
    {
        public Strategy_Plateau() { }
        
        /// <summary>
        /// Each statement combines whole series, so every FormulaData below holds one value per
        /// bar, and later lines may look back with REF or an [n] index. The steps run top to bottom
        /// because each series is built from ones defined above it.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
                // Set before the first series expression, so that every expression below is built
                // after DP has been stored.
                DataProvider = DP;

                // ABS keeps range non-negative, and range is 0 only when HIGH equals LOW. Each
                // later division by range is either wrapped in IF(range != 0, ...) or, for x2 and
                // x4, chosen by value1 only when x1 or x3 already requires range != 0.
                FormulaData range = ABS(HIGH - LOW)                                                                                                                                     ; range.Name = "range";

                // x1 marks an up bar with a non-zero range. x2 is its share of V, for example HIGH
                // 10, LOW 8, OPEN 8.5, CLOSE 9.5, V 1000: range 2, so 2 / (4 + 8.5 - 9.5) * 1000 =
                // 666.67. When CLOSE and OPEN lie within the range, the denominator is at least
                // range.
                FormulaData x1 = CLOSE > OPEN & range != 0                                                                                                                              ; x1.Name = "x1";
                FormulaData x2 = range / (2 * range + OPEN - CLOSE) * V                                                                                                                 ; x2.Name = "x2";
                // x3 marks a down bar with a non-zero range. For HIGH 10, LOW 8, OPEN 9.5, CLOSE
                // 8.5, V 1000, x4 = (2 + 8.5 - 9.5) / (4 - 1) * 1000 = 333.33.
                FormulaData x3 = CLOSE < OPEN & range != 0                                                                                                                              ; x3.Name = "x3";
                FormulaData x4 = (range + CLOSE - OPEN) / (2 * range + CLOSE - OPEN) * V                                                                                                ; x4.Name = "x4";
                // A bar that closes where it opened gets exactly half of V, whether or not its
                // range is zero.
                FormulaData x5 = CLOSE == OPEN                                                                                                                                          ; x5.Name = "x5";
                FormulaData x6 = 0.5 * V                                                                                                                                                ; x6.Name = "x6";

                // The nested IF tests up, then down, then flat. A bar matching none of them,
                // meaning zero range with CLOSE different from OPEN, gets NaN, and that NaN
                // carries into every series derived from value1.
                FormulaData value1 = IF(x1, x2, IF(x3, x4, IF(x5, x6, double.NaN)))                                                                                                     ; value1.Name = "value1";
                // value2 is the remainder of V. In the up-bar example it is 1000 - 666.67 =
                // 333.33, so value1 + value2 equals V wherever value1 is a number.
                FormulaData value2 = V - value1                                                                                                                                         ; value2.Name = "value2";
                // Because value1 + value2 is V, value3 is ABS(V) on every bar where value1 is
                // defined, and NaN elsewhere.
                FormulaData value3 = ABS(value1 + value2)                                                                                                                               ; value3.Name = "value3";
                // value4 to value7 scale one share, or the difference between the shares, by
                // range. In the up-bar example value4 = 666.67 * 2 = 1333.33 and value5 = (666.67
                // - 333.33) * 2 = 666.67.
                FormulaData value4 = value1 * range                                                                                                                                     ; value4.Name = "value4";
                FormulaData value5 = (value1 - value2) * range                                                                                                                          ; value5.Name = "value5";
                FormulaData value6 = value2 * range                                                                                                                                     ; value6.Name = "value6";
                FormulaData value7 = (value2 - value1) * range                                                                                                                          ; value7.Name = "value7";

                // value8 to value12 divide by range instead of multiplying, and give NaN on
                // zero-range bars. In the example, value8 = 666.67 / 2 = 333.33 and value12 = 1000
                // / 2 = 500.
                FormulaData value8 = IF(range != 0, value1 / range, double.NaN)                                                                                                         ; value8.Name = "value8";
                FormulaData value9 = IF(range != 0, (value1 - value2) / range, double.NaN)                                                                                              ; value9.Name = "value9";
                FormulaData value10 = IF(range != 0, value2 / range, double.NaN)                                                                                                        ; value10.Name = "value10";
                FormulaData value11 = IF(range != 0, (value2 - value1) / range, double.NaN)                                                                                             ; value11.Name = "value11";
                FormulaData value12 = IF(range != 0, value3 / range, double.NaN)                                                                                                        ; value12.Name = "value12";   

                // With use2bars at 0, value13 to value22 all take the NaN branch, and cond11 to
                // cond20 fail their use2bars == 1 test. The groups are then fed by cond1 to cond10
                // alone. Setting it to 1 switches on the two-bar forms, which use the previous bar
                // through [1] and the two-bar HHV/LLV span.
                FormulaData use2bars = 0                                                                                                                                                ; use2bars.Name = "use2bars";
                FormulaData value13 = IF(use2bars, value3 - value3[1], double.NaN)                                                                                                      ; value13.Name = "value13";
                FormulaData value14 = IF(use2bars, (value1 + value1[1]) * HHV(H, 2) - LLV(L, 2), double.NaN)                                                                            ; value14.Name = "value14";
                FormulaData value15 = IF(use2bars, (value1 + value1[1] - value2 - value2[1]) * (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                     ; value15.Name = "value15";
                FormulaData value16 = IF(use2bars, (value2 + value2[1]) * (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                                          ; value16.Name = "value16";
                FormulaData value17 = IF(use2bars, (value2 + value2[1] - value1 - value1[1]) * (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                     ; value17.Name = "value17";
                FormulaData value18 = IF(use2bars, (value1 + value1[1] - value2 - value2[1]) / (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                     ; value18.Name = "value18";
                FormulaData value19 = IF(use2bars, (value1 + value1[1] - value2 - value2[1]) / (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                     ; value19.Name = "value19";
                FormulaData value20 = IF(use2bars, (value2 + value2[1]) / (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                                          ; value20.Name = "value20";
                FormulaData value21 = IF(use2bars, (value2 + value2[1] - value1 - value1[1]) / (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                     ; value21.Name = "value21";
                FormulaData value22 = IF(use2bars, value13 / (HHV(H, 2) - LLV(L, 2)), double.NaN)                                                                                       ; value22.Name = "value22";

                // Window length for every extreme test below. It is cast to double where it is
                // passed to HHV and LLV.
                FormulaData lookback =                                           20                                                                                                     ; lookback.Name = "lookback";
                // cond1 holds when this bar's value3 equals the lowest value3 in the window.
                // Equality means a tie with an earlier low also counts, and a NaN value3 does not
                // match.
                FormulaData cond1 =     value3          == LLV(value3, (double)lookback)                                                                                                ; cond1.Name = "cond1";
                // cond2 to cond5 look for the window's highest share-times-range score. cond2 and
                // cond3 are restricted to C > O, and cond4 and cond5 to C < O.
                FormulaData cond2 =     value4          == HHV(value4, (double)lookback)    & C   > O                                                                                   ; cond2.Name = "cond2";
                FormulaData cond3 =     value5          == HHV(value5, (double)lookback)    & C   > O                                                                                   ; cond3.Name = "cond3";
                FormulaData cond4 =     value6          == HHV(value6, (double)lookback)    & C   < O                                                                                   ; cond4.Name = "cond4";
                FormulaData cond5 =     value7          == HHV(value7, (double)lookback)    & C   < O                                                                                   ; cond5.Name = "cond5";
                // cond6 to cond9 look for the window's lowest share-per-range score. The buy-side
                // ratios value8 and value9 are paired with C < O, and the sell-side ratios value10
                // and value11 with C > O.
                FormulaData cond6 =     value8          == LLV(value8, (double)lookback)    & C   < O                                                                                   ; cond6.Name = "cond6";
                FormulaData cond7 =     value9          == LLV(value9, (double)lookback)    & C   < O                                                                                   ; cond7.Name = "cond7";
                FormulaData cond8 =    value10          == LLV(value10, (double)lookback)   & C   > O                                                                                   ; cond8.Name = "cond8";
                FormulaData cond9 =    value11          == LLV(value11, (double)lookback)   & C   > O                                                                                   ; cond9.Name = "cond9";
                // cond10 holds when value3 per unit of range is the highest in the window.
                FormulaData cond10 =   value12          == HHV(value12, (double)lookback)                                                                                               ; cond10.Name = "cond10";
                // cond11 to cond20 mirror cond1 to cond10 over two bars. The climax forms also
                // require the previous bar to move in the same direction, through REF(C, 1)
                // against REF(O, 1).
                FormulaData cond11 =   use2bars == 1    & value13               == LLV(value13, (double)lookback)                                                                       ; cond11.Name = "cond11";
                FormulaData cond12 =   use2bars == 1    & value14               == HHV(value14, (double)lookback)      & C > O & REF(C, 1) > REF(O, 1)                                  ; cond12.Name = "cond12";
                FormulaData cond13 =   use2bars == 1    & value15               == HHV(value15, (double)lookback)      & C > O & REF(C, 1) > REF(O, 1)                                  ; cond13.Name = "cond13";
                FormulaData cond14 =   use2bars == 1    & value16               == HHV(value16, (double)lookback)      & C < O & REF(C, 1) < REF(O, 1)                                  ; cond14.Name = "cond14";
                FormulaData cond15 =   use2bars == 1    & value17               == HHV(value17, (double)lookback)      & C < O & REF(C, 1) < REF(O, 1)                                  ; cond15.Name = "cond15";
                FormulaData cond16 =   use2bars == 1    & value18               == LLV(value18, (double)lookback)      & C < O & REF(C, 1) < REF(O, 1)                                  ; cond16.Name = "cond16";
                FormulaData cond17 =   use2bars == 1    & value19               == LLV(value19, (double)lookback)      & C < O & REF(C, 1) < REF(O, 1)                                  ; cond17.Name = "cond17";
                FormulaData cond18 =   use2bars == 1    & value20               == LLV(value20, (double)lookback)      & C > O & REF(C, 1) > REF(O, 1)                                  ; cond18.Name = "cond18";
                FormulaData cond19 =   use2bars == 1    & value21               == LLV(value21, (double)lookback)      & C > O & REF(C, 1) > REF(O, 1)                                  ; cond19.Name = "cond19";
                FormulaData cond20 =   use2bars == 1    & value22               == HHV(value22, (double)lookback)                                                                       ; cond20.Name = "cond20"; 

                // LowVol collects the lowest-value3 tests, one-bar and two-bar.
                FormulaData LowVol      =                                      cond1 |   cond11                                                                                         ; LowVol.Name = "LowVol";
                // Every condition in ClimaxUp requires C > O, and every condition in ClimaxDown
                // requires C < O. A single bar can therefore satisfy at most one of the two
                // groups.
                FormulaData ClimaxUp    =       cond2 | cond3 | cond8 | cond9 | cond12 | cond13 | cond18 | cond19                                                                       ; ClimaxUp.Name = "ClimaxUp";
                FormulaData ClimaxDown  =       cond4 | cond5 | cond6 | cond7 | cond14 | cond15 | cond16 | cond17                                                                       ; ClimaxDown.Name = "ClimaxDown";
                // Churn collects the highest value3-per-range tests.
                FormulaData Churn       =                                  cond10 |   cond20                                                                                         ; Churn.Name = "Churn";
                // The second bracket lists every condition of ClimaxUp and ClimaxDown, so
                // ClimaxChurn is Churn together with either climax group.
                FormulaData ClimaxChurn =                                 (cond10 |   cond20) & (cond2 | cond3 | cond4 | cond5 | cond6 | cond7 | cond8 | cond9 | cond12 | cond13 | cond14 | cond15 | cond16 | cond17 | cond18 | cond19)      ; ClimaxChurn.Name = "ClimaxChurn";                               
                // Holds only on bars where none of the five groups fires. Since ClimaxChurn
                // implies Churn, the ClimaxChurn term never changes the outcome.
                FormulaData no_cond = ! LowVol  & ! ClimaxUp   & ! ClimaxDown   & ! Churn     & ! ClimaxChurn                                                                       ; no_cond.Name = "no_cond";

                // HULLMA with period 55 is applied both to CLOSE and to value3.
                FormulaData hma55 = HULLMA(CLOSE, 55)                                                                                                               ; hma55.Name = "hma55";
                FormulaData hma55v = HULLMA(value3, 55)                                                                                                             ; hma55v.Name = "hma55v";

                // wr compares CLOSE with the 18-bar HIGH/LOW span. It is 0 at the span's top and
                // -100 at its bottom, for example a high of 12, a low of 8 and a close of 8.2 give
                // -100 * 3.8 / 4 = -95. The denominator is 0 when the 18-bar high equals the low.
                FormulaData wr = -100 * (HHV(HIGH, 18) - CLOSE) / (HHV(HIGH, 18) - LLV(LOW, 18))                                                                    ; wr.Name = "wr";
                // d3 holds only when CLOSE is below each of the ten previous closes, so it needs
                // at least ten earlier bars.
                FormulaData d3 = CLOSE < REF(CLOSE, 1) & CLOSE < REF(CLOSE, 2) & CLOSE < REF(CLOSE, 3) & CLOSE < REF(CLOSE, 4) & CLOSE < REF(CLOSE, 5) & CLOSE < REF(CLOSE, 6) & CLOSE < REF(CLOSE, 7) & CLOSE < REF(CLOSE, 8) & CLOSE < REF(CLOSE, 9) & CLOSE < REF(CLOSE, 10)          ; d3.Name = "d3";

                // A down-closing ClimaxChurn bar that also undercuts the last ten closes.
                FormulaData event1 =  ClimaxChurn & CLOSE < OPEN & d3                                                                                                                                      ; event1.Name = "event1";
                // The first bracket needs a ClimaxUp bar with wr below -90 somewhere in the
                // previous one to five bars. The second needs wr to have been below -90 on the
                // prior bar and above -90 now. A wr of exactly -90 satisfies neither side of that
                // move.
                FormulaData event2 = (REF(ClimaxUp, 5) & REF(wr, 5) < -90 | REF(ClimaxUp, 4) & REF(wr, 4) < -90 | REF(ClimaxUp, 3) & REF(wr, 3) < -90 | REF(ClimaxUp, 2) & REF(wr, 2) < -90 | REF(ClimaxUp, 1) & REF(wr, 1) < -90) & (REF(wr, 1) < -90 & wr > -90)             ; event2.Name = "event2";
                // Since event3 is ClimaxChurn itself, any bar meeting event1 also meets event3.
                FormulaData event3 = ClimaxChurn                                                                                                                                                           ; event3.Name = "event3";

                // Turns the combined event flags into 1 or 0 per bar.
                FormulaData trigger = IF(event1 | event2 | event3, 1, 0)                                                                                    ; trigger.Name = "trigger";

                // d1 and d1a use the same test: CLOSE above each of the ten previous closes.
                FormulaData d1 = CLOSE > REF(CLOSE, 1) & CLOSE > REF(CLOSE, 2) & CLOSE > REF(CLOSE, 3) & CLOSE > REF(CLOSE, 4) & CLOSE > REF(CLOSE, 5) & CLOSE > REF(CLOSE, 6) & CLOSE > REF(CLOSE, 7) & CLOSE > REF(CLOSE, 8) & CLOSE > REF(CLOSE, 9) & CLOSE > REF(CLOSE, 10)          ; d1.Name = "d1";
                FormulaData d1a = CLOSE > REF(CLOSE, 1) & CLOSE > REF(CLOSE, 2) & CLOSE > REF(CLOSE, 3) & CLOSE > REF(CLOSE, 4) & CLOSE > REF(CLOSE, 5) & CLOSE > REF(CLOSE, 6) & CLOSE > REF(CLOSE, 7) & CLOSE > REF(CLOSE, 8) & CLOSE > REF(CLOSE, 9) & CLOSE > REF(CLOSE, 10)          ; d1a.Name = "d1a";
                            // Reassigns d3 with the same expression as before, so its per-bar
                            // values do not change.
                            d3 =      CLOSE < REF(CLOSE, 1) & CLOSE < REF(CLOSE, 2) & CLOSE < REF(CLOSE, 3) & CLOSE < REF(CLOSE, 4) & CLOSE < REF(CLOSE, 5) & CLOSE < REF(CLOSE, 6) & CLOSE < REF(CLOSE, 7) & CLOSE < REF(CLOSE, 8) & CLOSE < REF(CLOSE, 9) & CLOSE < REF(CLOSE, 10)          ; d3.Name = "d3";
                // d2 and d4 extend the comparison to the twenty previous closes. d2 holds when
                // CLOSE beats all twenty, and d4 when it is below all twenty.
                FormulaData d2 = CLOSE > REF(CLOSE, 1) & CLOSE > REF(CLOSE, 2) & CLOSE > REF(CLOSE, 3) & CLOSE > REF(CLOSE, 4) & CLOSE > REF(CLOSE, 5) & CLOSE > REF(CLOSE, 6) & CLOSE > REF(CLOSE, 7) & CLOSE > REF(CLOSE, 8) & CLOSE > REF(CLOSE, 9) & CLOSE > REF(CLOSE, 10) & CLOSE > REF(CLOSE, 11) & CLOSE > REF(CLOSE, 12) & CLOSE > REF(CLOSE, 13) & CLOSE > REF(CLOSE, 14) & CLOSE > REF(CLOSE, 15) & CLOSE > REF(CLOSE, 16) & CLOSE > REF(CLOSE, 17) & CLOSE > REF(CLOSE, 18) & CLOSE > REF(CLOSE, 19) & CLOSE > REF(CLOSE, 20)    ; d2.Name = "d2";
                FormulaData d4 = CLOSE < REF(CLOSE, 1) & CLOSE < REF(CLOSE, 2) & CLOSE < REF(CLOSE, 3) & CLOSE < REF(CLOSE, 4) & CLOSE < REF(CLOSE, 5) & CLOSE < REF(CLOSE, 6) & CLOSE < REF(CLOSE, 7) & CLOSE < REF(CLOSE, 8) & CLOSE < REF(CLOSE, 9) & CLOSE < REF(CLOSE, 10) & CLOSE < REF(CLOSE, 11) & CLOSE < REF(CLOSE, 12) & CLOSE < REF(CLOSE, 13) & CLOSE < REF(CLOSE, 14) & CLOSE < REF(CLOSE, 15) & CLOSE < REF(CLOSE, 16) & CLOSE < REF(CLOSE, 17) & CLOSE < REF(CLOSE, 18) & CLOSE < REF(CLOSE, 19) & CLOSE < REF(CLOSE, 20)     ; d4.Name = "d4";

                // Marks with 1 the bars where the close beats all twenty prior closes.
                FormulaData trigger2 =               IF(d2, 1, 0)                                                                                                                   ; trigger2.Name = "trigger2";
                // B is the VALUEWHEN result of CLOSE and trigger2, and SetAttrs gives it a red,
                // width-2 point style.
                FormulaData B =      VALUEWHEN(CLOSE, trigger2)                                                                                                                     ; B.Name = "B"; B.SetAttrs("colorRed,width2,pointdot");
                // Bline comes from the same VALUEWHEN call as B, so it holds the same values. It
                // differs only in its attribute string.
                FormulaData Bline =  VALUEWHEN(CLOSE, trigger2)                                                                                                                     ; Bline.Name = "Bline"; Bline.SetAttrs("colorRed");
                FormulaData trigger2a =              IF(d4, 1, 0)                                                                                                                   ; trigger2a.Name = "trigger2a";
                // The counterpart of B for closes below all twenty prior closes, styled green.
                FormulaData Ba =     VALUEWHEN(CLOSE, trigger2a)                                                                                                                    ; Ba.Name = "Ba"; Ba.SetAttrs("colorGreen,width2,pointdot");

                // Marks ClimaxUp bars as 1 or 0.
                FormulaData trigger3 = IF(ClimaxUp, 1, 0)                                                                                                                   ; trigger3.Name = "trigger3";
                // B == B and Ba == Ba compare each series with itself. Under IEEE double
                // comparison these are false only where the value is NaN. The CROSS term tests
                // CLOSE against a freshly computed 55-bar HULLMA of CLOSE.
                FormulaData trigger4 =                           IF(B == B & Ba == Ba & CROSS(CLOSE, HULLMA(CLOSE, 55)),       1, 0)                             ; trigger4.Name = "trigger4";
                // Bb is the VALUEWHEN result of CLOSE and trigger4, styled blue, width 3, as
                // points.
                FormulaData Bb =     VALUEWHEN(CLOSE, trigger4)                                                                                                                     ; Bb.Name = "Bb"; Bb.SetAttrs("colorBLUE,width3,pointdot");

                // Both shapes are placed at Ba. A black triangle marks bars where B dropped from
                // the previous bar, and a smaller gray one marks bars where B rose.
                FormulaData D1Small = DRAWSHAPE(B < REF(B, 1), Ba, 1, true, 0, "TRIANGLEUP", 2.0, "black", "black");
                FormulaData D2Small = DRAWSHAPE(B > REF(B, 1), Ba, 1, true, 0, "TRIANGLEUP", 1.75, "gray", "gray");

                // Marks bars where B stayed the same from two bars back to one bar back and then
                // rose. Every such bar also meets the gray-triangle condition above.
                FormulaData D3S = DRAWSHAPE(REF(B, 2) == REF(B, 1) & B > REF(B, 1), Ba, 1, true, 0, "TRIANGLEUP", 2.0, "orange", "orange");
                // A blue diamond, also placed at Ba, on bars where CROSS fires for CLOSE against
                // its 55-bar HULLMA.
                FormulaData C1SB = DRAWSHAPE(CROSS(CLOSE, HULLMA(CLOSE, 55)), Ba, 1, true, 0, "DIAMONDVERTICAL", 1.0, "blue", "blue");

                // Returns the three VALUEWHEN series plus Bb and the four DRAWSHAPE results, in
                // this order, with an empty string as the second argument.
                return new FormulaPackage(new [] { B, Bline, Ba, Bb, D1Small,  D2Small, D3S, C1SB }, "");
        }
		
		  /// <summary>
		  /// LongName returns the fixed text "Osc", and Description returns an empty string.
		  /// </summary>
		  public override string LongName { get { return "Osc"; } }
		  public override string Description { get { return ""; } }
			
    }
}
