/*
 * Draws a price overlay with up to four layers: bands around a lagged typical-price average, seven
 * trailing levels with filled bands between them, a short lagged-average ribbon, and coloured
 * price bars. Run does all the work in one pass. It reads the seven parameter fields, stores the
 * provider, and then builds each series from series made earlier in the same pass. Five values
 * (close, Tenkan, Kijun and the two Senkou lines) are ranked, and each strict ranking carries a
 * weight from 10 to -10. The sign of the summed weight chooses between the bull and bear trailing
 * levels. Twenty detrended-price tests give a count from 0 to 20, and DALDARA picks whether one of
 * those tests, the ribbon or the Tenkan/Kijun band colours the bars.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	/// <summary>
	/// The public fields hold the settings that Run reads, and the constructor declares one
	/// parameter for each of them.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_DPO_5_Thru_100_ICDevStop_BB60_PL_Dots: FormulaBase
    {
        /// <summary>
        /// Length of the typical-price average and of the close deviation that MID, HL, LL, HL2 and
        /// LL2 are built from.
        /// </summary>
        public Double BBN;
        /// <summary>
        /// Deviation multiple for the inner pair HL/LL; with MID at 100 and a deviation of 2, PZ1
        /// of 1 puts them at 102 and 98.
        /// </summary>
        public Double PZ1;
        /// <summary>
        /// Deviation multiple for the outer pair HL2/LL2; PZ2 of 2 with the same numbers gives 104
        /// and 96.
        /// </summary>
        public Double PZ2;
        /// <summary>
        /// Number of bars in the high/low range whose midpoint is Tenkan.
        /// </summary>
        public Double TENKANPERIOD;
        /// <summary>
        /// Number of bars in Kijun's range; it also sets the Senkou lag, SenkouB's range of twice
        /// this length and how far ahead Chikou reads.
        /// </summary>
        public Double KIJUNPERIOD;
        /// <summary>
        /// Zero turns Chikou into NaN so it does not show; any other value shows it.
        /// </summary>
        public Double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar colouring set; the comments above AA1, AA5 and AA11 give the meaning of
        /// each value.
        /// </summary>
        public Double DALDARA;

        public DALDARA_HK_OB20_DPO_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // The three numbers after each name are the starting value and then the low and high
            // limits, as the 0 to 23 range stated for DALDARA below bears out.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Constant);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Constant);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Constant);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Constant);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Constant);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Constant);
            // DALDARA runs from 0 to 23. Values 1 to 21 use DPO tests, 22 uses the ribbon and 23 uses
            // the Tenkan/Kijun band.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Constant);
        }
		
        /// <summary>
        /// Each output is an expression over whole price series, and later statements combine
        /// earlier ones, so the statements must keep their dependency order.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any series below is built.
            DataProvider = DP;
            // MID is the BBN-bar average of typical price (H+L+C)/3 taken one bar back, so the
            // current bar's prices do not move it.
            var BC = REF(MA((H + L + C) / 3, BBN), 1);
            BC.Name = "MID";
            BC.SetAttrs("Width3,ColorBlue");
            // The band width comes from the deviation of CLOSE rather than typical price, taken
            // over BBN bars, and it is not lagged the way MID is.
            var HLa = BC + PZ1 * STDP(CLOSE, BBN);
            HLa.Name = "HL";
            HLa.SetAttrs("Width2,ColorBlack");
            var LLa = BC - PZ1 * STDP(CLOSE, BBN);
            LLa.Name = "LL";
            LLa.SetAttrs("Width2,ColorBlack");
            var HLa2 = BC + PZ2 * STDP(CLOSE, BBN);
            HLa2.Name = "HL2";
            HLa2.SetAttrs("Width2,ColorBlack");
            var LLa2 = BC - PZ2 * STDP(CLOSE, BBN);
            LLa2.Name = "LL2";
            LLa2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(BC, false);
            SETTEXTVISIBLE(HLa, false);
            SETTEXTVISIBLE(LLa, false);
            SETTEXTVISIBLE(HLa2, false);
            SETTEXTVISIBLE(LLa2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; with a 9-bar
            // high of 120 and low of 100, Tenkan is 110.
            var V1 = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            V1.Name = "Tenkan";
            V1.SetAttrs("ColorCyan");
            var V2 = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            V2.Name = "Kijun";
            V2.SetAttrs("ColorMagenta");
            // A negative REF reads forward, so each bar shows the close from KIJUNPERIOD bars
            // later; the newest KIJUNPERIOD bars have no such later close.
            var V3a = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            V3a.Name = "Chikou";
            V3a.SetAttrs("ColorBlack");
            // SenkouA is the Tenkan/Kijun average as it stood KIJUNPERIOD bars ago, so each bar is
            // compared with the cloud value formed 26 bars earlier at the default setting.
            var V3b = REF((V1 + V2) / 2, KIJUNPERIOD);
            V3b.Name = "SenkouA";
            V3b.SetAttrs("colorBlue");
            // SenkouB uses a range of twice KIJUNPERIOD (52 bars at the default) and is lagged by
            // the same KIJUNPERIOD bars.
            var V3 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            V3.Name = "SenkouB";
            V3.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and the upper of Tenkan and Kijun; DALDARA 23 colours
            // bars against them.
            var ILa = MIN(V1, V2);
            ILa.Name = "MnTK";
            var VL = MAX(V1, V2);
            VL.Name = "MxTK";
            var VLa = (V1 >= V2);
            VLa.Name = "BLTK";
            var V5 = (V1 < V2);
            V5.Name = "BRTK";
            // S1 to S3 are the five ranked values: S1 is the close, S2a Tenkan, S2 Kijun, S3b
            // SenkouA and S3 SenkouB.
            var S1 = CLOSE;
            S1.Name = "SMA1";
            var S2a = V1.Clone();
            S2a.Name = "SMA2";
            var S2 = V2.Clone();
            S2.Name = "SMA3";
            var S3b = V3b.Clone();
            S3b.Name = "SMA4";
            var S3 = V3.Clone();
            S3.Name = "SMA5";
            // Each Con term tests one complete strict ordering of the five values and gives its
            // weight or 0. P10 is close above Tenkan above Kijun above SenkouA above SenkouB.
            // Every chain compares all five values strictly, so a tie between any two of them
            // fails every chain.
            var P10 = IF(S1 > S2a & S2a > S2 & S2 > S3b & S3b > S3, 10, 0);
            P10.Name = "P10";
            var Con9a = IF(S1 > S2a & S2a > S2 & S2 > S3 & S3 > S3b, 9, 0);
            Con9a.Name = "Con9A";
            var Con9b = IF(S1 > S2 & S2 > S2a & S2a > S3b & S3b > S3, 9, 0);
            Con9b.Name = "Con9B";
            var Con9c = IF(S2a > S1 & S1 > S2 & S2 > S3b & S3b > S3, 9, 0);
            Con9c.Name = "Con9C";
            var Con9d = IF(S1 > S2a & S2a > S3b & S3b > S2 & S2 > S3, 9, 0);
            Con9d.Name = "Con9D";
            // Each P group sums the terms that share one weight; if the Con9B chain holds on a
            // bar, P9 is 9 there.
            var P9 = Con9a + Con9b + Con9c + Con9d;
            P9.Name = "P9";
            var Con8a = IF(S1 > S2 & S2 > S2a & S2a > S3 & S3 > S3b, 8, 0);
            Con8a.Name = "Con8A";
            var Con8b = IF(S2a > S1 & S1 > S2 & S2 > S3 & S3 > S3b, 8, 0);
            Con8b.Name = "Con8B";
            var Con8c = IF(S2a > S1 & S1 > S3b & S3b > S2 & S2 > S3, 8, 0);
            Con8c.Name = "Con8C";
            var P8 = Con8a + Con8b + Con8c;
            P8.Name = "P8";
            var Con7a = IF(S1 > S2a & S2a > S3 & S3 > S2 & S2 > S3b, 7, 0);
            Con7a.Name = "Con7A";
            var Con7b = IF(S2a > S2 & S2 > S1 & S1 > S3b & S3b > S3, 7, 0);
            Con7b.Name = "Con7B";
            var Con7c = IF(S2 > S1 & S1 > S2a & S2a > S3b & S3b > S3, 7, 0);
            Con7c.Name = "Con7C";
            var Con7d = IF(S1 > S2a & S2a > S3b & S3b > S3 & S3 > S2, 7, 0);
            Con7d.Name = "Con7D";
            var Con7e = IF(S1 > S2 & S2 > S3b & S3b > S2a & S2a > S3, 7, 0);
            Con7e.Name = "Con7E";
            var Con7f = IF(S1 > S3b & S3b > S2a & S2a > S2 & S2 > S3, 7, 0);
            Con7f.Name = "Con7F";
            var P7 = Con7a + Con7b + Con7c + Con7d + Con7e + Con7f;
            P7.Name = "P7";
            var Con6a = IF(S2a > S1 & S1 > S3 & S3 > S2 & S2 > S3b, 6, 0);
            Con6a.Name = "Con6A";
            var Con6b = IF(S2a > S2 & S2 > S1 & S1 > S3 & S3 > S3b, 6, 0);
            Con6b.Name = "Con6B";
            var Con6c = IF(S2 > S1 & S1 > S2a & S2a > S3 & S3 > S3b, 6, 0);
            Con6c.Name = "Con6C";
            var Con6d = IF(S2 > S2a & S2a > S1 & S1 > S3b & S3b > S3, 6, 0);
            Con6d.Name = "Con6D";
            var Con6e = IF(S1 > S2a & S2a > S3 & S3 > S3b & S3b > S2, 6, 0);
            Con6e.Name = "Con6E";
            var Con6f = IF(S1 > S3b & S3b > S2 & S2 > S2a & S2a > S3, 6, 0);
            Con6f.Name = "Con6F";
            var Con6g = IF(S2a > S1 & S1 > S3b & S3b > S3 & S3 > S2, 6, 0);
            Con6g.Name = "Con6G";
            var P6 = Con6a + Con6b + Con6c + Con6d + Con6e + Con6f + Con6g;
            P6.Name = "P6";
            var Con5a = IF(S1 > S2 & S2 > S3 & S3 > S2a & S2a > S3b, 5, 0);
            Con5a.Name = "Con5A";
            var Con5b = IF(S2 > S2a & S2a > S1 & S1 > S3 & S3 > S3b, 5, 0);
            Con5b.Name = "Con5B";
            var Con5c = IF(S2a > S1 & S1 > S3 & S3 > S3b & S3b > S2, 5, 0);
            Con5c.Name = "Con5C";
            var Con5d = IF(S2 > S1 & S1 > S3b & S3b > S2a & S2a > S3, 5, 0);
            Con5d.Name = "Con5D";
            var Con5e = IF(S1 > S3b & S3b > S2a & S2a > S3 & S3 > S2, 5, 0);
            Con5e.Name = "Con5E";
            var Con5f = IF(S2a > S3b & S3b > S1 & S1 > S2 & S2 > S3, 5, 0);
            Con5f.Name = "Con5F";
            var P5 = Con5a + Con5b + Con5c + Con5d + Con5e + Con5f;
            P5.Name = "P5";
            var Con4a = IF(S1 > S3 & S3 > S2a & S2a > S2 & S2 > S3b, 4, 0);
            Con4a.Name = "Con4A";
            var Con4b = IF(S1 > S2 & S2 > S3b & S3b > S3 & S3 > S2a, 4, 0);
            Con4b.Name = "Con4B";
            var Con4c = IF(S2a > S2 & S2 > S3b & S3b > S1 & S1 > S3, 4, 0);
            Con4c.Name = "Con4C";
            var Con4d = IF(S3b > S1 & S1 > S2a & S2a > S2 & S2 > S3, 4, 0);
            Con4d.Name = "Con4D";
            var P4 = Con4a + Con4b + Con4c + Con4d;
            P4.Name = "P4";
            var Con3a = IF(S1 > S3 & S3 > S2 & S2 > S2a & S2a > S3b, 3, 0);
            Con3a.Name = "Con3A";
            var Con3b = IF(S2 > S1 & S1 > S3 & S3 > S2a & S2a > S3b, 3, 0);
            Con3b.Name = "Con3B";
            var Con3c = IF(S1 > S3 & S3 > S2a & S2a > S3b & S3b > S2, 3, 0);
            Con3c.Name = "Con3C";
            var Con3d = IF(S1 > S2 & S2 > S3 & S3 > S3b & S3b > S2a, 3, 0);
            Con3d.Name = "Con3D";
            var Con3e = IF(S2 > S2a & S2a > S3b & S3b > S1 & S1 > S3, 3, 0);
            Con3e.Name = "Con3E";
            var Con3f = IF(S1 > S3b & S3b > S2 & S2 > S3 & S3 > S2a, 3, 0);
            Con3f.Name = "Con3F";
            var Con3g = IF(S2a > S3b & S3b > S1 & S1 > S3 & S3 > S2, 3, 0);
            Con3g.Name = "Con3G";
            var Con3h = IF(S2a > S3b & S3b > S2 & S2 > S1 & S1 > S3, 3, 0);
            Con3h.Name = "Con3H";
            var Con3i = IF(S3b > S1 & S1 > S2 & S2 > S2a & S2a > S3, 3, 0);
            Con3i.Name = "Con3I";
            var Con3j = IF(S3b > S2a & S2a > S1 & S1 > S2 & S2 > S3, 3, 0);
            Con3j.Name = "Con3J";
            var P3 = Con3a + Con3b + Con3c + Con3d + Con3e + Con3f + Con3g + Con3h + Con3i + Con3j;
            P3.Name = "P3";
            var Con2a = IF(S2a > S3 & S3 > S1 & S1 > S2 & S2 > S3b, 2, 0);
            Con2a.Name = "Con2A";
            var Con2b = IF(S2a > S2 & S2 > S3 & S3 > S1 & S1 > S3b, 2, 0);
            Con2b.Name = "Con2B";
            var Con2c = IF(S2 > S1 & S1 > S3b & S3b > S3 & S3 > S2a, 2, 0);
            Con2c.Name = "Con2C";
            var Con2d = IF(S1 > S3b & S3b > S3 & S3 > S2a & S2a > S2, 2, 0);
            Con2d.Name = "Con2D";
            var Con2e = IF(S2 > S3b & S3b > S1 & S1 > S2a & S2a > S3, 2, 0);
            Con2e.Name = "Con2E";
            var Con2f = IF(S3b > S1 & S1 > S2a & S2a > S3 & S3 > S2, 2, 0);
            Con2f.Name = "Con2F";
            var P2 = Con2a + Con2b + Con2c + Con2d + Con2e + Con2f;
            P2.Name = "P2";
            var Con1a = IF(S2 > S2a & S2a > S3 & S3 > S1 & S1 > S3b, 1, 0);
            Con1a.Name = "Con1A";
            var Con1b = IF(S1 > S3 & S3 > S2 & S2 > S3b & S3b > S2a, 1, 0);
            Con1b.Name = "Con1B";
            var Con1c = IF(S2a > S3 & S3 > S1 & S1 > S3b & S3b > S2, 1, 0);
            Con1c.Name = "Con1C";
            var Con1d = IF(S2 > S1 & S1 > S3 & S3 > S3b & S3b > S2a, 1, 0);
            Con1d.Name = "Con1D";
            var Con1e = IF(S1 > S3 & S3 > S3b & S3b > S2a & S2a > S2, 1, 0);
            Con1e.Name = "Con1E";
            var Con1f = IF(S1 > S3b & S3b > S3 & S3 > S2 & S2 > S2a, 1, 0);
            Con1f.Name = "Con1F";
            var Con1g = IF(S2 > S3b & S3b > S2a & S2a > S1 & S1 > S3, 1, 0);
            Con1g.Name = "Con1G";
            var Con1h = IF(S3b > S2a & S2a > S1 & S1 > S3 & S3 > S2, 1, 0);
            Con1h.Name = "Con1H";
            var Con1i = IF(S3b > S2a & S2a > S2 & S2 > S1 & S1 > S3, 1, 0);
            Con1i.Name = "Con1I";
            var Con1j = IF(S3b > S2 & S2 > S1 & S1 > S2a & S2a > S3, 1, 0);
            Con1j.Name = "Con1J";
            var P1 = Con1a + Con1b + Con1c + Con1d + Con1e + Con1f + Con1g + Con1h + Con1i + Con1j;
            P1.Name = "P1";
            // The M groups carry the negative weights down to M10, which is the exact reverse of
            // P10: SenkouB on top and the close at the bottom.
            var ConMa1 = IF(S3 > S1 & S1 > S2 & S2 > S2a & S2a > S3b, -1, 0);
            ConMa1.Name = "ConM1A";
            var ConMb1 = IF(S3 > S2a & S2a > S1 & S1 > S2 & S2 > S3b, -1, 0);
            ConMb1.Name = "ConM1B";
            var ConMc1 = IF(S2 > S3 & S3 > S1 & S1 > S2a & S2a > S3b, -1, 0);
            ConMc1.Name = "ConM1C";
            var ConMd1 = IF(S3 > S1 & S1 > S2a & S2a > S3b & S3b > S2, -1, 0);
            ConMd1.Name = "ConM1D";
            var ConMe1 = IF(S2a > S2 & S2 > S3 & S3 > S3b & S3b > S1, -1, 0);
            ConMe1.Name = "ConM1E";
            var ConMf1 = IF(S2 > S2a & S2a > S3b & S3b > S3 & S3 > S1, -1, 0);
            ConMf1.Name = "ConM1F";
            var ConMg1 = IF(S2a > S3b & S3b > S3 & S3 > S1 & S1 > S2, -1, 0);
            ConMg1.Name = "ConM1G";
            var ConMh1 = IF(S2a > S3b & S3b > S2 & S2 > S3 & S3 > S1, -1, 0);
            ConMh1.Name = "ConM1H";
            var ConMi1 = IF(S2 > S3b & S3b > S1 & S1 > S3 & S3 > S2a, -1, 0);
            ConMi1.Name = "ConM1I";
            var ConMj1 = IF(S3b > S1 & S1 > S3 & S3 > S2a & S2a > S2, -1, 0);
            ConMj1.Name = "ConM1J";
            var M1 = ConMa1 + ConMb1 + ConMc1 + ConMd1 + ConMe1 + ConMf1 + ConMg1 + ConMh1 + ConMi1 + ConMj1;
            M1.Name = "M1";
            var ConMa2 = IF(S3 > S2a & S2a > S1 & S1 > S3b & S3b > S2, -2, 0);
            ConMa2.Name = "ConM2A";
            var ConMb2 = IF(S2 > S3 & S3 > S2a & S2a > S1 & S1 > S3b, -2, 0);
            ConMb2.Name = "ConM2B";
            var ConMc2 = IF(S2 > S2a & S2a > S3 & S3 > S3b & S3b > S1, -2, 0);
            ConMc2.Name = "ConM2C";
            var ConMd2 = IF(S2a > S3 & S3 > S3b & S3b > S1 & S1 > S2, -2, 0);
            ConMd2.Name = "ConM2D";
            var ConMe2 = IF(S3b > S1 & S1 > S3 & S3 > S2 & S2 > S2a, -2, 0);
            ConMe2.Name = "ConM2E";
            var ConMf2 = IF(S3b > S2 & S2 > S1 & S1 > S3 & S3 > S2a, -2, 0);
            ConMf2.Name = "ConM2F";
            var M2 = ConMa2 + ConMb2 + ConMc2 + ConMd2 + ConMe2 + ConMf2;
            M2.Name = "M2";
            var ConMa3 = IF(S3 > S2a & S2a > S2 & S2 > S1 & S1 > S3b, -3, 0);
            ConMa3.Name = "ConM3A";
            var ConMb3 = IF(S3 > S2 & S2 > S1 & S1 > S2a & S2a > S3b, -3, 0);
            ConMb3.Name = "ConM3B";
            var ConMc3 = IF(S3 > S1 & S1 > S2 & S2 > S3b & S3b > S2a, -3, 0);
            ConMc3.Name = "ConM3C";
            var ConMd3 = IF(S2a > S3 & S3 > S2 & S2 > S3b & S3b > S1, -3, 0);
            ConMd3.Name = "ConM3D";
            var ConMe3 = IF(S2 > S3 & S3 > S1 & S1 > S3b & S3b > S2a, -3, 0);
            ConMe3.Name = "ConM3E";
            var ConMf3 = IF(S3 > S1 & S1 > S3b & S3b > S2a & S2a > S2, -3, 0);
            ConMf3.Name = "ConM3F";
            var ConMg3 = IF(S2a > S3b & S3b > S3 & S3 > S2 & S2 > S1, -3, 0);
            ConMg3.Name = "ConM3G";
            var ConMh3 = IF(S2 > S3b & S3b > S2a & S2a > S3 & S3 > S1, -3, 0);
            ConMh3.Name = "ConM3H";
            var ConMi3 = IF(S3b > S2a & S2a > S3 & S3 > S1 & S1 > S2, -3, 0);
            ConMi3.Name = "ConM3I";
            var ConMj3 = IF(S3b > S2a & S2a > S2 & S2 > S3 & S3 > S1, -3, 0);
            ConMj3.Name = "ConM3J";
            var M3 = ConMa3 + ConMb3 + ConMc3 + ConMd3 + ConMe3 + ConMf3 + ConMg3 + ConMh3 + ConMi3 + ConMj3;
            M3.Name = "M3";
            var ConMa4 = IF(S3 > S2 & S2 > S2a & S2a > S1 & S1 > S3b, -4, 0);
            ConMa4.Name = "ConM4A";
            var ConMb4 = IF(S3 > S1 & S1 > S3b & S3b > S2 & S2 > S2a, -4, 0);
            ConMb4.Name = "ConM4B";
            var ConMc4 = IF(S2a > S3 & S3 > S3b & S3b > S2 & S2 > S1, -4, 0);
            ConMc4.Name = "ConM4C";
            var ConMd4 = IF(S3b > S2 & S2 > S2a & S2a > S3 & S3 > S1, -4, 0);
            ConMd4.Name = "ConM4D";
            var M4 = ConMa4 + ConMb4 + ConMc4 + ConMd4;
            M4.Name = "M4";
            var ConMa5 = IF(S3 > S2 & S2 > S1 & S1 > S3b & S3b > S2a, -5, 0);
            ConMa5.Name = "ConM5A";
            var ConMb5 = IF(S2 > S3 & S3 > S2a & S2a > S3b & S3b > S1, -5, 0);
            ConMb5.Name = "ConM5B";
            var ConMc5 = IF(S3 > S2a & S2a > S3b & S3b > S1 & S1 > S2, -5, 0);
            ConMc5.Name = "ConM5C";
            var ConMd5 = IF(S2 > S3b & S3b > S3 & S3 > S1 & S1 > S2a, -5, 0);
            ConMd5.Name = "ConM5D";
            var ConMe5 = IF(S3b > S3 & S3 > S1 & S1 > S2a & S2a > S2, -5, 0);
            ConMe5.Name = "ConM5E";
            var ConMf5 = IF(S3b > S2a & S2a > S3 & S3 > S2 & S2 > S1, -5, 0);
            ConMf5.Name = "ConM5F";
            var M5 = ConMa5 + ConMb5 + ConMc5 + ConMd5 + ConMe5 + ConMf5;
            M5.Name = "M5";
            var ConMa6 = IF(S3 > S2a & S2a > S2 & S2 > S3b & S3b > S1, -6, 0);
            ConMa6.Name = "ConM6A";
            var ConMb6 = IF(S2 > S3 & S3 > S3b & S3b > S1 & S1 > S2a, -6, 0);
            ConMb6.Name = "ConM6B";
            var ConMc6 = IF(S2 > S3b & S3b > S3 & S3 > S2a & S2a > S1, -6, 0);
            ConMc6.Name = "ConM6C";
            var ConMd6 = IF(S3 > S3b & S3b > S1 & S1 > S2a & S2a > S2, -6, 0);
            ConMd6.Name = "ConM6D";
            var ConMe6 = IF(S3b > S3 & S3 > S1 & S1 > S2 & S2 > S2a, -6, 0);
            ConMe6.Name = "ConM6E";
            var ConMf6 = IF(S3b > S2 & S2 > S3 & S3 > S1 & S1 > S2a, -6, 0);
            ConMf6.Name = "ConM6F";
            var ConMg6 = IF(S3b > S3 & S3 > S2a & S2a > S1 & S1 > S2, -6, 0);
            ConMg6.Name = "ConM6G";
            var M6 = ConMa6 + ConMb6 + ConMc6 + ConMd6 + ConMe6 + ConMf6 + ConMg6;
            M6.Name = "M6";
            var ConMa7 = IF(S3 > S2 & S2 > S2a & S2a > S3b & S3b > S1, -7, 0);
            ConMa7.Name = "ConM7A";
            var ConMb7 = IF(S3 > S2a & S2a > S3b & S3b > S2 & S2 > S1, -7, 0);
            ConMb7.Name = "ConM7B";
            var ConMc7 = IF(S2 > S3 & S3 > S3b & S3b > S2a & S2a > S1, -7, 0);
            ConMc7.Name = "ConM7C";
            var ConMd7 = IF(S3 > S3b & S3b > S1 & S1 > S2 & S2 > S2a, -7, 0);
            ConMd7.Name = "ConM7D";
            var ConMe7 = IF(S3 > S3b & S3b > S2a & S2a > S1 & S1 > S2, -7, 0);
            ConMe7.Name = "ConM7E";
            var ConMf7 = IF(S3b > S2 & S2 > S3 & S3 > S2a & S2a > S1, -7, 0);
            ConMf7.Name = "ConM7F";
            var M7 = ConMa7 + ConMb7 + ConMc7 + ConMd7 + ConMe7 + ConMf7;
            M7.Name = "M7";
            var ConMa8 = IF(S3 > S2 & S2 > S3b & S3b > S1 & S1 > S2a, -8, 0);
            ConMa8.Name = "ConM8A";
            var ConMb8 = IF(S3b > S3 & S3 > S2a & S2a > S2 & S2 > S1, -8, 0);
            ConMb8.Name = "ConM8B";
            var ConMc8 = IF(S3b > S3 & S3 > S2 & S2 > S1 & S1 > S2a, -8, 0);
            ConMc8.Name = "ConM8C";
            var M8 = ConMa8 + ConMb8 + ConMc8;
            M8.Name = "M8";
            var ConMa9 = IF(S3 > S2 & S2 > S3b & S3b > S2a & S2a > S1, -9, 0);
            ConMa9.Name = "ConM9A";
            var ConMb9 = IF(S3 > S3b & S3b > S2a & S2a > S2 & S2 > S1, -9, 0);
            ConMb9.Name = "ConM9B";
            var ConMc9 = IF(S3 > S3b & S3b > S2 & S2 > S1 & S1 > S2a, -9, 0);
            ConMc9.Name = "ConM9C";
            var ConMd9 = IF(S3b > S3 & S3 > S2 & S2 > S2a & S2a > S1, -9, 0);
            ConMd9.Name = "ConM9D";
            var M9 = ConMa9 + ConMb9 + ConMc9 + ConMd9;
            M9.Name = "M9";
            var M10 = IF(S3 > S3b & S3b > S2 & S2 > S2a & S2a > S1, -10, 0);
            M10.Name = "M10";
            // Total adds every group. Where no chain holds, for example on any tie, Total is 0,
            // and the Val lines below treat 0 as the bull side.
            var V4 = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            V4.Name = "Total";
            V4.SetAttrs("Width2,ColorBlack");
            var V6a = REF(V4, 1);
            V6a.Name = "RT";
            V6a.SetAttrs("width2,ColorBlue");
            // AVTR and SD are the 20-bar mean and standard deviation of the two-bar range, that
            // is, the highest high minus the lowest low over this bar and the one before.
            var V7b = MA(HHV(H, 2) - LLV(L, 2), 20);
            V7b.Name = "AVTR";
            var V7a = STD(HHV(H, 2) - LLV(L, 2), 20);
            V7a.Name = "SD";
            // The seven bull levels are the 20-bar highest of H − AVTR + m·SD, with m running from
            // −3 for BLV7 up to 3 for BLV1. With H at 110, AVTR at 4 and SD at 1 on one bar, that
            // bar contributes 103 to BLV7, 106 to BLV4 and 109 to BLV1.
            var BLV7 = HHV(H - V7b - 3 * V7a, 20);
            BLV7.Name = "BLV7";
            // The bear levels mirror the bull ones as the 20-bar lowest of L + AVTR − m·SD. With L
            // at 100, AVTR at 4 and SD at 1, BrV7 is 107, BrV4 104 and BrV1 101, so level 7 lies
            // furthest from price on both sides.
            var BrV7 = LLV(L + V7b + 3 * V7a, 20);
            BrV7.Name = "BrV7";
            var BLV6 = HHV(H - V7b - 2 * V7a, 20);
            BLV6.Name = "BLV6";
            var BrV6 = LLV(L + V7b + 2 * V7a, 20);
            BrV6.Name = "BrV6";
            var BLV5 = HHV(H - V7b - V7a, 20);
            BLV5.Name = "BLV5";
            var BrV5 = LLV(L + V7b + V7a, 20);
            BrV5.Name = "BrV5";
            var BLV4 = HHV(H - V7b, 20);
            BLV4.Name = "BLV4";
            var BrV4 = LLV(L + V7b, 20);
            BrV4.Name = "BrV4";
            var BLV3 = HHV(H - V7b + V7a, 20);
            BLV3.Name = "BLV3";
            var BrV3 = LLV(L + V7b - V7a, 20);
            BrV3.Name = "BrV3";
            var BLV2 = HHV(H - V7b + 2 * V7a, 20);
            BLV2.Name = "BLV2";
            var BrV2 = LLV(L + V7b - 2 * V7a, 20);
            BrV2.Name = "BrV2";
            var BLV1 = HHV(H - V7b + 3 * V7a, 20);
            BLV1.Name = "BLV1";
            var BrV1 = LLV(L + V7b - 3 * V7a, 20);
            BrV1.Name = "BrV1";
            // Each Val line takes its bull level when the ordering Total (not the later DPO count)
            // is 0 or more and its bear level otherwise, so all seven lines switch side on the
            // same bar.
            var Val7 = IF((V4 >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            var Val6 = IF((V4 >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            var Val5 = IF((V4 >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            var Val4 = IF((V4 >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            var Val3 = IF((V4 >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            var Val2 = IF((V4 >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            var Val1 = IF((V4 >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // The six fills shade the gaps between neighbouring Val lines. The leading 1 is a
            // condition that is always true, unlike the DD tests used for the ribbon fills.
            var fllp1 = FILLRGN(1, Val1, Val2);
            fllp1.SetAttrs("Brush#45FFD700");
            var fllp2 = FILLRGN(1, Val2, Val3);
            fllp2.SetAttrs("Brush#55ADFF2F");
            var fllp3 = FILLRGN(1, Val3, Val4);
            fllp3.SetAttrs("Brush#35008000");
            var fllp4 = FILLRGN(1, Val4, Val5);
            fllp4.SetAttrs("Brush#30FF0000");
            var fllp5 = FILLRGN(1, Val5, Val6);
            fllp5.SetAttrs("Brush#2000FFFF");
            var fllp6 = FILLRGN(1, Val6, Val7);
            fllp6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // DD is the three-bar typical-price average taken one bar back, and DD1 is DD one bar
            // further back, so the ribbon between them shows which way the short average last
            // moved.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar typical-price average taken one bar back and is drawn as a plain
            // line.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower edges of the ribbon; the DALDARA 22 colouring is
            // measured against them.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // One fill applies where DD is above DD1 and the other where DD is below; on bars
            // where the two are equal, neither fill applies.
            var GF = FILLRGN((DD > DD1), DD, DD1);
            GF.SetAttrs("Brush#5000FF00");
            var RF = FILLRGN((DD < DD1), DD, DD1);
            RF.SetAttrs("Brush#80008000");
            // Each DPO compares the close with an n-bar close average taken n/2 + 1 bars back,
            // with n/2 rounded down: n of 5 lags 3, n of 20 lags 11 and n of 100 lags 51. With a
            // close of 105 and the 20-bar average from eleven bars ago at 100, DPO4 is 5.
            var DPO1 = C - REF(MA(CLOSE, 5), 3);
            DPO1.Name = "DPO1";
            var DPO2 = C - REF(MA(CLOSE, 10), 6);
            DPO2.Name = "DPO2";
            var DPO3 = C - REF(MA(CLOSE, 15), 8);
            DPO3.Name = "DPO3";
            var DPO4 = C - REF(MA(CLOSE, 20), 11);
            DPO4.Name = "DPO4";
            var DPO5 = C - REF(MA(CLOSE, 25), 13);
            DPO5.Name = "DPO5";
            var DPO6 = C - REF(MA(CLOSE, 30), 16);
            DPO6.Name = "DPO6";
            var DPO7 = C - REF(MA(CLOSE, 35), 18);
            DPO7.Name = "DPO7";
            var DPO8 = C - REF(MA(CLOSE, 40), 21);
            DPO8.Name = "DPO8";
            var DPO9 = C - REF(MA(CLOSE, 45), 23);
            DPO9.Name = "DPO9";
            var DPO10 = C - REF(MA(CLOSE, 50), 26);
            DPO10.Name = "DPO10";
            var DPO11 = C - REF(MA(CLOSE, 55), 28);
            DPO11.Name = "DPO11";
            var DPO12 = C - REF(MA(CLOSE, 60), 31);
            DPO12.Name = "DPO12";
            var DPO13 = C - REF(MA(CLOSE, 65), 33);
            DPO13.Name = "DPO13";
            var DPO14 = C - REF(MA(CLOSE, 70), 36);
            DPO14.Name = "DPO14";
            var DPO15 = C - REF(MA(CLOSE, 75), 38);
            DPO15.Name = "DPO15";
            var DPO16 = C - REF(MA(CLOSE, 80), 41);
            DPO16.Name = "DPO16";
            var DPO17 = C - REF(MA(CLOSE, 85), 43);
            DPO17.Name = "DPO17";
            var DPO18 = C - REF(MA(CLOSE, 90), 46);
            DPO18.Name = "DPO18";
            var DPO19 = C - REF(MA(CLOSE, 95), 48);
            DPO19.Name = "DPO19";
            var DPO20 = C - REF(MA(CLOSE, 100), 51);
            DPO20.Name = "DPO20";
            // Each A flag is 1 when its DPO is zero or above, so a close exactly on the lagged
            // average counts on the up side.
            var A1 = IF(DPO1 >= 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF(DPO2 >= 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF(DPO3 >= 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF(DPO4 >= 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF(DPO5 >= 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF(DPO6 >= 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF(DPO7 >= 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF(DPO8 >= 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF(DPO9 >= 0, 1, 0);
            A9.Name = "A9";
            var A10 = IF(DPO10 >= 0, 1, 0);
            A10.Name = "A10";
            var A11 = IF(DPO11 >= 0, 1, 0);
            A11.Name = "A11";
            var A12 = IF(DPO12 >= 0, 1, 0);
            A12.Name = "A12";
            var A13 = IF(DPO13 >= 0, 1, 0);
            A13.Name = "A13";
            var A14 = IF(DPO14 >= 0, 1, 0);
            A14.Name = "A14";
            var A15 = IF(DPO15 >= 0, 1, 0);
            A15.Name = "A15";
            var A16 = IF(DPO16 >= 0, 1, 0);
            A16.Name = "A16";
            var A17 = IF(DPO17 >= 0, 1, 0);
            A17.Name = "A17";
            var A18 = IF(DPO18 >= 0, 1, 0);
            A18.Name = "A18";
            var A19 = IF(DPO19 >= 0, 1, 0);
            A19.Name = "A19";
            var A20 = IF(DPO20 >= 0, 1, 0);
            A20.Name = "A20";
            // V4 is rebound here to the count of A flags, from 0 to 20. The Val lines above still
            // use the ordering Total, and from here on V4 means only the DPO count.
            V4 = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            V4.Name = "Total";
            V4.SetAttrs("Width3,ColorBlack");
            var V9 = MA(V4, 5);
            V9.Name = "TotalA";
            V9.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split bars by comparing with the previous close; an unchanged
            // close counts as up.
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Bar colouring is chosen by DALDARA. With 1, a bar counts as weak when the DPO count fell
            // from the bar before. With 2 to 21, it tests the single flag A(DALDARA-1), so DALDARA 2 reads
            // A1 and DALDARA 21 reads A20. With 22 and 23 the later colour sets take over, and with 0
            // no set draws. Only one DALDARA branch can be true, so the order of the nested IFs does
            // not change the result. Where no branch matches, the value is NaN and the bar is left
            // undrawn. This set is weak with an up close: a white body with a dark red outline.
            var U1 = IF((DALDARA == 1) & V4 < REF(V4, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            U1.Name = "AA1";
            U1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats the AA1 tests for a down close and draws a filled body. With DALDARA 1,
            // a count that falls from 12 to 11 on a lower close draws here.
            var U2 = IF((DALDARA == 1) & V4 < REF(V4, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            U2.Name = "AA2";
            U2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the strong side of the same tests: for DALDARA 1 the count held or
            // rose, and for 2 to 21 the chosen A flag is 1. With DALDARA 5 and DPO4 at 0, A4 is 1,
            // so an up close draws in AA3.
            var U3 = IF((DALDARA == 1) & V4 >= REF(V4, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            U3.Name = "AA3";
            U3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 completes the four weak/strong and up/down combinations for DALDARA 1 to 21. A
            // fractional DALDARA such as 2.5 matches no branch and draws none of them.
            var U4 = IF((DALDARA == 1) & V4 >= REF(V4, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            U4.Name = "AA4";
            U4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 compares the close with the three-bar ribbon. Below PLmn is weak (red), at or
            // above PLmx is strong (blue), and between the two (or on PLmn) is gold. A close exactly
            // on PLmn, below PLmx, is gold.
            var U5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            U5.Name = "AA5";
            U5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var U6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            U6.Name = "AA6";
            U6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var U7a = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            U7a.Name = "AA7";
            U7a.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var U7 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            U7.Name = "AA8";
            U7.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For example, DD at 101 and DD1 at 99 give PLmx 101 and PLmn 99; a close of 100 draws
            // gold, 98.5 draws red and 101 draws blue.
            var U8 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            U8.Name = "AA9";
            U8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var U9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            U9.Name = "AA10";
            U9.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three zones, taken against the lower (MnTK) and upper (MxTK) of
            // Tenkan and Kijun instead of the ribbon.
            var U10 = IF((DALDARA == 23) & CLOSE < ILa & Closeup, STOCK, double.NaN);
            U10.Name = "AA11";
            U10.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var U11 = IF((DALDARA == 23) & CLOSE < ILa & CloseDn, STOCK, double.NaN);
            U11.Name = "AA12";
            U11.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var U12 = IF((DALDARA == 23) & CLOSE >= VL & Closeup, STOCK, double.NaN);
            U12.Name = "AA13";
            U12.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var U13 = IF((DALDARA == 23) & CLOSE >= VL & CloseDn, STOCK, double.NaN);
            U13.Name = "AA14";
            U13.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With Tenkan at 50 and Kijun at 52, MnTK is 50 and MxTK is 52, so a close of 51 draws
            // gold here. When Tenkan equals Kijun, no close can fall in the gold zone.
            var U14 = IF((DALDARA == 23) & CLOSE >= ILa & CLOSE < VL & Closeup, STOCK, double.NaN);
            U14.Name = "AA15";
            U14.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var U15 = IF((DALDARA == 23) & CLOSE >= ILa & CLOSE < VL & CloseDn, STOCK, double.NaN);
            U15.Name = "AA16";
            U15.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Labels are turned off for every colouring set, so only the coloured bars themselves
            // show.
            SETTEXTVISIBLE(U1, false);
            SETTEXTVISIBLE(U2, false);
            SETTEXTVISIBLE(U3, false);
            SETTEXTVISIBLE(U4, false);
            SETTEXTVISIBLE(U5, false);
            SETTEXTVISIBLE(U6, false);
            SETTEXTVISIBLE(U7a, false);
            SETTEXTVISIBLE(U7, false);
            SETTEXTVISIBLE(U8, false);
            SETTEXTVISIBLE(U9, false);
            SETTEXTVISIBLE(U10, false);
            SETTEXTVISIBLE(U11, false);
            SETTEXTVISIBLE(U12, false);
            SETTEXTVISIBLE(U13, false);
            SETTEXTVISIBLE(U14, false);
            SETTEXTVISIBLE(U15, false);            
            // Only the series in this array are returned. The ordering scores and Senkou lines
            // reach the chart through Val1 to Val7, Tenkan and Kijun through those lines and AA11
            // to AA16, and the DPO series only through AA1 to AA4.
            return new FormulaPackage(new FormulaData[] { BC, HLa, LLa, HLa2, LLa2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, fllp1, fllp2, fllp3, fllp4, fllp5, fllp6, DD, DD1, WD, GF, RF, U1, U2, U3, U4, U5, U6, U7a, U7, U8, U9, U10, U11, U12, U13, U14, U15 }, "");
        }

		/// <summary>
		/// Fixed display name that does not depend on any parameter.
		/// </summary>
		public override String LongName
		{
			get
			{
				return "Clouds";
			}
		}
		
        public override String Description
        {
            get
            {
                return "";
            }
        }
	}
}
