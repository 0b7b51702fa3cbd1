/*
 * Draws a price overlay of volatility bands, an Ichimoku-style cloud, short pivot averages and
 * coloured price bars, all built as series in one Run call. Run derives every series from the bar
 * high, low, open and close and returns the drawable ones in a single FormulaPackage. MID, Base,
 * TR and the forty Butterworth filters serve only as inputs and are not in that package. The
 * DALDARA parameter selects the bar-colouring mode. Modes 1 to 21 read twenty filtered
 * open-versus-close flags, mode 22 reads the pivot-average band and mode 23 reads the Tenkan/Kijun
 * band.
 */
using Calcs = JalveVel.Edge.Scripting;
using DP_NS = JalveVel.Edge.Scripting.DataProvider;
using IDP_NS = JalveVel.Edge.Scripting.DataProvider.IDataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// The constructor declares the parameters, and Run reads their values from the public fields
    /// below.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Buttered_OvsC_3_Thru_60_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Length of the moving average of typical price that forms MID, which is the first stage
        /// of the band centre.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun midpoint, the forward shift of both Senkou lines, half the SenkouB
        /// window, and the Chikou offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou is drawn only when this is nonzero; at 0 every Chikou value is NaN.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colouring mode, compared for exact equality with 1 to 23 in the AA series.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_Buttered_OvsC_3_Thru_60_IC_ATR_Bands_PL_Dots() : base()
        {
            // Each AddParam call takes a name, a default, a minimum, a maximum and a blank
            // description. The parameter names are matched case-insensitively to the public fields
            // above, for example TenkanPeriod to TENKANPERIOD. DALDARA allows values up to 23, and 0
            // selects no bar colouring.
            this.AddParam("BBN", "60", "10", "100", "", Calcs.FormulaParamType.NotOptimalized);
            this.AddParam("P1", "1", ".8", "3", "", Calcs.FormulaParamType.NotOptimalized);
            this.AddParam("P2", "2", "1.8", "4", "", Calcs.FormulaParamType.NotOptimalized);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", Calcs.FormulaParamType.NotOptimalized);
            // With the default of 26, SenkouB takes its high/low midpoint over 52 bars and then
            // shifts it by 26.
            this.AddParam("KijunPeriod", "26", "0", "100", "", Calcs.FormulaParamType.NotOptimalized);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", Calcs.FormulaParamType.NotOptimalized);
            this.AddParam("DALDARA", "2", "0", "23", "", Calcs.FormulaParamType.NotOptimalized);

        }

        /// <summary>
        /// Run builds every series from scratch on each call and stores none of them in fields.
        /// Statement order matters only where a later series reads an earlier one.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run
        (JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series is used, so every expression below works on the
            // bars of DP.
            this.DataProvider = DP;
            // Typical price is (H+L+C)/3; for H=102, L=98, C=100 it is 100. REF(...,1) moves the
            // average back one bar, so the current bar's own price does not enter MID.
            var MID = REF(MA(((H + L) + C) / (Calcs.FormulaData)3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base is a second 60-bar average on top of MID. With BBN at 60 it reaches prices from
			// 1 to 119 bars back.
			var Base = MA(MID, 60);
			Base.Name = "Base";
			// Multiplying by 1 leaves the 10-bar ATR unchanged. TR then averages it over 60 bars
			// to give the band unit.
			var A = (Calcs.FormulaData)1 * ATR(10);
			A.Name = "A";
			var TR = MA(A, 60);
			TR.Name = "TR";
			// Each band is Base plus or minus a fixed multiple of TR. For Base=100 and TR=2,
			// UB1=103.236, UB2=105.236, UB3=108.5 and UB4=113.7, and LB1..LB4 mirror these at
			// 96.764, 94.764, 91.5 and 86.3.
			var UB4 = Base + (Calcs.FormulaData)6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			var UB3 = Base + (Calcs.FormulaData)4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			var UB2 = Base + (Calcs.FormulaData)2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			var UB1 = Base + (Calcs.FormulaData)1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// Cen carries Base's values under its own name and style, because Base itself is not
			// in the returned package.
			var Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			var LB1 = Base - (Calcs.FormulaData)1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			var LB2 = Base - (Calcs.FormulaData)2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			var LB3 = Base - (Calcs.FormulaData)4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			var LB4 = Base - (Calcs.FormulaData)6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);
			// Midpoint of the highest high and lowest low over the window. With a 9-bar high of
			// 110 and low of 100, Tenkan is 105.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (Calcs.FormulaData)2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (Calcs.FormulaData)2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The bool comparison is cast to a series so IF can pick per bar. REF gets a negative
			// KIJUNPERIOD, the opposite direction to the REF(...,1) calls elsewhere.
			var Chikou = IF((Calcs.FormulaData)(CHIKOU_PLT == 0), (Calcs.FormulaData)double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Per-bar lower and upper of Tenkan and Kijun. CLOUD, xCLOUD and mode 23 use these.
			var MnTK = MIN(new Calcs.FormulaData[] { Tenkan, Kijun });
			MnTK.Name = "MnTK";
			var MxTK = MAX(new Calcs.FormulaData[] { Tenkan, Kijun });
			MxTK.Name = "MxTK";
			var BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			var BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			// SenkouA on a bar is the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
			var SenkouA = REF((Tenkan + Kijun) / (Calcs.FormulaData)2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// The window is 2*KIJUNPERIOD before the same KIJUNPERIOD shift. A change to
			// KijunPeriod therefore moves both SenkouB's span and its lag.
			var SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / (Calcs.FormulaData)2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Per-bar lower and upper Senkou values. CLOUD and xCLOUD compare the Tenkan/Kijun
			// pair against them.
			var MnSAB = MIN(new Calcs.FormulaData[] { SenkouA, SenkouB });
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(new Calcs.FormulaData[] { SenkouA, SenkouB });
			MxSAB.Name = "MxSAB";
			var BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			var BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			// CLOUD fills only when both Tenkan and Kijun sit above both Senkou lines, and xCLOUD
			// only when both sit below. For Tenkan 105, Kijun 103, SenkouA 104 and SenkouB 100,
			// MnTK 103 is not above MxSAB 104, so neither region fills.
			var CLOUD = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			CLOUD.SetAttrs("Brush#307FFF00");
			var xCLOUD = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			xCLOUD.SetAttrs("Brush#30F4A460");
			// b and y fill the same SenkouA/SenkouB gap under opposite conditions. When the two
			// lines are equal, neither fills.
			var b = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			b.SetAttrs("Brush#300000FF");
			var y = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			y.SetAttrs("Brush#30FF0000");
			// Same split for the Tenkan/Kijun gap, by which of the two is higher. Equal values
			// fill nothing.
			var BlueSkyTK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			BlueSkyTK.SetAttrs("Brush#3500FFFF");
			var RedSkyTK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			RedSkyTK.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// Three-bar typical-price average shifted back one bar. It is returned under the name
			// "DD".
			var DALDARA_MA = REF(MA(((H + L) + C) / (Calcs.FormulaData)3, 3), 1);
			DALDARA_MA.Name = "DD";
			DALDARA_MA.SetAttrs("Width2,ColorDarkGreen");
			// DD1 is DD one bar earlier, so it uses typical prices from 2 to 4 bars back.
			var HDD = REF(DALDARA_MA, 1);
			HDD.Name = "DD1";
			HDD.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar typical-price average with the same one-bar shift as DD.
			var WD = REF(MA(((H + L) + C) / (Calcs.FormulaData)3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn give the upper and lower of DD and DD1 on each bar. Mode 22 colours
			// bars against this band.
			var PLmx = MAX(new Calcs.FormulaData[] { DALDARA_MA, HDD });
			PLmx.Name = "PLmx";
			var PLmn = MIN(new Calcs.FormulaData[] { DALDARA_MA, HDD });
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DALDARA_MA, false);
			SETTEXTVISIBLE(HDD, false);
			SETTEXTVISIBLE(WD, false);
			// Cloud and xCloud are separate variables from CLOUD and xCLOUD, since C# names are
			// case-sensitive. They shade the DD/DD1 gap by which line is higher.
			var Cloud = FILLRGN(DALDARA_MA > HDD, DALDARA_MA, HDD);
			Cloud.SetAttrs("Brush#5000FF00");
			var xCloud = FILLRGN(DALDARA_MA < HDD, DALDARA_MA, HDD);
			xCloud.SetAttrs("Brush#80008000");
			// Twenty two-pole Butterworth filters of the open, with periods from 3 to 60 in steps
			// of 3. Variable BOk has period 3*(k+1) and is named B(k+1).
			var BO0 = BUTTERWORTHFILTER_2POLE(OPEN, 3);
			BO0.Name = "B1";
			var BO1 = BUTTERWORTHFILTER_2POLE(OPEN, 6);
			BO1.Name = "B2";
			var BO2 = BUTTERWORTHFILTER_2POLE(OPEN, 9);
			BO2.Name = "B3";
			var BO3 = BUTTERWORTHFILTER_2POLE(OPEN, 12);
			BO3.Name = "B4";
			var BO4 = BUTTERWORTHFILTER_2POLE(OPEN, 15);
			BO4.Name = "B5";
			var BO5 = BUTTERWORTHFILTER_2POLE(OPEN, 18);
			BO5.Name = "B6";
			var BO6 = BUTTERWORTHFILTER_2POLE(OPEN, 21);
			BO6.Name = "B7";
			var BO7 = BUTTERWORTHFILTER_2POLE(OPEN, 24);
			BO7.Name = "B8";
			var BO8 = BUTTERWORTHFILTER_2POLE(OPEN, 27);
			BO8.Name = "B9";
			var BO9 = BUTTERWORTHFILTER_2POLE(OPEN, 30);
			BO9.Name = "B10";
			var BO10 = BUTTERWORTHFILTER_2POLE(OPEN, 33);
			BO10.Name = "B11";
			var BO11 = BUTTERWORTHFILTER_2POLE(OPEN, 36);
			BO11.Name = "B12";
			var BO12 = BUTTERWORTHFILTER_2POLE(OPEN, 39);
			BO12.Name = "B13";
			var BO13 = BUTTERWORTHFILTER_2POLE(OPEN, 42);
			BO13.Name = "B14";
			var BO14 = BUTTERWORTHFILTER_2POLE(OPEN, 45);
			BO14.Name = "B15";
			var BO15 = BUTTERWORTHFILTER_2POLE(OPEN, 48);
			BO15.Name = "B16";
			var BO16 = BUTTERWORTHFILTER_2POLE(OPEN, 51);
			BO16.Name = "B17";
			var BO17 = BUTTERWORTHFILTER_2POLE(OPEN, 54);
			BO17.Name = "B18";
			var BO18 = BUTTERWORTHFILTER_2POLE(OPEN, 57);
			BO18.Name = "B19";
			var BO19 = BUTTERWORTHFILTER_2POLE(OPEN, 60);
			BO19.Name = "B20";
			// The close filters use the same twenty periods, so BCk and BOk always share a period
			// and can be compared pairwise.
			var BC0 = BUTTERWORTHFILTER_2POLE(CLOSE, 3);
			BC0.Name = "BC1";
			var BC1 = BUTTERWORTHFILTER_2POLE(CLOSE, 6);
			BC1.Name = "BC2";
			var BC2 = BUTTERWORTHFILTER_2POLE(CLOSE, 9);
			BC2.Name = "BC3";
			var BC3 = BUTTERWORTHFILTER_2POLE(CLOSE, 12);
			BC3.Name = "BC4";
			var BC4 = BUTTERWORTHFILTER_2POLE(CLOSE, 15);
			BC4.Name = "BC5";
			var BC5 = BUTTERWORTHFILTER_2POLE(CLOSE, 18);
			BC5.Name = "BC6";
			var BC6 = BUTTERWORTHFILTER_2POLE(CLOSE, 21);
			BC6.Name = "BC7";
			var BC7 = BUTTERWORTHFILTER_2POLE(CLOSE, 24);
			BC7.Name = "BC8";
			var BC8 = BUTTERWORTHFILTER_2POLE(CLOSE, 27);
			BC8.Name = "BC9";
			var BC9 = BUTTERWORTHFILTER_2POLE(CLOSE, 30);
			BC9.Name = "BC10";
			var BC10 = BUTTERWORTHFILTER_2POLE(CLOSE, 33);
			BC10.Name = "BC11";
			var BC11 = BUTTERWORTHFILTER_2POLE(CLOSE, 36);
			BC11.Name = "BC12";
			var BC12 = BUTTERWORTHFILTER_2POLE(CLOSE, 39);
			BC12.Name = "BC13";
			var BC13 = BUTTERWORTHFILTER_2POLE(CLOSE, 42);
			BC13.Name = "BC14";
			var BC14 = BUTTERWORTHFILTER_2POLE(CLOSE, 45);
			BC14.Name = "BC15";
			var BC15 = BUTTERWORTHFILTER_2POLE(CLOSE, 48);
			BC15.Name = "BC16";
			var BC16 = BUTTERWORTHFILTER_2POLE(CLOSE, 51);
			BC16.Name = "BC17";
			var BC17 = BUTTERWORTHFILTER_2POLE(CLOSE, 54);
			BC17.Name = "BC18";
			var BC18 = BUTTERWORTHFILTER_2POLE(CLOSE, 57);
			BC18.Name = "BC19";
			var BC19 = BUTTERWORTHFILTER_2POLE(CLOSE, 60);
			BC19.Name = "BC20";
			// Each flag is 1 when the filtered close is at or above the filtered open of the same
			// period, and 0 otherwise. A1 uses period 3 and A20 uses period 60.
			var A1 = IF(BC0 >= BO0, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A1.Name = "A1";
			var A2 = IF(BC1 >= BO1, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A2.Name = "A2";
			var A3 = IF(BC2 >= BO2, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A3.Name = "A3";
			var A4 = IF(BC3 >= BO3, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A4.Name = "A4";
			var A5 = IF(BC4 >= BO4, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A5.Name = "A5";
			var A6 = IF(BC5 >= BO5, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A6.Name = "A6";
			var A7 = IF(BC6 >= BO6, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A7.Name = "A7";
			var A8 = IF(BC7 >= BO7, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A8.Name = "A8";
			var A9 = IF(BC8 >= BO8, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A9.Name = "A9";
			var A10 = IF(BC9 >= BO9, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A10.Name = "A10";
			var A11 = IF(BC10 >= BO10, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A11.Name = "A11";
			var A12 = IF(BC11 >= BO11, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A12.Name = "A12";
			var A13 = IF(BC12 >= BO12, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A13.Name = "A13";
			var A14 = IF(BC13 >= BO13, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A14.Name = "A14";
			var A15 = IF(BC14 >= BO14, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A15.Name = "A15";
			var A16 = IF(BC15 >= BO15, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A16.Name = "A16";
			var A17 = IF(BC16 >= BO16, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A17.Name = "A17";
			var A18 = IF(BC17 >= BO17, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A18.Name = "A18";
			var A19 = IF(BC18 >= BO18, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A19.Name = "A19";
			var A20 = IF(BC19 >= BO19, (Calcs.FormulaData)1, (Calcs.FormulaData)0);
			A20.Name = "A20";
			// Total counts how many of the twenty periods read close at or above open, from 0 to
			// 20. If periods 3 to 36 pass and the rest fail, Total is 12.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn are exact complements, and an unchanged close counts as up. This
			// lets each colouring mode split its bars between a white-bodied and a filled series.
			var Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			// Bars with a rising close (close at or above the previous close) are drawn with a
			// white body and dark red outline when the selected mode reads bearish. DALDARA 1 is
			// bearish when Total fell from the previous bar. DALDARA 2 through 21 are bearish when the
			// matching flag A1..A20 is zero, so DALDARA n reads the filter pair of period 3*(n-1). Any
			// other DALDARA value gives NaN, which leaves the bar undrawn by this series.
			var AA1 = IF((Calcs.FormulaData)(DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 2) & A1 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 3) & A2 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 4) & A3 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 5) & A4 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 6) & A5 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 7) & A6 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 8) & A7 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 9) & A8 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 10) & A9 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 11) & A10 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 12) & A11 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 13) & A12 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 14) & A13 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 15) & A14 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 16) & A15 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 17) & A16 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 18) & A17 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 19) & A18 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 20) & A19 == (Calcs.FormulaData)0 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 21) & A20 == (Calcs.FormulaData)0 & Closeup, STOCK, (Calcs.FormulaData)double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// The same mode tests as AA1, restricted to falling closes. Because Closeup and
			// CloseDn never hold together, AA1 and AA2 never both draw the same bar. Only one
			// DALDARA == n test can be true, so the order of the nested IFs does not change the
			// result.
			var AA2 = IF((Calcs.FormulaData)(DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 2) & A1 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 3) & A2 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 4) & A3 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 5) & A4 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 6) & A5 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 7) & A6 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 8) & A7 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 9) & A8 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 10) & A9 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 11) & A10 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 12) & A11 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 13) & A12 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 14) & A13 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 15) & A14 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 16) & A15 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 17) & A16 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 18) & A17 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 19) & A18 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 20) & A19 == (Calcs.FormulaData)0 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 21) & A20 == (Calcs.FormulaData)0 & CloseDn, STOCK, (Calcs.FormulaData)double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// This is the bullish counterpart of AA1. For DALDARA 1 it uses Total >= REF(Total,1), the
			// complement of AA1's test, so every bar in a mode falls into exactly one of AA1..AA4.
			var AA3 = IF((Calcs.FormulaData)(DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 2) & A1 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 3) & A2 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 4) & A3 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 5) & A4 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 6) & A5 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 7) & A6 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 8) & A7 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 9) & A8 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 10) & A9 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 11) & A10 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 12) & A11 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 13) & A12 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 14) & A13 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 15) & A14 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 16) & A15 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 17) & A16 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 18) & A17 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 19) & A18 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 20) & A19 == (Calcs.FormulaData)1 & Closeup, STOCK, IF((Calcs.FormulaData)(DALDARA == 21) & A20 == (Calcs.FormulaData)1 & Closeup, STOCK, (Calcs.FormulaData)double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// The bullish series for falling closes, drawn with a filled blue body. For DALDARA 2,
			// a bar whose period-3 flag A1 is 1 and whose close fell lands here.
			var AA4 = IF((Calcs.FormulaData)(DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 2) & A1 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 3) & A2 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 4) & A3 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 5) & A4 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 6) & A5 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 7) & A6 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 8) & A7 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 9) & A8 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 10) & A9 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 11) & A10 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 12) & A11 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 13) & A12 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 14) & A13 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 15) & A14 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 16) & A15 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 17) & A16 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 18) & A17 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 19) & A18 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 20) & A19 == (Calcs.FormulaData)1 & CloseDn, STOCK, IF((Calcs.FormulaData)(DALDARA == 21) & A20 == (Calcs.FormulaData)1 & CloseDn, STOCK, (Calcs.FormulaData)double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 compares the close with the band between the two short pivot averages. A
			// close exactly on PLmn, below PLmx, is gold.
			var AA5 = IF((Calcs.FormulaData)(DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, (Calcs.FormulaData)double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF((Calcs.FormulaData)(DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, (Calcs.FormulaData)double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Red, blue and gold split every close, since PLmn never exceeds PLmx. For DD=101 and
			// DD1=99, a close of 98 is red, 100 is gold and 101 is blue.
			var AA7 = IF((Calcs.FormulaData)(DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, (Calcs.FormulaData)double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF((Calcs.FormulaData)(DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, (Calcs.FormulaData)double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When DD equals DD1, PLmn equals PLmx and no close can be both at or above one and
			// below the other, so the gold series stays empty on that bar.
			var AA9 = IF((Calcs.FormulaData)(DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, (Calcs.FormulaData)double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF((Calcs.FormulaData)(DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, (Calcs.FormulaData)double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 repeats the mode 22 scheme against the Tenkan/Kijun band instead of the
			// pivot band. A close exactly on MnTK, below MxTK, is gold.
			var AA11 = IF((Calcs.FormulaData)(DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, (Calcs.FormulaData)double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF((Calcs.FormulaData)(DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, (Calcs.FormulaData)double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// For Tenkan 105 and Kijun 103, a close of 102 is red, 104 is gold, and 105 or higher
			// is blue.
			var AA13 = IF((Calcs.FormulaData)(DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, (Calcs.FormulaData)double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF((Calcs.FormulaData)(DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, (Calcs.FormulaData)double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// As in mode 22, the gold band is empty on bars where Tenkan equals Kijun.
			var AA15 = IF((Calcs.FormulaData)(DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, (Calcs.FormulaData)double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((Calcs.FormulaData)(DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, (Calcs.FormulaData)double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// The sixteen bar-colouring series get the same SETTEXTVISIBLE(..., false) setting as
			// the bands and cloud lines above.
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

            // The package lists 41 series, and its order sets the order of the outputs. A series
            // built above but left out of this array is not returned.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,CLOUD,xCLOUD,b,y,BlueSkyTK,RedSkyTK,DALDARA_MA,HDD,WD,Cloud,xCloud,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }

        /// <summary>
        /// Display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// An empty description string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }

}
