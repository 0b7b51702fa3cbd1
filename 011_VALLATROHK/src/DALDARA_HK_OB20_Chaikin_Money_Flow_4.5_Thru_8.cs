/*
 * Draws a price-pane indicator in one Run pass that builds every series from bar data and returns
 * the ones to plot. It first draws a shifted typical-price average with two deviation bands. It
 * then ranks the close against four Ichimoku-style midpoint series, and the score of that order
 * decides whether seven stacked zones come from recent highs or from recent lows. A three-bar
 * pivot pair gets a rising or falling fill, and twenty money-flow flags of growing length are
 * counted. DALDARA then routes bar colouring through PaintBars to that count or to one flag, or
 * through direct IFs to the pivot pair or the Tenkan/Kijun range.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Windows;
using System.Drawing;
namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator on the price pane: a banded average, volatility zones chosen by an ordering score,
    /// a short pivot channel, and bar colouring picked by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Chaikin_Money_Flow_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Length of the typical-price average and of the close deviation, shared by all four band
        /// lines.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner band pair, HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer band pair, HL2 and LL2.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Look-back for Tenkan, the midpoint of the highest high and lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for Kijun; it is also the forward shift of both Senkou series and half the
        /// span of SenkouB's own midpoint.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When 0, Chikou is all NaN; any other value makes it the close shifted by -KIJUNPERIOD.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares this with exact integers, so a fractional value matches no mode and paints
        /// no bars.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers seven numeric parameters whose names correspond to the public fields above,
        /// which Run reads.
        /// </summary>
        public DALDARA_HK_OB20_Chaikin_Money_Flow_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.AMOUNT);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.AMOUNT);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.AMOUNT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.AMOUNT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.AMOUNT);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.AMOUNT);
            // DALDARA picks the bar-colouring mode: 1 uses the rise or fall of the money-flow count, 2
            // to 21 use one money-flow length each, 22 uses the pivot channel and 23 uses the
            // Tenkan/Kijun range. Any other value paints no bars.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.AMOUNT);
        }

        /// <summary>
        /// Builds every series as whole-bar expressions in one pass; the only class state it
        /// touches is DataProvider and the parameter fields.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price or volume series is used below.
            DataProvider = DP;

            // REF shifts the average back one bar, so bar 100 with BBN = 60 averages the typical
            // prices (H + L + C) / 3 of bars 40 to 99.
            FormulaData Mid = REF(MA((H + L + C) / 3, BBN), 1);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");
            // The deviation is of the close over BBN bars and is not shifted the way Mid is; with
            // Mid 100, deviation 2, PZ1 1 and PZ2 2, the four lines sit at 102, 98, 104 and 96.
            FormulaData BandHi1 = Mid + PZ1 * STDP(CLOSE, BBN);
            BandHi1.Name = "HL";
            BandHi1.SetAttrs("Width2,ColorBlack");
            FormulaData BandLo1 = Mid - PZ1 * STDP(CLOSE, BBN);
            BandLo1.Name = "LL";
            BandLo1.SetAttrs("Width2,ColorBlack");
            FormulaData BandHi2 = Mid + PZ2 * STDP(CLOSE, BBN);
            BandHi2.Name = "HL2";
            BandHi2.SetAttrs("Width2,ColorBlack");
            FormulaData BandLo2 = Mid - PZ2 * STDP(CLOSE, BBN);
            BandLo2.Name = "LL2";
            BandLo2.SetAttrs("Width2,ColorBlack");
            // Hides the value labels of the five band lines; the lines themselves are still
            // returned.
            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(BandHi1, false);
            SETTEXTVISIBLE(BandLo1, false);
            SETTEXTVISIBLE(BandHi2, false);
            SETTEXTVISIBLE(BandLo2, false);

            // Midpoint of the TENKANPERIOD-bar range: a highest high of 110 and a lowest low of
            // 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // REF moves both Senkou lines KIJUNPERIOD bars to the right, so bar t carries the
            // value computed at bar t minus KIJUNPERIOD.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the midpoint over twice KIJUNPERIOD, 52 bars at the default of 26,
            // before the same shift.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the Tenkan/Kijun range that DALDARA mode 23 compares the close
            // against.
            FormulaData MnTK = MIN(Tenkan, Kijun);

            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK= Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // The five ranked series, in score order, are SMA1 close, SMA2 Tenkan, SMA3 Kijun,
            // SMA4 SenkouA and SMA5 SenkouB; every score term below refers only to these names.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";

            // Each Con term is the fixed score of one complete strict order of SMA1 to SMA5, and 0
            // otherwise. Every term fixes the order of all five series, so terms with different
            // orders cannot hold on the same bar. Any tie between two series makes every term 0.
            // The order 1 > 2 > 3 > 4 > 5 scores the top value, 10.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // Each group sum keeps the group's score when one of its orders holds, because the
            // other terms in the group are 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";

            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";

            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            // The negative groups follow the same pattern with negative scores; ConM1A, for
            // example, holds for SenkouB > close > Kijun > Tenkan > SenkouA and gives -1.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";

            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            // The fully reversed order, SenkouB > SenkouA > Kijun > Tenkan > close, scores -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";

            // The ordering score for each bar, where only the term whose order holds is nonzero.
            // For example, close 105 > Tenkan 104 > Kijun 103 > SenkouB 102 > SenkouA 101 matches
            // Con9A and gives 9. An order that no term lists gives 0.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // AVTR and SD are the 20-bar mean and standard deviation of the two-bar range, which
            // is the higher high of the last two bars minus their lower low.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // The bull set, VALUE1 to VALUE7, takes the 20-bar highest of H minus AVTR plus k
            // times SD, for k from 3 down to -3. The bear set, VALUE8 to VALUE14, takes the 20-bar
            // lowest of L plus AVTR minus k times SD. Because SD is not negative, each bull line
            // is at or below the one before it and each bear line is at or above it. For one bar
            // with H 110, AVTR 4 and SD 1, the bull candidates run 109, 108, 107, 106, 105, 104
            // and 103.
            FormulaData VALUE7 = HHV(H - AVTR - 3 * SD, 20);     VALUE7.Name = "BLV7";
            FormulaData VALUE14 = LLV(L + AVTR + 3 * SD, 20);    VALUE14.Name = "BrV7";
            FormulaData VALUE6 = HHV(H - AVTR - 2 * SD, 20);     VALUE6.Name = "BLV6";
            FormulaData VALUE13 = LLV(L + AVTR + 2 * SD, 20);    VALUE13.Name = "BrV6";
            FormulaData VALUE5 = HHV(H - AVTR - SD, 20);         VALUE5.Name = "BLV5";
            FormulaData VALUE12 = LLV(L + AVTR + SD, 20);        VALUE12.Name = "BrV5";
            FormulaData VALUE4 = HHV(H - AVTR, 20);              VALUE4.Name = "BLV4";
            FormulaData VALUE11 = LLV(L + AVTR, 20);             VALUE11.Name = "BrV4";
            FormulaData VALUE3 = HHV(H - AVTR + SD, 20);         VALUE3.Name = "BLV3";
            FormulaData VALUE10 = LLV(L + AVTR - SD, 20);        VALUE10.Name = "BrV3";
            FormulaData VALUE2 = HHV(H - AVTR + 2 * SD, 20);     VALUE2.Name = "BLV2";
            FormulaData VALUE9 = LLV(L + AVTR - 2 * SD, 20);     VALUE9.Name = "BrV2";
            FormulaData VALUE1 = HHV(H - AVTR + 3 * SD, 20);     VALUE1.Name = "BLV1";
            FormulaData VALUE8 = LLV(L + AVTR - 3 * SD, 20);     VALUE8.Name = "BrV1";

            // Total here is still the ordering score; it is reassigned to the money-flow count
            // further down, so these IFs must stay above that reassignment. A score of 0,
            // including any tie, selects the bull set built from highs, and a negative score
            // selects the bear set built from lows.
            FormulaData VAL7 = IF(Total >= 0, VALUE7, VALUE14);
            VAL7.Name = "Val7";
            VAL7.SetAttrs("ColorBlack");
            FormulaData VAL6 = IF(Total >= 0, VALUE6, VALUE13);
            VAL6.Name = "Val6";
            VAL6.SetAttrs("ColorBlue");
            FormulaData VAL5 = IF(Total >= 0, VALUE5, VALUE12);
            VAL5.Name = "Val5";
            VAL5.SetAttrs("ColorCyan");
            FormulaData VAL4 = IF(Total >= 0, VALUE4, VALUE11);
            VAL4.Name = "Val4";
            VAL4.SetAttrs("ColorRed");
            FormulaData VAL3 = IF(Total >= 0, VALUE3, VALUE10);
            VAL3.Name = "Val3";
            VAL3.SetAttrs("ColorGreen");
            FormulaData VAL2 = IF(Total >= 0, VALUE2, VALUE9);
            VAL2.Name = "Val2";
            VAL2.SetAttrs("ColorLime");
            FormulaData VAL1 = IF(Total >= 0, VALUE1, VALUE8);
            VAL1.Name = "Val1";
            VAL1.SetAttrs("ColorGold");

            // Six fills, one between each pair of adjacent VAL lines, use the constant 1 as their
            // condition, while the pivot fills below use a comparison.
            FormulaData Fill1 = FILLRGN(1, VAL1, VAL2);
            Fill1.SetAttrs("Brush#45FFD700");
            FormulaData Fill2 = FILLRGN(1, VAL2, VAL3);
            Fill2.SetAttrs("Brush#55ADFF2F");
            FormulaData Fill3 = FILLRGN(1, VAL3, VAL4);
            Fill3.SetAttrs("Brush#35008000");
            FormulaData Fill4 = FILLRGN(1, VAL4, VAL5);
            Fill4.SetAttrs("Brush#30FF0000");
            FormulaData Fill5 = FILLRGN(1, VAL5, VAL6);
            Fill5.SetAttrs("Brush#2000FFFF");
            FormulaData Fill6 = FILLRGN(1, VAL6, VAL7);
            Fill6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(VAL7, false);
            SETTEXTVISIBLE(VAL6, false);
            SETTEXTVISIBLE(VAL5, false);
            SETTEXTVISIBLE(VAL4, false);
            SETTEXTVISIBLE(VAL3, false);
            SETTEXTVISIBLE(VAL2, false);
            SETTEXTVISIBLE(VAL1, false);

            // DD is the 3-bar typical-price average shifted back one bar, DD1 is DD one bar
            // further back, and WD is the 15-bar version with the same shift.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and lower of the last two DD values, which DALDARA mode
            // 22 compares the close against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The two fills use opposite strict comparisons, so a bar where DD equals DD1 gets
            // neither fill.
            FormulaData PivotUpFill = FILLRGN(DD > DD1, DD, DD1);
            PivotUpFill.SetAttrs("Brush#5000FF00");
            FormulaData PivotDnFill = FILLRGN(DD < DD1, DD, DD1);
            PivotDnFill.SetAttrs("Brush#80008000");

            FormulaData HiLo = HIGH - LOW;
            HiLo.Name = "D";
            // The close location times volume, ((C - L) - (H - C)) / (H - L) times V; H 12, L 10,
            // C 11.5 and V 1000 give (1.5 - 0.5) / 2 times 1000 = 500. Where the high equals the
            // low, the IF yields 0, so the zero divisor does not reach AD.
            FormulaData AD = IF(HiLo == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / HiLo * VOL);
            AD.Name = "AD";

            // Twenty volume averages, where index i has length 4 times (i + 1): 4, 8, up to 80
            // bars for MV[19].
            FormulaData[] MV = new FormulaData[20];
            for (int i = 0; i < MV.Length; i++)
            {
                MV[i] = MA(VOL, 4 * (i + 1));
                MV[i].Name = "MV" + (i + 1);
            }
            FormulaData[] Flow = new FormulaData[20];
            for (int i = 0; i < Flow.Length; i++)
            {
                // The flag is 1 when the average AD over the same length, divided by the average
                // volume, is zero or more, and 0 otherwise. A zero average volume forces the ratio
                // to 0, which also yields 1. Only the sign of the ratio matters.
                Flow[i] = IF(IF(MV[i] == 0, 0, MA(AD, 4 * (i + 1)) / MV[i]) >= 0, 1, 0);
                Flow[i].Name = "A" + (i + 1);
            }

            // Total is reused for a new quantity: the number of the twenty lengths whose flag is
            // 1, from 0 to 20, so 13 non-negative flows give 13. Every use of Total from here on,
            // including mode 1 in PaintBars, sees this count and not the ordering score.
            Total = Flow[0] + Flow[1];
            for (int i = 2; i < Flow.Length; i++)
                Total = Total + Flow[i];
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // CloseUp and CloseDn split bars by the prior close, and a repeated close counts as
            // up. Each colour pair below uses one of them, so a painted bar takes either the
            // white-brush style or the solid-brush style.
            FormulaData CloseUp = CLOSE >= REF(CLOSE, 1);
            CloseUp.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // AA1 and AA2 are the red pair, for a falling count in mode 1 or a 0 flag in modes 2
            // to 21. AA3 and AA4 are the blue pair, for a steady or rising count or a 1 flag.
            // Falling is strict, so an unchanged count paints blue, and a bar gets at most one of
            // these four layers.
            FormulaData AA1 = PaintBars(Total < REF(Total, 1), Flow, 0, CloseUp);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = PaintBars(Total < REF(Total, 1), Flow, 0, CloseDn);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = PaintBars(Total >= REF(Total, 1), Flow, 1, CloseUp);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = PaintBars(Total >= REF(Total, 1), Flow, 1, CloseDn);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The pivot-channel mode compares the close with the last two DD values: below PLmn is
            // red, at or above PLmx is blue, and between them (or on PLmn) is gold. A close
            // exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & CloseUp, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // The three zones cover every close, and within each zone the two layers differ only
            // in CloseUp versus CloseDn, so a bar in mode 22 lands in at most one of AA5 to AA10.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseUp, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The same three-way split applies against the Tenkan/Kijun range. A close exactly on
            // MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & CloseUp, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseUp, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK and the gold zone is empty, so mode 23
            // paints only red or blue.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value labels of all sixteen bar layers.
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

            // Series missing from this list, such as Tenkan, Kijun, the ordering score, Total and
            // the flow flags, are not returned and shape the output only through the series listed
            // here.
            return new FormulaPackage(new FormulaData[] {
                Mid, BandHi1, BandLo1, BandHi2, BandLo2,
                VAL7, VAL6, VAL5, VAL4, VAL3, VAL2, VAL1,
                Fill1, Fill2, Fill3, Fill4, Fill5, Fill6,
                DD, DD1, WD, PivotUpFill, PivotDnFill,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
                AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Builds one colour layer of bars. Mode 1 paints where totalCheck holds. Modes 2 to 21
        /// paint where the flag for length 4 * (DALDARA - 1) equals flagValue. A bar is painted only
        /// when it also matches closeDir, and is NaN (unpainted) otherwise.
        /// </summary>
        private FormulaData PaintBars(FormulaData totalCheck, FormulaData[] flags, double flagValue, FormulaData closeDir)
        {
            // NaN is the unpainted fallback, kept when no mode test passes.
            FormulaData result = double.NaN;
            // Each pass wraps the previous result in an IF. DALDARA can equal only one i + 2, so at
            // most one flag test ever applies, and the order of the loop does not change the
            // outcome. For example, DALDARA = 5 reads flags[3], the 16-bar flow.
            for (int i = flags.Length - 1; i >= 0; i--)
                result = IF(DALDARA == i + 2 & flags[i] == flagValue & closeDir, STOCK, result);
            // Mode 1 is tested last and wraps the loop's result; DALDARA == 1 never equals any i +
            // 2, so the two tests cannot both apply.
            return IF(DALDARA == 1 & totalCheck & closeDir, STOCK, result);
        }

        /// <summary>
        /// The display name returned to the host differs from the class name.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }


    }
}
