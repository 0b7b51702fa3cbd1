/*
 * Draws an overlay from price and volume series in one Run pass. The overlay has ATR bands around
 * a twice-smoothed typical-price average, Tenkan, Kijun, Senkou and Chikou lines with shaded
 * fills, and a short pivot pair DD and DD1. The constructor registers the parameters, and Run
 * assigns the data provider before deriving each series from earlier ones. Signed-volume
 * oscillators over twenty windows, 5 to 100 bars, are reduced to 0/1 flags and a count. The
 * DALDARA parameter picks whether a flag, the count, or a close-versus-line test decides which of
 * sixteen bar series styles each bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Each Run call rebuilds every series from the provider it is given. The only values that
	/// carry between calls are the public fields and the base DataProvider that Run assigns.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_VZO_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window of the typical-price average MID. With 60, each MID value averages (H+L+C)/3 over
		/// the 60 bars ending one bar back.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Window of the highest high and lowest low whose midpoint is Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Plays four roles: the Kijun window, the backward shift REF applies to both Senkou lines,
		/// the Chikou offset, and half the SenkouB range window. Changing it moves all four
		/// together, and with 26 SenkouB spans 52 bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar, so it draws nothing. Any other value plots the
		/// shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring rule. 1 uses the change in Total, 2 to 21 a single VZO flag,
		/// 22 the DD/DD1 pair and 23 the Tenkan/Kijun pair. Any other value leaves all sixteen AA
		/// series NaN.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers seven discrete parameters, each with three numeric strings. The public field
		/// names above match the parameter names apart from case.
		/// </summary>
		public DALDARA_HK_OB20_VZO_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			// Only BBN, the Tenkan and Kijun periods, Chikou_Plt and DALDARA are read in Run.
			base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Discrete);
			base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Discrete);
			base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Discrete);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Discrete);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Discrete);
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Discrete);
			// Its strings span 0 to 23, the same span the modes in Run test. Because no rule
			// checks 0, that value draws no coloured bars.
			base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Discrete);
		}

		/// <summary>
		/// Each series is a whole-series expression built from earlier locals: the bands from Base,
		/// Total from the A flags, and the AA rules from Total, PLmn/PLmx and MnTK/MxTK. A line can
		/// only move below the ones it reads.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, ahead of every read of H, L, C, V or CLOSE below.
			base.DataProvider = DP;
			// Shifting by one bar keeps the current bar out, so MID at bar t averages the typical
			// prices of bars t-BBN to t-1. Example with BBN 3: typical prices 10, 11 and 12 on the
			// three prior bars give MID 11.
			FormulaData MID = REF(MA((H + L + C) / (FormulaData)(3.0), BBN), 1.0);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base is a second, 60-bar smoothing of MID, so it lags price by both windows. All
            // eight bands and Cen are built on it.
            FormulaData Base = MA(MID, 60.0);
            Base.Name = "Base";
            // A is ATR over 10 bars times 1. TR then averages A over 60 bars, giving one
            // volatility width that every band scales.
            FormulaData A = ((FormulaData)(1.0) * ATR(10.0));
            A.Name = "A";
            FormulaData TR = MA(A, 60.0);
            TR.Name = "TR";
            // Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. Example: Base
            // 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. LB1 to LB4
            // mirror these at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = (Base + ((FormulaData)(6.85) * TR));
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = (Base + ((FormulaData)(4.25) * TR));
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = (Base + ((FormulaData)(2.618) * TR));
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = (Base + ((FormulaData)(1.618) * TR));
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen takes Base's values through Clone and is the centre line placed in the package.
            // Base itself is not returned.
            FormulaData Cen = (Base.Clone());
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = (Base - ((FormulaData)(1.618) * TR));
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = (Base - ((FormulaData)(2.618) * TR));
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = (Base - ((FormulaData)(4.25) * TR));
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = (Base - ((FormulaData)(6.85) * TR));
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // Example: if those 9 bars top out at 110 and bottom at 90, Tenkan is 100.
            FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / ((FormulaData)(2.0)));
            Tenkan.Name = "Tenkan"; 
            Tenkan.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint over KIJUNPERIOD bars, so with 9 and 26 it moves more
            // slowly than Tenkan.
            FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / ((FormulaData)(2.0)));
            Kijun.Name = "Kijun"; 
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT == 0 is one bool cast to a series, so the whole line is either all NaN or
            // all shown. REF gets the negative of KIJUNPERIOD, the opposite sign from the REF(C,
            // 1) previous-close reads below, so each bar shows the close from KIJUNPERIOD bars
            // later.
            FormulaData Chikou = IF((FormulaData)(CHIKOU_PLT == 0), (FormulaData)double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou"; 
            Chikou.SetAttrs("ColorBlack");
            // The lower and upper of Tenkan and Kijun feed both the cloud fills and DALDARA 23.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // SenkouA averages Tenkan and Kijun, then takes that value from KIJUNPERIOD bars back,
            // so the cloud at bar t reflects lines computed at t-KIJUNPERIOD. Example: Tenkan 100
            // and Kijun 96 at that earlier bar give SenkouA 98.
            FormulaData SenkouA = REF((Tenkan + Kijun) / (FormulaData)(2.0), KIJUNPERIOD);
            SenkouA.Name = "SenkouA"; 
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high-low midpoint over twice KIJUNPERIOD bars. It is shifted back by
            // the same KIJUNPERIOD as SenkouA, so both cloud edges refer to the same earlier bar.
            FormulaData SenkouB = REF((HHV(H, (2.0 * KIJUNPERIOD)) + LLV(L, (2.0 * KIJUNPERIOD))) / (FormulaData)(2.0), KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; 
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud whichever Senkou line is higher.
            // Brush1 and Brush2 test the Tenkan/Kijun pair against them.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // Brush1 fills only where even the lower of Tenkan and Kijun clears the cloud top, and
            // Brush2 only where the higher of the two is under the cloud bottom. Bars where the
            // pair overlaps the cloud get neither. Example: Tenkan 105, Kijun 103 and a cloud from
            // 98 to 101 fill 101 to 103 with Brush1.
            FormulaData Brush1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            Brush1.SetAttrs("Brush#307FFF00");
            FormulaData Brush2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            Brush2.SetAttrs("Brush#30F4A460");
            // Brush3 and Brush4 shade the cloud by which Senkou line is higher. Where the two are
            // equal, neither test holds and no fill is drawn.
            FormulaData Brush3 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            Brush3.SetAttrs("Brush#300000FF");
            FormulaData Brush4 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            Brush4.SetAttrs("Brush#30FF0000");
            // Brush5 and Brush6 likewise shade between Tenkan and Kijun by which is higher, and
            // equal values leave a gap.
            FormulaData Brush5 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            Brush5.SetAttrs("Brush#3500FFFF");
            FormulaData Brush6 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            Brush6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar typical-price average ending at the previous bar, and DD1 is the same
            // value one bar earlier, so the pair spans bars t-4 to t-1. Example: typical prices
            // 98, 100, 102 and 104 on those bars give DD1 100 and DD 102.
            FormulaData DD = REF(MA((H + L + C) / (FormulaData)(3.0), 3.0), 1.0);
            DD.Name = "DD"; 
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1.0);
            DD1.Name = "DD1"; 
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same construction over 15 bars. It is styled and returned, but no
            // colouring rule reads it.
            FormulaData WD = REF(MA((H + L + C) / (FormulaData)(3.0), 15.0), 1.0);
            WD.Name = "WD"; 
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the band between DD and DD1 that DALDARA 22 tests the close against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Brush7 fills where DD is above DD1 and Brush8 where it is below. Equal values fill
            // nothing.
            FormulaData Brush7 = FILLRGN((DD > DD1), DD, DD1);
            Brush7.SetAttrs("Brush#5000FF00");
            FormulaData Brush8 = FILLRGN((DD < DD1), DD, DD1);
            Brush8.SetAttrs("Brush#80008000");
            // R signs each bar's volume by the close change: +V when the close beats the previous
            // close, and -V otherwise. An unchanged close therefore counts as negative here, while
            // Closeup below counts it as up.
            FormulaData R = IF((C > REF(C, 1.0)), V, -V);
            R.Name = "R";
            // Each VZO divides an EMA of signed volume by the EMA of raw volume over the same
            // window and scales the result by 100. Since the size of R equals V, the value stays
            // within -100 to 100 for non-negative volume. A window of only up closes gives 100 and
            // only down closes gives -100. A window with no volume gives a zero denominator.
            FormulaData VZO1 = ((FormulaData)(100.0) * (EMA(R, 5.0) / EMA(V, 5.0)));
            VZO1.Name = "VZO1"; 
            // The windows step by 5 bars, VZOk using 5k, from 5 for VZO1 up to 100 for VZO20.
            FormulaData VZO2 = ((FormulaData)(100.0) * (EMA(R, 10.0) / EMA(V, 10.0)));
            VZO2.Name = "VZO2"; 
            FormulaData VZO3 = ((FormulaData)(100.0) * (EMA(R, 15.0) / EMA(V, 15.0)));
            VZO3.Name = "VZO3"; 
            FormulaData VZO4 = ((FormulaData)(100.0) * (EMA(R, 20.0) / EMA(V, 20.0)));
            VZO4.Name = "VZO4"; 
            FormulaData VZO5 = ((FormulaData)(100.0) * (EMA(R, 25.0) / EMA(V, 25.0)));
            VZO5.Name = "VZO5"; 
            FormulaData VZO6 = ((FormulaData)(100.0) * (EMA(R, 30.0) / EMA(V, 30.0)));
            VZO6.Name = "VZO6"; 
            FormulaData VZO7 = ((FormulaData)(100.0) * (EMA(R, 35.0) / EMA(V, 35.0)));
            VZO7.Name = "VZO7"; 
            FormulaData VZO8 = ((FormulaData)(100.0) * (EMA(R, 40.0) / EMA(V, 40.0)));
            VZO8.Name = "VZO8"; 
            FormulaData VZO9 = ((FormulaData)(100.0) * (EMA(R, 45.0) / EMA(V, 45.0)));
            VZO9.Name = "VZO9"; 
            FormulaData VZO10 = ((FormulaData)(100.0) * (EMA(R, 50.0) / EMA(V, 50.0)));
            VZO10.Name = "VZO10"; 
            FormulaData VZO11 = ((FormulaData)(100.0) * (EMA(R, 55.0) / EMA(V, 55.0)));
            VZO11.Name = "VZO11"; 
            FormulaData VZO12 = ((FormulaData)(100.0) * (EMA(R, 60.0) / EMA(V, 60.0)));
            VZO12.Name = "VZO12"; 
            FormulaData VZO13 = ((FormulaData)(100.0) * (EMA(R, 65.0) / EMA(V, 65.0)));
            VZO13.Name = "VZO13"; 
            FormulaData VZO14 = ((FormulaData)(100.0) * (EMA(R, 70.0) / EMA(V, 70.0)));
            VZO14.Name = "VZO14"; 
            FormulaData VZO15 = ((FormulaData)(100.0) * (EMA(R, 75.0) / EMA(V, 75.0)));
            VZO15.Name = "VZO15"; 
            FormulaData VZO16 = ((FormulaData)(100.0) * (EMA(R, 80.0) / EMA(V, 80.0)));
            VZO16.Name = "VZO16"; 
            FormulaData VZO17 = ((FormulaData)(100.0) * (EMA(R, 85.0) / EMA(V, 85.0)));
            VZO17.Name = "VZO17"; 
            FormulaData VZO18 = ((FormulaData)(100.0) * (EMA(R, 90.0) / EMA(V, 90.0)));
            VZO18.Name = "VZO18"; 
            FormulaData VZO19 = ((FormulaData)(100.0) * (EMA(R, 95.0) / EMA(V, 95.0)));
            VZO19.Name = "VZO19"; 
            FormulaData VZO20 = ((FormulaData)(100.0) * (EMA(R, 100.0) / EMA(V, 100.0)));
            VZO20.Name = "VZO20"; 
            // Each A flag is 1 when its VZO is zero or above and 0 otherwise. These flags, not the
            // VZO values, are what the package returns and what DALDARA 2 to 21 test.
            FormulaData A1 = IF((VZO1 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A1.Name = "A1"; 
            FormulaData A2 = IF((VZO2 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A2.Name = "A2"; 
            FormulaData A3 = IF((VZO3 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A3.Name = "A3"; 
            FormulaData A4 = IF((VZO4 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A4.Name = "A4"; 
            FormulaData A5 = IF((VZO5 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A5.Name = "A5"; 
            FormulaData A6 = IF((VZO6 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A6.Name = "A6"; 
            FormulaData A7 = IF((VZO7 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A7.Name = "A7"; 
            FormulaData A8 = IF((VZO8 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A8.Name = "A8"; 
            FormulaData A9 = IF((VZO9 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A9.Name = "A9"; 
            FormulaData A10 = IF((VZO10 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A10.Name = "A10"; 
            FormulaData A11 = IF((VZO11 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A11.Name = "A11"; 
            FormulaData A12 = IF((VZO12 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A12.Name = "A12"; 
            FormulaData A13 = IF((VZO13 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A13.Name = "A13"; 
            FormulaData A14 = IF((VZO14 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A14.Name = "A14"; 
            FormulaData A15 = IF((VZO15 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A15.Name = "A15"; 
            FormulaData A16 = IF((VZO16 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A16.Name = "A16"; 
            FormulaData A17 = IF((VZO17 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A17.Name = "A17"; 
            FormulaData A18 = IF((VZO18 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A18.Name = "A18"; 
            FormulaData A19 = IF((VZO19 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A19.Name = "A19"; 
            FormulaData A20 = IF((VZO20 >= (FormulaData)(0.0)), (FormulaData)(1.0), (FormulaData)(0.0));
            A20.Name = "A20"; 
            // Total counts how many of the twenty windows show non-negative signed volume, so it
            // runs from 0 to 20. Example: windows 5 through 50 non-negative and 55 through 100
            // negative give Total 10.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; 
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5.0);
            TotalA.Name = "TotalA"; 
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split each bar that has a previous close into at-or-above versus
            // below. Every colouring rule has one series for each half, differing in body brush.
            FormulaData Closeup = (this.CLOSE >= REF((CLOSE), 1.0));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (this.CLOSE < REF((CLOSE), 1.0));
            CloseDn.Name = "CloseDn";
            // Bar-colouring selector for closes at or above the prior close, with a white body and
            // a dark red outline. DALDARA 1 tests whether Total fell against the previous bar. DALDARA 2
            // to 21 test A(DALDARA-1), so DALDARA 2 reads the 5-bar VZO and DALDARA 21 the 100-bar one. Any
            // other DALDARA value falls through to NaN, so this series draws nothing.
            FormulaData AA1 = IF((FormulaData)(DALDARA == 1.0) & Total < REF(Total, 1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 2.0) & A1 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 3.0) & A2 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 4.0) & A3 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 5.0) & A4 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 6.0) & A5 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 7.0) & A6 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 8.0) & A7 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 9.0) & A8 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 10.0) & A9 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 11.0) & A10 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 12.0) & A11 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 13.0) & A12 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 14.0) & A13 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 15.0) & A14 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 16.0) & A15 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 17.0) & A16 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 18.0) & A17 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 19.0) & A18 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 20.0) & A19 == (FormulaData)(0.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 21.0) & A20 == (FormulaData)(0.0) & Closeup, this.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Where its test fails an AA series is NaN, so only bars that pass carry the styling
            // in its attributes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 is AA1 for closes below the previous close, drawn with a filled dark red body
            // instead of a white one.
            FormulaData AA2 = IF((FormulaData)(DALDARA == 1.0) & Total < REF(Total, 1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 2.0) & A1 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 3.0) & A2 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 4.0) & A3 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 5.0) & A4 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 6.0) & A5 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 7.0) & A6 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 8.0) & A7 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 9.0) & A8 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 10.0) & A9 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 11.0) & A10 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 12.0) & A11 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 13.0) & A12 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 14.0) & A13 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 15.0) & A14 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 16.0) & A15 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 17.0) & A16 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 18.0) & A17 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 19.0) & A18 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 20.0) & A19 == (FormulaData)(0.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 21.0) & A20 == (FormulaData)(0.0) & CloseDn, this.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 for a rising Total (DALDARA 1) or a non-negative VZO (DALDARA 2 to 21). In
            // each mode exactly one of AA1 to AA4 can match a bar once the prior close exists.
            FormulaData AA3 = IF((FormulaData)(DALDARA == 1.0) & Total >= REF(Total, 1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 2.0) & A1 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 3.0) & A2 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 4.0) & A3 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 5.0) & A4 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 6.0) & A5 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 7.0) & A6 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 8.0) & A7 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 9.0) & A8 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 10.0) & A9 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 11.0) & A10 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 12.0) & A11 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 13.0) & A12 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 14.0) & A13 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 15.0) & A14 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 16.0) & A15 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 17.0) & A16 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 18.0) & A17 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 19.0) & A18 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 20.0) & A19 == (FormulaData)(1.0) & Closeup, this.STOCK, IF((FormulaData)(DALDARA == 21.0) & A20 == (FormulaData)(1.0) & Closeup, this.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            // In mode 1 a flat Total counts as rising. Total 14 after 14 selects AA3 or AA4, while
            // 12 after 14 selects AA1 or AA2.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 pairs with AA3 for lower closes, with a filled blue body.
            FormulaData AA4 = IF((FormulaData)(DALDARA == 1.0) & Total >= REF(Total, 1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 2.0) & A1 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 3.0) & A2 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 4.0) & A3 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 5.0) & A4 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 6.0) & A5 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 7.0) & A6 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 8.0) & A7 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 9.0) & A8 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 10.0) & A9 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 11.0) & A10 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 12.0) & A11 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 13.0) & A12 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 14.0) & A13 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 15.0) & A14 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 16.0) & A15 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 17.0) & A16 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 18.0) & A17 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 19.0) & A18 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 20.0) & A19 == (FormulaData)(1.0) & CloseDn, this.STOCK, IF((FormulaData)(DALDARA == 21.0) & A20 == (FormulaData)(1.0) & CloseDn, this.STOCK, (FormulaData)double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by the close against the pivot pair DD and DD1. A close exactly on
            // PLmn, below PLmx, is gold.
            FormulaData AA5 = IF((FormulaData)(DALDARA == 22.0) & this.CLOSE < PLmn & Closeup, this.STOCK, (FormulaData)double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // AA6 is AA5 for lower closes, filled red.
            FormulaData AA6 = IF((FormulaData)(DALDARA == 22.0) & this.CLOSE < PLmn & CloseDn, this.STOCK, (FormulaData)double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above PLmx, the higher of DD and DD1, are blue: AA7 hollow for up
            // closes and AA8 filled for down closes.
            FormulaData AA7 = IF((FormulaData)(DALDARA == 22.0) & this.CLOSE >= PLmx & Closeup, this.STOCK, (FormulaData)double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((FormulaData)(DALDARA == 22.0) & this.CLOSE >= PLmx & CloseDn, this.STOCK, (FormulaData)double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The upper bound is strict, so a close equal to PLmx goes to AA7 or AA8 instead.
            FormulaData AA9 = IF((FormulaData)(DALDARA == 22.0) & (this.CLOSE >= PLmn & this.CLOSE < PLmx) & Closeup, this.STOCK, (FormulaData)double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Example: DD 102 and DD1 100 give PLmn 100 and PLmx 102, so a close of 99 is red, 101
            // gold and 102 blue. When DD equals DD1 the gold range is empty, so each bar with a
            // previous close is red or blue.
            FormulaData AA10 = IF((FormulaData)(DALDARA == 22.0) & (this.CLOSE >= PLmn & this.CLOSE < PLmx) & CloseDn, this.STOCK, (FormulaData)double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same three-zone split against the Tenkan/Kijun pair, using MnTK
            // and MxTK.
            FormulaData AA11 = IF((FormulaData)(DALDARA == 23.0) & this.CLOSE < MnTK & Closeup, this.STOCK, (FormulaData)double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((FormulaData)(DALDARA == 23.0) & this.CLOSE < MnTK & CloseDn, this.STOCK, (FormulaData)double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // As with PLmx, a close equal to MxTK falls in the blue zone.
            FormulaData AA13 = IF((FormulaData)(DALDARA == 23.0) & this.CLOSE >= MxTK & Closeup, this.STOCK, (FormulaData)double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((FormulaData)(DALDARA == 23.0) & this.CLOSE >= MxTK & CloseDn, this.STOCK, (FormulaData)double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With Tenkan 100 and Kijun 96, closes under 96 are red, closes from 96 up to but not
            // including 100 are gold, and 100 or more are blue. Equal Tenkan and Kijun leave no
            // gold zone.
            FormulaData AA15 = IF((FormulaData)(DALDARA == 23.0) & (this.CLOSE >= MnTK & this.CLOSE < MxTK) & Closeup, this.STOCK, (FormulaData)double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((FormulaData)(DALDARA == 23.0) & (this.CLOSE >= MnTK & this.CLOSE < MxTK) & CloseDn, this.STOCK, (FormulaData)double.NaN);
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
            // The array order fixes the output list: bands and centre, the five Ichimoku-style
            // lines, their fills, DD, DD1 and WD with their fills, the twenty flags, then the
            // sixteen colour series. MID, the VZO values, Total and TotalA feed these series but
            // are not in the list.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Brush1, Brush2, Brush3, Brush4, Brush5, Brush6, DD, DD1, WD, Brush7, Brush8, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}
		/// <summary>
		/// Returns a constant that does not depend on any parameter.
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
