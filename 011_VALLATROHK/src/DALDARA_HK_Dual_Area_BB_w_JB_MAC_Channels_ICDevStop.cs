/*
 * Builds one chart overlay from price data in a single Run call: two sets of deviation bands, a
 * ladder of seven stop levels, a short moving-average channel, and price bars coloured by one of
 * five trend tests. A ranking score, Total, compares the close with four Ichimoku-style lines and
 * scores the order they stand in on each bar. The sign of Total decides whether the stop ladder is
 * built under recent highs or over recent lows. Three channel pairs, two smoothed typical-price
 * lines and the BB1 average each yield a trend state, and the DALDARA field picks which one drives
 * the coloured AA bar series. Run reads the public fields, which share their names with the
 * parameters the constructor registers, and it stores DataProvider before building any series from
 * the price inputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_Area_BB_w_JB_MAC_Channels_ICDevStop : FormulaBase
    {
        /// <summary>
        /// BB1 sets the bar count for the first band set and BB2 for the second. In each set, both
        /// the MA centre line and the STDP deviation use that same count.
        /// </summary>
        public double BB1;
        public double BB2;
        /// <summary>
        /// P is the multiple of STDP that both band sets add above and subtract below their centre
        /// lines, so changing it widens or narrows the two sets together.
        /// </summary>
        public double P;
        /// <summary>
        /// N1 and N2 are the lengths handed to BUTTERWORTHFILTER_2POLE for the smoothed lines A1
        /// and A2, which drive the DALDARA 4 bar colouring.
        /// </summary>
        public double N1;
        public double N2;
        /// <summary>
        /// DISPLACE is the REF shift applied to both A1 and A2 after filtering, so the two lines
        /// always move by the same number of bars.
        /// </summary>
        public double DISPLACE;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are the HHV and LLV windows for Tenkan and Kijun.
        /// KIJUNPERIOD also sets SenkouB's doubled window and the REF shift of both Senkou lines,
        /// so it changes three of the five ranked series at once.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// The AA tests compare DALDARA with 1 to 5 by equality. A value outside that set matches
        /// none of them.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each AddParam call registers one parameter by name, followed by three numeric strings.
        /// The DALDARA comment below reads its three strings as a default of 1 within 0 to 5.
        /// </summary>
        public DALDARA_HK_Dual_Area_BB_w_JB_MAC_Channels_ICDevStop()
        {
            AddParam("BB1", "20", "0","100", "", FormulaParamType.Default);
            AddParam("BB2", "60", "0", "100", "", FormulaParamType.Default);
            AddParam("P", "2", "1", "3", "", FormulaParamType.Default);
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Default);
            AddParam("N2", "5", "5","100", "", FormulaParamType.Default);
            AddParam("Displace", "2", "0", "5", "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // DALDARA selects the bar-colouring mode from 1 to 5, as listed in Description. A value of
            // 0 turns bar colouring off.
            AddParam("DALDARA", "1", "0", "5", "", FormulaParamType.Default);
        }

        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// The five modes listed here line up with the AA tests in Run. Modes 1, 2 and 3 use the
        /// channel states Sys1, Sys2 and Sys3, mode 4 uses the smoothed lines A1 and A2, and mode 5
        /// uses MID1.
        /// </summary>
        public override string Description
        {
           get
            {
                return "DALDARA ==1 : D MAC \nDALDARA ==2 : W MAC DALDARA ==3 : M MAC DALDARA == 4 : Seedlines DALDARA ==5 : 20 SMA";
            }
        }


        /// <summary>
        /// Builds every series afresh from DP on each call and returns the drawn ones in one
        /// FormulaPackage. The only instance state Run writes is DataProvider, and every later
        /// series is derived from price inputs such as CLOSE, HIGH and LOW.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // MID1 is the centre of the first band set, and UPPER1 and LOWER1 add and subtract P
            // times STDP of CLOSE over the same BB1 bars. With P = 2, a MID1 of 50 and a STDP of
            // 1.5, UPPER1 is 53 and LOWER1 is 47.
            FormulaData MID1 = MA(CLOSE, BB1);
            MID1.Name = "MID1";
            MID1.SetAttrs("width3,ColorGreen");

            FormulaData UPPER1 = MID1 + P * STDP(CLOSE, BB1);
            UPPER1.Name = "UPPER1";
            UPPER1.SetAttrs("Width2,ColorBlack");

            FormulaData LOWER1 = MID1 - P * STDP(CLOSE, BB1);
            LOWER1.Name = "LOWER1";
            LOWER1.SetAttrs("Width2,ColorBlack");

            // The leading 1 is the fill condition, so FR1 shades between LOWER1 and UPPER1 on
            // every bar. FR3 below shows the same call with a per-bar condition in that place.
            FormulaData FR1 = FILLRGN(1, LOWER1, UPPER1);
            FR1.SetAttrs("Brush#30C0C0C0");

            // The second band set repeats the first with BB2 in place of BB1. With the defaults
            // this is a 60-bar set around a 20-bar one, and both use the same multiple P.
            FormulaData MID2 = MA(CLOSE, BB2);
            MID2.Name = "MID2";
            MID2.SetAttrs("Width2,ColorRed");

            FormulaData UPPER2 = MID2 + P * STDP(CLOSE, BB2);
            UPPER2.Name = "UPPER2";
            UPPER2.SetAttrs("width2,ColorBlue");

            FormulaData LOWER2 = MID2 - P * STDP(CLOSE, BB2);
            LOWER2.Name = "LOWER2";
            LOWER2.SetAttrs("width2,ColorBlue");

            FormulaData FR2 = FILLRGN(1, LOWER2, UPPER2);
            FR2.SetAttrs("Brush#10D3D3D3");

            // FR3 shades between the two upper bands only on bars where UPPER1 is above UPPER2,
            // and FR4 shades between the lower bands only where LOWER1 is below LOWER2. So they
            // mark where the BB1 bands reach outside the BB2 bands. On a bar where UPPER1 is at or
            // under UPPER2, FR3 draws nothing.
            FormulaData FR3 = FILLRGN((UPPER1 > UPPER2), UPPER1, UPPER2);
            FR3.SetAttrs("Brush#95A9A9A9");

            FormulaData FR4 = FILLRGN((LOWER1 < LOWER2), LOWER1, LOWER2);
            FR4.SetAttrs("Brush#95A9A9A9");

            // Hides the value text of the six band lines. The lines and fills still draw.
            SETTEXTVISIBLE(MID1, false);
            SETTEXTVISIBLE(MID2, false);
            SETTEXTVISIBLE(UPPER1, false);
            SETTEXTVISIBLE(UPPER2, false);
            SETTEXTVISIBLE(LOWER1, false);
            SETTEXTVISIBLE(LOWER2, false);



            // Ichimoku 2 Lines

            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Tenkan, built above, and Kijun are each half the sum of HHV of H and LLV of L over
            // their own windows. For example, a KIJUNPERIOD HHV of 110 and LLV of 90 gives a Kijun
            // of 100.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // SenkouA averages Tenkan and Kijun and then applies REF with KIJUNPERIOD, so its bars
            // are offset from the ones it was computed on. With Tenkan 104 and Kijun 100, the
            // value before the shift is 102.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB uses a window of twice KIJUNPERIOD, which is 52 bars at the default of 26,
            // and then gets the same KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            var MnTK = MIN(new[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";

            var MxTK = MAX(new[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";

            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";




            // Ichimoku 2

      
            FormulaData SMA1 = CLOSE;
            // The ranking compares five series: SMA1 is CLOSE, and SMA2 to SMA5 are clones of
            // Tenkan, Kijun, SenkouA and SenkouB. Each Con test checks one complete strict order
            // of all five on a bar, so a bar's order can satisfy only the test written for that
            // order.
            SMA1.Name = "SMA1";

            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";

            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";

            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";

            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";

            // P10 scores 10 only for the fully stacked order: close above Tenkan above Kijun above
            // SenkouA above SenkouB. M10 further down scores -10 for the exact reverse of that
            // order.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

            // Each Con series returns its score on bars matching its order and 0 elsewhere, and
            // the P group sums its members. For example, Tenkan above close above Kijun above
            // SenkouA above SenkouB matches Con9C alone, so P9 is 9 on that bar and every other
            // group is 0.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";

            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";

            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";

            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";

            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // The P8 to P1 groups follow the same pattern with lower scores. The number of members
            // per group varies: three in P8, six in P7, seven in P6 and ten in P3 and P1.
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

            // The M groups score -1 to -10 with the same one-order-per-test scheme. For example,
            // SMA5 above SMA1 above SMA3 above SMA2 above SMA4 matches ConM1A, giving -1.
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

            // The single order with SenkouB on top and the close at the bottom carries the lowest
            // score, -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";

            // Sums the scores of all listed orderings, so Total stays between -10 and +10. The
            // lists cover 114 of the 120 possible orders; the other six, and any bar where two
            // lines are equal, score 0, since every test uses a strict greater-than.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");


            // AVTR and SD are the MA and the STD of the two-bar range HHV(H,2) minus LLV(L,2),
            // both over a fixed 20 bars. No parameter changes these windows.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Seven long-side levels take the 20-bar HHV of H minus AVTR, with an added offset
            // from -3 to +3 SD. Seven short-side levels take the 20-bar LLV of L plus AVTR, with
            // the offsets mirrored. With H 100, AVTR 4 and SD 1, the inputs are 93 for BLV7, 96
            // for BLV4 and 99 for BLV1. From an L of 90 they are 97 for BrV7, 94 for BrV4 and 91
            // for BrV1.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";

            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";

            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            FormulaData BLV5 = HHV(H - AVTR - SD, 20);
            BLV5.Name = "BLV5";

            FormulaData BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";

            // Level 4 uses AVTR with no SD term, which puts it in the middle of the seven. While
            // SD is not negative, each BLV input is at or below the next lower-numbered one on
            // every bar, and HHV over the same window keeps that order.
            FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";

            FormulaData BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";

            FormulaData BLV3 = HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";

            FormulaData BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";

            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";

            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";

            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";

            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // Each Val takes the long-side level when Total is 0 or more and the short-side level
            // otherwise, so a Total of 0 counts as long. The whole ladder jumps from under the
            // highs to over the lows on the bar where Total turns negative.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");

            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");

            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");

            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");

            // Val1 to Val3 carry SD offsets that work against AVTR, and Val5 to Val7 carry offsets
            // that add to it. On the long side Val1 sits highest and Val7 lowest, and on the short
            // side the order is reversed.
            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");

            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");

            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // FR5 to FR10 shade the six gaps between neighbouring Val levels on every bar, each
            // with its own brush. Because each fill is tied to a pair of Val series, the fills
            // follow the ladder when it switches sides.
            FormulaData FR5 = FILLRGN(1, Val1, Val2);
            FR5.SetAttrs("Brush#45FFD700");

            FormulaData FR6 = FILLRGN(1, Val2, Val3);
            FR6.SetAttrs("Brush#55ADFF2F");

            FormulaData FR7 = FILLRGN(1, Val3, Val4);
            FR7.SetAttrs("Brush#35008000");

            FormulaData FR8 = FILLRGN(1, Val4, Val5);
            FR8.SetAttrs("Brush#30FF0000");

            FormulaData FR9 = FILLRGN(1, Val5, Val6);
            FR9.SetAttrs("Brush#2000FFFF");

            FormulaData FR10 = FILLRGN(1, Val6, Val7);
            FR10.SetAttrs("Brush#30D3D3D3");

            // Hides the value text of the seven ladder lines while keeping the lines drawn.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // ---------------------  MA Chanels ------------------------------


            FormulaData MAH = MA(H, 10);
            // MAH is the 10-bar MA of H and MAL is the 8-bar MA of L. FR shades between them on
            // every bar to form the short channel, which is the one channel returned to the chart.
            MAH.Name = "MAH";
            MAH.SetAttrs("Width2,ColorGreen");

            FormulaData MAL = MA(L, 8);
            MAL.Name = "MAL";
            MAL.SetAttrs("Width2,ColorRed");

            FormulaData FR = FILLRGN(1, MAH, MAL);
            FR.SetAttrs("ExtendLR,Brush#6000CED1");

            // The 50/40 and 200/160 pairs are built the same way as MAH and MAL but with longer
            // windows. Their MAX and MIN below feed the Sys2 and Sys3 trend states.
            FormulaData MAHW = MA(H, 50);
            MAHW.Name = "MAHW";
            MAHW.SetAttrs("Width3,ColorGreen");

            FormulaData MALW = MA(L, 40);
            MALW.Name = "MALW";
            MALW.SetAttrs("Width3,ColorRed");

            FormulaData MAHM = MA(H, 200);
            MAHM.Name = "MAHM";
            MAHM.SetAttrs("Width4,ColorGreen");

            FormulaData MALM = MA(L, 160);
            MALM.Name = "MALM";
            MALM.SetAttrs("Width4,ColorRed");

            SETTEXTVISIBLE(MAH, false);
            SETTEXTVISIBLE(MAL, false);

            // MAX and MIN take the upper and lower edge of each channel per bar. The H average and
            // the L average use different windows, so the H line is not guaranteed to stay above
            // the L line.
            var MXCD = MAX(new[] { MAH, MAL });
            MXCD.Name = "MXCD";

            var MNCD = MIN(new[] { MAH, MAL });
            MNCD.Name = "MNCD";

            var MXCW = MAX(new[] { MAHW, MALW });
            MXCW.Name = "MXCW";

            var MNCW = MIN(new[] { MAHW, MALW });
            MNCW.Name = "MNCW";

            var MXCM = MAX(new[] { MAHM, MALM });
            MXCM.Name = "MXCM";

            var MNCM = MIN(new[] { MAHM, MALM });
            MNCM.Name = "MNCM";

            // SUM of a comparison over 2 bars is above 1 only when the comparison held on this bar
            // and the one before, so a single close across a channel edge does not trigger it.
            // LongD passes the two-close test against the upper edge as its first argument and the
            // two-close test against the lower edge as its second, and ShortD swaps them.
            var LongD = BARSSINCEWITHRESET(SUM(CLOSE >= MXCD, 2d) > 1, SUM(CLOSE < MNCD, 2d) > 1);
            LongD.Name = "LongD";

            var ShortD = BARSSINCEWITHRESET(SUM(CLOSE < MNCD, 2d) > 1, SUM(CLOSE >= MXCD, 2d) > 1);
            ShortD.Name = "ShortD";

            // The W and M counters repeat the D pattern on the 50/40 and 200/160 channels, so Sys2
            // and Sys3 react to the longer channels in the same way.
            var LongW = BARSSINCEWITHRESET(SUM(CLOSE >= MXCW, 2d) > 1, SUM(CLOSE < MNCW, 2d) > 1);
            LongW.Name = "LongW";

            var ShortW = BARSSINCEWITHRESET(SUM(CLOSE < MNCW, 2d) > 1, SUM(CLOSE >= MXCW, 2d) > 1);
            ShortW.Name = "ShortW";

            var LongM = BARSSINCEWITHRESET(SUM(CLOSE >= MXCM, 2d) > 1, SUM(CLOSE < MNCM, 2d) > 1);
            LongM.Name = "LongM";

            var ShortM = BARSSINCEWITHRESET(SUM(CLOSE < MNCM, 2d) > 1, SUM(CLOSE >= MXCM, 2d) > 1);
            ShortM.Name = "ShortM";

            // Sys1 is 1 wherever LongD is nonzero, -1 where LongD is zero and ShortD is nonzero,
            // and 0 where both are zero. LongD takes precedence when both are nonzero. These are
            // the three values the AA tests compare against.
            var Sys1 = IF(LongD, 1, IF(ShortD, -1, 0));
            Sys1.Name = "Sys1";

            var Sys2 = IF(LongW, 1, IF(ShortW, -1, 0));
            Sys2.Name = "Sys2";

            var Sys3 = IF(LongM, 1, IF(ShortM, -1, 0));
            Sys3.Name = "Sys3";


            // ----------Two Area JB -------------------------------------


            FormulaData A1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N1), DISPLACE);
            // A1 and A2 filter the typical price (HIGH+LOW+CLOSE)/3 with lengths N1 and N2 and
            // then shift by DISPLACE. For a bar with HIGH 12, LOW 8 and CLOSE 10, the input is 10.
            A1.Name = "A1";
            A1.SetAttrs("width3,ColorCyan");

            FormulaData A2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N2), DISPLACE);
            A2.Name = "A2";
            A2.SetAttrs("width3,ColorMagenta");

            // SLMx and SLMn order A1 and A2 on each bar, so the DALDARA 4 tests do not depend on which
            // line is on top.
            var SLMx = MAX(new[] { A1, A2 });
            SLMx.Name = "SLMx";

            var SLMn = MIN(new[] { A1, A2 });
            SLMn.Name = "SLMn";

            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);

            // -------------------------------- Stocks ---------------------

            var Closeup = CLOSE >= REF(CLOSE, 1);
            // Closeup uses >= so an unchanged close counts as up. A close of 10 after 10 makes
            // Closeup true and CloseDn false. Where both closes are numbers, exactly one of the
            // pair holds, which is why each mode splits cleanly into hollow and filled bodies.
            Closeup.Name = "Closeup";

            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Only the series for the selected DALDARA can be non-NaN. Within one mode, the trend
            // state picks the colour and Closeup or CloseDn picks a hollow or filled body. An DALDARA
            // of 0 leaves every AA series NaN, so no bars are coloured.
            FormulaData AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA1 to AA6 cover mode 1 as three Sys1 states times an up or down close. For example,
            // Sys1 of 1 with a lower close matches only AA4, which draws a filled blue bar.
            FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Modes 2 and 3 repeat the same six-way split with Sys2 and Sys3 and the same colours.
            // So a bar's look depends only on the state value, not on which channel produced it.
            FormulaData AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";    
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA13 = IF(DALDARA == 3 & Sys3 == -1 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA14 = IF(DALDARA == 3 & Sys3 == -1 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA17 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA18 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // In DALDARA 4, a close below both smoothed lines is red and a close at or above both is
            // blue. A close between them (or on SLMn) is gold.
            FormulaData AA19 = IF(DALDARA == 4 & CLOSE < SLMn & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA20 = IF(DALDARA == 4 & CLOSE < SLMn & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // With A1 at 10 and A2 at 12, SLMx is 12 and SLMn is 10. A close of 12 is blue, a
            // close of 11 or 10 is gold, and 9.9 is red.
            FormulaData AA21 = IF(DALDARA == 4 & CLOSE >= SLMx & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA22 = IF(DALDARA == 4 & CLOSE >= SLMx & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < SLMx & CLOSE >= SLMn & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < SLMx & CLOSE >= SLMn & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 5 compares the close with MID1, the BB1-bar average, rather than a fixed 20
            // bars. The two only match when BB1 is left at its default of 20.
            FormulaData AA25 = IF(DALDARA == 5 & CLOSE < MID1 & Closeup, STOCK, double.NaN);
            // Mode 5 has no gold case, because CLOSE < MID1 and CLOSE >= MID1 leave no gap. So
            // AA25 to AA28 colour every bar where the comparison holds either red or blue.
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA26 = IF(DALDARA == 5 & CLOSE < MID1 & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA27 = IF(DALDARA == 5 & CLOSE >= MID1 & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA28 = IF(DALDARA == 5 & CLOSE >= MID1 & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Hides the value text of all 28 AA series so only the coloured bars show. These, with
            // the band and ladder series above, make up the package Run returns.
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
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);




            // ------------  chart plots ------------------------
  
  
            return new FormulaPackage(new FormulaData[] { MID1, UPPER1, LOWER1, FR1, MID2, UPPER2, LOWER2, FR2, FR3, FR4,
                                                          Val7, Val6, Val5, Val4, Val3, Val2, Val1, FR5, FR6, FR7, FR8, FR9, FR10, 
                                                          MAH, MAL, FR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, 
                                                          AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, 
                                                          AA26, AA27, AA28}, "");



        }
    }
}
