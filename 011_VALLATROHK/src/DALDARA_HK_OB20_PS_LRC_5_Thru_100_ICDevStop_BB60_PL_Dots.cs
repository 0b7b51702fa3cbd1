/*
 * Builds a chart overlay from price bars. It draws a lagged typical-price average with
 * standard-deviation envelopes, and a seven-level stop ladder whose long or short side is picked
 * by how the close, Tenkan, Kijun and the two Senkou lines are ordered. It also draws a short
 * lagged average pair and price bars recoloured by one rule chosen by DALDARA. Run does everything
 * as one chain of series expressions, so each statement must come after the series it reads, and
 * the local Total holds two different quantities in turn. The seven parameters sit in public
 * fields that Run reads but never assigns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator class whose tunable values are registered in the constructor and whose whole
	/// computation happens in Run.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PS_LRC_5_Thru_100_ICDevStop_BB60_PL_Dots: FormulaBase
	{
		/// <summary>
		/// Period for MID and for the population standard deviation of CLOSE that sets the HL/LL
		/// and HL2/LL2 envelopes.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of that standard deviation for the inner envelope HL/LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer envelope HL2/LL2; it is normally larger than PZ1, but nothing
		/// here enforces that order.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Lookback for Tenkan, the midpoint of the highest high and lowest low.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for Kijun, the forward shift of both Senkou lines, the backward shift of
		/// Chikou, and half the SenkouB lookback.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// 0 makes Chikou all NaN, and any other value plots the shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects which bar-colouring rule fills AA1 to AA16.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven parameters by name, each with three numeric strings. The names
		/// differ in case from some fields (Pz1, TenkanPeriod), so a renamed field or parameter
		/// string can break the link the base class relies on.
		/// </summary>
		public DALDARA_HK_OB20_PS_LRC_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Number);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Number);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Number);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Number);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Number);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Number);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Number);
		}
		/// <summary>
		/// Display name returned to the host.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		/// <summary>
		/// Empty description for the host.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Computes every series from the data provider and returns the plotted subset. The order
		/// is load-bearing: BL through ValE read Total while it still holds the ordering score, and
		/// Total is only afterwards overwritten with the regression count that AA1 to AA4 read.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any price series such as H, L, C or CLOSE is read below.
			DataProvider = DP;
			FormulaData MID,HL,LL,HL2,LL2;
			FormulaData Tenkan,Kijun,Chikou,SenkouA,SenkouB;
			FormulaData AVTR, SD, BL7, BR7, BL6, BR6, BL5, BR5, BL4, BR4, BL3, BR3, BL2, BR2, BL1, BR1, ValA, ValB, ValC, ValD, ValE, BL, BR;
			FormulaData X0,X1,X2,X3,X4,X5,X6,X7,X8,X9,X10,X11,X12,X13,X14,X15,X16,X17,X18,X19,X20,X21,X22,X23,X24,X25,X26,X27;
			FormulaData DD,DD1,WD;
			FormulaData Total,TotalA,KK,Closeup,CloseDn;
			// Average of (H+L+C)/3 over BBN bars, shifted back one bar so the current bar's own
			// price does not enter the line drawn on it.
			MID =REF(MA((H + L + C) / 3,BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Inner envelope at MID plus or minus PZ1 population deviations of CLOSE. With MID
			// 100, deviation 2 and PZ1 1, HL is 102 and LL is 98.
			HL =MID + PZ1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			LL =MID - PZ1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			// Outer envelope with PZ2. With the same numbers and PZ2 2, HL2 is 104 and LL2 is 96.
			HL2 =MID + PZ2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			LL2 =MID - PZ2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Hides the value labels of the five envelope lines; the lines themselves are still
			// returned.
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Midpoint of the TENKANPERIOD-bar high and low. With a 9-bar high of 110 and low of
			// 100 it is 105.
			Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over KIJUNPERIOD bars.
			Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// REF with a negative offset reads in the opposite direction from the positive shifts
			// used for the Senkou lines.
			Chikou = IF(CHIKOU_PLT == 0,NaN,REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Average of Tenkan and Kijun taken from KIJUNPERIOD bars back, so the value on each
			// bar was computed that many bars earlier.
			SenkouA =REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint over twice KIJUNPERIOD (52 bars by default), shifted like SenkouA.
			SenkouB =REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Lower and upper of Tenkan and Kijun, used as the red and blue thresholds of
			// colouring mode 23.
			var MnTK =MIN(Tenkan, Kijun);
			MnTK .Name = "MnTK";
			var MxTK =MAX(Tenkan, Kijun);
			MxTK .Name = "MxTK";
			// True where Tenkan is at or above Kijun; BRTK is its complement for ordinary numbers.
			var BLTK =(Tenkan >= Kijun);
			BLTK .Name = "BLTK";
			var BRTK =(Tenkan < Kijun);
			BRTK .Name = "BRTK";
			// The five lines ranked below are SMA1 close, SMA2 Tenkan, SMA3 Kijun, SMA4 SenkouA
			// and SMA5 SenkouB.
			var SMA1 =CLOSE;
			SMA1.Name = "SMA1";
			var SMA2 =Tenkan.Clone();
			SMA2.Name = "SMA2";
			var SMA3 =Kijun.Clone();
			SMA3.Name = "SMA3";
			var SMA4 =SenkouA.Clone();
			SMA4.Name = "SMA4";
			var SMA5 =SenkouB.Clone();
			SMA5.Name = "SMA5";
			// Every condition requires a strict order of all five series, so two different
			// conditions cannot hold on the same bar, and any tie makes all of them false. The
			// score groups run from 10 down to -10 with no 0 group, and an order not listed adds
			// 0. With close 110, Tenkan 108, Kijun 105, SenkouA 102 and SenkouB 100 only P10
			// fires, giving 10.
			var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			P10.Name = "P10";
			// If SenkouB were 103 and SenkouA 102 in the example, the order is
			// SMA1>SMA2>SMA3>SMA5>SMA4 and this gives 9.
			var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con9A.Name = "Con9A";
			var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name = "Con9B";
			var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name = "Con9C";
			var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con9D.Name = "Con9D";
			// Each Pn or Mn sum adds the conditions of one score; at most one term is nonzero, so
			// the sum is either the score or 0.
			var P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
			var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8A.Name = "Con8A";
			var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8B.Name = "Con8B";
			var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
			Con8C.Name = "Con8C";
			var P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";
			var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
			Con7A.Name = "Con7A";
			var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7B.Name = "Con7B";
			var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7C.Name = "Con7C";
			var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
			Con7D.Name = "Con7D";
			var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
			Con7E.Name = "Con7E";
			var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
			Con7F.Name = "Con7F";
			var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
			var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
			Con6A.Name = "Con6A";
			var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6B.Name = "Con6B";
			var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6C.Name = "Con6C";
			var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
			Con6D.Name = "Con6D";
			var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
			Con6E.Name = "Con6E";
			var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
			Con6F.Name = "Con6F";
			var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
			Con6G.Name = "Con6G";
			var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";
			var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
			Con5A.Name = "Con5A";
			var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
			Con5B.Name = "Con5B";
			var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
			Con5C.Name = "Con5C";
			var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
			Con5D.Name = "Con5D";
			var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
			Con5E.Name = "Con5E";
			var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
			Con5F.Name = "Con5F";
			var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";
			var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4A.Name = "Con4A";
			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			Con4B.Name = "Con4B";
			var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			Con4C.Name = "Con4C";
			var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			Con4D.Name = "Con4D";
			var P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";
			var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3A.Name = "Con3A";
			var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3B.Name = "Con3B";
			var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
			Con3C.Name = "Con3C";
			var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
			Con3D.Name = "Con3D";
			var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3E.Name = "Con3E";
			var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
			Con3F.Name = "Con3F";
			var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
			Con3G.Name = "Con3G";
			var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3H.Name = "Con3H";
			var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
			Con3I.Name = "Con3I";
			var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
			Con3J.Name = "Con3J";
			var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";
			var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
			Con2A.Name = "Con2A";
			var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2B.Name = "Con2B";
			var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
			Con2C.Name = "Con2C";
			var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2D.Name = "Con2D";
			var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
			Con2E.Name = "Con2E";
			var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
			Con2F.Name = "Con2F";
			var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";
			var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1A.Name = "Con1A";
			var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1B.Name = "Con1B";
			var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
			Con1C.Name = "Con1C";
			var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1D.Name = "Con1D";
			var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
			Con1E.Name = "Con1E";
			var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1F.Name = "Con1F";
			var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1G.Name = "Con1G";
			var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
			Con1H.Name = "Con1H";
			var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1I.Name = "Con1I";
			var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
			Con1J.Name = "Con1J";
			var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";
			// Negative groups begin here; they score orders in which the Senkou lines and Kijun
			// tend to sit above the close.
			var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1A.Name = "ConM1A";
			var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
			ConM1B.Name = "ConM1B";
			var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1C.Name = "ConM1C";
			var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			ConM1D.Name = "ConM1D";
			var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1E.Name = "ConM1E";
			var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1F.Name = "ConM1F";
			var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			ConM1G.Name = "ConM1G";
			var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1H.Name = "ConM1H";
			var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			ConM1I.Name = "ConM1I";
			var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1J.Name = "ConM1J";
			var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";
			var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			ConM2A.Name = "ConM2A";
			var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			ConM2B.Name = "ConM2B";
			var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2C.Name = "ConM2C";
			var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2E.Name = "ConM2E";
			var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			ConM2F.Name = "ConM2F";
			var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";
			var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			ConM3A.Name = "ConM3A";
			var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			ConM3B.Name = "ConM3B";
			var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3C.Name = "ConM3C";
			var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			ConM3D.Name = "ConM3D";
			var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3E.Name = "ConM3E";
			var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			ConM3F.Name = "ConM3F";
			var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			ConM3G.Name = "ConM3G";
			var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3H.Name = "ConM3H";
			var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			ConM3I.Name = "ConM3I";
			var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3J.Name = "ConM3J";
			var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";
			var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			ConM4A.Name = "ConM4A";
			var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			ConM4B.Name = "ConM4B";
			var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4C.Name = "ConM4C";
			var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			ConM4D.Name = "ConM4D";
			var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";
			var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
			ConM5A.Name = "ConM5A";
			var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			ConM5B.Name = "ConM5B";
			var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
			ConM5C.Name = "ConM5C";
			var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			ConM5D.Name = "ConM5D";
			var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			ConM5E.Name = "ConM5E";
			var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			ConM5F.Name = "ConM5F";
			var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";
			var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
			ConM6A.Name = "ConM6A";
			var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6B.Name = "ConM6B";
			var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			ConM6C.Name = "ConM6C";
			var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			ConM6D.Name = "ConM6D";
			var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			ConM6E.Name = "ConM6E";
			var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6F.Name = "ConM6F";
			var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
			ConM6G.Name = "ConM6G";
			var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";
			var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			ConM7A.Name = "ConM7A";
			var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			ConM7B.Name = "ConM7B";
			var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7C.Name = "ConM7C";
			var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			ConM7D.Name = "ConM7D";
			var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
			ConM7E.Name = "ConM7E";
			var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7F.Name = "ConM7F";
			var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";
			var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8A.Name = "ConM8A";
			var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			ConM8B.Name = "ConM8B";
			var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8C.Name = "ConM8C";
			var M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";
			var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9A.Name = "ConM9A";
			var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
			ConM9B.Name = "ConM9B";
			var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
			ConM9C.Name = "ConM9C";
			var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9D.Name = "ConM9D";
			var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";
			// The single full reversal SenkouB>SenkouA>Kijun>Tenkan>close gets the lowest score.
			var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			M10.Name = "M10";
			// Ordering score per bar, in the range -10 to 10. It is read only by KK and by the
			// side choice at BL through ValE before Total is reassigned.
			Total = P10 +P9+ P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// The score one bar back, labelled RT.
			KK =REF(Total, 1);
			KK.Name = "RT";
			KK.SetAttrs("width2,ColorBlue");
			// Twenty-bar average of the two-bar range, the highest high minus the lowest low of
			// the current and previous bar.
			AVTR =MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			// Twenty-bar STD of the same two-bar range; it sets the spacing between ladder levels.
			SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// Long levels 7 to 1 sit at H-AVTR-3SD up to H-AVTR+3SD, each the highest over 20
			// bars. Short levels sit at L+AVTR+3SD down to L+AVTR-3SD, each the lowest over 20
			// bars. With H 105, L 100, AVTR 4 and SD 1, and this bar as the extreme, BL7 98, BL4
			// 101, BL1 104, BR7 107, BR4 104, BR1 101.
			BL7 =HHV(H - AVTR - 3 * SD, 20);
			BL7.Name = "BLV7";
			BR7 =LLV(L + AVTR + 3 * SD, 20);
			BR7.Name = "BrV7";
			BL6 =HHV(H - AVTR - 2 * SD, 20);
			BL6.Name = "BLV6";
			BR6 =LLV(L + AVTR + 2 * SD, 20);
			BR6.Name = "BrV6";
			BL5 =HHV(H - AVTR -  SD, 20);
			BL5.Name = "BLV5";
			BR5 =LLV(L + AVTR +  SD, 20);
			BR5.Name = "BrV5";
			BL4 =HHV(H - AVTR , 20);
			BL4.Name = "BLV4";
			BR4 =LLV(L + AVTR , 20);
			BR4.Name = "BrV4";
			BL3 =HHV(H - AVTR + SD, 20);
			BL3.Name = "BLV3";
			BR3 =LLV(L + AVTR - SD, 20);
			BR3.Name = "BrV3";
			BL2 =HHV(H - AVTR + 2*SD, 20);
			BL2.Name = "BLV2";
			BR2 =LLV(L + AVTR - 2*SD, 20);
			BR2.Name = "BrV2";
			BL1 =HHV(H - AVTR + 3*SD, 20);
			BL1.Name = "BLV1";
			BR1 =LLV(L + AVTR - 3*SD, 20);
			BR1.Name = "BrV1";
			
			// Score 0, from a tie or an unscored order, takes the long side, as positive scores
			// do. The output names run Val7 for BL and Val6 for BR down to Val1 for ValE, matching
			// the level number.
			BL =IF(Total >= 0, BL7, BR7);
			BL.Name = "Val7";
			BL.SetAttrs("ColorBlack");
			BR =IF(Total >= 0, BL6, BR6);
			BR.Name = "Val6";
			BR.SetAttrs("ColorBlue");
			ValA =IF(Total >= 0, BL5, BR5);
			ValA.Name = "Val5";
			ValA.SetAttrs("ColorCyan");
			ValB =IF(Total >= 0, BL4, BR4);
			ValB.Name = "Val4";
			ValB.SetAttrs("ColorRed");
			ValC =IF(Total >= 0, BL3, BR3);
			ValC.Name = "Val3";
			ValC.SetAttrs("ColorGreen");
			ValD =IF(Total >= 0, BL2, BR2);
			ValD.Name = "Val2";
			ValD.SetAttrs("ColorLime");
			ValE =IF(Total >= 0, BL1, BR1);
			ValE.Name = "Val1";
			ValE.SetAttrs("ColorGold");
			// Fills the six gaps between neighbouring levels from ValE to BL on every bar, since
			// the condition is the constant 1; the argument order follows the level order.
			X0=FILLRGN(1, ValE, ValD);
			X0.SetAttrs("Brush#45FFD700");
			X1=FILLRGN(1, ValD, ValC);
			X1.SetAttrs("Brush#55ADFF2F");
			X2=FILLRGN(1, ValC, ValB);
			X2.SetAttrs("Brush#35008000");
			X3=FILLRGN(1, ValB, ValA);
			X3.SetAttrs("Brush#30FF0000");
			X4=FILLRGN(1, ValA, BR);
			X4.SetAttrs("Brush#2000FFFF");
			X5=FILLRGN(1, BR, BL);
			X5.SetAttrs("Brush#30D3D3D3");
			// Hides labels of the seven ladder lines.
			SETTEXTVISIBLE(BL,false);
			SETTEXTVISIBLE(BR,false);
			SETTEXTVISIBLE(ValA,false);
			SETTEXTVISIBLE(ValB,false);
			SETTEXTVISIBLE(ValC,false);
			SETTEXTVISIBLE(ValD,false);
			SETTEXTVISIBLE(ValE,false);
			// Three-bar typical-price average shifted one bar back.
			DD =REF(MA((H + L + C) / 3,3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD one bar further back, so DD and DD1 are two consecutive values of the same
			// average.
			DD1 =REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar typical-price average, also lagged one bar.
			WD =REF(MA((H + L + C) / 3,15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of DD and DD1, the thresholds of colouring mode 22.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// Colours the DD/DD1 gap by direction: X6 where DD rose and X7 where it fell. Where DD
			// equals DD1, neither fill applies.
			X6=FILLRGN(DD>DD1, DD, DD1);
			X6.SetAttrs("Brush#5000FF00");
			X7=FILLRGN(DD<DD1, DD, DD1);
			X7.SetAttrs("Brush#80008000");
			// Twenty pairs compare LRC(C,p) with MA(C,p) for p = 5, 10, up to 100. D and E use
			// strict > and <, so they are never true on the same bar, and a bar where the two are
			// equal sets neither.
			var D1=(LRC(C,5)>MA(C,5));
			D1.Name = "D1";
			var E1=(LRC(C,5)<MA(C,5));
			E1.Name = "E1";
			var D2=(LRC(C,10)>MA(C,10));
			D2.Name = "D2";
			var E2=(LRC(C,10)<MA(C,10));
			E2.Name = "E2";
			var D3=(LRC(C,15)>MA(C,15));
			D3.Name = "D3";
			var E3=(LRC(C,15)<MA(C,15));
			E3.Name = "E3";
			var D4=(LRC(C,20)>MA(C,20));
			D4.Name = "D4";
			var E4=(LRC(C,20)<MA(C,20));
			E4.Name = "E4";
			var D5=(LRC(C,25)>MA(C,25));
			D5.Name = "D5";
			var E5=(LRC(C,25)<MA(C,25));
			E5.Name = "E5";
			var D6=(LRC(C,30)>MA(C,30));
			D6.Name = "D6";
			var E6=(LRC(C,30)<MA(C,30));
			E6.Name = "E6";
			var D7=(LRC(C,35)>MA(C,35));
			D7.Name = "D7";
			var E7=(LRC(C,35)<MA(C,35));
			E7.Name = "E7";
			var D8=(LRC(C,40)>MA(C,40));
			D8.Name = "D8";
			var E8=(LRC(C,40)<MA(C,40));
			E8.Name = "E8";
			var D9=(LRC(C,45)>MA(C,45));
			D9.Name = "D9";
			var E9=(LRC(C,45)<MA(C,45));
			E9.Name = "E9";
			var D10=(LRC(C,50)>MA(C,50));
			D10.Name = "D10";
			var E10=(LRC(C,50)<MA(C,50));
			E10.Name = "E10";
			var D11=(LRC(C,55)>MA(C,55));
			D11.Name = "D11";
			var E11=(LRC(C,55)<MA(C,55));
			E11.Name = "E11";
			var D12=(LRC(C,60)>MA(C,60));
			D12.Name = "D12";
			var E12=(LRC(C,60)<MA(C,60));
			E12.Name = "E12";
			var D13=(LRC(C,65)>MA(C,65));
			D13.Name = "D13";
			var E13=(LRC(C,65)<MA(C,65));
			E13.Name = "E13";
			var D14=(LRC(C,70)>MA(C,70));
			D14.Name = "D14";
			var E14=(LRC(C,70)<MA(C,70));
			E14.Name = "E14";
			var D15=(LRC(C,75)>MA(C,75));
			D15.Name = "D15";
			var E15=(LRC(C,75)<MA(C,75));
			E15.Name = "E15";
			var D16=(LRC(C,80)>MA(C,80));
			D16.Name = "D16";
			var E16=(LRC(C,80)<MA(C,80));
			E16.Name = "E16";
			var D17=(LRC(C,85)>MA(C,85));
			D17.Name = "D17";
			var E17=(LRC(C,85)<MA(C,85));
			E17.Name = "E17";
			var D18=(LRC(C,90)>MA(C,90));
			D18.Name = "D18";
			var E18=(LRC(C,90)<MA(C,90));
			E18.Name = "E18";
			var D19=(LRC(C,95)>MA(C,95));
			D19.Name = "D19";
			var E19=(LRC(C,95)<MA(C,95));
			E19.Name = "E19";
			var D20=(LRC(C,100)>MA(C,100));
			D20.Name = "D20";
			var E20=(LRC(C,100)<MA(C,100));
			E20.Name = "E20";
			// 1 when D was true more recently than E, that is when the latest bar with LRC and MA
			// apart had LRC above. If D1 held 2 bars ago and E1 held 6 bars ago, 2 < 6 gives 1.
			// Equal counts are possible only where neither has been seen, and those give 0.
			X8 =IF(BARSSINCE(D1) < BARSSINCE(E1), 1, 0);
			X8.Name = "A1";
			X9 =IF(BARSSINCE(D2) < BARSSINCE(E2), 1, 0);
			X9.Name = "A2";
			X10 =IF(BARSSINCE(D3) < BARSSINCE(E3), 1, 0);
			X10.Name = "A3";
			X11 =IF(BARSSINCE(D4) < BARSSINCE(E4), 1, 0);
			X11.Name = "A4";
			X12 =IF(BARSSINCE(D5) < BARSSINCE(E5), 1, 0);
			X12.Name = "A5";
			X13 =IF(BARSSINCE(D6) < BARSSINCE(E6), 1, 0);
			X13.Name = "A6";
			X14 =IF(BARSSINCE(D7) < BARSSINCE(E7), 1, 0);
			X14.Name = "A7";
			X15 =IF(BARSSINCE(D8) < BARSSINCE(E8), 1, 0);
			X15.Name = "A8";
			X16=IF(BARSSINCE(D9) < BARSSINCE(E9), 1, 0);
			X16.Name = "A9";
			X17=IF(BARSSINCE(D10) < BARSSINCE(E10), 1, 0);
			X17.Name = "A10";
			X18=IF(BARSSINCE(D11) < BARSSINCE(E11), 1, 0);
			X18.Name = "A11";
			X19=IF(BARSSINCE(D12) < BARSSINCE(E12), 1, 0);
			X19.Name = "A12";
			X20=IF(BARSSINCE(D13) < BARSSINCE(E13), 1, 0);
			X20.Name = "A13";
			X21=IF(BARSSINCE(D14) < BARSSINCE(E14), 1, 0);
			X21.Name = "A14";
			X22=IF(BARSSINCE(D15) < BARSSINCE(E15), 1, 0);
			X22.Name = "A15";
			X23=IF(BARSSINCE(D16) < BARSSINCE(E16), 1, 0);
			X23.Name = "A16";
			X24=IF(BARSSINCE(D17) < BARSSINCE(E17), 1, 0);
			X24.Name = "A17";
			X25=IF(BARSSINCE(D18) < BARSSINCE(E18), 1, 0);
			X25.Name = "A18";
			X26=IF(BARSSINCE(D19) < BARSSINCE(E19), 1, 0);
			X26.Name = "A19";
			X27=IF(BARSSINCE(D20) < BARSSINCE(E20), 1, 0);
			X27.Name = "A20";
			// Total is reassigned here to the count of periods with flag 1, from 0 to 20. Every
			// later use, including mode 1 and TotalA, sees this count and not the ordering score.
			Total = X8 + X9 + X10+X11 + X12 + X13 + X14 + X15 + X16 + X17 + X18 + X19 + X20 + X21 + X22 + X23 + X24 + X25 + X26 + X27;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the count.
			TotalA =MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// An unchanged close counts as up, so Closeup and CloseDn cover each bar where both
			// closes are numbers.
			Closeup=(CLOSE>=REF(CLOSE,1));
			Closeup.Name = "Closeup";
			CloseDn=(CLOSE<REF(CLOSE,1));
			CloseDn.Name = "CloseDn";
			// DALDARA chooses the colouring rule. 1 colours bars by whether the regression count fell
			// from the previous bar. 2 to 21 colour by a single period A1 to A20, so DALDARA n uses
			// LRC/MA period 5*(n-1); the default of 2 uses the 5-bar pair and 21 uses the 100-bar
			// pair. 22 is handled by AA5 to AA10 and 23 by AA11 to AA16. Any other value leaves
			// AA1 to AA4 NaN.
			var AA1 =IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
			IF(DALDARA == 2 & X8 == 0 & Closeup, STOCK,
			IF(DALDARA == 3 & X9 == 0 & Closeup, STOCK,
			IF(DALDARA == 4 & X10 == 0 & Closeup, STOCK,
			IF(DALDARA == 5 & X11 == 0 & Closeup, STOCK,
			IF(DALDARA == 6 & X12 == 0 & Closeup, STOCK,
			IF(DALDARA == 7 & X13 == 0 & Closeup, STOCK,
			IF(DALDARA == 8 & X14 == 0 & Closeup, STOCK,
			IF(DALDARA == 9 & X15 == 0 & Closeup, STOCK,
			IF(DALDARA == 10 & X16 == 0 & Closeup, STOCK,
			IF(DALDARA == 11 & X17 == 0 & Closeup, STOCK,
			IF(DALDARA == 12 & X18 == 0 & Closeup, STOCK,
			IF(DALDARA == 13 & X19 == 0 & Closeup, STOCK,
			IF(DALDARA == 14 & X20 == 0 & Closeup, STOCK,
			IF(DALDARA == 15 & X21 == 0 & Closeup, STOCK,
			IF(DALDARA == 16 & X22 == 0 & Closeup, STOCK,
			IF(DALDARA == 17 & X23 == 0 & Closeup, STOCK,
			IF(DALDARA == 18 & X24 == 0 & Closeup, STOCK,
			IF(DALDARA == 19 & X25 == 0 & Closeup, STOCK,
			IF(DALDARA == 20 & X26 == 0 & Closeup, STOCK,
			IF(DALDARA == 21 & X27 == 0 & Closeup, STOCK,
			NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same chain as AA1 for down closes. For a given mode and bar, at most one of AA1 to
			// AA4 returns STOCK, because fell vs not-fell, or flag 0 vs 1, and up vs down close
			// are each exclusive.
			var AA2 =IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
			IF(DALDARA == 2 & X8 == 0 & CloseDn, STOCK,
			IF(DALDARA == 3 & X9 == 0 & CloseDn, STOCK,
			IF(DALDARA == 4 & X10 == 0 & CloseDn, STOCK,
			IF(DALDARA == 5 & X11 == 0 & CloseDn, STOCK,
			IF(DALDARA == 6 & X12 == 0 & CloseDn, STOCK,
			IF(DALDARA == 7 & X13 == 0 & CloseDn, STOCK,
			IF(DALDARA == 8 & X14 == 0 & CloseDn, STOCK,
			IF(DALDARA == 9 & X15 == 0 & CloseDn, STOCK,
			IF(DALDARA == 10 & X16 == 0 & CloseDn, STOCK,
			IF(DALDARA == 11 & X17 == 0 & CloseDn, STOCK,
			IF(DALDARA == 12 & X18 == 0 & CloseDn, STOCK,
			IF(DALDARA == 13 & X19 == 0 & CloseDn, STOCK,
			IF(DALDARA == 14 & X20 == 0 & CloseDn, STOCK,
			IF(DALDARA == 15 & X21 == 0 & CloseDn, STOCK,
			IF(DALDARA == 16 & X22 == 0 & CloseDn, STOCK,
			IF(DALDARA == 17 & X23 == 0 & CloseDn, STOCK,
			IF(DALDARA == 18 & X24 == 0 & CloseDn, STOCK,
			IF(DALDARA == 19 & X25 == 0 & CloseDn, STOCK,
			IF(DALDARA == 20 & X26 == 0 & CloseDn, STOCK,
			IF(DALDARA == 21 & X27 == 0 & CloseDn, STOCK,
			NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mode 1 colours blue when the count held or rose, for example 12 to 12 or 12 to 14.
			// Modes 2 to 21 colour blue when the chosen flag is 1.
			var AA3 =IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
			IF(DALDARA == 2 & X8 == 1 & Closeup, STOCK,
			IF(DALDARA == 3 & X9 == 1 & Closeup, STOCK,
			IF(DALDARA == 4 & X10 == 1 & Closeup, STOCK,
			IF(DALDARA == 5 & X11 == 1 & Closeup, STOCK,
			IF(DALDARA == 6 & X12 == 1 & Closeup, STOCK,
			IF(DALDARA == 7 & X13 == 1 & Closeup, STOCK,
			IF(DALDARA == 8 & X14 == 1 & Closeup, STOCK,
			IF(DALDARA == 9 & X15 == 1 & Closeup, STOCK,
			IF(DALDARA == 10 & X16 == 1 & Closeup, STOCK,
			IF(DALDARA == 11 & X17 == 1 & Closeup, STOCK,
			IF(DALDARA == 12 & X18 == 1 & Closeup, STOCK,
			IF(DALDARA == 13 & X19 == 1 & Closeup, STOCK,
			IF(DALDARA == 14 & X20 == 1 & Closeup, STOCK,
			IF(DALDARA == 15 & X21 == 1 & Closeup, STOCK,
			IF(DALDARA == 16 & X22 == 1 & Closeup, STOCK,
			IF(DALDARA == 17 & X23 == 1 & Closeup, STOCK,
			IF(DALDARA == 18 & X24 == 1 & Closeup, STOCK,
			IF(DALDARA == 19 & X25 == 1 & Closeup, STOCK,
			IF(DALDARA == 20 & X26 == 1 & Closeup, STOCK,
			IF(DALDARA == 21 & X27 == 1 & Closeup, STOCK,
			NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Blue counterpart of AA3 for down closes. Like every AA series, up closes get a white
			// brush while down closes get a brush of the line colour.
			var AA4 =IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
			IF(DALDARA == 2 & X8 == 1 & CloseDn, STOCK,
			IF(DALDARA == 3 & X9 == 1 & CloseDn, STOCK,
			IF(DALDARA == 4 & X10 == 1 & CloseDn, STOCK,
			IF(DALDARA == 5 & X11 == 1 & CloseDn, STOCK,
			IF(DALDARA == 6 & X12 == 1 & CloseDn, STOCK,
			IF(DALDARA == 7 & X13 == 1 & CloseDn, STOCK,
			IF(DALDARA == 8 & X14 == 1 & CloseDn, STOCK,
			IF(DALDARA == 9 & X15 == 1 & CloseDn, STOCK,
			IF(DALDARA == 10 & X16 == 1 & CloseDn, STOCK,
			IF(DALDARA == 11 & X17 == 1 & CloseDn, STOCK,
			IF(DALDARA == 12 & X18 == 1 & CloseDn, STOCK,
			IF(DALDARA == 13 & X19 == 1 & CloseDn, STOCK,
			IF(DALDARA == 14 & X20 == 1 & CloseDn, STOCK,
			IF(DALDARA == 15 & X21 == 1 & CloseDn, STOCK,
			IF(DALDARA == 16 & X22 == 1 & CloseDn, STOCK,
			IF(DALDARA == 17 & X23 == 1 & CloseDn, STOCK,
			IF(DALDARA == 18 & X24 == 1 & CloseDn, STOCK,
			IF(DALDARA == 19 & X25 == 1 & CloseDn, STOCK,
			IF(DALDARA == 20 & X26 == 1 & CloseDn, STOCK,
			IF(DALDARA == 21 & X27 == 1 & CloseDn, STOCK,
			NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 compares CLOSE with the DD/DD1 band: red below PLmn, blue at or above PLmx,
			// gold in between. When DD equals DD1 the gold range is empty, so every bar is red or
			// blue.
			var AA5 =IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 =IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 =IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 =IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold. The same holds for MnTK and MxTK in
			// AA11 to AA16.
			var AA9 =IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 =IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 uses the same three-way split against the Tenkan/Kijun band. If Tenkan
			// equals Kijun, only red and blue can occur.
			var AA11 =IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 =IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 =IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 =IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 =IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 =IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Hides the labels of all sixteen bar series; their bars are still drawn.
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
			// The returned list fixes what the host receives: the envelopes, ladder lines and
			// fills, the DD lines and fills, and the sixteen bar series. The Ichimoku lines, both
			// meanings of Total, KK and TotalA are computed but not in this list.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, BL, BR, ValA, ValB, ValC, ValD, ValE, X0, X1, X2, X3, X4, X5, DD, DD1, WD, X6, X7, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}
	}
}
