/*
 * Builds a chart indicator from one price feed in a single Run call. Five Ichimoku-derived series
 * are ranked against each other to give a score, and the sign of that score decides which side of
 * price seven trailing range levels and their shaded bands are drawn on. It also draws a midline
 * with two band pairs and short typical-price dots with up and down fills. Candles are recoloured
 * by one of three rule groups chosen by DALDARA; one group uses up and down flags read from
 * another formula through FML. Each Run rebuilds every series from the provider passed in and the
 * parameter fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO.HK;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Bongo_PL_Dot_w_ICDevStop : FormulaBase
    {
        /// <summary>
        /// Run reads these fields as the parameter values. BBN, PZ1 and PZ2 size MID and its bands,
        /// TENKANPERIOD and KIJUNPERIOD set the Ichimoku windows and the Senkou shift, CHIKOU_PLT
        /// switches Chikou between NaN and a shifted close, and DALDARA picks which AA group can
        /// produce candles.
        /// </summary>
        public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

		public DALDARA_HK_Bongo_PL_Dot_w_ICDevStop()
		{
			// Each AddParam gives a name, a default, a minimum and a maximum. BBN is the window
			// for MID and the STDP bands, Pz1 and Pz2 are the band multipliers, and DALDARA chooses
			// the bar-colouring mode (0..3).
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Standard);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Standard);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Standard);
            // KijunPeriod does three jobs below: it is the Kijun window, twice it is the Senkou B
            // window, and it is the shift applied to both Senkou spans. With the default of 26,
            // Senkou B spans 52 bars and both spans are moved back 26 bars.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard);
            // Run tests this only against 0: a value of 0 makes Chikou NaN, and any other value
            // plots the shifted close.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Standard);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, so the price series used below (H, L, C, CLOSE,
            // STOCK) come from this provider.
            this.DataProvider = DP;

            //Ichimoku
            var TenkanSen = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; TenkanSen.Name = "Tenkan"; TenkanSen.SetAttrs("ColorCyan");
            var KijunSen = (HHV(H,KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; KijunSen.Name = "Kijun"; KijunSen.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0, every bar is NaN. Otherwise REF gets a negative count, -26 by
            // default, which shifts close the opposite way to the positive REF shifts on the
            // Senkou lines.
            var ChikouSpan = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); ChikouSpan.Name = "Chikou"; ChikouSpan.SetAttrs("ColorBlack");
            // Senkou A averages Tenkan and Kijun and then shifts the result by KIJUNPERIOD. The
            // value at a bar therefore comes from 26 bars earlier by default, and the first
            // KIJUNPERIOD bars have no source value.
            var SenkouSpanA = REF((TenkanSen + KijunSen) / 2, KIJUNPERIOD); SenkouSpanA.Name = "SenkouA"; SenkouSpanA.SetAttrs("colorBlue");
            // Senkou B is the high/low midpoint over twice KIJUNPERIOD (52 bars by default),
            // shifted by the same KIJUNPERIOD as Senkou A.
            var SenkouSpanB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouSpanB.Name = "SenkouB"; SenkouSpanB.SetAttrs("Colorred");
            
            //Ichi-Int Sorted
            var MnTK = MIN(TenkanSen, KijunSen); MnTK.Name = "MnTK";
            var MxTK = MAX(TenkanSen, KijunSen); MxTK.Name = "MxTK";
            var BLTK = (TenkanSen >= KijunSen); BLTK.Name = "BLTK";
            var BRTK = (TenkanSen < KijunSen); BRTK.Name = "BRTK";
            
            //Ichi-Line Definitions
            var SMA1 = CLOSE; SMA1.Name = "SMA1";
            var SMA2 = TenkanSen.Clone(); SMA2.Name = "SMA2";
            var SMA3 = KijunSen.Clone(); SMA3.Name = "SMA3";
            var SMA4 = SenkouSpanA.Clone(); SMA4.Name = "SMA4";
            var SMA5 = SenkouSpanB.Clone(); SMA5.Name = "SMA5";

            //Arrangement Definitions
            //SMA1-Close,SMA2-Tenkan,SMA3-Kijun,SMA4-SenA,SMA5-SenB
            var P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0); P10.Name = "P10";
            var Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0); Con9A.Name = "Con9A";
            var Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0); Con9B.Name = "Con9B";
            var Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0); Con9C.Name = "Con9C";
            var Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0); Con9D.Name = "Con9D";
            // The four Con9 orderings are all different full orders, so at most one holds on a bar
            // and P9 is either 9 or 0. The other positive groups follow the same pattern with
            // their own weights.
            var P9 = (Con9A + Con9B + Con9C + Con9D); P9.Name = "P9";

            var Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0); Con8A.Name = "Con8A";
            var Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0); Con8B.Name = "Con8B";
            var Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3> SMA5), 8, 0); Con8C.Name = "Con8C";
            var P8 = (Con8A + Con8B + Con8C); P8.Name = "P8";

            var Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0); Con7A.Name = "Con7A";
            var Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0); Con7B.Name = "Con7B";
            var Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0); Con7C.Name = "Con7C";
            var Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0); Con7D.Name = "Con7D";
            var Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0); Con7E.Name = "Con7E";
            var Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0); Con7F.Name = "Con7F";
            var P7 = (Con7A + Con7B + Con7C + Con7D + Con7E + Con7F); P7.Name = "P7";

            var Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0); Con6A.Name = "Con6A";
            var Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0); Con6B.Name = "Con6B";
            var Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0); Con6C.Name = "Con6C";
            var Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0); Con6D.Name = "Con6D";
            var Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0); Con6E.Name = "Con6E";
            var Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0); Con6F.Name = "Con6F";
            var Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0); Con6G.Name = "Con6G";
            var P6 = (Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G); P6.Name = "P6";

            var Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0); Con5A.Name = "Con5A";
            var Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0); Con5B.Name = "Con5B";
            var Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0); Con5C.Name = "Con5C";
            var Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0); Con5D.Name = "Con5D";
            var Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0); Con5E.Name = "Con5E";
            var Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0); Con5F.Name = "Con5F";
            var P5 = (Con5A + Con5B + Con5C + Con5D + Con5E + Con5F); P5.Name = "P5";

            var Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0); Con4C.Name = "Con4C";
            var Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0); Con4D.Name = "Con4D";
            var P4 = (Con4A + Con4B + Con4C + Con4D); P4.Name = "P4";

            var Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0); Con3A.Name = "Con3A";
            var Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0); Con3B.Name = "Con3B";
            var Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0); Con3C.Name = "Con3C";
            var Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0); Con3D.Name = "Con3D";
            var Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0); Con3E.Name = "Con3E";
            var Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0); Con3F.Name = "Con3F";
            var Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0); Con3G.Name = "Con3G";
            var Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0); Con3H.Name = "Con3H";
            var Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0); Con3I.Name = "Con3I";
            var Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0); Con3J.Name = "Con3J";
            var P3 = (Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J); P3.Name = "P3";
            
            var Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0); Con2D.Name = "Con2D";
            var Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0); Con2E.Name = "Con2E";
            var Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0); Con2F.Name = "Con2F";
            var P2 = (Con2A + Con2B + Con2C + Con2D + Con2E + Con2F); P2.Name = "P2";

            var Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0); Con1B.Name = "Con1B";
            var Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0); Con1C.Name = "Con1C";
            var Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0); Con1D.Name = "Con1D";
            var Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0); Con1E.Name = "Con1E";
            var Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0); Con1F.Name = "Con1F";
            var Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0); Con1G.Name = "Con1G";
            var Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0); Con1H.Name = "Con1H";
            var Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0); Con1I.Name = "Con1I";
            var Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0); Con1J.Name = "Con1J";
            var P1 = (Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J); P1.Name = "P1";

            // The negative groups score orderings with Senkou B or Senkou A near the top. Several
            // of them mirror a positive ordering: ConM1A is Con1I reversed, ConM9D is Con9A
            // reversed, and M10 is P10 reversed.
            var ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0); ConM1B.Name = "ConM1B";
            var ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0); ConM1C.Name = "ConM1C";
            var ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0); ConM1D.Name = "ConM1D";
            var ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0); ConM1E.Name = "ConM1E";
            var ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0); ConM1F.Name = "ConM1F";
            var ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0); ConM1G.Name = "ConM1G";
            var ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0); ConM1H.Name = "ConM1H";
            var ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0); ConM1I.Name = "ConM1I";
            var ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0); ConM1J.Name = "ConM1J";
            // M1 is the sum of ten conditions, each worth -1. As with the positive groups, a bar
            // that matches none of them adds 0.
            var M1 = (ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J); M1.Name = "M1";
            
            var ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0); ConM2D.Name = "ConM2D";
            var ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0); ConM2E.Name = "ConM2E";
            var ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0); ConM2F.Name = "ConM2F";
            var M2 = (ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F); M2.Name = "M2";

            var ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0); ConM3A.Name = "ConM3A";
            var ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0); ConM3B.Name = "ConM3B";
            var ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0); ConM3C.Name = "ConM3C";
            var ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0); ConM3D.Name = "ConM3D";
            var ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0); ConM3E.Name = "ConM3E";
            var ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0); ConM3F.Name = "ConM3F";
            var ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0); ConM3G.Name = "ConM3G";
            var ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0); ConM3H.Name = "ConM3H";
            var ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0); ConM3I.Name = "ConM3I";
            var ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0); ConM3J.Name = "ConM3J";
            var M3 = (ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J); M3.Name = "M3";

            var ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0); ConM4C.Name = "ConM4C";
            var ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0); ConM4D.Name = "ConM4D";
            var M4 = (ConM4A + ConM4B + ConM4C + ConM4D); M4.Name = "M4";

            var ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0); ConM5A.Name = "ConM5A";
            var ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0); ConM5B.Name = "ConM5B";
            var ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0); ConM5C.Name = "ConM5C";
            var ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0); ConM5D.Name = "ConM5D";
            var ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0); ConM5E.Name = "ConM5E";
            var ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0); ConM5F.Name = "ConM5F";
            var M5 = (ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F); M5.Name = "M5";

            var ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0); ConM6A.Name = "ConM6A";
            var ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0); ConM6B.Name = "ConM6B";
            var ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0); ConM6C.Name = "ConM6C";
            var ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0); ConM6D.Name = "ConM6D";
            var ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0); ConM6E.Name = "ConM6E";
            var ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0); ConM6F.Name = "ConM6F";
            var ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0); ConM6G.Name = "ConM6G";
            var M6 = (ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G); M6.Name = "M6";

            var ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0); ConM7A.Name = "ConM7A";
            var ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0); ConM7B.Name = "ConM7B";
            var ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0); ConM7C.Name = "ConM7C";
            var ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0); ConM7D.Name = "ConM7D";
            var ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0); ConM7E.Name = "ConM7E";
            var ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0); ConM7F.Name = "ConM7F";
            var M7 = (ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F); M7.Name = "M7";
            
            var ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0); ConM8A.Name = "ConM8A";
            var ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0); ConM8B.Name = "ConM8B";
            var ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0); ConM8C.Name = "ConM8C";
            var M8 = (ConM8A + ConM8B + ConM8C); M8.Name = "M8";

            var ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0); ConM9A.Name = "ConM9A";
            var ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0); ConM9B.Name = "ConM9B";
            var ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0); ConM9C.Name = "ConM9C";
            var ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0); ConM9D.Name = "ConM9D";
            var M9 = (ConM9A + ConM9B + ConM9C + ConM9D); M9.Name = "M9";

            // This single condition scores the fully inverted stack, Senkou B > Senkou A > Kijun >
            // Tenkan > close, as -10.
            var M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0); M10.Name = "M10";

            //Total P/M
            var Total = (P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M1 + M2 + M3 + M4 + M5 + M6 + M7 + M8 + M9 + M10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            var RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");

            //Other Colours for where price direction can be aligned
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // Each BLV level takes the 20-bar highest of the high minus AVTR, offset by a multiple
            // of SD. Each BrV level takes the 20-bar lowest of the low plus AVTR, offset the
            // opposite way. For example, with H 100, L 95, AVTR 4 and SD 1 on every bar, BLV7 =
            // 93, BLV4 = 96 and BLV1 = 99, while BrV7 = 102, BrV4 = 99 and BrV1 = 96.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            var BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            var BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            var BLV5 = HHV(H - AVTR - 1 * SD, 20); BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + 1 * SD, 20); BrV5.Name = "BrV5";
            var BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";
            var BLV3 = HHV(H - AVTR + 1 * SD, 20); BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - 1 * SD, 20); BrV3.Name = "BrV3";
            var BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";

            // When Total is non-negative, every Val takes the bullish BLV level, which sits below
            // the highs; otherwise it takes the bearish BrV level, which sits above the lows. SD
            // cannot be negative, so on the bullish side Val1 ≥ Val2 ≥ … ≥ Val7, and on the
            // bearish side the order is reversed. In both cases Val1 is the level closest to
            // price.
            var Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            var Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            var Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");

            //Fills for directional change and trends
            //FILL1 ULTRA STRONG YELLOW 
            var FILL1 = FILLRGN(1, Val1, Val2); FILL1.SetAttrs("Brush#45FFD700");
            //FILL2 EXTRA STRONG GREEN
            var FILL2 = FILLRGN(1, Val2, Val3); FILL2.SetAttrs("Brush#55ADFF2F");
            //FILL3 STRONG Dark Green
            var FILL3 = FILLRGN(1, Val3, Val4); FILL3.SetAttrs("Brush#35008000");
            //FILL4 STRONG Red
            var FILL4 = FILLRGN(1, Val4, Val5); FILL4.SetAttrs("Brush#30FF0000");
            //FILL5 STRONG Cyan
            var FILL5 = FILLRGN(1, Val5, Val6); FILL5.SetAttrs("Brush#2000FFFF");
            //FILL6 STRONG Grey
            var FILL6 = FILLRGN(1, Val6, Val7); FILL6.SetAttrs("Brush#30D3D3D3");

            // The six FILLRGN calls above pass 1 as the condition, so each band between
            // neighbouring Val levels is shaded on every bar. Because the levels keep their order,
            // the bands stack without crossing. These calls turn off the value text for the seven
            // level lines.
            SETTEXTVISIBLE(Val7, false); SETTEXTVISIBLE(Val6, false); SETTEXTVISIBLE(Val5, false); SETTEXTVISIBLE(Val4, false); 
            SETTEXTVISIBLE(Val3, false); SETTEXTVISIBLE(Val2, false); SETTEXTVISIBLE(Val1, false); 
            
            //High-Low / Mid Dots Calcs
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The cast turns the scalar PZ1 into a series so it can multiply the STDP series. STDP
            // of close is taken over BBN bars on the current bar, while MID is taken from the
            // previous bar. For example, MID 100 with STDP 2 gives HL 102 and LL 98 when PZ1 is 1.
            var HL = MID + ((FormulaData)PZ1 * STDP(CLOSE, BBN)); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - ((FormulaData)PZ1 * STDP(CLOSE, BBN)); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // This is the outer band pair, using PZ2. With the same MID 100 and STDP 2 and the
            // default PZ2 of 2, HL2 is 104 and LL2 is 96.
            var HL2 = MID + ((FormulaData)PZ2 * STDP(CLOSE, BBN)); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - ((FormulaData)PZ2 * STDP(CLOSE, BBN)); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false);

            //Dots On Colour Fills for Itself
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the previous bar's 15-bar typical-price average. It is returned for plotting,
            // and nothing else in Run uses it.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the zone between the two latest dots, and DALDARA mode 2 colours
            // candles against them. When DD equals DD1, the two bounds are the same value.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);

            // The fill is green where the dot rose and darker green where it fell. When DD equals
            // DD1, neither condition holds and nothing is shaded on that bar.
            var PLFL = FILLRGN(DD > DD1, DD, DD1); PLFL.SetAttrs("Brush#5000FF00"); //HK Dot Up
            var PLFR = FILLRGN(DD < DD1, DD, DD1); PLFR.SetAttrs("Brush#80008000"); //HK Dot Dn

            // Both flags come from another formula evaluated through FML on the same provider. Sys
            // below counts a flag as set only when its value is exactly 1.
            var DailyDn = FML(DP, "Bongo[BongoDn]#DAY1"); DailyDn.Name = "DailyDn";
            var DailyUp = FML(DP, "Bongo[BongoUp]#DAY1"); DailyUp.Name = "DailyUp";

            //Sys System Input + Clo
            var Sys = IF(DailyUp == 1 & CLOSE >= DD, 1, IF((CLOSE < DD & DailyDn == 1), -1, 0)); Sys.Name = "Sys";
            // A close equal to the previous close counts as Closeup. Where both previous-close
            // comparisons are defined, exactly one of Closeup and CloseDn holds.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup"; var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            //Colour Class Entries
            var AA1 = IF((DALDARA == 1 & Sys == -1 & Closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF((DALDARA == 1 & Sys == -1 & CloseDn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF((DALDARA == 1 & Sys == 1 & Closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF((DALDARA == 1 & Sys == 1 & CloseDn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            var AA5 = IF((DALDARA == 1 & Sys == 0 & Closeup), STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA6 = IF((DALDARA == 1 & Sys == 0 & CloseDn), STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Dot Dn Closeup = White, Closedn = Red
            var AA7 = IF((DALDARA == 2 & CLOSE < PLmn & Closeup), STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA8 = IF((DALDARA == 2 & CLOSE < PLmn & CloseDn), STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            //Dot Up Closeup = White, Closedn = Blue
            var AA9 = IF((DALDARA == 2 & CLOSE >= PLmx & Closeup), STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10 = IF((DALDARA == 2 & CLOSE >= PLmx & CloseDn), STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            //Dot Zone Closeup = WHITE, Closedn = GOLD!!!
            var AA11 = IF((DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup), STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA12 = IF((DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn), STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Below Tenkan/Kijun Closeup = White, Closedn = Red
            var AA13 = IF((DALDARA == 3 & CLOSE < MnTK & Closeup), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA14 = IF((DALDARA == 3 & CLOSE < MnTK & CloseDn), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            //Above Tenkan/Kijun Closeup = White, Closedn = Blue
            var AA15 = IF((DALDARA == 3 & CLOSE >= MxTK & Closeup), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF((DALDARA == 3 & CLOSE >= MxTK & CloseDn), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            //Between the 2 Closeup = White, Closedn = Gold
            var AA17 = IF((DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup), STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA18 = IF((DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn), STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);


            // Only these series are handed back for display. The Ichimoku lines, the ordering
            // groups and Total are used to compute them but are not returned themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, FILL1, FILL2, FILL3, FILL4, FILL5, FILL6, DD, DD1, WD,
                PLFL, PLFR, Sys, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
        }

        public override string LongName
		{
			get { return ""; }
		}

        public override string Description
		{
			get { return ""; }
		}

        //HK_Bongo_PL_Dot_w_ICDevStop END!!!------------------------------------------
	} 
}
