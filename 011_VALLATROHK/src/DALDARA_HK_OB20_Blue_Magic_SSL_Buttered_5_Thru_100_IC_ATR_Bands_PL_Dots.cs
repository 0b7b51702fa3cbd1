/*
 * Builds one chart overlay from bar data: Run computes every series in one pass and returns the
 * ones to draw in a single FormulaPackage. Volatility bands sit at fixed multiples of a 60-bar
 * average ATR around a smoothed typical-price line. An Ichimoku set with filled clouds follows the
 * Tenkan and Kijun periods, and two lagged short averages form pivot lines with a fill between
 * them. Twenty Butterworth-smoothed high/low channels, with periods 5 to 100, each vote on whether
 * the close has fallen below its channel. The DALDARA setting picks which vote, the vote count,
 * the pivot envelope or the Tenkan/Kijun envelope colours the price bars. Run reads its settings
 * from the public fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// Draws the volatility bands, Ichimoku cloud and pivot lines, and colours price bars by one
	/// trend rule picked with DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// BBN sets only MID's averaging length; Base smooths MID over a fixed 60 bars whatever BBN
		/// is.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Look-back for Tenkan's high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// KIJUNPERIOD sets Kijun's look-back, half of SenkouB's range, and the shift applied to
		/// both Senkou lines and to Chikou, so changing it moves all four.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero fills Chikou with NaN so nothing is drawn; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Run compares this with whole numbers by exact equality, so a fractional value matches no
		/// branch and colours no bars.
		/// </summary>
		public double DALDARA;
		
		public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60","10","100","");			
			AddParam("P1", "1",".8","3","");			
			AddParam("P2", "2","1.8","4","");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			// DALDARA picks the bar-colouring rule: 1 is the channel count, 2 to 21 are single
			// channels 1 to 20, 22 is the pivot lines and 23 is Tenkan/Kijun. Any other value
			// colours no bars.
			AddParam("DALDARA", "2", "0", "23", "");
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so the series built below take their bars from this provider.
			DataProvider = DP;
			
			#region Bands
			// MID is the BBN-bar average of typical price (H+L+C)/3, taken from the previous bar,
			// so the current bar's own prices never move it.
			var MID = REF(MA((H+L+C)/3, BBN),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			
			// Base averages MID over 60 more bars and is the centre of every band.
			var Base = MA(MID, 60);
			Base.Name = "Base";
			
			// A is the 10-bar ATR; the factor of 1 leaves it unchanged.
			var A = 1*ATR(10);
			A.Name = "A";
			
			// TR smooths that ATR over 60 bars and is the unit width for all eight bands.
			var TR = MA(A, 60);
			TR.Name = "TR";
			
			// Each band is Base plus or minus a fixed multiple of TR. With Base 100 and TR 2: UB1
			// 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and LB1 to LB4 mirror these below 100.
			var UB4 = Base + 6.85*TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			
			var UB3 = Base + 4.25*TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			
			var UB2 = Base + 2.618*TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			
			var UB1 = Base + 1.618*TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			
			// Cen plots Base's values under its own name and style; Base itself is not in the
			// returned package.
			var Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			
			var LB1 = Base - 1.618*TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			
			var LB2 = Base - 2.618*TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			
			var LB3 = Base - 4.25*TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			
			var LB4 = Base - 6.85*TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			#endregion
			
			#region Ichimoku
			
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
			// with highs topping at 110 and lows bottoming at 90 it is 100.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			// Kijun uses the same midpoint rule over KIJUNPERIOD bars, so with the defaults it
			// reacts more slowly than Tenkan.
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// REF with the negated Kijun period shifts the close the opposite way from the
			// positive REF calls used elsewhere in Run.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun; the cloud-relative fills
			// and DALDARA 23 use them as an envelope.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			
			// A tie between Tenkan and Kijun counts toward BLTK, so BLTK and BRTK split the bars
			// between them.
			var BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			
			var BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			
			// SenkouA averages Tenkan and Kijun as they stood KIJUNPERIOD bars earlier; at the
			// default 26, each bar shows the value from 26 bars back.
			var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// SenkouB is the high/low midpoint over twice the Kijun period, 52 bars at the
			// default, delayed by the Kijun period like SenkouA.
			var SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			// MnSAB and MxSAB are the cloud's bottom and top, whichever Senkou line holds each.
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			
			var BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			
			var BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			
			// Shades from the lower of Tenkan/Kijun down to the cloud top only where both lines
			// clear the cloud; Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98 fill from 103 to
			// 100.
			var HGRTK = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			HGRTK.SetAttrs("Brush#307FFF00");
			
			// Mirror of HGRTK: shades from the upper of Tenkan/Kijun up to the cloud bottom where
			// both lines sit under the cloud.
			var LGRTK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			LGRTK.SetAttrs("Brush#30F4A460");
			
			// The cloud fill switches colour with the sign of SenkouA minus SenkouB; where the two
			// are equal neither fill applies.
			var BLUECL = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			BLUECL.SetAttrs("Brush#300000FF");
			
			var REDCL = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			REDCL.SetAttrs("Brush#30FF0000");
			
			// The Tenkan/Kijun band uses the same two-fill split, again leaving ties unfilled.
			var CYANTK = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			CYANTK.SetAttrs("Brush#3500FFFF");
			
			var MAGENTATK = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			MAGENTATK.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			#endregion
			
			#region PivitLeader
			
			// DD is the 3-bar typical-price average taken from the previous bar.
			var DD = REF(MA((H+L+C)/3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			
			// DD1 is DD one bar further back, so the pair shows whether the short average turned
			// up or down.
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			// WD is the same lagged typical-price average over 15 bars; it is drawn but feeds no
			// colour rule.
			var WD = REF(MA((H+L+C)/3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			
			// PLmx and PLmn bound the DD/DD1 pair. DALDARA 22 tests the close against this envelope.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			// The fill between DD and DD1 takes the first brush while DD is above DD1 and the
			// second while it is below; equal values get neither.
			var PL2C = FILLRGN(DD > DD1, DD, DD1);
			PL2C.SetAttrs("Brush#5000FF00");
			
			var PL2M = FILLRGN(DD < DD1, DD, DD1);
			PL2M.SetAttrs("Brush#80008000");
			
			#endregion
			
			#region SSL With Dots
			
			// Channel k, for k from 1 to 20, pairs a 2-pole Butterworth filter of the highs with
			// one of the lows at period 5k, so H1/L1 use 5 and H20/L20 use 100.
			var H1 = BUTTERWORTHFILTER_2POLE(HIGH,5);
			H1.Name = "H1";
			
			var L1 = BUTTERWORTHFILTER_2POLE(LOW,5);
			L1.Name = "L1";
			
			var H2 = BUTTERWORTHFILTER_2POLE(HIGH,10);
			H2.Name = "H2";
			
			var L2 = BUTTERWORTHFILTER_2POLE(LOW,10);
			L2.Name = "L2";
			
			var H3 = BUTTERWORTHFILTER_2POLE(HIGH,15);
			H3.Name = "H3";
			
			var L3 = BUTTERWORTHFILTER_2POLE(LOW,15);
			L3.Name = "L3";
			
			var H4 = BUTTERWORTHFILTER_2POLE(HIGH,20);
			H4.Name = "H4";
			
			var L4 = BUTTERWORTHFILTER_2POLE(LOW,20);
			L4.Name = "L4";
			
			var H5 = BUTTERWORTHFILTER_2POLE(HIGH,25);
			H5.Name = "H5";
			
			var L5 = BUTTERWORTHFILTER_2POLE(LOW,25);
			L5.Name = "L5";
			
			var H6 = BUTTERWORTHFILTER_2POLE(HIGH,30);
			H6.Name = "H6";
			
			var L6 = BUTTERWORTHFILTER_2POLE(LOW,30);
			L6.Name = "L6";
			
			var H7 = BUTTERWORTHFILTER_2POLE(HIGH,35);
			H7.Name = "H7";
			
			var L7 = BUTTERWORTHFILTER_2POLE(LOW,35);
			L7.Name = "L7";
			
			var H8 = BUTTERWORTHFILTER_2POLE(HIGH,40);
			H8.Name = "H8";
			
			var L8 = BUTTERWORTHFILTER_2POLE(LOW,40);
			L8.Name = "L8";
			
			var H9 = BUTTERWORTHFILTER_2POLE(HIGH,45);
			H9.Name = "H9";
			
			var L9 = BUTTERWORTHFILTER_2POLE(LOW,45);
			L9.Name = "L9";
			
			var H10 = BUTTERWORTHFILTER_2POLE(HIGH,50);
			H10.Name = "H10";
			
			var L10 = BUTTERWORTHFILTER_2POLE(LOW,50);
			L10.Name = "L10";
			
			var H11 = BUTTERWORTHFILTER_2POLE(HIGH,55);
			H11.Name = "H11";
			
			var L11 = BUTTERWORTHFILTER_2POLE(LOW,55);
			L11.Name = "L11";
			
			var H12 = BUTTERWORTHFILTER_2POLE(HIGH,60);
			H12.Name = "H12";
			
			var L12 = BUTTERWORTHFILTER_2POLE(LOW,60);
			L12.Name = "L12";
			
			var H13 = BUTTERWORTHFILTER_2POLE(HIGH,65);
			H13.Name = "H13";
			
			var L13 = BUTTERWORTHFILTER_2POLE(LOW,65);
			L13.Name = "L13";
			
			var H14 = BUTTERWORTHFILTER_2POLE(HIGH,70);
			H14.Name = "H14";
			
			var L14 = BUTTERWORTHFILTER_2POLE(LOW,70);
			L14.Name = "L14";
			
			var H15 = BUTTERWORTHFILTER_2POLE(HIGH,75);
			H15.Name = "H15";
			
			var L15 = BUTTERWORTHFILTER_2POLE(LOW,75);
			L15.Name = "L15";
			
			var H16 = BUTTERWORTHFILTER_2POLE(HIGH,80);
			H16.Name = "H16";
			
			var L16 = BUTTERWORTHFILTER_2POLE(LOW,80);
			L16.Name = "L16";
			
			var H17 = BUTTERWORTHFILTER_2POLE(HIGH,85);
			H17.Name = "H17";
			
			var L17 = BUTTERWORTHFILTER_2POLE(LOW,85);
			L17.Name = "L17";
			
			var H18 = BUTTERWORTHFILTER_2POLE(HIGH,90);
			H18.Name = "H18";
			
			var L18 = BUTTERWORTHFILTER_2POLE(LOW,90);
			L18.Name = "L18";
			
			var H19 = BUTTERWORTHFILTER_2POLE(HIGH,95);
			H19.Name = "H19";
			
			var L19 = BUTTERWORTHFILTER_2POLE(LOW,95);
			L19.Name = "L19";
			
			var H20 = BUTTERWORTHFILTER_2POLE(HIGH,100);
			H20.Name = "H20";
			
			var L20 = BUTTERWORTHFILTER_2POLE(LOW,100);
			L20.Name = "L20";
			
			// Hlv is 1 for a close above the filtered high, -1 for a close below the filtered low,
			// and 0 for a close between them or on either line.
			var HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
			HlvA.Name = "HlvA";
			
			var HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0));
			HlvB.Name = "HlvB";
			
			var HlvC = IF(CLOSE > H3, 1, IF(CLOSE < L3, -1, 0));
			HlvC.Name = "HlvC";
			
			var HlvD = IF(CLOSE > H4, 1, IF(CLOSE < L4, -1, 0));
			HlvD.Name = "HlvD";
			
			var HlvE = IF(CLOSE > H5, 1, IF(CLOSE < L5, -1, 0));
			HlvE.Name = "HlvE";
			
			var HlvF = IF(CLOSE > H6, 1, IF(CLOSE < L6, -1, 0));
			HlvF.Name = "HlvF";
			
			var HlvG = IF(CLOSE > H7, 1, IF(CLOSE < L7, -1, 0));
			HlvG.Name = "HlvG";
			
			var HlvH = IF(CLOSE > H8, 1, IF(CLOSE < L8, -1, 0));
			HlvH.Name = "HlvH";
			
			var HlvI = IF(CLOSE > H9, 1, IF(CLOSE < L9, -1, 0));
			HlvI.Name = "HlvI";
			
			var HlvJ = IF(CLOSE > H10, 1, IF(CLOSE < L10, -1, 0));
			HlvJ.Name = "HlvJ";
			
			var HlvK = IF(CLOSE > H11, 1, IF(CLOSE < L11, -1, 0));
			HlvK.Name = "HlvK";
			
			var HlvL = IF(CLOSE > H12, 1, IF(CLOSE < L12, -1, 0));
			HlvL.Name = "HlvL";
			
			var HlvM = IF(CLOSE > H13, 1, IF(CLOSE < L13, -1, 0));
			HlvM.Name = "HlvM";
			
			var HlvN = IF(CLOSE > H14, 1, IF(CLOSE < L14, -1, 0));
			HlvN.Name = "HlvN";
			
			var HlvO = IF(CLOSE > H15, 1, IF(CLOSE < L15, -1, 0));
			HlvO.Name = "HlvO";
			
			var HlvP = IF(CLOSE > H16, 1, IF(CLOSE < L16, -1, 0));
			HlvP.Name = "HlvP";
			
			var HlvQ = IF(CLOSE > H17, 1, IF(CLOSE < L17, -1, 0));
			HlvQ.Name = "HlvQ";
			
			var HlvR = IF(CLOSE > H18, 1, IF(CLOSE < L18, -1, 0));
			HlvR.Name = "HlvR";
			
			var HlvS = IF(CLOSE > H19, 1, IF(CLOSE < L19, -1, 0));
			HlvS.Name = "HlvS";
			
			var HlvT = IF(CLOSE > H20, 1, IF(CLOSE < L20, -1, 0));
			HlvT.Name = "HlvT";
			
			// When Hlv is -1 the filtered high becomes sslDown and the filtered low sslUp;
			// otherwise they keep the other order, so Hlv 0 takes the same branch as 1.
			var sslDownA = IF(HlvA < 0, H1, L1);
			sslDownA.Name = "sslDownA";
			
			var sslUpA = IF(HlvA < 0, L1, H1);
			sslUpA.Name = "sslUpA";
			
			var sslDownB = IF(HlvB < 0, H2, L2);
			sslDownB.Name = "sslDownB";
			
			var sslUpB = IF(HlvB < 0, L2, H2);
			sslUpB.Name = "sslUpB";
			
			var sslDownC = IF(HlvC < 0, H3, L3);
			sslDownC.Name = "sslDownC";
			
			var sslUpC = IF(HlvC < 0, L3, H3);
			sslUpC.Name = "sslUpC";
			
			var sslDownD = IF(HlvD < 0, H4, L4);
			sslDownD.Name = "sslDownD";
			
			var sslUpD = IF(HlvD < 0, L4, H4);
			sslUpD.Name = "sslUpD";
			
			var sslDownE = IF(HlvE < 0, H5, L5);
			sslDownE.Name = "sslDownE";
			
			var sslUpE = IF(HlvE < 0, L5, H5);
			sslUpE.Name = "sslUpE";
			
			var sslDownF = IF(HlvF < 0, H6, L6);
			sslDownF.Name = "sslDownF";
			
			var sslUpF = IF(HlvF < 0, L6, H6);
			sslUpF.Name = "sslUpF";
			
			var sslDownG = IF(HlvG < 0, H7, L7);
			sslDownG.Name = "sslDownG";
			
			var sslUpG = IF(HlvG < 0, L7, H7);
			sslUpG.Name = "sslUpG";
			
			var sslDownH = IF(HlvH < 0, H8, L8);
			sslDownH.Name = "sslDownH";
			
			var sslUpH = IF(HlvH < 0, L8, H8);
			sslUpH.Name = "sslUpH";
			
			var sslDownI = IF(HlvI < 0, H9, L9);
			sslDownI.Name = "sslDownI";
			
			var sslUpI = IF(HlvI < 0, L9, H9);
			sslUpI.Name = "sslUpI";
			
			var sslDownJ = IF(HlvJ < 0, H10, L10);
			sslDownJ.Name = "sslDownJ";
			
			var sslUpJ = IF(HlvJ < 0, L10, H10);
			sslUpJ.Name = "sslUpJ";
			
			var sslDownK = IF(HlvK < 0, H11, L11);
			sslDownK.Name = "sslDownK";
			
			var sslUpK = IF(HlvK < 0, L11, H11);
			sslUpK.Name = "sslUpK";
			
			var sslDownL = IF(HlvL < 0, H12, L12);
			sslDownL.Name = "sslDownL";
			
			var sslUpL = IF(HlvL < 0, L12, H12);
			sslUpL.Name = "sslUpL";
			
			var sslDownM = IF(HlvM < 0, H13, L13);
			sslDownM.Name = "sslDownM";
			
			var sslUpM = IF(HlvM < 0, L13, H13);
			sslUpM.Name = "sslUpM";
			
			var sslDownN = IF(HlvN < 0, H14, L14);
			sslDownN.Name = "sslDownN";
			
			var sslUpN = IF(HlvN < 0, L14, H14);
			sslUpN.Name = "sslUpN";
			
			var sslDownO = IF(HlvO < 0, H15, L15);
			sslDownO.Name = "sslDownO";
			
			var sslUpO = IF(HlvO < 0, L15, H15);
			sslUpO.Name = "sslUpO";
			
			var sslDownP = IF(HlvP < 0, H16, L16);
			sslDownP.Name = "sslDownP";
			
			var sslUpP = IF(HlvP < 0, L16, H16);
			sslUpP.Name = "sslUpP";
			
			var sslDownQ = IF(HlvQ < 0, H17, L17);
			sslDownQ.Name = "sslDownQ";
			
			var sslUpQ = IF(HlvQ < 0, L17, H17);
			sslUpQ.Name = "sslUpQ";
			
			var sslDownR = IF(HlvR < 0, H18, L18);
			sslDownR.Name = "sslDownR";
			
			var sslUpR = IF(HlvR < 0, L18, H18);
			sslUpR.Name = "sslUpR";
			
			var sslDownS = IF(HlvS < 0, H19, L19);
			sslDownS.Name = "sslDownS";
			
			var sslUpS = IF(HlvS < 0, L19, H19);
			sslUpS.Name = "sslUpS";
			
			var sslDownT = IF(HlvT < 0, H20, L20);
			sslDownT.Name = "sslDownT";
			
			var sslUpT = IF(HlvT < 0, L20, H20);
			sslUpT.Name = "sslUpT";
			
			// While the filtered high is above the filtered low, A is 1 unless the close is under
			// the filtered low. With H1 105, L1 100 and a close of 98: HlvA -1, sslUpA 100 is
			// below sslDownA 105, so A1 is 0. A close of 102 gives HlvA 0, sslUpA 105 above
			// sslDownA 100, so A1 is 1.
			var A1 = IF(sslUpA > sslDownA, 1, 0);
			A1.Name = "A1";
			
			var A2 = IF(sslUpB > sslDownB, 1, 0);
			A2.Name = "A2";
			
			var A3 = IF(sslUpC > sslDownC, 1, 0);
			A3.Name = "A3";
			
			var A4 = IF(sslUpD > sslDownD, 1, 0);
			A4.Name = "A4";
			
			var A5 = IF(sslUpE > sslDownE, 1, 0);
			A5.Name = "A5";
			
			var A6 = IF(sslUpF > sslDownF, 1, 0);
			A6.Name = "A6";
			
			var A7 = IF(sslUpG > sslDownG, 1, 0);
			A7.Name = "A7";
			
			var A8 = IF(sslUpH > sslDownH, 1, 0);
			A8.Name = "A8";
			
			var A9 = IF(sslUpI > sslDownI, 1, 0);
			A9.Name = "A9";
			
			var A10 = IF(sslUpJ > sslDownJ, 1, 0);
			A10.Name = "A10";
			
			var A11 = IF(sslUpK > sslDownK, 1, 0);
			A11.Name = "A11";
			
			var A12 = IF(sslUpL > sslDownL, 1, 0);
			A12.Name = "A12";
			
			var A13 = IF(sslUpM > sslDownM, 1, 0);
			A13.Name = "A13";
			
			var A14 = IF(sslUpN > sslDownN, 1, 0);
			A14.Name = "A14";
			
			var A15 = IF(sslUpO > sslDownO, 1, 0);
			A15.Name = "A15";
			
			var A16 = IF(sslUpP > sslDownP, 1, 0);
			A16.Name = "A16";
			
			var A17 = IF(sslUpQ > sslDownQ, 1, 0);
			A17.Name = "A17";
			
			var A18 = IF(sslUpR > sslDownR, 1, 0);
			A18.Name = "A18";
			
			var A19 = IF(sslUpS > sslDownS, 1, 0);
			A19.Name = "A19";
			
			var A20 = IF(sslUpT > sslDownT, 1, 0);
			A20.Name = "A20";
			
			// Total counts the channels whose A is 1, from 0 to 20; DALDARA 1 compares it with the
			// previous bar's count.
			var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			
			// An unchanged close counts as up, so Closeup and CloseDn never hold together; they
			// choose between the white-body and filled series in each colour pair.
			var Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name = "Closeup";
			
			var CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			
			// DALDARA holds one value, so at most one branch of the nesting can match. Branch k+1
			// tests channel Ak, for example DALDARA 5 reads A4. DALDARA 1 instead marks a falling Total.
			// Any DALDARA outside 1 to 21 leaves every bar NaN, so nothing is drawn. Down-trend bars
			// get dark red, with a white body on up closes.
			var AA1 = IF(DALDARA==1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & A1==0 & Closeup, STOCK, IF(DALDARA==3 & A2==0 & Closeup, STOCK, IF(DALDARA==4 & A3==0 & Closeup, STOCK, IF(DALDARA==5 & A4==0 & Closeup, STOCK, IF(DALDARA==6 & A5==0 & Closeup, STOCK, IF(DALDARA==7 & A6==0 & Closeup, STOCK, IF(DALDARA==8 & A7==0 & Closeup, STOCK, IF(DALDARA==9 & A8==0 & Closeup, STOCK, IF(DALDARA==10 & A9==0 & Closeup, STOCK, IF(DALDARA==11 & A10==0 & Closeup, STOCK, IF(DALDARA==12 & A11==0 & Closeup, STOCK, IF(DALDARA==13 & A12==0 & Closeup, STOCK, IF(DALDARA==14 & A13==0 & Closeup, STOCK, IF(DALDARA==15 & A14==0 & Closeup, STOCK, IF(DALDARA==16 & A15==0 & Closeup, STOCK, IF(DALDARA==17 & A16==0 & Closeup, STOCK, IF(DALDARA==18 & A17==0 & Closeup, STOCK, IF(DALDARA==19 & A18==0 & Closeup, STOCK, IF(DALDARA==20 & A19==0 & Closeup, STOCK, IF(DALDARA==21 & A20==0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			
			// AA2 mirrors AA1 for down closes, drawing those dark red bars with a filled body.
			var AA2 = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & A1==0 & CloseDn, STOCK, IF(DALDARA==3 & A2==0 & CloseDn, STOCK, IF(DALDARA==4 & A3==0 & CloseDn, STOCK, IF(DALDARA==5 & A4==0 & CloseDn, STOCK, IF(DALDARA==6 & A5==0 & CloseDn, STOCK, IF(DALDARA==7 & A6==0 & CloseDn, STOCK, IF(DALDARA==8 & A7==0 & CloseDn, STOCK, IF(DALDARA==9 & A8==0 & CloseDn, STOCK, IF(DALDARA==10 & A9==0 & CloseDn, STOCK, IF(DALDARA==11 & A10==0 & CloseDn, STOCK, IF(DALDARA==12 & A11==0 & CloseDn, STOCK, IF(DALDARA==13 & A12==0 & CloseDn, STOCK, IF(DALDARA==14 & A13==0 & CloseDn, STOCK, IF(DALDARA==15 & A14==0 & CloseDn, STOCK, IF(DALDARA==16 & A15==0 & CloseDn, STOCK, IF(DALDARA==17 & A16==0 & CloseDn, STOCK, IF(DALDARA==18 & A17==0 & CloseDn, STOCK, IF(DALDARA==19 & A18==0 & CloseDn, STOCK, IF(DALDARA==20 & A19==0 & CloseDn, STOCK, IF(DALDARA==21 & A20==0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
			// AA3 and AA4 take the opposite test: the chosen channel's A is 1, or for DALDARA 1
			// Total held or rose, and those bars are blue. Since A is only ever 0 or 1, AA1 to AA4
			// never overlap.
			var AA3 = IF(DALDARA==1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & A1==1 & Closeup, STOCK, IF(DALDARA==3 & A2==1 & Closeup, STOCK, IF(DALDARA==4 & A3==1 & Closeup, STOCK, IF(DALDARA==5 & A4==1 & Closeup, STOCK, IF(DALDARA==6 & A5==1 & Closeup, STOCK, IF(DALDARA==7 & A6==1 & Closeup, STOCK, IF(DALDARA==8 & A7==1 & Closeup, STOCK, IF(DALDARA==9 & A8==1 & Closeup, STOCK, IF(DALDARA==10 & A9==1 & Closeup, STOCK, IF(DALDARA==11 & A10==1 & Closeup, STOCK, IF(DALDARA==12 & A11==1 & Closeup, STOCK, IF(DALDARA==13 & A12==1 & Closeup, STOCK, IF(DALDARA==14 & A13==1 & Closeup, STOCK, IF(DALDARA==15 & A14==1 & Closeup, STOCK, IF(DALDARA==16 & A15==1 & Closeup, STOCK, IF(DALDARA==17 & A16==1 & Closeup, STOCK, IF(DALDARA==18 & A17==1 & Closeup, STOCK, IF(DALDARA==19 & A18==1 & Closeup, STOCK, IF(DALDARA==20 & A19==1 & Closeup, STOCK, IF(DALDARA==21 & A20==1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			// AA4 is the down-close half of the blue pair, with a filled blue body.
			var AA4 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & A1==1 & CloseDn, STOCK, IF(DALDARA==3 & A2==1 & CloseDn, STOCK, IF(DALDARA==4 & A3==1 & CloseDn, STOCK, IF(DALDARA==5 & A4==1 & CloseDn, STOCK, IF(DALDARA==6 & A5==1 & CloseDn, STOCK, IF(DALDARA==7 & A6==1 & CloseDn, STOCK, IF(DALDARA==8 & A7==1 & CloseDn, STOCK, IF(DALDARA==9 & A8==1 & CloseDn, STOCK, IF(DALDARA==10 & A9==1 & CloseDn, STOCK, IF(DALDARA==11 & A10==1 & CloseDn, STOCK, IF(DALDARA==12 & A11==1 & CloseDn, STOCK, IF(DALDARA==13 & A12==1 & CloseDn, STOCK, IF(DALDARA==14 & A13==1 & CloseDn, STOCK, IF(DALDARA==15 & A14==1 & CloseDn, STOCK, IF(DALDARA==16 & A15==1 & CloseDn, STOCK, IF(DALDARA==17 & A16==1 & CloseDn, STOCK, IF(DALDARA==18 & A17==1 & CloseDn, STOCK, IF(DALDARA==19 & A18==1 & CloseDn, STOCK, IF(DALDARA==20 & A19==1 & CloseDn, STOCK, IF(DALDARA==21 & A20==1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// DALDARA 22: closes below both pivot lines are red, at or above the upper one blue, and
			// between them (or on PLmn) gold. Within each, the white-body series takes up closes and
			// the filled one down closes.
			var AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			var AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// When DD equals DD1 the pivot lines meet, the gold zone is empty and a close on that
			// line is blue. With PLmx 101 and PLmn 99, closes of 99 and 100 are gold, 101 is blue
			// and 98.9 is red.
			var AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			var AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// The gold zone includes PLmn and excludes PLmx, so it cannot overlap the red or blue
			// tests.
			var AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			var AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// DALDARA 23 applies the same three zones, measured against the lower and upper of Tenkan
			// and Kijun.
			var AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			var AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// As with DALDARA 22, a close equal to MxTK is blue and one equal to MnTK is gold;
			// when Tenkan equals Kijun only red and blue remain.
			var AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			var AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// The gold pair for DALDARA 23 uses the same half-open range, from MnTK up to but not
			// including MxTK.
			var AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			var AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
			
			#endregion
			// Only these 41 series are returned; MID, Base, the twenty channels, Total and the
			// other helpers are computed but left out. Each AA entry holds the bar where its test
			// passes and NaN elsewhere.
			return new FormulaPackage(new FormulaData[]{
				UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
				Tenkan,Kijun,Chikou,SenkouA,SenkouB,HGRTK,LGRTK,
				BLUECL,REDCL,CYANTK,MAGENTATK,DD,DD1,WD,PL2C,PL2M,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,
				AA11,AA12,AA13,AA14,AA15,AA16}, "");

		}
		
		/// <summary>
		/// Display name shown for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		
		/// <summary>
		/// Returns an empty description.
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
