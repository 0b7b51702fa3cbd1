/*
 * Draws a price-chart indicator from the bar series HIGH, LOW, CLOSE and STOCK, with all settings
 * taken from seven numeric parameters. The constructor registers those parameters, and Run reads
 * them back through the public fields. Run builds each series in order: first a channel around a
 * lagged typical-price average, then a ladder of seven stepped levels and six filled bands, then a
 * short-average ribbon, and finally sixteen bar-colouring series. The side of the ladder comes
 * from a score that ranks the close against four midpoint lines. The bar colours come from
 * whichever rule DALDARA selects. Run reuses the variable total for a second quantity, so the
 * ladder has to be built before that reassignment.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Xml.Serialization;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the indicator under the "LANDERA" user category. Run builds every plotted series
    /// from the parameter fields declared below.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Flip_It_F_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These fields are filled from the parameters added in the constructor. DALDARA selects the
        /// bar-colouring rule and only has effect at 1 through 23. CHIKOU_PLT acts as an on/off
        /// switch, where 0 means off.
        /// </summary>
        public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers each setting as name, default, minimum and maximum text, in the same order as
        /// the fields, which Run later reads. For example, DALDARA is registered with default 2 and
        /// range 0 to 23.
        /// </summary>
        public DALDARA_HK_OB20_Flip_It_F_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // BBN is the bar count for both the typical-price average behind MID and the
            // population deviation of the close that widens the channel. It defaults to 60 and is
            // allowed from 10 to 100.
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            // PZ1 scales the inner channel pair HL/LL and PZ2 the outer pair HL2/LL2. Their ranges
            // overlap (0.8 to 3 against 1.8 to 4), so PZ1 = 3 with PZ2 = 2 puts HL outside HL2.
            this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
            this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
            // TenkanPeriod and KijunPeriod are windows for highest-high/lowest-low midpoints.
            // KijunPeriod also sets how far SenkouA and SenkouB are shifted and, doubled, the
            // SenkouB window.
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // DALDARA defaults to 2, which colours bars against the 5-bar high/low midpoint. The range
            // 0..23 leaves 0 as a value that matches no rule, so bars are left uncoloured.
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
        }
        /// <summary>
        /// Builds every series from the current parameter fields and hands back only the plotted
        /// ones. The intermediate series (tenkan, kijun, the ordering score, the count of midpoints
        /// below the close) feed the plotted ones but are not part of the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series expression below, all of which read their price data
            // through the base class.
            this.DataProvider = DP;
            // MID averages the typical price (HIGH+LOW+CLOSE)/3 over BBN bars, and REF(...,1)
            // shifts it one bar so each bar shows the average that ended on the bar before. For
            // example, a bar with high 105, low 95 and close 103 contributes a typical price of
            // 101.
            FormulaData mid = (REF((MA(((HIGH + LOW + CLOSE) / 3), BBN)), 1));
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");
            // HL and LL sit PZ1 population deviations of the close around MID. The deviation is
            // not lagged, unlike MID. For example, with MID 100, deviation 2 and PZ1 1, HL is 102
            // and LL is 98.
            FormulaData hl = (mid + (PZ1 * STDP(CLOSE, BBN)));
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData ll = (mid - (PZ1 * STDP(CLOSE, BBN)));
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");
            // The outer pair uses PZ2 with the same deviation. With the numbers above and PZ2 2,
            // HL2 is 104 and LL2 is 96.
            FormulaData hl2 = (mid + (PZ2 * STDP(CLOSE, BBN)));
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");
            FormulaData ll2 = (mid - (PZ2 * STDP(CLOSE, BBN)));
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");

            // The five channel lines are still drawn; only their value text is switched off.
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);
            // Tenkan is the midpoint of the highest high and lowest low over TenkanPeriod bars.
            // For example, a highest high of 110 and a lowest low of 90 give 100.
            FormulaData tenkan = (((HHV(HIGH, TENKANPERIOD) + LLV(LOW, TENKANPERIOD))) / 2);
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            // Kijun is the same midpoint over KijunPeriod bars, 26 by default.
            FormulaData kijun = (((HHV(HIGH, KIJUNPERIOD) + LLV(LOW, KIJUNPERIOD))) / 2);
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(CLOSE, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // SenkouA averages Tenkan and Kijun and shifts the result KijunPeriod bars, so each
            // bar holds the value from that many bars earlier. For example, Tenkan 100 and Kijun
            // 96 give 98, which appears 26 bars later with the default.
            FormulaData senkouA = (REF(((tenkan + kijun) / 2), KIJUNPERIOD));
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // SenkouB is the high/low midpoint over twice KijunPeriod (52 bars by default),
            // shifted by KijunPeriod like SenkouA.
            FormulaData senkouB = (REF(((HHV(HIGH, (2 * KIJUNPERIOD)) + LLV(LOW, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD));
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the Tenkan/Kijun zone used by the DALDARA 23 colouring. A close
            // strictly between them counts as inside the zone.
            FormulaData mnTK = MIN(tenkan, kijun);
            mnTK.Name = "MnTK";
            FormulaData mxTK = MAX(tenkan, kijun);
            mxTK.Name = "MxTK";
            FormulaData bltk = (tenkan >= kijun);
            bltk.Name = "BLTK";
            FormulaData brtk = (tenkan < kijun);
            brtk.Name = "BRTK";
            // The ranking below compares five series: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun,
            // SMA4 SenkouA and SMA5 SenkouB. Each condition is a chain of four strict comparisons
            // that fixes one complete order of all five.
            FormulaData sma1 = CLOSE;
            sma1.Name = "SMA1";
            FormulaData sma2 = tenkan.Clone();
            sma2.Name = "SMA2";
            FormulaData sma3 = kijun.Clone();
            sma3.Name = "SMA3";
            FormulaData sma4 = senkouA.Clone();
            sma4.Name = "SMA4";
            FormulaData sma5 = senkouB.Clone();
            sma5.Name = "SMA5";
            // P10 is the single order with the close on top, then Tenkan, Kijun, SenkouA and
            // SenkouB. For example, 105 > 103 > 101 > 99 > 97 scores 10.
            FormulaData p10 = IF((sma1 > sma2) & (sma2 > sma3) & (sma3 > sma4) & (sma4 > sma5), 10, 0);
            p10.Name = "P10";
            // Each ConNx series is its weight when its order holds and 0 otherwise, so a group sum
            // carries the weight of whichever of its orders matches. Con9A swaps only the two
            // Senkou lines from the P10 order, so 105 > 103 > 101, SenkouB 99, SenkouA 97 scores
            // 9.
            FormulaData con9A = IF((sma1 > sma2) & (sma2 > sma3) & (sma3 > sma5) & (sma5 > sma4), 9, 0);
            con9A.Name = "Con9A";
            FormulaData con9B = IF((sma1 > sma3) & (sma3 > sma2) & (sma2 > sma4) & (sma4 > sma5), 9, 0);
            con9B.Name = "Con9B";
            FormulaData con9C = IF((sma2 > sma1) & (sma1 > sma3) & (sma3 > sma4) & (sma4 > sma5), 9, 0);
            con9C.Name = "Con9C";
            FormulaData con9D = IF((sma1 > sma2) & (sma2 > sma4) & (sma4 > sma3) & (sma3 > sma5), 9, 0);
            con9D.Name = "Con9D";
            // Adds the four weight-9 orders. On a bar where none of them holds, P9 is 0.
            FormulaData p9 = con9A + con9B + con9C + con9D;
            p9.Name = "P9";
            FormulaData con8A = IF((sma1 > sma3) & (sma3 > sma2) & (sma2 > sma5) & (sma5 > sma4), 8, 0);
            con8A.Name = "Con8A";
            FormulaData con8B = IF((sma2 > sma1) & (sma1 > sma3) & (sma3 > sma5) & (sma5 > sma4), 8, 0);
            con8B.Name = "Con8B";
            FormulaData con8C = IF((sma2 > sma1) & (sma1 > sma4) & (sma4 > sma3) & (sma3 > sma5), 8, 0);
            con8C.Name = "Con8C";
            // P8 has three orders, each worth 8.
            FormulaData p8 = con8A + con8B + con8C;
            p8.Name = "P8";
            FormulaData con7A = IF((sma1 > sma2) & (sma2 > sma5) & (sma5 > sma3) & (sma3 > sma4), 7, 0);
            con7A.Name = "Con7A";
            FormulaData con7B = IF((sma2 > sma3) & (sma3 > sma1) & (sma1 > sma4) & (sma4 > sma5), 7, 0);
            con7B.Name = "Con7B";
            FormulaData con7C = IF((sma3 > sma1) & (sma1 > sma2) & (sma2 > sma4) & (sma4 > sma5), 7, 0);
            con7C.Name = "Con7C";
            FormulaData con7D = IF((sma1 > sma2) & (sma2 > sma4) & (sma4 > sma5) & (sma5 > sma3), 7, 0);
            con7D.Name = "Con7D";
            FormulaData con7E = IF((sma1 > sma3) & (sma3 > sma4) & (sma4 > sma2) & (sma2 > sma5), 7, 0);
            con7E.Name = "Con7E";
            FormulaData con7F = IF((sma1 > sma4) & (sma4 > sma2) & (sma2 > sma3) & (sma3 > sma5), 7, 0);
            con7F.Name = "Con7F";
            // P7 collects six orders worth 7 each.
            FormulaData p7 = con7A + con7B + con7C + con7D + con7E + con7F;
            p7.Name = "P7";
            FormulaData con6A = IF((sma2 > sma1) & (sma1 > sma5) & (sma5 > sma3) & (sma3 > sma4), 6, 0);
            con6A.Name = "Con6A";
            FormulaData con6B = IF((sma2 > sma3) & (sma3 > sma1) & (sma1 > sma5) & (sma5 > sma4), 6, 0);
            con6B.Name = "Con6B";
            FormulaData con6C = IF((sma3 > sma1) & (sma1 > sma2) & (sma2 > sma5) & (sma5 > sma4), 6, 0);
            con6C.Name = "Con6C";
            FormulaData con6D = IF((sma3 > sma2) & (sma2 > sma1) & (sma1 > sma4) & (sma4 > sma5), 6, 0);
            con6D.Name = "Con6D";
            FormulaData con6E = IF((sma1 > sma2) & (sma2 > sma5) & (sma5 > sma4) & (sma4 > sma3), 6, 0);
            con6E.Name = "Con6E";
            FormulaData con6F = IF((sma1 > sma4) & (sma4 > sma3) & (sma3 > sma2) & (sma2 > sma5), 6, 0);
            con6F.Name = "Con6F";
            FormulaData con6G = IF((sma2 > sma1) & (sma1 > sma4) & (sma4 > sma5) & (sma5 > sma3), 6, 0);
            con6G.Name = "Con6G";
            // P6 collects seven orders, the largest positive group apart from P3 and P1.
            FormulaData p6 = con6A + con6B + con6C + con6D + con6E + con6F + con6G;
            p6.Name = "P6";
            FormulaData con5A = IF((sma1 > sma3) & (sma3 > sma5) & (sma5 > sma2) & (sma2 > sma4), 5, 0);
            con5A.Name = "Con5A";
            FormulaData con5B = IF((sma3 > sma2) & (sma2 > sma1) & (sma1 > sma5) & (sma5 > sma4), 5, 0);
            con5B.Name = "Con5B";
            FormulaData con5C = IF((sma2 > sma1) & (sma1 > sma5) & (sma5 > sma4) & (sma4 > sma3), 5, 0);
            con5C.Name = "Con5C";
            FormulaData con5D = IF((sma3 > sma1) & (sma1 > sma4) & (sma4 > sma2) & (sma2 > sma5), 5, 0);
            con5D.Name = "Con5D";
            FormulaData con5E = IF((sma1 > sma4) & (sma4 > sma2) & (sma2 > sma5) & (sma5 > sma3), 5, 0);
            con5E.Name = "Con5E";
            FormulaData con5F = IF((sma2 > sma4) & (sma4 > sma1) & (sma1 > sma3) & (sma3 > sma5), 5, 0);
            con5F.Name = "Con5F";
            // P5 collects six orders worth 5 each.
            FormulaData p5 = con5A + con5B + con5C + con5D + con5E + con5F;
            p5.Name = "P5";
            FormulaData con4A = IF((sma1 > sma5) & (sma5 > sma2) & (sma2 > sma3) & (sma3 > sma4), 4, 0);
            con4A.Name = "Con4A";
            FormulaData con4B = IF((sma1 > sma3) & (sma3 > sma4) & (sma4 > sma5) & (sma5 > sma2), 4, 0);
            con4B.Name = "Con4B";
            FormulaData con4C = IF((sma2 > sma3) & (sma3 > sma4) & (sma4 > sma1) & (sma1 > sma5), 4, 0);
            con4C.Name = "Con4C";
            FormulaData con4D = IF((sma4 > sma1) & (sma1 > sma2) & (sma2 > sma3) & (sma3 > sma5), 4, 0);
            con4D.Name = "Con4D";
            // P4 collects four orders worth 4 each.
            FormulaData p4 = con4A + con4B + con4C + con4D;
            p4.Name = "P4";
            FormulaData con3A = IF((sma1 > sma5) & (sma5 > sma3) & (sma3 > sma2) & (sma2 > sma4), 3, 0);
            con3A.Name = "Con3A";
            FormulaData con3B = IF((sma3 > sma1) & (sma1 > sma5) & (sma5 > sma2) & (sma2 > sma4), 3, 0);
            con3B.Name = "Con3B";
            FormulaData con3C = IF((sma1 > sma5) & (sma5 > sma2) & (sma2 > sma4) & (sma4 > sma3), 3, 0);
            con3C.Name = "Con3C";
            FormulaData con3D = IF((sma1 > sma3) & (sma3 > sma5) & (sma5 > sma4) & (sma4 > sma2), 3, 0);
            con3D.Name = "Con3D";
            FormulaData con3E = IF((sma3 > sma2) & (sma2 > sma4) & (sma4 > sma1) & (sma1 > sma5), 3, 0);
            con3E.Name = "Con3E";
            FormulaData con3F = IF((sma1 > sma4) & (sma4 > sma3) & (sma3 > sma5) & (sma5 > sma2), 3, 0);
            con3F.Name = "Con3F";
            FormulaData con3G = IF((sma2 > sma4) & (sma4 > sma1) & (sma1 > sma5) & (sma5 > sma3), 3, 0);
            con3G.Name = "Con3G";
            FormulaData con3H = IF((sma2 > sma4) & (sma4 > sma3) & (sma3 > sma1) & (sma1 > sma5), 3, 0);
            con3H.Name = "Con3H";
            FormulaData con3I = IF((sma4 > sma1) & (sma1 > sma3) & (sma3 > sma2) & (sma2 > sma5), 3, 0);
            con3I.Name = "Con3I";
            FormulaData con3J = IF((sma4 > sma2) & (sma2 > sma1) & (sma1 > sma3) & (sma3 > sma5), 3, 0);
            con3J.Name = "Con3J";
            // P3 collects ten orders worth 3 each.
            FormulaData p3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G + con3H + con3I + con3J;
            p3.Name = "P3";
            FormulaData con2A = IF((sma2 > sma5) & (sma5 > sma1) & (sma1 > sma3) & (sma3 > sma4), 2, 0);
            con2A.Name = "Con2A";
            FormulaData con2B = IF((sma2 > sma3) & (sma3 > sma5) & (sma5 > sma1) & (sma1 > sma4), 2, 0);
            con2B.Name = "Con2B";
            FormulaData con2C = IF((sma3 > sma1) & (sma1 > sma4) & (sma4 > sma5) & (sma5 > sma2), 2, 0);
            con2C.Name = "Con2C";
            FormulaData con2D = IF((sma1 > sma4) & (sma4 > sma5) & (sma5 > sma2) & (sma2 > sma3), 2, 0);
            con2D.Name = "Con2D";
            FormulaData con2E = IF((sma3 > sma4) & (sma4 > sma1) & (sma1 > sma2) & (sma2 > sma5), 2, 0);
            con2E.Name = "Con2E";
            FormulaData con2F = IF((sma4 > sma1) & (sma1 > sma2) & (sma2 > sma5) & (sma5 > sma3), 2, 0);
            con2F.Name = "Con2F";
            // P2 collects six orders worth 2 each.
            FormulaData p2 = con2A + con2B + con2C + con2D + con2E + con2F;
            p2.Name = "P2";
            FormulaData con1A = IF((sma3 > sma2) & (sma2 > sma5) & (sma5 > sma1) & (sma1 > sma4), 1, 0);
            con1A.Name = "Con1A";
            FormulaData con1B = IF((sma1 > sma5) & (sma5 > sma3) & (sma3 > sma4) & (sma4 > sma2), 1, 0);
            con1B.Name = "Con1B";
            FormulaData con1C = IF((sma2 > sma5) & (sma5 > sma1) & (sma1 > sma4) & (sma4 > sma3), 1, 0);
            con1C.Name = "Con1C";
            FormulaData con1D = IF((sma3 > sma1) & (sma1 > sma5) & (sma5 > sma4) & (sma4 > sma2), 1, 0);
            con1D.Name = "Con1D";
            FormulaData con1E = IF((sma1 > sma5) & (sma5 > sma4) & (sma4 > sma2) & (sma2 > sma3), 1, 0);
            con1E.Name = "Con1E";
            FormulaData con1F = IF((sma1 > sma4) & (sma4 > sma5) & (sma5 > sma3) & (sma3 > sma2), 1, 0);
            con1F.Name = "Con1F";
            FormulaData con1G = IF((sma3 > sma4) & (sma4 > sma2) & (sma2 > sma1) & (sma1 > sma5), 1, 0);
            con1G.Name = "Con1G";
            FormulaData con1H = IF((sma4 > sma2) & (sma2 > sma1) & (sma1 > sma5) & (sma5 > sma3), 1, 0);
            con1H.Name = "Con1H";
            FormulaData con1I = IF((sma4 > sma2) & (sma2 > sma3) & (sma3 > sma1) & (sma1 > sma5), 1, 0);
            con1I.Name = "Con1I";
            FormulaData con1J = IF((sma4 > sma3) & (sma3 > sma1) & (sma1 > sma2) & (sma2 > sma5), 1, 0);
            con1J.Name = "Con1J";
            // The 57 positive and 57 negative orderings listed here do not cover all 120 possible
            // rankings. An unlisted ranking, or any tie between two series, scores 0.
            FormulaData p1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G + con1H + con1I + con1J;
            p1.Name = "P1";
            // The negative groups M1 to M9 mirror the positive ones with weights -1 down to -9,
            // built the same way from single strict orders.
            FormulaData conM1A = IF((sma5 > sma1) & (sma1 > sma3) & (sma3 > sma2) & (sma2 > sma4), -1, 0);
            conM1A.Name = "ConM1A";
            FormulaData conM1B = IF((sma5 > sma2) & (sma2 > sma1) & (sma1 > sma3) & (sma3 > sma4), -1, 0);
            conM1B.Name = "ConM1B";
            FormulaData conM1C = IF((sma3 > sma5) & (sma5 > sma1) & (sma1 > sma2) & (sma2 > sma4), -1, 0);
            conM1C.Name = "ConM1C";
            FormulaData conM1D = IF((sma5 > sma1) & (sma1 > sma2) & (sma2 > sma4) & (sma4 > sma3), -1, 0);
            conM1D.Name = "ConM1D";
            FormulaData conM1E = IF((sma2 > sma3) & (sma3 > sma5) & (sma5 > sma4) & (sma4 > sma1), -1, 0);
            conM1E.Name = "ConM1E";
            FormulaData conM1F = IF((sma3 > sma2) & (sma2 > sma4) & (sma4 > sma5) & (sma5 > sma1), -1, 0);
            conM1F.Name = "ConM1F";
            FormulaData conM1G = IF((sma2 > sma4) & (sma4 > sma5) & (sma5 > sma1) & (sma1 > sma3), -1, 0);
            conM1G.Name = "ConM1G";
            FormulaData conM1H = IF((sma2 > sma4) & (sma4 > sma3) & (sma3 > sma5) & (sma5 > sma1), -1, 0);
            conM1H.Name = "ConM1H";
            FormulaData conM1I = IF((sma3 > sma4) & (sma4 > sma1) & (sma1 > sma5) & (sma5 > sma2), -1, 0);
            conM1I.Name = "ConM1I";
            FormulaData conM1J = IF((sma4 > sma1) & (sma1 > sma5) & (sma5 > sma2) & (sma2 > sma3), -1, 0);
            conM1J.Name = "ConM1J";
            // M1 collects ten orders worth -1 each.
            FormulaData m1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G + conM1H + conM1I + conM1J;
            m1.Name = "M1";
            FormulaData conM2A = IF((sma5 > sma2) & (sma2 > sma1) & (sma1 > sma4) & (sma4 > sma3), -2, 0);
            conM2A.Name = "ConM2A";
            FormulaData conM2B = IF((sma3 > sma5) & (sma5 > sma2) & (sma2 > sma1) & (sma1 > sma4), -2, 0);
            conM2B.Name = "ConM2B";
            FormulaData conM2C = IF((sma3 > sma2) & (sma2 > sma5) & (sma5 > sma4) & (sma4 > sma1), -2, 0);
            conM2C.Name = "ConM2C";
            FormulaData conM2D = IF((sma2 > sma5) & (sma5 > sma4) & (sma4 > sma1) & (sma1 > sma3), -2, 0);
            conM2D.Name = "ConM2D";
            FormulaData conM2E = IF((sma4 > sma1) & (sma1 > sma5) & (sma5 > sma3) & (sma3 > sma2), -2, 0);
            conM2E.Name = "ConM2E";
            FormulaData conM2F = IF((sma4 > sma3) & (sma3 > sma1) & (sma1 > sma5) & (sma5 > sma2), -2, 0);
            conM2F.Name = "ConM2F";
            // M2 collects six orders worth -2 each.
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
            m2.Name = "M2";
            FormulaData conM3A = IF((sma5 > sma2) & (sma2 > sma3) & (sma3 > sma1) & (sma1 > sma4), -3, 0);
            conM3A.Name = "ConM3A";
            FormulaData conM3B = IF((sma5 > sma3) & (sma3 > sma1) & (sma1 > sma2) & (sma2 > sma4), -3, 0);
            conM3B.Name = "ConM3B";
            FormulaData conM3C = IF((sma5 > sma1) & (sma1 > sma3) & (sma3 > sma4) & (sma4 > sma2), -3, 0);
            conM3C.Name = "ConM3C";
            FormulaData conM3D = IF((sma2 > sma5) & (sma5 > sma3) & (sma3 > sma4) & (sma4 > sma1), -3, 0);
            conM3D.Name = "ConM3D";
            FormulaData conM3E = IF((sma3 > sma5) & (sma5 > sma1) & (sma1 > sma4) & (sma4 > sma2), -3, 0);
            conM3E.Name = "ConM3E";
            FormulaData conM3F = IF((sma5 > sma1) & (sma1 > sma4) & (sma4 > sma2) & (sma2 > sma3), -3, 0);
            conM3F.Name = "ConM3F";
            FormulaData conM3G = IF((sma2 > sma4) & (sma4 > sma5) & (sma5 > sma3) & (sma3 > sma1), -3, 0);
            conM3G.Name = "ConM3G";
            FormulaData conM3H = IF((sma3 > sma4) & (sma4 > sma2) & (sma2 > sma5) & (sma5 > sma1), -3, 0);
            conM3H.Name = "ConM3H";
            FormulaData conM3I = IF((sma4 > sma2) & (sma2 > sma5) & (sma5 > sma1) & (sma1 > sma3), -3, 0);
            conM3I.Name = "ConM3I";
            FormulaData conM3J = IF((sma4 > sma2) & (sma2 > sma3) & (sma3 > sma5) & (sma5 > sma1), -3, 0);
            conM3J.Name = "ConM3J";
            // M3 collects ten orders worth -3 each.
            FormulaData m3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G + conM3H + conM3I + conM3J;
            m3.Name = "M3";
            FormulaData conM4A = IF((sma5 > sma3) & (sma3 > sma2) & (sma2 > sma1) & (sma1 > sma4), -4, 0);
            conM4A.Name = "ConM4A";
            FormulaData conM4B = IF((sma5 > sma1) & (sma1 > sma4) & (sma4 > sma3) & (sma3 > sma2), -4, 0);
            conM4B.Name = "ConM4B";
            FormulaData conM4C = IF((sma2 > sma5) & (sma5 > sma4) & (sma4 > sma3) & (sma3 > sma1), -4, 0);
            conM4C.Name = "ConM4C";
            FormulaData conM4D = IF((sma4 > sma3) & (sma3 > sma2) & (sma2 > sma5) & (sma5 > sma1), -4, 0);
            conM4D.Name = "ConM4D";
            // M4 collects four orders worth -4 each.
            FormulaData m4 = conM4A + conM4B + conM4C + conM4D;
            m4.Name = "M4";
            FormulaData conM5A = IF((sma5 > sma3) & (sma3 > sma1) & (sma1 > sma4) & (sma4 > sma2), -5, 0);
            conM5A.Name = "ConM5A";
            FormulaData conM5B = IF((sma3 > sma5) & (sma5 > sma2) & (sma2 > sma4) & (sma4 > sma1), -5, 0);
            conM5B.Name = "ConM5B";
            FormulaData conM5C = IF((sma5 > sma2) & (sma2 > sma4) & (sma4 > sma1) & (sma1 > sma3), -5, 0);
            conM5C.Name = "ConM5C";
            FormulaData conM5D = IF((sma3 > sma4) & (sma4 > sma5) & (sma5 > sma1) & (sma1 > sma2), -5, 0);
            conM5D.Name = "ConM5D";
            FormulaData conM5E = IF((sma4 > sma5) & (sma5 > sma1) & (sma1 > sma2) & (sma2 > sma3), -5, 0);
            conM5E.Name = "ConM5E";
            FormulaData conM5F = IF((sma4 > sma2) & (sma2 > sma5) & (sma5 > sma3) & (sma3 > sma1), -5, 0);
            conM5F.Name = "ConM5F";
            // M5 collects six orders worth -5 each.
            FormulaData m5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
            m5.Name = "M5";
            FormulaData conM6A = IF((sma5 > sma2) & (sma2 > sma3) & (sma3 > sma4) & (sma4 > sma1), -6, 0);
            conM6A.Name = "ConM6A";
            FormulaData conM6B = IF((sma3 > sma5) & (sma5 > sma4) & (sma4 > sma1) & (sma1 > sma2), -6, 0);
            conM6B.Name = "ConM6B";
            FormulaData conM6C = IF((sma3 > sma4) & (sma4 > sma5) & (sma5 > sma2) & (sma2 > sma1), -6, 0);
            conM6C.Name = "ConM6C";
            FormulaData conM6D = IF((sma5 > sma4) & (sma4 > sma1) & (sma1 > sma2) & (sma2 > sma3), -6, 0);
            conM6D.Name = "ConM6D";
            FormulaData conM6E = IF((sma4 > sma5) & (sma5 > sma1) & (sma1 > sma3) & (sma3 > sma2), -6, 0);
            conM6E.Name = "ConM6E";
            FormulaData conM6F = IF((sma4 > sma3) & (sma3 > sma5) & (sma5 > sma1) & (sma1 > sma2), -6, 0);
            conM6F.Name = "ConM6F";
            FormulaData conM6G = IF((sma4 > sma5) & (sma5 > sma2) & (sma2 > sma1) & (sma1 > sma3), -6, 0);
            conM6G.Name = "ConM6G";
            // M6 collects seven orders worth -6 each.
            FormulaData m6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
            m6.Name = "M6";
            FormulaData conM7A = IF((sma5 > sma3) & (sma3 > sma2) & (sma2 > sma4) & (sma4 > sma1), -7, 0);
            conM7A.Name = "ConM7A";
            FormulaData conM7B = IF((sma5 > sma2) & (sma2 > sma4) & (sma4 > sma3) & (sma3 > sma1), -7, 0);
            conM7B.Name = "ConM7B";
            FormulaData conM7C = IF((sma3 > sma5) & (sma5 > sma4) & (sma4 > sma2) & (sma2 > sma1), -7, 0);
            conM7C.Name = "ConM7C";
            FormulaData conM7D = IF((sma5 > sma4) & (sma4 > sma1) & (sma1 > sma3) & (sma3 > sma2), -7, 0);
            conM7D.Name = "ConM7D";
            FormulaData conM7E = IF((sma5 > sma4) & (sma4 > sma2) & (sma2 > sma1) & (sma1 > sma3), -7, 0);
            conM7E.Name = "ConM7E";
            FormulaData conM7F = IF((sma4 > sma3) & (sma3 > sma5) & (sma5 > sma2) & (sma2 > sma1), -7, 0);
            conM7F.Name = "ConM7F";
            // M7 collects six orders worth -7 each.
            FormulaData m7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
            m7.Name = "M7";
            FormulaData conM8A = IF((sma5 > sma3) & (sma3 > sma4) & (sma4 > sma1) & (sma1 > sma2), -8, 0);
            conM8A.Name = "ConM8A";
            FormulaData conM8B = IF((sma4 > sma5) & (sma5 > sma2) & (sma2 > sma3) & (sma3 > sma1), -8, 0);
            conM8B.Name = "ConM8B";
            FormulaData conM8C = IF((sma4 > sma5) & (sma5 > sma3) & (sma3 > sma1) & (sma1 > sma2), -8, 0);
            conM8C.Name = "ConM8C";
            // M8 collects three orders worth -8 each.
            FormulaData m8 = conM8A + conM8B + conM8C;
            m8.Name = "M8";
            FormulaData conM9A = IF((sma5 > sma3) & (sma3 > sma4) & (sma4 > sma2) & (sma2 > sma1), -9, 0);
            conM9A.Name = "ConM9A";
            FormulaData conM9B = IF((sma5 > sma4) & (sma4 > sma2) & (sma2 > sma3) & (sma3 > sma1), -9, 0);
            conM9B.Name = "ConM9B";
            FormulaData conM9C = IF((sma5 > sma4) & (sma4 > sma3) & (sma3 > sma1) & (sma1 > sma2), -9, 0);
            conM9C.Name = "ConM9C";
            FormulaData conM9D = IF((sma4 > sma5) & (sma5 > sma3) & (sma3 > sma2) & (sma2 > sma1), -9, 0);
            conM9D.Name = "ConM9D";
            // M9 collects four orders worth -9 each.
            FormulaData m9 = conM9A + conM9B + conM9C + conM9D;
            m9.Name = "M9";
            // M10 is the full reverse of P10, with SenkouB on top and the close at the bottom. For
            // example, 105 > 103 > 101 > 99 > 97 in that order scores -10.
            FormulaData m10 = IF((sma5 > sma4) & (sma4 > sma3) & (sma3 > sma2) & (sma2 > sma1), -10, 0);
            m10.Name = "M10";
            FormulaData total = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            FormulaData rt = (REF(total, 1));
            rt.Name = "RT";
            rt.SetAttrs("width2,ColorBlue");
            // AVTR averages, over 20 bars, the range of each two-bar pair (highest high of the
            // last two bars minus their lowest low). For example, a pair spanning 110 to 104
            // contributes 6.
            FormulaData avtr = MA((HHV(HIGH, 2) - LLV(LOW, 2)), 20);
            avtr.Name = "AVTR";
            // SD is the deviation of those same two-bar ranges over 20 bars, so it is never
            // negative. That keeps the seven levels below in a fixed order.
            FormulaData sd = STD((HHV(HIGH, 2) - LLV(LOW, 2)), 20);
            sd.Name = "SD";
            // Each bullish level shifts the high down by AVTR plus k deviations and keeps the
            // highest result over 20 bars. With high 110, AVTR 4 and SD 1, the per-bar values run
            // 103 (k=3, BLV7) through 109 (k=-3, BLV1).
            FormulaData blv7 = (HHV(HIGH - avtr - 3 * sd, 20));
            blv7.Name = "BLV7";
            // Each bearish level shifts the low up by AVTR plus k deviations and keeps the lowest
            // result over 20 bars. With low 90, AVTR 4 and SD 1, the per-bar values run 97 (BrV7)
            // down to 91 (BrV1).
            FormulaData brv7 = (LLV(LOW + avtr + 3 * sd, 20));
            brv7.Name = "BrV7";
            FormulaData blv6 = (HHV(HIGH - avtr - 2 * sd, 20));
            blv6.Name = "BLV6";
            FormulaData brv6 = (LLV(LOW + avtr + 2 * sd, 20));
            brv6.Name = "BrV6";
            FormulaData blv5 = (HHV(HIGH - avtr - sd, 20));
            blv5.Name = "BLV5";
            FormulaData brv5 = (LLV(LOW + avtr + sd, 20));
            brv5.Name = "BrV5";
            // BLV4 and BrV4 are the centre levels, offset by AVTR alone.
            FormulaData blv4 = (HHV(HIGH - avtr, 20));
            blv4.Name = "BLV4";
            FormulaData brv4 = (LLV(LOW + avtr, 20));
            brv4.Name = "BrV4";
            FormulaData blv3 = (HHV(HIGH - avtr + sd, 20));
            blv3.Name = "BLV3";
            FormulaData brv3 = (LLV(LOW + avtr - sd, 20));
            brv3.Name = "BrV3";
            FormulaData blv2 = (HHV(HIGH - avtr + 2 * sd, 20));
            blv2.Name = "BLV2";
            FormulaData brv2 = (LLV(LOW + avtr - 2 * sd, 20));
            brv2.Name = "BrV2";
            // The deviation terms only move each bar's input the same way for every bar, and the
            // 20-bar max or min keeps that order. So BLV7 ≤ BLV6 ≤ … ≤ BLV1 and BrV7 ≥ … ≥ BrV1
            // hold on every bar.
            FormulaData blv1 = (HHV(HIGH - avtr + 3 * sd, 20));
            blv1.Name = "BLV1";
            FormulaData brv1 = (LLV(LOW + avtr - 3 * sd, 20));
            brv1.Name = "BrV1";
            // Every Val level chooses its bullish value when the ordering score is zero or above
            // and its bearish value otherwise, so ties and unlisted orders land on the bullish
            // side. When the score crosses below 0, all seven levels switch sides on the same bar.
            FormulaData val7 = IF((total >= 0), blv7, brv7);
            val7.Name = "Val7";
            val7.SetAttrs("ColorBlack");
            FormulaData val6 = IF((total >= 0), blv6, brv6);
            val6.Name = "Val6";
            val6.SetAttrs("ColorBlue");
            FormulaData val5 = IF((total >= 0), blv5, brv5);
            val5.Name = "Val5";
            val5.SetAttrs("ColorCyan");
            FormulaData val4 = IF((total >= 0), blv4, brv4);
            val4.Name = "Val4";
            val4.SetAttrs("ColorRed");
            FormulaData val3 = IF((total >= 0), blv3, brv3);
            val3.Name = "Val3";
            val3.SetAttrs("ColorGreen");
            FormulaData val2 = IF((total >= 0), blv2, brv2);
            val2.Name = "Val2";
            val2.SetAttrs("ColorLime");
            FormulaData val1 = IF((total >= 0), blv1, brv1);
            val1.Name = "Val1";
            val1.SetAttrs("ColorGold");
            // FILLRGN with a constant 1 condition fills between each adjacent pair of levels on
            // every bar, which gives six bands from Val1/Val2 to Val6/Val7. Each band gets its own
            // brush string.
            FormulaData fill1 = FILLRGN(1, val1, val2);
            fill1.SetAttrs("Brush#45FFD700");
            FormulaData fill2 = FILLRGN(1, val2, val3);
            fill2.SetAttrs("Brush#55ADFF2F");
            FormulaData fill3 = FILLRGN(1, val3, val4);
            fill3.SetAttrs("Brush#35008000");
            FormulaData fill4 = FILLRGN(1, val4, val5);
            fill4.SetAttrs("Brush#30FF0000");
            FormulaData fill5 = FILLRGN(1, val5, val6);
            fill5.SetAttrs("Brush#2000FFFF");
            FormulaData fill6 = FILLRGN(1, val6, val7);
            fill6.SetAttrs("Brush#30D3D3D3");
            // The seven ladder lines keep drawing, but their value text is hidden like the
            // channel's.
            SETTEXTVISIBLE(val7, false);
            SETTEXTVISIBLE(val6, false);
            SETTEXTVISIBLE(val5, false);
            SETTEXTVISIBLE(val4, false);
            SETTEXTVISIBLE(val3, false);
            SETTEXTVISIBLE(val2, false);
            SETTEXTVISIBLE(val1, false);
            // DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more. So on
            // a given bar, DD ends on the previous bar and DD1 on the bar before that.
            FormulaData dd = (REF((MA(((HIGH + LOW + CLOSE) / 3), 3)), 1));
            dd.Name = "DD";
            dd.SetAttrs("Width2,ColorDarkGreen");
            FormulaData dd1 = (REF(dd, 1));
            dd1.Name = "DD1";
            dd1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same construction over 15 bars, lagged one bar.
            FormulaData wd = (REF((MA(((HIGH + LOW + CLOSE) / 3), 15)), 1));
            wd.Name = "WD";
            wd.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the DD/DD1 pair for the DALDARA 22 colouring.
            FormulaData plMax = MAX(dd, dd1);
            // For example, DD 101 and DD1 99 give PLmx 101 and PLmn 99, the bounds the DALDARA 22
            // rule uses below.
            plMax.Name = "PLmx";
            FormulaData plMin = MIN(dd, dd1);
            plMin.Name = "PLmn";
            SETTEXTVISIBLE(dd, false);
            SETTEXTVISIBLE(dd1, false);
            SETTEXTVISIBLE(wd, false);
            // The ribbon between DD and DD1 is filled with one brush where DD is above DD1 and the
            // other where it is below. On bars where the two are equal, neither fill applies.
            FormulaData plFillUp = FILLRGN((dd > dd1), dd, dd1);
            plFillUp.SetAttrs("Brush#5000FF00");
            FormulaData plFillDown = FILLRGN((dd < dd1), dd, dd1);
            plFillDown.SetAttrs("Brush#80008000");
            // Twenty windows from 5 to 100 bars, in steps of 5, each give an average high Dk and
            // an average low Ek. Fk is their midpoint. For example, five highs summing to 525 and
            // lows summing to 475 give D1 105, E1 95 and F1 100.
            FormulaData d1 = (SUM(HIGH, 5) / 5);
            d1.Name = "D1";
            FormulaData e1 = (SUM(LOW, 5) / 5);
            e1.Name = "E1";
            FormulaData f1 = ((d1 + e1) / 2);
            f1.Name = "F1";
            FormulaData d2 = (SUM(HIGH, 10) / 10);
            d2.Name = "D2";
            FormulaData e2 = (SUM(LOW, 10) / 10);
            e2.Name = "E2";
            FormulaData f2 = ((d2 + e2) / 2);
            f2.Name = "F2";
            FormulaData d3 = (SUM(HIGH, 15) / 15);
            d3.Name = "D3";
            FormulaData e3 = (SUM(LOW, 15) / 15);
            e3.Name = "E3";
            FormulaData f3 = ((d3 + e3) / 2);
            f3.Name = "F3";
            FormulaData d4 = (SUM(HIGH, 20) / 20);
            d4.Name = "D4";
            FormulaData e4 = (SUM(LOW, 20) / 20);
            e4.Name = "E4";
            FormulaData f4 = ((d4 + e4) / 2);
            f4.Name = "F4";
            FormulaData d5 = (SUM(HIGH, 25) / 25);
            d5.Name = "D5";
            FormulaData e5 = (SUM(LOW, 25) / 25);
            e5.Name = "E5";
            FormulaData f5 = ((d5 + e5) / 2);
            f5.Name = "F5";
            FormulaData d6 = (SUM(HIGH, 30) / 30);
            d6.Name = "D6";
            FormulaData e6 = (SUM(LOW, 30) / 30);
            e6.Name = "E6";
            FormulaData f6 = ((d6 + e6) / 2);
            f6.Name = "F6";
            FormulaData d7 = (SUM(HIGH, 35) / 35);
            d7.Name = "D7";
            FormulaData e7 = (SUM(LOW, 35) / 35);
            e7.Name = "E7";
            FormulaData f7 = ((d7 + e7) / 2);
            f7.Name = "F7";
            FormulaData d8 = (SUM(HIGH, 40) / 40);
            d8.Name = "D8";
            FormulaData e8 = (SUM(LOW, 40) / 40);
            e8.Name = "E8";
            FormulaData f8 = ((d8 + e8) / 2);
            f8.Name = "F8";
            FormulaData d9 = (SUM(HIGH, 45) / 45);
            d9.Name = "D9";
            FormulaData e9 = (SUM(LOW, 45) / 45);
            e9.Name = "E9";
            FormulaData f9 = ((d9 + e9) / 2);
            f9.Name = "F9";
            FormulaData d10 = (SUM(HIGH, 50) / 50);
            d10.Name = "D10";
            FormulaData e10 = (SUM(LOW, 50) / 50);
            e10.Name = "E10";
            FormulaData f10 = ((d10 + e10) / 2);
            f10.Name = "F10";
            FormulaData d11 = (SUM(HIGH, 55) / 55);
            d11.Name = "D11";
            FormulaData e11 = (SUM(LOW, 55) / 55);
            e11.Name = "E11";
            FormulaData f11 = ((d11 + e11) / 2);
            f11.Name = "F11";
            FormulaData d12 = (SUM(HIGH, 60) / 60);
            d12.Name = "D12";
            FormulaData e12 = (SUM(LOW, 60) / 60);
            e12.Name = "E12";
            FormulaData f12 = ((d12 + e12) / 2);
            f12.Name = "F12";
            FormulaData d13 = (SUM(HIGH, 65) / 65);
            d13.Name = "D13";
            FormulaData e13 = (SUM(LOW, 65) / 65);
            e13.Name = "E13";
            FormulaData f13 = ((d13 + e13) / 2);
            f13.Name = "F13";
            FormulaData d14 = (SUM(HIGH, 70) / 70);
            d14.Name = "D14";
            FormulaData e14 = (SUM(LOW, 70) / 70);
            e14.Name = "E14";
            FormulaData f14 = ((d14 + e14) / 2);
            f14.Name = "F14";
            FormulaData d15 = (SUM(HIGH, 75) / 75);
            d15.Name = "D15";
            FormulaData e15 = (SUM(LOW, 75) / 75);
            e15.Name = "E15";
            FormulaData f15 = ((d15 + e15) / 2);
            f15.Name = "F15";
            FormulaData d16 = (SUM(HIGH, 80) / 80);
            d16.Name = "D16";
            FormulaData e16 = (SUM(LOW, 80) / 80);
            e16.Name = "E16";
            FormulaData f16 = ((d16 + e16) / 2);
            f16.Name = "F16";
            FormulaData d17 = (SUM(HIGH, 85) / 85);
            d17.Name = "D17";
            FormulaData e17 = (SUM(LOW, 85) / 85);
            e17.Name = "E17";
            FormulaData f17 = ((d17 + e17) / 2);
            f17.Name = "F17";
            FormulaData d18 = (SUM(HIGH, 90) / 90);
            d18.Name = "D18";
            FormulaData e18 = (SUM(LOW, 90) / 90);
            e18.Name = "E18";
            FormulaData f18 = ((d18 + e18) / 2);
            f18.Name = "F18";
            FormulaData d19 = (SUM(HIGH, 95) / 95);
            d19.Name = "D19";
            FormulaData e19 = (SUM(LOW, 95) / 95);
            e19.Name = "E19";
            FormulaData f19 = ((d19 + e19) / 2);
            f19.Name = "F19";
            FormulaData d20 = (SUM(HIGH, 100) / 100);
            d20.Name = "D20";
            FormulaData e20 = (SUM(LOW, 100) / 100);
            e20.Name = "E20";
            FormulaData f20 = ((d20 + e20) / 2);
            f20.Name = "F20";
            // Each Ak is 1 only when the close is strictly above Fk. A close of exactly 100
            // against F1 100 gives A1 = 0, which the colouring rules treat as the bearish side.
            FormulaData a1 = IF(f1 < CLOSE, 1, 0);
            a1.Name = "A1";
            FormulaData a2 = IF(f2 < CLOSE, 1, 0);
            a2.Name = "A2";
            FormulaData a3 = IF(f3 < CLOSE, 1, 0);
            a3.Name = "A3";
            FormulaData a4 = IF(f4 < CLOSE, 1, 0);
            a4.Name = "A4";
            FormulaData a5 = IF(f5 < CLOSE, 1, 0);
            a5.Name = "A5";
            FormulaData a6 = IF(f6 < CLOSE, 1, 0);
            a6.Name = "A6";
            FormulaData a7 = IF(f7 < CLOSE, 1, 0);
            a7.Name = "A7";
            FormulaData a8 = IF(f8 < CLOSE, 1, 0);
            a8.Name = "A8";
            FormulaData a9 = IF(f9 < CLOSE, 1, 0);
            a9.Name = "A9";
            FormulaData a10 = IF(f10 < CLOSE, 1, 0);
            a10.Name = "A10";
            FormulaData a11 = IF(f11 < CLOSE, 1, 0);
            a11.Name = "A11";
            FormulaData a12 = IF(f12 < CLOSE, 1, 0);
            a12.Name = "A12";
            FormulaData a13 = IF(f13 < CLOSE, 1, 0);
            a13.Name = "A13";
            FormulaData a14 = IF(f14 < CLOSE, 1, 0);
            a14.Name = "A14";
            FormulaData a15 = IF(f15 < CLOSE, 1, 0);
            a15.Name = "A15";
            FormulaData a16 = IF(f16 < CLOSE, 1, 0);
            a16.Name = "A16";
            FormulaData a17 = IF(f17 < CLOSE, 1, 0);
            a17.Name = "A17";
            FormulaData a18 = IF(f18 < CLOSE, 1, 0);
            a18.Name = "A18";
            FormulaData a19 = IF(f19 < CLOSE, 1, 0);
            a19.Name = "A19";
            FormulaData a20 = IF(f20 < CLOSE, 1, 0);
            a20.Name = "A20";
            // Total now holds how many of the twenty midpoints lie below the close, always from 0
            // to 20. For example, a close above F1 through F12 only gives 12. Only the DALDARA 1
            // rule reads this count.
            total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            FormulaData totalA = (MA(total, 5));
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up, because CloseUp uses >= and CloseDn uses <.
            // Wherever both closes exist, exactly one of the two is true.
            FormulaData closeUp = (CLOSE >= REF(CLOSE, 1));
            closeUp.Name = "Closeup";
            FormulaData closeDn = (CLOSE < REF(CLOSE, 1));
            closeDn.Name = "CloseDn";
            // AA1 draws the close-up bars on the bearish side of the rule picked by DALDARA. DALDARA 1
            // compares the count against its previous bar. DALDARA k, from 2 to 21, tests A(k−1), the
            // midpoint over 5·(k−1) bars: for example, DALDARA 2 uses 5 bars and DALDARA 21 uses 100.
            FormulaData aa1 = IF(
                ((DALDARA == 1) & (total < REF(total, 1)) & closeUp),
                STOCK,
                IF(
                    ((DALDARA == 2) & (a1 == 0) & closeUp),
                    STOCK,
                    IF(
                        ((DALDARA == 3) & (a2 == 0) & closeUp),
                        STOCK,
                        IF(
                            (((DALDARA == 4) & (a3 == 0) & closeUp)),
                            STOCK,
                            IF(
                                ((DALDARA == 5) & (a4 == 0) & closeUp),
                                STOCK,
                                IF(
                                    ((DALDARA == 6) & (a5 == 0) & closeUp),
                                    STOCK,
                                    IF(
                                        ((DALDARA == 7) & (a6 == 0) & closeUp),
                                        STOCK,
                                        IF(
                                            ((DALDARA == 8) & (a7 == 0) & closeUp),
                                            STOCK,
                                            IF(
                                                ((DALDARA == 9) & (a8 == 0) & closeUp),
                                                 STOCK,
                                                 IF(
                                                     ((DALDARA == 10) & (a9 == 0) & closeUp),
                                                     STOCK,
                                                     IF(
                                                         ((DALDARA == 11) & (a10 == 0) & closeUp),
                                                         STOCK,
                                                         IF(
                                                             ((DALDARA == 12) & (a11 == 0) & closeUp),
                                                             STOCK,
                                                             IF(
                                                                 ((DALDARA == 13) & (a12 == 0) & closeUp),
                                                                 STOCK,
                                                                 IF(
                                                                     ((DALDARA == 14) & (a13 == 0) & closeUp),
                                                                     STOCK,
                                                                     IF(
                                                                         ((DALDARA == 15) & (a14 == 0) & closeUp),
                                                                         STOCK,
                                                                         IF(
                                                                             ((DALDARA == 16) & (a15 == 0) & closeUp),
                                                                             STOCK,
                                                                             IF(
                                                                                 ((DALDARA == 17) & (a16 == 0) & closeUp),
                                                                                 STOCK,
                                                                                 IF(
                                                                                     ((DALDARA == 18) & (a17 == 0) & closeUp),
                                                                                     STOCK,
                                                                                     IF(
                                                                                         ((DALDARA == 19) & (a18 == 0) & closeUp),
                                                                                         STOCK,
                                                                                         IF(
                                                                                             ((DALDARA == 20) & (a19 == 0) & closeUp),
                                                                                             STOCK,
                                                                                             IF(
                                                                                                 ((DALDARA == 21) & (a20 == 0) & closeUp),
                                                                                                 STOCK,
                                                                                                 double.NaN)))))))))))))))))))));
            // The nested IF yields the bar itself (STOCK) when a branch matches and NaN, which
            // draws nothing, otherwise. DALDARA equals at most one branch value, so the nesting
            // order does not change the result. For example, DALDARA 5 tests A4, the 20-bar
            // midpoint: an up or unchanged close at or below F4 is drawn here.
            aa1.Name = "AA1";
            // The white brush with a dark red outline draws these up-close bearish bars hollow.
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 mirrors AA1 for down closes and uses a filled dark red brush. AA1..AA4 together
            // cover every bar for DALDARA 1..21, split by side and by close direction.
            FormulaData aa2 = IF(
                ((DALDARA == 1) & (total < REF(total, 1)) & closeDn),
                STOCK,
                IF(
                    ((DALDARA == 2) & (a1 == 0) & closeDn),
                    STOCK,
                    IF(
                        ((DALDARA == 3) & (a2 == 0) & closeDn),
                        STOCK,
                        IF(
                            (((DALDARA == 4) & (a3 == 0) & (closeDn))),
                            STOCK,
                            IF(
                                ((DALDARA == 5) & (a4 == 0) & closeDn),
                                STOCK,
                                IF(
                                    ((DALDARA == 6) & (a5 == 0) & closeDn),
                                    STOCK,
                                    IF(
                                        ((DALDARA == 7) & (a6 == 0) & closeDn),
                                        STOCK,
                                        IF(
                                            ((DALDARA == 8) & (a7 == 0) & closeDn),
                                            STOCK,
                                            IF(
                                                ((DALDARA == 9) & (a8 == 0) & closeDn),
                                                 STOCK,
                                                 IF(
                                                     ((DALDARA == 10) & (a9 == 0) & closeDn),
                                                     STOCK,
                                                     IF(
                                                         ((DALDARA == 11) & (a10 == 0) & closeDn),
                                                         STOCK,
                                                         IF(
                                                             ((DALDARA == 12) & (a11 == 0) & closeDn),
                                                             STOCK,
                                                             IF(
                                                                 ((DALDARA == 13) & (a12 == 0) & closeDn),
                                                                 STOCK,
                                                                 IF(
                                                                     ((DALDARA == 14) & (a13 == 0) & closeDn),
                                                                     STOCK,
                                                                     IF(
                                                                         ((DALDARA == 15) & (a14 == 0) & closeDn),
                                                                         STOCK,
                                                                         IF(
                                                                             ((DALDARA == 16) & (a15 == 0) & closeDn),
                                                                             STOCK,
                                                                             IF(
                                                                                 ((DALDARA == 17) & (a16 == 0) & closeDn),
                                                                                 STOCK,
                                                                                 IF(
                                                                                     ((DALDARA == 18) & (a17 == 0) & closeDn),
                                                                                     STOCK,
                                                                                     IF(
                                                                                         ((DALDARA == 19) & (a18 == 0) & closeDn),
                                                                                         STOCK,
                                                                                         IF(
                                                                                             ((DALDARA == 20) & (a19 == 0) & closeDn),
                                                                                             STOCK,
                                                                                             IF(
                                                                                                 ((DALDARA == 21) & (a20 == 0) & closeDn),
                                                                                                 STOCK,
                                                                                                 double.NaN)))))))))))))))))))));
            // For example, DALDARA 1 with a count of 11 after 12 and a lower close lands here. A
            // non-integer DALDARA such as 2.5 matches no branch in any of the four chains.
            aa2.Name = "AA2";
            // A dark red brush fills the bar, in contrast with AA1's hollow white brush.
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 is the bullish side. For DALDARA 1, a count equal to the previous bar's counts as
            // bullish. For DALDARA 2..21, the close must be above the chosen midpoint.
            FormulaData aa3 = IF(
                ((DALDARA == 1) & (total >= REF(total, 1)) & closeUp),
                STOCK,
                IF(
                    ((DALDARA == 2) & (a1 == 1) & closeUp),
                    STOCK,
                    IF(
                        ((DALDARA == 3) & (a2 == 1) & closeUp),
                        STOCK,
                        IF(
                            (((DALDARA == 4) & (a3 == 1) & closeUp)),
                            STOCK,
                            IF(
                                ((DALDARA == 5) & (a4 == 1) & closeUp),
                                STOCK,
                                IF(
                                    ((DALDARA == 6) & (a5 == 1) & closeUp),
                                    STOCK,
                                    IF(
                                        ((DALDARA == 7) & (a6 == 1) & closeUp),
                                        STOCK,
                                        IF(
                                            ((DALDARA == 8) & (a7 == 1) & closeUp),
                                            STOCK,
                                            IF(
                                                ((DALDARA == 9) & (a8 == 1) & closeUp),
                                                 STOCK,
                                                 IF(
                                                     ((DALDARA == 10) & (a9 == 1) & closeUp),
                                                     STOCK,
                                                     IF(
                                                         ((DALDARA == 11) & (a10 == 1) & closeUp),
                                                         STOCK,
                                                         IF(
                                                             ((DALDARA == 12) & (a11 == 1) & closeUp),
                                                             STOCK,
                                                             IF(
                                                                 ((DALDARA == 13) & (a12 == 1) & closeUp),
                                                                 STOCK,
                                                                 IF(
                                                                     ((DALDARA == 14) & (a13 == 1) & closeUp),
                                                                     STOCK,
                                                                     IF(
                                                                         ((DALDARA == 15) & (a14 == 1) & closeUp),
                                                                         STOCK,
                                                                         IF(
                                                                             ((DALDARA == 16) & (a15 == 1) & closeUp),
                                                                             STOCK,
                                                                             IF(
                                                                                 ((DALDARA == 17) & (a16 == 1) & closeUp),
                                                                                 STOCK,
                                                                                 IF(
                                                                                     ((DALDARA == 18) & (a17 == 1) & closeUp),
                                                                                     STOCK,
                                                                                     IF(
                                                                                         ((DALDARA == 19) & (a18 == 1) & closeUp),
                                                                                         STOCK,
                                                                                         IF(
                                                                                             ((DALDARA == 20) & (a19 == 1) & closeUp),
                                                                                             STOCK,
                                                                                             IF(
                                                                                                 ((DALDARA == 21) & (a20 == 1) & closeUp),
                                                                                                 STOCK,
                                                                                                 double.NaN)))))))))))))))))))));
            // For example, DALDARA 1 with a count of 12 after 12 lands here if the close did not
            // fall, because an equal count uses >=.
            aa3.Name = "AA3";
            // Blue outline with a white brush, so up-close bullish bars are drawn hollow.
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 is the bullish down-close case. For example, DALDARA 21 uses A20, the 100-bar
            // midpoint: a falling close still above F20 is drawn here.
            FormulaData aa4 = IF(
                ((DALDARA == 1) & (total >= REF(total, 1)) & closeDn),
                STOCK,
                IF(
                    ((DALDARA == 2) & (a1 == 1) & closeDn),
                    STOCK,
                    IF(
                        ((DALDARA == 3) & (a2 == 1) & closeDn),
                        STOCK,
                        IF(
                            (((DALDARA == 4) & (a3 == 1) & (closeDn))),
                            STOCK,
                            IF(
                                ((DALDARA == 5) & (a4 == 1) & closeDn),
                                STOCK,
                                IF(
                                    ((DALDARA == 6) & (a5 == 1) & closeDn),
                                    STOCK,
                                    IF(
                                        ((DALDARA == 7) & (a6 == 1) & closeDn),
                                        STOCK,
                                        IF(
                                            ((DALDARA == 8) & (a7 == 1) & closeDn),
                                            STOCK,
                                            IF(
                                                ((DALDARA == 9) & (a8 == 1) & closeDn),
                                                 STOCK,
                                                 IF(
                                                     ((DALDARA == 10) & (a9 == 1) & closeDn),
                                                     STOCK,
                                                     IF(
                                                         ((DALDARA == 11) & (a10 == 1) & closeDn),
                                                         STOCK,
                                                         IF(
                                                             ((DALDARA == 12) & (a11 == 1) & closeDn),
                                                             STOCK,
                                                             IF(
                                                                 ((DALDARA == 13) & (a12 == 1) & closeDn),
                                                                 STOCK,
                                                                 IF(
                                                                     ((DALDARA == 14) & (a13 == 1) & closeDn),
                                                                     STOCK,
                                                                     IF(
                                                                         ((DALDARA == 15) & (a14 == 1) & closeDn),
                                                                         STOCK,
                                                                         IF(
                                                                             ((DALDARA == 16) & (a15 == 1) & closeDn),
                                                                             STOCK,
                                                                             IF(
                                                                                 ((DALDARA == 17) & (a16 == 1) & closeDn),
                                                                                 STOCK,
                                                                                 IF(
                                                                                     ((DALDARA == 18) & (a17 == 1) & closeDn),
                                                                                     STOCK,
                                                                                     IF(
                                                                                         ((DALDARA == 19) & (a18 == 1) & closeDn),
                                                                                         STOCK,
                                                                                         IF(
                                                                                             ((DALDARA == 20) & (a19 == 1) & closeDn),
                                                                                             STOCK,
                                                                                             IF(
                                                                                                 ((DALDARA == 21) & (a20 == 1) & closeDn),
                                                                                                 STOCK,
                                                                                                 double.NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            // The blue brush fills the bar, so bullish down closes are drawn solid.
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the DD/DD1 pair. Below PLmn is red, at or above PLmx is
            // blue, and between them (or on PLmn) is gold.
            FormulaData aa5 = IF(
            ((DALDARA == 22) & (CLOSE < plMin) & closeUp),
            STOCK,
            double.NaN);
            // With PLmn 99 and PLmx 101, an up close at 98 is drawn here as a hollow red bar.
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With the same bounds, a falling close at 98 is drawn as a solid red bar.
            FormulaData aa6 = IF(
            ((DALDARA == 22) & (CLOSE < plMin) & closeDn),
            STOCK,
            double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Since this test uses >=, a close exactly at PLmx, for example 101, is drawn blue
            // rather than gold.
            FormulaData aa7 = IF(
            ((DALDARA == 22) & (CLOSE >= plMax) & closeUp),
            STOCK,
            double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // This is the solid blue case for a falling close at or above PLmx.
            FormulaData aa8 = IF(
            ((DALDARA == 22) & (CLOSE >= plMax) & closeDn),
            STOCK,
            double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, the gold case is
            // empty.
            FormulaData aa9 = IF(
            ((DALDARA == 22) & (CLOSE >= plMin) & (CLOSE < plMax) & closeUp),
            STOCK,
            double.NaN);
            // With PLmn 99 and PLmx 101, an up close at 100 or at 99 lands in the gold band.
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // This is the solid gold case for a falling close inside the DD/DD1 band.
            FormulaData aa10 = IF(
            ((DALDARA == 22) & (CLOSE >= plMin) & (CLOSE < plMax) & closeDn),
            STOCK,
            double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-zone split, but against the Tenkan/Kijun bounds MnTK and
            // MxTK.
            FormulaData aa11 = IF(
            ((DALDARA == 23) & (CLOSE < mnTK) & closeUp),
            STOCK,
            double.NaN);
            // For example, Tenkan 100 and Kijun 96 give MnTK 96 and MxTK 100, so an up close at 95
            // is drawn hollow red.
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With the same bounds, a falling close below 96 is drawn solid red.
            FormulaData aa12 = IF(
            ((DALDARA == 23) & (CLOSE < mnTK) & closeDn),
            STOCK,
            double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close of 100 or more, meeting MxTK, is drawn blue on an up or unchanged close.
            FormulaData aa13 = IF(
            ((DALDARA == 23) & (CLOSE >= mxTK) & closeUp),
            STOCK,
            double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // A falling close at or above MxTK is drawn solid blue.
            FormulaData aa14 = IF(
            ((DALDARA == 23) & (CLOSE >= mxTK) & closeDn),
            STOCK,
            double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on MnTK, below MxTK, is gold.
            FormulaData aa15 = IF(
            ((DALDARA == 23) & (CLOSE >= mnTK) & (CLOSE < mxTK) & closeUp),
            STOCK,
            double.NaN);
            // With MnTK 96 and MxTK 100, an up close from 96 up to but not including 100 is drawn
            // hollow gold.
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When Tenkan equals Kijun, the bounds coincide and this gold case, like AA15's,
            // cannot match.
            FormulaData aa16 = IF(
            ((DALDARA == 23) & (CLOSE >= mnTK) & (CLOSE < mxTK) & closeDn),
            STOCK,
            double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The sixteen colouring series are still returned for drawing, with only their value
            // text switched off.
            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);

            // The package lists the series in the order they are handed back, starting with the
            // channel and moving through the ladder lines, band fills, ribbon and fills to the
            // sixteen colouring series. A series must be listed here to be handed back, and the
            // empty string is passed as the package's second argument.
            return new FormulaPackage(new FormulaData[] {
                mid,
                hl,
                ll,
                hl2,
                ll2,
                val7,
                val6,
                val5,
                val4,
                val3,
                val2,
                val1,
                fill1,
                fill2,
                fill3,
                fill4,
                fill5,
                fill6,
                dd,
                dd1,
                wd,
                plFillUp,
                plFillDown,
                aa1,
                aa2,
                aa3,
                aa4,
                aa5,
                aa6,
                aa7,
                aa8,
                aa9,
                aa10,
                aa11,
                aa12,
                aa13,
                aa14,
                aa15,
                aa16 }, "");
        }
        public override string LongName
        {
            get
            {
                // The long display name is the fixed text "Clouds", independent of every
                // parameter.
                return "Clouds";
            }
        }
        public override string Description
        {
            get
            {
                // The description is always the empty string.
                return "";
            }
        }
    }
}
