/*
 * Builds one chart formula. It draws a typical-price band with two standard-deviation envelopes,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them, and two
 * lagged typical-price averages. It also scores each bar's balance of buying and selling pressure
 * and turns twenty EMAs of that score into 0/1 flags. The DALDARA parameter picks which family of
 * rules paints the price bars. The constructor registers the parameters, and Run reads the
 * parameter fields, builds every series from the data provider it is given and returns the
 * drawable series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Functions such as MA, REF, HHV, FILLRGN and IF are called without qualification inside Run,
    /// so they come from the FormulaBase base class.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_BoP_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        #region Parameters

        /// <summary>
        /// Lookback for Tenkan, the midpoint of the highest high and lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used three ways in Run: as the Kijun lookback, as the forward offset for Chikou, and as
        /// the shift applied to both Senkou lines. SenkouB's high-low range also spans twice this
        /// value.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Acts as a switch: 0 makes Chikou NaN on every bar, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// One lookback shared by the MID average and by the standard deviation that sets the
        /// envelope widths.
        /// </summary>
        public double BBN;
        public double P1;
        /// <summary>
        /// Multiplier for the outer envelope (HL2, LL2). The default 2 doubles the inner distance.
        /// </summary>
        public double P2;
        /// <summary>
        /// Selects the bar-painting family: 1 uses AA1 to AA4, 2 to 21 use AA5 to AA8, 22 uses AA9
        /// to AA14, and 23 or 24 use AA15 to AA20.
        /// </summary>
        public double DALDARA;
        #endregion

        /// <summary>
        /// Only registers parameters. No series are built until Run is called.
        /// </summary>
        public DALDARA_HK_BoP_5_Thru_100_IC_BB60_PL_Dots() : base()
         {
            // Each call takes a name, a default, a minimum and a maximum. DALDARA 0 is allowed but
            // matches no colouring series, so the price bars stay unpainted.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.PARAM);
            // The default of 26 gives SenkouB a 52-bar high-low range.
            AddParam("KijunPeriod", "26",  "0", "200", "", FormulaParamType.PARAM);
            // Range 0 to 1, matching the switch test in Run.
            AddParam("Chikou_Plt", "0",  "0", "1", "", FormulaParamType.PARAM);
            // The minimum of 20 keeps the average and the deviation from being taken over very few
            // bars.
            AddParam("BBN", "60",  "20", "100", "", FormulaParamType.PARAM);
            AddParam("P1", "1",  ".8", "2", "", FormulaParamType.PARAM);
            // The ranges of P1 and P2 touch, so the outer envelope can sit inside the inner one
            // only when P1 is set above P2.
            AddParam("P2", "2",  "1.8", "3", "", FormulaParamType.PARAM);
             AddParam("DALDARA", "2", "0", "24", "", FormulaParamType.PARAM);

              
         }
        /// <summary>
        /// Builds every series in order, because later series refer to earlier ones. The package
        /// lists only the drawable outputs, so intermediate series such as BOP and the flags are
        /// not returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			// Assigned first, before any price series below is referenced.
			this.DataProvider = DP;

			// The average of typical price over BBN bars, read one bar back, so a bar's band
			// centre does not include that bar.
			var MID = (REF(MA((H + L + C) / 3,BBN), 1));
			     MID.Name = "MID";
                 MID.SetAttrs("Width3,ColorBlue");
			// The deviation is taken on the close, not on typical price, and it is not lagged the
			// way MID is. For example, with MID 100, deviation 2 and P1 1, HL is 102 and LL is 98.
			var HL = (MID + (P1 * STDP(CLOSE, (BBN))));
			     HL.Name = "HL";
			     HL.SetAttrs("Width2,ColorBlack");  
		    var LL = (MID - (P1 * STDP(CLOSE, (BBN))));
			     LL.Name = "LL";
			     LL.SetAttrs("Width2,ColorBlack"); 
		    // With the same numbers and P2 2, HL2 is 104 and LL2 is 96.
		    var HL2 = (MID + (P2 * STDP(CLOSE, (BBN))));
			     HL2.Name = "HL2";
			     HL2.SetAttrs("Width2,ColorBlack");  
		    var LL2 = (MID - (P2 * STDP(CLOSE, (BBN))));
			     LL2.Name = "LL2";
			     LL2.SetAttrs("Width2,ColorBlack"); 
               SETTEXTVISIBLE(MID, false);
                SETTEXTVISIBLE(HL, false);
                SETTEXTVISIBLE(LL, false);
                SETTEXTVISIBLE(HL2, false);
                SETTEXTVISIBLE(LL2, false);

            // For example, a highest high of 110 and a lowest low of 100 over the period give a
            // Tenkan of 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads the close KIJUNPERIOD bars later. Each close is
            // therefore drawn that many bars back, and the last KIJUNPERIOD bars have no later
            // close to show.
            var Chikou = (IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper of the two lines on each bar. The DALDARA 23
            // and 24 rules test the close against them.
            var MnTK = (MIN(Tenkan, Kijun));
            MnTK.Name = "MnTK";
            var MxTK = (MAX(Tenkan, Kijun));
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            // The midpoint of Tenkan and Kijun, taken KIJUNPERIOD bars back.
            BRTK.Name = "BRTK"; var SenkouA = (REF((Tenkan + Kijun) / 2, KIJUNPERIOD));
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The midpoint of a range twice as long as Kijun's, shifted by the same KIJUNPERIOD
            // bars as SenkouA so the two cloud edges stay aligned.
            var SenkouB = (REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD));
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            var MnSAB = (MIN(SenkouA, SenkouB));
            MnSAB.Name = "MnSAB";
            var MxSAB = (MAX(SenkouA, SenkouB));
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // The two cloud fills use strict opposite conditions, so bars where SenkouA equals
            // SenkouB get neither shade.
            var SenkouA_SenkouB = (FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB));
            SenkouA_SenkouB.SetAttrs("Brush#300000FF");

            var SenkouB_SenkouA = (FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB));
            SenkouB_SenkouA.SetAttrs("Brush#30FF0000");

            // The same split applies to the Tenkan/Kijun ribbon, and a bar where the two lines are
            // equal is left unshaded.
            var Tenkan_Kijun = (FILLRGN(Tenkan > Kijun, Tenkan, Kijun));
            Tenkan_Kijun.SetAttrs("Brush#3500FFFF");

            var Kijun_Tenkan = (FILLRGN(Kijun > Tenkan, Tenkan, Kijun));
            Kijun_Tenkan.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average lagged one bar. DD1R lags it one more bar, and
            // PLmx and PLmn form the band between the two that DALDARA 22 tests against.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs(@"Width2,ColorDarkGreen");

            var DD1R = REF(DD, 1);
            DD1R.Name = "DD1R";
            DD1R.SetAttrs(@"Width2,ColorDarkGreen");

            // A 15-bar version of DD, lagged one bar in the same way. It is only plotted and feeds
            // no rule.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs(@"Width3,ColorRed");


            // PLmx and PLmn are equal when DD has not moved from the previous bar, which makes the
            // DALDARA 22 band zero-width.
            var PLmx = (MAX(DD, DD1R));
            PLmx.Name = "PLmx"; 
            var PLmn = (MIN(DD, DD1R));
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1R, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and its one-bar lag, using separate brushes for rising and falling
            // DD. Equal values get no shade.
            var DDColrFillup = (FILLRGN(DD > DD1R, DD, DD1R));
            DDColrFillup.SetAttrs("Brush#5000FF00" );

            var DDColrFillDn = (FILLRGN(DD < DD1R, DD, DD1R));
            DDColrFillDn.SetAttrs("Brush#80008000" );


            // Replaces a zero bar range with a tiny divisor, so the ratios below never divide by
            // zero.
            var THL = (IF(H - L == 0, .00001, H - L));
            THL.Name = "THL";
            // Each ratio measures a distance as a fraction of the bar's range. When the range is
            // nonzero, the open ratios sum to 1, and so do the close ratios.
            var BuRBoO = ((H - O) / THL);
            BuRBoO.Name = "BuRBoO";
            var BeRBoO = ((O - L) / THL);
            BeRBoO.Name = "BeRBoO";
            var BuRBoC = ((C - L) / THL);
            BuRBoC.Name = "BuRBoC";
            var BeRBoC = ((H - C) / THL);
            BeRBoC.Name = "BeRBoC";
            // Body ratios. A rising bar fills only the bullish term and any other bar fills only
            // the bearish one. When close equals open, both terms are 0.
            var BuRBoOC = (IF(C > O, (C - O) / THL, 0));
            BuRBoOC.Name = "BuRBoOC";
            var BeRBoOC = (IF(C > O, 0, (O - C) / THL));
            BeRBoOC.Name = "BeRBoOC";
            // The average of the three bullish ratios minus the average of the three bearish ones.
            // For O=10, H=12, L=9, C=11, the range is 3 and BOP is (2/3+2/3+1/3)/3 − (1/3+1/3+0)/3
            // = 1/3.
            var BOP = (((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3));
            BOP.Name = "BOP";

            // Twenty flags, each 1 when an EMA of BOP is at or above zero. The periods step by 5
            // from 5 to 100, so A(k) uses period 5k.
            var A1 = (IF(EMA(BOP, 5) >= 0, 1, 0));
            A1.Name = "A1";
            var A2 = (IF(EMA(BOP, 10) >= 0, 1, 0));
            A2.Name = "A2";
            var A3 = (IF(EMA(BOP, 15) >= 0, 1, 0));
            A3.Name = "A3";
            var A4 = (IF(EMA(BOP, 20) >= 0, 1, 0));
            A4.Name = "A4";
            var A5 = (IF(EMA(BOP, 25) >= 0, 1, 0));
            A5.Name = "A5";
            var A6 = (IF(EMA(BOP, 30) >= 0, 1, 0));
            A6.Name = "A6";
            var A7 = (IF(EMA(BOP, 35) >= 0, 1, 0));
            A7.Name = "A7";
            var A8 = (IF(EMA(BOP, 40) >= 0, 1, 0));
            A8.Name = "A8";
            var A9 = (IF(EMA(BOP, 45) >= 0, 1, 0));
            A9.Name = "A9";
            var A10 = (IF(EMA(BOP, 50) >= 0, 1, 0));
            A10.Name = "A10";
            var A11 = (IF(EMA(BOP, 55) >= 0, 1, 0));
            A11.Name = "A11";
            var A12 = (IF(EMA(BOP, 60) >= 0, 1, 0));
            A12.Name = "A12";
            var A13 = (IF(EMA(BOP, 65) >= 0, 1, 0));
            A13.Name = "A13";
            var A14 = (IF(EMA(BOP, 70) >= 0, 1, 0));
            A14.Name = "A14";
            var A15 = (IF(EMA(BOP, 75) >= 0, 1, 0));
            A15.Name = "A15";
            var A16 = (IF(EMA(BOP, 80) >= 0, 1, 0));
            A16.Name = "A16";
            var A17 = (IF(EMA(BOP, 85) >= 0, 1, 0));
            A17.Name = "A17";
            var A18 = (IF(EMA(BOP, 90) >= 0, 1, 0));
            A18.Name = "A18";
            var A19 = (IF(EMA(BOP, 95) >= 0, 1, 0));
            A19.Name = "A19";
            var A20 = (IF(EMA(BOP, 100) >= 0, 1, 0));
            A20.Name = "A20";

            // Counts how many of the twenty EMAs are non-negative, from 0 to 20.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
            Total.Name = "Total";
            Total.SetAttrs(@"Width3,ColorBlack");

            var TotalA = (MA(Total, 5));
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(@"Width3,ColorRed");

            // Direction of the count versus the previous bar. For example, Total going from 12 to
            // 14 gives 1, 14 to 12 gives −1, and an unchanged Total gives 0.
            var BSL = (IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)));
            BSL.Name = "BSL";

            // An unchanged close counts as up, because the test is >=. Every bar with a previous
            // close therefore lands in exactly one of Closeup and CloseDn.
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Only DALDARA = 1 enables AA1 to AA4. The two reset conditions fire on the first bar
            // where BSL turns to 1 or to -1, which is the bar where it differs from the previous
            // bar's value.
            var AA1 = (IF((DALDARA == 1) & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & Closeup, STOCK, double.NaN));
            AA1.Name = "AA1";
            AA1.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = (IF((DALDARA == 1) & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & CloseDn, STOCK, double.NaN));
            AA2.Name = "AA2";
            AA2.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 swap the two arguments, so the turn to 1 comes first.
            var AA3 = (IF((DALDARA == 1) & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & Closeup, STOCK, double.NaN));
            AA3.Name = "AA3";
            AA3.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            var AA4 = (IF((DALDARA == 1) & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & CloseDn, STOCK, double.NaN));
            AA4.Name = "AA4";
            AA4.SetAttrs(@"width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // For DALDARA values 2 to 21 this chain uses flag A(DALDARA-1). For example, DALDARA = 5 reads A4,
            // the 20-period EMA. DALDARA holds a single value, so at most one branch can match. Any
            // other DALDARA falls through to NaN, which leaves the bar unpainted by this series.
            var AA5 = (IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA5.Name = "AA5";
            AA5.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = (IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This series mirrors AA5 and AA6 with the flag at 1, so for one DALDARA value the four
            // series AA5 to AA8 split every bar by flag state and close direction.
            var AA7 = (IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = (IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With DALDARA = 22 the close is judged against the band between the current and previous
            // DD values. A close equal to PLmn while PLmn < PLmx matches none of AA9 to AA14.
            var AA9 = (IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN));
            AA9.Name = "AA9";
            AA9.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA10 = (IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN));
            AA10.Name = "AA10";
            AA10.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORRed");
            var AA11 = (IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN));
            AA11.Name = "AA11";
            AA11.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA12 = (IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN));
            AA12.Name = "AA12";
            AA12.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA13 = (IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN));
            AA13.Name = "AA13";
            AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA14 = (IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN));
            AA14.Name = "AA14";
            AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 paints only closes below the lower of Tenkan and Kijun. DALDARA 24 paints closes
            // at or above the upper one and closes strictly between the two.
            var AA15 = (IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN));
            AA15.Name = "AA15";
            AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA16 = (IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN));
            AA16.Name = "AA16";
            AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA17 = (IF(DALDARA == 24 & CLOSE >= MxTK & Closeup, STOCK, double.NaN));
            AA17.Name = "AA17";
            AA17.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA18 = (IF(DALDARA == 24 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN));
            AA18.Name = "AA18";
            AA18.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA19 = (IF(DALDARA == 24 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN));
            AA19.Name = "AA19";
            AA19.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA20 = (IF(DALDARA == 24 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN));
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

            // Every AA series is NaN except on the bars it paints, so the twenty series can share
            // one chart without overlap for a given DALDARA.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, SenkouA_SenkouB, SenkouB_SenkouA, Tenkan_Kijun, Kijun_Tenkan, DD, DD1R, WD, DDColrFillup, DDColrFillDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");

        }
        /// <summary>
        /// A fixed name for the formula, independent of the parameters.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description
        {
            get
            {
                // A fixed verbatim string that is not built from the parameter values, so edits to
                // the rules in Run do not change it. The doubled quote inside stands for a single
                // quote character.
                return
@"Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.

Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.

DALDARA Colors the price bars depending on the line based on the indicator ""HK_4_MA_Rank_Buttered_10X_Binary
Hollow bars are UP Bars
Solid Bars are DOWN Bars 
Blue bars are a Bullish indicator
Red Bars are a Bearish indicator

DALDARA ==1 a Weighted Concensus
DALDARA ==2 a General Concensus
DALDARA ==3 is the Fastest rank
DALDARA == 12 is the Slowest rank

As each higher line the fastest MA is replaced and a slower MA is added

The Ichimoku Couds are colored to include the Tenkan Line & Kijun Line
The Bollinger Bands are based on the 60 period PL Dot, with St Deviations at 1 & 2
The PL Dots are the Typical price offset by a bar , EMA's are 3,15,60

";
}}
    }
}
