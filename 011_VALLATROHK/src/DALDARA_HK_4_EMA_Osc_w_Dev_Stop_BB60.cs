/*
 * Draws a price-overlay study. It plots bands around a lagged average of typical price, seven
 * trailing volatility bands whose side flips with an EMA oscillator, and recoloured price bars.
 * Run builds every series from the bar data set on DataProvider. The thirteen public fields act as
 * the study's inputs, and the constructor declares a parameter for each. The DALDARA parameter
 * picks one of three bar-colouring rules, and any other value leaves every bar series empty. Only
 * the bands, the seven volatility bands with their fills, and the sixteen bar series are returned
 * for plotting; the remaining series are inputs to these.
 */
using JalveVel.Edge.Scripting;
using System.Drawing;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_4_EMA_Osc_w_Dev_Stop_BB60 : FormulaBase
	{
		/// <summary>
		/// Periods of the four EMAs whose pairwise differences form the oscillator.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		/// <summary>
		/// ON1 is the signal-line period and TYPE1 selects the price fed to the EMAs.
		/// </summary>
		public double ON1;
		public double TYPE1;
		/// <summary>
		/// BBN is the band window; PZ1 and PZ2 are the inner and outer standard-deviation
		/// multipliers.
		/// </summary>
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;

		public DALDARA_HK_4_EMA_Osc_w_Dev_Stop_BB60()
		{

			// Arguments after the name read as default, minimum and maximum; for N1, 18 within 2
			// to 200.
			AddParam("N1", "18", "2", "200", "", FormulaParamType.SN_DISCRETE);
			AddParam("N2", "50", "4", "400", "", FormulaParamType.SN_DISCRETE);
			AddParam("N3", "100", "6", "600", "", FormulaParamType.SN_DISCRETE);
			AddParam("N4", "200", "8", "800", "", FormulaParamType.SN_DISCRETE);
			AddParam("ON1", "5", "3", "100", "", FormulaParamType.SN_DISCRETE);
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.SN_DISCRETE);
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.SN_DISCRETE);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.SN_DISCRETE);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.SN_DISCRETE);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.SN_DISCRETE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.SN_DISCRETE);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.SN_DISCRETE);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.SN_DISCRETE);

		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{

			DataProvider = DP;


			// The average is shifted one bar, so MID is computed from data ending at the previous
			// bar. The deviation in the band lines below is taken over CLOSE without that shift.
			FormulaData MID = REF(MA((H + L + C) / 3.0, BBN), 1.0);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");


			// Example: MID 100, STDP 2, PZ1 1 and PZ2 2 give HL 102, LL 98, HL2 104 and LL2 96.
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


			// Each line is the midpoint of the highest high and lowest low over its period.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");


			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");


			// The negative shift reads the close KIJUNPERIOD bars later; with CHIKOU_PLT at 0
			// every value is NaN.
			FormulaData Chikou = IF(CHIKOU_PLT == 0.0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");


			// MnTK and MxTK bound the Tenkan–Kijun gap and serve as the thresholds of colouring
			// mode 3.
			FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
			MxTK.Name = "MxTK";

			(Tenkan >= Kijun).Name = "BLTK";

			(Tenkan < Kijun).Name = "BRTK";


			FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");


			// Uses a window of twice KIJUNPERIOD, 52 bars at the default 26, and is then shifted
			// like SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");


			FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
			MxSAB.Name = "MxSAB";

			(SenkouA >= SenkouB).Name = "BLSAB";

			(SenkouA < SenkouB).Name = "BRSAB";


			// DD is the 3-bar average of typical price one bar back, and DD1 is the same value one
			// bar further back. PLmx and PLmn, their larger and smaller, are the thresholds of
			// mode 2.
			FormulaData DD = REF(MA((H + L + C) / 3.0, 3.0), 1.0);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");


			FormulaData DD1 = REF(DD, 1.0);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");


			FormulaData WD = REF(MA((H + L + C) / 3.0, 15.0), 1.0);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorDarkRed");


			FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
			PLmn.Name = "PLmn";


			// TYPE1 1 to 7 select open, high, low, close, (O+C)/2, (H+L)/2 or (H+L+C)/3. Any other
			// value, including 8, falls through to the four-price average.
			FormulaData Price = IF(TYPE1 == 1.0, OPEN, IF(TYPE1 == 2.0, HIGH, IF(TYPE1 == 3.0, LOW, IF(TYPE1 == 4.0, CLOSE, IF(TYPE1 == 5.0, (OPEN + CLOSE) / 2.0, IF(TYPE1 == 6.0, (HIGH + LOW) / 2.0, IF(TYPE1 == 7.0, (HIGH + LOW + CLOSE) / 3.0, (OPEN + HIGH + LOW + CLOSE) / 4.0)))))));
			Price.Name = "Price";


			FormulaData OS1 = EMA(Price, N1) - EMA(Price, N2);
			OS1.Name = "OS1";

			FormulaData OS2 = EMA(Price, N2) - EMA(Price, N3);
			OS2.Name = "OS2";

			FormulaData OS3 = EMA(Price, N3) - EMA(Price, N4);
			OS3.Name = "OS3";

			// Weights the short, middle and long EMA gaps 1:2:3, then smooths twice with a
			// 2-period EMA. Example: OS1 6, OS2 3, OS3 1 give (6+6+3)/6 = 2.5 before smoothing.
			FormulaData Data1 = EMA(EMA((OS1 + (OS2 * 2.0) + (OS3 * 3.0)) / 6.0, 2.0), 2.0);
			Data1.Name = "Data1";

			// Data2 is the ON1-period signal line. Data1 below Data2 paints bars red in DALDARA mode
			// 1.
			FormulaData Data2 = EMA(Data1, ON1);
			Data2.Name = "Data2";
			Data2.SetAttrs("width2,ColorBlue");


			// AVTR and SD are the 20-bar mean and deviation of the two-bar range, highest high of
			// two bars minus lowest low.
			FormulaData AVTR = MA(HHV(H, 2.0) - LLV(L, 2.0), 20.0);
			AVTR.Name = "AVTR";

			FormulaData SD = STD(HHV(H, 2.0) - LLV(L, 2.0), 20.0);
			SD.Name = "SD";


			// BLV levels trail below recent highs, BLV7 lowest (minus 3 SD) up to BLV1 (plus 3
			// SD). BrV levels trail above recent lows, BrV7 highest. Example with constant AVTR 4,
			// SD 1 and a 20-bar high of 100: BLV7 to BLV1 run 93 to 99.
			FormulaData BLV7 = HHV(H - AVTR - 3.0 * SD, 20.0);
			BLV7.Name = "BLV7";

			FormulaData BrV7 = LLV(L + AVTR + 3.0 * SD, 20.0);
			BrV7.Name = "BrV7";


			FormulaData BLV6 = HHV(H - AVTR - 2.0 * SD, 20.0);
			BLV6.Name = "BLV6";

			FormulaData BrV6 = LLV(L + AVTR + 2.0 * SD, 20.0);
			BrV6.Name = "BrV6";


			FormulaData BLV5 = HHV(H - AVTR - SD, 20.0);
			BLV5.Name = "BLV5";

			FormulaData BrV5 = LLV(L + AVTR + SD, 20.0);
			BrV5.Name = "BrV5";


			FormulaData BLV4 = HHV(H - AVTR, 20.0);
			BLV4.Name = "BLV4";

			FormulaData BrV4 = LLV(L + AVTR, 20.0);
			BrV4.Name = "BrV4";


			FormulaData BLV3 = HHV(H - AVTR + SD, 20.0);
			BLV3.Name = "BLV3";

			FormulaData BrV3 = LLV(L + AVTR - SD, 20.0);
			BrV3.Name = "BrV3";


			FormulaData BLV2 = HHV(H - AVTR + (2.0 * SD), 20.0);
			BLV2.Name = "BLV2";

			FormulaData BrV2 = LLV(L + AVTR - (2.0 * SD), 20.0);
			BrV2.Name = "BrV2";


			FormulaData BLV1 = HHV(H - AVTR + (3.0 * SD), 20.0);
			BLV1.Name = "BLV1";

			FormulaData BrV1 = LLV(L + AVTR - (3.0 * SD), 20.0);
			BrV1.Name = "BrV1";


			// A Data1 of zero or above selects the below-price levels, and a negative Data1
			// selects the above-price ones. In both cases Val1 stays nearest price and Val7
			// farthest.
			FormulaData Val7 = IF(Data1 >= 0.0, BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");


			FormulaData Val6 = IF(Data1 >= 0.0, BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");


			FormulaData Val5 = IF(Data1 >= 0.0, BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");


			FormulaData Val4 = IF(Data1 >= 0.0, BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");


			FormulaData Val3 = IF(Data1 >= 0.0, BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");


			FormulaData Val2 = IF(Data1 >= 0.0, BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");


			FormulaData Val1 = IF(Data1 >= 0.0, BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");


			// Each fill shades the strip between two neighbouring Val lines, so the six fills tile
			// the span from Val1 to Val7.
			FormulaData fr1 = FILLRGN(1.0, Val1, Val2);
			fr1.SetAttrs("Brush#45FFD700");

			FormulaData fr2 = FILLRGN(1.0, Val2, Val3);
			fr2.SetAttrs("Brush#55ADFF2F");

			FormulaData fr3 = FILLRGN(1.0, Val3, Val4);
			fr3.SetAttrs("Brush#35008000");

			FormulaData fr4 = FILLRGN(1.0, Val4, Val5);
			fr4.SetAttrs("Brush#30FF0000");

			FormulaData fr5 = FILLRGN(1.0, Val5, Val6);
			fr5.SetAttrs("Brush#2000FFFF");

			FormulaData fr6 = FILLRGN(1.0, Val6, Val7);
			fr6.SetAttrs("Brush#30D3D3D3");


			SETTEXTVISIBLE(Val1, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val7, false);


			// Closeup and CloseDn pick a hollow or filled bar body inside each colour group below.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1.0);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1.0);
			CloseDn.Name = "CloseDn";


			// Modes are exclusive by the DALDARA parameter, so at most one group of four series plots
			// per bar. Within a group, the colour comes from the trend test and the fill from
			// Closeup or CloseDn, which split every bar with a prior close into exactly one.
			FormulaData AA1 = IF(DALDARA == 1.0 & Data1 < Data2 & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA2 = IF(DALDARA == 1.0 & Data1 < Data2 & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA3 = IF(DALDARA == 1.0 & Data1 >= Data2 & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA == 1.0 & Data1 >= Data2 & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");


			// Mode 2 is red when the close is under both DD and DD1, and blue when it is at or
			// above both.
			FormulaData AA5 = IF(DALDARA == 2.0 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6 = IF(DALDARA == 2.0 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA7 = IF(DALDARA == 2.0 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 2.0 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on PLmn, below PLmx, is gold in mode 2. A close equal to PLmx takes
			// the AA7/AA8 branch.
			FormulaData AA9 = IF(DALDARA == 2.0 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 2.0 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// Mode 3 applies the same rule against Tenkan and Kijun: red below both, blue at or
			// above both.
			FormulaData AA11 = IF(DALDARA == 3.0 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA == 3.0 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 3.0 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 3.0 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// As in mode 2, a close exactly on MnTK, below MxTK, is gold. When Tenkan equals
			// Kijun, the gold branches cannot match.
			FormulaData AA15 = IF(DALDARA == 3.0 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 3.0 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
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

			// The series outside this array, such as Tenkan, Kijun, the Senkou lines and WD, are
			// not plotted.
			return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, fr1, fr2, fr3, fr4, fr5, fr6, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

		}
		/// <summary>
		/// The short name shown for the study; Description is empty.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "bands";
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
