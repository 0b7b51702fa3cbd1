/*
 * Computes the series for a price chart: a band around a lagged typical-price average,
 * Ichimoku-style lines with shaded regions, short pivot lines, and an impulse reading built from
 * the slopes of a 13-bar EMA and the MACD histogram. Run works top to bottom: it reads the public
 * parameter fields, builds each series from the provider's bars, names and styles it, and hides
 * value text on most of them. It returns everything in one package. The DALDARA field then picks
 * which of three rule sets recolours the price bars. Every colouring series is NaN wherever its
 * conditions fail.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Elder_Impulse_IC_BB60_PL_Dot : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Lookback length for both the band's average and its population standard deviation.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multipliers on the standard deviation: PZ1 sets the inner band pair and PZ2 the outer
        /// pair.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Besides setting the Kijun length, KIJUNPERIOD is also the forward and backward shift for
        /// the Senkou and Chikou lines, and it is doubled for the SenkouB range.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// When this is 0, Chikou is NaN on every bar; any other value draws the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;

        public DALDARA_HK_Elder_Impulse_IC_BB60_PL_Dot()
        {
            AddParam("BBN", "60", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
            // DALDARA picks the bar colouring: 1 uses the impulse reading, 2 the pivot lines, 3 the
            // Tenkan/Kijun position; 0 leaves every coloured bar series empty.
            AddParam("DALDARA", "1", "0", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the price series used below (H, L, C, CLOSE, STOCK) come from
            // the provider passed in.
            DataProvider = DP;
            // Shifted one bar, so each bar's midline uses only earlier bars. With BBN 60, bar 100
            // gets the mean typical price of bars 40 to 99.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted like MID. Example: MID 100, STDP 2, PZ1 1 and PZ2
            // 2 give HL 102, LL 98, HL2 104 and LL2 96.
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

            // The band lines are drawn, but their value labels are switched off.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the range over the period. A highest high of 110 and a lowest low of 100
            // over 9 bars gives 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative shift reads the close KIJUNPERIOD bars ahead, so the line plots price
            // back in time. The last KIJUNPERIOD bars have no later close to read.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK hold the lower and upper of Tenkan and Kijun. The cloud fills and DALDARA
            // mode 3 test against these instead of either line alone.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // The mean of Tenkan and Kijun, pushed KIJUNPERIOD bars forward, so each bar shows the
            // value from KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of a range twice the Kijun length (52 bars with 26), shifted forward by the
            // same amount as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Shades the gap from the lower of Tenkan/Kijun up to the top of the Senkou cloud,
            // only where both lines sit wholly above it. CloudR1 mirrors this case below the
            // cloud.
            FormulaData CloudG1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CloudG1.SetAttrs("Brush#307FFF00");
            FormulaData CloudR1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CloudR1.SetAttrs("Brush#30F4A460");
            // The two fills split on which Senkou line is higher. Where the lines are equal,
            // neither fills.
            FormulaData CloudG2 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CloudG2.SetAttrs("Brush#300000FF");
            FormulaData CloudR2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CloudR2.SetAttrs("Brush#30FF0000");
            // The same split, applied to Tenkan against Kijun.
            FormulaData CloudG3 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CloudG3.SetAttrs("Brush#3500FFFF");
            FormulaData CloudR3 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CloudR3.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);



            // DD is a 3-bar typical-price average shifted back one bar, and DD1 is DD one bar
            // earlier. Their max and min form the pivot band used by DALDARA mode 2.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is drawn as a line only. None of the colouring rules use it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorDarkRed");
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Green shading where DD rose from its previous value and red where it fell. Equal
            // values leave no shading.
            FormulaData PLG = FILLRGN(DD > DD1, DD, DD1);
            PLG.SetAttrs("Brush#5000FF00");
            FormulaData PLR = FILLRGN(DD < DD1, DD, DD1);
            PLR.SetAttrs("Brush#80008000");

            FormulaData EMA13 = EMA(C, 13);
            EMA13.Name = "EMA13";
            // The histogram comes from the platform's MACD formula, called by expression string.
            FormulaData MacdHist = FML("MACD(12,26,9)[HIST]");
            MacdHist.Name = "MacdHist";
            // Up needs both the EMA and the histogram to rise against the prior bar. Down needs
            // both to fall.
            FormulaData Up = (EMA13 > REF(EMA13, 1)) & (MacdHist > REF(MacdHist, 1));
            Up.Name = "Up";
            Up.SetAttrs("Width2,ColorGreen");
            FormulaData Down = (EMA13 < REF(EMA13, 1)) & (MacdHist < REF(MacdHist, 1));
            Down.Name = "Down";
            Down.SetAttrs("Width2,ColorRed");
            // Neutral covers every other bar. For example, a rising EMA with a falling histogram
            // is neutral, and so is a flat EMA.
            FormulaData Neutral = NOT(Up) & NOT(Down);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlue");
            // An unchanged close counts as Closeup, so for ordinary bars the two flags split every
            // bar between them.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Each AA series carries the price bar only where its mode, state and close direction
            // all match, and NaN elsewhere. Under DALDARA 1, one series draws each bar in red, blue or
            // gold.
            FormulaData AA1 = IF((DALDARA == 1) & (Down == 1) & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF((DALDARA == 1) & (Down == 1) & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF((DALDARA == 1) & (Up == 1) & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & (Up == 1) & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData AA5 = IF((DALDARA == 1) & (Neutral == 1) & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF((DALDARA == 1) & (Neutral == 1) & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 2 treats a close below the lower pivot line as red and a close at or above the
            // upper line as blue. A close between the two lines (or on PLmn) is gold.
            FormulaData AA7 = IF((DALDARA == 2) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF((DALDARA == 2) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA9 = IF((DALDARA == 2) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 2) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA11 = IF((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 uses red, blue and gold zones like mode 2, but measured against the lower and
            // upper of Tenkan and Kijun; a close exactly on the lower line is gold.
            FormulaData AA13 = IF((DALDARA == 3) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA14 = IF((DALDARA == 3) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA15 = IF((DALDARA == 3) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((DALDARA == 3) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA17 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The eighteen coloured bar series are drawn without value labels.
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
            // The series go into the package in this order: band, Ichimoku lines and fills,
            // pivots, impulse flags, then the eighteen bar series. The impulse flags are returned
            // as drawable series too.
            return (new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CloudG1, CloudR1, CloudG2, CloudR2, CloudG3, CloudR3, DD, DD1, WD, PLG, PLR, Up, Down, Neutral, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, ""));
         }

        public override string LongName
        {
            // The display name returned to the platform.
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
