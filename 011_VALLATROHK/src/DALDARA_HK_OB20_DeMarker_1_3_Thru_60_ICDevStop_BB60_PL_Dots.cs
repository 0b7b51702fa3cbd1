/*
 * Builds a price-chart study in one pass of Run. It draws bands around a one-bar-lagged average of
 * typical price, and a stack of seven levels that switches side with a score for how the close and
 * four Ichimoku-style lines are ordered. It also draws shaded short pivot averages, and colours
 * the bars in a way chosen by the DALDARA setting. The constructor registers seven parameters, and
 * Run reads the upper-case fields of the same names as its settings. Each series is built from
 * earlier ones, so statement order matters: Total first holds the ordering score that sets the
 * side of the level stack, and is then overwritten with a count of DeMarker-style flags used by
 * bar-colouring mode 1. Only the series placed in the returned package are output; every other
 * series reaches the chart only through them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DeMarker_1_3_Thru_60_ICDevStop_BB60_PL_Dots: FormulaBase
    {
        /// <summary>
        /// Registers the seven settings by name, each with three numeric strings. No series work
        /// happens here; all calculation waits for Run.
        /// </summary>
        public DALDARA_HK_OB20_DeMarker_1_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            // BBN is the window for both the typical-price average behind MID and the STDP
            // deviation that sets the band widths.
            this.AddParam("BBN", "60", "10", "100");
            // Pz1 scales the deviation for the inner pair of bands, HL and LL.
            this.AddParam("Pz1", "1", ".8", "3");
            // Pz2 scales the deviation for the outer pair, HL2 and LL2. With the listed values it
            // is larger than Pz1, so the outer bands sit further from MID.
            this.AddParam("Pz2", "2", "1.8", "4");
            // TenkanPeriod is the high/low window for the Tenkan midpoint.
            this.AddParam("TenkanPeriod", "9", "0", "100");
            // KijunPeriod is used three ways: it is the Kijun window, the number of bars SenkouA
            // and SenkouB are shifted by, and half the SenkouB window.
            this.AddParam("KijunPeriod", "26", "0", "100");
            this.AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA picks the bar-colouring mode. 1 colours by whether the rise count fell from the
            // prior bar, 2 to 21 by a single rise flag (A1 to A20), 22 by the pivot range and 23
            // by the Tenkan/Kijun range. 0 colours no bars, because every AA series is NULL then.
            this.AddParam("DALDARA", "2", "0", "23");
        }

        /// <summary>
        /// Run reads these fields as numbers. DALDARA is only ever compared with ==, so a value
        /// between two whole numbers, such as 2.5, matches no colouring mode.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
        
        /// <summary>
        /// Builds every output series from the bar data in a single pass and returns them in a
        /// fixed order. Later statements depend on earlier ones, and Total is assigned twice, so
        /// reordering blocks changes results.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before anything else in the method, ahead of the first read of H, L and C.
            this.DataProvider = DP;
            FormulaData MID;
            FormulaData HL;
            FormulaData LL;
            FormulaData HL2;
            FormulaData LL2;
            FormulaData Val7;
            FormulaData Val6;
            FormulaData Val5;
            FormulaData Val4;
            FormulaData Val3;
            FormulaData Val2;
            FormulaData Val1;
            FormulaData FillGreen;
            FormulaData FillLim;
            FormulaData FillOrng;
            FormulaData FillRed;
            FormulaData FillCyn;
            FormulaData FillGray;
            FormulaData DD;
            FormulaData DD1;
            FormulaData WD;
            FormulaData PLmx;
            FormulaData PLmn;
            FormulaData FillDGrn;
            FormulaData FillLGrn;
            FormulaData A;
            FormulaData B;
            FormulaData D1;
            FormulaData D2;
            FormulaData D3;
            FormulaData D4;
            FormulaData D5;
            FormulaData D6;
            FormulaData D7;
            FormulaData D8;
            FormulaData D9;
            FormulaData D10;
            FormulaData D11;
            FormulaData D12;
            FormulaData D13;
            FormulaData D14;
            FormulaData D15;
            FormulaData D16;
            FormulaData D17;
            FormulaData D18;
            FormulaData D19;
            FormulaData D20;
            FormulaData A1;
            FormulaData A2;
            FormulaData A3;
            FormulaData A4;
            FormulaData A5;
            FormulaData A6;
            FormulaData A7;
            FormulaData A8;
            FormulaData A9;
            FormulaData A10;
            FormulaData A11;
            FormulaData A12;
            FormulaData A13;
            FormulaData A14;
            FormulaData A15;
            FormulaData A16;
            FormulaData A17;
            FormulaData A18;
            FormulaData A19;
            FormulaData A20;
            // Total is assigned twice below. First it is the ordering score of close and the four
            // cloud lines, which the Val series read. Then it is the count of DeMarker flags,
            // which AA1 to AA4 read in mode 1.
            FormulaData Total;
            FormulaData TotalA;
            FormulaData Total1;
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
            // Average of typical price (H+L+C)/3 over BBN bars, shifted back one bar, so the value
            // shown at a bar stops at the bar before it.
            MID = REF(MA((H + L + C) / 3.0, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted, so its window ends at the current bar while MID
            // ends one bar earlier. Example: MID 100, STDP 2 and PZ1 1 give HL 102 and LL 98.
            HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Same construction with PZ2. With MID 100, STDP 2 and PZ2 2 the outer bands are 104
            // and 96.
            HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            this.SETTEXTVISIBLE(MID, false);
            this.SETTEXTVISIBLE(HL, false);
            this.SETTEXTVISIBLE(LL, false);
            this.SETTEXTVISIBLE(HL2, false);
            this.SETTEXTVISIBLE(LL2, false);

            FormulaData Tenkan;
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. With a 9-bar
            // high of 110 and low of 100, Tenkan is 105.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun;
            // Same midpoint over KIJUNPERIOD bars. A longer window than Tenkan usually changes
            // more slowly, but either can be above the other.
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            FormulaData Chikou;
            Chikou = IF(CHIKOU_PLT == 0, NULL, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData SenkouA;
            // Average of Tenkan and Kijun taken from KIJUNPERIOD bars earlier. With the period 26,
            // if Tenkan was 105 and Kijun 101 at bar t-26, SenkouA at t is 103.
            SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            FormulaData SenkouB;
            FormulaData HighTwoPeriod;
            FormulaData LowTwoPeriod;
            FormulaData TwoPeriod;
            // The high/low window here is twice KIJUNPERIOD, 52 bars with the listed 26.
            HighTwoPeriod = HHV(H, 2 * KIJUNPERIOD);
            LowTwoPeriod = LLV(L, 2 * KIJUNPERIOD);
            TwoPeriod = (HighTwoPeriod + LowTwoPeriod) / 2;
            // The 2×KIJUNPERIOD midpoint is shifted back KIJUNPERIOD bars, the same lag as
            // SenkouA, so both lines describe the same earlier bar.
            SenkouB = REF(TwoPeriod, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnTK;
            FormulaData MxTK;
            // MnTK and MxTK are the lower and upper Tenkan/Kijun lines. DALDARA mode 23 tests the
            // close against these two values.
            MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK;
            FormulaData BRTK;
            BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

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
            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB, in the order the
            // score tests them. Every condition below refers to these five names.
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
            // Each term is nonzero only when all four strict comparisons hold, which fixes one
            // complete top-to-bottom order of the five values. A tie between any two makes a
            // comparison false. P10 is the order close, Tenkan, Kijun, SenkouA, SenkouB: for
            // example 110, 108, 105, 103, 100 scores 10.
            P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // Each 9 term lists an order that differs from the top order by one swap of
            // neighbouring lines. Con9C, for example, puts Tenkan above the close: Tenkan 112,
            // close 110, Kijun 105, SenkouA 103, SenkouB 100 scores 9.
            Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // Two terms that list different orders cannot both be true on one bar, because five
            // strict values have a single order. So a group sum carries at most the value of the
            // one listed order that matches.
            P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            // The lower positive groups, down to P1, carry orders that are further from the top
            // one, each scored by the number written in its IF.
            Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The negative groups mirror the positive side, with scores from -1 to -10. Here
            // SenkouB (SMA5) or SenkouA (SMA4) tends to stand high and the close or Tenkan low.
            ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // The full reverse of P10, with SenkouB above SenkouA above Kijun above Tenkan above
            // the close, scores -10.
            M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";

            // Sums all twenty groups. On a bar with five distinct values in a listed order the
            // result is that order's score, between -10 and 10. A tie, or an order not listed in
            // any term, gives 0, which the Val switch below treats as the long side.
            Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            Total1 = REF(Total, 1);
            Total1.Name = "RT";
            Total1.SetAttrs("width2,ColorBlue");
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

            // Two-bar range: the higher high of this bar and the prior one minus the lower low.
            // Example: highs 105 and 103 with lows 99 and 100 give 105 - 99 = 6. AVTR averages
            // that range over 20 bars.
            AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            // Spread of the same two-bar range over 20 bars. It is never negative, and the offsets
            // below rely on that to keep the seven levels in order.
            SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Long-side levels take the 20-bar highest value of the high less AVTR, moved by a
            // multiple of SD from -3 (BLV7) to +3 (BLV1). As SD is not negative, BLV1 ≥ BLV2 ≥ … ≥
            // BLV7 on every bar.
            BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";

            // Short-side levels mirror these: the 20-bar lowest value of the low plus AVTR, moved
            // by +3 SD (BrV7) down to -3 SD (BrV1). That gives BrV7 ≥ … ≥ BrV1, so on both sides
            // level 1 lies closest to price.
            BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";

            BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";

            BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";

            // Level 4 has no SD offset. If AVTR stayed at 4 and SD at 1 through the window, with a
            // 20-bar high of 100, BLV4 is 96, BLV1 is 99 and BLV7 is 93. With a 20-bar low of 90,
            // BrV4 is 94, BrV1 is 91 and BrV7 is 97.
            BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";

            BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";

            BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";

            BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";

            BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";

            BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";

            BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";

            BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // Each Val line switches between the long and short level on the sign of Total. At
            // this point Total is still the ordering score, because the reassignment comes later.
            // A score of 0 picks the long side.
            Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");

            Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");

            Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");

            Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");

            Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");

            Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");

            // Val1 is the level nearest price on either side: BLV1 is the highest long level and
            // BrV1 the lowest short level.
            Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // Each fill shades the band between two neighbouring Val lines. The condition is the
            // constant 1, so no bar is excluded by the test. Seven lines give six bands.
            FillGreen = FILLRGN(1, Val1, Val2);
            FillGreen.SetAttrs("Brush#45FFD700");
            FillLim = FILLRGN(1, Val2, Val3);
            FillLim.SetAttrs("Brush#55ADFF2F");
            FillOrng = FILLRGN(1, Val3, Val4);
            FillOrng.SetAttrs("Brush#35008000");
            FillRed = FILLRGN(1, Val4, Val5);
            FillRed.SetAttrs("Brush#30FF0000");
            FillCyn = FILLRGN(1, Val5, Val6);
            FillCyn.SetAttrs("Brush#2000FFFF");
            FillGray = FILLRGN(1, Val6, Val7);
            FillGray.SetAttrs("Brush#30D3D3D3");
            // The seven Val lines are drawn but their text is switched off, like the bands above.
            this.SETTEXTVISIBLE(Val7, false);
            this.SETTEXTVISIBLE(Val6, false);
            this.SETTEXTVISIBLE(Val5, false);
            this.SETTEXTVISIBLE(Val4, false);
            this.SETTEXTVISIBLE(Val3, false);
            this.SETTEXTVISIBLE(Val2, false);
            this.SETTEXTVISIBLE(Val1, false);
            // Three-bar average of typical price, shifted back one bar, like MID but with a much
            // shorter window.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back. This is the three-bar average ending two bars before the
            // current bar, so DD against DD1 shows which way the short average moved.
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average, also lagged one bar.
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of the two pivot averages, used by DALDARA mode
            // 22. When DD equals DD1 the two values are equal.
            PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            this.SETTEXTVISIBLE(DD, false);
            this.SETTEXTVISIBLE(DD1, false);
            this.SETTEXTVISIBLE(WD, false);
            // Shades between DD and DD1 with one brush when DD is above DD1 and another when it is
            // below. On a bar where they are equal neither fill applies.
            FillDGrn = FILLRGN(DD > DD1, DD, DD1);
            FillDGrn.SetAttrs("Brush#5000FF00");
            FillLGrn = FILLRGN(DD < DD1, DD, DD1);
            FillLGrn.SetAttrs("Brush#80008000");
            // Rise in the high: the amount the high exceeds the prior high, else 0. A lower or
            // equal high gives 0.
            A = IF(H > REF(H, 1), H - REF(H, 1), 0);
            A.Name = "A";
            // Fall in the low: the amount the low is under the prior low. A higher low gives 0,
            // and an equal low also gives 0, since prior L - L is then 0.
            B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B.Name = "B";
            // Share of the average high rise in the sum of average rise and average fall, scaled
            // to 0..100. Example over 3 bars: A 2, 0, 1 averages 1 and B 0, 3, 0 averages 1, so D1
            // = 100 × 1/2 = 50. When neither highs rose nor lows fell over the window, the
            // denominator is 0.
            D1 = 100 * (MA(A, 3) / (MA(A, 3) + MA(B, 3)));
            D1.Name = "D1";
            D1.SetAttrs("ColorGreen");
            // The windows step by 3 bars from D1's 3 up to D20's 60, so D20 needs 60 bars of
            // history.
            D2 = 100 * (MA(A, 6) / (MA(A, 6) + MA(B, 6)));
            D2.Name = "D2";
            D2.SetAttrs("ColorGreen");
            D3 = 100 * (MA(A, 9) / (MA(A, 9) + MA(B, 9)));
            D3.Name = "D3";
            D3.SetAttrs("ColorGreen");
            D4 = 100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12)));
            D4.Name = "D4";
            D4.SetAttrs("ColorGreen");
            D5 = 100 * (MA(A, 15) / (MA(A, 15) + MA(B, 15)));
            D5.Name = "D5";
            D5.SetAttrs("ColorGreen");
            D6 = 100 * (MA(A, 18) / (MA(A, 18) + MA(B, 18)));
            D6.Name = "D6";
            D6.SetAttrs("ColorGreen");
            D7 = 100 * (MA(A, 21) / (MA(A, 21) + MA(B, 21)));
            D7.Name = "D7";
            D7.SetAttrs("ColorGreen");
            D8 = 100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)));
            D8.Name = "D8";
            D8.SetAttrs("ColorGreen");
            D9 = 100 * (MA(A, 27) / (MA(A, 27) + MA(B, 27)));
            D9.Name = "D9";
            D9.SetAttrs("ColorGreen");
            D10 = 100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30)));
            D10.Name = "D10";
            D10.SetAttrs("ColorGreen");
            D11 = 100 * (MA(A, 33) / (MA(A, 33) + MA(B, 33)));
            D11.Name = "D11";
            D11.SetAttrs("ColorGreen");
            D12 = 100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36)));
            D12.Name = "D12";
            D12.SetAttrs("ColorGreen");
            D13 = 100 * (MA(A, 39) / (MA(A, 39) + MA(B, 39)));
            D13.Name = "D13";
            D13.SetAttrs("ColorGreen");
            D14 = 100 * (MA(A, 42) / (MA(A, 42) + MA(B, 42)));
            D14.Name = "D14";
            D14.SetAttrs("ColorGreen");
            D15 = 100 * (MA(A, 45) / (MA(A, 45) + MA(B, 45)));
            D15.Name = "D15";
            D15.SetAttrs("ColorGreen");
            D16 = 100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48)));
            D16.Name = "D16";
            D16.SetAttrs("ColorGreen");
            D17 = 100 * (MA(A, 51) / (MA(A, 51) + MA(B, 51)));
            D17.Name = "D17";
            D17.SetAttrs("ColorGreen");
            D18 = 100 * (MA(A, 54) / (MA(A, 54) + MA(B, 54)));
            D18.Name = "D18";
            D18.SetAttrs("ColorGreen");
            D19 = 100 * (MA(A, 57) / (MA(A, 57) + MA(B, 57)));
            D19.Name = "D19";
            D19.SetAttrs("ColorGreen");
            D20 = 100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60)));
            D20.Name = "D20";
            D20.SetAttrs("ColorGreen");
            // Each flag is 1 when its ratio is at least 50 and 0 otherwise, so a flag is only ever
            // 0 or 1. With the D1 example above, exactly 50 sets A1 to 1.
            A1 = IF(D1 >= 50, 1, 0);
            A1.Name = "A1";
            A2 = IF(D2 >= 50, 1, 0);
            A2.Name = "A2";
            A3 = IF(D3 >= 50, 1, 0);
            A3.Name = "A3";
            A4 = IF(D4 >= 50, 1, 0);
            A4.Name = "A4";
            A5 = IF(D5 >= 50, 1, 0);
            A5.Name = "A5";
            A6 = IF(D6 >= 50, 1, 0);
            A6.Name = "A6";
            A7 = IF(D7 >= 50, 1, 0);
            A7.Name = "A7";
            A8 = IF(D8 >= 50, 1, 0);
            A8.Name = "A8";
            A9 = IF(D9 >= 50, 1, 0);
            A9.Name = "A9";
            A10 = IF(D10 >= 50, 1, 0);
            A10.Name = "A10";
            A11 = IF(D11 >= 50, 1, 0);
            A11.Name = "A11";
            A12 = IF(D12 >= 50, 1, 0);
            A12.Name = "A12";
            A13 = IF(D13 >= 50, 1, 0);
            A13.Name = "A13";
            A14 = IF(D14 >= 50, 1, 0);
            A14.Name = "A14";
            A15 = IF(D15 >= 50, 1, 0);
            A15.Name = "A15";
            A16 = IF(D16 >= 50, 1, 0);
            A16.Name = "A16";
            A17 = IF(D17 >= 50, 1, 0);
            A17.Name = "A17";
            A18 = IF(D18 >= 50, 1, 0);
            A18.Name = "A18";
            A19 = IF(D19 >= 50, 1, 0);
            A19.Name = "A19";
            A20 = IF(D20 >= 50, 1, 0);
            A20.Name = "A20";
            // From here on Total is the count of windows whose flag is 1, from 0 to 20. This
            // reassignment must stay after the Val lines, which need the ordering score, and
            // before AA1 to AA4, whose mode 1 compares this count with the prior bar.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split every bar that has a prior close: an unchanged close
            // counts as up. Each AA pair below uses them to put one bar into exactly one of its
            // two series.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // In mode 1 a bar is painted when the count fell from the prior bar. In mode n (2 to
            // 21) it is painted when flag A(n-1) is 0. AA1 takes up closes and AA2 down closes;
            // AA3 and AA4 are the matching cases for a rising count or a flag of 1. Only the
            // branch whose DALDARA value matches can fire. Any DALDARA outside 1..21 leaves these four
            // series NULL.
            AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NULL)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 and AA2 share the DarkRed outline. Up closes use a white brush and down closes a
            // DarkRed brush, which tells them apart.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NULL)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the complementary test of AA1 and AA2 (Total at or above the prior
            // count, or the flag equal to 1). For DALDARA 1 to 21, a bar with the needed prior
            // values lands in exactly one of AA1 to AA4.
            AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NULL)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NULL)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 compares the close to the pivot range. Below PLmn is red, at or above PLmx
            // is blue, and inside (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is
            // gold. When PLmn equals PLmx, a close at that value goes to the blue series.
            AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NULL);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NULL);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The test includes equality, so a close equal to PLmx counts as above the range, not
            // inside it.
            AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NULL);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NULL);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Both bounds must hold. The range is empty when PLmn equals PLmx, and then AA9 and
            // AA10 stay NULL for that bar.
            AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NULL);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NULL);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the mode 22 split against MnTK and MxTK instead, with the same
            // rule at a close equal to MnTK.
            AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NULL);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NULL);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NULL);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NULL);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NULL);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NULL);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The sixteen bar-colour series are drawn without their text values.
            this.SETTEXTVISIBLE(AA1, false);
            this.SETTEXTVISIBLE(AA2, false);
            this.SETTEXTVISIBLE(AA3, false);
            this.SETTEXTVISIBLE(AA4, false);
            this.SETTEXTVISIBLE(AA5, false);
            this.SETTEXTVISIBLE(AA6, false);
            this.SETTEXTVISIBLE(AA7, false);
            this.SETTEXTVISIBLE(AA8, false);
            this.SETTEXTVISIBLE(AA9, false);
            this.SETTEXTVISIBLE(AA10, false);
            this.SETTEXTVISIBLE(AA11, false);
            this.SETTEXTVISIBLE(AA12, false);
            this.SETTEXTVISIBLE(AA13, false);
            this.SETTEXTVISIBLE(AA14, false);
            this.SETTEXTVISIBLE(AA15, false);
            this.SETTEXTVISIBLE(AA16, false);
            // The order here is the order the series are handed back: the bands first, then the
            // Val stack and its fills, the pivot averages and their fills, and the sixteen
            // bar-colour series last. A series built above but left out of this array is not part
            // of the result.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2, 
                Val7, Val6, Val5, Val4, Val3, Val2, Val1, 
                FillGreen, FillLim, FillOrng, FillRed, FillCyn, FillGray, 
                DD, DD1, WD, 
                FillDGrn, FillLGrn, 
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");


        }


        /// <summary>
        /// Display name returned for the study.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
