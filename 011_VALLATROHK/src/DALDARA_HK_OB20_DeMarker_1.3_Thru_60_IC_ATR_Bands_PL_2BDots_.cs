/*
 * Draws a price-chart overlay made of ATR bands, Ichimoku-style lines with shaded regions, short
 * price lines, and recoloured bars. Run builds every output as a whole-history FormulaData series
 * from H, L, C and earlier series, so the only ordering rule is that a series must exist before it
 * is used. The bar colouring comes from twenty DeMarker readings over windows of 3 to 60 bars,
 * each cut to a 0/1 flag; the DALDARA parameter picks which flag, their count, or a price band
 * decides the colour. The constructor registers each parameter with a default and a range, and Run
 * reads the values from the public fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Every parameter is held as a double and compared with ==, so only whole values select a
	/// DALDARA rule or hide Chikou.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_DeMarker_1_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{ 
		/// <summary>
		/// Length of the typical-price average behind MID, registered with default 60 and range 10
		/// to 100.
		/// </summary>
		public double  BBN;
		public double  P1;
		public double  P2;
		/// <summary>
		/// Window for the Tenkan high/low midpoint.
		/// </summary>
		public double  TENKANPERIOD;
		/// <summary>
		/// Drives the Kijun window, the forward shift of SenkouA and SenkouB, SenkouB's doubled
		/// window (52 at the default 26) and Chikou's offset.
		/// </summary>
		public double  KIJUNPERIOD;
		/// <summary>
		/// 0 blanks the Chikou line at every bar; any other value plots it.
		/// </summary>
		public double  CHIKOU_PLT;
		/// <summary>
		/// A fractional value such as 2.5 equals none of 1 to 23, so every AA series stays NaN and
		/// no bar is recoloured.
		/// </summary>
		public double  DALDARA;

		public DALDARA_HK_OB20_DeMarker_1_3_Thru_60_IC_ATR_Bands_PL_Dots()
			:base()
		{ 
			//			Bands.vbs  			//
			
			this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Paramater);
			this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Paramater);
			this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Paramater);
			
			//				IchimokuClouds -Ordered Bearish or Bullish  	//
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Paramater);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Paramater);
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Paramater);
			//				Conversion	//
			this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Paramater);
			
		}
		
		/// <summary>
		/// Returns the plotted series for the bars behind DP. No loop runs here: each helper call
		/// yields a full series, so a change to any input series reaches everything built from it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any series is built, because H, L, C, ATR and STOCK below all read
			// from the provider.
			this.DataProvider = DP;
			
			
			//	Bands	//
			
			FormulaData MID = REF(MA((this.H+this.L+this.C)/3, BBN), 1);
			// REF(...,1) shifts the average back one bar, so MID at bar t averages typical price
			// over bars t−BBN to t−1 and leaves out the current bar.
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			
			// Base smooths MID again over a fixed 60 bars, whatever BBN is set to.
			FormulaData Base = MA(MID, 60);
			Base.Name = "Base";
			
			FormulaData A = this.ATR(10) * 1;
			A.Name = "A";
			// TR is a 60-bar average of the 10-bar ATR, and it sets the band spacing. This is the
			// only use of the ATR series before A is rebound further down.
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			
			
			// Each band is Base plus or minus TR times a fixed multiplier. For example, with Base
			// 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, mirrored below as
			// LB1 96.764 down to LB4 86.3.
			FormulaData UB4 = Base + TR * 6.85;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			this.SETTEXTVISIBLE(UB4, false);
			
			
			FormulaData UB3 = Base + TR * 4.25;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(UB3, false);
			
			FormulaData UB2 = Base + TR * 2.618;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(UB2, false);
			
			FormulaData UB1 = Base + TR * 1.618;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(UB1, false);
			
			// Cen plots Base's values under its own name and style, as the middle line of the
			// bands.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			this.SETTEXTVISIBLE(Cen, false);
			
			FormulaData LB1 = Base - TR * 1.618;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(LB1, false);
			
			FormulaData LB2 = Base - TR * 2.618;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(LB2, false);
			
			FormulaData LB3 = Base - TR * 4.25;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(LB3, false);
			
			FormulaData LB4 = Base - TR * 6.85;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(LB4, false);
			
			// Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
			// bars. For example, a highest high of 110 and a lowest low of 100 give 105. Kijun
			// does the same over KIJUNPERIOD.
			FormulaData Tenkan  = (HHV(this.H, TENKANPERIOD) + LLV(this.L, TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun  = (HHV(this.H, KIJUNPERIOD) + LLV(this.L, KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// REF with a negative offset reads ahead, so Chikou at bar t holds the close
			// KIJUNPERIOD bars later. The last KIJUNPERIOD bars have no later close to show.
			FormulaData Chikou  = IF(CHIKOU_PLT == 0, double.NaN, REF(this.C, - KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			
			// MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair. The fills and
			// DALDARA 23 compare against them, not against the two lines directly.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			
			FormulaData BLTK =Tenkan>=Kijun;
			BLTK.Name = "BLTK";
			
			FormulaData BRTK =Tenkan<Kijun;
			BRTK.Name = "BRTK";
			
			// SenkouA at bar t is the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier, so the
			// first KIJUNPERIOD bars of the cloud come out empty.
			FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// SenkouB uses a window twice KIJUNPERIOD long, shifted by the same KIJUNPERIOD as
			// SenkouA, so the two cloud edges stay aligned bar for bar.
			FormulaData SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			
			FormulaData BLSAB =SenkouA>=SenkouB;
			BLSAB.Name = "BLSAB";
			
			FormulaData BRSAB =SenkouA<SenkouB;
			BRSAB.Name = "BRSAB";
			
			// Shades the gap only where the whole Tenkan/Kijun pair sits above the cloud. The
			// region runs from the pair's lower edge to the cloud's upper edge.
			FormulaData FillRGN9 = this.FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FillRGN9.SetAttrs("Brush#307FFF00");
			
			// The mirror case: the pair lies wholly below the cloud, shaded from the pair's upper
			// edge to the cloud's lower edge.
			FormulaData FillRGN10 = this.FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FillRGN10.SetAttrs("Brush#30F4A460");
			
			// The cloud colour depends on which Senkou line is higher. Both tests are strict, so
			// on bars where SenkouA equals SenkouB neither fill applies.
			FormulaData FillRGN11 = this.FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FillRGN11.SetAttrs("Brush#300000FF");
			
			FormulaData FillRGN12 = this.FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			FillRGN12.SetAttrs("Brush#30FF0000");
			
			// The same split for the Tenkan/Kijun gap; a bar where the two are equal gets no fill.
			FormulaData FillRGN13 = this.FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FillRGN13.SetAttrs("Brush#3500FFFF");
			
			FormulaData FillRGN14 = this.FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			FillRGN14.SetAttrs("Brush#30FF00FF");
			
			this.SETTEXTVISIBLE(Tenkan, false);
			this.SETTEXTVISIBLE(Kijun, false);
			this.SETTEXTVISIBLE(Chikou, false);
			this.SETTEXTVISIBLE(SenkouA, false);
			this.SETTEXTVISIBLE(SenkouB, false);
			
			//		PriceLines		//
			
			FormulaData DD = REF(MA((this.H + this.L + this.C) / 3, 3), 1);
			// DD is the 3-bar typical-price average, shifted back one bar the same way as MID. DD1
			// is that value one bar earlier again.
			DD.Name= "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name= "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			// WD is the 15-bar version of DD, plotted on its own and not used by any colouring
			// rule.
			FormulaData WD = REF(MA((this.H + this.L + this.C) / 3, 15), 1);
			WD.Name= "WD";
			WD.SetAttrs("Width3,ColorRed");
			
			// PLmx and PLmn bound the band between DD and DD1 that DALDARA 22 tests the close
			// against.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			
			this.SETTEXTVISIBLE(DD, false);
			this.SETTEXTVISIBLE(DD1, false);
			this.SETTEXTVISIBLE(WD, false);
			
			// The fill colour shows whether DD rose or fell from DD1. Both tests are strict, so
			// bars where DD equals DD1 stay unshaded.
			FormulaData FillRGN1 = this.FILLRGN((DD>DD1), DD,DD1);
			FillRGN1.SetAttrs("Brush#5000FF00");
			FormulaData FillRGN2 = this.FILLRGN((DD<DD1), DD,DD1);
			FillRGN2.SetAttrs("Brush#80008000");
			
			
			//		DeMarker 		//
			A = IF(this.H > REF(this.H, 1), this.H - REF(this.H, 1), 0);
			// A now names a new up-move series. TR still holds the series built from the ATR,
			// because rebinding the variable does not change the object MA already received.
			A.Name= "A";
			// B is the fall in the low from the previous bar, and 0 when the low rises or holds.
			// For example, a low of 9.8 after 10 gives B 0.2, and a high of 10.5 after 10 gives A
			// 0.5.
			FormulaData B = IF(this.L > REF(this.L, 1), 0, REF(this.L, 1) - this.L);
			B.Name= "B";
			
			// Each Dn is the share of average up-move in the total average move, scaled to 0–100.
			// For example, MA(A,3) 0.3 and MA(B,3) 0.1 give 100 × 0.3 / 0.4 = 75.
			FormulaData D1 = 100 * (MA(A, 3) / (MA(A, 3) + MA(B, 3)));
			D1.Name= "D1";
			D1.SetAttrs("ColorGreen");
			// D1 to D20 use windows of 3 to 60 in steps of 3, so Dn uses a window of 3n. Changing
			// the step or the count changes the range of Total and the DALDARA mapping below.
			FormulaData D2 = 100 * (MA(A, 6) / (MA(A, 6) + MA(B, 6)));
			D2.Name= "D2";
			D2.SetAttrs("ColorGreen");
			FormulaData D3 = 100 * (MA(A, 9) / (MA(A, 9) + MA(B, 9)));
			D3.Name= "D3";
			D3.SetAttrs("ColorGreen");
			FormulaData D4 = 100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12)));
			D4.Name= "D4";
			D4.SetAttrs("ColorGreen");
			FormulaData D5 = 100 * (MA(A, 15) / (MA(A, 15) + MA(B, 15)));
			D5.Name= "D5";
			D5.SetAttrs("ColorGreen");
			FormulaData D6 = 100 * (MA(A, 18) / (MA(A, 18) + MA(B, 18)));
			D6.Name= "D6";
			D6.SetAttrs("ColorGreen");
			FormulaData D7 = 100 * (MA(A, 21) / (MA(A, 21) + MA(B, 21)));
			D7.Name= "D7";
			D7.SetAttrs("ColorGreen");
			FormulaData D8 = 100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)));
			D8.Name= "D8";
			D8.SetAttrs("ColorGreen");
			FormulaData D9 = 100 * (MA(A, 27) / (MA(A, 27) + MA(B, 27)));
			D9.Name= "D9";
			D9.SetAttrs("ColorGreen");
			FormulaData D10 = 100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30)));
			D10.Name= "D10";
			D10.SetAttrs("ColorGreen");
			FormulaData D11 = 100 * (MA(A, 33) / (MA(A, 33) + MA(B, 33)));
			D11.Name= "D11";
			D11.SetAttrs("ColorGreen");
			FormulaData D12 = 100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36)));
			D12.Name= "D12";
			D12.SetAttrs("ColorGreen");
			FormulaData D13 = 100 * (MA(A, 39) / (MA(A, 39) + MA(B, 39)));
			D13.Name= "D13";
			D13.SetAttrs("ColorGreen");
			FormulaData D14 = 100 * (MA(A, 42) / (MA(A, 42) + MA(B, 42)));
			D14.Name= "D14";
			D14.SetAttrs("ColorGreen");
			FormulaData D15 = 100 * (MA(A, 45) / (MA(A, 45) + MA(B, 45)));
			D15.Name= "D15";
			D15.SetAttrs("ColorGreen");
			FormulaData D16 = 100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48)));
			D16.Name= "D16";
			D16.SetAttrs("ColorGreen");
			FormulaData D17 = 100 * (MA(A, 51) / (MA(A, 51) + MA(B, 51)));
			D17.Name= "D17";
			D17.SetAttrs("ColorGreen");
			FormulaData D18 = 100 * (MA(A, 54) / (MA(A, 54) + MA(B, 54)));
			D18.Name= "D18";
			D18.SetAttrs("ColorGreen");
			FormulaData D19 = 100 * (MA(A, 57) / (MA(A, 57) + MA(B, 57)));
			D19.Name= "D19";
			D19.SetAttrs("ColorGreen");
			FormulaData D20 = 100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60)));
			D20.Name= "D20";
			D20.SetAttrs("ColorGreen");
			
			// Each flag is 1 when its DeMarker reading is at or above 50, so a reading of exactly
			// 50 counts as 1.
			FormulaData A1 = IF(D1 >= 50, 1, 0);
			A1.Name = "A1";
			
			FormulaData A2 = IF(D2 >= 50, 1, 0);
			A2.Name = "A2";
			
			FormulaData A3 = IF(D3 >= 50, 1, 0);
			A3.Name = "A3";
			
			FormulaData A4 = IF(D4 >= 50, 1, 0);
			A4.Name = "A4";
			
			FormulaData A5 = IF(D5 >= 50, 1, 0);
			A5.Name = "A5";
			
			FormulaData A6 = IF(D6 >= 50, 1, 0);
			A6.Name = "A6";
			
			FormulaData A7 = IF(D7 >= 50, 1, 0);
			A7.Name = "A7";
			
			FormulaData A8 = IF(D8 >= 50, 1, 0);
			A8.Name = "A8";
			
			FormulaData A9 = IF(D9 >= 50, 1, 0);
			A9.Name = "A9";
			
			FormulaData A10 = IF(D10 >= 50, 1, 0);
			A10.Name = "A10";
			
			FormulaData A11 = IF(D11 >= 50, 1, 0);
			A11.Name = "A11";
			
			FormulaData A12 = IF(D12 >= 50, 1, 0);
			A12.Name = "A12";
			
			FormulaData A13 = IF(D13 >= 50, 1, 0);
			A13.Name = "A13";
			
			FormulaData A14 = IF(D14 >= 50, 1, 0);
			A14.Name = "A14";
			
			FormulaData A15 = IF(D15 >= 50, 1, 0);
			A15.Name = "A15";
			
			FormulaData A16 = IF(D16 >= 50, 1, 0);
			A16.Name = "A16";
			
			FormulaData A17 = IF(D17 >= 50, 1, 0);
			A17.Name = "A17";
			
			FormulaData A18 = IF(D18 >= 50, 1, 0);
			A18.Name = "A18";
			
			FormulaData A19 = IF(D19 >= 50, 1, 0);
			A19.Name = "A19";
			
			FormulaData A20 = IF(D20 >= 50, 1, 0);
			A20.Name = "A20";
			
			// Counts how many of the twenty windows read at or above 50, so Total ranges from 0 to
			// 20. For example, 12 flags set gives 12, and DALDARA 1 then compares this count with
			// the previous bar's.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// An unchanged close counts as up. With CloseDn strictly below, every bar that has a
			// previous close falls into exactly one of the two.
			FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1);
			Closeup.Name = "Closeup";
			
			FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1);
			CloseDn.Name = "CloseDn";
			
			// DALDARA picks the colouring rule. 1 compares Total with the previous bar, and 2 through
			// 21 each test a single DeMarker flag, offset by one: DALDARA 2 reads A1, DALDARA 11 reads
			// A10, DALDARA 21 reads A20. 22 uses the price lines and 23 uses Tenkan/Kijun. Any other
			// value, including the default range floor of 0, leaves every AA series NaN, so no bar
			// is recoloured.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, this.STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, this.STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, this.STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, this.STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, this.STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, this.STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, this.STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, this.STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, this.STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, this.STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, this.STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, this.STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, this.STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, this.STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, this.STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, this.STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, this.STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, this.STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, this.STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, this.STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, this.STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			// On AA1 to AA4, a bar whose close went up gets a White brush and one whose close went
			// down gets a solid brush of the outline colour. The DarkRed pair marks a falling
			// Total or a 0 flag; the Blue pair marks a rising Total or a 1 flag.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			
			// Same chain as AA1 with CloseDn in place of Closeup. AA1 to AA4 split each bar on two
			// tests, the DeMarker flag being 0 or 1 and the close being up or down, so for DALDARA 1
			// to 21 exactly one of the four carries the bar once its inputs exist.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, this.STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, this.STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, this.STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, this.STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, this.STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, this.STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, this.STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, this.STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, this.STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, this.STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, this.STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, this.STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, this.STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, this.STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, this.STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, this.STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, this.STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, this.STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, this.STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, this.STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, this.STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
			// For DALDARA 1, Total equal to the previous bar counts as rising, because >= here pairs
			// with < in AA1/AA2.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, this.STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, this.STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, this.STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, this.STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, this.STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, this.STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, this.STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, this.STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, this.STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, this.STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, this.STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, this.STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, this.STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, this.STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, this.STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, this.STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, this.STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, this.STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, this.STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, this.STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, this.STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, this.STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, this.STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, this.STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, this.STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, this.STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, this.STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, this.STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, this.STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, this.STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, this.STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, this.STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, this.STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, this.STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, this.STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, this.STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, this.STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, this.STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, this.STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, this.STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, this.STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, this.STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// DALDARA 22 places the close against the band between DD and DD1. A close exactly on
			// PLmn, below PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & this.CLOSE < PLmn & Closeup, this.STOCK, double.NaN);
			// For example, DD 101 and DD1 99 give PLmn 99 and PLmx 101: a close of 98.5 is red,
			// 100 is gold and 101 is blue. When DD equals DD1 the gold zone is empty, so each bar
			// is red or blue.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			// The three price zones are below PLmn, at or above PLmx, and in between. Together
			// with up or down close, this makes exactly one of AA5 to AA10 carry each bar once DD,
			// DD1 and the previous close exist.
			FormulaData AA6 = IF(DALDARA == 22 & this.CLOSE < PLmn & CloseDn, this.STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA7 = IF(DALDARA == 22 & this.CLOSE >= PLmx & Closeup, this.STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA8 = IF(DALDARA == 22 & this.CLOSE >= PLmx & CloseDn, this.STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			FormulaData AA9 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & Closeup, this.STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData AA10 = IF(DALDARA == 22 & this.CLOSE >= PLmn & this.CLOSE < PLmx & CloseDn, this.STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// DALDARA 23 does the same against the Tenkan/Kijun band. A close exactly on MnTK,
			// below MxTK, is gold.
			FormulaData AA11 = IF(DALDARA == 23 & this.CLOSE < MnTK & Closeup, this.STOCK, double.NaN);
			// Same six-way split as DALDARA 22, with MnTK and MxTK as the zone edges. Before
			// either Ichimoku window fills, the comparisons have no values, so no bar is coloured.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA12 = IF(DALDARA == 23 & this.CLOSE < MnTK & CloseDn, this.STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA13 = IF(DALDARA == 23 & this.CLOSE >= MxTK & Closeup, this.STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA14 = IF(DALDARA == 23 & this.CLOSE >= MxTK & CloseDn, this.STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			FormulaData AA15 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & Closeup, this.STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData AA16 = IF(DALDARA == 23 & this.CLOSE >= MnTK & this.CLOSE < MxTK & CloseDn, this.STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Switched off for every recolouring series, the same as for the bands and lines
			// above.
			this.SETTEXTVISIBLE(AA1, false);
			this.SETTEXTVISIBLE(AA2, false);
			this.SETTEXTVISIBLE(AA3, false);
			this.SETTEXTVISIBLE(AA4, false);
			this.SETTEXTVISIBLE(AA5, false);
			this.SETTEXTVISIBLE(AA6, false);
			this.SETTEXTVISIBLE(AA7, false);
			this.SETTEXTVISIBLE(AA8, false);
			this.SETTEXTVISIBLE(AA9, false);
			this.SETTEXTVISIBLE(AA10, false);
			this.SETTEXTVISIBLE(AA11, false);
			this.SETTEXTVISIBLE(AA12, false);
			this.SETTEXTVISIBLE(AA13, false);
			this.SETTEXTVISIBLE(AA14, false);
			this.SETTEXTVISIBLE(AA15, false);
			this.SETTEXTVISIBLE(AA16, false);
			
			// Only these series go into the package. MID, Base, TR, the DeMarker readings, the
			// flags and Total serve only as inputs and are not part of it.
			return new FormulaPackage(new FormulaData[]{ UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FillRGN9, FillRGN10, FillRGN11, FillRGN12, FillRGN13, FillRGN14, DD, DD1, WD, FillRGN1, FillRGN2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}
		
		/// <summary>
		/// A fixed name, independent of any parameter value.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		
		/// <summary>
		/// Returns an empty string, so no description text is supplied.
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
