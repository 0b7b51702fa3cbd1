/*
 * Builds a price-chart overlay from the provider's bar series in a single Run call, which computes
 * every series top to bottom and returns 43 of them in one FormulaPackage. The close and four
 * Ichimoku-style lines are ranked against each other into a score, Total. The sign of Total alone
 * decides whether seven volatility stop lines are taken from 20-bar highs of high-minus-range
 * values or from 20-bar lows of low-plus-range values. The public fields are the state shared
 * between the constructor, which registers parameters under matching names, and Run, which reads
 * them. DALDARA is consulted only in the last block, which selects candle marks, and LongName and
 * Description return fixed text.
 */
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The indicator draws BBN-bar typical-price bands, seven volatility stop lines whose side
    /// follows a trend-alignment score, two short lag lines with WD, and candle marks chosen by
    /// DALDARA.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_Pring_KST_15_30_45_60_75_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        /// <summary>
        /// Bar count for both the typical-price average behind MID and the population standard
        /// deviation of the close that sets each band's distance from MID.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiple of that deviation for the inner pair HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiple for the outer pair HL2 and LL2; at the defaults 1 and 2 the outer bands sit
        /// twice as far from MID as the inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Lookback in bars for Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun; it is also the backward shift of SenkouA and SenkouB, half the
        /// window of SenkouB, and the forward offset of Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with 0 exactly: 0 makes every Chikou value NaN, and any other value lets Chikou
        /// read the close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Changes no line or fill; only the twenty AA mark conditions read it.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers eleven parameters, one per public field and named like it apart from case;
        /// each call passes the name, three numeric strings, an empty string and the DOUBLE type.
        /// </summary>
        public DALDARA_HK_Pring_KST_15_30_45_60_75_w_ICDevStop_BB60_PL_Dots() : base()
        {

            AddParam("N1", "5", "2", "200", "", FormulaParamType.DOUBLE);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.DOUBLE);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.DOUBLE);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.DOUBLE);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DOUBLE);
        }

        /// <summary>
        /// Builds the series in dependency order, since each expression reads ones assigned above
        /// it: the BBN bands, the Ichimoku-style lines, the ranking score Total, the volatility
        /// lines chosen by Total, the short lag lines, the KST states and finally the marks. The
        /// operators, IF and functions such as REF, MA, HHV and LLV act on whole series, so every
        /// comparison here is evaluated bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any expression reads H, L, C, CLOSE or STOCK.
            base.DataProvider = DP;
            // Every series is declared here and assigned once below; none is reassigned later in
            // Run.
            FormulaData MID;

            FormulaData HL;

            FormulaData LL;

            FormulaData HL2;

            FormulaData LL2;

            FormulaData Tenkan;

            FormulaData Kijun;

            FormulaData Chikou;

            FormulaData SenkouA;

            FormulaData SenkouB;

            FormulaData MnTK;

            FormulaData MxTK;

            FormulaData BLTK;

            FormulaData BRTK;

            FormulaData SMA1;

            FormulaData SMA2;

            FormulaData SMA3;

            FormulaData SMA4;

            FormulaData SMA5;

            FormulaData P10;

            FormulaData Con9A;

            FormulaData Con9B;

            FormulaData Con9C;

            FormulaData Con9D;

            FormulaData P9;

            FormulaData Con8A;

            FormulaData Con8B;

            FormulaData Con8C;

            FormulaData P8;

            FormulaData Con7A;

            FormulaData Con7B;

            FormulaData Con7C;

            FormulaData Con7D;

            FormulaData Con7E;

            FormulaData Con7F;

            FormulaData P7;

            FormulaData Con6A;

            FormulaData Con6B;

            FormulaData Con6C;

            FormulaData Con6D;

            FormulaData Con6E;

            FormulaData Con6F;

            FormulaData Con6G;

            FormulaData P6;

            FormulaData Con5A;

            FormulaData Con5B;

            FormulaData Con5C;

            FormulaData Con5D;

            FormulaData Con5E;

            FormulaData Con5F;

            FormulaData P5;

            FormulaData Con4A;

            FormulaData Con4B;

            FormulaData Con4C;

            FormulaData Con4D;

            FormulaData P4;

            FormulaData Con3A;

            FormulaData Con3B;

            FormulaData Con3C;

            FormulaData Con3D;

            FormulaData Con3E;

            FormulaData Con3F;

            FormulaData Con3G;

            FormulaData Con3H;

            FormulaData Con3I;

            FormulaData Con3J;

            FormulaData P3;

            FormulaData Con2A;

            FormulaData Con2B;

            FormulaData Con2C;

            FormulaData Con2D;

            FormulaData Con2E;

            FormulaData Con2F;

            FormulaData P2;

            FormulaData Con1A;

            FormulaData Con1B;

            FormulaData Con1C;

            FormulaData Con1D;

            FormulaData Con1E;

            FormulaData Con1F;

            FormulaData Con1G;

            FormulaData Con1H;

            FormulaData Con1I;

            FormulaData Con1J;

            FormulaData P1;

            FormulaData ConM1A;

            FormulaData ConM1B;

            FormulaData ConM1C;

            FormulaData ConM1D;

            FormulaData ConM1E;

            FormulaData ConM1F;

            FormulaData ConM1G;

            FormulaData ConM1H;

            FormulaData ConM1I;

            FormulaData ConM1J;

            FormulaData M1;

            FormulaData ConM2A;

            FormulaData ConM2B;

            FormulaData ConM2C;

            FormulaData ConM2D;

            FormulaData ConM2E;

            FormulaData ConM2F;

            FormulaData M2;

            FormulaData ConM3A;

            FormulaData ConM3B;

            FormulaData ConM3C;

            FormulaData ConM3D;

            FormulaData ConM3E;

            FormulaData ConM3F;

            FormulaData ConM3G;

            FormulaData ConM3H;

            FormulaData ConM3I;

            FormulaData ConM3J;

            FormulaData M3;

            FormulaData ConM4A;

            FormulaData ConM4B;

            FormulaData ConM4C;

            FormulaData ConM4D;

            FormulaData M4;

            FormulaData ConM5A;

            FormulaData ConM5B;

            FormulaData ConM5C;

            FormulaData ConM5D;

            FormulaData ConM5E;

            FormulaData ConM5F;

            FormulaData M5;

            FormulaData ConM6A;

            FormulaData ConM6B;

            FormulaData ConM6C;

            FormulaData ConM6D;

            FormulaData ConM6E;

            FormulaData ConM6F;

            FormulaData ConM6G;

            FormulaData M6;

            FormulaData ConM7A;

            FormulaData ConM7B;

            FormulaData ConM7C;

            FormulaData ConM7D;

            FormulaData ConM7E;

            FormulaData ConM7F;

            FormulaData M7;

            FormulaData ConM8A;

            FormulaData ConM8B;

            FormulaData ConM8C;

            FormulaData M8;

            FormulaData ConM9A;

            FormulaData ConM9B;

            FormulaData ConM9C;

            FormulaData ConM9D;

            FormulaData M9;

            FormulaData M10;

            FormulaData Total;

            FormulaData RT;

            FormulaData AVTR;

            FormulaData SD;

            FormulaData BLV7;

            FormulaData BrV7;

            FormulaData BLV6;

            FormulaData BrV6;

            FormulaData BLV5;

            FormulaData BrV5;

            FormulaData BLV4;

            FormulaData BrV4;

            FormulaData BLV3;

            FormulaData BrV3;

            FormulaData BLV2;

            FormulaData BrV2;

            FormulaData BLV1;

            FormulaData BrV1;

            FormulaData Val7;

            FormulaData Val6;

            FormulaData Val5;

            FormulaData Val4;

            FormulaData Val3;

            FormulaData Val2;

            FormulaData Val1;

            FormulaData DD;

            FormulaData DD1;

            FormulaData WD;

            FormulaData PLmx;

            FormulaData PLmn;

            FormulaData KST;

            FormulaData Con1;

            FormulaData Con2;

            FormulaData Con3;

            FormulaData Con4;

            FormulaData BullRise;

            FormulaData BullFall;

            FormulaData BearFall;

            FormulaData BearRise;

            FormulaData Closeup;

            FormulaData CloseDn;

            FormulaData AA1;

            FormulaData AA2;

            FormulaData AA3;

            FormulaData AA4;

            FormulaData AA5;

            FormulaData AA6;

            FormulaData AA7;

            FormulaData AA8;

            FormulaData AA9;

            FormulaData AA10;

            FormulaData AA11;

            FormulaData AA12;

            FormulaData AA13;

            FormulaData AA14;

            FormulaData AA15;

            FormulaData AA16;

            FormulaData AA17;

            FormulaData AA18;

            FormulaData AA19;

            FormulaData AA20;
            // Typical price (H + L + C) / 3 averaged over BBN bars, then taken from the previous
            // bar by REF(..., 1), so the current bar cannot move MID. With BBN 3 and typical
            // prices 9, 10 and 11 on the three bars before the current one, MID is 10 whatever the
            // current bar does.
            MID = (REF(MA((((H + L) + C) / 3.0), BBN), 1.0));
            MID.Name = "MID";
            MID.SetAttrs(@"Width3,ColorBlue");
            // The width term is the population deviation of the close on the current bar, not of
            // the typical price and not shifted like MID. With MID 100, a deviation of 2 and PZ1
            // 1, HL is 102 and LL 98; with PZ2 2, HL2 is 104 and LL2 96.
            HL = (MID + (PZ1 * STDP(CLOSE, BBN)));
            HL.Name = "HL";
            HL.SetAttrs(@"Width2,ColorBlack");
            LL = (MID - (PZ1 * STDP(CLOSE, BBN)));
            LL.Name = "LL";
            LL.SetAttrs(@"Width2,ColorBlack");
            // Same centre and deviation scaled by PZ2; if PZ2 were set below PZ1 the outer pair
            // would lie inside the inner pair.
            HL2 = (MID + (PZ2 * STDP(CLOSE, BBN)));
            HL2.Name = "HL2";
            HL2.SetAttrs(@"Width2,ColorBlack");
            LL2 = (MID - (PZ2 * STDP(CLOSE, BBN)));
            LL2.Name = "LL2";
            LL2.SetAttrs(@"Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars: a 9-bar high of
            // 110 and low of 90 give Tenkan 100.
            Tenkan = (((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0));
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs(@"ColorCyan");
            // Same midpoint rule over KIJUNPERIOD bars.
            Kijun = (((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0));
            Kijun.Name = "Kijun";
            Kijun.SetAttrs(@"ColorMagenta");
            // IF picks per bar, so with CHIKOU_PLT 0 the whole series is NaN. The negative count
            // makes REF read the close KIJUNPERIOD bars later rather than earlier.
            Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs(@"ColorBlack");
            // Mean of Tenkan and Kijun as they stood KIJUNPERIOD bars earlier, so the current
            // close is compared with an older midpoint: at the default period, Tenkan 102 and
            // Kijun 98 on the bar 26 back give SenkouA 100 today.
            SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs(@"colorBlue");
            // Midpoint of the range over 2 × KIJUNPERIOD bars, 52 at the default 26, shifted back
            // by KIJUNPERIOD like SenkouA.
            SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs(@"Colorred");
            // MnTK and MxTK bound the Tenkan/Kijun zone that the DALDARA = 3 candle marks test
            // against.
            MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB; every ranking
            // condition below compares only these five.
            SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each condition below demands one complete strict ranking of the five series and
            // yields its score, or 0 otherwise; P10 is close > Tenkan > Kijun > SenkouA > SenkouB.
            // Since a condition fixes all five places, only one ranking can hold on a bar. Since
            // each test is a strict >, a tie between any two series fails every condition. Close
            // 105, Tenkan 103, Kijun 101, SenkouA 99 and SenkouB 97 give P10 = 10 and every other
            // term 0.
            P10 = //Absolute High Trend Pattern
            IF(((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5)), 10.0, 0.0);
            P10.Name = "P10";
            // Each score-9 ranking swaps one adjacent pair of the P10 order: here SenkouB and
            // SenkouA. Con9B swaps Tenkan and Kijun, Con9C the close and Tenkan, and Con9D Kijun
            // and SenkouA.
            Con9A = //9 alignment at once
            IF(((((SMA1 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4)), 9.0, 0.0);
            Con9A.Name = "Con9A";
            Con9B = //Another 9 CI
            IF(((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5)), 9.0, 0.0);
            Con9B.Name = "Con9B";
            Con9C = //Another 9CI
            IF(((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA5)), 9.0, 0.0);
            Con9C.Name = "Con9C";
            Con9D = //Another 9CI
            IF(((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5)), 9.0, 0.0);
            Con9D.Name = "Con9D";
            // The four terms are different rankings, so at most one is nonzero and P9 is 9 or 0;
            // the other level sums behave the same way.
            P9 = ((((Con9A + Con9B) + Con9C) + Con9D));
            P9.Name = "P9";
            // Each score-8 ranking makes two of the score-9 swaps on pairs that do not overlap.
            // Con8A swaps Tenkan with Kijun and SenkouA with SenkouB, Con8B the close with Tenkan
            // and SenkouA with SenkouB, and Con8C the close with Tenkan and Kijun with SenkouA.
            Con8A = //8 CI
            IF(((((SMA1 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4)), 8.0, 0.0);
            Con8A.Name = "Con8A";
            Con8B = //8 CI
            IF(((((SMA2 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA4)), 8.0, 0.0);
            Con8B.Name = "Con8B";
            Con8C = //8 CI
            IF(((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA5)), 8.0, 0.0);
            Con8C.Name = "Con8C";
            P8 = ((((Con8A + Con8B) + Con8C)));
            P8.Name = "P8";
            // From score 7 down the rankings follow no single swap pattern and are simply listed;
            // Con7A is close > Tenkan > SenkouB > Kijun > SenkouA.
            Con7A = //Absolute Low 7CI
            IF(((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4)), 7.0, 0.0);
            Con7A.Name = "Con7A";
            Con7B = //7 CI
            IF(((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5)), 7.0, 0.0);
            Con7B.Name = "Con7B";
            Con7C = //7 CI
            IF(((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA5)), 7.0, 0.0);
            Con7C.Name = "Con7C";
            Con7D = //7 CI
            IF(((((SMA1 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3)), 7.0, 0.0);
            Con7D.Name = "Con7D";
            Con7E = //7 CI
            IF(((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5)), 7.0, 0.0);
            Con7E.Name = "Con7E";
            Con7F = //7 CI
            IF(((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5)), 7.0, 0.0);
            Con7F.Name = "Con7F";
            P7 = (((((((Con7A + Con7B) + Con7C) + Con7D) + Con7E) + Con7F)));
            P7.Name = "P7";
            Con6A = //Absolute 6 Low
            IF(((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA4)), 6.0, 0.0);
            Con6A.Name = "Con6A";
            Con6B = IF(((((SMA2 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4)), 6.0, 0.0);
            Con6B.Name = "Con6B";
            Con6C = IF(((((SMA3 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA4)), 6.0, 0.0);
            Con6C.Name = "Con6C";
            Con6D = IF(((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA5)), 6.0, 0.0);
            Con6D.Name = "Con6D";
            Con6E = IF(((((SMA1 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3)), 6.0, 0.0);
            Con6E.Name = "Con6E";
            Con6F = IF(((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5)), 6.0, 0.0);
            Con6F.Name = "Con6F";
            Con6G = IF(((((SMA2 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA3)), 6.0, 0.0);
            Con6G.Name = "Con6G";
            P6 = ((((((((Con6A + Con6B) + Con6C) + Con6D) + Con6E) + Con6F) + Con6G)));
            P6.Name = "P6";
            Con5A = //5CI
            IF(((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4)), 5.0, 0.0);
            Con5A.Name = "Con5A";
            Con5B = //5CI
            IF(((((SMA3 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA4)), 5.0, 0.0);
            Con5B.Name = "Con5B";
            Con5C = //5CI
            IF(((((SMA2 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA3)), 5.0, 0.0);
            Con5C.Name = "Con5C";
            Con5D = //5CI
            IF(((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA5)), 5.0, 0.0);
            Con5D.Name = "Con5D";
            Con5E = //5CI
            IF(((((SMA1 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3)), 5.0, 0.0);
            Con5E.Name = "Con5E";
            Con5F = //5CI
            IF(((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5)), 5.0, 0.0);
            Con5F.Name = "Con5F";
            P5 = ((((((Con5A + Con5B) + Con5C) + Con5D) + Con5E) + Con5F));
            P5.Name = "P5";
            Con4A = //4CI
            IF(((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA4)), 4.0, 0.0);
            Con4A.Name = "Con4A";
            Con4B = IF(((((SMA1 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2)), 4.0, 0.0);
            Con4B.Name = "Con4B";
            Con4C = //4CI
            IF(((((SMA2 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5)), 4.0, 0.0);
            Con4C.Name = "Con4C";
            Con4D = //4CI
            IF(((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA5)), 4.0, 0.0);
            Con4D.Name = "Con4D";
            P4 = (((((Con4A + Con4B) + Con4C) + Con4D)));
            P4.Name = "P4";
            Con3A = //3CI
            IF(((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4)), 3.0, 0.0);
            Con3A.Name = "Con3A";
            Con3B = //3CI
            IF(((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA4)), 3.0, 0.0);
            Con3B.Name = "Con3B";
            Con3C = //3CI
            IF(((((SMA1 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3)), 3.0, 0.0);
            Con3C.Name = "Con3C";
            Con3D = //3CI
            IF(((((SMA1 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2)), 3.0, 0.0);
            Con3D.Name = "Con3D";
            Con3E = //3CI
            IF(((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA5)), 3.0, 0.0);
            Con3E.Name = "Con3E";
            Con3F = //3CI
            IF(((((SMA1 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA2)), 3.0, 0.0);
            Con3F.Name = "Con3F";
            Con3G = //3CI
            IF(((((SMA2 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3)), 3.0, 0.0);
            Con3G.Name = "Con3G";
            Con3H = //3CI
            IF(((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5)), 3.0, 0.0);
            Con3H.Name = "Con3H";
            Con3I = //3CI
            IF(((((SMA4 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA5)), 3.0, 0.0);
            Con3I.Name = "Con3I";
            Con3J = //3CI
            IF(((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA5)), 3.0, 0.0);
            Con3J.Name = "Con3J";
            P3 = (((((((((Con3A + Con3B) + Con3C) + Con3D) + Con3E) + Con3F) + Con3G) + Con3H) + Con3I) + Con3J);
            P3.Name = "P3";
            Con2A = //2CI
            IF(((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4)), 2.0, 0.0);
            Con2A.Name = "Con2A";
            Con2B = //2CI
            IF(((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4)), 2.0, 0.0);
            Con2B.Name = "Con2B";
            Con2C = //2CI
            IF(((((SMA3 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA2)), 2.0, 0.0);
            Con2C.Name = "Con2C";
            Con2D = //2CI
            IF(((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3)), 2.0, 0.0);
            Con2D.Name = "Con2D";
            Con2E = //2CI
            IF(((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5)), 2.0, 0.0);
            Con2E.Name = "Con2E";
            Con2F = //2CI
            IF(((((SMA4 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA3)), 2.0, 0.0);
            Con2F.Name = "Con2F";
            P2 = ((((((Con2A + Con2B) + Con2C) + Con2D) + Con2E) + Con2F));
            P2.Name = "P2";
            Con1A = //1CI
            IF(((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA4)), 1.0, 0.0);
            Con1A.Name = "Con1A";
            Con1B = //1CI
            IF(((((SMA1 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2)), 1.0, 0.0);
            Con1B.Name = "Con1B";
            Con1C = //1CI
            IF(((((SMA2 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3)), 1.0, 0.0);
            Con1C.Name = "Con1C";
            Con1D = //1CI
            IF(((((SMA3 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA2)), 1.0, 0.0);
            Con1D.Name = "Con1D";
            Con1E = //1CI
            IF(((((SMA1 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3)), 1.0, 0.0);
            Con1E.Name = "Con1E";
            Con1F = //1CI
            IF(((((SMA1 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2)), 1.0, 0.0);
            Con1F.Name = "Con1F";
            Con1G = //1CI
            IF(((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA5)), 1.0, 0.0);
            Con1G.Name = "Con1G";
            Con1H = //1CI
            IF(((((SMA4 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA3)), 1.0, 0.0);
            Con1H.Name = "Con1H";
            Con1I = //1CI
            IF(((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA5)), 1.0, 0.0);
            Con1I.Name = "Con1I";
            Con1J = //1CI
            IF(((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA5)), 1.0, 0.0);
            Con1J.Name = "Con1J";
            // The positive levels list 1, 4, 3, 6, 7, 6, 4, 10, 6 and 10 rankings for scores 10
            // down to 1, 57 in all.
            P1 = (((((((((Con1A + Con1B) + Con1C) + Con1D) + Con1E) + Con1F) + Con1G) + Con1H) + Con1I) + Con1J);
            P1.Name = "P1";
            // The negative terms mirror the positive ones: renumbering each series n as 6 − n
            // turns a ranking scored s into one scored −s. ConM1A, SenkouB > close > Kijun >
            // Tenkan > SenkouA, is the mirror of Con1B, close > SenkouB > Kijun > SenkouA >
            // Tenkan.
            ConM1A = //-1CI 
            IF(((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA4)), -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            ConM1B = //-1CI
            IF(((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA4)), -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            ConM1C = //-1 CI
            IF(((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4)), -1.0, 0.0);
            ConM1C.Name = "ConM1C";
            ConM1D = //-1CI
            IF(((((SMA5 > SMA1) & (SMA1 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA3)), -1.0, 0.0);
            ConM1D.Name = "ConM1D";
            ConM1E = //-1CI CI
            IF(((((SMA2 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1)), -1.0, 0.0);
            ConM1E.Name = "ConM1E";
            ConM1F = //-1 CI
            IF(((((SMA3 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA5)) & (SMA5 > SMA1)), -1.0, 0.0);
            ConM1F.Name = "ConM1F";
            ConM1G = //-1CI
            IF(((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3)), -1.0, 0.0);
            ConM1G.Name = "ConM1G";
            ConM1H = //-1CI
            IF(((((SMA2 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1)), -1.0, 0.0);
            ConM1H.Name = "ConM1H";
            ConM1I = //-1CI
            IF(((((SMA3 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2)), -1.0, 0.0);
            ConM1I.Name = "ConM1I";
            ConM1J = //-1CI
            IF(((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA3)), -1.0, 0.0);
            ConM1J.Name = "ConM1J";
            // As with the positive sums, at most one ConM1 term is nonzero, so M1 is −1 or 0.
            M1 = (((((((((ConM1A + ConM1B) + ConM1C) + ConM1D) + ConM1E) + ConM1F) + ConM1G) + ConM1H) + ConM1I) + ConM1J);
            M1.Name = "M1";
            ConM2A = //-2CI
            IF(((((SMA5 > SMA2) & (SMA2 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA3)), -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            ConM2B = //-2CI
            IF(((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4)), -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            ConM2C = //-2CI
            IF(((((SMA3 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA4)) & (SMA4 > SMA1)), -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            ConM2D = //-2CI
            IF(((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3)), -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            ConM2E = //-2CI
            IF(((((SMA4 > SMA1) & (SMA1 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA2)), -2.0, 0.0);
            ConM2E.Name = "ConM2E";
            ConM2F = //-2CI
            IF(((((SMA4 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA5)) & (SMA5 > SMA2)), -2.0, 0.0);
            ConM2F.Name = "ConM2F";
            M2 = (((((((ConM2A + ConM2B) + ConM2C) + ConM2D) + ConM2E) + ConM2F)));
            M2.Name = "M2";
            ConM3A = //-3CI
            IF(((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA4)), -3.0, 0.0);
            ConM3A.Name = "ConM3A";
            ConM3B = //-3CI
            IF(((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA4)), -3.0, 0.0);
            ConM3B.Name = "ConM3B";
            ConM3C = //-3CI
            IF(((((SMA5 > SMA1) & (SMA1 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA2)), -3.0, 0.0);
            ConM3C.Name = "ConM3C";
            ConM3D = //-3CI
            IF(((((SMA2 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1)), -3.0, 0.0);
            ConM3D.Name = "ConM3D";
            ConM3E = //-3CI
            IF(((((SMA3 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2)), -3.0, 0.0);
            ConM3E.Name = "ConM3E";
            ConM3F = //-3CI
            IF(((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA3)), -3.0, 0.0);
            ConM3F.Name = "ConM3F";
            ConM3G = //-3CI
            IF(((((SMA2 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1)), -3.0, 0.0);
            ConM3G.Name = "ConM3G";
            ConM3H = //-3CI
            IF(((((SMA3 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1)), -3.0, 0.0);
            ConM3H.Name = "ConM3H";
            ConM3I = //-3CI
            IF(((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA3)), -3.0, 0.0);
            ConM3I.Name = "ConM3I";
            ConM3J = //-3CI
            IF(((((SMA4 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA5)) & (SMA5 > SMA1)), -3.0, 0.0);
            ConM3J.Name = "ConM3J";
            M3 = (((((((((ConM3A + ConM3B) + ConM3C) + ConM3D) + ConM3E) + ConM3F) + ConM3G) + ConM3H) + ConM3I) + ConM3J);
            M3.Name = "M3";
            ConM4A = //-4CI
            IF(((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA4)), -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            ConM4B = //-4CI
            IF(((((SMA5 > SMA1) & (SMA1 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA2)), -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            ConM4C = //-4CI
            IF(((((SMA2 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1)), -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            ConM4D = //-4CI
            IF(((((SMA4 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA5)) & (SMA5 > SMA1)), -4.0, 0.0);
            ConM4D.Name = "ConM4D";
            M4 = ((((ConM4A + ConM4B) + ConM4C) + ConM4D));
            M4.Name = "M4";
            ConM5A = //-5CI
            IF(((((SMA5 > SMA3) & (SMA3 > SMA1)) & (SMA1 > SMA4)) & (SMA4 > SMA2)), -5.0, 0.0);
            ConM5A.Name = "ConM5A";
            ConM5B = //-5CI
            IF(((((SMA3 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1)), -5.0, 0.0);
            ConM5B.Name = "ConM5B";
            ConM5C = //-5CI
            IF(((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA3)), -5.0, 0.0);
            ConM5C.Name = "ConM5C";
            ConM5D = //-5CI
            IF(((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2)), -5.0, 0.0);
            ConM5D.Name = "ConM5D";
            ConM5E = //-5CI
            IF(((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3)), -5.0, 0.0);
            ConM5E.Name = "ConM5E";
            ConM5F = //-5CI
            IF(((((SMA4 > SMA2) & (SMA2 > SMA5)) & (SMA5 > SMA3)) & (SMA3 > SMA1)), -5.0, 0.0);
            ConM5F.Name = "ConM5F";
            M5 = ((((((ConM5A + ConM5B) + ConM5C) + ConM5D) + ConM5E) + ConM5F));
            M5.Name = "M5";
            ConM6A = //-6CI
            IF(((((SMA5 > SMA2) & (SMA2 > SMA3)) & (SMA3 > SMA4)) & (SMA4 > SMA1)), -6.0, 0.0);
            ConM6A.Name = "ConM6A";
            ConM6B = //-6CI
            IF(((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2)), -6.0, 0.0);
            ConM6B.Name = "ConM6B";
            ConM6C = //-6CI
            IF(((((SMA3 > SMA4) & (SMA4 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1)), -6.0, 0.0);
            ConM6C.Name = "ConM6C";
            ConM6D = //-6CI
            IF(((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA2)) & (SMA2 > SMA3)), -6.0, 0.0);
            ConM6D.Name = "ConM6D";
            ConM6E = //-6CI
            IF(((((SMA4 > SMA5) & (SMA5 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2)), -6.0, 0.0);
            ConM6E.Name = "ConM6E";
            ConM6F = //-6CI
            IF(((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA1)) & (SMA1 > SMA2)), -6.0, 0.0);
            ConM6F.Name = "ConM6F";
            ConM6G = //-6CI
            IF(((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3)), -6.0, 0.0);
            ConM6G.Name = "ConM6G";
            M6 = ((((((((ConM6A + ConM6B) + ConM6C) + ConM6D) + ConM6E) + ConM6F) + ConM6G)));
            M6.Name = "M6";
            ConM7A = //-7CI
            IF(((((SMA5 > SMA3) & (SMA3 > SMA2)) & (SMA2 > SMA4)) & (SMA4 > SMA1)), -7.0, 0.0);
            ConM7A.Name = "ConM7A";
            ConM7B = //-7CI
            IF(((((SMA5 > SMA2) & (SMA2 > SMA4)) & (SMA4 > SMA3)) & (SMA3 > SMA1)), -7.0, 0.0);
            ConM7B.Name = "ConM7B";
            ConM7C = //-7CI
            IF(((((SMA3 > SMA5) & (SMA5 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1)), -7.0, 0.0);
            ConM7C.Name = "ConM7C";
            ConM7D = //-7CI
            IF(((((SMA5 > SMA4) & (SMA4 > SMA1)) & (SMA1 > SMA3)) & (SMA3 > SMA2)), -7.0, 0.0);
            ConM7D.Name = "ConM7D";
            ConM7E = //-7CI
            IF(((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA1)) & (SMA1 > SMA3)), -7.0, 0.0);
            ConM7E.Name = "ConM7E";
            ConM7F = //-7CI
            IF(((((SMA4 > SMA3) & (SMA3 > SMA5)) & (SMA5 > SMA2)) & (SMA2 > SMA1)), -7.0, 0.0);
            ConM7F.Name = "ConM7F";
            M7 = (((((((ConM7A + ConM7B) + ConM7C) + ConM7D) + ConM7E) + ConM7F)));
            M7.Name = "M7";
            ConM8A = //-8CI
            IF(((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA1)) & (SMA1 > SMA2)), -8.0, 0.0);
            ConM8A.Name = "ConM8A";
            ConM8B = //-8CI
            IF(((((SMA4 > SMA5) & (SMA5 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1)), -8.0, 0.0);
            ConM8B.Name = "ConM8B";
            ConM8C = //-8CI
            IF(((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2)), -8.0, 0.0);
            ConM8C.Name = "ConM8C";
            M8 = (((((ConM8A + ConM8B) + ConM8C))));
            M8.Name = "M8";
            ConM9A = //-9CI
            IF(((((SMA5 > SMA3) & (SMA3 > SMA4)) & (SMA4 > SMA2)) & (SMA2 > SMA1)), -9.0, 0.0);
            ConM9A.Name = "ConM9A";
            ConM9B = //-9CI
            IF(((((SMA5 > SMA4) & (SMA4 > SMA2)) & (SMA2 > SMA3)) & (SMA3 > SMA1)), -9.0, 0.0);
            ConM9B.Name = "ConM9B";
            ConM9C = //-9CI
            IF(((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA1)) & (SMA1 > SMA2)), -9.0, 0.0);
            ConM9C.Name = "ConM9C";
            ConM9D = //-9CI
            IF(((((SMA4 > SMA5) & (SMA5 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1)), -9.0, 0.0);
            ConM9D.Name = "ConM9D";
            M9 = (((((ConM9A + ConM9B) + ConM9C) + ConM9D)));
            M9.Name = "M9";
            // M10 is a single ranking, the full reverse of P10, so it needs no sum of its own.
            M10 = //-10CI
            IF(((((SMA5 > SMA4) & (SMA4 > SMA3)) & (SMA3 > SMA2)) & (SMA2 > SMA1)), -10.0, 0.0);
            M10.Name = "M10";
            // Adds all twenty level terms. The conditions name 114 distinct rankings of the 120
            // possible, so Total is the score of the bar's ranking. It is 0 on a tie or on one of
            // the six unlisted rankings, such as close > SenkouB > SenkouA > Kijun > Tenkan. The
            // range is −10 to 10, and a 0 counts as the long side in the Total >= 0 tests below.
            Total = (((((((((((((((((((P10 + P9) + P8) + P7) + P6) + P5) + P4) + P3) + P2) + P1) + M10) + M9) + M8) + M7) + M6) + M5) + M4) + M3) + M2) + M1);
            Total.Name = "Total";
            Total.SetAttrs(@"Width2,ColorBlack");
            RT = (REF(Total, 1.0));
            RT.Name = "RT";
            RT.SetAttrs(@"width2,ColorBlue");
            // HHV(H, 2) − LLV(L, 2) is the range spanned by the current and previous bar together,
            // and AVTR averages it over 20 bars. Highs 12 and 11 with lows 9 and 10 give a two-bar
            // range of 12 − 9 = 3.
            AVTR = (MA((HHV(H, 2.0) - LLV(L, 2.0)), 20.0));
            AVTR.Name = "AVTR";
            // Standard deviation of the same two-bar range over 20 bars; it cannot be negative,
            // which keeps the seven lines on each side in a fixed order below.
            SD = (STD((HHV(H, 2.0) - LLV(L, 2.0)), 20.0));
            SD.Name = "SD";
            // Long-side lines: each bar offers H − AVTR moved by a multiple of SD, and HHV keeps
            // the highest offer of the last 20 bars. The multiple runs from −3 for BLV7 up to +3
            // for BLV1, so BLV1 >= BLV2 >= … >= BLV7 on every bar. With H 50, AVTR 2 and SD 0.5, a
            // bar offers 46.5 to BLV7, 48 to BLV4 and 49.5 to BLV1.
            BLV7 = (HHV((H - AVTR) - (3.0 * SD), 20.0));
            BLV7.Name = "BLV7";
            // Short-side mirror: L + AVTR moved by the multiple, with LLV keeping the lowest offer
            // of the last 20 bars. The multiple runs from +3 for BrV7 down to −3 for BrV1, so BrV1
            // <= … <= BrV7. With L 45, AVTR 2 and SD 0.5, a bar offers 48.5 to BrV7, 47 to BrV4
            // and 45.5 to BrV1.
            BrV7 = (LLV((L + AVTR) + (3.0 * SD), 20.0));
            BrV7.Name = "BrV7";
            BLV6 = (HHV((H - AVTR) - (2.0 * SD), 20.0));
            BLV6.Name = "BLV6";
            BrV6 = (LLV((L + AVTR) + (2.0 * SD), 20.0));
            BrV6.Name = "BrV6";
            BLV5 = (HHV((H - AVTR) - SD, 20.0));
            BLV5.Name = "BLV5";
            BrV5 = (LLV((L + AVTR) + SD, 20.0));
            BrV5.Name = "BrV5";
            // BLV4 and BrV4 carry no SD offset, so each is the middle line of its stack of seven.
            BLV4 = (HHV(H - AVTR, 20.0));
            BLV4.Name = "BLV4";
            BrV4 = (LLV(L + AVTR, 20.0));
            BrV4.Name = "BrV4";
            BLV3 = (HHV((H - AVTR) + SD, 20.0));
            BLV3.Name = "BLV3";
            BrV3 = (LLV((L + AVTR) - SD, 20.0));
            BrV3.Name = "BrV3";
            BLV2 = (HHV((H - AVTR) + (2.0 * SD), 20.0));
            BLV2.Name = "BLV2";
            BrV2 = (LLV((L + AVTR) - (2.0 * SD), 20.0));
            BrV2.Name = "BrV2";
            BLV1 = (HHV((H - AVTR) + (3.0 * SD), 20.0));
            BLV1.Name = "BLV1";
            BrV1 = (LLV((L + AVTR) - (3.0 * SD), 20.0));
            BrV1.Name = "BrV1";
            // Each Val line takes its long-side value when Total >= 0 and its short-side value
            // otherwise, decided bar by bar, so all seven switch together when Total goes from 0
            // to −1 or back. Val1 is the top line of the stack on the long side and the bottom
            // line on the short side, with Val7 at the other end.
            Val7 = IF((Total >= 0.0), (BLV7), BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs(@"ColorBlack");
            Val6 = IF((Total >= 0.0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs(@"ColorBlue");
            Val5 = IF((Total >= 0.0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs(@"ColorCyan");
            Val4 = IF((Total >= 0.0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs(@"ColorRed");
            Val3 = IF((Total >= 0.0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs(@"ColorGreen");
            Val2 = IF((Total >= 0.0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs(@"ColorLime");
            Val1 = IF((Total >= 0.0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs(@"ColorGold");
            // A condition of 1.0 holds on every bar, so each of the six fills always shades the
            // gap between two adjacent Val lines. Because the lines stay ordered on both sides,
            // the six regions stack edge to edge without overlapping.
            FormulaData FillRGN0 = FILLRGN(1.0, Val1, Val2);
            FillRGN0.SetAttrs(@"Brush#45FFD700");
            FormulaData FillRGN1 = FILLRGN(1.0, Val2, Val3);
            FillRGN1.SetAttrs(@"Brush#55ADFF2F");
            FormulaData FillRGN2 = FILLRGN(1.0, Val3, Val4);
            FillRGN2.SetAttrs(@"Brush#35008000");
            FormulaData FillRGN3 = FILLRGN(1.0, Val4, Val5);
            FillRGN3.SetAttrs(@"Brush#30FF0000");
            FormulaData FillRGN4 = FILLRGN(1.0, Val5, Val6);
            FillRGN4.SetAttrs(@"Brush#2000FFFF");
            FormulaData FillRGN5 = FILLRGN(1.0, Val6, Val7);
            FillRGN5.SetAttrs(@"Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // Three-bar average of typical price taken from the previous bar: typical prices 10,
            // 11 and 12 on the three bars before the current one give DD 11.
            DD = (REF(MA((((H + L) + C) / 3.0), //Dolphin Dip
            3.0), 1.0));
            DD.Name = "DD";
            DD.SetAttrs(@"Width2,ColorDarkGreen");
            // DD one bar further back, so DD1 averages the typical price two to four bars back; DD
            // above DD1 means the newer three-bar average is higher.
            DD1 = REF(DD, 1.0);
            DD1.Name = "DD1";
            DD1.SetAttrs(@"Width2,ColorDarkGreen");
            // Built like DD but over 15 bars, again taken from the previous bar.
            WD = //Weekly Dip
            (REF(MA((((H + L) + C) / 3.0), 15.0), 1.0));
            WD.Name = "WD";
            WD.SetAttrs(@"Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of the two short lines. The DALDARA = 2 marks
            // compare the close against them.
            PLmx = (MAX(DD, DD1));
            PLmx.Name = "PLmx";
            PLmn = (MIN(DD, DD1));
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The two fills use opposite strict tests, so one shades between DD and DD1 while DD
            // is higher and the other while it is lower; where the two are equal, neither fills.
            FormulaData FillRGN6 = FILLRGN((DD > DD1), DD, DD1);
            FillRGN6.SetAttrs(@"Brush#5000FF00");
            FormulaData FillRGN7 = FILLRGN((DD < DD1), DD, DD1);
            FillRGN7.SetAttrs(@"Brush#80008000");
            // ROR of the close over 15, 30, 45, 60 and 75 bars, each smoothed by an EMA of the
            // same length, weighted 1 to 5 and divided by 15, the sum of the weights. That makes
            // KST a weighted mean: if every smoothed term were 2, KST would be (2 + 4 + 6 + 8 +
            // 10) / 15 = 2.
            KST =
            ((((((EMA(ROR(C, 15.0), 15.0) * 1.0) + (EMA(ROR(C, 30.0), 30.0) * 2.0)) + (EMA(ROR(C, 45.0), 45.0) * 3.0)) + (EMA(ROR(C, 60.0), 60.0) * 4.0)) + (EMA(ROR(C, 75.0), 75.0) * 5.0)) / 15.0);
            KST.Name = "KST";
            // A KST of exactly 0 counts as positive, so it can only fall in BullRise or BullFall.
            Con1 = (KST >= 0.0);
            Con1.Name = "Con1";
            Con2 = (KST < 0.0);
            Con2.Name = "Con2";
            // Con3 and Con4 use strict comparisons with the previous KST. A bar with unchanged KST
            // satisfies neither, so it gets none of the four momentum states and no DALDARA = 1 mark.
            Con3 = (KST > REF(KST, 1.0));
            Con3.Name = "Con3";
            Con4 = (KST < REF(KST, 1.0));
            Con4.Name = "Con4";
            // The four states combine sign and direction. The sign tests split every value and the
            // direction tests exclude each other, so at most one state is 1 on a bar. KST 0.4
            // after 0.6 is BullFall; KST −0.2 after −0.5 is BearRise.
            BullRise = (IF((Con1 & Con3), 1.0, 0.0));
            BullRise.Name = "BullRise";
            BullRise.SetAttrs(@" Width2,ColorLime");
            BullFall = (IF((Con1 & Con4), 1.0, 0.0));
            BullFall.Name = "BullFall";
            BullFall.SetAttrs(@" Width2,ColorGreen");
            BearFall = (IF((Con2 & Con4), 1.0, 0.0));
            BearFall.Name = "BearFall";
            BearFall.SetAttrs(@" Width2,ColorRed");
            BearRise = (IF((Con2 & Con3), 1.0, 0.0));
            BearRise.Name = "BearRise";
            BearRise.SetAttrs(@" Width2,ColorDarkRed");
            // An unchanged close counts as up, so Closeup and CloseDn split bars into two cases.
            // In every mark pair below, the Closeup variant uses a white brush and the CloseDn
            // variant a brush of its own line colour.
            Closeup = (CLOSE >= REF(CLOSE, 1.0));
            Closeup.Name = "Closeup";
            CloseDn = (CLOSE < REF(CLOSE, 1.0));
            CloseDn.Name = "CloseDn";
            // DALDARA picks which set of candle marks appears: 1 for KST momentum, 2 for price against
            // PLmn/PLmx, 3 for price against MnTK/MxTK. With DALDARA = 0, or any value other than
            // these three, every mark is NaN and no candles are drawn. DALDARA is a double compared
            // with '==', so only exact whole values select a mode.
            AA1 = //Q-score Overly Bullish Trend Alert
            IF((((DALDARA == 1.0) & (BullFall == 1.0)) & (Closeup)), STOCK, double.NaN);
            // In mode 1 each KST state has a pair of marks split by close direction. With DALDARA
            // 1, KST 0.4 after 0.6 and a close above the previous one, AA1 carries the candle and
            // the other nineteen marks are NaN.
            AA1.Name = "AA1";
            AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            AA2 = //Q-score Overly Bullish Trend Alert
            IF((((DALDARA == 1.0) & (BullFall == 1.0)) & (CloseDn)), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            AA3 = //Q-score Bullish Trend Alert
            IF((((DALDARA == 1.0) & (BullRise == 1.0)) & (Closeup)), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORLime");
            AA4 = //Q-score Bullish Trend Alert
            IF((((DALDARA == 1.0) & (BullRise == 1.0)) & (CloseDn)), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHLime,COLORLime");
            AA5 = //Q-score Overly Bearish Trend Alert
            IF((((DALDARA == 1.0) & (BearFall == 1.0)) & (Closeup)), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            AA6 = //Q-score Overly Bearish Trend Alert
            IF((((DALDARA == 1.0) & (BearFall == 1.0)) & (CloseDn)), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            AA7 = //Q-score Bearish Trend Alert
            IF((((DALDARA == 1.0) & (BearRise == 1.0)) & (Closeup)), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA8 = //Q-score Bearish Trend Alert
            IF((((DALDARA == 1.0) & (BearRise == 1.0)) & (CloseDn)), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 2 places the close in one of three ranges against the short lag lines: below
            // PLmn, from PLmn up to but not including PLmx, or at or above PLmx. The ranges cover
            // every value, so a bar gets one of AA9 to AA14. With DD 101 and DD1 99, a close of
            // 100 after 98 is in the middle range and up, giving AA13.
            AA9 = //Bullish Pullback Alert through Pring Line Support
            IF((((DALDARA == 2.0) & (CLOSE < PLmn)) & (Closeup)), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA10 = //Bullish Pullback Alert through Pring Line Support
            IF((((DALDARA == 2.0) & (CLOSE < PLmn)) & (CloseDn)), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly on PLmx belongs here, because the middle range stops short of PLmx;
            // a close exactly on PLmn belongs to the middle range.
            AA11 = //Bearish Pullback Alert through Pring line resistance
            IF((((DALDARA == 2.0) & (CLOSE >= PLmx)) & (Closeup)), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA12 = IF((((DALDARA == 2.0) & (CLOSE >= PLmx)) & (CloseDn)), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1 the zone is empty and only the below or at-or-above marks can
            // appear.
            AA13 = //Caution zone of Pring line
            IF(((((DALDARA == 2.0) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & (Closeup)), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA14 = //Caution zone of Pring line
            IF(((((DALDARA == 2.0) & (CLOSE >= PLmn)) & (CLOSE < PLmx)) & (CloseDn)), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 repeats the three-range split against MnTK and MxTK. With Tenkan 103 and
            // Kijun 101, a close of 104 after 105 is at or above MxTK and down, giving AA18. A
            // close of 102 after 101 lies in the zone and is up, giving AA19.
            AA15 = //Bullish trend change; Ignore 120,60and 30 strategy, and reenter whenever you want
            IF((((DALDARA == 3.0) & (CLOSE < MnTK)) & (Closeup)), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA16 = //Bullish trend change; Ignore 120,60and 30 strategy, and reenter whenever you want
            IF((((DALDARA == 3.0) & (CLOSE < MnTK)) & (CloseDn)), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly on MxTK lands here rather than in the zone, and a close exactly on
            // MnTK lands in the zone rather than below it.
            AA17 = //Bearish trend change; Get out of market whenever yuo feel and stay away from it
            IF((((DALDARA == 3.0) & (CLOSE >= MxTK)) & (Closeup)), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA18 = //Bearish trend change; Get out of market whenever yuo feel and stay away from it
            IF((((DALDARA == 3.0) & (CLOSE >= MxTK)) & (CloseDn)), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA19 = //Caution zone of Ichimoku cloud. Better to buy at the lower limit
            IF(((((DALDARA == 3.0) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & (Closeup)), STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When Tenkan equals Kijun the zone is empty, so neither AA19 nor AA20 can appear and
            // every mode-3 bar is either below MnTK or at or above MxTK.
            AA20 = IF(((((DALDARA == 3.0) & (CLOSE >= MnTK)) & (CLOSE < MxTK)) & (CloseDn)), STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            // The package holds, in order, the five bands, the seven Val lines and their six
            // fills, DD, DD1 and WD with their two fills, then AA1 to AA20. The series that only
            // feed these, such as Tenkan, Total and KST, are not placed in the array.
            return (new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FillRGN0, FillRGN1, FillRGN2, FillRGN3, FillRGN4, FillRGN5, DD, DD1, WD, FillRGN6, FillRGN7, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, ""));
        }

        /// <summary>
        /// Returns the fixed text "Bands" regardless of parameters.
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Bands";
            }
        }

        /// <summary>
        /// Returns fixed text. Its first part defines a Price by Type1: Open for 1 through the
        /// typical price for 7, and the four-price average for any other value. The rest lists
        /// slash-separated number triples. Run never reads this text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}
