/*
 * Builds one chart overlay from price bars in a single pass of Run. It draws bands around a lagged
 * typical-price average and computes Ichimoku lines. It ranks close, Tenkan, Kijun, Senkou A and
 * Senkou B into a score from -10 to 10. The sign of that score decides whether seven 20-bar
 * volatility trail lines sit under recent highs or over recent lows, and the gaps between them are
 * filled. Short lagged averages form a filled two-line ribbon, and a difference of two-pole
 * Butterworth filters gives a histogram. The DALDARA field then picks one of four rules that
 * recolour the price bars, using the histogram, the ribbon or the Tenkan/Kijun pair.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
		/// <summary>
		/// Derives from FormulaBase and overrides Run, LongName and Description. The nine public
		/// fields are the only state, and each call to Run rebuilds every series from the provider
		/// it is given.
		/// </summary>
		[UserCategory("HK")]
    public class DALDARA_HK_TTM_Waves_Buttered_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for both the typical-price average behind MID and the standard deviation of
        /// the close that sets the band widths. It is registered with 60.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Window for the highest high and lowest low whose midpoint is Tenkan. It is registered
        /// with 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Sets Kijun's window, and twice its value sets Senkou B's window. It is also the shift
        /// applied to both Senkou lines and, negated, the shift for Chikou. It is registered with
        /// 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When this is exactly 0, Chikou is NaN on every bar; any other value gives the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Standard-deviation multiplier for the inner band pair HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Standard-deviation multiplier for the outer pair HL2 and LL2. With the registered 1 and
        /// 2, the outer bands sit twice as far from MID as the inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Period of the faster Butterworth filter A1.
        /// </summary>
        public double N1;
        /// <summary>
        /// Period of the slower filter A2, and also of A3, which filters the difference A1 - A2.
        /// </summary>
        public double N2;
        /// <summary>
        /// Bar-colouring mode, tested for equality with 1, 2, 3 and 4 in the AA section.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers one parameter per public field, in field order. The names are the field names
        /// in mixed case, such as TenkanPeriod for TENKANPERIOD. Each call passes three numeric
        /// strings and an empty fifth argument.
        /// </summary>
        public DALDARA_HK_TTM_Waves_Buttered_w_ICDevStop_BB60_PL_Dots() 
        {
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            this.AddParam("Chikou_Plt", "0", "0", "100", "");
            this.AddParam("Pz1", "1", ".8", "3", "");
            this.AddParam("Pz2", "2", "1.8", "4", "");
            this.AddParam("N1", "8", "0", "100", "");
            this.AddParam("N2", "34", "0", "200", "");
            this.AddParam("DALDARA", "1", "0", "4", "");
        }
        
        /// <summary>
        /// Builds the series in dependency order: bands, Ichimoku lines, rank score, trail lines,
        /// ribbon, filter histogram, and last the AA bars, which read from several of the earlier
        /// groups. Only the series listed in the returned package are handed back.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, because H, L, C, OPEN, CLOSE and STOCK all take
            // their data through this provider.
            this.DataProvider = DP;

            // Averages the typical price (H+L+C)/3 over BBN bars, then REF(...,1) moves it one
            // bar. Each bar therefore shows the previous bar's average, and its own price does not
            // enter MID.
            var MID = REF(MA((this.H + this.L + this.C) / 3, this.BBN), 1);
            MID.Name="MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The widths use STDP of CLOSE over BBN bars with no shift, so the centre lags one bar
            // while the width is current. Example: MID 100 and STDP 2 give HL 102 and LL 98 with
            // PZ1 1, and HL2 104 and LL2 96 with PZ2 2.
            var HL = MID + PZ1 * STDP(this.CLOSE, this.BBN);
            HL.Name="HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(this.CLOSE, this.BBN);
            LL.Name="LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + PZ2 * STDP(this.CLOSE, this.BBN);
            HL2.Name="HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(this.CLOSE, this.BBN);
            LL2.Name="LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // The five band lines are drawn without their value text.
            this.SETTEXTVISIBLE(MID, false); 
            this.SETTEXTVISIBLE(HL, false); 
            this.SETTEXTVISIBLE(LL, false); 
            this.SETTEXTVISIBLE(HL2, false); 
            this.SETTEXTVISIBLE(LL2, false); 

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A window whose
            // highest high is 110 and lowest low is 100 gives 105. Kijun below applies the same
            // rule over KIJUNPERIOD bars.
            var Tenkan = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD)) / 2;
            Tenkan.Name="Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD)) / 2;
            Kijun.Name="Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The offset is negated, the opposite direction to the positive shifts used for the
            // Senkou lines. CHIKOU_PLT 0 replaces the whole series with NaN.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C,-KIJUNPERIOD));
            Chikou.Name="Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun, shifted by KIJUNPERIOD so each bar carries the value
            // computed that many bars before it.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name="SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over 2 * KIJUNPERIOD bars (52 with 26), shifted by the same KIJUNPERIOD as
            // Senkou A.
            var SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name="SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Lower and upper of Tenkan and Kijun. Mode 4 uses them to split closes into below,
            // above and between.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name="MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name="MxTK";
            (Tenkan >= Kijun).Name="BLTK";
            (Tenkan < Kijun).Name="BRTK";
   
            // Fixes the ranking order used by every condition below: SMA1 is the close, SMA2
            // Tenkan, SMA3 Kijun, SMA4 Senkou A and SMA5 Senkou B.
            var SMA1 = this.CLOSE;
            SMA1.Name="SMA1";
            var SMA2 = Tenkan.Clone();
            SMA2.Name="SMA2";
            var SMA3 = Kijun.Clone();
            SMA3.Name="SMA3";
            var SMA4 = SenkouA.Clone();
            SMA4.Name="SMA4";
            var SMA5 = SenkouB.Clone();
            SMA5.Name="SMA5";
            
            // Each condition is a strict descending chain of all five series. It holds only when
            // the five values are all different and stand in exactly that order, and it then
            // yields its points, else 0. Here close > Tenkan > Kijun > Senkou A > Senkou B scores
            // 10.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name="P10";
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name="Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name="Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name="Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name="Con9D";
            // Each P group sums the conditions that share a score. Every listed chain is a
            // different order, so on any bar at most one chain in a group holds, and P9 is either
            // 9 or 0.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name="P9";
            
            // Score 8 covers three orders, each two swaps away from the top order: for example
            // close > Kijun > Tenkan > Senkou B > Senkou A.
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name="Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name="Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name="Con8C";
            var P8 = Con8A + Con8B + Con8C;
            P8.Name="P8";
            
            // Each score group from 7 down to 1 holds between 3 and 10 orders. The weight comes
            // from the group a full order sits in, not from any single comparison.
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name="Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name="Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name="Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name="Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name="Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name="Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name="P7";
            
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name="Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name="Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name="Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name="Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name="Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name="Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name="Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name="P6";
            
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name="Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name="Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name="Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name="Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name="Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name="Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name="P5";
            
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name="Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name="Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name="Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name="Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name="P4";
            
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name="Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name="Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name="Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name="Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name="Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name="Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name="Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name="Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name="Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name="Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name="P3";
            
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name="Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name="Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name="Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name="Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name="Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name="Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name="P2";
                     
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name="Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name="Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name="Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name="Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name="Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name="Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name="Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name="Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name="Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name="Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name="P1";

            // The negative groups mirror the positive ones. Reversing any order in a positive
            // group gives an order in the negative group of the same size. For example, SMA1 >
            // SMA3 > SMA2 > SMA5 > SMA4 scores 8, and its reverse, SMA4 > SMA5 > SMA2 > SMA3 >
            // SMA1 (ConM8B), scores -8.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name="ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name="ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name="ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name="ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name="ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name="ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name="ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name="ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name="ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name="ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name="M1";

            // Score -2 holds the six reverses of the P2 orders. For example, SMA5 > SMA2 > SMA1 >
            // SMA4 > SMA3 reverses Con2E's SMA3 > SMA4 > SMA1 > SMA2 > SMA5.
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name="ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name="ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name="ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name="ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name="ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name="ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name="M2";
    
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name="ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); 
            ConM3B.Name="ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);      
            ConM3C.Name="ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);  
            ConM3D.Name="ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);      
            ConM3E.Name="ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);      
            ConM3F.Name="ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);      
            ConM3G.Name="ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); 
            ConM3H.Name="ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);      
            ConM3I.Name="ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);   
            ConM3J.Name="ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name="M3";
            
            // Score -4 holds the four reverses of the P4 orders. For example, SMA5 > SMA3 > SMA2 >
            // SMA1 > SMA4 reverses Con4D.
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name="ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name="ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name="ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name="ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name="M4";

            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name="ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name="ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name="ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name="ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name="ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name="ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name="M5";

            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name="ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name="ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name="ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name="ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name="ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name="ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name="ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name="M6";

            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name="ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name="ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name="ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name="ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name="ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name="ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name="M7";
            
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name="ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name="ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name="ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name="M8";

            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name="ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name="ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name="ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name="ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name="M9";

            // The full reverse of P10: Senkou B highest, then Senkou A, Kijun, Tenkan, and the
            // close lowest.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name="M10";

            // The 114 listed orders are all distinct and each holds only on its own exact ranking,
            // so at most one term is nonzero and Total lies between -10 and 10. A tie between any
            // two of the five gives Total 0. So do the six orders named in no condition, such as
            // SMA1 > SMA5 > SMA4 > SMA3 > SMA2.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + 
            	M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Total taken one bar back.
            var RT = REF(Total,1);
            RT.Name="RT";
            RT.SetAttrs("width2,ColorBlue");

            //==============================================================
            // ===== BUTTERED VBANDS ========================================
            //==============================================================

            var AVTR = MA(HHV(this.H,2) - LLV(this.L,2), 20);
            AVTR.Name="AVTR";
            // AVTR is the 20-bar average of the two-bar range (highest high minus lowest low over
            // the current and previous bar). SD is the 20-bar standard deviation of that same
            // range.
            var SD = STD(HHV(this.H,2) - LLV(this.L,2), 20);
            SD.Name="SD";
 
            // Bull lines take the 20-bar highest of H - AVTR + k*SD, with k running from -3 (BLV7)
            // to +3 (BLV1). Bear lines take the 20-bar lowest of L + AVTR - k*SD. A bar with H
            // 105, AVTR 4 and SD 1 gives 98 for BLV7, 101 for BLV4 and 104 for BLV1 before HHV
            // keeps the largest over 20 bars.
            var BLV7 = HHV(this.H - AVTR - 3.0 * SD, 20);
            BLV7.Name="BLV7";
            var BrV7 = LLV(this.L + AVTR + 3.0 * SD, 20);
            BrV7.Name="BrV7";

            var BLV6 = HHV(this.H - AVTR - 2.0 * SD, 20);
            BLV6.Name="BLV6";
            var BrV6 = LLV(this.L + AVTR + 2.0 * SD, 20);
            BrV6.Name="BrV6";

            var BLV5 = HHV(this.H - AVTR - 1.0 * SD, 20);
            BLV5.Name="BLV5";
            var BrV5 = LLV(this.L + AVTR + 1.0 * SD, 20);
            BrV5.Name="BrV5";

            // With k = 0 the lines sit one average range below recent highs or above recent lows.
            // Because SD is never negative, BLV7 <= BLV6 <= ... <= BLV1 and BrV7 >= ... >= BrV1 on
            // every bar.
            var BLV4 = HHV(this.H - AVTR, 20);
            BLV4.Name="BLV4";
            var BrV4 = LLV(this.L + AVTR, 20);
            BrV4.Name="BrV4";

            var BLV3 = HHV(this.H - AVTR + 1.0 * SD, 20);
            BLV3.Name="BLV3";
            var BrV3 = LLV(this.L + AVTR - 1.0 * SD, 20);
            BrV3.Name="BrV3";

            var BLV2 = HHV(this.H - AVTR + 2.0 * SD, 20);
            BLV2.Name="BLV2";
            var BrV2 = LLV(this.L + AVTR - 2.0 * SD, 20);
            BrV2.Name="BrV2";

            var BLV1 = HHV(this.H - AVTR + 3.0 * SD, 20);
            BLV1.Name="BLV1";
            var BrV1 = LLV(this.L + AVTR - 3.0 * SD, 20);
            BrV1.Name="BrV1";

            // Total >= 0 picks the bull lines, so a zero score from a tie or an unlisted order
            // counts as bull. A sign change moves all seven lines at once from under the highs to
            // over the lows.
            var Val7 = IF((Total >= 0),BLV7,BrV7);
            Val7.Name="Val7";
            Val7.SetAttrs("ColorBlack");

            var Val6 = IF((Total >= 0),BLV6,BrV6);
            Val6.Name="Val6";
            Val6.SetAttrs("ColorBlue");

            var Val5 = IF((Total >= 0),BLV5,BrV5);
            Val5.Name="Val5";
            Val5.SetAttrs("ColorCyan");

            var Val4 = IF((Total >= 0),BLV4,BrV4);
            Val4.Name="Val4";
            Val4.SetAttrs("ColorRed");

            var Val3 = IF((Total >= 0),BLV3,BrV3);
            Val3.Name="Val3";
            Val3.SetAttrs("ColorGreen");

            var Val2 = IF((Total >= 0),BLV2,BrV2);
            Val2.Name="Val2";
            Val2.SetAttrs("ColorLime");

            var Val1 = IF((Total >= 0),BLV1,BrV1);
            Val1.Name="Val1";
            Val1.SetAttrs("ColorGold");
            
            // A condition of 1 fills every bar, giving six shaded bands between the seven adjacent
            // Val lines. Each Brush string sets that band's fill colour.
            var R2 = this.FILLRGN(1,Val1,Val2);
            R2.SetAttrs("Brush#45FFD700");
            var R3 = this.FILLRGN(1,Val2,Val3);
            R3.SetAttrs("Brush#55ADFF2F");
            var R4 = this.FILLRGN(1,Val3,Val4);
            R4.SetAttrs("Brush#35008000");
            var R5 = this.FILLRGN(1,Val4,Val5);
            R5.SetAttrs("Brush#30FF0000");
            var R6 = this.FILLRGN(1,Val5,Val6);
            R6.SetAttrs("Brush#2000FFFF");
            var R7 = this.FILLRGN(1,Val6,Val7);
            R7.SetAttrs("Brush#30D3D3D3");
            
            // The seven trail lines are drawn without value text.
            this.SETTEXTVISIBLE(Val7, false);
            this.SETTEXTVISIBLE(Val6, false);
            this.SETTEXTVISIBLE(Val5, false);
            this.SETTEXTVISIBLE(Val4, false);
            this.SETTEXTVISIBLE(Val3, false);
            this.SETTEXTVISIBLE(Val2, false);
            this.SETTEXTVISIBLE(Val1, false);
 
            //==============================================================
            // ===== Digital Divergence =====================================
            //==============================================================
    
            var DD = REF(MA((this.H + this.L + this.C) / 3, 3), 1);
            // DD averages the typical price over 3 bars, shifted one bar. DD1 is DD one bar
            // further back, so the pair compares the last two 3-bar averages. WD applies the same
            // rule over 15 bars.
            DD.Name="DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name="DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((this.H + this.L + this.C) / 3, 15), 1);
            WD.Name="WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD and DD1. Mode 3 places the close against them.
            var PLmx = MAX(DD, DD1);
            PLmx.Name="PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name="PLmn";

            this.SETTEXTVISIBLE(DD , false);
            this.SETTEXTVISIBLE(DD1 , false);
            this.SETTEXTVISIBLE(WD , false);
            
            // R8 shades between DD and DD1 on bars where DD > DD1, and R9 on bars where DD < DD1.
            // Where the two are equal, neither condition holds and that bar gets no shading.
            var R8 = this.FILLRGN((DD > DD1),DD,DD1);
            R8.SetAttrs("Brush#5000FF00");
            var R9  = this.FILLRGN((DD < DD1),DD,DD1);
            R9.SetAttrs("Brush#80008000");

            //==============================================================          
            // ===== Crosswinder ============================================
            //=============================================================
    
            var A1 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, N1);
            // A1 and A2 pass the open-close midpoint through two-pole Butterworth filters with
            // periods N1 and N2. Os1 is their difference, positive while the N1 filter is above
            // the N2 one.
            A1.Name="A1";
            var A2 = this.BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, N2);
            A2.Name="A2";
            var Os1 = A1 - A2;
            Os1.Name="Os1";
            // A3 filters Os1 again with N2. Hist is Os1 minus that filtered copy, so it is
            // positive while Os1 is above its own smoothing. RHist is Hist one bar back.
            var A3 = this.BUTTERWORTHFILTER_2POLE(Os1, N2);
            A3.Name="A3";
            var Hist =  Os1 - A3;
            Hist.Name="Hist";
            Hist.SetAttrs("ColorBlue");
            var RHist = REF(Hist, 1);
            RHist.Name="RHist";
            RHist.SetAttrs("ColorRed");
            // Each state series is 1 or NaN. They split bars by the sign of Hist, where zero
            // counts as bull, and by whether Hist is at or above its previous value, where equal
            // counts as rising.
            var BullRise = IF(Hist >= 0 & Hist >= REF(Hist, 1), 1, double.NaN);
            BullRise.Name="BullRise";
            var BullFall = IF(Hist >= 0 & Hist < REF(Hist, 1), 1, double.NaN);
            BullFall.Name="BullFall";
            var BearRise = IF(Hist < 0 & Hist >= REF(Hist, 1), 1, double.NaN);
            BearRise.Name="BearRise";
            var BearFall = IF(Hist < 0 & Hist < REF(Hist, 1), 1, double.NaN);
            BearFall.Name="BearFall";
            // An unchanged close counts as up, and only a strictly lower close counts as down.
            // Every AA pair below uses this split to pick a hollow or a filled bar.
            var Closeup = this.CLOSE >= REF(this.CLOSE,1);
            Closeup.Name="Closeup";
            var CloseDn = this.CLOSE < REF(this.CLOSE,1);
            CloseDn.Name="CloseDn";

            // DALDARA picks one of four price-bar colouring modes, and every AA series outside the
            // chosen mode is NaN. DALDARA 0 or any value outside 1 to 4 leaves every bar uncoloured.
            var AA1 = IF(DALDARA == 1 & Hist < RHist & Closeup, this.STOCK, double.NaN);
            AA1.Name="AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF(DALDARA == 1 & Hist < RHist & CloseDn, this.STOCK, double.NaN);
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF(DALDARA == 1 & Hist > RHist & Closeup, this.STOCK, double.NaN);
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Hist > RHist & CloseDn, this.STOCK, double.NaN);
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // The state series are tested with == 1 because they hold either 1 or NaN. Rising bull
            // is light green, falling bull dark green, falling bear dark red and rising bear red.
            var AA5 = IF(DALDARA == 2 & BullRise == 1 & Closeup, this.STOCK, double.NaN);
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            var AA6 = IF(DALDARA == 2 & BullRise == 1 & CloseDn, this.STOCK, double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            var AA7 = IF(DALDARA == 2 & BullFall == 1 & Closeup, this.STOCK, double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var AA8 = IF(DALDARA == 2 & BullFall == 1 & CloseDn, this.STOCK, double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA9 = IF(DALDARA == 2 & BearFall == 1 & Closeup, this.STOCK, double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA10 = IF(DALDARA == 2 & BearFall == 1 & CloseDn, this.STOCK, double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA11 = IF(DALDARA == 2 & BearRise == 1 & Closeup, this.STOCK, double.NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 2 & BearRise == 1 & CloseDn, this.STOCK, double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 3: a close below PLmn is red, a close at or above PLmx is blue, and a close
            // between them is gold. PLmn never exceeds PLmx, so these cases cover any close. When
            // DD equals DD1, the gold case cannot hold.
            var AA13 = IF(DALDARA == 3 & this.CLOSE < PLmn & Closeup, this.STOCK, double.NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA14 = IF(DALDARA == 3 & this.CLOSE < PLmn & CloseDn, this.STOCK, double.NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA15 = IF(DALDARA == 3 & this.CLOSE >= PLmx & Closeup, this.STOCK, double.NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF(DALDARA == 3 & this.CLOSE >= PLmx & CloseDn, this.STOCK, double.NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA17 = IF(DALDARA == 3 & this.CLOSE >= PLmn & this.CLOSE < PLmx & Closeup, 
            	this.STOCK, double.NaN);
            AA17.Name="AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA18 = IF(DALDARA == 3 & this.CLOSE >= PLmn & this.CLOSE < PLmx & CloseDn, 
            	this.STOCK, double.NaN);
            AA18.Name="AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 applies the same three-way split with MnTK and MxTK in place of the ribbon
            // bounds. When Tenkan equals Kijun, the gold case cannot hold.
            var AA19 = IF(DALDARA == 4 & this.CLOSE < MnTK & Closeup, this.STOCK, double.NaN);
            AA19.Name="AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA20 = IF(DALDARA == 4 & this.CLOSE < MnTK & CloseDn, this.STOCK, double.NaN);
            AA20.Name="AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA21 = IF(DALDARA == 4 & this.CLOSE >= MxTK & Closeup, this.STOCK, double.NaN);
            AA21.Name="AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA22 = IF(DALDARA == 4 & this.CLOSE >= MxTK & CloseDn, this.STOCK, double.NaN);
            AA22.Name="AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA23 = IF(DALDARA == 4 & this.CLOSE >= MnTK & this.CLOSE < MxTK & Closeup, this.STOCK, double.NaN);
            AA23.Name="AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA24 = IF(DALDARA == 4 & this.CLOSE >= MnTK & this.CLOSE < MxTK & CloseDn, this.STOCK, double.NaN);
            AA24.Name="AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The 24 bar-colouring series are drawn without value text. Tenkan, Kijun, Total and
            // Hist reach the returned package only through the trail lines and AA bars they
            // select.
            this.SETTEXTVISIBLE(AA1 , false);
            this.SETTEXTVISIBLE(AA2 , false);
            this.SETTEXTVISIBLE(AA3 , false);
            this.SETTEXTVISIBLE(AA4 , false);
            this.SETTEXTVISIBLE(AA5 , false);
            this.SETTEXTVISIBLE(AA6 , false);
            this.SETTEXTVISIBLE(AA7 , false);
            this.SETTEXTVISIBLE(AA8 , false);
            this.SETTEXTVISIBLE(AA9 , false);
            this.SETTEXTVISIBLE(AA10 , false);
            this.SETTEXTVISIBLE(AA11 , false);
            this.SETTEXTVISIBLE(AA12 , false);
            this.SETTEXTVISIBLE(AA13 , false);
            this.SETTEXTVISIBLE(AA14 , false);
            this.SETTEXTVISIBLE(AA15 , false);
            this.SETTEXTVISIBLE(AA16, false);
            this.SETTEXTVISIBLE(AA17 , false);
            this.SETTEXTVISIBLE(AA18, false);
            this.SETTEXTVISIBLE(AA19 , false);
            this.SETTEXTVISIBLE(AA20 , false);
            this.SETTEXTVISIBLE(AA21 , false);
            this.SETTEXTVISIBLE(AA22 , false);
            this.SETTEXTVISIBLE(AA23 , false);
            this.SETTEXTVISIBLE(AA24 , false);
            
            //==============================================================
            // ===== FINAL OUTPUTS ==========================================
            //==============================================================
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, R2, R3, R4, R5, R6, R7,
            	DD, DD1, WD, R8, R9, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19,
            	AA20, AA21, AA22, AA23, AA24
            	}, "");
        }

        /// <summary>
        /// A fixed display name that does not change with DALDARA or any other field.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }
        /// <summary>
        /// Always returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
                
    }
}
