/*
 * Builds one price-chart overlay and returns all of its plotted series in a single FormulaPackage.
 * Run first draws bands around a lagged typical-price average. It then builds the Tenkan/Kijun
 * lines with their shifted Senkou cloud, and a 3-bar and 15-bar typical-price pair with a shaded
 * strip between DD and DD1. Finally it derives fourteen fast-to-slow RSI ratios and uses the
 * DALDARA parameter to pick which of twenty conditional series colour the price bars. Run reads
 * its settings from the public fields named after the parameters that the constructor declares.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Files the formula under the "HK" category.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_2RSI_Diff_Guppy_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{       
        /// <summary>
        /// Bar window for the Tenkan line's high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun window. It is also the forward shift of both Senkou lines, the Chikou offset, and
        /// half the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// 0 makes Chikou NaN on every bar; any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Window for both the lagged typical-price average and the CLOSE standard deviation of the
        /// bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner band pair HL/LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer band pair HL2/LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Colouring mode. It is compared by exact equality, so a fractional value such as 2.5
        /// matches no mode and leaves every colouring series NaN.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Each AddParam gives a name, a default, a lower limit and an upper limit, in that order.
        /// For example, TenkanPeriod defaults to 9 within 0 to 100.
        /// </summary>
        public DALDARA_HK_2RSI_Diff_Guppy_IC_BB60_PL_Dots()
		 : base()
		{
            this.AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Decimal);
            this.AddParam("KijunPeriod", "26", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.Decimal);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Decimal);
            this.AddParam("BBN", "60", "20", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Decimal);
            this.AddParam("P1", "1", ".8", "2", "", JalveVel.Edge.Scripting.FormulaParamType.Decimal);
            this.AddParam("P2", "2", "1.8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Decimal);
            // DALDARA picks the bar-colouring mode, from 1 to 17. Mode 1 uses TotalDiff, modes 2 to 15
            // use one Diff ratio each, 16 uses the DD/DD1 strip, and 17 uses the Tenkan/Kijun
            // range.
            this.AddParam("DALDARA", "2", "1", "17", "", JalveVel.Edge.Scripting.FormulaParamType.Decimal);
        }           		
     
		/// <summary>
		/// The provider is assigned before any price series (H, L, C, OPEN, CLOSE) is used below.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
         
            //---- BB ----
            JalveVel.Edge.Scripting.FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of typical price (H+L+C)/3, taken from the previous bar
            // through REF(..., 1).
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");

            // Bands sit P1 or P2 population standard deviations of CLOSE either side of MID. For
            // example, MID 100, STDP 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            JalveVel.Edge.Scripting.FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            // Hides the value labels of the band lines; the lines themselves are still returned.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //---- Ichimoku ----
            JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Kijun, like Tenkan above, is the midpoint of the highest high and lowest low over
            // its window. With a 9-bar high of 110 and low of 100, Tenkan is 105.
            JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

            // With the default CHIKOU_PLT of 0 this series is NaN throughout. Otherwise it is
            // CLOSE referenced with the negated Kijun period.
            JalveVel.Edge.Scripting.FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun range whichever line
            // is on top; mode 17 tests the close against them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // SenkouA averages Tenkan and Kijun, and REF moves it by KIJUNPERIOD bars.
            JalveVel.Edge.Scripting.FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high/low midpoint over twice the Kijun window (52 bars at the default
            // 26), moved by the same KIJUNPERIOD.
            JalveVel.Edge.Scripting.FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

            // Shades between the Senkou lines where A is above B. SAB02 shades where A is below,
            // so bars where they are equal get no fill.
            FormulaData SAB01 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            SAB01.SetAttrs("Brush#300000FF");
            FormulaData SAB02 = FILLRGN(SenkouA < SenkouB, SenkouA, SenkouB);
            SAB02.SetAttrs("Brush#30FF0000");

            // Shades between Tenkan and Kijun. TK01 covers Tenkan above, TK02 covers Kijun above,
            // and equal bars stay unfilled.
            FormulaData TK01 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TK01.SetAttrs("Brush#3500FFFF");
            FormulaData TK02 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TK02.SetAttrs("Brush#30FF00FF");


            // Label hiding for the Ichimoku lines; fills have no label call.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            //---- PL ----
            JalveVel.Edge.Scripting.FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar earlier. Since DD is already lagged one bar, DD1 reflects the
            // 3-bar average ending two bars back.
            JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price average over 15 bars; it is plotted only and no
            // condition reads it.
            JalveVel.Edge.Scripting.FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the top and bottom of the DD/DD1 strip that mode 16 classifies the
            // close against.
            JalveVel.Edge.Scripting.FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            JalveVel.Edge.Scripting.FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PL01 fills where DD is above DD1 and PL02 where it is below; equal values leave the
            // strip unfilled.
            FormulaData PL01 = FILLRGN(DD > DD1, DD, DD1);
            PL01.SetAttrs("Brush#5000FF00");
            FormulaData PL02 = FILLRGN(DD < DD1, DD, DD1);
            PL02.SetAttrs("Brush#80008000");


            //---- DALDARA ----
            FormulaData Price = (OPEN + CLOSE) / 2; Price.Name = "Price";

            // Twenty-four RSIs on the open/close midpoint, with periods from 3 up to 240, feed the
            // Diff ratios below.
            FormulaData RSIA = RSI(Price, 3); RSIA.Name = "RSIA";
            FormulaData RSIB = RSI(Price, 5); RSIB.Name = "RSIB";
            FormulaData RSIC = RSI(Price, 8); RSIC.Name = "RSIC";
            FormulaData RSID = RSI(Price, 10); RSID.Name = "RSID";
            FormulaData RSIE = RSI(Price, 12); RSIE.Name = "RSIE";
            FormulaData RSIF = RSI(Price, 15); RSIF.Name = "RSIF";
            FormulaData RSIG = RSI(Price, 20); RSIG.Name = "RSIG";
            FormulaData RSIH = RSI(Price, 25); RSIH.Name = "RSIH";
            FormulaData RSII = RSI(Price, 30); RSII.Name = "RSII";
            FormulaData RSIJ = RSI(Price, 32); RSIJ.Name = "RSIJ";
            FormulaData RSIK = RSI(Price, 35); RSIK.Name = "RSIK";
            FormulaData RSIL = RSI(Price, 40); RSIL.Name = "RSIL";
            FormulaData RSIM = RSI(Price, 45); RSIM.Name = "RSIM";
            FormulaData RSIN = RSI(Price, 48); RSIN.Name = "RSIN";
            FormulaData RSIO = RSI(Price, 50); RSIO.Name = "RSIO";
            FormulaData RSIP = RSI(Price, 60); RSIP.Name = "RSIP";
            FormulaData RSIQ = RSI(Price, 80); RSIQ.Name = "RSIQ";
            FormulaData RSIR = RSI(Price, 100); RSIR.Name = "RSIR";
            FormulaData RSIS = RSI(Price, 120); RSIS.Name = "RSIS";
            FormulaData RSIT = RSI(Price, 140); RSIT.Name = "RSIT";
            FormulaData RSIU = RSI(Price, 160); RSIU.Name = "RSIU";
            FormulaData RSIV = RSI(Price, 180); RSIV.Name = "RSIV";
            FormulaData RSIW = RSI(Price, 200); RSIW.Name = "RSIW";
            FormulaData RSIX = RSI(Price, 240); RSIX.Name = "RSIX";


            // Each Diff divides a faster RSI by a slower one, so a value below 1 means the fast
            // RSI is under the slow one. For example, RSI(3) 40 and RSI(12) 50 give Diff1 0.8.
            FormulaData Diff1 = RSIA / RSIE; Diff1.Name = "Diff1";
            FormulaData Diff2 = RSIB / RSIG; Diff2.Name = "Diff2";
            FormulaData Diff3 = RSIC / RSIJ; Diff3.Name = "Diff3";
            FormulaData Diff4 = RSID / RSIL; Diff4.Name = "Diff4";
            FormulaData Diff5 = RSIE / RSIN; Diff5.Name = "Diff5";
            FormulaData Diff6 = RSIF / RSIP; Diff6.Name = "Diff6";
            FormulaData Diff7 = RSIG / RSIQ; Diff7.Name = "Diff7";
            FormulaData Diff8 = RSIH / RSIR; Diff8.Name = "Diff8";
            FormulaData Diff9 = RSII / RSIS; Diff9.Name = "Diff9";
            FormulaData Diff10 = RSIK / RSIT; Diff10.Name = "Diff10";
            FormulaData Diff11 = RSIL / RSIU; Diff11.Name = "Diff11";
            FormulaData Diff12 = RSIM / RSIV; Diff12.Name = "Diff12";
            FormulaData Diff13 = RSIO / RSIW; Diff13.Name = "Diff13";
            FormulaData Diff14 = RSIP / RSIX; Diff14.Name = "Diff14";

            // Plain mean of the fourteen ratios, each weighted equally; mode 1 compares it with
            // its own previous bar.
            FormulaData TotalDiff = (Diff1 + Diff2 + Diff3 + Diff4 + Diff5 + Diff6 + Diff7 + Diff8 + Diff9 + Diff10 + Diff11 + Diff12 + Diff13 + Diff14) / 14; TotalDiff.Name = "TotalDiff";

            // For each bar these two are complementary: a close equal to the previous one counts
            // as up. The up case selects a white brush with a coloured outline, and the down case
            // fills the bar with the colour.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";

            // Mode 1 splits every bar four ways. A falling TotalDiff is red and a rising or
            // unchanged one is green, each hollow-white on up closes and filled on down closes.
            // Each series yields STOCK only where its test holds and NaN elsewhere.
            FormulaData AA1 = IF((DALDARA == 1) & (TotalDiff < REF(TotalDiff, 1)) & (Closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA2 = IF((DALDARA == 1) & (TotalDiff < REF(TotalDiff, 1)) & (CloseDn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF((DALDARA == 1) & (TotalDiff >= REF(TotalDiff, 1)) & (Closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF((DALDARA == 1) & (TotalDiff >= REF(TotalDiff, 1)) & (CloseDn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");


            // Modes 2 to 15 each test one ratio, Diff(DALDARA-1), against 1. For example, DALDARA 7 uses
            // Diff6 = RSI(15) / RSI(60). Since DALDARA holds one value, at most one branch of the
            // chain can match. Any other mode yields NaN.
            FormulaData AA5 = IF((DALDARA == 2) & (Diff1 < 1) & (Closeup), STOCK, IF((DALDARA == 3) & (Diff2 < 1) & (Closeup), STOCK, IF((DALDARA == 4) & (Diff3 < 1) & (Closeup), STOCK, IF((DALDARA == 5) & (Diff4 < 1) & (Closeup), STOCK, IF((DALDARA == 6) & (Diff5 < 1) & (Closeup), STOCK, IF((DALDARA == 7) & (Diff6 < 1) & (Closeup), STOCK, IF((DALDARA == 8) & (Diff7 < 1) & (Closeup), STOCK, IF((DALDARA == 9) & (Diff8 < 1) & (Closeup), STOCK, IF((DALDARA == 10) & (Diff9 < 1) & (Closeup), STOCK, IF((DALDARA == 11) & (Diff10 < 1) & (Closeup), STOCK, IF((DALDARA == 12) & (Diff11 < 1) & (Closeup), STOCK, IF((DALDARA == 13) & (Diff12 < 1) & (Closeup), STOCK, IF((DALDARA == 14) & (Diff13 < 1) & (Closeup), STOCK, IF((DALDARA == 15) & (Diff14 < 1) & (Closeup), STOCK, double.NaN)))))))))))))); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Same per-mode ratio chain as AA5, but for down closes, drawn filled red.
            FormulaData AA6 = IF((DALDARA == 2) & (Diff1 < 1) & (CloseDn), STOCK, IF((DALDARA == 3) & (Diff2 < 1) & (CloseDn), STOCK, IF((DALDARA == 4) & (Diff3 < 1) & (CloseDn), STOCK, IF((DALDARA == 5) & (Diff4 < 1) & (CloseDn), STOCK, IF((DALDARA == 6) & (Diff5 < 1) & (CloseDn), STOCK, IF((DALDARA == 7) & (Diff6 < 1) & (CloseDn), STOCK, IF((DALDARA == 8) & (Diff7 < 1) & (CloseDn), STOCK, IF((DALDARA == 9) & (Diff8 < 1) & (CloseDn), STOCK, IF((DALDARA == 10) & (Diff9 < 1) & (CloseDn), STOCK, IF((DALDARA == 11) & (Diff10 < 1) & (CloseDn), STOCK, IF((DALDARA == 12) & (Diff11 < 1) & (CloseDn), STOCK, IF((DALDARA == 13) & (Diff12 < 1) & (CloseDn), STOCK, IF((DALDARA == 14) & (Diff13 < 1) & (CloseDn), STOCK, IF((DALDARA == 15) & (Diff14 < 1) & (CloseDn), STOCK, double.NaN)))))))))))))); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA7 and AA8 cover the other side of the test, a ratio at or above 1, drawn in blue.
            // AA7 is for up closes and AA8 for down closes.
            FormulaData AA7 = IF((DALDARA == 2) & (Diff1 >= 1) & (Closeup), STOCK, IF((DALDARA == 3) & (Diff2 >= 1) & (Closeup), STOCK, IF((DALDARA == 4) & (Diff3 >= 1) & (Closeup), STOCK, IF((DALDARA == 5) & (Diff4 >= 1) & (Closeup), STOCK, IF((DALDARA == 6) & (Diff5 >= 1) & (Closeup), STOCK, IF((DALDARA == 7) & (Diff6 >= 1) & (Closeup), STOCK, IF((DALDARA == 8) & (Diff7 >= 1) & (Closeup), STOCK, IF((DALDARA == 9) & (Diff8 >= 1) & (Closeup), STOCK, IF((DALDARA == 10) & (Diff9 >= 1) & (Closeup), STOCK, IF((DALDARA == 11) & (Diff10 >= 1) & (Closeup), STOCK, IF((DALDARA == 12) & (Diff11 >= 1) & (Closeup), STOCK, IF((DALDARA == 13) & (Diff12 >= 1) & (Closeup), STOCK, IF((DALDARA == 14) & (Diff13 >= 1) & (Closeup), STOCK, IF((DALDARA == 15) & (Diff14 >= 1) & (Closeup), STOCK, double.NaN)))))))))))))); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 2) & (Diff1 >= 1) & (CloseDn), STOCK, IF((DALDARA == 3) & (Diff2 >= 1) & (CloseDn), STOCK, IF((DALDARA == 4) & (Diff3 >= 1) & (CloseDn), STOCK, IF((DALDARA == 5) & (Diff4 >= 1) & (CloseDn), STOCK, IF((DALDARA == 6) & (Diff5 >= 1) & (CloseDn), STOCK, IF((DALDARA == 7) & (Diff6 >= 1) & (CloseDn), STOCK, IF((DALDARA == 8) & (Diff7 >= 1) & (CloseDn), STOCK, IF((DALDARA == 9) & (Diff8 >= 1) & (CloseDn), STOCK, IF((DALDARA == 10) & (Diff9 >= 1) & (CloseDn), STOCK, IF((DALDARA == 11) & (Diff10 >= 1) & (CloseDn), STOCK, IF((DALDARA == 12) & (Diff11 >= 1) & (CloseDn), STOCK, IF((DALDARA == 13) & (Diff12 >= 1) & (CloseDn), STOCK, IF((DALDARA == 14) & (Diff13 >= 1) & (CloseDn), STOCK, IF((DALDARA == 15) & (Diff14 >= 1) & (CloseDn), STOCK, double.NaN)))))))))))))); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Mode 16 colours by the close's position against the DD/DD1 strip. Red is below, blue
            // is at or above the top, and gold is inside (or on PLmn). A close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA9 = IF((DALDARA == 16) & (CLOSE < PLmn) & (Closeup), STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF((DALDARA == 16) & (CLOSE < PLmn) & (CloseDn), STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Close at or above the strip top; PLmx is inclusive here while PLmn was exclusive in
            // AA9/AA10. Together the three zones cover every close.
            FormulaData AA11 = IF((DALDARA == 16) & (CLOSE >= PLmx) & (Closeup), STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF((DALDARA == 16) & (CLOSE >= PLmx) & (CloseDn), STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold zone, for example with PLmn 99 and PLmx 101: a close of 99 or 100.5 is gold,
            // while 101 is blue.
            FormulaData AA13 = IF((DALDARA == 16) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF((DALDARA == 16) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 17 applies the same three-zone rule to the range between Tenkan and Kijun. A
            // close exactly on MnTK, below MxTK, is gold.
            FormulaData AA15 = IF((DALDARA == 17) & (CLOSE < MnTK) & (Closeup), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF((DALDARA == 17) & (CLOSE < MnTK) & (CloseDn), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Close at or above MxTK is blue, matching the strip rule of mode 16.
            FormulaData AA17 = IF((DALDARA == 17) & (CLOSE >= MxTK) & (Closeup), STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF((DALDARA == 17) & (CLOSE >= MxTK) & (CloseDn), STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold when the close lies in [MnTK, MxTK). When Tenkan equals Kijun this range is
            // empty, so every bar is red or blue.
            FormulaData AA19 = IF((DALDARA == 17) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (Closeup), STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF((DALDARA == 17) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn), STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides labels for all twenty colouring series.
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

            
			// Only the listed series are drawn. The RSIs, Diffs, PLmx/PLmn and MnTK/MxTK are not
			// returned and serve as inputs to the conditions above.
			return new FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] 
															 {MID, HL, LL, HL2, LL2, 
                                                              Tenkan, Kijun, Chikou, SenkouA, SenkouB, SAB01, SAB02, TK01, TK02,
                                                              DD, DD1, WD, PL01, PL02,
                                                              AA1, AA2, 
                                                              AA3, AA4,
                                                              AA5, AA6,
                                                              AA7, AA8,
                                                              AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20,
															 },"");
		}
		   
        #region ObjectMembers
        /// <summary>
        /// Display name shown for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            // Fixed descriptive text about the Ichimoku method; no parameter changes it.
            get { return @"Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.

Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }
        }
        #endregion
	}
}
