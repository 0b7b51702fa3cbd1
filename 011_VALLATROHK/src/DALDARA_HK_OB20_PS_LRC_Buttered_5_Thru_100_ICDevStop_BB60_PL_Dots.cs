/*
 * Run turns one provider's price bars into a fixed list of plotted series in a single straight
 * pass. A score from the ordering of close, Tenkan, Kijun and the two shifted Senkou lines
 * decides, bar by bar, whether the seven stop levels come from the bullish or the bearish
 * formulas. Twenty Butterworth-versus-LRC pairs then produce 0/1 flags, and their sum overwrites
 * Total. The DALDARA parameter picks which flag, count, envelope or Tenkan/Kijun rule colours the
 * price bars. Because Total is reused, the stops must be built before the count and the bar series
 * after it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart indicator that draws deviation bands around a lagged typical-price midline, seven
    /// volatility stop levels with fills, a short pivot ribbon, and price bars coloured by the DALDARA
    /// mode.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_PS_LRC_Buttered_5_Thru_100_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window for both the typical-price average behind MID and the close deviation that sets
        /// every band width, so changing it moves the midline and all four bands together.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the BBN-bar close deviation for the inner pair HL and LL. With MID at 100,
        /// a deviation of 2 and PZ1 at 1, they sit at 102 and 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2. With the same deviation of 2 and PZ2 at 2,
        /// they sit at 104 and 96.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Lookback for Tenkan's highest-high/lowest-low midpoint, which feeds the ordering score,
        /// SenkouA and the mode 23 envelope.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. It also sets how many bars both Senkou lines are shifted and half of
        /// SenkouB's window, so at 26 SenkouB spans 52 bars and both Senkou lines read from 26 bars
        /// back.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only tests this for equality with 0. At 0 every Chikou value is NaN, and any other
        /// value gives the close referenced with an offset of -KIJUNPERIOD.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared as a double with exact equality against whole numbers in every AA series, so
        /// the selector must land on one of those values to paint anything.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs by name, each with three numeric strings. The registered
        /// names differ in case from the fields, for example "Pz1" against PZ1 and "Chikou_Plt"
        /// against CHIKOU_PLT.
        /// </summary>
        public DALDARA_HK_OB20_PS_LRC_Buttered_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            // Nothing in Run keeps PZ1 below PZ2. If PZ1 is set higher, HL ends up above HL2 and
            // LL below LL2, so the inner and outer pairs swap places.
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            // Registered with the strings 0, 0 and 1. Because Run only checks whether the value
            // equals 0, any nonzero value behaves the same.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            // DALDARA picks the bar-colour mode used in Run. 1 follows the bullish count, 2 to 21
            // follow one filter/regression pair each, 22 uses the short pivot envelope, and 23
            // uses Tenkan/Kijun. Any other value paints no bars.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
        }

        /// <summary>
        /// Builds every series in one pass with no loops or C# branches of its own. Every
        /// bar-by-bar choice goes through IF, so parameter values change what the returned series
        /// contain but never which series are returned or their order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, so the provider is in place before any price series such as H, L, C,
            // OPEN or CLOSE is read further down.
            DataProvider = DP;
            // Typical price (H+L+C)/3 averaged over BBN bars, then shifted one bar back so that
            // today's bar is not part of its own midline. With BBN at 3 and typical prices 10, 11,
            // 12 and 13, the fourth bar's MID is (10+11+12)/3 = 11.
            FormulaData MID = REF(MA(((H + L) + C) / 3.0, BBN), 1.0);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted, unlike MID. On a given bar the width uses closes
            // up to that bar, while the centre stops one bar earlier. HL and LL are symmetric
            // about MID by the same PZ1 multiple.
            FormulaData HL = MID + (PZ1 * STDP(CLOSE, BBN));
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - (PZ1 * STDP(CLOSE, BBN));
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Same construction with PZ2. Since both pairs share MID and the same deviation, the
            // gap between HL and HL2 is always (PZ2 - PZ1) times that deviation, for example 1 × 2
            // = 2 price units at the default multipliers.
            FormulaData HL2 = MID + (PZ2 * STDP(CLOSE, BBN));
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - (PZ2 * STDP(CLOSE, BBN));
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. If the last 9
            // bars reach a high of 110 and a low of 100, Tenkan is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over the longer KIJUNPERIOD window, so with the usual 9 and 26 Kijun
            // moves more slowly than Tenkan.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The condition is a single number rather than a series, so the choice is the same on
            // every bar: all NaN when CHIKOU_PLT is 0, otherwise the referenced close on every
            // bar.
            FormulaData Chikou = IF(CHIKOU_PLT == 0.0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun referenced KIJUNPERIOD bars back. At 26, the value on a
            // bar is (Tenkan+Kijun)/2 from 26 bars earlier, so the first 26 bars have no earlier
            // value to draw on.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice the Kijun window, then shifted by KIJUNPERIOD like SenkouA. At
            // 26, each value comes from a 52-bar high/low range that ended 26 bars earlier.
            FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Lower and upper of Tenkan and Kijun, used only by mode 23. When the two lines are
            // equal, MnTK equals MxTK and the gold zone between them is empty.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SMA1 to SMA5 map to close, Tenkan, Kijun, SenkouA and SenkouB in that order. Every
            // score test below compares only these five, so changing what any of them holds
            // changes every score term.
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
            // Alignment score from the relative order of five lines: close, Tenkan, Kijun, SenkouA
            // and SenkouB. Every test uses strict '>', so each test names one full ordering and at
            // most one can hold on a bar. The score runs from +10 (close > Tenkan > Kijun >
            // SenkouA > SenkouB) down to -10 (the exact reverse). The listed orderings total 114
            // of the 120 possible. Any ordering not listed, and any bar where two lines are equal,
            // leaves every term 0, so Total is 0 there.
            FormulaData P10 = IF((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5), 10.0, 0.0);
            P10.Name = "P10";
            // Each 9-point test is the +10 ordering with one neighbouring pair swapped: Con9A
            // swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps close and
            // Tenkan, and Con9D swaps Kijun and SenkouA. These four are every such single swap.
            FormulaData Con9A = IF((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4), 9.0, 0.0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5), 9.0, 0.0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5), 9.0, 0.0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5), 9.0, 0.0);
            Con9D.Name = "Con9D";
            // At most one of the four Con9 tests can hold on a bar, so P9 is either 0 or 9, never
            // 18 or more. The same holds for every other P and M sum below.
            FormulaData P9 = (((Con9A + Con9B) + Con9C) + Con9D);
            P9.Name = "P9";
            // Each 8-point test swaps two separate neighbouring pairs of the +10 ordering. Con8A
            // swaps Tenkan/Kijun and SenkouA/SenkouB, Con8B swaps close/Tenkan and
            // SenkouA/SenkouB, and Con8C swaps close/Tenkan and Kijun/SenkouA. These three are
            // every such double swap.
            FormulaData Con8A = IF((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4), 8.0, 0.0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4), 8.0, 0.0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5), 8.0, 0.0);
            Con8C.Name = "Con8C";
            FormulaData P8 = ((Con8A + Con8B) + Con8C);
            P8.Name = "P8";
            // From 7 points down the listed orderings follow no single swap rule, so each test has
            // to be read as its own full ordering. Adding a new ordering here without removing a
            // listed one would leave two tests able to hold on the same bar.
            FormulaData Con7A = IF((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4), 7.0, 0.0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5), 7.0, 0.0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5), 7.0, 0.0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3), 7.0, 0.0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5), 7.0, 0.0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5), 7.0, 0.0);
            Con7F.Name = "Con7F";
            FormulaData P7 = ((((((Con7A + Con7B) + Con7C) + Con7D) + Con7E) + Con7F));
            P7.Name = "P7";
            FormulaData Con6A = IF((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4), 6.0, 0.0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4), 6.0, 0.0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4), 6.0, 0.0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5), 6.0, 0.0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3), 6.0, 0.0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5), 6.0, 0.0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3), 6.0, 0.0);
            Con6G.Name = "Con6G";
            FormulaData P6 = ((((((Con6A + Con6B) + Con6C) + Con6D) + Con6E) + Con6F) + Con6G);
            P6.Name = "P6";
            FormulaData Con5A = IF((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4), 5.0, 0.0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4), 5.0, 0.0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3), 5.0, 0.0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5), 5.0, 0.0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3), 5.0, 0.0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5), 5.0, 0.0);
            Con5F.Name = "Con5F";
            FormulaData P5 = ((((((Con5A + Con5B) + Con5C) + Con5D) + Con5E) + Con5F));
            P5.Name = "P5";
            FormulaData Con4A = IF((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA4), 4.0, 0.0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2), 4.0, 0.0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((((SMA2 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5), 4.0, 0.0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5), 4.0, 0.0);
            Con4D.Name = "Con4D";
            FormulaData P4 = (((Con4A + Con4B) + Con4C) + Con4D);
            P4.Name = "P4";
            FormulaData Con3A = IF((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4), 3.0, 0.0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4), 3.0, 0.0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3), 3.0, 0.0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2), 3.0, 0.0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5), 3.0, 0.0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA2), 3.0, 0.0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3), 3.0, 0.0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5), 3.0, 0.0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF((((SMA4 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5), 3.0, 0.0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5), 3.0, 0.0);
            Con3J.Name = "Con3J";
            FormulaData P3 = (((((((((Con3A + Con3B) + Con3C) + Con3D) + Con3E) + Con3F) + Con3G) + Con3H) + Con3I) + Con3J);
            P3.Name = "P3";
            FormulaData Con2A = IF((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4), 2.0, 0.0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4), 2.0, 0.0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2), 2.0, 0.0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3), 2.0, 0.0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5), 2.0, 0.0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3), 2.0, 0.0);
            Con2F.Name = "Con2F";
            FormulaData P2 = (((((Con2A + Con2B) + Con2C) + Con2D) + Con2E) + Con2F);
            P2.Name = "P2";
            FormulaData Con1A = IF((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4), 1.0, 0.0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2), 1.0, 0.0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3), 1.0, 0.0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2), 1.0, 0.0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF((((SMA1 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3), 1.0, 0.0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2), 1.0, 0.0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA5), 1.0, 0.0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3), 1.0, 0.0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5), 1.0, 0.0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5), 1.0, 0.0);
            Con1J.Name = "Con1J";
            FormulaData P1 = ((((((((((Con1A + Con1B) + Con1C) + Con1D) + Con1E) + Con1F) + Con1G) + Con1H) + Con1I) + Con1J));
            P1.Name = "P1";
            // The negative groups start here. Each M test is built with SenkouB or SenkouA ranked
            // above close, so the score falls below zero as price and the fast lines drop under
            // the shifted cloud lines.
            FormulaData ConM1A = IF((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4), -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4), -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4), -1.0, 0.0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF((((SMA5 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3), -1.0, 0.0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1), -1.0, 0.0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA1), -1.0, 0.0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3), -1.0, 0.0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1), -1.0, 0.0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2), -1.0, 0.0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3), -1.0, 0.0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ((((((((((ConM1A + ConM1B) + ConM1C) + ConM1D) + ConM1E) + ConM1F) + ConM1G) + ConM1H) + ConM1I) + ConM1J));
            M1.Name = "M1";
            FormulaData ConM2A = IF((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3), -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4), -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1), -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3), -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2), -2.0, 0.0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2), -2.0, 0.0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = (((((ConM2A + ConM2B) + ConM2C) + ConM2D) + ConM2E) + ConM2F);
            M2.Name = "M2";
            FormulaData ConM3A = IF((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA4), -3.0, 0.0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4), -3.0, 0.0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2), -3.0, 0.0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF((((SMA2 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1), -3.0, 0.0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2), -3.0, 0.0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3), -3.0, 0.0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1), -3.0, 0.0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1), -3.0, 0.0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3), -3.0, 0.0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1), -3.0, 0.0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ((((((((((ConM3A + ConM3B) + ConM3C) + ConM3D) + ConM3E) + ConM3F) + ConM3G) + ConM3H) + ConM3I) + ConM3J));
            M3.Name = "M3";
            FormulaData ConM4A = IF((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4), -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA2), -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1), -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF((((SMA4 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1), -4.0, 0.0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = (((ConM4A + ConM4B) + ConM4C) + ConM4D);
            M4.Name = "M4";
            FormulaData ConM5A = IF((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2), -5.0, 0.0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1), -5.0, 0.0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3), -5.0, 0.0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2), -5.0, 0.0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3), -5.0, 0.0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1), -5.0, 0.0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ((((((ConM5A + ConM5B) + ConM5C) + ConM5D) + ConM5E) + ConM5F));
            M5.Name = "M5";
            FormulaData ConM6A = IF((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1), -6.0, 0.0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2), -6.0, 0.0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1), -6.0, 0.0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3), -6.0, 0.0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2), -6.0, 0.0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2), -6.0, 0.0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3), -6.0, 0.0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = (((((((ConM6A + ConM6B) + ConM6C) + ConM6D) + ConM6E) + ConM6F) + ConM6G));
            M6.Name = "M6";
            FormulaData ConM7A = IF((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1), -7.0, 0.0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1), -7.0, 0.0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1), -7.0, 0.0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2), -7.0, 0.0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3), -7.0, 0.0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1), -7.0, 0.0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ((((((ConM7A + ConM7B) + ConM7C) + ConM7D) + ConM7E) + ConM7F));
            M7.Name = "M7";
            // Mirror of the 8-point group taken from the -10 ordering. ConM8A swaps SenkouA/Kijun
            // and Tenkan/close, ConM8B swaps SenkouB/SenkouA and Kijun/Tenkan, and ConM8C swaps
            // SenkouB/SenkouA and Tenkan/close.
            FormulaData ConM8A = IF((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2), -8.0, 0.0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1), -8.0, 0.0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2), -8.0, 0.0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ((ConM8A + ConM8B) + ConM8C);
            M8.Name = "M8";
            // Each -9 test is the full reversal with one neighbouring pair swapped, matching the
            // four 9-point tests in reverse.
            FormulaData ConM9A = IF((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1), -9.0, 0.0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1), -9.0, 0.0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2), -9.0, 0.0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1), -9.0, 0.0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = (((ConM9A + ConM9B) + ConM9C) + ConM9D);
            M9.Name = "M9";
            // Only the full reversal scores -10. For example SenkouB 110, SenkouA 108, Kijun 106,
            // Tenkan 104 and close 102 gives M10 = -10 and every other term 0.
            FormulaData M10 = IF((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1), -10.0, 0.0);
            M10.Name = "M10";
            // Because at most one test fires, this sum equals that test's value. With close 105,
            // Tenkan 104, Kijun 103, SenkouA 101 and SenkouB 102, only Con9A holds, so Total is 9.
            // This value is what the Val1 to Val7 selections read.
            FormulaData Total = (((((((((((((((((((P10 + P9) + P8) + P7) + P6) + P5) + P4) + P3) + P2) + P1) + M10) + M9) + M8) + M7) + M6) + M5) + M4) + M3) + M2) + M1);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Previous bar's alignment score, taken while Total still holds the score and not the
            // later pair count.
            FormulaData RT = REF(Total, 1.0);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // HHV(H,2)-LLV(L,2) is the range covering this bar and the one before. With highs 105
            // and 103 and lows 100 and 98, it is 105 - 98 = 7. AVTR averages that two-bar range
            // over 20 bars.
            FormulaData AVTR = MA((HHV(H, 2.0) - LLV(L, 2.0)), 20.0);
            AVTR.Name = "AVTR";
            // Spread of the same two-bar range over 20 bars. Every stop level adds or subtracts a
            // multiple of this to the AVTR offset.
            FormulaData SD = STD((HHV(H, 2.0) - LLV(L, 2.0)), 20.0);
            SD.Name = "SD";
            // Bullish levels take the 20-bar highest value of H - AVTR ± k·SD, so they can only
            // rise while the high keeps climbing and fall back only once older values leave the
            // window. With H 110, AVTR 4 and SD 1, the per-bar input is 103 for BLV7, 106 for BLV4
            // and 109 for BLV1.
            FormulaData BLV7 = HHV((H - AVTR) - (3.0 * SD), 20.0);
            BLV7.Name = "BLV7";
            // Bearish levels mirror the bullish ones, taking the 20-bar lowest value of L + AVTR ±
            // k·SD above price. BrV7, with +3·SD, is the farthest above and BrV1, with -3·SD, the
            // closest.
            FormulaData BrV7 = LLV((L + AVTR) + (3.0 * SD), 20.0);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV((H - AVTR) - (2.0 * SD), 20.0);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV((L + AVTR) + (2.0 * SD), 20.0);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV((H - AVTR) - (1.0 * SD), 20.0);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV((L + AVTR) + (1.0 * SD), 20.0);
            BrV5.Name = "BrV5";
            // The level with no SD term sits in the middle of the seven, so it splits the six
            // fills into three on each side.
            FormulaData BLV4 = HHV(H - AVTR, 20.0);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20.0);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV((H - AVTR) + (1.0 * SD), 20.0);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV((L + AVTR) - (1.0 * SD), 20.0);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV((H - AVTR) + (2.0 * SD), 20.0);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV((L + AVTR) - (2.0 * SD), 20.0);
            BrV2.Name = "BrV2";
            // A standard deviation is never negative, so on each bar H - AVTR + 3·SD is at least H
            // - AVTR - 3·SD. Taking the 20-bar highest keeps that order, which means BLV1 ≥ BLV2 ≥
            // … ≥ BLV7, and likewise BrV7 ≥ … ≥ BrV1, so each fill spans neighbouring levels.
            FormulaData BLV1 = HHV((H - AVTR) + (3.0 * SD), 20.0);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV((L + AVTR) - (3.0 * SD), 20.0);
            BrV1.Name = "BrV1";
            // Total here is still the alignment score. A score of 0, which includes ties and any
            // unlisted ordering, falls on the bullish side, so BLV7 is shown. Only scores of -1 to
            // -10 switch to BrV7.
            FormulaData Val7 = IF(Total >= 0.0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0.0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0.0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0.0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0.0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0.0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0.0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // A constant condition of 1.0 means this region between Val1 and Val2 is filled on
            // every bar. It flips sides with the Val lines whenever the score changes sign.
            FormulaData F1 = FILLRGN(1.0, Val1, Val2);
            F1.SetAttrs("Brush#45FFD700");
            FormulaData F2 = FILLRGN(1.0, Val2, Val3);
            F2.SetAttrs("Brush#55ADFF2F");
            FormulaData F3 = FILLRGN(1.0, Val3, Val4);
            F3.SetAttrs("Brush#35008000");
            FormulaData F4 = FILLRGN(1.0, Val4, Val5);
            F4.SetAttrs("Brush#30FF0000");
            FormulaData F5 = FILLRGN(1.0, Val5, Val6);
            F5.SetAttrs("Brush#2000FFFF");
            // Last of the six fills, pairing each Val line with its neighbour, so the seven levels
            // produce exactly six shaded bands.
            FormulaData F6 = FILLRGN(1.0, Val6, Val7);
            F6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // DD is the 3-bar typical-price average lagged one bar, and DD1 is DD lagged one more
            // bar. PLmx and PLmn form the envelope of the two, which the DALDARA 22 mode compares the
            // close against.
            FormulaData DD = REF(MA(((H + L) + C) / 3.0, 3.0), 1.0);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1.0);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar typical-price average shifted one bar, built like MID and DD but with its
            // own fixed window. It is only drawn and is never compared in any bar mode.
            FormulaData WD = REF(MA(((H + L) + C) / 3.0, 15.0), 1.0);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DD1 is DD one bar earlier, so DD > DD1 means DD rose on this bar. F7 shades rising
            // stretches and F8 falling ones. When DD equals DD1, neither condition holds and
            // nothing is shaded.
            FormulaData F7 = FILLRGN(DD > DD1, DD, DD1);
            F7.SetAttrs("Brush#5000FF00");
            FormulaData F8 = FILLRGN(DD < DD1, DD, DD1);
            F8.SetAttrs("Brush#80008000");
            // Twenty filters of the open/close midpoint with periods from 5 to 100 in steps of 5.
            // Each Bk is compared only with LRC(C) of the same period, 5k.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 5.0);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 10.0);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 15.0);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 20.0);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 25.0);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 30.0);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 35.0);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 40.0);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 45.0);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 50.0);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 55.0);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 60.0);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 65.0);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 70.0);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 75.0);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 80.0);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 85.0);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 90.0);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 95.0);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2.0), 100.0);
            B20.Name = "B20";
            // D and E use strict comparisons. On a bar where LRC(C, 5) equals B1, both are false,
            // which leaves the choice in A1 to earlier bars.
            FormulaData D1 = LRC(C, 5.0) > B1;
            D1.Name = "D1";
            FormulaData E1 = LRC(C, 5.0) < B1;
            E1.Name = "E1";
            FormulaData D2 = LRC(C, 10.0) > B2;
            D2.Name = "D2";
            FormulaData E2 = LRC(C, 10.0) < B2;
            E2.Name = "E2";
            FormulaData D3 = LRC(C, 15.0) > B3;
            D3.Name = "D3";
            FormulaData E3 = LRC(C, 15.0) < B3;
            E3.Name = "E3";
            FormulaData D4 = LRC(C, 20.0) > B4;
            D4.Name = "D4";
            FormulaData E4 = LRC(C, 20.0) < B4;
            E4.Name = "E4";
            FormulaData D5 = LRC(C, 25.0) > B5;
            D5.Name = "D5";
            FormulaData E5 = LRC(C, 25.0) < B5;
            E5.Name = "E5";
            FormulaData D6 = LRC(C, 30.0) > B6;
            D6.Name = "D6";
            FormulaData E6 = LRC(C, 30.0) < B6;
            E6.Name = "E6";
            FormulaData D7 = LRC(C, 35.0) > B7;
            D7.Name = "D7";
            FormulaData E7 = LRC(C, 35.0) < B7;
            E7.Name = "E7";
            FormulaData D8 = LRC(C, 40.0) > B8;
            D8.Name = "D8";
            FormulaData E8 = LRC(C, 40.0) < B8;
            E8.Name = "E8";
            FormulaData D9 = LRC(C, 45.0) > B9;
            D9.Name = "D9";
            FormulaData E9 = LRC(C, 45.0) < B9;
            E9.Name = "E9";
            FormulaData D10 = LRC(C, 50.0) > B10;
            D10.Name = "D10";
            FormulaData E10 = LRC(C, 50.0) < B10;
            E10.Name = "E10";
            FormulaData D11 = LRC(C, 55.0) > B11;
            D11.Name = "D11";
            FormulaData E11 = LRC(C, 55.0) < B11;
            E11.Name = "E11";
            FormulaData D12 = LRC(C, 60.0) > B12;
            D12.Name = "D12";
            FormulaData E12 = LRC(C, 60.0) < B12;
            E12.Name = "E12";
            FormulaData D13 = LRC(C, 65.0) > B13;
            D13.Name = "D13";
            FormulaData E13 = LRC(C, 65.0) < B13;
            E13.Name = "E13";
            FormulaData D14 = LRC(C, 70.0) > B14;
            D14.Name = "D14";
            FormulaData E14 = LRC(C, 70.0) < B14;
            E14.Name = "E14";
            FormulaData D15 = LRC(C, 75.0) > B15;
            D15.Name = "D15";
            FormulaData E15 = LRC(C, 75.0) < B15;
            E15.Name = "E15";
            FormulaData D16 = LRC(C, 80.0) > B16;
            D16.Name = "D16";
            FormulaData E16 = LRC(C, 80.0) < B16;
            E16.Name = "E16";
            FormulaData D17 = LRC(C, 85.0) > B17;
            D17.Name = "D17";
            FormulaData E17 = LRC(C, 85.0) < B17;
            E17.Name = "E17";
            FormulaData D18 = LRC(C, 90.0) > B18;
            D18.Name = "D18";
            FormulaData E18 = LRC(C, 90.0) < B18;
            E18.Name = "E18";
            FormulaData D19 = LRC(C, 95.0) > B19;
            D19.Name = "D19";
            FormulaData E19 = LRC(C, 95.0) < B19;
            E19.Name = "E19";
            FormulaData D20 = LRC(C, 100.0) > B20;
            D20.Name = "D20";
            FormulaData E20 = LRC(C, 100.0) < B20;
            E20.Name = "E20";
            // A1 is 1 when the last bar with LRC above B1 is more recent than the last bar with
            // LRC below it. If D1 last held 2 bars ago and E1 5 bars ago, 2 < 5 gives 1. The flag
            // then holds until E1 fires, even across bars where the two lines are equal.
            FormulaData A1 = IF(BARSSINCE(D1) < BARSSINCE(E1), 1.0, 0.0);
            A1.Name = "A1";
            FormulaData A2 = IF(BARSSINCE(D2) < BARSSINCE(E2), 1.0, 0.0);
            A2.Name = "A2";
            FormulaData A3 = IF(BARSSINCE(D3) < BARSSINCE(E3), 1.0, 0.0);
            A3.Name = "A3";
            FormulaData A4 = IF(BARSSINCE(D4) < BARSSINCE(E4), 1.0, 0.0);
            A4.Name = "A4";
            FormulaData A5 = IF(BARSSINCE(D5) < BARSSINCE(E5), 1.0, 0.0);
            A5.Name = "A5";
            FormulaData A6 = IF(BARSSINCE(D6) < BARSSINCE(E6), 1.0, 0.0);
            A6.Name = "A6";
            FormulaData A7 = IF(BARSSINCE(D7) < BARSSINCE(E7), 1.0, 0.0);
            A7.Name = "A7";
            FormulaData A8 = IF(BARSSINCE(D8) < BARSSINCE(E8), 1.0, 0.0);
            A8.Name = "A8";
            FormulaData A9 = IF(BARSSINCE(D9) < BARSSINCE(E9), 1.0, 0.0);
            A9.Name = "A9";
            // Mode n reads A(n-1), whose period is 5·(n-1). DALDARA 11 therefore reads A10, the
            // 50-bar pair, and DALDARA 5 reads A4, the 20-bar pair.
            FormulaData A10 = IF(BARSSINCE(D10) < BARSSINCE(E10), 1.0, 0.0);
            A10.Name = "A10";
            FormulaData A11 = IF(BARSSINCE(D11) < BARSSINCE(E11), 1.0, 0.0);
            A11.Name = "A11";
            FormulaData A12 = IF(BARSSINCE(D12) < BARSSINCE(E12), 1.0, 0.0);
            A12.Name = "A12";
            FormulaData A13 = IF(BARSSINCE(D13) < BARSSINCE(E13), 1.0, 0.0);
            A13.Name = "A13";
            FormulaData A14 = IF(BARSSINCE(D14) < BARSSINCE(E14), 1.0, 0.0);
            A14.Name = "A14";
            FormulaData A15 = IF(BARSSINCE(D15) < BARSSINCE(E15), 1.0, 0.0);
            A15.Name = "A15";
            FormulaData A16 = IF(BARSSINCE(D16) < BARSSINCE(E16), 1.0, 0.0);
            A16.Name = "A16";
            FormulaData A17 = IF(BARSSINCE(D17) < BARSSINCE(E17), 1.0, 0.0);
            A17.Name = "A17";
            FormulaData A18 = IF(BARSSINCE(D18) < BARSSINCE(E18), 1.0, 0.0);
            A18.Name = "A18";
            FormulaData A19 = IF(BARSSINCE(D19) < BARSSINCE(E19), 1.0, 0.0);
            A19.Name = "A19";
            FormulaData A20 = IF(BARSSINCE(D20) < BARSSINCE(E20), 1.0, 0.0);
            A20.Name = "A20";
            // Total is reassigned here as a count of how many of the 20 filter/regression pairs
            // are bullish, ranging from 0 to 20. Val1 to Val7 above were already built from the
            // earlier alignment score, so they do not change. The DALDARA 1 modes of AA1 to AA4 read
            // this count, so moving this line above the Val lines would change the stops.
            Total = (((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20);
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of the pair count. Counts of 12, 14, 15, 15 and 16 give 14.4.
            FormulaData TotalA = MA(Total, 5.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The two tests are complementary, since one uses >= and the other <. On every bar
            // with a previous close, exactly one is true, which gives each mode its white-bodied
            // and filled variants.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1.0);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1.0);
            CloseDn.Name = "CloseDn";
            // Picks the pale dark-red bar for a rising close. DALDARA 1 compares Total with its
            // previous bar. Total is the 0–20 count reassigned above, not the cloud score, so the
            // bar shows when fewer pairs are up than on the previous bar. DALDARA 2 to 21 test A1 to
            // A20, each one step behind: DALDARA n reads A(n-1). DALDARA 0, 22 and 23 fall through every
            // branch to NaN, so this series paints nothing then.
            FormulaData AA1 = IF((DALDARA == 1.0) & Total < REF(Total, 1.0) & Closeup, STOCK, IF((DALDARA == 2.0) & A1 == 0.0 & Closeup, STOCK, IF((DALDARA == 3.0) & A2 == 0.0 & Closeup, STOCK, IF((DALDARA == 4.0) & A3 == 0.0 & Closeup, STOCK, IF((DALDARA == 5.0) & A4 == 0.0 & Closeup, STOCK, IF((DALDARA == 6.0) & A5 == 0.0 & Closeup, STOCK, IF((DALDARA == 7.0) & A6 == 0.0 & Closeup, STOCK, IF((DALDARA == 8.0) & A7 == 0.0 & Closeup, STOCK, IF((DALDARA == 9.0) & A8 == 0.0 & Closeup, STOCK, IF((DALDARA == 10.0) & A9 == 0.0 & Closeup, STOCK, IF((DALDARA == 11.0) & A10 == 0.0 & Closeup, STOCK, IF((DALDARA == 12.0) & A11 == 0.0 & Closeup, STOCK, IF((DALDARA == 13.0) & A12 == 0.0 & Closeup, STOCK, IF((DALDARA == 14.0) & A13 == 0.0 & Closeup, STOCK, IF((DALDARA == 15.0) & A14 == 0.0 & Closeup, STOCK, IF((DALDARA == 16.0) & A15 == 0.0 & Closeup, STOCK, IF((DALDARA == 17.0) & A16 == 0.0 & Closeup, STOCK, IF((DALDARA == 18.0) & A17 == 0.0 & Closeup, STOCK, IF((DALDARA == 19.0) & A18 == 0.0 & Closeup, STOCK, IF((DALDARA == 20.0) & A19 == 0.0 & Closeup, STOCK, IF((DALDARA == 21.0) & A20 == 0.0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same mode tests as AA1, but for a falling close, so on a bar that AA1's mode test
            // picks, either AA1 or AA2 paints depending only on the close direction. For example,
            // with DALDARA 5, A4 at 0 and a lower close, AA2 paints.
            FormulaData AA2 = IF((DALDARA == 1.0) & Total < REF(Total, 1.0) & CloseDn, STOCK, IF((DALDARA == 2.0) & A1 == 0.0 & CloseDn, STOCK, IF((DALDARA == 3.0) & A2 == 0.0 & CloseDn, STOCK, IF((DALDARA == 4.0) & A3 == 0.0 & CloseDn, STOCK, IF((DALDARA == 5.0) & A4 == 0.0 & CloseDn, STOCK, IF((DALDARA == 6.0) & A5 == 0.0 & CloseDn, STOCK, IF((DALDARA == 7.0) & A6 == 0.0 & CloseDn, STOCK, IF((DALDARA == 8.0) & A7 == 0.0 & CloseDn, STOCK, IF((DALDARA == 9.0) & A8 == 0.0 & CloseDn, STOCK, IF((DALDARA == 10.0) & A9 == 0.0 & CloseDn, STOCK, IF((DALDARA == 11.0) & A10 == 0.0 & CloseDn, STOCK, IF((DALDARA == 12.0) & A11 == 0.0 & CloseDn, STOCK, IF((DALDARA == 13.0) & A12 == 0.0 & CloseDn, STOCK, IF((DALDARA == 14.0) & A13 == 0.0 & CloseDn, STOCK, IF((DALDARA == 15.0) & A14 == 0.0 & CloseDn, STOCK, IF((DALDARA == 16.0) & A15 == 0.0 & CloseDn, STOCK, IF((DALDARA == 17.0) & A16 == 0.0 & CloseDn, STOCK, IF((DALDARA == 18.0) & A17 == 0.0 & CloseDn, STOCK, IF((DALDARA == 19.0) & A18 == 0.0 & CloseDn, STOCK, IF((DALDARA == 20.0) & A19 == 0.0 & CloseDn, STOCK, IF((DALDARA == 21.0) & A20 == 0.0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Bullish pair of AA1. DALDARA 1 here takes Total at or above the previous bar, and DALDARA 2
            // to 21 take A(n-1) == 1. Since each A is only 0 or 1, for any DALDARA from 1 to 21
            // exactly one of AA1 to AA4 paints each bar.
            FormulaData AA3 = IF((DALDARA == 1.0) & Total >= REF(Total, 1.0) & Closeup, STOCK, IF((DALDARA == 2.0) & A1 == 1.0 & Closeup, STOCK, IF((DALDARA == 3.0) & A2 == 1.0 & Closeup, STOCK, IF((DALDARA == 4.0) & A3 == 1.0 & Closeup, STOCK, IF((DALDARA == 5.0) & A4 == 1.0 & Closeup, STOCK, IF((DALDARA == 6.0) & A5 == 1.0 & Closeup, STOCK, IF((DALDARA == 7.0) & A6 == 1.0 & Closeup, STOCK, IF((DALDARA == 8.0) & A7 == 1.0 & Closeup, STOCK, IF((DALDARA == 9.0) & A8 == 1.0 & Closeup, STOCK, IF((DALDARA == 10.0) & A9 == 1.0 & Closeup, STOCK, IF((DALDARA == 11.0) & A10 == 1.0 & Closeup, STOCK, IF((DALDARA == 12.0) & A11 == 1.0 & Closeup, STOCK, IF((DALDARA == 13.0) & A12 == 1.0 & Closeup, STOCK, IF((DALDARA == 14.0) & A13 == 1.0 & Closeup, STOCK, IF((DALDARA == 15.0) & A14 == 1.0 & Closeup, STOCK, IF((DALDARA == 16.0) & A15 == 1.0 & Closeup, STOCK, IF((DALDARA == 17.0) & A16 == 1.0 & Closeup, STOCK, IF((DALDARA == 18.0) & A17 == 1.0 & Closeup, STOCK, IF((DALDARA == 19.0) & A18 == 1.0 & Closeup, STOCK, IF((DALDARA == 20.0) & A19 == 1.0 & Closeup, STOCK, IF((DALDARA == 21.0) & A20 == 1.0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Filled blue counterpart of AA3 for a falling close. An unchanged close counts as
            // rising through Closeup, so it goes to AA3, not here.
            FormulaData AA4 = IF((DALDARA == 1.0) & Total >= REF(Total, 1.0) & CloseDn, STOCK, IF((DALDARA == 2.0) & A1 == 1.0 & CloseDn, STOCK, IF((DALDARA == 3.0) & A2 == 1.0 & CloseDn, STOCK, IF((DALDARA == 4.0) & A3 == 1.0 & CloseDn, STOCK, IF((DALDARA == 5.0) & A4 == 1.0 & CloseDn, STOCK, IF((DALDARA == 6.0) & A5 == 1.0 & CloseDn, STOCK, IF((DALDARA == 7.0) & A6 == 1.0 & CloseDn, STOCK, IF((DALDARA == 8.0) & A7 == 1.0 & CloseDn, STOCK, IF((DALDARA == 9.0) & A8 == 1.0 & CloseDn, STOCK, IF((DALDARA == 10.0) & A9 == 1.0 & CloseDn, STOCK, IF((DALDARA == 11.0) & A10 == 1.0 & CloseDn, STOCK, IF((DALDARA == 12.0) & A11 == 1.0 & CloseDn, STOCK, IF((DALDARA == 13.0) & A12 == 1.0 & CloseDn, STOCK, IF((DALDARA == 14.0) & A13 == 1.0 & CloseDn, STOCK, IF((DALDARA == 15.0) & A14 == 1.0 & CloseDn, STOCK, IF((DALDARA == 16.0) & A15 == 1.0 & CloseDn, STOCK, IF((DALDARA == 17.0) & A16 == 1.0 & CloseDn, STOCK, IF((DALDARA == 18.0) & A17 == 1.0 & CloseDn, STOCK, IF((DALDARA == 19.0) & A18 == 1.0 & CloseDn, STOCK, IF((DALDARA == 20.0) & A19 == 1.0 & CloseDn, STOCK, IF((DALDARA == 21.0) & A20 == 1.0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by where the close sits against the DD/DD1 envelope: red below PLmn,
            // blue at or above PLmx, and gold between (or on PLmn). A white body marks a rising
            // close.
            FormulaData AA5 = IF(((DALDARA == 22.0) & CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // The three mode 22 tests split the price line without overlap: below PLmn, at or
            // above PLmx, or from PLmn up to just under PLmx. When DD equals DD1, PLmn equals
            // PLmx, the middle range is empty, and only red or blue bars appear.
            FormulaData AA6 = IF(((DALDARA == 22.0) & CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(((DALDARA == 22.0) & CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(((DALDARA == 22.0) & CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With PLmn at 100 and PLmx at 102, a close of 101 lands here or in AA10, a close of
            // 102 goes to blue, and 99.5 goes to red.
            FormulaData AA9 = IF((((DALDARA == 22.0) & CLOSE >= PLmn) & CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((((DALDARA == 22.0) & CLOSE >= PLmn) & CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same red/blue/gold rule against the lower and upper of Tenkan and
            // Kijun.
            FormulaData AA11 = IF(((DALDARA == 23.0) & CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Same split as mode 22 with MnTK and MxTK in place of PLmn and PLmx. With Tenkan 105
            // and Kijun 103, a close of 102 that fell paints here.
            FormulaData AA12 = IF(((DALDARA == 23.0) & CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(((DALDARA == 23.0) & CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(((DALDARA == 23.0) & CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With Tenkan 105 and Kijun 103, a close of 104 is gold, and the bar body is white
            // only if the close did not fall. A close of exactly 105 reaches MxTK and turns blue
            // instead.
            FormulaData AA15 = IF((((DALDARA == 23.0) & CLOSE >= MnTK) & CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((((DALDARA == 23.0) & CLOSE >= MnTK) & CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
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
            // Fixes the series handed back and their order: bands, the seven stops followed by
            // their six fills, the DD/DD1/WD lines with their two fills, then the sixteen bar
            // series AA1 to AA16.
            return (new FormulaPackage(new FormulaData[] {MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, F1, F2, F3, F4, F5, F6, DD, DD1, WD, F7, F8, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, ""));
        }

        /// <summary>
        /// Returns the fixed label "Clouds" rather than anything derived from the class name or its
        /// parameters.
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
