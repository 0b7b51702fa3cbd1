/*
 * SystemIndicators.cs
 * 
 * A collection of indicator formulas written in chart script, built on the
 * recursive functions RECUR and RECUR2, cascaded filters, and text drawing.
 * 
 * The RECUR2 family is the second-order linear recursion
 * 
 *     X[i] = A1 * X[i-1] + A2 * X[i-2] + Val
 * 
 * (the first-order RECUR is the one-term version). Because it keeps two values
 * of itself it can form a complex-conjugate pole pair, which no chain of
 * first-order filters can. That is what the Butterworth, SuperSmoother, and
 * other Ehlers filters here are built from. The last argument is the seed
 * used before the recursion has history of its own.
 *
 * Each function returns a FormulaPackage whose elements are the drawn lines.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// 2-pole Butterworth low-pass filter on RECUR2(A1, A2, B, Seed). The two
    /// poles sit on a circle of radius A1 = e^(-rt2*pi/N), giving a maximally-flat
    /// passband. One RECUR2 line carries both poles.
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = true)]
    public class BUTTERWORTH2_RECUR2 : FormulaBase
    {
        public double N;

        public BUTTERWORTH2_RECUR2()
        {
            AddParam("N", "15", "2", "10000", "Filter period", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");
            FormulaData RT2 = SQRT(2);
            RT2.Name = "RT2";
            // A smaller N moves the poles toward the origin and shortens the lag. N has a floor of
            // 2 in its parameter declaration.
            FormulaData A1 = (EXP(-RT2 * Math.PI / N));
            A1.Name = "A1";
            FormulaData B1 = (2 * A1 * COS(RT2 * Math.PI / N));
            B1.Name = "B1";
            // The division by 4 matches the 1-2-1 weights on C, C[1] and C[2], which sum to 4;
            // changing those weights means changing this divisor.
            FormulaData C1 = ((1 - B1 + A1 * A1) / 4);
            C1.Name = "C1";
            // A2 = -A1*A1 (pole radius squared), B = C1 times the input sum, seed 0.
            FormulaData Filter = RECUR2(B1, (0 - A1 * A1), C1 * (C + 2 * REF(C,1) + REF(C,2)), 0);
            Filter.Name = "Butterworth";
            Filter.SetAttrs(" width2");
            return new FormulaPackage(new FormulaData[] { Filter }, "");
        }

        public override string LongName => "2-Pole Butterworth Filter (RECUR2)";

        public override string Description => "A 2-pole Butterworth low-pass filter written in chart script with RECUR2(A1, A2, B, Seed). The filter is the second-order recurrence X = B1*PrevX - A1^2*PrevX2 + C1*(C + 2*C[1] + C[2]) with a cutoff period of N bars. Its two poles form a complex-conjugate pair, which first-order tools (RECUR, PREV, chained EMAs) cannot reproduce - a first-order recurrence carries one prior value and the pair needs two. Edit the coefficient lines to design your own two-pole filter.";
    }

    /// <summary>
    /// 3-pole Butterworth low-pass filter, built as a cascade: a third-order
    /// filter factors into one real pole plus one complex-conjugate pair, so the
    /// formula is S1 = RECUR(C1, K*(C + C[1]), 0) (the real-pole stage), followed
    /// by a 2-pole RECUR2 over S1.
    /// 
    /// The two stages show the distinction the RECUR2 kernel exists for: a first-order
    /// recurrence carries only X[i-1], while the complex-conjugate pair needs X[i-1]
    /// and X[i-2].
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = true)]
    public class BUTTERWORTH3_RECUR2 : FormulaBase
    {
        public double N;

        public BUTTERWORTH3_RECUR2()
        {
            AddParam("N", "15", "2", "10000", "Filter period", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");
            FormulaData A1 = EXP(-Math.PI / N);
            A1.Name = "A1";
            FormulaData B1 = (2 * A1 * COS(5.46008803193906 / N));
            B1.Name = "B1";
            FormulaData C1 = (A1 * A1);
            C1.Name = "C1";
            // K makes the whole cascade unity gain. The first stage gains 2K/(1-C1) and the second
            // gains 4/(1-B1+C1), so their product is 8K/((1-C1)*(1-B1+C1)) = 1.
            FormulaData K = ((1 - B1 + C1) * (1 - C1) / 8);
            K.Name = "K";
            // This is the real-pole stage, with feedback C1 on the previous S1 and a 2-term input
            // weighted by K. It must come first because the RECUR2 below reads S1, S1[1] and
            // S1[2].
            FormulaData Stage1 = RECUR(C1, K * (C + REF(C,1)), 0);
            Stage1.Name = "S1";
            // Complex-pair stage over S1: A2 = -C1.
            FormulaData Filter = RECUR2(B1, (0 - C1), Stage1 + 2 * REF(Stage1,1) + REF(Stage1,2), 0);
            Filter.Name = "Butterworth";
            Filter.SetAttrs(" width2");
            return new FormulaPackage(new FormulaData[] { Filter }, "");
        }

        public override string LongName => "3-Pole Butterworth Filter (RECUR2 Cascade)";

        public override string Description => "A 3-pole Butterworth low-pass filter built as a cascade. A third-order filter factors into one real pole plus one complex-conjugate pair: S1 is the real-pole stage (a plain first-order RECUR) and the output stage applies the two-pole RECUR2 to S1. This factoring generalizes: ANY higher-order linear filter splits into real poles (RECUR stages) and complex pairs (RECUR2 stages) chained one into the next.";
    }

    /// <summary>
    /// Ehlers SuperSmoother. Same 2-pole structure as Butterworth but the input is
    /// (C + C[1])/2 rather than the raw C, which pre-smooths by averaging adjacent
    /// bars before the feedback filter sees them - the averaging removes the fastest
    /// representable cycle (period 2) outright.
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = true)]
    public class SUPERSMOOTHER_RECUR2 : FormulaBase
    {
        public double N;

        public SUPERSMOOTHER_RECUR2()
        {
            AddParam("N", "10", "2", "10000", "Critical period", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");
            FormulaData RT2 = SQRT(2);
            RT2.Name = "RT2";
            FormulaData A1 = (EXP(-RT2 * Math.PI / N));
            A1.Name = "A1";
            FormulaData B1 = (2 * A1 * COS(RT2 * Math.PI / N));
            B1.Name = "B1";
            // Unlike the Butterworth, there is no /4 here: the 2-bar input below is divided by 2
            // and its weights sum to 1. With a flat price the output therefore settles at C.
            FormulaData C1 = (1 - B1 + A1 * A1);
            C1.Name = "C1";
            // A2 = -A1*A1; the 2-bar average enters as (C + C[1]) / 2.
            FormulaData Filter = RECUR2(B1, (0 - A1 * A1), C1 * (C + REF(C,1)) / 2, 0);
            Filter.Name = "SuperSmoother";
            Filter.SetAttrs(" width2");
            return new FormulaPackage(new FormulaData[] { Filter }, "");
        }

        public override string LongName => "Ehlers SuperSmoother (RECUR2)";

        public override string Description => "John Ehlers' SuperSmoother: a two-pole Butterworth response fed with the 2-bar average (C + C[1])/2, which removes the shortest wavelength before the filter even starts. Noticeably less lag than a moving average of comparable smoothness.";
    }

    /// <summary>
    /// Two-pole high-pass (detrender). The input is the second difference
    /// C - 2*C[1] + C[2], which cancels any locally-linear trend and leaves only
    /// the shorter features. Output oscillates around zero.
    /// AL = (cos(w) + sin(w) - 1) / cos(w) with w = rt2*pi/N.
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = false)]
    public class HIGHPASS_RECUR2 : FormulaBase
    {
        public double N;

        public HIGHPASS_RECUR2()
        {
            AddParam("N", "48", "2", "10000", "Cutoff period", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData RT2 = SQRT(2);
            RT2.Name = "RT2";
            // AL depends only on N. For N = 48, w ≈ 0.0926, giving AL ≈ 0.088 and G ≈ 0.912; the
            // pole pair sits at G, so A1 = 2G and A2 = -G^2.
            FormulaData AL = ((COS(RT2 * Math.PI / N) + SIN(RT2 * Math.PI / N) - 1) / COS(RT2 * Math.PI / N));
            AL.Name = "AL";
            FormulaData G = (1 - AL);
            G.Name = "G";
            // The second difference is zero for a constant or straight-line price, so a pure trend
            // produces no input and the output decays toward 0.
            FormulaData Filter = RECUR2(2 * G, (0 - G * G), (1 - AL / 2) * (1 - AL / 2) * (C - 2 * REF(C,1) + REF(C,2)), 0);
            Filter.Name = "HighPass";
            Filter.SetAttrs(" width2");
            SETHLINE(new double[] { 0 });
            return new FormulaPackage(new FormulaData[] { Filter }, "");
        }

        public override string LongName => "Ehlers High-Pass Filter (RECUR2)";

        public override string Description => "A two-pole high-pass filter (detrender): passes cycle components shorter than N bars and rejects the trend, oscillating around zero. Same second-order shape as the SuperSmoother but fed with the second difference C - 2*C[1] + C[2] so the trend cancels. The standard detrending step in cycle analysis.";
    }

    /// <summary>
    /// Roofing filter: a high-pass (N1) followed by a SuperSmoother (N2) chained
    /// end to end. The high-pass pulls the trend out; the SuperSmoother then removes
    /// the short-period noise the high-pass lets through.
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = false)]
    public class ROOFING_RECUR2 : FormulaBase
    {
        public double N1;
        public double N2;

        public ROOFING_RECUR2()
        {
            AddParam("N1", "48", "2", "10000", "High-pass cutoff period", FormulaParamType.Double);
            AddParam("N2", "10", "2", "10000", "SuperSmoother period", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData RT2 = SQRT(2);
            RT2.Name = "RT2";
            // This is the same high-pass as HIGHPASS_RECUR2, with N1 as its cutoff; the order
            // matters because the SuperSmoother stage below consumes HP.
            FormulaData AL = ((COS(RT2 * Math.PI / N1) + SIN(RT2 * Math.PI / N1) - 1) / COS(RT2 * Math.PI / N1));
            AL.Name = "AL";
            FormulaData G = (1 - AL);
            G.Name = "G";
            FormulaData HP = RECUR2(2 * G, (0 - G * G), (1 - AL / 2) * (1 - AL / 2) * (C - 2 * REF(C,1) + REF(C,2)), 0);
            HP.Name = "HP";
            FormulaData A1 = EXP(-RT2 * Math.PI / N2);
            A1.Name = "A1";
            FormulaData B1 = (2 * A1 * COS(RT2 * Math.PI / N2));
            B1.Name = "B1";
            FormulaData C1 = (1 - B1 + A1 * A1);
            C1.Name = "C1";
            // A2 = -A1*A1; the SuperSmoother stage runs over the high-pass output.
            FormulaData Filter = RECUR2(B1, (0 - A1 * A1), C1 * (HP + REF(HP,1)) / 2, 0);
            Filter.Name = "Roofing";
            Filter.SetAttrs(" width2");
            SETHLINE(new double[] { 0 });
            return new FormulaPackage(new FormulaData[] { Filter }, "");
        }

        public override string LongName => "Ehlers Roofing Filter (RECUR2)";

        public override string Description => "A roofing filter as two RECUR2 stages chained: a high-pass at N1 rejects the trend, then a SuperSmoother at N2 rejects short-period noise, leaving only the tradeable cycle band in between. Shows how multi-stage filters compose - each stage is one RECUR2 line whose output feeds the next stage's input.";
    }

    /// <summary>
    /// Ehlers Stochastic = roofing filter + stochastic + SuperSmoother, built end to
    /// end in chart script with the rolling window reductions HHV and LLV between
    /// the recursive stages.
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = false)]
    public class EHLERS_STOCH_RECUR2 : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;

        public EHLERS_STOCH_RECUR2()
        {
            AddParam("N1", "48", "2", "10000", "High-pass cutoff period", FormulaParamType.Double);
            AddParam("N2", "10", "2", "10000", "SuperSmoother period", FormulaParamType.Double);
            AddParam("N3", "20", "2", "10000", "Stochastic lookback", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData RT2 = SQRT(2);
            RT2.Name = "RT2";
            FormulaData AL = ((COS(RT2 * Math.PI / N1) + SIN(RT2 * Math.PI / N1) - 1) / COS(RT2 * Math.PI / N1));
            AL.Name = "AL";
            FormulaData G = (1 - AL);
            G.Name = "G";
            // Stages run in a fixed order: high-pass, then SuperSmoother (Roof), then
            // normalization, then a second SuperSmoother. Each stage reads the full series of the
            // stage before.
            FormulaData HP = RECUR2(2 * G, (0 - G * G), (1 - AL / 2) * (1 - AL / 2) * (C - 2 * REF(C,1) + REF(C,2)), 0);
            HP.Name = "HP";
            FormulaData A1 = EXP(-RT2 * Math.PI / N2);
            A1.Name = "A1";
            FormulaData B1 = (2 * A1 * COS(RT2 * Math.PI / N2));
            B1.Name = "B1";
            FormulaData C1 = (1 - B1 + A1 * A1);
            C1.Name = "C1";
            // A2 = -A1*A1 on both SuperSmoother stages.
            FormulaData Roof = RECUR2(B1, (0 - A1 * A1), C1 * (HP + REF(HP,1)) / 2, 0);
            Roof.Name = "Roof";
            // STO places Roof within its N3-bar range, so it is 0 at the window low and 1 at the
            // window high. When HHV equals LLV over the window, the denominator is 0.
            FormulaData STO = ((Roof - LLV(Roof, N3)) / (HHV(Roof, N3) - LLV(Roof, N3)));
            STO.Name = "STO";
            // This reuses B1, A1 and C1 from N2, so both smoothing passes share one period. The
            // result stays near the 0..1 range of STO, which is why the reference lines sit at 0.2
            // and 0.8.
            FormulaData EStoch = RECUR2(B1, (0 - A1 * A1), C1 * (STO + REF(STO,1)) / 2, 0);
            EStoch.Name = "EhlersStoch";
            EStoch.SetAttrs(" width2");
            // These levels sit on the 0..1 scale of STO, not the 0..100 scale of a classic
            // stochastic.
            SETHLINE(new double[] { 0.2, 0.8 });
            return new FormulaPackage(new FormulaData[] { EStoch }, "");
        }

        public override string LongName => "Ehlers Roofed Stochastic (RECUR2)";

        public override string Description => "A roofed stochastic built end to end in chart script: high-pass at N1, SuperSmoother at N2 (together the roofing filter), stochastic-normalize over N3 bars with HHV/LLV, then a final SuperSmoother pass over the normalized line. Three RECUR2 stages plus ordinary vector functions - the complete recipe for building cycle indicators from recurrences.";
    }

    /// <summary>
    /// Ehlers Band-Pass. BET = cos(2*pi/PERIOD) sets the center frequency,
    /// GAM = 1/cos(4*pi*DELTA/PERIOD) sets the bandwidth, and ALP = GAM - sqrt(GAM^2 - 1)
    /// is the damping; the input is the 2-bar difference of the median price.
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = false)]
    public class BANDPASS_RECUR2 : FormulaBase
    {
        public double PERIOD;
        public double DELTA;

        public BANDPASS_RECUR2()
        {
            AddParam("PERIOD", "20", "4", "10000", "Center cycle period", FormulaParamType.Double);
            AddParam("DELTA", "0.5", "0.05", "1", "Bandwidth fraction", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");
            FormulaData BET = (COS(2 * Math.PI / PERIOD));
            BET.Name = "BET";
            // GAM is 1/cos of the half-bandwidth angle. For PERIOD = 20 and DELTA = 0.5: BET ≈
            // 0.9511, GAM ≈ 1.0515, ALP ≈ 0.7266.
            FormulaData GAM = (1 / COS(4 * Math.PI * DELTA / PERIOD));
            GAM.Name = "GAM";
            // ALP is real only while GAM*GAM >= 1. A larger DELTA widens the band and lowers ALP,
            // which weakens the feedback.
            FormulaData ALP = (GAM - SQRT(GAM * GAM - 1));
            ALP.Name = "ALP";
            // This uses the median of high and low rather than the close.
            FormulaData P = ((H + L) / 2);
            P.Name = "P";
            // P - P[2] cancels any constant price level, so a flat median price produces no input
            // and the line stays at 0.
            FormulaData Cycle = RECUR2(BET * (1 + ALP), 0 - ALP, (0.5 * (1 - ALP) * (P - REF(P,2))), 0);
            Cycle.Name = "Cycle";
            Cycle.SetAttrs(" width2");
            SETHLINE(new double[] { 0 });
            return new FormulaPackage(new FormulaData[] { Cycle }, "");
        }

        public override string LongName => "Ehlers Band-Pass Filter (RECUR2)";

        public override string Description => "A band-pass filter: isolates the cycle component near PERIOD bars, with DELTA setting the width of the passed band. Oscillates around zero; zero crossings and peaks time the isolated cycle.";
    }

    /// <summary>
    /// Gaussian filter: the 2-pole case of Ehlers' Gaussian filter, computed two
    /// ways in one method. Its poles are a repeated REAL pole at G = 1 - AL, not the
    /// Butterworth's complex conjugate pair, so one RECUR2 with both poles at G
    /// equals two chained first-order recurrences. The SQRT(2.0) - 1 term is
    /// 2^(1/Poles) - 1 with Poles = 2.
    /// </summary>
    [UserCategory("Self Referencing"), PanePlacement(Overlay = true)]
    public class GAUSSIAN_RECUR2 : FormulaBase
    {
        public double N;

        public GAUSSIAN_RECUR2()
        {
            AddParam("N", "20", "2", "10000", "Cutoff period", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");
            // This BET is unrelated to the band-pass BET; both are local to their scripts. For N =
            // 20: BET ≈ 0.1181, AL ≈ 0.3821, G ≈ 0.6179.
            FormulaData BET = ((1 - COS(2 * Math.PI / N)) / (SQRT(2.0) - 1));
            BET.Name = "BET";
            FormulaData AL = (0 - BET + SQRT(BET * BET + 2 * BET));
            AL.Name = "AL";
            FormulaData G = (1 - AL);
            G.Name = "G";
            // Single RECUR2: A1 = 2*G, A2 = -G*G, input scaled by AL*AL.
            FormulaData RECUR2G = RECUR2(2 * G, (0 - G * G), AL * AL * C, 0);
            RECUR2G.Name = "Gaussian";
            RECUR2G.SetAttrs(" width2");
            // The same filter as two chained first-order RECURs.
            FormulaData S1 = RECUR(G, AL * C, 0);
            S1.Name = "S1";
            FormulaData Cascade = RECUR(G, AL * S1, 0);
            Cascade.Name = "Cascade";
            // Both lines are returned so that the two forms can be compared on the chart.
            return new FormulaPackage(new FormulaData[] { RECUR2G, Cascade }, "");
        }

        public override string LongName => "Ehlers Gaussian Filter (RECUR2)";

        public override string Description => "A 2-pole Gaussian filter - two identical one-pole smoothers in a row, with per-stage alpha set so the cascade is -3dB at period N. Because its poles are REAL and repeated (unlike the Butterworth's complex pair), it can be written either as a single RECUR2 (Gaussian) or as two chained first-order RECURs (Cascade) - the two lines coincide exactly. The SQRT(2.0) - 1 term is 2^(1/Poles) - 1 with Poles = 2; the decimal point in 2.0 avoids the scalar-vs-series SQRT ambiguity.";
    }

    /// <summary>
    /// The text drawing functions and the Font(...) attribute in one script.
    /// </summary>
    [UserCategory("Draw")]
    public class DrawTextExamples : FormulaBase
    {
        public DrawTextExamples()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The line the labels refer to, with reference levels at 70 and 30.
            FormulaData Line = RSI(C, 14);
            Line.Name = "Line";
            Line.SetAttrs("ColorBlack");
            SETHLINE(new double[] { 70, 30 });
            // Caption on the Y axis, anchored to the value of the line it labels,
            // so the caption rides the line.
            FormulaData PaneLabel = DRAWTEXTAXISY(Line, "RSI(14) PANE CAPTION", 90);
            PaneLabel.Name = "PaneLabel";
            PaneLabel.SetAttrs("ColorBlue,Font(Verdana, 10pt)");
            // Second form: hold the value - the level comes from a series built
            // from a constant.
            FormulaData FixedLabel = DRAWTEXTAXISY(SERIES(85), "FIXED HEIGHT CAPTION", 90);
            FixedLabel.Name = "FixedLabel";
            FixedLabel.SetAttrs("ColorBlue,Font(Verdana, 10pt)");
            // Pinned to a fixed position in the pane instead of a value.
            FormulaData PanelTitle = DRAWTEXTFRAME("PANEL TITLE", 2, 14);
            PanelTitle.Name = "PanelTitle";
            PanelTitle.SetAttrs("ColorBlue,Font(Segoe UI, 12pt, style=Bold)");
            // On-chart text at bar positions: a cross of the 30 level, the
            // latest bar, and 20 bars back.
            FormulaData CrossUp = CROSS(Line, 30);
            CrossUp.Name = "CrossUp";
            FormulaData UpLabel = DRAWTEXT(CrossUp, Line, "oversold exit");
            UpLabel.Name = "UpLabel";
            UpLabel.SetAttrs("ColorGreen,Font(Verdana, 18pt)");
            // ISLASTVALUE(Line) limits this label to the final bar, so it moves each time a new
            // bar arrives.
            FormulaData LastLabel = DRAWTEXT(ISLASTVALUE(Line), Line, "RSI");
            LastLabel.Name = "LastLabel";
            LastLabel.SetAttrs("ColorRed,Font(Default, 9pt, style=Italic)");
            // A numeric first argument places the label 20 bars back instead of using a condition
            // series.
            FormulaData BackLabel = DRAWTEXT(20, Line, "20 bars ago");
            BackLabel.Name = "BackLabel";
            // Color#808080 shows the hex form of the colour attribute, as an alternative to named
            // colours such as ColorRed.
            BackLabel.SetAttrs("Color#808080,Font(Verdana, 8pt)");
            // Only the series listed here are drawn. CrossUp is left out because it only drives
            // UpLabel, and an omitted label series would not appear.
            return new FormulaPackage(new FormulaData[] {
                Line, PaneLabel, FixedLabel, PanelTitle, UpLabel, LastLabel, BackLabel }, "");
        }

        public override string LongName => "Draw Text Examples";

        public override string Description => "Every way a chart script can put text on a pane, in one script: axis-anchored captions that either track a line or hold a fixed level (DRAWTEXTAXISY), a caption pinned to a fixed position in the pane (DRAWTEXTFRAME), and labels attached to bars - on a condition, on the last bar, or a set number of bars back (DRAWTEXT). Apply it to any symbol and read the comments; the header covers the Font(...) attribute.";
    }
}
