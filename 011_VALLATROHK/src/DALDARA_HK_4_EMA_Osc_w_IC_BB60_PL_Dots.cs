/*
 * Builds a chart formula from price bars: bands around a lagged typical-price mean, Ichimoku-style
 * lines with shaded clouds, a short and a long lagged typical-price average with a fill between
 * them, and price bars coloured by one of three rules. The constructor registers the parameters.
 * Run reads them through the public fields and assigns the provider before it builds any series. A
 * weighted oscillator built from four EMAs is never plotted; it only drives the DALDARA 1 colour
 * rule. The DD/DD1 range drives DALDARA 2, and the Tenkan/Kijun range drives DALDARA 3.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_4_EMA_Osc_w_IC_BB60_PL_Dots : FormulaBase
    {
		/// <summary>
		/// N1 to N4 are the four EMA lengths whose neighbouring differences give OS1, OS2 and OS3.
		/// </summary>
		public Double N1;
		public Double N2;
		public Double N3;
		public Double N4;
		/// <summary>
		/// ON1 is the EMA length that turns Data1 into its signal line Data2.
		/// </summary>
		public Double ON1;
		/// <summary>
		/// TYPE1 picks the Price input. Values 1 to 7 each choose one formula, and any other value,
		/// such as 8, falls through to the average of open, high, low and close.
		/// </summary>
		public Double TYPE1;
		/// <summary>
		/// BBN is the bar count for both the band mean and its STDP spread.
		/// </summary>
		public Double BBN;
		/// <summary>
		/// PZ1 and PZ2 multiply the STDP spread for the inner and outer bands. With MID 100, STDP
		/// 2, PZ1 1 and PZ2 2, the bands are 98 and 102, then 96 and 104.
		/// </summary>
		public Double PZ1;
		public Double PZ2;
		public Double TENKANPERIOD;
		public Double KIJUNPERIOD;
		/// <summary>
		/// CHIKOU_PLT set to 0 turns the Chikou series into NaN throughout. Any other value plots
		/// the shifted close.
		/// </summary>
		public Double CHIKOU_PLT;
		/// <summary>
		/// DALDARA selects the bar colouring rule, from 0 to 3. The shown series only compare it
		/// with 1, 2 and 3.
		/// </summary>
		public Double DALDARA;
		
		public DALDARA_HK_4_EMA_Osc_w_IC_BB60_PL_Dots()
        {

            AddParam("N1", "18", "2", "200", "", FormulaParamType.FPT_NUMBER);
            AddParam("N2", "50", "4", "400", "", FormulaParamType.FPT_NUMBER);
            AddParam("N3", "100", "6", "600", "", FormulaParamType.FPT_NUMBER);
        	AddParam("N4", "200", "8", "800", "", FormulaParamType.FPT_NUMBER);
			AddParam("ON1", "5", "3", "100", "", FormulaParamType.FPT_NUMBER);
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.FPT_NUMBER);
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.FPT_NUMBER);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FPT_NUMBER);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FPT_NUMBER);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_NUMBER);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_NUMBER);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_NUMBER);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.FPT_NUMBER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
            DataProvider = DP;

            #region Bollinger Bands

            // The mean of (H+L+C)/3 over BBN bars, taken one bar back, so the current bar does not
            // move its own band.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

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

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            #endregion

            #region Ich Mokou (Main Plot)

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. A
            // high of 110 and a low of 90 give 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // The REF offset here is negative, the opposite sign of every other REF in Run.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";

            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB takes its high/low midpoint over twice KIJUNPERIOD, which is 52 bars with
            // the default of 26, and then applies the same KIJUNPERIOD REF as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // The two fills use strict comparisons, so where SenkouA equals SenkouB neither one
            // shades. The Tenkan/Kijun pair below behaves the same way.
            FormulaData G1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            G1.SetAttrs("Brush#300000FF");

            FormulaData R1 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            R1.SetAttrs("Brush#30FF0000");

            FormulaData G2 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            G2.SetAttrs("Brush#3500FFFF");

            FormulaData R2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            R2.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            #endregion

            // DD is the 3-bar typical-price average taken one bar back, and DD1 is DD one bar
            // further back. PLmx and PLmn are the larger and smaller of those two, and they form
            // the range the DALDARA 2 bar colouring tests against.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorDarkRed");

            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The up fill for DD above DD1 and the down fill for DD below DD1 use different
            // brushes, and no fill is drawn where the two are equal.
            FormulaData G = FILLRGN(DD > DD1, DD, DD1);
            G.SetAttrs("Brush#5000FF00");

            FormulaData R = FILLRGN(DD < DD1, DD, DD1);
            R.SetAttrs("Brush#80008000");

            // Nested IFs test TYPE1 from 1 to 7 in order. The default of 5 gives (OPEN+CLOSE)/2,
            // and any unmatched value uses the four-price average.
            FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";

            // Oscillator

            FormulaData OS1 = EMA(Price, N1) - EMA(Price, N2);
            OS1.Name = "OS1";

            FormulaData OS2 = EMA(Price, N2) - EMA(Price, N3);
            OS2.Name = "OS2";

            FormulaData OS3 = EMA(Price, N3) - EMA(Price, N4);
            OS3.Name = "OS3";

            // OS1, OS2 and OS3 are weighted 1, 2 and 3 over 6, so the slower spreads count more.
            // OS1=6, OS2=3 and OS3=2 give (6+6+6)/6=3. The result is then smoothed by two 2-bar
            // EMAs in a row.
            FormulaData Data1 = EMA(EMA((OS1 + OS2 * 2 + OS3 * 3) / 6, 2), 2);
            Data1.Name = "Data1";

            FormulaData Data2 = EMA(Data1, ON1);
            Data2.Name = "Data2";
            Data2.SetAttrs("width2,ColorBlue");

            // Closeup and CloseDn are complements. A close equal to the previous close counts as
            // up, so every colour rule below splits into exactly one up-bar and one down-bar
            // series.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Only the series whose DALDARA rule matches can be non-NaN, so DALDARA 0 draws no coloured
            // bars at all. DALDARA 1 colours by Data1 against its EMA Data2: below it is red, at or
            // above it is blue.
            FormulaData AA1 = IF((DALDARA == 1) & Data1 < Data2 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA2 = IF((DALDARA == 1) & Data1 < Data2 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA3 = IF((DALDARA == 1) & Data1 >= Data2 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((DALDARA == 1) & Data1 >= Data2 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // In DALDARA 2, a close below PLmn is red and a close at or above PLmx is blue. With
            // PLmn 100 and PLmx 102, a close of 99 is red, 101 is gold and 102 is blue. When DD
            // equals DD1 the gold band is empty.
            FormulaData AA5 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 3 repeats the DALDARA 2 rules using the Tenkan/Kijun range, MnTK to MxTK, in place
            // of PLmn to PLmx.
            FormulaData AA11 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As with PLmn and PLmx, the gold case here can only occur when Tenkan and Kijun
            // differ. If they are equal, every close is either below MnTK or at or above MxTK.
            FormulaData AA15 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The value text is hidden for all sixteen colour series, so only their drawn bars
            // show.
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

            // Only the series in this array reach the chart. Price, the oscillator chain and the
            // range helpers feed the conditions but are not returned.
            return new FormulaPackage(new FormulaData[]
            {
                MID, HL, LL, HL2, LL2,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                G1, R1, G2, R2,
                DD, DD1, WD, G, R,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
		}

		/// <summary>
		/// The display name is the fixed string "bands", not the class name.
		/// </summary>
		public override string LongName
		{
			get { return "bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
