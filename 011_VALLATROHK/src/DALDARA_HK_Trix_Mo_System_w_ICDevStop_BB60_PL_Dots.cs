/*
 * Builds a price-overlay indicator from one bar series: typical-price bands, a stepped
 * volatility-stop ribbon, a shaded pair of short averages and recoloured price bars. Run derives
 * Ichimoku-style lines from highs and lows, ranks the close against them, and adds the matching
 * scores into Total. Total then decides whether the ribbon is taken from the highs or from the
 * lows. The TRIX line of another formula gives buy and sell turns, and the latest turn sets a
 * direction D. The DALDARA parameter chooses whether D, the short-average pair or the Tenkan/Kijun
 * pair decides bar colours, and Run returns only the drawn series in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Trix_Mo_System_w_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window in bars for both the typical-price average behind MID and the STDP of closes that
		/// sets the band widths. It is registered with bounds 10 to 100 and a default of 60.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Look-back for Tenkan, the midpoint of the highest high and lowest low over this many
		/// bars.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Drives three things: the Kijun window, the REF lag applied to both Senkou lines and,
		/// doubled, the SenkouB window (52 bars at the default 26).
		/// </summary>
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// Multiplier of the STDP of closes for the inner bands HL and LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2. Its registered range of 1.8 to 4 overlaps
		/// the 0.8 to 3 of PZ1, so a setting below PZ1 puts the outer pair inside the inner one.
		/// </summary>
		public double PZ2;
		public double PDS;
		public double APDS;
		public double DALDARA;

		public DALDARA_HK_Trix_Mo_System_w_ICDevStop_BB60_PL_Dots()
		{
			// Each AddParam passes a name, a default, and a lower and an upper bound as strings.
			// The names match the fields above apart from letter case.
			this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
			this.AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Default);
			this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
			this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
			this.AddParam("Pds", "30", "5", "100", "", FormulaParamType.Default);
			this.AddParam("APds", "3", "0", "100", "", FormulaParamType.Default);
			// DALDARA is limited to 0 through 3, which matches the three colouring modes plus off.
			this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Default);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so that H, L, C, CLOSE and STOCK below refer to
			// the bars of DP.
			this.DataProvider = DP;

			//Mid BandS & Entry  

			FormulaData MID = REF(MA((H + L + C) / 3, this.BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation term is not lagged, so each band pairs the prior bar's average with
			// the current BBN-bar spread of closes. With MID 100, STDP 2, PZ1 1 and PZ2 2, HL is
			// 102, LL 98, HL2 104 and LL2 96.
			FormulaData HL = (MID + this.PZ1 * STDP(this.CLOSE, this.BBN));
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = (MID - this.PZ1 * STDP(this.CLOSE, this.BBN));
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = (MID + this.PZ2 * STDP(this.CLOSE, this.BBN));
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = (MID - this.PZ2 * STDP(this.CLOSE, this.BBN));
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			// Only the value text of the five band lines is switched off; the lines stay in the
			// returned package.
			this.SETTEXTVISIBLE(MID, false);
			this.SETTEXTVISIBLE(HL, false);
			this.SETTEXTVISIBLE(LL, false);
			this.SETTEXTVISIBLE(HL2, false);
			this.SETTEXTVISIBLE(LL2, false);

			// With a 9-bar highest high of 110 and lowest low of 100, Tenkan is 105; Kijun is the
			// same over KIJUNPERIOD bars.
			FormulaData Tenkan = (HHV(this.H, this.TENKANPERIOD) + LLV(this.L, this.TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(this.H, this.KIJUNPERIOD) + LLV(this.L, this.KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou = IF(this.CHIKOU_PLT == 0, double.NaN, REF(this.C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// SenkouA at bar t is the average of Tenkan and Kijun from KIJUNPERIOD bars earlier.
			// If Tenkan was 110 and Kijun 100 at bar t-26, SenkouA at t is 105. SenkouB lags a
			// 2*KIJUNPERIOD high-low midpoint the same way.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(this.H, 2 * KIJUNPERIOD) + LLV(this.L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			// MnTK and MxTK bound the Tenkan/Kijun channel that mode 3 tests the close against.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = Tenkan >= Kijun;//bullishcross
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			// SMA1 through SMA5 stand for the close, Tenkan, Kijun, SenkouA and SenkouB in that
			// order, so each ranking below reads as an ordering of the indexes 1 to 5.
			FormulaData SMA1 = this.CLOSE;
			SMA1.Name = "SMA1";
			FormulaData SMA2 = Tenkan.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = Kijun.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = SenkouA.Clone();
			SMA4.Name = "SMA4";
			FormulaData SMA5 = SenkouB.Clone();
			SMA5.Name = "SMA5";


			// Each IF tests one strict descending order of the five series and yields its score,
			// or 0. Close above Tenkan above Kijun above SenkouA above SenkouB scores 10, and the
			// exact reverse scores -10. Each Name string carries the score (Con2A is named Con9A),
			// not the group number in the variable name.
			FormulaData Con1 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			Con1.Name = "P10";
			FormulaData Con2A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con2A.Name = "Con9A";
			FormulaData Con2B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con2B.Name = "Con9B";
			FormulaData Con2C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con2C.Name = "Con9C";
			FormulaData Con2D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con2D.Name = "Con9D";
			// Each condition is a full strict order, and no order appears twice among the 114
			// conditions. So at most one term in any group is nonzero, and P9 is either 9 or 0.
			FormulaData P9 = Con2A + Con2B + Con2C + Con2D;
			P9.Name = "P9";
			FormulaData Con3A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
			Con3A.Name = "Con8A";
			FormulaData Con3B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
			Con3B.Name = "Con8B";
			FormulaData Con3C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
			Con3C.Name = "Con8C";
			FormulaData P8 = Con3A + Con3B + Con3C;
			P8.Name = "P8";

			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
			Con4A.Name = "Con7A";
			FormulaData Con4B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
			Con4B.Name = "Con7B";
			FormulaData Con4C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
			Con4C.Name = "Con7C";
			FormulaData Con4D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
			Con4D.Name = "Con7D";
			FormulaData Con4E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
			Con4E.Name = "Con7E";
			FormulaData Con4F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
			Con4F.Name = "Con7F";
			FormulaData P7 = Con4A + Con4B + Con4C + Con4D + Con4E + Con4F;
			P7.Name = "P7";

			FormulaData Con5A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
			Con5A.Name = "Con6A";
			FormulaData Con5B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
			Con5B.Name = "Con6B";
			FormulaData Con5C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
			Con5C.Name = "Con6C";
			FormulaData Con5D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
			Con5D.Name = "Con6D";
			FormulaData Con5E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
			Con5E.Name = "Con6E";
			FormulaData Con5F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
			Con5F.Name = "Con6F";
			FormulaData Con5G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
			Con5G.Name = "Con6G";
			FormulaData P6 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F + Con5G;
			P6.Name = "P6";

			FormulaData Con6A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
			Con6A.Name = "Con5A";
			FormulaData Con6B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
			Con6B.Name = "Con5B";
			FormulaData Con6C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
			Con6C.Name = "Con5C";
			FormulaData Con6D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
			Con6D.Name = "Con5D";
			FormulaData Con6E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
			Con6E.Name = "Con5E";
			FormulaData Con6F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
			Con6F.Name = "Con5F";
			FormulaData P5 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F;
			P5.Name = "P5";

			FormulaData Con7A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
			Con7A.Name = "Con4A";
			FormulaData Con7B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
			Con7B.Name = "Con4B";
			FormulaData Con7C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
			Con7C.Name = "Con4C";
			FormulaData Con7D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
			Con7D.Name = "Con4D";
			FormulaData P4 = Con7A + Con7B + Con7C + Con7D;
			P4.Name = "P4";

			FormulaData Con8A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
			Con8A.Name = "Con3A";
			FormulaData Con8B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
			Con8B.Name = "Con3B";

			FormulaData Con8C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
			Con8C.Name = "Con3C";
			FormulaData Con8D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
			Con8D.Name = "Con3D";
			FormulaData Con8E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
			Con8E.Name = "Con3E";

			FormulaData Con8F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
			Con8F.Name = "Con3F";

			FormulaData Con8G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
			Con8G.Name = "Con3G";
			FormulaData Con8H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
			Con8H.Name = "Con3H";
			FormulaData Con8I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
			Con8I.Name = "Con3I";
			FormulaData Con8J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
			Con8J.Name = "Con3J";

			FormulaData P3 = Con8A + Con8B + Con8C + Con8D + Con8E + Con8F + Con8G + Con8H + Con8I + Con8J;
			P3.Name = "P3";

			FormulaData Con9A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
			Con9A.Name = "Con2A";
			FormulaData Con9B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
			Con9B.Name = "Con2B";
			FormulaData Con9C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
			Con9C.Name = "Con2C";
			FormulaData Con9D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
			Con9D.Name = "Con2D";
			FormulaData Con9E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
			Con9E.Name = "Con2E";
			FormulaData Con9F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
			Con9F.Name = "Con2F";
			FormulaData P2 = Con9A + Con9B + Con9C + Con9D + Con9E + Con9F;
			P2.Name = "P2";

			FormulaData Con10A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
			Con10A.Name = "Con1A";
			FormulaData Con10B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
			Con10B.Name = "Con1B";
			FormulaData Con10C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
			Con10C.Name = "Con1C";
			FormulaData Con10D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
			Con10D.Name = "Con1D";
			FormulaData Con10E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
			Con10E.Name = "Con1E";
			FormulaData Con10F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
			Con10F.Name = "Con1F";
			FormulaData Con10G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
			Con10G.Name = "Con1G";
			FormulaData Con10H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
			Con10H.Name = "Con1H";
			FormulaData Con10I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
			Con10I.Name = "Con1I";
			FormulaData Con10J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
			Con10J.Name = "Con1J";
			FormulaData P1 = Con10A + Con10B + Con10C + Con10D + Con10E + Con10F + Con10G + Con10H + Con10I + Con10J;
			P1.Name = "P1";

			FormulaData Con11A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
			Con11A.Name = "ConM1A";
			FormulaData Con11B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
			Con11B.Name = "ConM1B";
			FormulaData Con11C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
			Con11C.Name = "ConM1C";
			FormulaData Con11D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
			Con11D.Name = "ConM1D";
			FormulaData Con11E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
			Con11E.Name = "ConM1E";
			FormulaData Con11F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
			Con11F.Name = "ConM1F";
			FormulaData Con11G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
			Con11G.Name = "ConM1G";
			FormulaData Con11H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
			Con11H.Name = "ConM1H";
			FormulaData Con11I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
			Con11I.Name = "ConM1I";
			FormulaData Con11J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
			Con11J.Name = "ConM1J";
			FormulaData M1 = Con11A + Con11B + Con11C + Con11D + Con11E + Con11F + Con11G + Con11H + Con11I + Con11J;
			M1.Name = "M1";

			FormulaData Con12A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
			Con12A.Name = "ConM2A";
			FormulaData Con12B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
			Con12B.Name = "ConM2B";
			FormulaData Con12C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
			Con12C.Name = "ConM2C";
			FormulaData Con12D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
			Con12D.Name = "ConM2D";
			FormulaData Con12E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
			Con12E.Name = "ConM2E";
			FormulaData Con12F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
			Con12F.Name = "ConM2F";
			FormulaData M2 = Con12A + Con12B + Con12C + Con12D + Con12E + Con12F;
			M2.Name = "M2";

			FormulaData Con13A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
			Con13A.Name = "ConM3A";
			FormulaData Con13B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
			Con13B.Name = "ConM3B";
			FormulaData Con13C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
			Con13C.Name = "ConM3C";
			FormulaData Con13D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
			Con13D.Name = "ConM3D";
			FormulaData Con13E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
			Con13E.Name = "ConM3E";
			FormulaData Con13F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
			Con13F.Name = "ConM3F";
			FormulaData Con13G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
			Con13G.Name = "ConM3G";
			FormulaData Con13H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
			Con13H.Name = "ConM3H";
			FormulaData Con13I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
			Con13I.Name = "ConM3I";
			FormulaData Con13J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
			Con13J.Name = "ConM3J";
			FormulaData M3 = Con13A + Con13B + Con13C + Con13D + Con13E + Con13F + Con13G + Con13H + Con13I + Con13J;
			M3.Name = "M3";


			FormulaData Con14A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
			Con14A.Name = "ConM4A";
			FormulaData Con14B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
			Con14B.Name = "ConM4B";
			FormulaData Con14C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
			Con14C.Name = "ConM4C";
			FormulaData Con14D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
			Con14D.Name = "ConM4D";
			FormulaData M4 = Con14A + Con14B + Con14C + Con14D;
			M4.Name = "M4";

			FormulaData Con15A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
			Con15A.Name = "ConM5A";
			FormulaData Con15B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
			Con15B.Name = "ConM5B";
			FormulaData Con15C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
			Con15C.Name = "ConM5C";
			FormulaData Con15D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
			Con15D.Name = "ConM5D";
			FormulaData Con15E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
			Con15E.Name = "ConM5E";
			FormulaData Con15F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
			Con15F.Name = "ConM5F";
			FormulaData M5 = Con15A + Con15B + Con15C + Con15D + Con15E + Con15F;
			M5.Name = "M5";

			FormulaData Con16A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
			Con16A.Name = "ConM6A";
			FormulaData Con16B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
			Con16B.Name = "ConM6B";
			FormulaData Con16C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
			Con16C.Name = "ConM6C";
			FormulaData Con16D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
			Con16D.Name = "ConM6D";
			FormulaData Con16E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
			Con16E.Name = "ConM6E";
			FormulaData Con16F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
			Con16F.Name = "ConM6F";
			FormulaData Con16G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
			Con16G.Name = "ConM6G";
			FormulaData M6 = Con16A + Con16B + Con16C + Con16D + Con16E + Con16F + Con16G;
			M6.Name = "M6";

			FormulaData Con17A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
			Con17A.Name = "ConM7A";
			FormulaData Con17B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
			Con17B.Name = "ConM7B";
			FormulaData Con17C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
			Con17C.Name = "ConM7C";
			FormulaData Con17D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
			Con17D.Name = "ConM7D";
			FormulaData Con17E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
			Con17E.Name = "ConM7E";
			FormulaData Con17F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
			Con17F.Name = "ConM7F";
			FormulaData M7 = Con17A + Con17B + Con17C + Con17D + Con17E + Con17F;
			M7.Name = "M7";

			FormulaData Con18A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
			Con18A.Name = "ConM8A";
			FormulaData Con18B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
			Con18B.Name = "ConM8B";
			FormulaData Con18C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
			Con18C.Name = "ConM8C";
			FormulaData M8 = Con18A + Con18B + Con18C;
			M8.Name = "M8";

			FormulaData Con19A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
			Con19A.Name = "ConM9A";
			FormulaData Con19B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
			Con19B.Name = "ConM9B";
			FormulaData Con19C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
			Con19C.Name = "ConM9C";
			FormulaData Con19D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
			Con19D.Name = "ConM9D";
			FormulaData M9 = Con19A + Con19B + Con19C + Con19D;
			M9.Name = "M9";

			FormulaData Con20A = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			Con20A.Name = "M10";

			// Total equals the single matching score and lies between -10 and 10. Six orderings
			// are not listed, for example close > SenkouB > SenkouA > Kijun > Tenkan, and any tie
			// fails every strict test; both cases give 0. Example: close 105, Tenkan 104, Kijun
			// 103, SenkouA 102 and SenkouB 101 match only Con1, so Total is 10.
			FormulaData Total = Con1 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + Con20A + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData RT = REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");

			// AVTR and SD are the 20-bar mean and standard deviation of the two-bar range: the
			// highest high of the last two bars minus their lowest low.
			FormulaData AVTR = MA(HHV(this.H, 2) - LLV(this.L, 2), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD(HHV(this.H, 2) - LLV(this.L, 2), 20);
			SD.Name = "SD";

			// Each high-based level is the 20-bar highest of the high minus AVTR, with an SD
			// offset running from -3 (BLV7) to +3 (BLV1). Each low-based level mirrors this from
			// the lows. With AVTR 4, SD 1 and a 20-bar highest high of 100, BLV7 is 93, BLV4 96
			// and BLV1 99. With a 20-bar lowest low of 90, BrV7 is 97 and BrV1 91.
			FormulaData BLV7 = HHV(this.H - AVTR - 3 * SD, 20);
			BLV7.Name = "BLV7";
			FormulaData BrV7 = LLV(this.L + AVTR + 3 * SD, 20);
			BrV7.Name = "BrV7";

			FormulaData BLV6 = HHV(this.H - AVTR - 2 * SD, 20);
			BLV6.Name = "BLV6";
			FormulaData BrV6 = LLV(this.L + AVTR + 2 * SD, 20);
			BrV6.Name = "BrV6";

			FormulaData BLV5 = HHV(this.H - AVTR - SD, 20);
			BLV5.Name = "BLV5";
			FormulaData BrV5 = LLV(this.L + AVTR + SD, 20);
			BrV5.Name = "BrV5";


			FormulaData BLV4 = HHV(this.H - AVTR, 20);
			BLV4.Name = "BLV4";
			FormulaData BrV4 = LLV(this.L + AVTR, 20);
			BrV4.Name = "BrV4";

			FormulaData BLV3 = HHV(this.H - AVTR + SD, 20);
			BLV3.Name = "BLV3";
			FormulaData BrV3 = LLV(this.L + AVTR - SD, 20);
			BrV3.Name = "BrV3";

			FormulaData BLV2 = HHV(this.H - AVTR + 2 * SD, 20);
			BLV2.Name = "BLV2";
			FormulaData BrV2 = LLV(this.L + AVTR - 2 * SD, 20);
			BrV2.Name = "BrV2";

			FormulaData BLV1 = HHV(this.H - AVTR + 3 * SD, 20);
			BLV1.Name = "BLV1";
			FormulaData BrV1 = LLV(this.L + AVTR - 3 * SD, 20);
			BrV1.Name = "BrV1";

			// Total picks the side on each bar: 0 or above takes the high-based levels, and below
			// 0 takes the low-based ones. So an unscored ordering or a tie uses the high-based
			// side. Because SD is never negative, Val7 is the lowest high-based level and the
			// highest low-based level.
			FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");

			// The six fills shade between neighbouring Val lines, from Val1-Val2 through
			// Val6-Val7, giving each one-SD step its own tint. The condition argument 1 keeps each
			// fill on for every bar.
			FormulaData Region1 = this.FILLRGN(1, Val1, Val2);
			Region1.SetAttrs("Brush#45FFD700");
			FormulaData Region2 = this.FILLRGN(1, Val2, Val3);
			Region2.SetAttrs("Brush#55ADFF2F");
			FormulaData Region3 = this.FILLRGN(1, Val3, Val4);
			Region3.SetAttrs("Brush#35008000");

			FormulaData Region4 = this.FILLRGN(1, Val4, Val5);
			Region4.SetAttrs("Brush#30FF0000");

			FormulaData Region5 = this.FILLRGN(1, Val5, Val6);
			Region5.SetAttrs("Brush#2000FFFF");
			FormulaData Region6 = this.FILLRGN(1, Val6, Val7);
			Region6.SetAttrs("Brush#30D3D3D3");

			this.SETTEXTVISIBLE(Val7, false);
			this.SETTEXTVISIBLE(Val6, false);
			this.SETTEXTVISIBLE(Val5, false);
			this.SETTEXTVISIBLE(Val4, false);
			this.SETTEXTVISIBLE(Val3, false);
			this.SETTEXTVISIBLE(Val2, false);
			this.SETTEXTVISIBLE(Val1, false);

			// DD is the 3-bar typical-price average lagged one bar, and DD1 is DD lagged once
			// more. At bar t they cover bars t-3..t-1 and t-4..t-2. WD is built like DD but over
			// 15 bars.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the higher and lower of DD and DD1; mode 2 tests the close against
			// this channel.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			this.SETTEXTVISIBLE(DD, false);
			this.SETTEXTVISIBLE(DD1, false);
			this.SETTEXTVISIBLE(WD, false);

			// The two fills shade between DD and DD1 under opposite conditions, so on a bar where
			// DD equals DD1 nothing is shaded. This TRIX is the fill for DD above DD1, not the
			// series read into A.
			FormulaData TRIX = this.FILLRGN(DD > DD1, DD, DD1);
			TRIX.SetAttrs("Brush#5000FF00");

			FormulaData TRIZ = this.FILLRGN(DD < DD1, DD, DD1);
			TRIZ.SetAttrs("Brush#80008000");
			// A is the TRIX output of the formula expression "TRIX(12,20)[TRIX]", evaluated on the
			// same data provider.
			FormulaData A = this.FML(DP, "TRIX(12,20)[TRIX]");
			A.Name = "A";

			// Let c = A - REF(A,1). SELL needs c below 0 and below its own 3-bar average; BUY
			// needs c above 0 and above that average. Changes 0.3, 0.2, -0.4 average about 0.03,
			// so the last bar is a SELL. Changes -0.1, 0.1, 0.3 average 0.1, so that last bar is a
			// BUY.
			FormulaData SELL = A - REF(A, 1) < 0 & MA(A - REF(A, 1), 3) > A - REF(A, 1);
			SELL.Name = "Sell";
			FormulaData BUY = A - REF(A, 1) > 0 & MA(A - REF(A, 1), 3) < A - REF(A, 1);
			BUY.Name = "Buy";
			// D is 1 when the latest BUY is more recent than the latest SELL, and -1 in the
			// reverse case. BUY and SELL need opposite signs of c, so they never fire on the same
			// bar. D is 0 only when BARSSINCE gives equal counts for both.
			FormulaData D = IF(BARSSINCE(BUY) < BARSSINCE(SELL), 1, IF(BARSSINCE(BUY) > BARSSINCE(SELL), -1, 0));
			D.Name = "D";
			D.SetAttrs("Colorstick");
			// Closeup and CloseDn are complementary wherever both closes exist, and an unchanged
			// close counts as up.
			FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1);
			CloseDn.Name = "CloseDn";


			// DALDARA selects one colouring mode: 1 uses the TRIX direction D, 2 uses the DD/DD1 pair,
			// and 3 uses the Tenkan/Kijun pair. Any other value, including 0, leaves every AA
			// series NaN, so no bars are recoloured. In mode 1, a bar with D equal to 0 also gets
			// no colour.
			FormulaData AA1 = IF(DALDARA == 1 & D < 0 & Closeup, this.STOCK, (double.NaN));
			AA1.Name = "AA1";
			// Each AA series holds the bar itself where its condition is met and NaN elsewhere.
			// The attributes draw it as a single-colour bar: red for bearish, blue for bullish and
			// gold for in between. Up closes get a white body and down closes a filled one.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF(DALDARA == 1 & D < 0 & CloseDn, this.STOCK, (double.NaN));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF(DALDARA == 1 & D > 0 & Closeup, this.STOCK, (double.NaN));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & D > 0 & CloseDn, this.STOCK, (double.NaN));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// Mode 2 compares the close with PLmn and PLmx. A close exactly equal to PLmn while
			// PLmn is below PLmx passes none of the three tests and stays uncoloured. When DD
			// equals DD1, the channel collapses, and a close at that value is blue because >= PLmx
			// holds.
			FormulaData AA5 = IF(DALDARA == 2 & this.CLOSE < PLmn & Closeup, this.STOCK, (double.NaN));
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 2 & this.CLOSE < PLmn & CloseDn, this.STOCK, (double.NaN));
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 2 & this.CLOSE >= PLmx & Closeup, this.STOCK, (double.NaN));
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 2 & this.CLOSE >= PLmx & CloseDn, this.STOCK, (double.NaN));
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA == 2 & this.CLOSE > PLmn & this.CLOSE < PLmx & Closeup, this.STOCK, (double.NaN));
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 2 & this.CLOSE > PLmn & this.CLOSE < PLmx & CloseDn, this.STOCK, (double.NaN));
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 3 repeats the mode 2 tests against MnTK and MxTK, so a close equal to MnTK
			// while MnTK is below MxTK also stays uncoloured.
			FormulaData AA11 = IF(DALDARA == 3 & this.CLOSE < MnTK & Closeup, this.STOCK, (double.NaN));
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 3 & this.CLOSE < MnTK & CloseDn, this.STOCK, (double.NaN));
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 3 & this.CLOSE >= MxTK & Closeup, this.STOCK, (double.NaN));
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 3 & this.CLOSE >= MxTK & CloseDn, this.STOCK, (double.NaN));
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA == 3 & this.CLOSE > MnTK & this.CLOSE < MxTK & Closeup, this.STOCK, (double.NaN));
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 3 & this.CLOSE > MnTK & this.CLOSE < MxTK & CloseDn, this.STOCK, (double.NaN));
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// At most one AA series holds a value on any bar. DALDARA matches only one mode, and
			// within a mode the price tests and the Closeup/CloseDn split exclude each other.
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

			// Intermediates such as Tenkan, Kijun, Total, D and A feed these series but are not
			// returned themselves.
			return new FormulaPackage(new FormulaData[] {
				MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Region1, Region2, Region3, Region4, Region5, Region6, DD, DD1, WD,
				TRIX, TRIZ, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}

		/// <summary>
		/// A fixed display name that does not depend on any parameter.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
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
