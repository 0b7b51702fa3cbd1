/*
 * Builds a price-chart overlay and colours each bar by one of 23 rules. It draws a midline with
 * deviation envelopes, Tenkan/Kijun and two shifted lines with shaded fills between them, and a
 * short average price line with its own fill. Run builds each series in order, and later series
 * read earlier ones. Thirty-four two-pole Butterworth filters of the open/close midpoint feed
 * twenty 0/1 flags and their sum. The DALDARA parameter then picks which of the sixteen AA series
 * hold STOCK on each bar.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	//-<MainType>Indicator</MainType><SubType></SubType><Parameters><Parameter><Name>BBN</Name><Default>60</Default><Minimum>10</Minimum><Maximum>100</Maximum><Description></Description><Type>Integer</Type></Parameter><Parameter><Name>P1</Name><Default>1</Default><Minimum>.8</Minimum><Maximum>3</Maximum><Description></Description><Type>Float</Type></Parameter><Parameter><Name>P2</Name><Default>2</Default><Minimum>1.8</Minimum><Maximum>4</Maximum><Description></Description><Type>Float</Type></Parameter><Parameter><Name>TenkanPeriod</Name><Default>9</Default><Minimum>0</Minimum><Maximum>100</Maximum><Description></Description><Type>Integer</Type></Parameter><Parameter><Name>KijunPeriod</Name><Default>26</Default><Minimum>0</Minimum><Maximum>100</Maximum><Description></Description><Type>Integer</Type></Parameter><Parameter><Name>Chikou_Plt</Name><Default>0</Default><Minimum>0</Minimum><Maximum>1</Maximum><Description></Description><Type>Boolean</Type></Parameter><Parameter><Name>DALDARA</Name><Default>2</Default><Minimum>0</Minimum><Maximum>23</Maximum><Type>Integer</Type></Parameter></Parameters><OutputNames></OutputNames><UsedFunctions>REF,MA,STDP,HHV,LLV,BUTTERWORTHFILTER_2POLE,IF,btos,STOCK,STOCKH,FILLRGN,MAX,MIN</UsedFunctions><ScriptType>Metastock</ScriptType>-

	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these as doubles. The constructor declares parameters of matching names, with
		/// defaults and ranges. DALDARA is tested with ==, so a fractional value matches no mode
		/// and every AA series stays NaN.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		
		public DALDARA_HK_OB20_BMA_Minus_X3_BMA_3_Thru_60_IC_BB60_PL_Dots()
        {
			// The arguments are name, default, minimum, maximum and description, all as strings.
			// They match the parameter metadata above the class.
			AddParam("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			// Only zero is tested in Run, so any nonzero Chikou_Plt value plots the Chikou line.
			AddParam("Chikou_Plt", "0", "0", "1", "");
			// DALDARA selects the bar colouring rule. Values 1 to 21 use the filter flags, 22 uses the
			// price line and 23 uses Tenkan/Kijun. Zero leaves every AA series NaN, so no bars are
			// coloured.
			AddParam("DALDARA", "2", "0", "23", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, because every H, L, C, OPEN and CLOSE reference
			// below reads through it.
			DataProvider = DP;

			//-<FORMULA>

			//Amline
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			// MID is the BBN-bar average of typical price (H+L+C)/3, taken from the previous bar.
			// With BBN 60, the midline on a bar uses the 60 bars before it.
			MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// The envelopes sit P1 or P2 population standard deviations of CLOSE around MID. The
			// deviation is not shifted, unlike MID. Example: MID 100, STDP 2, P1 1 and P2 2 give
			// HL 102, LL 98, HL2 104 and LL2 96.
			var HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			var LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			var HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			var LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			//Ichi
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; 
			// Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
			// periods. A 110 high and a 90 low give 100.
			Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; 
			Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// When Chikou_Plt is 0 every value is NaN, so nothing is drawn. Otherwise the line
			// reads CLOSE shifted KIJUNPERIOD bars, in the opposite direction to the Senkou shift.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun on each bar. The green and red fills use
			// them, and so does mode 23.
			var MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			// SenkouA averages Tenkan and Kijun and shifts the result KIJUNPERIOD bars. Tenkan 100
			// and Kijun 96 give 98, shown KIJUNPERIOD bars later.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			// SenkouB is the high/low midpoint over twice KIJUNPERIOD (52 bars at the default 26),
			// with the same shift as SenkouA.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			var BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			var BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";
			// The green fill shows only when both Tenkan and Kijun clear the higher Senkou line.
			// Example: Tenkan 105, Kijun 103, SenkouA 100 and SenkouB 98 give MnTK 103 > MxSAB
			// 100, so the band from 103 down to 100 is shaded. The red fill below mirrors this
			// when both sit under the lower Senkou line.
			var FtknSkuGrn = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			FtknSkuGrn.SetAttrs("Brush#307FFF00");
			var FtknSkuRed = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			FtknSkuRed.SetAttrs("Brush#30F4A460");
			var FmkSkuBlu = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			FmkSkuBlu.SetAttrs("Brush#300000FF");
			// Both Senkou fills span the same two lines and differ only in which one is higher. On
			// bars where SenkouA equals SenkouB, neither condition holds and no fill is drawn.
			var FmkSkuRed = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			FmkSkuRed.SetAttrs("Brush#30FF0000");
			// The Tenkan/Kijun pair works the same way: bars where the two are equal get neither
			// colour.
			var FTnkGBlu = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			FTnkGBlu.SetAttrs("Brush#3500FFFF");
			var FTnkGRed = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			FTnkGRed.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			
			//Price Line
			var DD = REF(MA((H + L + C) / 3, 3), 1);
			// DD is a three-bar typical-price average from the previous bar, and DD1 is DD one bar
			// earlier. Comparing them shows whether the short average rose.
			DD.Name = "DD";  DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is a slower 15-bar typical-price average, also taken from the previous bar, and
			// is only plotted.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the band between DD and DD1, which mode 22 tests the close
			// against. DD 101 and DD1 99 give PLmx 101 and PLmn 99.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// The up fill shades bars where DD rose and the down fill shades bars where it fell. A
			// flat DD gets neither.
			var UpPL = FILLRGN((DD > DD1), DD, DD1);
			UpPL.SetAttrs("Brush#5000FF00");
			var DnPL = FILLRGN((DD < DD1), DD, DD1);
			DnPL.SetAttrs("Brush#80008000");

			//butters
			var B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 3);
			// All filters smooth (OPEN+CLOSE)/2. B1 to B21 use periods 3 to 63 in steps of 3, and
			// B22 to B34 use 72 to 180 in steps of 9.
			B1.Name = "B1";
			var B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 6);
			B2.Name = "B2";
			var B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 9);
			B3.Name = "B3";
			var B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 12);
			B4.Name = "B4";
			var B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 15);
			B5.Name = "B5";
			var B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 18);
			B6.Name = "B6";
			var B7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 21);
			B7.Name = "B7";
			var B8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 24);
			B8.Name = "B8";
			var B9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 27);
			B9.Name = "B9";
			var B10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 30);
			B10.Name = "B10";
			var B11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 33);
			B11.Name = "B11";
			var B12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 36);
			B12.Name = "B12";
			var B13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 39);
			B13.Name = "B13";
			var B14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 42);
			B14.Name = "B14";
			var B15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 45);
			B15.Name = "B15";
			var B16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 48);
			B16.Name = "B16";
			var B17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 51);
			B17.Name = "B17";
			var B18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 54);
			B18.Name = "B18";
			var B19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 57);
			B19.Name = "B19";
			var B20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 60);
			B20.Name = "B20";
			var B21 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 63);
			B21.Name = "B21";
			var B22 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 72);
			B22.Name = "B22";
			var B23 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 81);
			B23.Name = "B23";
			var B24 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 90);
			B24.Name = "B24";
			var B25 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 99);
			B25.Name = "B25";
			var B26 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 108);
			B26.Name = "B26";
			var B27 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 117);
			B27.Name = "B27";
			var B28 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 126);
			B28.Name = "B28";
			var B29 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 135);
			B29.Name = "B29";
			var B30 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 144);
			B30.Name = "B30";
			var B31 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 153);
			B31.Name = "B31";
			var B32 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 162);
			B32.Name = "B32";
			var B33 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 171);
			B33.Name = "B33";
			var B34 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE)/2), 180);
			B34.Name = "B34";

			//ClusterSuperBug
			var A1 = IF((B1 - B3 > 0), 1, 0);			A1.Name = "A1";
			// Each flag is 1 when the faster filter is above the slower one and 0 otherwise, ties
			// included. A1 to A7 pair Bk with B(3k), and A8 to A20 pair Bk with B(k+14). So A1
			// compares periods 3 and 9, and A20 compares 60 and 180.
			var A2 = IF((B2 - B6 > 0), 1, 0);			A2.Name = "A2";
			var A3 = IF((B3 - B9 > 0), 1, 0);			A3.Name = "A3";
			var A4 = IF((B4 - B12 > 0), 1, 0);			A4.Name = "A4";
			var A5 = IF((B5 - B15 > 0), 1, 0);			A5.Name = "A5";
			var A6 = IF((B6 - B18 > 0), 1, 0);			A6.Name = "A6";
			var A7 = IF((B7 - B21 > 0), 1, 0);			A7.Name = "A7";
			var A8 = IF((B8 - B22 > 0), 1, 0);			A8.Name = "A8";
			var A9 = IF((B9 - B23 > 0), 1, 0);			A9.Name = "A9";
			var A10 = IF((B10 - B24 > 0), 1, 0);		A10.Name = "A10";
			var A11 = IF((B11 - B25 > 0), 1, 0);		A11.Name = "A11";
			var A12 = IF((B12 - B26 > 0), 1, 0);		A12.Name = "A12";
			var A13 = IF((B13 - B27 > 0), 1, 0);		A13.Name = "A13";
			var A14 = IF((B14 - B28 > 0), 1, 0);		A14.Name = "A14";
			var A15 = IF((B15 - B29 > 0), 1, 0);		A15.Name = "A15";
			var A16 = IF((B16 - B30 > 0), 1, 0);		A16.Name = "A16";
			var A17 = IF((B17 - B31 > 0), 1, 0);		A17.Name = "A17";
			var A18 = IF((B18 - B32 > 0), 1, 0);		A18.Name = "A18";
			var A19 = IF((B19 - B33 > 0), 1, 0);		A19.Name = "A19";
			var A20 = IF((B20 - B34 > 0), 1, 0);		A20.Name = "A20";

			// Total counts how many of the twenty flags are set, from 0 to 20. For example,
			// fourteen filters above their partners give 14.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

			// A close equal to the previous one counts as up. Closeup and CloseDn are strict
			// opposites, so a flat close gets hollow bar styles.
			var Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			var CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// Modes 1 to 21 colour the bars from the filter flags, and every other mode leaves
			// this series NaN. Mode 1 marks a bar when Total drops against the previous bar. Mode
			// k from 2 to 21 marks a bar when A(k-1) is 0, so DALDARA 2 reads A1 and DALDARA 21 reads A20.
			// This series and AA2 split the marked bars by Closeup and CloseDn, which are exact
			// opposites, so at most one of the two is set on any bar.
			var AA1 = IF(DALDARA == 1 & (Total < REF(Total, 1)) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// Worked case for mode 1: Total falls from 14 to 12 and the close rises, so this bar
			// gets AA1. With a falling close it gets AA2 instead.
			AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA2 = IF(DALDARA == 1 & (Total < REF(Total, 1)) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";  AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 take the opposite test: Total holding or rising in mode 1, or the chosen
			// flag equal to 1. Each rule in AA1 to AA4 excludes the others, so at most one of the
			// four holds STOCK on a bar.
			var AA3 = IF((DALDARA == 1 & Total >= REF(Total, 1)) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// The white brush with a blue outline draws rising-close bars hollow. AA4's blue brush
			// fills falling-close bars.
			AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4 = IF((DALDARA == 1 & Total >= REF(Total, 1)) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 22 colours each bar against the band between DD and DD1: red below it, blue at
			// or above its top, gold inside it (or on PLmn). White fill means the close rose or
			// held, and solid fill means it fell.
			var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			// Example with DD 101 and DD1 99: a close of 98 lands in AA5 or AA6, a close of 101
			// lands in AA7 or AA8 because the test is >=, and a close of 100 lands in AA9 or AA10.
			AA5.Name = "AA5";  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The gold range runs from PLmn up to, but not including, PLmx. On bars where DD
			// equals DD1 the range is empty, so every bar is red or blue.
			var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 23 repeats the three-way split against the lower and upper of Tenkan and Kijun.
			// With Tenkan 105 and Kijun 100, a close of 99 is red, 105 is blue and 102 is gold.
			var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// As in mode 22, the gold range is empty whenever Tenkan equals Kijun.
			var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

			// Only the series listed here are returned and plotted. The filters, flags, Total and
			// the min/max helpers exist only to feed them, so a new series must be added to this
			// array to appear.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FtknSkuGrn, FtknSkuRed, FmkSkuBlu, FmkSkuRed, FTnkGBlu, FTnkGRed, DD, DD1, WD, UpPL, DnPL, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
		//-</FORMULA>

	}
}
