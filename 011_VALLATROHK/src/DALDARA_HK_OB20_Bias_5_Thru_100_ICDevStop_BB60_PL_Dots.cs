/*
 * Builds a price-chart study from bar data in one pass of whole-series expressions inside Run. It
 * returns a one-bar-delayed typical-price mid line with two pairs of deviation bands, seven
 * volatility levels with six fills between them, a two-line pivot ribbon with its own fills, and
 * sixteen bar-colouring series. The DALDARA parameter switches on one group of four or six of
 * those colouring series. Several series are built only as inputs: the Tenkan, Kijun and Senkou
 * lines feed a five-series ordering score that decides which side of price the levels sit on, and
 * twenty close-versus-average flags feed the colouring. The local Total holds the ordering score
 * while the levels are built and is then rebound to the flag count, so the levels must stay above
 * that rebinding and the colouring below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Bias_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window, in bars, for both the moving average behind the mid line and the standard
        /// deviation of the close that sets every band's width.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier on the close's standard deviation for the inner band pair hL and LL; with the
        /// default 1 those lines sit one deviation either side of the mid line.
        /// </summary>
        public double PZ1;

        /// <summary>
        /// Multiplier for the outer band pair HL2 and LL2. Its declared range (1.8 to 4) overlaps
        /// PZ1's (0.8 to 3), so nothing keeps the outer pair outside the inner one; with PZ1 at 3
        /// and PZ2 at 2 the two pairs swap places.
        /// </summary>
        public double PZ2;

        /// <summary>
        /// Lookback for Tenkan, the midpoint of the highest high and lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Serves four roles: the Kijun lookback, the delay applied to both Senkou lines, half of
        /// SenkouB's window, and the offset Chikou reads. Changing it moves all four together; with
        /// 26, SenkouB's range spans 52 bars.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Chikou switch: 0 turns every Chikou value into NaN, and any other value lets it read the
        /// close KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Colouring mode read by every AA series. Each AA condition tests it for equality with a
        /// whole number, so a fractional value such as 2.5 matches no branch and leaves every bar
        /// uncoloured.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Bias_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // Each parameter is given as name, default, minimum, maximum. DALDARA allows 0 to 23, and
            // only 1 to 23 produce coloured bars.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Regular);
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Regular);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Regular);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Regular);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Regular);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Regular);
            // The default of 2 starts the chart colouring bars by A1, that is, by whether the
            // close is at or above its 5-bar average.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Regular);
        }

        /// <summary>
        /// Computes every series from the current bars and returns the ones to draw. Each step is a
        /// whole-series expression, so the method has no loop. Series built later read earlier
        /// ones, which fixes the order: the Ichimoku-style lines come before the ordering score,
        /// the score before Val1 to Val7, and the bias flags before the AA colouring.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // REF(..., 1) delays the average by one bar, so the mid line on a bar averages the
            // typical price (H+L+C)/3 of the BBN bars before it and never the bar itself. Example
            // with BBN 60: the value at bar t covers bars t-60 to t-1, and a bar with H 12, L 8, C
            // 10 contributes 10.
            FormulaData midBollinger = REF(MA((H + L + C) / 3d, BBN), 1d);
            midBollinger.Name = "MID";
            midBollinger.SetAttrs("Width3,ColorBlue");
            // The width uses the standard deviation of the close over BBN bars ending at the
            // current bar, while the centre is delayed one bar, so centre and width are not taken
            // over the same window. Example: mid 100, deviation 2 and PZ1 1 give hL 102 and LL 98;
            // with PZ2 2 the outer pair is 104 and 96.
            FormulaData hL = midBollinger + PZ1 * STDP(CLOSE, BBN);
            hL.Name = "HL";
            hL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = midBollinger - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = midBollinger + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = midBollinger - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(midBollinger, false);
            SETTEXTVISIBLE(hL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the TENKANPERIOD-bar range: with a 9-bar highest high of 110 and lowest
            // low of 100, Tenkan is 105. Kijun below is the same calculation over KIJUNPERIOD
            // bars.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF with a negative count reads later bars, so with KIJUNPERIOD 26 each bar carries
            // the close from 26 bars ahead, and the newest 26 bars have no later close to read.
            // CHIKOU_PLT 0 replaces the whole series with NaN.
            FormulaData Chikou = IF(CHIKOU_PLT == 0d, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Average of Tenkan and Kijun taken KIJUNPERIOD bars back: if 26 bars ago Tenkan was
            // 105 and Kijun 101, SenkouA on this bar is 103.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high-low range over twice KIJUNPERIOD, delayed by KIJUNPERIOD: with
            // 26, the range spans 52 bars and each value lands 26 bars later.
            FormulaData SenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Lower of Tenkan and Kijun on each bar; with MxTK it bounds the middle zone that
            // DALDARA 23 colours gold. When the two lines are equal, MnTK equals MxTK and that
            // zone is empty.
            FormulaData MnTK = MIN(new FormulaData[]
            {
                Tenkan,
                Kijun
            });

            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[]
            {
                Tenkan,
                Kijun
            });

            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            //Alignment
            FormulaData SMA1 = CLOSE;
            // Gives the five ordering inputs their numbers: SMA1 is the close, SMA2 Tenkan, SMA3
            // Kijun, SMA4 SenkouA and SMA5 SenkouB. Every chain below is written in these numbers.
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each Con term is a chain of four strict > tests across all five series. It holds
            // only when the bar's values are all distinct and sorted in exactly that order, and
            // then yields its weight, else 0. Any tie between two of the series breaks every
            // chain. P10 is the single order SMA1 > SMA2 > SMA3 > SMA4 > SMA5, with the close on
            // top and SenkouB at the bottom.
            FormulaData P10 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 10d, 0d);
            P10.Name = "P10";
            // Negative chains mirror positive ones read backwards. For example, Con9A's order 1,
            // 2, 3, 5, 4 reversed is 4, 5, 3, 2, 1, which is ConM9D at -9. Likewise, Con8A's order
            // 1, 3, 2, 5, 4 reversed is ConM8B at -8.
            FormulaData Con9A = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 9, 0);
            Con9D.Name = "Con9D";
            // Each P sum adds the chains of one weight. A bar's values can be sorted in only one
            // order, so distinct chains cannot both hold; the four Con9 chains are distinct, so P9
            // is 9 or 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            FormulaData Con8A = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            FormulaData Con7A = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 7, 0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            FormulaData Con4A = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            FormulaData Con3A = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2), 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF((SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5), 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // ConM terms are the same strict chains, carrying weights from -1 down to -10.
            FormulaData ConM1A = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF((SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1), -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF((SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            FormulaData ConM4A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            FormulaData ConM7A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is the reverse of P10's order, with SenkouB on top and the close at the bottom.
            FormulaData M10 = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -10, 0);
            M10.Name = "M10";

            // Sum of all twenty weight groups. The 114 chains listed cannot cover all 120 orders
            // of five distinct values, so besides ties some strict orders also score 0. Example:
            // close 110, Tenkan 108, Kijun 105, SenkouA 103, SenkouB 100 matches only P10's chain,
            // giving 10; the reverse order matches only M10, giving -10.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M1 + M2 + M3 + M4 + M5 + M6 + M7 + M8 + M9 + M10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(Total, 1d);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range, which is the highest high of this
            // and the previous bar minus their lowest low. SD below is the 20-bar standard
            // deviation of that same range. Both are per-bar series, so the levels built from them
            // widen and narrow with volatility.
            FormulaData AVTR = MA(HHV(H, 2d) - LLV(L, 2d), 20d);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2d) - LLV(L, 2d), 20d);
            SD.Name = "SD";
            // Seven levels per side step in SD units from -3 to +3 around an AVTR offset. The
            // bullish set subtracts AVTR from each high and keeps the 20-bar maximum; the bearish
            // set adds AVTR to each low and keeps the 20-bar minimum. Example with H 100, L 95,
            // AVTR 2 and SD 0.5 constant over 20 bars: BLV7 96.5, BLV4 98, BLV1 99.5; BrV7 98.5,
            // BrV4 97, BrV1 95.5.
            FormulaData BLV7 = HHV(H - AVTR - 3d * SD, 20d);
            BLV7.Name = "BLV7";
            // A standard deviation is never negative, so BLV1 >= BLV2 >= ... >= BLV7 and BrV1 <=
            // BrV2 <= ... <= BrV7 on every bar. The fills below therefore always join adjacent
            // levels of one set.
            FormulaData BrV7 = LLV(L + AVTR + 3d * SD, 20d);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2d * SD, 20d);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2d * SD, 20d);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR - SD, 20d);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + SD, 20d);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(H - AVTR, 20d);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20d);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR + SD, 20d);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - SD, 20d);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2d * SD, 20d);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2d * SD, 20d);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR + 3d * SD, 20d);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3d * SD, 20d);
            BrV1.Name = "BrV1";
            // Each Val line takes the bullish level while the ordering score (still the alignment
            // Total here) is zero or above, else the bearish level, switching bar by bar. A tie
            // among the five inputs scores 0 and so picks the bullish side. Val1 is the highest
            // bullish level and the lowest bearish one; Val7 is the opposite.
            FormulaData Val7 = IF(Total >= 0d, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0d, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0d, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0d, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0d, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0d, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0d, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // FILLRGN with a constant condition of 1 fills on every bar between two adjacent Val
            // lines. Rgn1 to Rgn6 cover the six gaps between the seven lines, each with its own
            // brush.
            FormulaData Rgn1 = FILLRGN(1d, Val1, Val2);
            Rgn1.SetAttrs("Brush#45FFD700");
            FormulaData Rgn2 = FILLRGN(1d, Val2, Val3);
            Rgn2.SetAttrs("Brush#55ADFF2F");
            FormulaData Rgn3 = FILLRGN(1d, Val3, Val4);
            Rgn3.SetAttrs("Brush#35008000");
            FormulaData Rgn4 = FILLRGN(1d, Val4, Val5);
            Rgn4.SetAttrs("Brush#30FF0000");
            FormulaData Rgn5 = FILLRGN(1d, Val5, Val6);
            Rgn5.SetAttrs("Brush#2000FFFF");
            FormulaData Rgn6 = FILLRGN(1d, Val6, Val7);
            Rgn6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // DD is the 3-bar average of typical price, delayed one bar, and DD1 is DD one bar
            // further back. Example: typical prices 10, 11, 12, 13 on bars t-4 to t-1 give DD 12
            // and DD1 11 on bar t.
            FormulaData DD = REF(MA((H + L + C) / 3d, 3d), 1d);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1d);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the 15-bar average of typical price, also delayed one bar; it is only drawn
            // and feeds no condition.
            FormulaData WD = REF(MA((H + L + C) / 3d, 15d), 1d);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower edges of the DD ribbon; in the example above PLmx is 12 and PLmn 11.
            // DALDARA 22 tests the close against these two edges.
            FormulaData PLmx = MAX(new FormulaData[]
            {
                DD,
                DD1
            });

            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[]
            {
                DD,
                DD1
            });

            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PLRg1 fills the ribbon on bars where DD is above DD1 and PLRg2 where it is below,
            // each with its own brush. On a bar where the two are equal, neither condition holds
            // and the ribbon is left unfilled.
            FormulaData PLRg1 = FILLRGN(DD > DD1, DD, DD1);
            PLRg1.SetAttrs("Brush#5000FF00");
            FormulaData PLRg2 = FILLRGN(DD < DD1, DD, DD1);
            PLRg2.SetAttrs("Brush#80008000");
            // Percent distance of the close from its N-bar average, for N from 5 to 100 in steps
            // of 5 across BIAS1 to BIAS20. Example: a close of 102 against a 20-bar average of 100
            // gives BIAS4 = 2.
            FormulaData BIAS1 = (CLOSE - MA(CLOSE, 5d)) / MA(CLOSE, 5d) * 100d;
            BIAS1.Name = "BIAS1";
            FormulaData BIAS2 = (CLOSE - MA(CLOSE, 10d)) / MA(CLOSE, 10d) * 100d;
            BIAS2.Name = "BIAS2";
            FormulaData BIAS3 = (CLOSE - MA(CLOSE, 15d)) / MA(CLOSE, 15d) * 100d;
            BIAS3.Name = "BIAS3";
            FormulaData BIAS4 = (CLOSE - MA(CLOSE, 20d)) / MA(CLOSE, 20d) * 100d;
            BIAS4.Name = "BIAS4";
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 25d)) / MA(CLOSE, 25d) * 100d;
            BIAS5.Name = "BIAS5";
            FormulaData BIAS6 = (CLOSE - MA(CLOSE, 30d)) / MA(CLOSE, 30d) * 100d;
            BIAS6.Name = "BIAS6";
            FormulaData BIAS7 = (CLOSE - MA(CLOSE, 35d)) / MA(CLOSE, 35d) * 100d;
            BIAS7.Name = "BIAS7";
            FormulaData BIAS8 = (CLOSE - MA(CLOSE, 40d)) / MA(CLOSE, 40d) * 100d;
            BIAS8.Name = "BIAS8";
            FormulaData BIAS9 = (CLOSE - MA(CLOSE, 45d)) / MA(CLOSE, 45d) * 100d;
            BIAS9.Name = "BIAS9";
            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 50d)) / MA(CLOSE, 50d) * 100d;
            BIAS10.Name = "BIAS10";
            FormulaData BIAS11 = (CLOSE - MA(CLOSE, 55d)) / MA(CLOSE, 55d) * 100d;
            BIAS11.Name = "BIAS11";
            FormulaData BIAS12 = (CLOSE - MA(CLOSE, 60d)) / MA(CLOSE, 60d) * 100d;
            BIAS12.Name = "BIAS12";
            FormulaData BIAS13 = (CLOSE - MA(CLOSE, 65d)) / MA(CLOSE, 65d) * 100d;
            BIAS13.Name = "BIAS13";
            FormulaData BIAS14 = (CLOSE - MA(CLOSE, 70d)) / MA(CLOSE, 70d) * 100d;
            BIAS14.Name = "BIAS14";
            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 75d)) / MA(CLOSE, 75d) * 100d;
            BIAS15.Name = "BIAS15";
            FormulaData BIAS16 = (CLOSE - MA(CLOSE, 80d)) / MA(CLOSE, 80d) * 100d;
            BIAS16.Name = "BIAS16";
            FormulaData BIAS17 = (CLOSE - MA(CLOSE, 85d)) / MA(CLOSE, 85d) * 100d;
            BIAS17.Name = "BIAS17";
            FormulaData BIAS18 = (CLOSE - MA(CLOSE, 90d)) / MA(CLOSE, 90d) * 100d;
            BIAS18.Name = "BIAS18";
            FormulaData BIAS19 = (CLOSE - MA(CLOSE, 95d)) / MA(CLOSE, 95d) * 100d;
            BIAS19.Name = "BIAS19";
            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 100d)) / MA(CLOSE, 100d) * 100d;
            BIAS20.Name = "BIAS20";
            // Each A flag is 1 when its BIAS is 0 or more, else 0, so A4 is 1 in the example
            // above. A close exactly on its average counts as 1.
            FormulaData A1 = IF(BIAS1 >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(BIAS2 >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(BIAS3 >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(BIAS4 >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(BIAS5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(BIAS6 >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(BIAS7 >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(BIAS8 >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(BIAS9 >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(BIAS11 >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(BIAS12 >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(BIAS13 >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(BIAS14 >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(BIAS16 >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(BIAS17 >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(BIAS18 >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(BIAS19 >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";
            // Rebinds Total to the count of A flags, 0 to 20; the Val lines above keep the
            // alignment score they were built from. Example: a close above the 5- to 50-bar
            // averages and below the 55- to 100-bar ones gives 10. From here on, Total (and so
            // DALDARA 1) means this count.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

			// Closeup and CloseDn split bars by direction against the previous close, and an
			// unchanged close counts as up. In every AA pair the odd-numbered series takes up bars
			// with a white brush, and the even one takes down bars with a brush in its line
			// colour.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1d);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1d);
            CloseDn.Name = "CloseDn";
            // DALDARA picks one colouring mode. DALDARA 1 compares the bias count with its previous bar.
            // DALDARA 2 to 21 test A1 to A20, one step behind, so DALDARA 2 reads the 5-bar average and
            // DALDARA 21 reads the 100-bar average. DALDARA holds one value, so at most one branch can
            // match. Any other value, including 0, falls through to NaN and leaves this series
            // undrawn.
            FormulaData AA1 = IF(DALDARA == 1d & Total < REF(Total, 1d) & Closeup, STOCK, IF(DALDARA == 2d & A1 == 0d & Closeup, STOCK, IF(DALDARA == 3d & A2 == 0d & Closeup, STOCK, IF(DALDARA == 4d & A3 == 0d & Closeup, STOCK, IF(DALDARA == 5d & A4 == 0d & Closeup, STOCK, IF(DALDARA == 6d & A5 == 0d & Closeup, STOCK, IF(DALDARA == 7d & A6 == 0d & Closeup, STOCK, IF(DALDARA == 8d & A7 == 0d & Closeup, STOCK, IF(DALDARA == 9d & A8 == 0d & Closeup, STOCK, IF(DALDARA == 10d & A9 == 0d & Closeup, STOCK, IF(DALDARA == 11d & A10 == 0d & Closeup, STOCK, IF(DALDARA == 12d & A11 == 0d & Closeup, STOCK, IF(DALDARA == 13d & A12 == 0d & Closeup, STOCK, IF(DALDARA == 14d & A13 == 0d & Closeup, STOCK, IF(DALDARA == 15d & A14 == 0d & Closeup, STOCK, IF(DALDARA == 16d & A15 == 0d & Closeup, STOCK, IF(DALDARA == 17d & A16 == 0d & Closeup, STOCK, IF(DALDARA == 18d & A17 == 0d & Closeup, STOCK, IF(DALDARA == 19d & A18 == 0d & Closeup, STOCK, IF(DALDARA == 20d & A19 == 0d & Closeup, STOCK, IF(DALDARA == 21d & A20 == 0d & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Worked case with DALDARA 5, which tests A4 (the 20-bar average). A close of 98
            // against an average of 100 makes BIAS4 -2 and A4 0, and a previous close of 97 makes
            // Closeup true. AA1 therefore returns STOCK on that bar, while AA2, AA3 and AA4 return
            // NaN.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same branches as AA1 with CloseDn in place of Closeup, so on any bar at most one of
            // the two returns STOCK.
            FormulaData AA2 = IF(DALDARA == 1d & Total < REF(Total, 1d) & CloseDn, STOCK, IF(DALDARA == 2d & A1 == 0d & CloseDn, STOCK, IF(DALDARA == 3d & A2 == 0d & CloseDn, STOCK, IF(DALDARA == 4d & A3 == 0d & CloseDn, STOCK, IF(DALDARA == 5d & A4 == 0d & CloseDn, STOCK, IF(DALDARA == 6d & A5 == 0d & CloseDn, STOCK, IF(DALDARA == 7d & A6 == 0d & CloseDn, STOCK, IF(DALDARA == 8d & A7 == 0d & CloseDn, STOCK, IF(DALDARA == 9d & A8 == 0d & CloseDn, STOCK, IF(DALDARA == 10d & A9 == 0d & CloseDn, STOCK, IF(DALDARA == 11d & A10 == 0d & CloseDn, STOCK, IF(DALDARA == 12d & A11 == 0d & CloseDn, STOCK, IF(DALDARA == 13d & A12 == 0d & CloseDn, STOCK, IF(DALDARA == 14d & A13 == 0d & CloseDn, STOCK, IF(DALDARA == 15d & A14 == 0d & CloseDn, STOCK, IF(DALDARA == 16d & A15 == 0d & CloseDn, STOCK, IF(DALDARA == 17d & A16 == 0d & CloseDn, STOCK, IF(DALDARA == 18d & A17 == 0d & CloseDn, STOCK, IF(DALDARA == 19d & A18 == 0d & CloseDn, STOCK, IF(DALDARA == 20d & A19 == 0d & CloseDn, STOCK, IF(DALDARA == 21d & A20 == 0d & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This is the rising or above-average case for up closes. It uses >= and == 1 where
            // AA1 uses < and == 0, so for any DALDARA from 1 to 21 each bar falls in exactly one of
            // AA1 to AA4.
            FormulaData AA3 = IF(DALDARA == 1d & Total >= REF(Total, 1d) & Closeup, STOCK, IF(DALDARA == 2d & A1 == 1d & Closeup, STOCK, IF(DALDARA == 3d & A2 == 1d & Closeup, STOCK, IF(DALDARA == 4d & A3 == 1d & Closeup, STOCK, IF(DALDARA == 5d & A4 == 1d & Closeup, STOCK, IF(DALDARA == 6d & A5 == 1d & Closeup, STOCK, IF(DALDARA == 7d & A6 == 1d & Closeup, STOCK, IF(DALDARA == 8d & A7 == 1d & Closeup, STOCK, IF(DALDARA == 9d & A8 == 1d & Closeup, STOCK, IF(DALDARA == 10d & A9 == 1d & Closeup, STOCK, IF(DALDARA == 11d & A10 == 1d & Closeup, STOCK, IF(DALDARA == 12d & A11 == 1d & Closeup, STOCK, IF(DALDARA == 13d & A12 == 1d & Closeup, STOCK, IF(DALDARA == 14d & A13 == 1d & Closeup, STOCK, IF(DALDARA == 15d & A14 == 1d & Closeup, STOCK, IF(DALDARA == 16d & A15 == 1d & Closeup, STOCK, IF(DALDARA == 17d & A16 == 1d & Closeup, STOCK, IF(DALDARA == 18d & A17 == 1d & Closeup, STOCK, IF(DALDARA == 19d & A18 == 1d & Closeup, STOCK, IF(DALDARA == 20d & A19 == 1d & Closeup, STOCK, IF(DALDARA == 21d & A20 == 1d & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // DALDARA 1 example: a count that rises from 11 to 12, or stays at 12, satisfies Total
            // >= REF(Total, 1) and colours an up bar here. A fall from 12 to 11 sends that bar to
            // AA1 instead.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close counterpart of AA3. AA1 and AA2 draw in dark red when the tested flag is
            // 0 or the count fell; AA3 and AA4 draw in blue otherwise.
            FormulaData AA4 = IF(DALDARA == 1d & Total >= REF(Total, 1d) & CloseDn, STOCK, IF(DALDARA == 2d & A1 == 1d & CloseDn, STOCK, IF(DALDARA == 3d & A2 == 1d & CloseDn, STOCK, IF(DALDARA == 4d & A3 == 1d & CloseDn, STOCK, IF(DALDARA == 5d & A4 == 1d & CloseDn, STOCK, IF(DALDARA == 6d & A5 == 1d & CloseDn, STOCK, IF(DALDARA == 7d & A6 == 1d & CloseDn, STOCK, IF(DALDARA == 8d & A7 == 1d & CloseDn, STOCK, IF(DALDARA == 9d & A8 == 1d & CloseDn, STOCK, IF(DALDARA == 10d & A9 == 1d & CloseDn, STOCK, IF(DALDARA == 11d & A10 == 1d & CloseDn, STOCK, IF(DALDARA == 12d & A11 == 1d & CloseDn, STOCK, IF(DALDARA == 13d & A12 == 1d & CloseDn, STOCK, IF(DALDARA == 14d & A13 == 1d & CloseDn, STOCK, IF(DALDARA == 15d & A14 == 1d & CloseDn, STOCK, IF(DALDARA == 16d & A15 == 1d & CloseDn, STOCK, IF(DALDARA == 17d & A16 == 1d & CloseDn, STOCK, IF(DALDARA == 18d & A17 == 1d & CloseDn, STOCK, IF(DALDARA == 19d & A18 == 1d & CloseDn, STOCK, IF(DALDARA == 20d & A19 == 1d & CloseDn, STOCK, IF(DALDARA == 21d & A20 == 1d & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the pivot ribbon: below PLmn red, at or above PLmx blue,
            // inside (or on PLmn) gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22d & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Example with PLmn 11 and PLmx 12: a close of 10.5 falls in AA5 or AA6 (red), 11.5 in
            // AA9 or AA10 (gold), and 12 or more in AA7 or AA8 (blue). Closeup picks the series
            // within each pair.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22d & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22d & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22d & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn equals PLmx and CLOSE >= PLmn & CLOSE < PLmx cannot hold,
            // so every bar is red or blue.
            FormulaData AA9 = IF(DALDARA == 22d & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22d & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three zones, with the min and max of Tenkan and Kijun as edges.
            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23d & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // Uses MnTK and MxTK as computed on the current bar, with no delay. The DALDARA 22
            // ribbon, by contrast, is built from averages that stop at the previous bar.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23d & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23d & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23d & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23d & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23d & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);

            // Only the series listed here are returned; the Tenkan, Kijun and Senkou lines, the
            // ordering score and the bias series serve only as inputs. Each AA series is NaN on
            // bars it does not colour, and all sixteen are NaN for any DALDARA outside 1 to 23.
            return new FormulaPackage(new FormulaData[]
            {
                midBollinger,
                hL,
                LL,
                HL2,
                LL2,
                Val7,
                Val6,
                Val5,
                Val4,
                Val3,
                Val2,
                Val1,
                Rgn1,
                Rgn2,
                Rgn3,
                Rgn4,
                Rgn5,
                Rgn6,
                DD,
                DD1,
                WD,
                PLRg1,
                PLRg2,
                AA1,
                AA2,
                AA3,
                AA4,
                AA5,
                AA6,
                AA7,
                AA8,
                AA9,
                AA10,
                AA11,
                AA12,
                AA13,
                AA14,
                AA15,
                AA16,


    }, "");
}

/// <summary>
/// Fixed display name returned through the base-class LongName property.
/// </summary>
public override string LongName
{
    get
    {
        return "Clouds";
    }
}

public override string Description
{
    get
    {
        return "";
    }
}
}
}
