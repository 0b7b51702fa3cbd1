/*
 * Builds a chart overlay from one bar series. It draws a lagged typical-price band at two
 * deviation widths, seven trailing stop lines with shaded bands between them, two short lagged
 * averages with a direction fill, and coloured price bars. Run computes everything as series
 * expressions in one pass. The stop lines take their long or short side from a score that ranks
 * close, Tenkan, Kijun and the two Senkou spans against each other. The bar colours come from
 * twenty Butterworth filter slopes, from price against the short averages, or from price against
 * Tenkan and Kijun, as the DALDARA setting selects. The variable Total holds the ranking score
 * first and is then rebound to the slope count, so the stop lines must be built before that
 * rebinding.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run does all of the computing; LongName and Description at the end only supply fixed display
    /// strings.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    { 
        /// <summary>
        /// Settings read by Run. BBN is the bar count both for the typical-price average behind MID
        /// and for the population deviation of close that sizes the bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// PZ1 multiplies that deviation for the inner band pair and PZ2 for the outer pair; with
        /// the defaults 1 and 2 the outer band sits twice as far from MID as the inner one.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Window for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD is the Kijun window and also the forward shift of both Senkou spans; SenkouB
        /// looks back twice this window, so the default 26 reads 52 bars of highs and lows.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA selects the bar-colouring mode used by the AA series: 0 colours nothing, 1 to 21
        /// use the Butterworth slopes, 22 the short averages and 23 Tenkan and Kijun.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_MINOZO_Slope_Buttered_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // Each AddParam registers one setting as name, default, lowest and highest value, all
            // given as strings; BBN, for example, defaults to 60 within 10 to 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Range);
            // The PZ1 and PZ2 ranges overlap (PZ1 up to 3, PZ2 from 1.8), so a user can set the
            // outer multiplier below the inner one and HL2 then lies inside HL.
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Range);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Range);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Range);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Range);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Range);
            // The 0 to 23 range covers every mode tested in Run; because the tests use equality, a
            // non-whole value would match no mode and leave every colour series empty.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Range);

        }
        /// <summary>
        /// Every statement works on whole bar series, not single numbers: +, &gt;, &amp; and IF act
        /// bar by bar. REF(x, n) with positive n reads x from n bars earlier, as the Closeup test
        /// against the prior close shows.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series such as H, L, C or OPEN appears in
            // the expressions below.
            DataProvider = DP;


            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken from the previous
            // bar, so the current bar's own price does not move its centre line.
            FormulaData MID = REF(MA((H+L+C)/3.0,BBN),1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The inner bands sit PZ1 population deviations of close away from MID; the deviation
            // uses the current bar while MID is lagged. Example: MID 100, deviation 2 and PZ1 1
            // give HL 102 and LL 98.
            FormulaData HL = MID+PZ1*STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID-PZ1*STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // The outer bands use PZ2 instead; with PZ2 at 2 the same numbers give HL2 104 and LL2
            // 96.
            FormulaData HL2 = MID+PZ2*STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID-PZ2*STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // The five band lines keep their plotted lines but have their value text turned off.
            SETTEXTVISIBLE(MID,false);
            SETTEXTVISIBLE(HL,false);
            SETTEXTVISIBLE(LL,false);
            SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2,false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
            // highs topping at 110 and lows bottoming at 100 give 105.
            FormulaData TENKAN = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2.0;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            // Kijun is the same midpoint over the longer KIJUNPERIOD window.
            FormulaData KIJUN = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2.0;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // SenkouA averages Tenkan and Kijun and shifts the result KIJUNPERIOD bars forward, so
            // each bar carries the average from 26 bars earlier with the default setting.
            FormulaData V8 = REF((TENKAN + KIJUN)/2.0,KIJUNPERIOD);
            V8.Name = "SenkouA";
            V8.SetAttrs("colorBlue");
            // SenkouB is the midpoint over 2*KIJUNPERIOD bars, shifted forward by the same
            // distance as SenkouA.
            FormulaData V9 = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2.0,KIJUNPERIOD);
            V9.Name = "SenkouB";
            V9.SetAttrs("Colorred");
            // Mn and Mx are the lower and upper of Tenkan and Kijun on each bar; only the mode 23
            // bar colours read them.
            FormulaData Mn = MIN(TENKAN, KIJUN);
            Mn.Name = "MnTK";
            FormulaData Mx = MAX(TENKAN, KIJUN);
            Mx.Name = "MxTK";
            FormulaData BL = TENKAN >= KIJUN ;
            BL.Name = "BLTK";
            FormulaData BR = TENKAN < KIJUN ;
            BR.Name = "BRTK";

            // The five ranked series are close, Tenkan, Kijun, SenkouA and SenkouB, named SMA1 to
            // SMA5. SMA1 is the close series itself, and the other four are clones of the lines
            // above.
            FormulaData SMA1 = C;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = TENKAN.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = KIJUN.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = V8.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = V9.Clone();
            SMA5.Name = "SMA5";
            // P10 is 10 only when the five series stand in strict descending order SMA1 > SMA2 >
            // SMA3 > SMA4 > SMA5. The & joins the four comparisons bar by bar. A tie makes a
            // strict > false, so tied bars score 0 in this test and in every other ordering test
            // below.
            FormulaData Pnt10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0);
            Pnt10.Name = "P10";

            // Each Con test checks one other full ordering of the five series and yields its
            // group's score when that ordering holds; the groups step down from 9 to 1 and then
            // continue into negative scores.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9,0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9,0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9,0);
            Con9D.Name = "Con9D";
            // P9 is either 9 or 0 on a bar: its four orderings differ, and one bar can satisfy at
            // most one strict ordering of five values.
            FormulaData Pnt9 = Pnt9= Con9A + Con9B + Con9C + Con9D;
            Pnt9.Name = "P9";

            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 ,8,0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 ,8,0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 ,8,0);
            Con8C.Name = "Con8C";
            // P8 sums three orderings the same way, so it is 8 or 0.
            FormulaData Pnt8 = Pnt8= Con8A + Con8B + Con8C;
            Pnt8.Name = "P8";

            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7,0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7,0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7,0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7,0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7,0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7,0);
            Con7F.Name = "Con7F";
            FormulaData Pnt7 = Pnt7= Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            Pnt7.Name = "P7";

            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6,0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6,0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6,0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6,0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6,0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6,0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6,0);
            Con6G.Name = "Con6G";
            FormulaData Pnt6 = Pnt6= Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            Pnt6.Name = "P6";

            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5,0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5,0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5,0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5,0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5,0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5,0);
            Con5F.Name = "Con5F";
            FormulaData Pnt5 = Pnt5= Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            Pnt5.Name = "P5";

            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4,0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4,0);
            Con4B.Name = "Con4B";   
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4,0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4,0);
            Con4D.Name = "Con4D";
            FormulaData Pnt4 = Pnt4= Con4A + Con4B + Con4C + Con4D;
            Pnt4.Name = "P4";

            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3,0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3,0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3,0);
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
            // P3 gathers ten distinct orderings; like the other groups, at most one of them can
            // hold on a given bar.
            FormulaData Pnt3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            Pnt3.Name = "P3";

            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2,0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2,0);
            Con2B.Name = "Con2B";   
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2,0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2,0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";		
            FormulaData Pnt2 = Pnt2= Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            Pnt2.Name = "P2";   
			
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1,0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1,0);
            Con1B.Name = "Con1B";   
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1,0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1,0);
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
            FormulaData Pnt1 = Pnt1= Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            Pnt1.Name = "P1";

			
            // The negative groups keep the same one-ordering-per-test form, with scores running
            // from -1 here down to -10.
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
            // M1 is -1 or 0, by the same argument used for the positive groups.
            FormulaData M1 = M1= ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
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
            FormulaData M2 = M2= ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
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
            FormulaData M3 = M3= ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";

            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";   
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = M4= ConM4A + ConM4B + ConM4C + ConM4D;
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
            FormulaData M5 = M5= ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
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
            FormulaData M6 = M6= ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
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
            FormulaData M7 = M7= ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";

            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";   
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = M8= ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";   
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = M9= ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is the exact reverse of P10's order, SMA5 > SMA4 > SMA3 > SMA2 > SMA1, and
            // scores -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";

            // Total is the sum of the scores of the listed orderings the bar matches. It is 0 when
            // values tie or stand in an unlisted order. Example: close 105, Tenkan 104, Kijun 103,
            // SenkouA 102 and SenkouB 101 make P10 10 and every other group 0, so Total is 10.
            FormulaData Total = Pnt10 + Pnt9 + Pnt8 + Pnt7 + Pnt6 + Pnt5 + Pnt4 + Pnt3 + Pnt2 + Pnt1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalR = REF(Total, 1);
            TotalR.Name = "RT";
            TotalR.SetAttrs("width2,ColorBlue");


            // AVTR is the 20-bar average of the two-bar range, that is the highest high of this
            // bar and the previous one minus their lowest low.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            // STDV is the 20-bar deviation of that same two-bar range and sets the spacing between
            // the seven stop candidates on each side.
            FormulaData STDV = STD(HHV(H, 2) - LLV(L, 2), 20);
            STDV.Name = "SD";

            // Long-side candidates trail below the highs: each is the 20-bar highest of H minus
            // AVTR, shifted by a multiple of STDV from -3 to +3. The names run opposite to the
            // variables, so BL_Val1 is named BLV7.
            FormulaData BL_Val1 = HHV(H-AVTR-3*STDV, 20);
            BL_Val1.Name = "BLV7";
            // Short-side candidates mirror them above the lows: each is the 20-bar lowest of L
            // plus AVTR, shifted by the same STDV steps.
            FormulaData Br_Val1 = LLV(L+AVTR+3*STDV, 20);
            Br_Val1.Name = "BrV7";
            FormulaData BL_Val2 = HHV(H-AVTR-2*STDV, 20);
            BL_Val2.Name = "BLV6";
            FormulaData Br_Val2 = LLV(L+AVTR+2*STDV, 20);
            Br_Val2.Name = "BrV6";
            FormulaData BL_Val3 = HHV(H-AVTR-STDV, 20);
            BL_Val3.Name = "BLV5";
            FormulaData Br_Val3 = LLV(L+AVTR+STDV, 20);
            Br_Val3.Name = "BrV5";
            // The fourth pair carries no STDV term, so it sits in the middle of each set of seven.
            FormulaData BL_Val4 = HHV(H-AVTR, 20);
            BL_Val4.Name = "BLV4";
            FormulaData Br_Val4 = LLV(L+AVTR, 20);
            Br_Val4.Name = "BrV4";
            FormulaData BL_Val5 = HHV(H-AVTR+STDV, 20);
            BL_Val5.Name = "BLV3";
            FormulaData Br_Val5 = LLV(L+AVTR-STDV, 20);
            Br_Val5.Name = "BrV3";
            FormulaData BL_Val6 = HHV(H-AVTR+2*STDV, 20);
            BL_Val6.Name = "BLV2";
            FormulaData Br_Val6 = LLV(L+AVTR-2*STDV, 20);
            Br_Val6.Name = "BrV2";
            FormulaData BL_Val7 = HHV(H-AVTR+3*STDV, 20);
            BL_Val7.Name = "BLV1";
            FormulaData Br_Val7 = LLV(L+AVTR-3*STDV, 20);
            Br_Val7.Name = "BrV1";


            // Each Value line takes the long candidate when the ordering score Total is 0 or above
            // and the short one otherwise. Zero counts as long, so tied or unlisted orders stay on
            // the long side. Example with flat H 100, L 90, AVTR 4 and STDV 1: the long side gives
            // Value1 93 rising to Value7 99, and the short side gives Value1 97 falling to Value7
            // 91.
            FormulaData Value1 = IF(Total >= 0, BL_Val1, Br_Val1);
            Value1.Name = "Val7";
            Value1.SetAttrs("ColorBlack");
            FormulaData Value2 = IF(Total >= 0, BL_Val2, Br_Val2);
            Value2.Name = "Val6";
            Value2.SetAttrs("ColorBlue");
            FormulaData Value3 = IF(Total >= 0, BL_Val3, Br_Val3);
            Value3.Name = "Val5";
            Value3.SetAttrs("ColorCyan");
            FormulaData Value4 = IF(Total >= 0, BL_Val4, Br_Val4);
            Value4.Name = "Val4";
            Value4.SetAttrs("ColorRed");
            FormulaData Value5 = IF(Total >= 0, BL_Val5, Br_Val5);
            Value5.Name = "Val3";
            Value5.SetAttrs("ColorGreen");
            FormulaData Value6 = IF(Total >= 0, BL_Val6, Br_Val6);
            Value6.Name = "Val2";
            Value6.SetAttrs("ColorLime");
            FormulaData Value7 = IF(Total >= 0, BL_Val7, Br_Val7);
            Value7.Name = "Val1";
            Value7.SetAttrs("ColorGold");

            // Six shaded bands fill the gaps between neighbouring Value lines on every bar,
            // because the fill condition is the constant 1; each brush string sets one band's
            // colour.
            FormulaData Filv7 = FILLRGN(1,Value7,Value6);
            Filv7.SetAttrs("Brush#45FFD700");
            FormulaData Filv6 = FILLRGN(1,Value6,Value5);
            Filv6.SetAttrs("Brush#55ADFF2F");
            FormulaData Filv5 = FILLRGN(1,Value5,Value4);
            Filv5.SetAttrs("Brush#35008000");
            FormulaData Filv4 = FILLRGN(1,Value4,Value3);
            Filv4.SetAttrs("Brush#30FF0000");
            FormulaData Filv3 = FILLRGN(1,Value3,Value2);
            Filv3.SetAttrs("Brush#2000FFFF");
            FormulaData Filv2 = FILLRGN(1,Value2,Value1);
            Filv2.SetAttrs("Brush#30D3D3D3");

            // The seven stop lines keep their value text hidden, like the band lines above.
            SETTEXTVISIBLE(Value1,false);
            SETTEXTVISIBLE(Value2,false);
            SETTEXTVISIBLE(Value3,false);
            SETTEXTVISIBLE(Value4,false);
            SETTEXTVISIBLE(Value5,false);
            SETTEXTVISIBLE(Value6,false);
            SETTEXTVISIBLE(Value7,false);


            // DD is the 3-bar typical-price average taken from the previous bar, and DD1 is that
            // same line one further bar back. Together they compare the short average at one and
            // two bars ago.
            FormulaData MAd = REF(MA((H + L + C)/3,3),1);  
            MAd.Name = "DD";
            MAd.SetAttrs("Width2,ColorDarkGreen");

            FormulaData MAdd = REF(MAd,1);  
            MAdd.Name = "DD1";
            MAdd.SetAttrs("Width2,ColorDarkGreen");

            // WD is the 15-bar typical-price average, also lagged one bar; it is only drawn and
            // enters no test.
            FormulaData MAw = REF(MA((H + L + C)/3,15),1);  
            MAw.Name = "WD";
            MAw.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of DD and DD1 and bound the mode 22 colours;
            // for example DD 101 and DD1 100 give PLmx 101 and PLmn 100.
            FormulaData XPLmax = MAX(MAd, MAdd);
            XPLmax.Name="PLmx";
            FormulaData XPLmin = MIN(MAd, MAdd);
            XPLmin.Name="PLmn";
			
            SETTEXTVISIBLE(MAd,false);
            SETTEXTVISIBLE(MAdd,false);
            SETTEXTVISIBLE(MAw,false);
			
            // Fil1 shades between DD and DD1 while DD is above DD1, and Fil2 shades while it is
            // below; on bars where the two are equal neither region fills.
            FormulaData Fil1 =FILLRGN(MAd > MAdd,MAd,MAdd);
            Fil1.SetAttrs("Brush#5000FF00");
            FormulaData Fil2 =FILLRGN(MAd < MAdd,MAd,MAdd);
            Fil2.SetAttrs("Brush#80008000");


            // Twenty two-pole Butterworth filters smooth the open-close midpoint with periods from
            // 5 to 100 in steps of 5; B1 is the fastest filter and B20 the slowest.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,5);
            B1.Name="B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,10);
            B2.Name="B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,15);       
            B3.Name="B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,20);
            B4.Name="B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,25);
            B5.Name="B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,30);      
            B6.Name="B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,35);
            B7.Name="B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,40);
            B8.Name="B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,45);
            B9.Name="B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,50);
            B10.Name="B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,55);
            B11.Name="B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,60);
            B12.Name="B12";  
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,65);
            B13.Name="B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,70);
            B14.Name="B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,75);
            B15.Name="B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,80);
            B16.Name="B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,85); 
            B17.Name="B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,90);
            B18.Name="B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,95);
            B19.Name="B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,100);
            B20.Name="B20";
            // Each slope is ROR of its filter over 2 bars, and only the sign of that value is used
            // below.
            FormulaData Slope1 = ROR(B1,2);
            Slope1.Name="SLOPE1";
            FormulaData Slope2 = ROR(B2,2);
            Slope2.Name="SLOPE2"; 
            FormulaData Slope3 = ROR(B3,2);      
            Slope3.Name="SLOPE3";
            FormulaData Slope4 = ROR(B4,2);
            Slope4.Name="SLOPE4";
            FormulaData Slope5 = ROR(B5,2);
            Slope5.Name="SLOPE5";
            FormulaData Slope6 = ROR(B6,2);      
            Slope6.Name="SLOPE6";
            FormulaData Slope7 = ROR(B7,2);
            Slope7.Name="SLOPE7";
            FormulaData Slope8 = ROR(B8,2);
            Slope8.Name="SLOPE8";
            FormulaData Slope9 = ROR(B9,2);
            Slope9.Name="SLOPE9";
            FormulaData Slope10 = ROR(B10,2);
            Slope10.Name="SLOPE10";
            FormulaData Slope11 = ROR(B11,2);
            Slope11.Name="SLOPE11";
            FormulaData Slope12 = ROR(B12,2);
            Slope12.Name="SLOPE12";  
            FormulaData Slope13 = ROR(B13,2);
            Slope13.Name="SLOPE13";
            FormulaData Slope14 = ROR(B14,2);
            Slope14.Name="SLOPE14";
            FormulaData Slope15 = ROR(B15,2);
            Slope15.Name="SLOPE15";
            FormulaData Slope16 = ROR(B16,2);
            Slope16.Name="SLOPE16";
            FormulaData Slope17 = ROR(B17,2); 
            Slope17.Name="SLOPE17";
            FormulaData Slope18 = ROR(B18,2);
            Slope18.Name="SLOPE18";
            FormulaData Slope19 = ROR(B19,2);
            Slope19.Name="SLOPE19";
            FormulaData Slope20 = ROR(B20,2);
            Slope20.Name="SLOPE20";

            // Each A flag is 1 when its slope is zero or positive and 0 otherwise, so a flat
            // filter counts as rising.
            FormulaData A1d = IF(Slope1 >= 0,1,0);
            A1d.Name="A1";  
            FormulaData A2d = IF(Slope2 >= 0,1,0);
            A2d.Name="A2";
            FormulaData A3d = IF(Slope3 >= 0,1,0);
            A3d.Name="A3";  
            FormulaData A4d = IF(Slope4 >= 0,1,0);
            A4d.Name="A4";
            FormulaData A5d = IF(Slope5 >= 0,1,0);
            A5d.Name="A5";  
            FormulaData A6d = IF(Slope6 >= 0,1,0);
            A6d.Name="A6";
            FormulaData A7d = IF(Slope7 >= 0,1,0);
            A7d.Name="A7";  
            FormulaData A8d = IF(Slope8 >= 0,1,0);
            A8d.Name="A8";
            FormulaData A9d = IF(Slope9 >= 0,1,0);
            A9d.Name="A9";  
            FormulaData A10d = IF(Slope10 >= 0,1,0);
            A10d.Name="A10";
            FormulaData A11d = IF(Slope11 >= 0,1,0);
            A11d.Name="A11";  
            FormulaData A12d = IF(Slope12 >= 0,1,0);
            A12d.Name="A12";
            FormulaData A13d = IF(Slope13 >= 0,1,0);
            A13d.Name="A13";  
            FormulaData A14d = IF(Slope14 >= 0,1,0);
            A14d.Name="A14";
            FormulaData A15d = IF(Slope15 >= 0,1,0);
            A15d.Name="A15";  
            FormulaData A16d = IF(Slope16 >= 0,1,0);
            A16d.Name="A16";
            FormulaData A17d = IF(Slope17 >= 0,1,0);
            A17d.Name="A17";  
            FormulaData A18d = IF(Slope18 >= 0,1,0);
            A18d.Name="A18";
            FormulaData A19d = IF(Slope19 >= 0,1,0);
            A19d.Name="A19";  
            FormulaData A20d = IF(Slope20 >= 0,1,0);
            A20d.Name="A20";



            // Total is rebound here to the count of rising filters, which lies from 0 to 20; for
            // example, 14 flags at 1 give 14. The Value lines above already hold the ranking
            // score, so moving this line above them would switch their long or short choice to
            // this count.
            Total = A1d + A2d + A3d + A4d + A5d + A6d + A7d + A8d + A9d + A10d + A11d + A12d + A13d + A14d + A15d + A16d + A17d + A18d + A19d + A20d;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5 );
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // Closeup and CloseDn split bars by the prior close. An equal close counts as up, and
            // because one test is >= and the other <, the two flags never both hold.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Bar colouring depends on the DALDARA parameter. Mode 1 compares the filter count with
            // the previous bar. Modes 2 to 21 read the A flag numbered one less than DALDARA, so DALDARA=2
            // uses A1 (period 5) and DALDARA=21 uses A20 (period 100). Any other value leaves AA1 to
            // AA4 NaN, and mode 0 colours no bars at all.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1d == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2d == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3d == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4d == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5d == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6d == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7d == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8d == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9d == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10d == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11d == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12d == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13d == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14d == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15d == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16d == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17d == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18d == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19d == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20d == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA1 to AA4 split the chosen signal two ways: weakening (red) or strengthening
            // (blue), and up or down close. In mode 1 a count below the prior bar's count is
            // weakening, so 15 followed by 14 reads red, while an equal count reads blue.
            AA1.Name = "AA1";
            // Up-close bars get a white brush and down-close bars a brush in their own colour; the
            // same pairing repeats for every colour group below.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 repeats the AA1 chain of tests for bars that closed lower than the previous bar.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1d == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2d == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3d == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4d == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5d == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6d == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7d == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8d == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9d == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10d == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11d == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12d == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13d == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14d == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15d == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16d == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17d == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18d == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19d == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20d == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 takes the opposite signal on an up close: the count at or above the prior bar's
            // count in mode 1, or the chosen A flag equal to 1 in modes 2 to 21.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1d == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2d == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3d == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4d == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5d == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6d == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7d == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8d == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9d == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10d == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11d == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12d == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13d == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14d == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15d == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16d == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17d == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18d == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19d == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20d == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // AA4 is the down-close partner of AA3, so in modes 1 to 21 a bar whose flags and
            // closes are defined lands in exactly one of AA1 to AA4.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1d == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2d == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3d == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4d == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5d == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6d == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7d == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8d == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9d == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10d == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11d == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12d == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13d == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14d == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15d == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16d == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17d == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18d == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19d == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20d == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



            // In mode 22, the bar is red below PLmn, blue at or above PLmx, and gold between
            // them (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < XPLmin & Closeup, STOCK, double.NaN);
            // Example: with PLmn 100 and PLmx 101, a close of 99.5 after 99 fills AA5. A close of
            // 100.5 after 101 fills AA10 and is drawn gold with a gold brush.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < XPLmin & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // The blue tests start at PLmx, which is never below PLmn, so a bar that passes them
            // cannot also pass the red tests.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= XPLmax & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= XPLmax & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= XPLmin & CLOSE < XPLmax & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= XPLmin & CLOSE < XPLmax & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");




            // Mode 23 repeats the mode 22 scheme against Mn and Mx, the lower and upper of Tenkan
            // and Kijun. A close exactly on Mn, below Mx, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < Mn & Closeup, STOCK, double.NaN);
            // Example: Tenkan 105 and Kijun 103 give Mn 103 and Mx 105. A close of 104 is gold,
            // 105 is blue and 102.9 is red, each split by the direction of the close.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < Mn & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= Mx & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= Mx & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= Mn & CLOSE < Mx & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= Mn & CLOSE < Mx & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Whatever the mode, the colour series for the other modes are NaN on every bar, so at
            // most one group of AA series draws; all sixteen have their value text hidden.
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

            // Only these series reach the chart, in this order: bands, stop lines and their fills,
            // the short averages and their fills, then the sixteen bar-colour series.
            return new FormulaPackage(new FormulaData[] { MID,HL,LL,HL2,LL2, Value1, Value2, Value3, Value4, Value5, Value6, Value7, Filv7, Filv6, Filv5, Filv4, Filv3, Filv2, MAd, MAdd, MAw, Fil1, Fil2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

        }
        /// <summary>
        /// The display name is fixed and does not depend on any setting.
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
