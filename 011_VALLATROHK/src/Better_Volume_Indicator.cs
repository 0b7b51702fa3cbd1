/*
 * Builds a volume oscillator for a charting host: each bar's volume is split into two shares
 * according to where the close sits in the bar's high–low range, and several share-times-range and
 * share-per-range series are derived from that split. Each derived series is tested for being the
 * highest or lowest value of the last 20 bars (strong tests) and of the last 10 bars (weak tests).
 * The tests are grouped into low-volume, up-climax, down-climax, churn and climax-churn flags. Run
 * returns the volume column, columns of coloured squares stacked up that column wherever a flag
 * holds, and a Hull average of the volume. Everything is built as whole series in a single pass of
 * Run, so each step reads only series defined above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Better_Volume_Indicator : FormulaBase
    {
        /// <summary>
        /// No setup happens here; every series is rebuilt from the provider on each call to Run.
        /// </summary>
        public Better_Volume_Indicator()
        {
        }
        /// <summary>
        /// Builds every series from the supplied provider and returns them as one package. Nothing
        /// is kept between calls, so the output depends only on the provider's bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built; the price and volume series used below (HIGH,
            // LOW, OPEN, CLOSE, V and their short forms) are read only after this point.
            DataProvider = DP;
            //Better_Volume_Indicator
            FormulaData range_ = ABS(HIGH - LOW);
            range_.Name = "range";

            // Up-bar case. The range check keeps x2's formula from being picked on a flat bar.
            FormulaData x1 = (CLOSE > OPEN) & (range_ != 0);
            x1.Name = "x1";

            // Up-bar share: range / (2·range − body) · V, where body = CLOSE − OPEN. When open and
            // close lie within the high–low range, the fraction runs from 1/2 (no body) to 1 (body
            // equals the range). Example: H=10, L=8, O=8.5, C=9.5, V=1000 gives 2 / (4 + 8.5 −
            // 9.5) · 1000 ≈ 666.67.
            FormulaData x2 = (range_ / ((2 * range_) + OPEN - CLOSE) * V);
            x2.Name = "x2";

            // Down-bar case, exclusive of x1 because CLOSE cannot be both above and below OPEN.
            FormulaData x3 = (CLOSE < OPEN) & (range_ != 0);
            x3.Name = "x3";

            // Down-bar share: (range − body) / (2·range − body) · V, with body = OPEN − CLOSE,
            // which runs from 1/2 down to 0. Example: H=10, L=8, O=9.5, C=8.5, V=1000 gives (2 −
            // 1) / (4 − 1) · 1000 ≈ 333.33.
            FormulaData x4 = ((range_ + CLOSE - OPEN) / (2 * range_ + CLOSE - OPEN) * V);
            x4.Name = "x4";

            // Unchanged bar. This is tested without a range check, so a flat bar with CLOSE equal
            // to OPEN still gets a share.
            FormulaData x5 = (CLOSE == OPEN);
            x5.Name = "x5";

            // An unchanged bar splits volume evenly, which matches the 1/2 end point of both x2
            // and x4.
            FormulaData x6 = 0.5 * V;
            x6.Name = "x6";

            // Picks the share per bar: x1 first, then x3, then x5, otherwise NaN. The only NaN
            // case is a zero range with CLOSE different from OPEN. In the two examples above,
            // value1 is 666.67 on the up bar and 333.33 on the down bar.
            FormulaData value1 = IF(x1, x2, IF(x3, x4, IF(x5, x6, double.NaN)));
            value1.Name = "value1";

            // The rest of the volume. value1 + value2 equals V wherever value1 is a number, so the
            // up-bar example gives value2 = 333.33.
            FormulaData value2 = V - value1;
            value2.Name = "value2";
            // Because value1 + value2 reduces to V, this is ABS(V) wherever value1 is defined and
            // NaN where it is not. It is the height of every plotted column and every square.
            FormulaData value3 = ABS(value1 + value2);
            value3.Name = "value3";
            // value4 to value7 scale the shares and their differences by the bar range, with no
            // zero guard. For the up-bar example (range 2), value4 = 1333.3, value5 = (666.67 −
            // 333.33)·2 = 666.67, value6 = 666.67 and value7 = −666.67.
            FormulaData value4 = value1 * range_;
            value4.Name = "value4";
            FormulaData value5 = (value1 - value2) * range_;
            value5.Name = "value5";
            FormulaData value6 = (value2) * range_;
            value6.Name = "value6";
            FormulaData value7 = (value2 - value1) * range_;
            value7.Name = "value7";
            // value8 to value12 divide by the range instead, and return NaN on a flat bar instead
            // of dividing by zero. Up-bar example: value8 = 333.33, value9 = 166.67, value10 =
            // 166.67, value11 = −166.67.
            FormulaData value8 = IF(range_ != 0, value1 / range_, double.NaN);
            value8.Name = "value8";
            FormulaData value9 = IF(range_ != 0, (value1 - value2) / range_, double.NaN);
            value9.Name = "value9";
            FormulaData value10 = IF(range_ != 0, (value2) / range_, double.NaN);
            value10.Name = "value10";
            FormulaData value11 = IF(range_ != 0, (value2 - value1) / range_, double.NaN);
            value11.Name = "value11";
            // Volume per unit of bar height. The example bar gives 1000 / 2 = 500. cond10 and
            // cond10w look for the highest value of this series.
            FormulaData value12 = IF(range_ != 0, value3 / range_,double.NaN);
            value12.Name = "value12";
            // Switch for the two-bar series. As 0, every IF(use2bars, …) below picks NaN and every
            // (use2bars == 1) term is false, so cond11–cond20 and their weak forms never fire.
            // Only the single-bar tests then drive the flags.
            FormulaData use2bars =0;
            use2bars.Name = "use2bars";
            // Change in value3 against its [1] term, which is the two-bar counterpart of cond1's
            // single-bar test.
            FormulaData value13 = IF(use2bars,  value3 - value3[1], double.NaN);
            value13.Name = "value13";
            // value14 to value17 repeat value4 to value7 over two bars: the summed shares of this
            // bar and its [1] term, times the span from the higher of the last two highs to the
            // lower of the last two lows.
            FormulaData value14 = IF(use2bars, (value1+value1[1])*(HHV(H,2)-LLV(L,2)),double.NaN);
            value14.Name = "value14";
            FormulaData value15 = IF(use2bars, (value1+value1[1]-value2-value2[1])*(HHV(H,2)-LLV(L,2)) ,double.NaN);
            value15.Name = "value15";
            FormulaData value16= IF(use2bars, (value2+value2[1])*(HHV(H,2)-LLV(L,2)),double.NaN);
            value16.Name = "value16";
            FormulaData value17= IF(use2bars, (value2+value2[1]-value1-value1[1])*(HHV(H,2)-LLV(L,2)),double.NaN);
            value17.Name = "value17";
            // value18 to value21 divide the two-bar share sums by the two-bar span instead of
            // multiplying by it. They mirror value9 to value11 and feed the LLV tests in cond16 to
            // cond19.
            FormulaData value18= IF(use2bars, (value1+value1[1]-value2-value2[1])/(HHV(H,2)-LLV(L,2)),double.NaN);
            value18.Name = "value18";
            FormulaData value19= IF(use2bars, (value1+value1[1]-value2-value2[1])/(HHV(H,2)-LLV(L,2)),double.NaN);
            value19.Name = "value19";
            FormulaData value20= IF(use2bars, (value2+value2[1])/(HHV(H,2)-LLV(L,2)),double.NaN);
            value20.Name = "value20";
            FormulaData value21= IF(use2bars, (value2+value2[1]-value1-value1[1])/(HHV(H,2)-LLV(L,2)),double.NaN);
            value21.Name = "value21";
            // Two-bar volume change per unit of two-bar span. It feeds cond20, the two-bar partner
            // of the churn test.
            FormulaData value22 = IF(use2bars, value13/(HHV(H,2)-LLV(L,2)),double.NaN);
            value22.Name = "value22";

            // Window for the strong tests. Each test compares the current value with the extreme
            // of the last 20 bars, so ties count: a bar equal to an earlier extreme in the window
            // still passes.
            FormulaData lookback = 20;
            lookback.Name = "lookback";
            // Volume at its 20-bar low. It needs no candle direction and feeds LowVol.
            FormulaData cond1 = value3 == LLV(value3,lookback);
            cond1.Name = "cond1";
            // cond2 to cond5 look for a 20-bar high in a range-scaled series. cond2 and cond3 are
            // limited to up bars (C > O), and cond4 and cond5 to down bars (C < O). This mirrors
            // which share each series is built from.
            FormulaData cond2 = (value4 == HHV(value4,lookback)) & (C > O);
            cond2.Name = "cond2";
            FormulaData cond3 = (value5 == HHV(value5,lookback)) & (C > O);
            cond3.Name = "cond3";
            FormulaData cond4 = (value6 == HHV(value6,lookback)) & (C < O);
            cond4.Name = "cond4";
            FormulaData cond5 = (value7 == HHV(value7,lookback)) & (C < O);
            cond5.Name = "cond5";
            // cond6 to cond9 instead look for a 20-bar low of a per-range series. The lows of
            // value8 and value9 are paired with down bars, and the lows of value10 and value11
            // with up bars.
            FormulaData cond6 = (value8 == LLV(value8,lookback)) & (C < O);
            cond6.Name = "cond6";
            FormulaData cond7 = (value9 == LLV(value9,lookback)) & (C < O);
            cond7.Name = "cond7";
            FormulaData cond8 = (value10 == LLV(value10,lookback)) & (C > O);
            cond8.Name = "cond8";
            FormulaData cond9 = (value11 == LLV(value11,lookback)) & (C > O);
            cond9.Name = "cond9";
            // Highest volume per unit of range in 20 bars, on a bar of either direction. This is
            // the churn test.
            FormulaData cond10 = (value12 == HHV(value12,lookback));
            cond10.Name = "cond10";
            FormulaData cond11=(use2bars == 1) & (value13==LLV(value13,lookback));
            cond11.Name = "cond11";
            // Two-bar tests add a direction check on both bars, using REF(…, 1) for the previous
            // open and close. cond12 and cond13 need two up bars, and cond14 to cond17 need two
            // down bars.
            FormulaData cond12= (use2bars == 1) & (value14==HHV(value14,lookback)) & (C>O) & (REF(C,1)>REF(O,1));
            cond12.Name = "cond12";
            FormulaData cond13= (use2bars == 1) & (value15==HHV(value15,lookback)) & (C>O)& (REF(C,1)>REF(O,1));
            cond13.Name = "cond13";
            FormulaData cond14= (use2bars == 1) & (value16==HHV(value16,lookback)) & (C<O) & (REF(C,1)<REF(O,1));
            cond14.Name = "cond14";
            FormulaData cond15= (use2bars == 1) & (value17==HHV(value17,lookback)) & (C<O) & (REF(C,1)<REF(O,1));
            cond15.Name = "cond15";
            FormulaData cond16= (use2bars == 1) & (value18==LLV(value18,lookback)) & (C<O) & (REF(C,1)<REF(O,1));
            cond16.Name = "cond16";
            FormulaData cond17= (use2bars == 1) & (value19==LLV(value19,lookback)) & (C<O) & (REF(C,1)<REF(O,1));
            cond17.Name = "cond17";
            FormulaData cond18= (use2bars == 1) & (value20==LLV(value20,lookback)) & (C>O) & (REF(C,1)>REF(O,1));
            cond18.Name = "cond18";
            FormulaData cond19= (use2bars == 1) & (value21==LLV(value21,lookback)) & (C>O) & (REF(C,1)>REF(O,1));
            cond19.Name = "cond19";
            FormulaData cond20= (use2bars == 1) & (value22==HHV(value22,lookback));
            cond20.Name = "cond20";

            // Shorter window for the weak tests. The 10-bar window lies inside the 20-bar one and
            // both include the current bar, so every strong test that passes also passes its weak
            // counterpart.
            FormulaData Lookback_weak = 10;
            Lookback_weak.Name = "Lookback_weak";
            // The weak tests below copy cond1 to cond20 term for term, with only the window
            // changed to Lookback_weak.
            FormulaData cond1w = value3 == LLV(value3,Lookback_weak);
            cond1w.Name = "cond1w";
            FormulaData cond2w = (value4 == HHV(value4,Lookback_weak)) & (C > O);
            cond2w.Name = "cond2w";
            FormulaData cond3w = (value5 == HHV(value5,Lookback_weak)) & (C > O);
            cond3w.Name = "cond3w";
            FormulaData cond4w = (value6 == HHV(value6,Lookback_weak)) & (C < O);
            cond4w.Name = "cond4w";
            FormulaData cond5w = (value7 == HHV(value7,Lookback_weak)) & (C < O);
            cond5w.Name = "cond5w";
            FormulaData cond6w = (value8 == LLV(value8,Lookback_weak)) & (C < O);
            cond6w.Name = "cond6w";
            FormulaData cond7w = (value9 == LLV(value9,Lookback_weak)) & (C < O);
            cond7w.Name = "cond7w";
            FormulaData cond8w = (value10 == LLV(value10,Lookback_weak)) & (C > O);
            cond8w.Name = "cond8w";
            FormulaData cond9w = (value11 == LLV(value11,Lookback_weak)) & (C > O);
            cond9w.Name = "cond9w";
            FormulaData cond10w = (value12 == HHV(value12,Lookback_weak));
            cond10w.Name = "cond10w";
            FormulaData cond11w=(use2bars == 1) & (value13==LLV(value13,Lookback_weak));
            cond11w.Name = "cond11w";
            FormulaData cond12w= (use2bars == 1) & (value14==HHV(value14,Lookback_weak)) & (C>O) & (REF(C,1)>REF(O,1));
            cond12w.Name = "cond12w";
            FormulaData cond13w= (use2bars == 1) & (value15==HHV(value15,Lookback_weak)) & (C>O)& (REF(C,1)>REF(O,1));
            cond13w.Name = "cond13w";
            FormulaData cond14w= (use2bars == 1) & (value16==HHV(value16,Lookback_weak)) & (C<O) & (REF(C,1)<REF(O,1));
            cond14w.Name = "cond14w";
            FormulaData cond15w= (use2bars == 1) & (value17==HHV(value17,Lookback_weak)) & (C<O) & (REF(C,1)<REF(O,1));
            cond15w.Name = "cond15w";
            FormulaData cond16w= (use2bars == 1) & (value18==LLV(value18,Lookback_weak)) & (C<O) & (REF(C,1)<REF(O,1));
            cond16w.Name = "cond16w";
            FormulaData cond17w= (use2bars == 1) & (value19==LLV(value19,Lookback_weak)) & (C<O) & (REF(C,1)<REF(O,1));
            cond17w.Name = "cond17w";
            FormulaData cond18w= (use2bars == 1) & (value20==LLV(value20,Lookback_weak)) & (C>O) & (REF(C,1)>REF(O,1));
            cond18w.Name = "cond18w";
            FormulaData cond19w= (use2bars == 1) & (value21==LLV(value21,Lookback_weak)) & (C>O) & (REF(C,1)>REF(O,1));
            cond19w.Name = "cond19w";
            FormulaData cond20w= (use2bars == 1) & (value22==HHV(value22,Lookback_weak));
            cond20w.Name = "cond20w";


            //high threshold (only climax-bar, not pre/post bars)
            FormulaData LowVol = cond1 | cond11;
            // LowVol, set just above, holds when volume is at its 20-bar low (cond1) or, with
            // use2bars on, when the two-bar volume change is at its low (cond11).
            LowVol.Name = "LowVol";
            // Direction is built into the members: every test ORed here carries a C > O check, so
            // ClimaxUp can only hold on up bars.
            FormulaData ClimaxUp = cond2 | cond3 | cond8 | cond9 | cond12 | cond13 | cond18 | cond19;
            ClimaxUp.Name = "ClimaxUp";
            // Every member carries a C < O check, so ClimaxDown and ClimaxUp never hold on the
            // same bar.
            FormulaData ClimaxDown = cond4 | cond5 | cond6 | cond7 | cond14 | cond15 | cond16 | cond17;
            ClimaxDown.Name = "ClimaxDown";
            // Churn ignores candle direction, so it can hold on the same bar as either climax
            // flag.
            FormulaData Churn = cond10 | cond20;
            Churn.Name = "Churn";
            // Churn together with any of the climax tests. Every bar with ClimaxChurn therefore
            // also has Churn and one of ClimaxUp or ClimaxDown.
            FormulaData ClimaxChurn = (cond10 | cond20) & (cond2 | cond3 | cond4 | cond5 | cond6 | cond7 | cond8 | cond9 | cond12 | cond13 | cond14 | cond15 | cond16 | cond17 | cond18 | cond19);
            ClimaxChurn.Name = "ClimaxChurn";

            //low threshold (includes pre/post bars)
            FormulaData LowVol_w = cond1w | cond11w;
            // LowVol_w, set above, is LowVol over the 10-bar window. It holds on every bar where
            // LowVol holds, plus bars that are extremes only over the shorter window.
            LowVol_w.Name = "LowVol_w";
            FormulaData ClimaxUp_w = cond2w | cond3w | cond8w | cond9w | cond12w | cond13w | cond18w | cond19w;
            // Weak up-climax, built from the same members as ClimaxUp over 10 bars.
            ClimaxUp_w.Name = "ClimaxUp_w";
            FormulaData ClimaxDown_w = cond4w | cond5w | cond6w | cond7w | cond14w | cond15w | cond16w | cond17w;
            // Weak down-climax, limited to down bars like ClimaxDown.
            ClimaxDown_w.Name = "ClimaxDown_w";
            FormulaData Churn_w = cond10w | cond20w;
            // Weak churn over 10 bars.
            Churn_w.Name = "Churn_w";
            FormulaData ClimaxChurn_w = (cond10w | cond20w) & (cond2w | cond3w | cond4w | cond5w | cond6w | cond7w | cond8w | cond9w | cond12w | cond13w | cond14w | cond15w | cond16w | cond17w | cond18w | cond19w);
            // Weak churn together with any weak climax test. Like its strong form, it implies
            // Churn_w.
            ClimaxChurn_w.Name = "ClimaxChurn_w";



            //plot
            FormulaData plot1 = value3;
            // The volume column itself. All the squares below are placed at fractions of this same
            // value3, so they sit inside the column.
            plot1.SetAttrs("colorstick,colorgreen");
            //dots
            //low vol - yellow
            FormulaData plot2 = DRAWSHAPE(LowVol, value3*0.1, 1, true, 0,"square",0.75, "yellow", "yellow");
            // Each DRAWSHAPE call draws one square at value3 times a fraction on bars where the
            // flag holds. The ten yellow calls step by 0.1, stacking squares from 10% to 100% of
            // the column on low-volume bars.
            FormulaData plot3 = DRAWSHAPE(LowVol, value3*0.2, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot4 = DRAWSHAPE(LowVol, value3*0.3, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot5 = DRAWSHAPE(LowVol, value3*0.4, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot6 = DRAWSHAPE(LowVol, value3*0.5, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot7 = DRAWSHAPE(LowVol, value3*0.6, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot8 = DRAWSHAPE(LowVol, value3*0.7, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot9 = DRAWSHAPE(LowVol, value3*0.8, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot10 = DRAWSHAPE(LowVol, value3*0.9, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot11 = DRAWSHAPE(LowVol, value3*1, 1, true, 0,"square",0.75, "yellow", "yellow");
            //climax up - red
            FormulaData plot12 = DRAWSHAPE(ClimaxUp, value3*0.05, 1, true, 0,"square",0.75, "red", "red");
            // The red calls step by 0.05, giving twenty squares from 5% to 100% of the column on
            // ClimaxUp bars.
            FormulaData plot13 = DRAWSHAPE(ClimaxUp, value3*0.1, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot14 = DRAWSHAPE(ClimaxUp, value3*0.15, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot15 = DRAWSHAPE(ClimaxUp, value3*0.2, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot16 = DRAWSHAPE(ClimaxUp, value3*0.25, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot17 = DRAWSHAPE(ClimaxUp, value3*0.3, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot18 = DRAWSHAPE(ClimaxUp, value3*0.35, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot19 = DRAWSHAPE(ClimaxUp, value3*0.4, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot20 = DRAWSHAPE(ClimaxUp, value3*0.45, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot21 = DRAWSHAPE(ClimaxUp, value3*0.5, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot22 = DRAWSHAPE(ClimaxUp, value3*0.55, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot23 = DRAWSHAPE(ClimaxUp, value3*0.6, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot24 = DRAWSHAPE(ClimaxUp, value3*0.65, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot25 = DRAWSHAPE(ClimaxUp, value3*0.7, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot26 = DRAWSHAPE(ClimaxUp, value3*0.75, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot27 = DRAWSHAPE(ClimaxUp, value3*0.8, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot28 = DRAWSHAPE(ClimaxUp, value3*0.85, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot29 = DRAWSHAPE(ClimaxUp, value3*0.9, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot30 = DRAWSHAPE(ClimaxUp, value3*0.95, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot31 = DRAWSHAPE(ClimaxUp, value3*1, 1, true, 0,"square",0.75, "red", "red");
            //climax down - orange
            FormulaData plot32 = DRAWSHAPE(ClimaxDown, value3*0.05, 1, true, 0,"square",0.75, "orange", "orange");
            // Orange follows the same 0.05 ladder for ClimaxDown bars. Since the up and down flags
            // exclude each other, red and orange never share a bar.
            FormulaData plot33 = DRAWSHAPE(ClimaxDown, value3*0.1, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot34 = DRAWSHAPE(ClimaxDown, value3*0.15, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot35 = DRAWSHAPE(ClimaxDown, value3*0.2, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot36 = DRAWSHAPE(ClimaxDown, value3*0.25, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot37 = DRAWSHAPE(ClimaxDown, value3*0.3, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot38 = DRAWSHAPE(ClimaxDown, value3*0.35, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot39 = DRAWSHAPE(ClimaxDown, value3*0.4, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot40 = DRAWSHAPE(ClimaxDown, value3*0.45, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot41 = DRAWSHAPE(ClimaxDown, value3*0.5, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot42 = DRAWSHAPE(ClimaxDown, value3*0.55, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot43 = DRAWSHAPE(ClimaxDown, value3*0.6, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot44 = DRAWSHAPE(ClimaxDown, value3*0.65, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot45 = DRAWSHAPE(ClimaxDown, value3*0.7, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot46 = DRAWSHAPE(ClimaxDown, value3*0.75, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot47 = DRAWSHAPE(ClimaxDown, value3*0.8, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot48 = DRAWSHAPE(ClimaxDown, value3*0.85, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot49 = DRAWSHAPE(ClimaxDown, value3*0.9, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot50 = DRAWSHAPE(ClimaxDown, value3*0.95, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot51 = DRAWSHAPE(ClimaxDown, value3*1, 1, true, 0,"square",0.75, "orange", "orange");
            //churn - limegreen
            FormulaData plot52 = DRAWSHAPE(Churn, value3*0.05, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            // The limegreen ladder for Churn can land on the same bar and the same heights as a
            // red or orange ladder, because churn ignores direction.
            FormulaData plot53 = DRAWSHAPE(Churn, value3*0.1, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot54 = DRAWSHAPE(Churn, value3*0.15, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot55 = DRAWSHAPE(Churn, value3*0.2, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot56 = DRAWSHAPE(Churn, value3*0.25, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot57 = DRAWSHAPE(Churn, value3*0.3, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot58 = DRAWSHAPE(Churn, value3*0.35, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot59 = DRAWSHAPE(Churn, value3*0.4, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot60 = DRAWSHAPE(Churn, value3*0.45, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot61 = DRAWSHAPE(Churn, value3*0.5, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot62 = DRAWSHAPE(Churn, value3*0.55, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot63 = DRAWSHAPE(Churn, value3*0.6, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot64 = DRAWSHAPE(Churn, value3*0.65, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot65 = DRAWSHAPE(Churn, value3*0.7, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot66 = DRAWSHAPE(Churn, value3*0.75, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot67 = DRAWSHAPE(Churn, value3*0.8, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot68 = DRAWSHAPE(Churn, value3*0.85, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot69 = DRAWSHAPE(Churn, value3*0.9, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot70 = DRAWSHAPE(Churn, value3*0.95, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot71 = DRAWSHAPE(Churn, value3*1, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            //climax churn - magenta
            FormulaData plot72 = DRAWSHAPE(ClimaxChurn, value3*0.05, 1, true, 0,"square",0.75, "magenta", "magenta");
            // The magenta ladder for ClimaxChurn always shares its bar with the limegreen ladder,
            // because ClimaxChurn implies Churn.
            FormulaData plot73 = DRAWSHAPE(ClimaxChurn, value3*0.1, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot74 = DRAWSHAPE(ClimaxChurn, value3*0.15, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot75 = DRAWSHAPE(ClimaxChurn, value3*0.2, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot76 = DRAWSHAPE(ClimaxChurn, value3*0.25, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot77 = DRAWSHAPE(ClimaxChurn, value3*0.3, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot78 = DRAWSHAPE(ClimaxChurn, value3*0.35, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot79 = DRAWSHAPE(ClimaxChurn, value3*0.4, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot80 = DRAWSHAPE(ClimaxChurn, value3*0.45, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot81 = DRAWSHAPE(ClimaxChurn, value3*0.5, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot82 = DRAWSHAPE(ClimaxChurn, value3*0.55, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot83 = DRAWSHAPE(ClimaxChurn, value3*0.6, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot84 = DRAWSHAPE(ClimaxChurn, value3*0.65, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot85 = DRAWSHAPE(ClimaxChurn, value3*0.7, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot86 = DRAWSHAPE(ClimaxChurn, value3*0.75, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot87 = DRAWSHAPE(ClimaxChurn, value3*0.8, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot88 = DRAWSHAPE(ClimaxChurn, value3*0.85, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot89 = DRAWSHAPE(ClimaxChurn, value3*0.9, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot90 = DRAWSHAPE(ClimaxChurn, value3*0.95, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot91 = DRAWSHAPE(ClimaxChurn, value3*1, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot92 = DRAWSHAPE(ClimaxChurn, value3*0.05, 1, true, 0,"square",0.75, "magenta", "magenta");

            // Because ClimaxChurn requires Churn, the !ClimaxChurn term never changes the result.
            // A bar is unflagged exactly when LowVol, ClimaxUp, ClimaxDown and Churn are all
            // false.
            FormulaData no_cond=!LowVol & !ClimaxUp & !ClimaxDown & !Churn & !ClimaxChurn; // No highlight condition is met
            no_cond.Name = "no_cond";
            // Same expression as no_cond. This copy gates the weak ladders further down, while
            // no_cond drives the cyan ladder.
            FormulaData no_condition=!LowVol & !ClimaxUp & !ClimaxDown & !Churn & !ClimaxChurn; // No highlight condition is met
            no_condition.Name = "no_condition";
            // Cyan ladder at 0.05 steps on every bar with no strong flag, so each defined bar gets
            // a ladder from the strong set or the cyan one.
            FormulaData plot93 = DRAWSHAPE(no_cond, value3*0.05, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot94 = DRAWSHAPE(no_cond, value3*0.1, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot95 = DRAWSHAPE(no_cond, value3*0.15, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot96 = DRAWSHAPE(no_cond, value3*0.2, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot97 = DRAWSHAPE(no_cond, value3*0.25, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot98 = DRAWSHAPE(no_cond, value3*0.3, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot99 = DRAWSHAPE(no_cond, value3*0.35, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot100 = DRAWSHAPE(no_cond, value3*0.4, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot101 = DRAWSHAPE(no_cond, value3*0.45, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot102 = DRAWSHAPE(no_cond, value3*0.5, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot103 = DRAWSHAPE(no_cond, value3*0.55, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot104 = DRAWSHAPE(no_cond, value3*0.6, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot105 = DRAWSHAPE(no_cond, value3*0.65, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot106 = DRAWSHAPE(no_cond, value3*0.7, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot107 = DRAWSHAPE(no_cond, value3*0.75, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot108 = DRAWSHAPE(no_cond, value3*0.8, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot109 = DRAWSHAPE(no_cond, value3*0.85, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot110 = DRAWSHAPE(no_cond, value3*0.9, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot111 = DRAWSHAPE(no_cond, value3*0.95, 1, true, 0,"square",0.75, "cyan", "cyan");
            FormulaData plot112 = DRAWSHAPE(no_cond, value3*1, 1, true, 0,"square",0.75, "cyan", "cyan");
            // Hull moving average of the volume column over 20 bars, drawn as a line over the
            // columns.
            FormulaData hma55 = HULLMA(value3, 20);
            hma55.Name = "hma55";
            hma55.SetAttrs("colorOrange,width2");

            // Weak ladders are drawn only where no strong flag holds, and they cover just the
            // upper half of the column (0.5 to 1.0). The yellow one steps by 0.1, giving six
            // squares.
            FormulaData plot115 = DRAWSHAPE(no_condition & LowVol_w, value3*0.5, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot116 = DRAWSHAPE(no_condition & LowVol_w, value3*0.6, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot117 = DRAWSHAPE(no_condition & LowVol_w, value3*0.7, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot118 = DRAWSHAPE(no_condition & LowVol_w, value3*0.8, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot119 = DRAWSHAPE(no_condition & LowVol_w, value3*0.9, 1, true, 0,"square",0.75, "yellow", "yellow");
            FormulaData plot120 = DRAWSHAPE(no_condition & LowVol_w, value3*1, 1, true, 0,"square",0.75, "yellow", "yellow");
            //climax up - red
            FormulaData plot121 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.5, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot122 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.55, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot123 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.6, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot124 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.65, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot125 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.7, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot126 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.75, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot127 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.8, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot128 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.85, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot129 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.9, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot130 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*0.95, 1, true, 0,"square",0.75, "red", "red");
            FormulaData plot131 = DRAWSHAPE(no_condition & ClimaxUp_w, value3*1, 1, true, 0,"square",0.75, "red", "red");
            //climax down - orange
            FormulaData plot132 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.5, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot133 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.55, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot134 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.6, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot135 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.65, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot136 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.7, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot137 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.75, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot138 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.8, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot139 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.85, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot140 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.9, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot141 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*0.95, 1, true, 0,"square",0.75, "orange", "orange");
            FormulaData plot142 = DRAWSHAPE(no_condition & ClimaxDown_w, value3*1, 1, true, 0,"square",0.75, "orange", "orange");
            //churn - limegreen
            FormulaData plot143 = DRAWSHAPE(no_condition & Churn_w, value3*0.5, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot144 = DRAWSHAPE(no_condition & Churn_w, value3*0.55, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot145 = DRAWSHAPE(no_condition & Churn_w, value3*0.6, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot146 = DRAWSHAPE(no_condition & Churn_w, value3*0.65, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot147 = DRAWSHAPE(no_condition & Churn_w, value3*0.7, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot148 = DRAWSHAPE(no_condition & Churn_w, value3*0.75, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot149 = DRAWSHAPE(no_condition & Churn_w, value3*0.8, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot150 = DRAWSHAPE(no_condition & Churn_w, value3*0.85, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot151 = DRAWSHAPE(no_condition & Churn_w, value3*0.9, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot152 = DRAWSHAPE(no_condition & Churn_w, value3*0.95, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            FormulaData plot153 = DRAWSHAPE(no_condition & Churn_w, value3*1, 1, true, 0,"square",0.75, "limegreen", "limegreen");
            //climax churn - magenta
            FormulaData plot154 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.5, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot155 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.55, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot156 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.6, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot157 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.65, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot158 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.7, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot159 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.75, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot160 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.8, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot161 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.85, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot162 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.9, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot163 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*0.95, 1, true, 0,"square",0.75, "magenta", "magenta");
            FormulaData plot164 = DRAWSHAPE(no_condition & ClimaxChurn_w, value3*1, 1, true, 0,"square",0.75, "magenta", "magenta");
            // Hands every plotted series to the host in one array, with the volume column first
            // and the Hull average between the strong and weak ladders. Any new plot has to be
            // added here to be shown.
            return new FormulaPackage(new[] { plot1,plot2,plot3,plot4,plot5,plot6,plot7,plot8,plot9,plot10,plot11,plot12,plot13,plot14,plot15,plot16,plot17,plot18,plot19,plot20,plot21,
plot22,plot23,plot24,plot25,plot26,plot27,plot28,plot29,plot30,plot31,plot32,plot33,plot34,plot35,plot36,plot37,plot38,plot39,plot40,plot41,plot42,plot43,plot44,plot45,
plot46,plot47,plot48,plot49,plot50,plot51,plot52,plot53,plot54,plot55,plot56,plot57,plot58,plot59,plot60,plot61,plot62,plot63,plot64,plot65,plot66,plot67,plot68,plot69,
plot70,plot71,plot72,plot73,plot74,plot75,plot76,plot77,plot78,plot79,plot80,plot81,plot82,plot83,plot84,plot85,plot86,plot87,plot88,plot89,plot90,plot91,
plot92,plot93,plot94,plot95,plot96,plot97,plot98,plot99,plot100,plot101,plot102,plot103,plot104,plot105,plot106,plot107,plot108,plot109,plot110,plot111,plot112,hma55,plot115,plot116,plot117,plot118,plot119,
plot120,plot121,plot122,plot123,plot124,plot125,plot126,plot127,plot128,plot129,plot130,plot131,plot132,plot133,plot134,plot135,plot136,plot137,plot138,plot139,plot140,plot141,
plot142,plot143,plot144,plot145,plot146,plot147,plot148,plot149,plot150,plot151,plot152,plot153,plot154,plot155,plot156,plot157,plot158,plot159,plot160,plot161,plot162,plot163,
plot164}, "");

        }

        /// <summary>
        /// Display name the host reads; it differs from the class name.
        /// </summary>
        public override string LongName => "Osc";

        /// <summary>
        /// Empty description string returned to the host.
        /// </summary>
        public override string Description => "";
    }
}
