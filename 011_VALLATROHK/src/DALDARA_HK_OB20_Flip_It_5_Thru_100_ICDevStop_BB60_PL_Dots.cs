/*
 * Builds a price-chart indicator from the bars supplied to Run. It draws one-bar-delayed bands
 * around the typical price, and a ladder of seven trailing levels whose side of price is set by an
 * Ichimoku ordering score. It also draws a pair of short delayed averages with shaded gaps, and
 * bar colouring chosen by the DALDARA setting. Run reads its settings from seven public fields
 * that match the parameters the constructor declares, and it builds every result as a whole-series
 * expression with no per-bar loop. Within Run the ordering score must come before the ladder,
 * because the ladder uses the sign of that score. The local Total is then reused for a count of
 * price averages, which feeds colouring mode 1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
	/// <summary>
	/// Keeps no state of its own beyond the seven setting fields and the DataProvider assigned in
	/// Run. All calculation happens inside Run, and LongName and Description only return fixed
	/// strings.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Flip_It_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Period for both the band centre average and the band standard deviation: default 60,
		/// declared range 10 to 100.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier for the inner pair of bands (HL, LL): default 1, declared range 0.8 to 3.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer pair of bands (HL2, LL2): default 2, declared range 1.8 to 4.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Look-back for the Tenkan midpoint: default 9, declared range 0 to 100.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Look-back for Kijun, which also sets the shift of both Senkou spans and of Chikou.
		/// SenkouB doubles it, so the default 26 gives a 52-bar window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Switch for Chikou: 0 makes the whole series NaN, and any other value gives the shifted
		/// close. Declared range 0 to 1.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring mode, declared range 0 to 23, default 2. Values 1 to 21, 22
		/// and 23 each turn on one group of AA series. Because the tests use exact equality, 0 or a
		/// fractional value such as 2.5 colours no bars.
		/// </summary>
		public double DALDARA;

		/// <summary>
		/// Declares the parameters in field order. Each call gives the name, then the default,
		/// minimum and maximum as strings, an empty fourth string, and the FLOAT type.
		/// </summary>
		public DALDARA_HK_OB20_Flip_It_5_Thru_100_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60","10","100","", FormulaParamType.FLOAT);
			AddParam("Pz1", "1",".8","3","", FormulaParamType.FLOAT);
			AddParam("Pz2", "2","1.8","4","", FormulaParamType.FLOAT);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.FLOAT);
			AddParam("KijunPeriod", "26","0","100","",FormulaParamType.FLOAT);
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.FLOAT);
			AddParam("DALDARA", "2","0","23","",FormulaParamType.FLOAT);
		}

		/// <summary>
		/// Returns the drawable series for the current data. Every local below is a whole series,
		/// and later series are built from earlier ones, so reordering the blocks can change what a
		/// name refers to.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any series is built, since every price series used below comes from
			// this provider.
			DataProvider = DP;

			#region BOLLINGER_BANDS_LINES
			// Band centre is the BBN-bar average of the typical price (high+low+close)/3, taken
			// from the previous bar. The current bar therefore never moves its own centre line.
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// Unlike the centre, the width uses STDP of the current close over BBN bars. Example:
			// MID 100, deviation 2 and PZ1 1 give HL 102 and LL 98.
			var HL = MID + PZ1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");

			var LL = MID - PZ1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");

			// Outer bands use PZ2. With the same numbers and PZ2 2 they sit at 104 and 96.
			var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			// Text display is switched off for the five band lines.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			#endregion

			#region ICHIMOKU_CLOUD
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a 9-bar
			// high of 110 and low of 100 give 105.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over KIJUNPERIOD bars.
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// CHIKOU_PLT is a plain double, so the test picks one branch for the whole series. The
			// other branch passes a negative count (-KIJUNPERIOD) to REF.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Average of Tenkan and Kijun, taken KIJUNPERIOD bars back.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint over twice KIJUNPERIOD bars, also taken KIJUNPERIOD bars back.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
	
			// Lower and upper of Tenkan and Kijun; the mode 23 colouring further down computes the
			// same pair again with MIN and MAX.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";

			#region KUMO_SCORE
	
			// The five inputs ranked by the score are the close, Tenkan, Kijun, SenkouA and
			// SenkouB. The last four are cloned before renaming, so setting Name here leaves the
			// originals named as above.
			var SMA1 = CLOSE; SMA1.Name = "SMA1";
			var SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
			var SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
			var SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
			var SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";

			// Each Con term is true only for one exact strict order of the five inputs, from
			// highest to lowest, and then yields its weight (here 10). Otherwise it yields 0. Any
			// tie makes every strict test false. Example: close 110 > Tenkan 108 > Kijun 105 >
			// SenkouA 103 > SenkouB 100 matches this order, so P10 is 10.
			var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
			P10.Name = "P10";
			var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
			Con9A.Name = "Con9A";
			var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9B.Name = "Con9B";
			var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
			Con9C.Name = "Con9C";
			var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
			Con9D.Name = "Con9D";
			// Group sum for weight 9; the same pattern repeats for every weight down to 1.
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


			// Negative weights follow the same scheme: each term yields its weight (here -1) when
			// its order holds, and 0 otherwise.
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

			// The fully reversed order of P10, SenkouB highest down to the close, scores -10.
			var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
			M10.Name = "M10";


			// Adds the weight of every listed order the bar matches. Orders that no term lists,
			// and bars with ties, add nothing, so Total stays 0 on those bars. The same input as
			// the P10 example gives 10.
			var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 +
						M1 + M2 + M3 + M4 + M5 + M6 + M7 + M8 + M9 + M10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Score from the previous bar.
			var RT = REF(Total, 1);
			RT.Name = "RT";
			RT.SetAttrs("width2,ColorBlue");

			#endregion
			#endregion
			#region SD_METER_LINES
			// Average over 20 bars of the two-bar range, the highest of two highs minus the lowest
			// of two lows.
			var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
			AVTR.Name = "AVTR";
			// Standard deviation of the same two-bar range over 20 bars; it spaces the seven
			// ladder levels.
			var SD = STD(HHV(H, 2) - LLV(L, 2), 20);
			SD.Name = "SD";
			// Each BLV level is the 20-bar highest of high minus AVTR, plus an offset from -3 SD
			// (BLV7) to +3 SD (BLV1). Example: high 100, AVTR 4 and SD 1 give bar values of 93 for
			// BLV7, 96 for BLV4 and 99 for BLV1 before the 20-bar maximum is taken.
			var BLV7 = HHV(H - AVTR - 3 * SD, 20);
			BLV7.Name = "BLV7";
			// Each BrV level mirrors BLV above price: the 20-bar lowest of low plus AVTR, with an
			// offset from +3 SD (BrV7) to -3 SD (BrV1). With low 90 and the same numbers the bar
			// values are 97, 94 and 91.
			var BrV7 = LLV(L + AVTR + 3 * SD, 20);
			BrV7.Name = "BrV7";
			var BLV6 = HHV(H - AVTR - 2 * SD, 20);
			BLV6.Name = "BLV6";
			var BrV6 = LLV(L + AVTR + 2 * SD, 20);
			BrV6.Name = "BrV6";
			var BLV5 = HHV(H - AVTR - SD, 20);
			BLV5.Name = "BLV5";
			var BrV5 = LLV(L + AVTR + SD, 20);
			BrV5.Name = "BrV5";
			var BLV4 = HHV(H - AVTR, 20);
			BLV4.Name = "BLV4";
			var BrV4 = LLV(L + AVTR, 20);
			BrV4.Name = "BrV4";
			var BLV3 = HHV(H - AVTR + SD, 20);
			BLV3.Name = "BLV3";
			var BrV3 = LLV(L + AVTR - SD, 20);
			BrV3.Name = "BrV3";
			var BLV2 = HHV(H - AVTR + 2 * SD, 20);
			BLV2.Name = "BLV2";
			var BrV2 = LLV(L + AVTR - 2 * SD, 20);
			BrV2.Name = "BrV2";
			var BLV1 = HHV(H - AVTR + 3 * SD, 20);
			BLV1.Name = "BLV1";
			var BrV1 = LLV(L + AVTR - 3 * SD, 20);
			BrV1.Name = "BrV1";
			// Total here is still the Ichimoku score, because the later assignment only rebinds
			// the local variable. A score of 0 or more picks the BLV level below the highs, and a
			// negative score picks the BrV level above the lows. Example: a score of 3 uses BLV7
			// and a score of -2 uses BrV7.
			var Val7 = IF(Total >= 0, BLV7, BrV7);
			Val7.Name = "Val7";
			Val7.SetAttrs("ColorBlack");
			var Val6 = IF(Total >= 0, BLV6, BrV6);
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue");
			var Val5 = IF(Total >= 0, BLV5, BrV5);
			Val5.Name = "Val5";
			Val5.SetAttrs("ColorCyan");
			var Val4 = IF(Total >= 0, BLV4, BrV4);
			Val4.Name = "Val4";
			Val4.SetAttrs("ColorRed");
			var Val3 = IF(Total >= 0, BLV3, BrV3);
			Val3.Name = "Val3";
			Val3.SetAttrs("ColorGreen");
			var Val2 = IF(Total >= 0, BLV2, BrV2);
			Val2.Name = "Val2";
			Val2.SetAttrs("ColorLime");
			var Val1 = IF(Total >= 0, BLV1, BrV1);
			Val1.Name = "Val1";
			Val1.SetAttrs("ColorGold");

			// Passing 1 as the condition shades between neighbouring ladder levels on every bar.
			// This gives six bands from Val1, nearest price, out to Val7.
			var ColorFillRgn1 = FILLRGN(1, Val1, Val2);
			ColorFillRgn1.SetAttrs("Brush#45FFD700");//gold

			var ColorFillRgn2 = FILLRGN(1, Val2, Val3);
			ColorFillRgn2.SetAttrs("Brush#55ADFF2F"); //GreenYellow lime

			var ColorFillRgn3 = FILLRGN(1, Val3, Val4);
			ColorFillRgn3.SetAttrs("Brush#35008000");//Green

			var ColorFillRgn4 = FILLRGN(1, Val4, Val5);
			ColorFillRgn4.SetAttrs("Brush#30FF0000"); //Red

			var ColorFillRgn5 = FILLRGN(1, Val5, Val6);
			ColorFillRgn5.SetAttrs("Brush#2000FFFF");//Cyaan

			var ColorFillRgn6 = FILLRGN(1, Val6, Val7);
			ColorFillRgn6.SetAttrs("Brush#30D3D3D3");//LightGray

			// Text display is switched off for all seven ladder lines.
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);
			#endregion
			#region PLOT_MEAN_REGRESSION
			// Three-bar average of the typical price, taken from the previous bar.
			var DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD one bar further back, so the pair compares two consecutive delayed values.
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar typical-price average from the previous bar.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of DD and DD1, the two bounds that colouring mode 22 tests the close
			// against.
			var PLmx = MAX(DD, DD1); 
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1); 
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// One shade where DD is above DD1 and the other where it is below. On bars where they
			// are equal neither condition holds and no shade is drawn.
			var ColorGreenRgn = FILLRGN(DD > DD1, DD, DD1);
			ColorGreenRgn.SetAttrs("Brush#5000FF00"); //Lime
			var ColorRedRgn = FILLRGN(DD < DD1, DD, DD1);
			ColorRedRgn.SetAttrs("Brush#80008000"); //Green
			#endregion
			#region MAMA_BAMA_PLT
			// For each k from 1 to 20, Dk is the average high and Ek the average low over 5k bars,
			// and Fk is their midpoint. So D1 spans 5 bars and D20 spans 100.
			var D1 = SUM(HIGH, 5) / 5; D1.Name = "D1";
			var E1 = SUM(LOW, 5) / 5; E1.Name = "E1";
			var F1 = (D1 + E1) / 2; F1.Name = "F1";
			var D2 = SUM(HIGH, 10) / 10; D2.Name = "D2";
			var E2 = SUM(LOW, 10) / 10; E2.Name = "E2";
			var F2 = (D2 + E2) / 2; F2.Name = "F2";
			var D3 = SUM(HIGH, 15) / 15; D3.Name = "D3";
			var E3 = SUM(LOW, 15) / 15; E3.Name = "E3";
			var F3 = (D3 + E3) / 2; F3.Name = "F3";
			var D4 = SUM(HIGH, 20) / 20; D4.Name = "D4";
			var E4 = SUM(LOW, 20) / 20; E4.Name = "E4";
			var F4 = (D4 + E4) / 2; F4.Name = "F4";
			var D5 = SUM(HIGH, 25) / 25; D5.Name = "D5";
			var E5 = SUM(LOW, 25) / 25; E5.Name = "E5";
			var F5 = (D5 + E5) / 2; F5.Name = "F5";
			var D6 = SUM(HIGH, 30) / 30; D6.Name = "D6";
			var E6 = SUM(LOW, 30) / 30; E6.Name = "E6";
			var F6 = (D6 + E6) / 2; F6.Name = "F6";
			var D7 = SUM(HIGH, 35) / 35; D7.Name = "D7";
			var E7 = SUM(LOW, 35) / 35; E7.Name = "E7";
			var F7 = (D7 + E7) / 2; F7.Name = "F7";
			var D8 = SUM(HIGH, 40) / 40; D8.Name = "D8";
			var E8 = SUM(LOW, 40) / 40; E8.Name = "E8";
			var F8 = (D8 + E8) / 2; F8.Name = "F8";
			var D9 = SUM(HIGH, 45) / 45; D9.Name = "D9";
			var E9 = SUM(LOW, 45) / 45; E9.Name = "E9";
			var F9 = (D9 + E9) / 2; F9.Name = "F9";
			var D10 = SUM(HIGH, 50) / 50; D10.Name = "D10";
			var E10 = SUM(LOW, 50) / 50; E10.Name = "E10";
			var F10 = (D10 + E10) / 2; F10.Name = "F10";
			var D11 = SUM(HIGH, 55) / 55; D11.Name = "D11";
			var E11 = SUM(LOW, 55) / 55; E11.Name = "E11";
			var F11 = (D11 + E11) / 2; F11.Name = "F11";
			var D12 = SUM(HIGH, 60) / 60; D12.Name = "D12";
			var E12 = SUM(LOW, 60) / 60; E12.Name = "E12";
			var F12 = (D12 + E12) / 2; F12.Name = "F12";
			var D13 = SUM(HIGH, 65) / 65; D13.Name = "D13";
			var E13 = SUM(LOW, 65) / 65; E13.Name = "E13";
			var F13 = (D13 + E13) / 2; F13.Name = "F13";
			var D14 = SUM(HIGH, 70) / 70; D14.Name = "D14";
			var E14 = SUM(LOW, 70) / 70; E14.Name = "E14";
			var F14 = (D14 + E14) / 2; F14.Name = "F14";
			var D15 = SUM(HIGH, 75) / 75; D15.Name = "D15";
			var E15 = SUM(LOW, 75) / 75; E15.Name = "E15";
			var F15 = (D15 + E15) / 2; F15.Name = "F15";
			var D16 = SUM(HIGH, 80) / 80; D16.Name = "D16";
			var E16 = SUM(LOW, 80) / 80; E16.Name = "E16";
			var F16 = (D16 + E16) / 2; F16.Name = "F16";
			var D17 = SUM(HIGH, 85) / 85; D17.Name = "D17";
			var E17 = SUM(LOW, 85) / 85; E17.Name = "E17";
			var F17 = (D17 + E17) / 2; F17.Name = "F17";
			var D18 = SUM(HIGH, 90) / 90; D18.Name = "D18";
			var E18 = SUM(LOW, 90) / 90; E18.Name = "E18";
			var F18 = (D18 + E18) / 2; F18.Name = "F18";
			var D19 = SUM(HIGH, 95) / 95; D19.Name = "D19";
			var E19 = SUM(LOW, 95) / 95; E19.Name = "E19";
			var F19 = (D19 + E19) / 2; F19.Name = "F19";
			var D20 = SUM(HIGH, 100) / 100; D20.Name = "D20";
			var E20 = SUM(LOW, 100) / 100; E20.Name = "E20";
			var F20 = (D20 + E20) / 2; F20.Name = "F20";

			// Each Ak is 1 when the close is strictly above the matching average high Dk, and 0
			// otherwise.
			var A1 = IF(D1 < CLOSE, 1, 0); A1.Name = "A1";
			var A2 = IF(D2 < CLOSE, 1, 0); A2.Name = "A2";
			var A3 = IF(D3 < CLOSE, 1, 0); A3.Name = "A3";
			var A4 = IF(D4 < CLOSE, 1, 0); A4.Name = "A4";
			var A5 = IF(D5 < CLOSE, 1, 0); A5.Name = "A5";
			var A6 = IF(D6 < CLOSE, 1, 0); A6.Name = "A6";
			var A7 = IF(D7 < CLOSE, 1, 0); A7.Name = "A7";
			var A8 = IF(D8 < CLOSE, 1, 0); A8.Name = "A8";
			var A9 = IF(D9 < CLOSE, 1, 0); A9.Name = "A9";
			var A10 = IF(D10 < CLOSE, 1, 0); A10.Name = "A10";
			var A11 = IF(D11 < CLOSE, 1, 0); A11.Name = "A11";
			var A12 = IF(D12 < CLOSE, 1, 0); A12.Name = "A12";
			var A13 = IF(D13 < CLOSE, 1, 0); A13.Name = "A13";
			var A14 = IF(D14 < CLOSE, 1, 0); A14.Name = "A14";
			var A15 = IF(D15 < CLOSE, 1, 0); A15.Name = "A15";
			var A16 = IF(D16 < CLOSE, 1, 0); A16.Name = "A16";
			var A17 = IF(D17 < CLOSE, 1, 0); A17.Name = "A17";
			var A18 = IF(D18 < CLOSE, 1, 0); A18.Name = "A18";
			var A19 = IF(D19 < CLOSE, 1, 0); A19.Name = "A19";
			var A20 = IF(D20 < CLOSE, 1, 0); A20.Name = "A20";

			// Rebinding Total here leaves the ladder lines on the score series built earlier.
			// TotalA and mode 1 below use this count of averages the close is above, which runs
			// from 0 to 20. Example: a close above only D1 to D5 gives 5.
			Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
					A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of the count.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup includes an unchanged close, and CloseDn is strictly lower, so whenever both
			// closes are numbers exactly one of them holds. This split picks the hollow or filled
			// member of each colour pair below.
			var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

			// DALDARA selects the colouring rule, and each selection drives two outlines. Mode 1
			// compares the count with the previous bar: dark red when it falls, blue otherwise.
			// Modes 2 to 21 use A(DALDARA-1): dark red when the close is not above that average high,
			// blue when it is. Example: DALDARA=2 tests A1, the 5-bar average high.
			var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
					IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 &
					A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, 
					STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 
					10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 &
					Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
					IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 &
					A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & 
					Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
					double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			// Each AA series is STOCK where its test holds and NaN elsewhere. Up bars get the
			// White brush and down bars a brush filled in the outline colour. Example: DALDARA 2,
			// a close of 105 after 103, and D1 at 106 make A1 0, so the bar appears here.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Same tests as AA1, taken on down-closing bars.
			var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
					IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & 
					A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn,
					STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 
					10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 &
					CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, 
					STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA 
					== 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 
					== 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn,
					STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// Blue pair: mode 1 holds when the count did not drop, and modes 2 to 21 hold when
			// A(DALDARA-1) is 1. With the AA1 example but a close of 107 above D1 at 106, the bar
			// lands here.
			var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
					IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 &
					A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup,
					STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 
					10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 &
					Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, 
					STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA 
					== 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 
					== 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup,
					STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Same tests as AA3, taken on down-closing bars.
			var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
					IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & 
					A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn,
					STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 
					10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 &
					CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn,
					STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA 
					== 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 
					== 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn,
					STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 22 compares the close with PLmn and PLmx. A close below PLmn draws red, and a
			// close at or above PLmx draws blue.
			var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Gold needs a close strictly between the two bounds. Example: with DD 101 and DD1 99,
			// a close of 98 is red, 101 blue and 100 gold. A close of exactly 99 meets none of the
			// three tests and gets no AA style.
			var AA9 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			var AA10 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 23 applies the same three-way split, using the lower and upper of Tenkan and
			// Kijun as the bounds.
			var AA11 = IF(DALDARA == 23 & CLOSE < MIN(Tenkan, Kijun) & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			var AA12 = IF(DALDARA == 23 & CLOSE < MIN(Tenkan, Kijun) & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			var AA13 = IF(DALDARA == 23 & CLOSE >= MAX(Tenkan, Kijun) & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			var AA14 = IF(DALDARA == 23 & CLOSE >= MAX(Tenkan, Kijun) & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// As in mode 22, a close exactly equal to the lower bound, while the bounds differ,
			// matches none of the three mode-23 tests.
			var AA15 = IF(DALDARA == 23 & CLOSE > MIN(Tenkan, Kijun) & CLOSE < MAX(Tenkan, Kijun) & Closeup, STOCK,double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			var AA16 = IF(DALDARA == 23 & CLOSE > MIN(Tenkan, Kijun) & CLOSE < MAX(Tenkan, Kijun) & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text display is switched off for all sixteen bar-style series.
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
			#endregion

			// The package holds the bands, ladder lines and fills, the delayed averages with their
			// shades, and all sixteen bar styles. The Ichimoku lines, the score and the count do
			// not appear in the array; they only shape the series that do.
			return new FormulaPackage(new FormulaData[] {
				MID, HL, LL, HL2, LL2,
				Val7, Val6, Val5, Val4, Val3, Val2, Val1, ColorFillRgn1, ColorFillRgn2, ColorFillRgn3,
				ColorFillRgn4, ColorFillRgn5, ColorFillRgn6,
				DD, DD1, WD, ColorGreenRgn, ColorRedRgn,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			}, "");
		}

		#region FORMULA_ATTRIBUTES
		/// <summary>
		/// Fixed display name, which differs from the class name.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		/// <summary>
		/// Empty description string.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
}
