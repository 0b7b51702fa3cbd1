/*
 * Builds a set of price overlays in one Run call. These are bands around a lagged typical-price
 * average, Ichimoku lines with shaded clouds, short and medium lagged averages with a shaded strip
 * between DD and DD1, and bar recolouring series. The constructor registers the parameters, and
 * Run reads their values from the public fields of the same names. Run must set DataProvider
 * before any series is built, because every series function draws its bars from it. The DALDARA
 * value decides which group of AA series can hold any bars, and every series is handed back in a
 * single FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



/*
<xml>
    <param name="TenkanPeriod">9</param>
    <param name="KijunPeriod">26</param>
    <param name="Chikou_Plt">0</param>
    <param name="BBN">60</param>
    <param name="P1">1</param>
    <param name="P2">2</param>
    <param name="DALDARA">1</param>
</xml>
 
 */


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_Ichimoku_Clouds_w_PL_Dot : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Window for the Tenkan highest-high/lowest-low midpoint; default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun midpoint, and also the shift applied to both Senkou lines and to
        /// Chikou; Senkou B doubles it, so the default of 26 gives a 52-bar window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes the Chikou series all NaN; any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Window shared by the MA of the typical price and by the STDP of the close for the bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// P1 and P2 are the standard-deviation multipliers for the inner and outer bands.
        /// </summary>
        public double P1;
        public double P2;

        /// <summary>
        /// Compared with ==, so only the exact values 1, 2 and 3 turn on an AA group.
        /// </summary>
        public double DALDARA;

 


        /// <summary>
        /// Each call gives a name, its default and two bounds; the defaults match the XML block
        /// above the namespace.
        /// </summary>
        public DALDARA_HK_Ichimoku_Clouds_w_PL_Dot()
        {
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "200");
            // Bounds of 0 and 1 make this an on/off switch for Chikou.
            AddParam("Chikou_Plt", "0", "0", "1");

            AddParam("BBN", "60", "20", "100");
            AddParam("P1", "1", ".8", "2");
            AddParam("P2", "2", "1.8", "3");
            // DALDARA selects the bar colouring scheme: 1 compares close with DD, 2 with the DD/DD1
            // band, 3 with the Tenkan/Kijun band; 0 leaves every AA series empty.
            AddParam("DALDARA", "1", "0", "3");
        }

        public override string LongName { get { return "Clouds"; } }

        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }

        /// <summary>
        /// Returns the series in a fixed order, so code that reads the package by position depends
        /// on the array below.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // H, L, C, MA and the other series functions read bars through this provider, so it
            // has to be assigned first.
            this.DataProvider = DP;

           // REF(...,1) lags the average by one bar, so the value at bar n is the BBN-bar average
           // ending at bar n-1.
           FormulaData boll = REF(MA((H + L + C) / 3, BBN), 1);
            boll.Name = "MID";
            boll.SetAttrs("Width3,ColorBlue");
            // The STDP is taken on the close without the one-bar lag. Example: MID 100 and STDP 2
            // give, with P1=1 and P2=2, HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData hibb = boll + P1 * STDP(CLOSE, BBN);
            hibb.Name = "HL";
            hibb.SetAttrs("Width2,ColorBlack");
            FormulaData lowbb = boll - P1 * STDP(CLOSE, BBN);
            lowbb.Name = "LL";
            lowbb.SetAttrs("Width2,ColorBlack");
            FormulaData hibb2 = boll + P2 * STDP(CLOSE, BBN);
            hibb2.Name = "HL2";
            hibb2.SetAttrs("Width2,ColorBlack");
            FormulaData lowbb2 = boll - P2 * STDP(CLOSE, BBN);
            lowbb2.Name = "LL2";
            lowbb2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(boll, false);
            SETTEXTVISIBLE(hibb, false);
            SETTEXTVISIBLE(lowbb, false);
            SETTEXTVISIBLE(hibb2, false);
            SETTEXTVISIBLE(lowbb2, false);
 


            // Midpoint of the range; a 9-bar high of 110 and low of 90 give 100.
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");

            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");

            // The negative offset shifts the close the other way from the positive REF lags used
            // elsewhere, by KIJUNPERIOD bars.
            FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, 0 - KIJUNPERIOD));
            chikou.Name = "Chikou";
        
            chikou.SetAttrs("ColorBlack");

            // These min, max and comparison series are named but not returned; the min and max
            // feed the DALDARA 3 colouring.
            FormulaData mntk = MIN(tenkan, kijun);
            mntk.Name = "MnTK";

            FormulaData mxtk = MAX(tenkan, kijun);
            mxtk.Name = "MxTK";

            FormulaData bltk = (tenkan >= kijun);
            bltk.Name = "BLTK";

            FormulaData brtk = (tenkan < kijun);
            brtk.Name = "BRTK";

            // Senkou A is the Tenkan/Kijun average, shifted by a positive REF of KIJUNPERIOD bars.
            FormulaData senkou1 = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            senkou1.Name = "SenkouA";
            senkou1.SetAttrs("colorBlue");

            // Midpoint over 2*KIJUNPERIOD bars, then shifted by KIJUNPERIOD like Senkou A.
            FormulaData senkou2 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            senkou2.Name = "SenkouB";
            senkou2.SetAttrs("Colorred");

            FormulaData mnsa = MIN(senkou1, senkou2);
            mnsa.Name = "MnSAB";

            FormulaData mxsa = MAX(senkou1, senkou2);
            mxsa.Name = "MxSAB";

            FormulaData blsa = (senkou1 >= senkou2);
            blsa.Name = "BLSAB";

            FormulaData brsa = (senkou1 < senkou2);
            brsa.Name = "BRSAB";
            #region CloudLayers

            // The two cloud layers use strict comparisons, so bars where Senkou A equals Senkou B
            // get no fill.
            FormulaData cloud = FILLRGN(senkou1 > senkou2, senkou1, senkou2);
            cloud.SetAttrs("Brush#300000FF");

            FormulaData cloud2 = FILLRGN(senkou2 > senkou1, senkou1, senkou2);
            cloud2.SetAttrs("Brush#30FF0000");

            // The same pair of fills as above, applied between Tenkan and Kijun; equal values are
            // left unfilled.
            FormulaData cloud3 = FILLRGN(tenkan > kijun, tenkan, kijun);
            cloud3.SetAttrs("Brush#3500FFFF");

            FormulaData cloud4 = FILLRGN(kijun > tenkan, tenkan, kijun);
            cloud4.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(senkou1, false);
            SETTEXTVISIBLE(senkou2, false);
            #endregion

 


 


            // A 3-bar typical-price average lagged one bar; DD1 lags it once more, so DD1 at bar n
            // equals DD at bar n-1.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // A 15-bar typical-price average with the same one-bar lag; it is only plotted and
            // feeds no condition.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

 
             
            // PLmx and PLmn bound the DD/DD1 strip that DALDARA 2 tests the close against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";


            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            #region PL_Dot_Layers

            // Fills between DD and DD1 in one brush while DD is above DD1 and in another while it
            // is below; bars with equal values are left unfilled.
            FormulaData DDlayer1 = FILLRGN(DD > DD1, DD, DD1);
            DDlayer1.SetAttrs("Brush#5000FF00");

            FormulaData DDlayer2 = FILLRGN(DD < DD1, DD, DD1);
            DDlayer2.SetAttrs("Brush#80008000");


            // A close equal to the previous close counts as up, because Closeup uses >= and
            // CloseDn uses <.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";


            // Each AA series redraws the bar only where its condition holds and is NaN elsewhere,
            // so within one DALDARA mode at most one series paints a bar. A white body marks an up
            // close and a filled body a down close; red is below the reference, blue at or above
            // it.
            FormulaData AA1 = IF(DALDARA==1 & CLOSE<DD & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1 & CLOSE < DD & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF(DALDARA==1 & CLOSE>=DD & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA==1 & CLOSE>=DD & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



            // In mode 2 a close below PLmn is red and a close at or above PLmx is blue. When DD
            // equals DD1, PLmn equals PLmx and the gold range is empty.
            FormulaData AA5 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA7 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // ; a close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 3 repeats the mode 2 scheme with the Tenkan/Kijun minimum and maximum in place
            // of PLmn/PLmx.
            FormulaData AA11 = IF(DALDARA == 3 & CLOSE < mntk & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA12 = IF(DALDARA == 3 & CLOSE < mntk & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Example: Tenkan 100 and Kijun 104 make mxtk 104, so a close of 105 after 103 meets
            // AA13 and draws a white body with a blue outline.
            FormulaData AA13 = IF(DALDARA == 3 & CLOSE >= mxtk & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 3 & CLOSE >= mxtk & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Likewise a close exactly on the Tenkan/Kijun minimum, below the maximum, is gold
            // in DALDARA 3.
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= mntk & CLOSE < mxtk & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= mntk & CLOSE < mxtk & CloseDn, STOCK, double.NaN);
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
            #endregion

            // The package holds 35 series. Helpers such as PLmx, PLmn, Closeup and CloseDn are not
            // in it; they only feed the conditions above.
            return new FormulaPackage(
                     new FormulaData[]{
                         boll, hibb, lowbb, hibb2, lowbb2,
                         tenkan, kijun, chikou,
                         senkou1, senkou2,
                         cloud,cloud2,cloud3,cloud4,
                         DD, DD1, WD,
                         DDlayer1, DDlayer2,
                         AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,
                         AA11,AA12,AA13,AA14,AA15,AA16,
                     },
                     "");
        }

    }
}
