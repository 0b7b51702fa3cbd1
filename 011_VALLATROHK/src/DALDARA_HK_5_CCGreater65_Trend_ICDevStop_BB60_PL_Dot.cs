/*
 * Draws a chart overlay from price bars: a typical-price midline with two deviation envelopes,
 * seven stop-style levels that sit under or over price depending on a trend score, two short
 * moving-average lines with fills, and optionally recoloured bars. Run is the only working method.
 * It stores the data provider first, then builds each series as a whole-column expression, where
 * each block reads series made by earlier blocks. The trend score ranks the close against four
 * Ichimoku-style high/low midpoint lines, and its sign decides which side the seven levels are
 * drawn on. User settings live in the public fields, and DALDARA chooses which of three rules
 * colours the bars.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_5_CCGreater65_Trend_ICDevStop_BB60_PL_Dot : FormulaBase
    {
        /// <summary>
        /// Window length in bars for both the typical-price average behind MID and the close
        /// deviation that spaces the four envelope lines.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner pair HL/LL; with the default 1 and a deviation of
        /// 2.5, the lines sit 2.5 above and below MID.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer pair HL2/LL2; the default 2 puts them twice as far
        /// from MID as the inner pair at default settings.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window of the short high/low midpoint (Tenkan) that takes part in the trend ranking.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Run uses this in three ways: as the Kijun window, as the backward shift of both Senkou
        /// series, and doubled as the SenkouB window (26 gives 52).
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only the value 0 is tested. At 0 Chikou is all NaN; any other value fills it with the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colouring mode read when Run builds the AA series; the constructor registers it with
        /// default 1 inside 0 to 3.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each setting under its display name, followed by three numeric strings that
        /// read as default, lower and upper value; for example, Pz1 defaults to 1 within .8 to 3.
        /// </summary>
        public DALDARA_HK_5_CCGreater65_Trend_ICDevStop_BB60_PL_Dot()
        {
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Each var below holds a full series, and operators, IF, REF and the window functions
        /// combine series bar by bar, so no explicit loop over bars appears. The provider is
        /// assigned before any expression that reads HIGH, LOW, CLOSE or STOCK.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // REF(...,1) moves the BBN-bar mean of the typical price (H+L+C)/3 back one bar, so a
            // bar's midline does not include that bar.
            var MID = REF(MA((HIGH + LOW + CLOSE) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The STDP of CLOSE is not shifted, so the envelope width includes the current bar
            // while MID does not. With MID 100, deviation 3, PZ1 1 and PZ2 2, the lines are 103/97
            // and 106/94.
            var HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; with a 9-bar
            // high of 110 and low of 100 this gives 105. Kijun repeats this over KIJUNPERIOD bars.
            var Tenkan = (HHV(HIGH, TENKANPERIOD) + LLV(LOW, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(HIGH, KIJUNPERIOD) + LLV(LOW, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(CLOSE, -KIJUNPERIOD)); Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // REF by KIJUNPERIOD reads the Tenkan/Kijun average from 26 bars back, so the ranking
            // below compares today's close with a value formed that much earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Same construction as Kijun but over twice the window, and shifted back by
            // KIJUNPERIOD like SenkouA.
            var SenkouB = REF((HHV(HIGH, 2 * KIJUNPERIOD) + LLV(LOW, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Lower and upper of Tenkan and Kijun on each bar; mode 3 of the bar colouring uses
            // these as its band edges.
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // Ranking inputs: 1 is the close, 2 Tenkan, 3 Kijun, 4 SenkouA and 5 SenkouB. Every
            // Con test below refers only to these five aliases.
            var SMA1 = CLOSE; SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";
            // Each Con term tests one complete strict ordering of the five inputs and yields its
            // score or 0. P10 is the fully stacked order 1>2>3>4>5. All strict orderings tested in
            // this method are different, so at most one term can be non-zero on a bar.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C";
            // Example: close 105, Tenkan 104, Kijun 102, SenkouA 103 and SenkouB 100 give the
            // order 1>2>4>3>5. Only Con9D matches, so P9 becomes 9 and every other term stays 0.
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D";
            // Because the four orderings exclude one another, the sum is either 9 or 0, never a
            // multiple.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";
            // Scores fall off as the close drops below the Tenkan/Kijun lines or the Senkou pair
            // turns over. Here, for example, 2>1>5>3>4 earns 6 while 1>2>3>5>4 earned 9.
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); Con3J.Name = "Con3J";
            // P3 and P1 each combine ten orderings, the largest groups on the positive side. As
            // before, at most one of them fires, so P3 is 3 or 0.
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
            // Negative scores pair with reversed orders. For example, ConM9D (4>5>3>2>1) is Con9A
            // read backwards, and ConM1D (5>1>2>4>3) is Con1G read backwards.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
            // The fully reversed stack 5>4>3>2>1 is the mirror of P10 and the lowest score.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10";
            // The 114 orderings tested are all different and strict, so Tot is a single score from
            // -10 to 10. A tie between any two inputs, or one of the six strict orderings no term
            // covers (such as 1>5>4>3>2), leaves Tot at 0.
            var Tot = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Tot.Name = "Total";
            Tot.SetAttrs("Width2,ColorBlack");
            var RT = REF(Tot, 1); RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Mean over 20 bars of the two-bar range, which is the higher high of this bar and the
            // previous one minus the lower low. SD is the 20-bar standard deviation of that same
            // range.
            var AVTR = MA(HHV(HIGH, 2) - LLV(LOW, 2), 20); AVTR.Name = "AVTR";
            var SD = STD(HHV(HIGH, 2) - LLV(LOW, 2), 20); SD.Name = "SD";
            // The long side has seven levels, each the 20-bar highest of HIGH minus AVTR, offset
            // by k·SD for k from -3 (BLV7) to +3 (BLV1). With HIGH 110, AVTR 4 and SD 1 on the bar
            // holding each maximum, BLV7 is 103, BLV4 is 106 and BLV1 is 109.
            var BLV7 = HHV(HIGH - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            // The short side mirrors the long side with the 20-bar lowest of LOW plus AVTR. With
            // LOW 100, AVTR 4 and SD 1, BrV7 is 107, BrV4 is 104 and BrV1 is 101, so the 7 levels
            // lie farthest from price.
            var BrV7 = LLV(LOW + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            var BLV6 = HHV(HIGH - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            var BrV6 = LLV(LOW + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            var BLV5 = HHV(HIGH - AVTR - SD, 20); BLV5.Name = "BLV5";
            var BrV5 = LLV(LOW + AVTR + SD, 20); BrV5.Name = "BrV5";
            var BLV4 = HHV(HIGH - AVTR, 20); BLV4.Name = "BLV4";
            var BrV4 = LLV(LOW + AVTR, 20); BrV4.Name = "BrV4";
            var BLV3 = HHV(HIGH - AVTR + SD, 20); BLV3.Name = "BLV3";
            var BrV3 = LLV(LOW + AVTR - SD, 20); BrV3.Name = "BrV3";
            var BLV2 = HHV(HIGH - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            var BrV2 = LLV(LOW + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            var BLV1 = HHV(HIGH - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            var BrV1 = LLV(LOW + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";
            // Tot >= 0 picks the long-side level, so a zero score from a tie or an uncovered
            // ordering counts as long. When Tot changes sign, all seven Val lines jump to the
            // other side of price on the same bar.
            var Val7 = IF(Tot >= 0, BLV7, BrV7); Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Tot >= 0, BLV6, BrV6); Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Tot >= 0, BLV5, BrV5); Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Tot >= 0, BLV4, BrV4); Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            var Val3 = IF(Tot >= 0, BLV3, BrV3); Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Tot >= 0, BLV2, BrV2); Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            var Val1 = IF(Tot >= 0, BLV1, BrV1); Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // A condition of 1 makes each fill cover every bar between two adjacent levels, giving
            // six stacked zones from Val1–Val2 out to Val6–Val7. The Brush strings set their
            // colours.
            var FL1 = FILLRGN(1, Val1, Val2); FL1.SetAttrs("Brush#45FFD700");
            var FL2 = FILLRGN(1, Val2, Val3); FL2.SetAttrs("Brush#55ADFF2F");
            var FL3 = FILLRGN(1, Val3, Val4); FL3.SetAttrs("Brush#35008000");
            var FL4 = FILLRGN(1, Val4, Val5); FL4.SetAttrs("Brush#30FF0000");
            var FL5 = FILLRGN(1, Val5, Val6); FL5.SetAttrs("Brush#2000FFFF");
            var FL6 = FILLRGN(1, Val6, Val7); FL6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // DD is the previous bar's 3-bar mean of the typical price, and DD1 is DD one bar
            // further back, so it lags two bars overall. WD uses the same construction over 15
            // bars.
            var DD = REF(MA((HIGH + LOW + CLOSE) / 3, 3), 1); DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((HIGH + LOW + CLOSE) / 3, 15), 1); WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD and DD1 per bar; mode 2 of the bar colouring compares the
            // close against these edges.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The two fills share the DD/DD1 gap but use opposite conditions, so rising and
            // falling stretches get different shades. On bars where DD equals DD1, neither fills.
            var PL1 = FILLRGN((DD > DD1), DD, DD1); PL1.SetAttrs("Brush#5000FF00");
            var PL2 = FILLRGN((DD < DD1), DD, DD1); PL2.SetAttrs("Brush#80008000");
            // Midpoint of the bar, used only as the input to the 65-bar average in Sys.
            var Price = (HIGH + LOW) / 2; Price.Name = "Price";
            // SUM counts over 5 bars how often the comparison held, from 0 to 5, so > 4 requires
            // all five. Five closes under the 65-bar average of Price give -1, four under and one
            // over give 0, and a close equal to the average counts toward neither test.
            var Sys = IF(
                SUM(CLOSE < MA(Price, 65), 5) > 4,
                -1,
                IF(
                SUM(CLOSE > MA(Price, 65), 5) > 4,
                1,
                0)
                );
            Sys.Name = "Sys";
            Sys.SetAttrs("Colorstick");
            // Closeup uses >= and CloseDn uses <, so an unchanged close counts as up. On a bar
            // with a previous close exactly one of them holds, which keeps each colour's hollow
            // and filled AA series apart.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // DALDARA picks the bar-colouring mode. 1 uses Sys, 2 uses the DD/DD1 pair and 3 uses
            // Tenkan/Kijun. Any other value leaves every AA series NaN, so no bars are coloured.
            // Within a mode, red means below, blue means at or above, and gold means in between. A
            // hollow white body marks an up close.
            var AA1 = IF((DALDARA == 1) & Sys == -1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF((DALDARA == 1) & Sys == -1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF((DALDARA == 1) & Sys == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF((DALDARA == 1) & Sys == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA5 = IF((DALDARA == 1) & Sys == 0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA6 = IF((DALDARA == 1) & Sys == 0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // CLOSE < PLmn, CLOSE >= PLmx and the range between them cover every close exactly
            // once. With DD 101 and DD1 99, a close of 98 is red, 100 is gold and 101 is blue.
            // When DD equals DD1 the middle range is empty, and each bar is red or blue.
            var AA7 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA8 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA9 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA11 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA12 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Same three-way split as mode 2, but with MnTK and MxTK as the edges. With Tenkan 105
            // and Kijun 102, a close of 103 falls in the gold range and 105 in the blue.
            var AA13 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA14 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA15 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA17 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA18 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);

            // Only the series listed here are output. Tot, Sys and the Ichimoku-style lines feed
            // the choice of Val side and AA colour without being output themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FL1, FL2, FL3, FL4, FL5, FL6, DD, DD1, WD, PL1, PL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }

        /// <summary>
        /// Fixed display name; it does not change with any parameter value.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
