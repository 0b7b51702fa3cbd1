/*
 * Builds a price-chart display on the platform's formula engine: Run turns the high, low and close
 * series into bands, seven stepped levels with fills between them, short moving-average lines and
 * coloured bars, and returns them all in one package. Close, Tenkan, Kijun and the two Senkou
 * lines are ranked against each other, and each listed order of the five carries a weight from -10
 * to 10; the summed weight decides whether the levels trail below or above price. The score
 * variable is then replaced by a state taken from the 20- and 50-bar moving averages. That state,
 * with the DALDARA input, chooses among five bar-colouring rules. Everything is a whole-series
 * expression computed in one pass, and the constructor only registers the inputs that Run reads
 * from the fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	/// <summary>
	/// The class has no state besides the seven input fields, and Run reads them as plain numbers
	/// inside series expressions.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_TADP_C_20_50_w_ICDevStop_BB60_PL_Dots : FormulaBase{
		/// <summary>
		/// Bar count for both the moving average of typical price and the population standard
		/// deviation of close behind the bands. The trailing numbers on this and the following
		/// fields are the default, minimum and maximum that the constructor passes to AddParam.
		/// </summary>
		public double BBN; 	// 60,10,100
		/// <summary>
		/// Multiplier of the close standard deviation for the inner band pair HL and LL.
		/// </summary>
		public double PZ1; 	// 1,0.8,3
		/// <summary>
		/// Multiplier of the close standard deviation for the outer band pair HL2 and LL2; its
		/// default of 2 puts those bands twice as far from MID as the inner pair at its default.
		/// </summary>
		public double PZ2; 	// 2,1.8,4
		/// <summary>
		/// Look-back for Tenkan, the midpoint of the highest high and the lowest low over this many
		/// bars.
		/// </summary>
		public double TENKANPERIOD; 	// 9,0,100
		/// <summary>
		/// Look-back for Kijun and the shift applied to both Senkou lines and to Chikou; SenkouB
		/// also uses twice this value as its range length.
		/// </summary>
		public double KIJUNPERIOD; 	// 26,0,100
		/// <summary>
		/// When 0, Chikou is NaN on every bar; any other value makes it close passed through REF
		/// with the negated Kijun period.
		/// </summary>
		public double CHIKOU_PLT; 	// 0,0,1
		/// <summary>
		/// DALDARA selects the bar-colouring rule, from 1 to 5. A value of 0 disables colouring.
		/// </summary>
		public double DALDARA; 	// 1,0,5
		
		/// <summary>
		/// Registers the seven inputs as strings for default, minimum and maximum. The values match
		/// the ranges noted beside the fields, and the order of these calls is the order of the
		/// input list.
		/// </summary>
		public DALDARA_HK_TADP_C_20_50_w_ICDevStop_BB60_PL_Dots(){
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
			AddParam("DALDARA", "1", "0", "5", "", FormulaParamType.Default);
		}

		/// <summary>
		/// Builds every series from the bar data in a fixed order, because later expressions
		/// reference earlier ones. The Val levels use the ranked score, while the bar colours use
		/// the reassigned Total. Only the series placed in the returned array are handed back.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			// Assigned first so that H, L, C, CLOSE and STOCK in the expressions below read from
			// this provider.
			base.DataProvider = DP;
			// REF by 1 makes MID on each bar the previous bar's BBN-bar average of (high + low +
			// close) / 3, so the current bar's own prices do not move the centre line.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band offsets use the current bar's STDP while MID is one bar old. For example,
			// with MID 100, STDP 2 and PZ1 1, HL is 102 and LL is 98; with PZ2 at 2, HL2 and LL2
			// are 104 and 96.
			FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Turns text display off for the five band lines; the lines themselves are still
			// returned.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
			// 9-bar high of 110 and low of 100 gives 105.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// IF chooses per bar. A CHIKOU_PLT of 0 gives NaN everywhere, so nothing from this
			// series has a value.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// SenkouA is the average of Tenkan and Kijun taken KIJUNPERIOD bars back, so each bar
			// shows the value from 26 bars earlier at the default setting.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// The range here spans twice KIJUNPERIOD, 52 bars by default, and is also shifted back
			// KIJUNPERIOD bars.
			FormulaData SenkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar, and DALDARA
			// mode 5 compares close against them.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name="MxTK";
			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name="BLTK";
			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name="BRTK";
			// SMA1 to SMA5 are close, Tenkan, Kijun, SenkouA and SenkouB in that order. All
			// ranking conditions below refer to these five names, so changing what one of them
			// holds changes every condition.
			FormulaData SMA1 = CLOSE;
			SMA1.Name="SMA1";
			FormulaData SMA2 = Tenkan.Clone();
			SMA2.Name="SMA2";
			FormulaData SMA3 = Kijun.Clone();
			SMA3.Name="SMA3";
			FormulaData SMA4 = SenkouA.Clone();
			SMA4.Name="SMA4";
			FormulaData SMA5 = SenkouB.Clone();
			SMA5.Name="SMA5";
			// Each ranking condition needs all four strict comparisons to hold, which is one
			// complete order of the five series. It yields its weight when that order holds and 0
			// otherwise, so any tie between two series makes it 0. P10 is the order SMA1 > SMA2 >
			// SMA3 > SMA4 > SMA5; for example, close 105, Tenkan 104, Kijun 103, SenkouA 102 and
			// SenkouB 101 give P10 = 10.
			FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			P10.Name="P10";
			// The four weight-9 orders each swap one adjacent pair of the P10 order: 9A swaps SMA4
			// and SMA5, 9B swaps SMA2 and SMA3, 9C swaps SMA1 and SMA2, and 9D swaps SMA3 and
			// SMA4.
			FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con9A.Name="Con9A";
			FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name="Con9B";
			FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name="Con9C";
			FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con9D.Name="Con9D";
			// Each group variable adds up its conditions. Because every condition is either its
			// weight or 0, a group is nonzero only on bars where one of its listed orders holds.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name="P9";
			FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8A.Name="Con8A";
			FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
			Con8B.Name="Con8B";
			FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
			Con8C.Name="Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name="P8";
			FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
			Con7A.Name="Con7A";
			FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7B.Name="Con7B";
			FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
			Con7C.Name="Con7C";
			FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
			Con7D.Name="Con7D";
			FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
			Con7E.Name="Con7E";
			FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
			Con7F.Name="Con7F";
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name="P7";
			FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
			Con6A.Name="Con6A";
			FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6B.Name="Con6B";
			FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
			Con6C.Name="Con6C";
			FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
			Con6D.Name="Con6D";
			FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
			Con6E.Name="Con6E";
			FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
			Con6F.Name="Con6F";
			FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
			Con6G.Name="Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name="P6";
			FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
			Con5A.Name="Con5A";
			FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
			Con5B.Name="Con5B";
			FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
			Con5C.Name="Con5C";
			FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
			Con5D.Name="Con5D";
			FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
			Con5E.Name="Con5E";
			FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
			Con5F.Name="Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name="P5";
			FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4A.Name="Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			Con4B.Name="Con4B";
			FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			Con4C.Name="Con4C";
			FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			Con4D.Name="Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name="P4";
			FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3A.Name="Con3A";
			FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
			Con3B.Name="Con3B";
			FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
			Con3C.Name="Con3C";
			FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
			Con3D.Name="Con3D";
			FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3E.Name="Con3E";
			FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
			Con3F.Name="Con3F";
			FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
			Con3G.Name="Con3G";
			FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
			Con3H.Name="Con3H";
			FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
			Con3I.Name="Con3I";
			FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
			Con3J.Name="Con3J";
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name="P3";
			FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
			Con2A.Name="Con2A";
			FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2B.Name="Con2B";
			FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
			Con2C.Name="Con2C";
			FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2D.Name="Con2D";
			FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
			Con2E.Name="Con2E";
			FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
			Con2F.Name="Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name="P2";
			FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1A.Name="Con1A";
			FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1B.Name="Con1B";
			FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
			Con1C.Name="Con1C";
			FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
			Con1D.Name="Con1D";
			FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
			Con1E.Name="Con1E";
			FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1F.Name="Con1F";
			FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1G.Name="Con1G";
			FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
			Con1H.Name="Con1H";
			FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
			Con1I.Name="Con1I";
			FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
			Con1J.Name="Con1J";
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name="P1";
			// The negative groups mirror the positive ones in count, with 10, 6, 10, 4, 6, 7, 6, 3
			// and 4 conditions and one for M10. That makes 57 conditions on each side against 120
			// possible orders of five series, so at least six orders match no condition and score
			// 0.
			FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1A.Name="ConM1A";
			FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
			ConM1B.Name="ConM1B";
			FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
			ConM1C.Name="ConM1C";
			FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			ConM1D.Name="ConM1D";
			FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1E.Name="ConM1E";
			FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1F.Name="ConM1F";
			FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			ConM1G.Name="ConM1G";
			FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			ConM1H.Name="ConM1H";
			FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			ConM1I.Name="ConM1I";
			FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1J.Name="ConM1J";
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name="M1";
			FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			ConM2A.Name="ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			ConM2B.Name="ConM2B";
			FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2C.Name="ConM2C";
			FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name="ConM2D";
			FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2E.Name="ConM2E";
			FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			ConM2F.Name="ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name="M2";
			FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			ConM3A.Name="ConM3A";
			FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			ConM3B.Name="ConM3B";
			FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3C.Name="ConM3C";
			FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			ConM3D.Name="ConM3D";
			FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			ConM3E.Name="ConM3E";
			FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			ConM3F.Name="ConM3F";
			FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			ConM3G.Name="ConM3G";
			FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3H.Name="ConM3H";
			FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			ConM3I.Name="ConM3I";
			FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
			ConM3J.Name="ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name="M3";
			FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			ConM4A.Name="ConM4A";
			FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			ConM4B.Name="ConM4B";
			FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4C.Name="ConM4C";
			FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			ConM4D.Name="ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name="M4";
			FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
			ConM5A.Name="ConM5A";
			FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			ConM5B.Name="ConM5B";
			FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
			ConM5C.Name="ConM5C";
			FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			ConM5D.Name="ConM5D";
			FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			ConM5E.Name="ConM5E";
			FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			ConM5F.Name="ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name="M5";
			FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
			ConM6A.Name="ConM6A";
			FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6B.Name="ConM6B";
			FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			ConM6C.Name="ConM6C";
			FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			ConM6D.Name="ConM6D";
			FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			ConM6E.Name="ConM6E";
			FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
			ConM6F.Name="ConM6F";
			FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
			ConM6G.Name="ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name="M6";
			FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			ConM7A.Name="ConM7A";
			FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			ConM7B.Name="ConM7B";
			FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7C.Name="ConM7C";
			FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			ConM7D.Name="ConM7D";
			FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
			ConM7E.Name="ConM7E";
			FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			ConM7F.Name="ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name="M7";
			FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8A.Name="ConM8A";
			FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			ConM8B.Name="ConM8B";
			FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			ConM8C.Name="ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name="M8";
			FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9A.Name="ConM9A";
			FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
			ConM9B.Name="ConM9B";
			FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
			ConM9C.Name="ConM9C";
			FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
			ConM9D.Name="ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name="M9";
			// M10 is the exact reverse of P10, with SenkouB highest and close lowest.
			FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			M10.Name="M10";
			// Sum of all twenty groups. Bars whose order is unlisted, or that have a tie, get 0
			// and so count as the non-negative side in the Val selection below.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// RT is the score from the previous bar.
			FormulaData RT = REF(Total, 1);
			RT.Name="RT";
			RT.SetAttrs("width2,ColorBlue");
			// AVTR is the 20-bar average of the two-bar range, the highest of this and the
			// previous high minus the lowest of this and the previous low. SD is the deviation of
			// that same range over 20 bars.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name="AVTR";
			FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name="SD";
			// The long-side levels are 20-bar highs of high shifted down by AVTR plus or minus
			// multiples of SD. Each short-side level mirrors one of them as a 20-bar low of low
			// shifted up.
			FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
			BLV7.Name="BLV7";
			FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
			BrV7.Name="BrV7";
			FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
			BLV6.Name="BLV6";
			FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
			BrV6.Name="BrV6";
			FormulaData BLV5 = HHV(H - AVTR - SD, 20);
			BLV5.Name="BLV5";
			FormulaData BrV5 = LLV(L + AVTR + SD, 20);
			BrV5.Name="BrV5";
			// Because HHV of a series minus a constant equals HHV of the series minus that
			// constant, flat AVTR 4 and SD 1 with a 20-bar high of 110 give BLV4 106, BLV1 109 and
			// BLV7 103. So BLV1 is the highest long level and BLV7 the lowest.
			FormulaData BLV4 = HHV(H - AVTR, 20);
			BLV4.Name="BLV4";
			// On the short side the order flips. With flat AVTR 4, SD 1 and a 20-bar low of 90,
			// BrV4 is 94, BrV1 91 and BrV7 97.
			FormulaData BrV4 = LLV(L + AVTR, 20);
			BrV4.Name="BrV4";
			FormulaData BLV3 = HHV(H - AVTR + SD, 20);
			BLV3.Name="BLV3";
			FormulaData BrV3 = LLV(L + AVTR - SD, 20);
			BrV3.Name="BrV3";
			FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
			BLV2.Name="BLV2";
			FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
			BrV2.Name="BrV2";
			FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
			BLV1.Name="BLV1";
			FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
			BrV1.Name="BrV1";
			// Each Val level switches per bar between its long and short version on the sign of
			// the ranked score, with 0 counted as long. Val1 is therefore the level farthest above
			// the lows on the long side and the level nearest the lows on the short side.
			FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
			Val7.Name="Val7";
			Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
			Val6.Name="Val6";
			Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
			Val5.Name="Val5";
			Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
			Val4.Name="Val4";
			Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
			Val3.Name="Val3";
			Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
			Val2.Name="Val2";
			Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
			Val1.Name="Val1";
			Val1.SetAttrs("ColorGold");
			// A fill condition of 1 fills on every bar. The six fills each shade the strip between
			// two neighbouring Val levels, so the seven levels make six coloured strips.
			FormulaData A1 = FILLRGN(1, Val1, Val2);
			A1.SetAttrs("Brush#45FFD700");
			FormulaData A2 = FILLRGN(1, Val2, Val3);
			A2.SetAttrs("Brush#55ADFF2F");
			FormulaData A3 = FILLRGN(1, Val3, Val4);
			A3.SetAttrs("Brush#35008000");
			FormulaData A4 = FILLRGN(1, Val4, Val5);
			A4.SetAttrs("Brush#30FF0000");
			FormulaData A5 = FILLRGN(1, Val5, Val6);
			A5.SetAttrs("Brush#2000FFFF");
			FormulaData A6 = FILLRGN(1, Val6, Val7);
			A6.SetAttrs("Brush#30D3D3D3");
			// Text display is turned off for the seven levels, as for the bands.
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);
			// DD is the previous bar's 3-bar average of typical price, and DD1 is that value one
			// bar further back, which is the 3-bar average ending two bars ago.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD uses the same one-bar shift with a 15-bar average.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the DD and DD1 pair. When DD equals DD1 the two bounds are the
			// same number.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name="PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// S1 fills between DD and DD1 only where DD is above DD1, and S2 only where it is
			// below. Bars where the two are equal get neither fill.
			FormulaData S1 = FILLRGN((DD > DD1), DD, DD1);
			S1.SetAttrs("Brush#5000FF00");
			FormulaData S2 = FILLRGN((DD < DD1), DD, DD1);
			S2.SetAttrs("Brush#80008000");
			// ML1 and ML2 are the 20- and 50-bar simple averages of close, and every state below
			// compares close with both.
			FormulaData ML1 = MA(CLOSE, 20);
			ML1.Name="ML1";
			FormulaData ML2 = MA(CLOSE, 50);
			ML2.Name="ML2";
			// The six states split the strict cases with no overlap. With ML1 below ML2, close
			// below ML1 is -3, close between them is 1 and close above ML2 is 2. With ML1 above
			// ML2, close above ML1 is 3, close between them is -1 and close below ML2 is -2. Any
			// equality among close, ML1 and ML2 leaves all six at 0. For example, ML1 100, ML2 102
			// and close 101 give RecP 1.
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
			RecP.Name="RecP";
			RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
			WarnP.Name="WarnP";
			WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
			AcumP.Name="AcumP";
			AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
			DispP.Name="DispP";
			DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
			BullP.Name="BullP";
			BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
			BearP.Name="BearP";
			BearP.SetAttrs("ColorDarkRed");
			// Total is reassigned at this point, so every use below it sees the moving-average
			// state in -3..3 and not the ranked score. This includes DALDARA mode 1, Con2 and the bar
			// colours. The Val levels above were built from the ranked score.
			Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Con1 is 1 at or above PLmx and -1 strictly below PLmn. A close equal to PLmn, or
			// between the two bounds, gives 0.
			FormulaData Con1 = IF(CLOSE >= PLmx, 1, IF(CLOSE < PLmn, -1, 0));
			Con1.Name="Con1";
			// Con2 is the sign of the moving-average state, so with ML1 100, ML2 102 and close
			// 101, Total is 1 and Con2 is 1.
			FormulaData Con2 = IF(Total > 0, 1, IF(Total < 0, -1, 0));
			Con2.Name="Con2";
			// Closeup includes an unchanged close, and CloseDn is its strict complement. Every
			// colouring rule therefore pairs one series for each and splits its bars by direction.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name="Closeup";
			// In every pair, the up-bar series uses a white brush with the rule's colour, and the
			// down-bar series uses the rule's colour for both brush and colour.
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name="CloseDn";
			// Each AA series returns the bar itself only when its DALDARA mode and condition hold, and
			// NaN otherwise so that nothing is drawn. An DALDARA value of 0, or any value outside
			// 1..5, leaves every bar uncoloured.
			FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN);
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// In mode 1, Total here is the moving-average state. A bar with state 0, such as a
			// close exactly at ML1, is drawn blue like a positive one.
			FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN);
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN);
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN);
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Mode 2 gives each of the six moving-average states its own colour. Bars where the
			// state is 0 match no series and are left undrawn.
			FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
			FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
			FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
			FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
			FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Mode 3 crosses Con1 with Con2. AA17 to AA34 cover all nine pairs of values in both
			// directions: dark red when both are -1, dark blue when both are 1, red or blue when
			// one is 0 and the other agrees in sign, and gold for (1, -1), (0, 0) and (-1, 1).
			FormulaData AA17 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & Closeup, STOCK, double.NaN);
			AA17.Name="AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA18 = IF(DALDARA == 3 & Con1 == -1 & Con2 == -1 & CloseDn, STOCK, double.NaN);
			AA18.Name="AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA19 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & Closeup, STOCK, double.NaN);
			AA19.Name="AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
			FormulaData AA20 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 1 & CloseDn, STOCK, double.NaN);
			AA20.Name="AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
			FormulaData AA21 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & Closeup, STOCK, double.NaN);
			AA21.Name="AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA22 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 0 & CloseDn, STOCK, double.NaN);
			AA22.Name="AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA23 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & Closeup, STOCK, double.NaN);
			AA23.Name="AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA24 = IF(DALDARA == 3 & Con1 == 0 & Con2 == -1 & CloseDn, STOCK, double.NaN);
			AA24.Name="AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA25 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & Closeup, STOCK, double.NaN);
			AA25.Name="AA25";
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA26 = IF(DALDARA == 3 & Con1 == 1 & Con2 == 0 & CloseDn, STOCK, double.NaN);
			AA26.Name="AA26";
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA27 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & Closeup, STOCK, double.NaN);
			AA27.Name="AA27";
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA28 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 1 & CloseDn, STOCK, double.NaN);
			AA28.Name="AA28";
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA29 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & Closeup, STOCK, double.NaN);
			AA29.Name="AA29";
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA30 = IF(DALDARA == 3 & Con1 == 1 & Con2 == -1 & CloseDn, STOCK, double.NaN);
			AA30.Name="AA30";
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData AA31 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & Closeup, STOCK, double.NaN);
			AA31.Name="AA31";
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA32 = IF(DALDARA == 3 & Con1 == 0 & Con2 == 0 & CloseDn, STOCK, double.NaN);
			AA32.Name="AA32";
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// These two series cover Con1 == -1 with Con2 == 1, the mixed case that mirrors
			// AA29 and AA30.
			FormulaData AA33 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & Closeup, STOCK, double.NaN);
			AA33.Name="AA33";
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA34 = IF(DALDARA == 3 & Con1 == -1 & Con2 == 1 & CloseDn, STOCK, double.NaN);
			AA34.Name="AA34";
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 4 uses the same bounds as Con1 but tests the middle strictly. With PLmn 99 and
			// PLmx 101, a close of 99 is neither below PLmn nor above it, so that bar is left
			// undrawn. When DD equals DD1, a close at that value is drawn blue.
			FormulaData AA35 = IF(DALDARA == 4 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA35.Name="AA35";
			AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA36 = IF(DALDARA == 4 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA36.Name="AA36";
			AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA37 = IF(DALDARA == 4 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA37.Name="AA37";
			AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA38 = IF(DALDARA == 4 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA38.Name="AA38";
			AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The middle band excludes both ends. A close at PLmn falls in no mode-4 series, while
			// a close at PLmx is taken by AA37 or AA38.
			FormulaData AA39 = IF(DALDARA == 4 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA39.Name="AA39";
			AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA40 = IF(DALDARA == 4 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA40.Name="AA40";
			AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 5 repeats the mode-4 pattern against the lower and upper of Tenkan and Kijun. A
			// close exactly equal to MnTK while MnTK is below MxTK gets no colour.
			FormulaData AA41 = IF(DALDARA == 5 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA41.Name="AA41";
			AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA42 = IF(DALDARA == 5 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA42.Name="AA42";
			AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA43 = IF(DALDARA == 5 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA43.Name="AA43";
			AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA44 = IF(DALDARA == 5 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA44.Name="AA44";
			AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA45 = IF(DALDARA == 5 & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA45.Name="AA45";
			AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA46 = IF(DALDARA == 5 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA46.Name="AA46";
			AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Text display is turned off for all 46 bar series so that only the coloured bars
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
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA21, false);
			SETTEXTVISIBLE(AA22, false);
			SETTEXTVISIBLE(AA23, false);
			SETTEXTVISIBLE(AA24, false);
			SETTEXTVISIBLE(AA25, false);
			SETTEXTVISIBLE(AA26, false);
			SETTEXTVISIBLE(AA27, false);
			SETTEXTVISIBLE(AA28, false);
			SETTEXTVISIBLE(AA29, false);
			SETTEXTVISIBLE(AA30, false);
			SETTEXTVISIBLE(AA31, false);
			SETTEXTVISIBLE(AA32, false);
			SETTEXTVISIBLE(AA33, false);
			SETTEXTVISIBLE(AA34, false);
			SETTEXTVISIBLE(AA35, false);
			SETTEXTVISIBLE(AA36, false);
			SETTEXTVISIBLE(AA37, false);
			SETTEXTVISIBLE(AA38, false);
			SETTEXTVISIBLE(AA39, false);
			SETTEXTVISIBLE(AA40, false);
			SETTEXTVISIBLE(AA41, false);
			SETTEXTVISIBLE(AA42, false);
			SETTEXTVISIBLE(AA43, false);
			SETTEXTVISIBLE(AA44, false);
			SETTEXTVISIBLE(AA45, false);
			SETTEXTVISIBLE(AA46, false);
			// The array order is the order in which the series are handed to the package. Series
			// left out, such as Tenkan, Kijun, Total and Con1, are not returned and only feed the
			// ones that are.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, A1, A2, A3, A4, A5, A6, DD, DD1, WD, S1, S2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40, AA41, AA42, AA43, AA44, AA45, AA46}, "");
		}

		/// <summary>
		/// Display name returned to the platform.
		/// </summary>
		public override string LongName {
			get { return "Bands"; }
		}

		/// <summary>
		/// Returns a fixed text that Run never reads: a price-selection expression followed by a
		/// list of parameter combinations.
		/// </summary>
		public override string Description {
			get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; } 
		}
	} 
}
