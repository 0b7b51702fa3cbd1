/*
 * Builds one chart study from bar prices: an envelope around a lagged typical-price average, the
 * Ichimoku lines, a score for how the close ranks against four of those lines, a seven-level
 * ladder whose side follows that score, fills between short averages, and recoloured bars. All the
 * work happens in Run. Run reads the parameter fields and derives each series from earlier ones in
 * a fixed top-down order. It returns a chosen subset of those series in a FormulaPackage. The
 * score Total decides whether the ladder Val1 to Val7 uses its bull or bear levels, and DALDARA
 * decides which of three tests colours the bars. The constructor only registers the parameters,
 * and LongName and Description return fixed text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the HK category; all behaviour lives in Run, driven by the public parameter
    /// fields below.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_ACC_Blue_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the centre average and of the close deviation for the envelope; at 60, MID
        /// averages 60 typical prices and STDP spans 60 closes.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner envelope pair HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2; with PZ2 larger than PZ1 the outer lines lie
        /// outside the inner ones, because STDP is never negative.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window of the highest-high and lowest-low midpoint that forms Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun; it also sets the backward shift of both Senkou lines, and twice its
        /// value is the window of SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// The AA series compare this with 1, 2 and 3 by exact equality, so any other value,
        /// fractional ones included, leaves every bar series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven user parameters and computes nothing; every series is built again on
        /// each call to Run.
        /// </summary>
        public DALDARA_HK_ACC_Blue_ICDevStop_BB60_PL_Dots()
        {
            this.AddParam("BBN", "60", "10", "100", "", default(FormulaParamType));
            this.AddParam("Pz1", "1", ".8", "3", "", default(FormulaParamType));
            this.AddParam("Pz2", "2", "1.8", "4", "", default(FormulaParamType));
            this.AddParam("TenkanPeriod", "9", "0", "100", "", default(FormulaParamType));
            this.AddParam("KijunPeriod", "26", "0", "100", "", default(FormulaParamType));
            this.AddParam("Chikou_Plt", "0", "0", "1", "", default(FormulaParamType));
            // DALDARA selects the bar colouring: 1 colours by the Ost momentum state, 2 by position
            // against the DD/DD1 pair, and 3 by position against Tenkan/Kijun. With 0, all twenty
            // bar series are NaN.
            this.AddParam("DALDARA", "1", "0", "3", "", default(FormulaParamType));
        }

        /// <summary>
        /// Builds every series in dependency order on each call: envelope, Ichimoku lines, ordering
        /// score, ladder, short averages, Ost momentum, and then the bar series that read most of
        /// the earlier ones. The Con, P, M, BLV and BrV series only feed later steps and are not
        /// part of the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before the first price series below is read.
            this.DataProvider = DP;

            //----------Bollinger Band & Stop Loss
            FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1.0);
            // MID averages the typical price (H + L + C) / 3 over BBN bars and uses REF with 1 to
            // take that average as of the previous bar, so the current bar does not move its own
            // centre line.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The deviation is STDP of CLOSE over the current BBN bars and has no shift, so only
            // the centre lags. With MID 100, STDP 2, PZ1 1 and PZ2 2, HL is 102, LL 98, HL2 104
            // and LL2 96.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Text output is switched off for the five envelope lines, which still go into the
            // returned package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //----------Ichimoku Cloud
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            // Tenkan is the midpoint of the highest high and the lowest low over the last
            // TENKANPERIOD bars; with a high of 120 and a low of 100 it is 110.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Kijun is the same midpoint over KIJUNPERIOD bars, so with the defaults of 9 and 26
            // it spans a longer window than Tenkan.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // SenkouA is the mean of Tenkan and Kijun taken KIJUNPERIOD bars back. With Tenkan 110
            // and Kijun 100 on some bar, the value 105 shows up 26 bars later at the default
            // period.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB is the high-low midpoint over 2 × KIJUNPERIOD bars, 52 by default, shifted
            // back by the same KIJUNPERIOD as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK bound the Tenkan-Kijun pair for DALDARA mode 3, so that mode judges
            // the close as below the pair, between the two, or at or above both, whichever line is
            // on top.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            //----------ローソク足の順番（パーフェクトオーダー）
            FormulaData SMA1 = CLOSE;
            // The five ranked series are the close (SMA1), Tenkan (SMA2), Kijun (SMA3), SenkouA
            // (SMA4) and SenkouB (SMA5); despite the names, none of them is a simple moving
            // average.
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";

            // Each Con series tests one complete strict ranking of the five series from top to
            // bottom, giving its tier value when the whole chain holds and 0 otherwise. P10 is the
            // chain close > Tenkan > Kijun > SenkouA > SenkouB and scores 10.
            FormulaData P10 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 10.0, 0.0);
            P10.Name = "P10";

            // Each tier-9 ranking differs from the P10 chain by one swap of neighbouring
            // positions; Con9A, for example, swaps SenkouA and SenkouB.
            FormulaData Con9A = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 9.0, 0.0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 9.0, 0.0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5), 9.0, 0.0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 9.0, 0.0);
            Con9D.Name = "Con9D";
            // The four Con9 chains are distinct orderings, and a strict chain of five values can
            // hold in only one order on a bar, so at most one term is nonzero and P9 is 9 or 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            FormulaData Con8A = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 8.0, 0.0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4), 8.0, 0.0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5), 8.0, 0.0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";

            FormulaData Con7A = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 7.0, 0.0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 7.0, 0.0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5), 7.0, 0.0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 7.0, 0.0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 7.0, 0.0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 7.0, 0.0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";

            FormulaData Con6A = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4), 6.0, 0.0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 6.0, 0.0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4), 6.0, 0.0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5), 6.0, 0.0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF((SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 6.0, 0.0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 6.0, 0.0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3), 6.0, 0.0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";

            FormulaData Con5A = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 5.0, 0.0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4), 5.0, 0.0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF((SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3), 5.0, 0.0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5), 5.0, 0.0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 5.0, 0.0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 5.0, 0.0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";

            FormulaData Con4A = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 4.0, 0.0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 4.0, 0.0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 4.0, 0.0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5), 4.0, 0.0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";

            FormulaData Con3A = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 3.0, 0.0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4), 3.0, 0.0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF((SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 3.0, 0.0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF((SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 3.0, 0.0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5), 3.0, 0.0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2), 3.0, 0.0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF((SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 3.0, 0.0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 3.0, 0.0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5), 3.0, 0.0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5), 3.0, 0.0);
            Con3J.Name = "Con3J";
            // P3 follows the same rule: its ten terms are ten distinct rankings, so on any bar it
            // is 3 or 0.
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";

            FormulaData Con2A = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 2.0, 0.0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 2.0, 0.0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2), 2.0, 0.0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), 2.0, 0.0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 2.0, 0.0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3), 2.0, 0.0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";

            FormulaData Con1A = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4), 1.0, 0.0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 1.0, 0.0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF((SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 1.0, 0.0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF((SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2), 1.0, 0.0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF((SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 1.0, 0.0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF((SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), 1.0, 0.0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5), 1.0, 0.0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3), 1.0, 0.0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5), 1.0, 0.0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5), 1.0, 0.0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";

            // The negative tiers mirror the positive ones with the sign flipped. For example,
            // ConM9D, 4 > 5 > 3 > 2 > 1, is Con9A read from bottom to top and scores -9.
            FormulaData ConM1A = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), -1.0, 0.0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), -1.0, 0.0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -1.0, 0.0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF((SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), -1.0, 0.0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF((SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -1.0, 0.0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1), -1.0, 0.0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -1.0, 0.0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -1.0, 0.0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -1.0, 0.0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3), -1.0, 0.0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";

            FormulaData ConM2A = IF((SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), -2.0, 0.0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -2.0, 0.0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1), -2.0, 0.0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -2.0, 0.0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF((SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2), -2.0, 0.0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2), -2.0, 0.0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";

            FormulaData ConM3A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), -3.0, 0.0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), -3.0, 0.0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF((SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), -3.0, 0.0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF((SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -3.0, 0.0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF((SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -3.0, 0.0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), -3.0, 0.0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF((SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -3.0, 0.0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -3.0, 0.0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3), -3.0, 0.0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1), -3.0, 0.0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            FormulaData ConM4A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), -4.0, 0.0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), -4.0, 0.0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -4.0, 0.0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1), -4.0, 0.0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";

            FormulaData ConM5A = IF((SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2), -5.0, 0.0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF((SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -5.0, 0.0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3), -5.0, 0.0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -5.0, 0.0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -5.0, 0.0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF((SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1), -5.0, 0.0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";

            FormulaData ConM6A = IF((SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -6.0, 0.0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -6.0, 0.0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF((SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -6.0, 0.0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -6.0, 0.0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF((SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -6.0, 0.0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2), -6.0, 0.0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -6.0, 0.0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";

            FormulaData ConM7A = IF((SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -7.0, 0.0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF((SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -7.0, 0.0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF((SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -7.0, 0.0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF((SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -7.0, 0.0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -7.0, 0.0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF((SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1), -7.0, 0.0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            FormulaData ConM8A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -8.0, 0.0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF((SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -8.0, 0.0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -8.0, 0.0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            FormulaData ConM9A = IF((SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -9.0, 0.0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF((SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -9.0, 0.0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -9.0, 0.0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF((SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -9.0, 0.0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";

            // M10 is the fully reversed order, with SenkouB on top and the close at the bottom,
            // and scores -10.
            FormulaData M10 = IF((SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -10.0, 0.0);
            M10.Name = "M10";

            //----------雲の厚みと強さ
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // Total adds the twenty tier sums. With close 110, Tenkan 108, Kijun 105, SenkouA 103
            // and SenkouB 100, the P10 chain holds and adds 10. Every test is strict, so a bar
            // where any two of the five series are equal scores 0, as does any ranking that none
            // of the Con tests lists.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData RT = REF(Total, 1.0);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range HHV(H, 2) - LLV(L, 2), the span from
            // the higher of the last two highs to the lower of the last two lows.
            FormulaData AVTR = MA((HHV(H, 2.0) - LLV(L, 2.0)), 20.0);
            AVTR.Name = "AVTR";
            // SD is the 20-bar STD of that same two-bar range and sets the spacing between
            // neighbouring ladder levels.
            FormulaData SD = STD((HHV(H, 2.0) - LLV(L, 2.0)), 20.0);
            SD.Name = "SD";
            // Each bull level subtracts AVTR from the high, adds k × SD with k running from -3
            // (BLV7) to +3 (BLV1), and keeps the highest result over 20 bars. Because SD is never
            // negative, BLV1 ≥ BLV2 ≥ … ≥ BLV7 on every bar. If one bar with H 100, AVTR 4 and SD
            // 1 holds the window's highest value for every k, BLV1 to BLV7 run from 99 down to 93.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20.0);
            BLV7.Name = "BLV7";
            // The bear levels mirror this: AVTR is added to the low, k × SD is subtracted, and the
            // lowest result over 20 bars is kept, so BrV1 ≤ BrV2 ≤ … ≤ BrV7.
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20.0);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20.0);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20.0);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR - SD, 20.0);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + SD, 20.0);
            BrV5.Name = "BrV5";
            // BLV4 and BrV4 carry no SD term, so each sits in the middle of its ladder.
            FormulaData BLV4 = HHV(H - AVTR, 20.0);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20.0);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR + SD, 20.0);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - SD, 20.0);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20.0);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20.0);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20.0);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20.0);
            BrV1.Name = "BrV1";

            // Each Val takes the bull level when Total is 0 or above and the bear level otherwise,
            // so the whole ladder switches sides on the bar where Total drops below 0. A Total of
            // 0 from ties or an unlisted ranking keeps the bull side. On both sides, Val1 and Val7
            // are the outer levels and Val4 is the middle one.
            FormulaData Val7 = IF((Total >= 0.0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF((Total >= 0.0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF((Total >= 0.0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF((Total >= 0.0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF((Total >= 0.0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF((Total >= 0.0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF((Total >= 0.0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // The condition 1.0 makes each fill unconditional; Cld7 down to Cld2 shade the six
            // gaps between neighbouring levels, from Val1–Val2 to Val6–Val7.
            FormulaData Cld7 = FILLRGN(1.0, Val1, Val2);
            Cld7.SetAttrs("Brush#45FFD700");
            // Each level's text is hidden right after the fill that uses it as its upper edge;
            // Val7 closes the last pair and is hidden after the final fill.
            SETTEXTVISIBLE(Val1, false);

            FormulaData Cld6 = FILLRGN(1.0, Val2, Val3);
            Cld6.SetAttrs("Brush#55ADFF2F");
            SETTEXTVISIBLE(Val2, false);

            FormulaData Cld5 = FILLRGN(1.0, Val3, Val4);
            Cld5.SetAttrs("Brush#35008000");
            SETTEXTVISIBLE(Val3, false);

            FormulaData Cld4 = FILLRGN(1.0, Val4, Val5);
            Cld4.SetAttrs("Brush#30FF0000");
            SETTEXTVISIBLE(Val4, false);

            FormulaData Cld3 = FILLRGN(1.0, Val5, Val6);
            Cld3.SetAttrs("Brush#2000FFFF");
            SETTEXTVISIBLE(Val5, false);

            FormulaData Cld2 = FILLRGN(1.0, Val6, Val7);
            Cld2.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val6, false);

            SETTEXTVISIBLE(Val7, false);

            //----------モメンタム強化日の日数と転換日
            FormulaData DD = REF(MA((H + L + C) / 3.0, 3.0), 1.0);
            // DD is the 3-bar average of the typical price as of the previous bar.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD1 shifts DD back one more bar, so it is the same 3-bar average ending two bars
            // back; comparing DD with DD1 shows whether that short average rose or fell on its
            // last step.
            FormulaData DD1 = REF(DD, 1.0);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // WD is the 15-bar typical-price average, also lagged one bar; it is returned for
            // drawing, and no condition below reads it.
            FormulaData WD = REF(MA((H + L + C) / 3.0, 15.0), 1.0);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the band between the last two short averages. DALDARA mode 2 uses them
            // to colour the bar.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // CldDWD1 shades between DD and DD1 only where DD is above DD1, and CldDWD2 only where
            // DD is below; on a bar where they are equal, neither fill applies.
            FormulaData CldDWD1 = FILLRGN((DD > DD1), DD, DD1);
            CldDWD1.SetAttrs("Brush#5000FF00");

            FormulaData CldDWD2 = FILLRGN((DD < DD1), DD, DD1);
            CldDWD2.SetAttrs("Brush#80008000");

            //----------Ostrich
            FormulaData Ost = (MA((H + L) / 2.0, 10.0) - MA((H + L) / 2.0, 70.0)) - MA(MA((H + L) / 2.0, 10.0) - MA((H + L) / 2.0, 70.0), 10.0);
            // Ost is the gap between the 10-bar and 70-bar averages of the median price (H + L) /
            // 2, minus the 10-bar average of that gap. A gap of 3 whose own 10-bar average is 2
            // gives Ost 1.
            Ost.Name = "Ost";

            // Con1 includes an Ost of exactly 0, so zero readings count on the bull side and Con2
            // covers only negative ones.
            FormulaData Con1 = (Ost >= 0.0);
            Con1.Name = "Con1";

            FormulaData Con2 = (Ost < 0.0);
            Con2.Name = "Con2";

            // Con3 and Con4 are strict, so a bar where Ost is unchanged falls in neither. On that
            // bar none of the four momentum states is set, and under DALDARA 1 the bar gets no colour.
            FormulaData Con3 = (Ost > REF(Ost, 1.0));
            Con3.Name = "Con3";

            FormulaData Con4 = (Ost < REF(Ost, 1.0));
            Con4.Name = "Con4";

            // The four states combine sign with direction: BullRise is Ost at or above 0 and
            // rising, BullFall at or above 0 and falling, BearFall below 0 and falling, and
            // BearRise below 0 and rising. Each state is 1 or NaN, and the AA tests compare it
            // with 1.0.
            FormulaData BullRise = IF((Con1 & Con3), 1.0, double.NaN);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("partline,Width2,ColorLime");

            FormulaData BullFall = IF((Con1 & Con4), 1.0, double.NaN);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("partline,Width2,ColorGreen");

            FormulaData BearFall = IF((Con2 & Con4), 1.0, double.NaN);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("partline,Width2,ColorDarkRed");

            FormulaData BearRise = IF((Con2 & Con3), 1.0, double.NaN);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("partline,Width2,ColorRed");

            // Closeup uses >=, so a close unchanged from the previous bar counts as up and gets
            // the white-brush variant; CloseDn is the strict opposite.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1.0));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1.0));
            CloseDn.Name = "CloseDn";

            // Within one DALDARA mode the conditions do not overlap, so each bar is drawn by at most
            // one of these series and takes that series' colour. The white brush marks an up
            // close, and the solid brush a down close.
            FormulaData AA1 = IF((DALDARA == 1) & BullFall == 1.0 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

            // Each mode-1 state has one series for an up close and one for a down close; the two
            // share one COLOR value and differ only in brush, so AA1 and AA2 are both DarkGreen.
            FormulaData AA2 = IF((DALDARA == 1) & BullFall == 1.0 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            // In mode 1, BullRise bars use Lime, BullFall bars DarkGreen, BearFall bars DarkRed
            // and BearRise bars Red.
            FormulaData AA3 = IF((DALDARA == 1) & BullRise == 1.0 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");

            FormulaData AA4 = IF((DALDARA == 1) & BullRise == 1.0 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

            FormulaData AA5 = IF((DALDARA == 1) & BearFall == 1.0 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA6 = IF((DALDARA == 1) & BearFall == 1.0 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA7 = IF((DALDARA == 1) & BearRise == 1.0 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA8 = IF((DALDARA == 1) & BearRise == 1.0 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Mode 2 places the close against the DD/DD1 band: below PLmn is red, at or above PLmx
            // is blue, and strictly inside is gold. With DD 12 and DD1 10, a close of 9 is red, 12
            // or more is blue, and 11 is gold.
            FormulaData AA9 = IF((DALDARA == 2) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA10 = IF((DALDARA == 2) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA11 = IF((DALDARA == 2) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA12 = IF((DALDARA == 2) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The lower edge has no zone: with PLmn 10 below PLmx 12, a close of exactly 10 fails
            // both the < PLmn test and the > PLmn test, so the bar gets no colour. When DD equals
            // DD1 the band collapses, and a close equal to it counts as at or above PLmx.
            FormulaData AA13 = IF((DALDARA == 2) & (CLOSE > PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA14 = IF((DALDARA == 2) & (CLOSE > PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 applies the same three zones and colours to the Tenkan-Kijun pair through
            // MnTK and MxTK.
            FormulaData AA15 = IF((DALDARA == 3) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA16 = IF((DALDARA == 3) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA17 = IF((DALDARA == 3) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA18 = IF((DALDARA == 3) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As in mode 2, a close exactly equal to MnTK while MnTK is below MxTK passes none of
            // the mode-3 tests.
            FormulaData AA19 = IF((DALDARA == 3) & (CLOSE > MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA20 = IF((DALDARA == 3) & (CLOSE > MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Text output is switched off for all twenty bar series.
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

            // The package holds, in order, the envelope, the seven ladder levels, the six ladder
            // fills, the short averages with their two fills, and the twenty bar series. Tenkan,
            // Kijun, the Senkou lines, the ranking terms, Total and the Ost states are computed
            // only as inputs and are not returned.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val1, Val2, Val3, Val4, Val5,
                                                              Val6, Val7, Cld7, Cld6, Cld5, Cld4, Cld3, Cld2,
                                                              DD, DD1, WD, CldDWD1, CldDWD2,
                                                              AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20},
                                                                              "");
                                                                    }

        /// <summary>
        /// Fixed display name for the study.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Always returns the empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
