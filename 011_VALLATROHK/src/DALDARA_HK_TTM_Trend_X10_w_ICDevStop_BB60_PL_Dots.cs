/*
 * Builds one chart overlay from a single bar data source. Run first draws a one-bar-delayed
 * typical-price average with two deviation envelopes. It then scores the strict ordering of the
 * close against four Ichimoku-style lines into a value, Total, and that value picks which side of
 * price a ladder of seven volatility stop levels and their fills sits on. Next come short
 * typical-price averages with up/down fills. Last are 56 bar-colouring series, of which the
 * DALDARA parameter lets only one group draw. The constructor registers the parameters, and Run
 * reads the matching public fields; every series depends on the data provider that Run stores
 * first.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
	[global::JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_TTM_Trend_X10_w_ICDevStop_BB60_PL_Dots : global::JalveVel.Edge.Scripting.FormulaBase {
		/// <summary>
		/// Bar count for the MID average and for the close deviation that sets all four envelope
		/// offsets.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Look-back window for the Tenkan midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Look-back window for Kijun. It is also the forward shift of both Senkou lines, and twice
		/// its value is the Senkou B window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes the Chikou series all NaN; any other value takes the shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Multiplier of the close deviation for the inner envelope pair HL/LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer envelope pair HL2/LL2. With Pz1 = 3 and Pz2 = 2 the pairs swap
		/// places, because the allowed ranges overlap.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Selects which bar price is compared with the ten A lines; see the Price selection in
		/// Run.
		/// </summary>
		public double TYPE1;
		/// <summary>
		/// Bar-colouring mode; each AA series draws only when this equals its own mode number.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// The default, minimum and maximum for each parameter are given as strings. Every
		/// parameter is a double, so the equality tests below on TYPE1, DALDARA and CHIKOU_PLT depend
		/// on whole-number inputs.
		/// </summary>
		public DALDARA_HK_TTM_Trend_X10_w_ICDevStop_BB60_PL_Dots() {
			// Default 60 bars, allowed 10 to 100.
			AddParam("BBN", "60", "10", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "100", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
			// Defaults Pz1 = 1 and Pz2 = 2 put HL/LL at one deviation and HL2/LL2 at two
			// deviations from MID.
			AddParam("Pz1", "1", ".8", "3", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
			// Default 5 makes Price the midpoint of open and close.
			AddParam("Type1", "5", "1", "7", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
			// DALDARA runs from 1 to 13. Each value turns on exactly one group of four or six
			// bar-colouring series below.
			AddParam("DALDARA", "1", "1", "13", "", global::JalveVel.Edge.Scripting.FormulaParamType.Double);
		}
		/// <summary>
		/// Computes every series in one pass of whole-series expressions, so each later line only
		/// combines series built above it. It returns just the drawn series: bands, stop levels,
		/// fills, the DD/WD lines and the AA bars. Total, Tenkan, Kijun and the Bull/Bear counts
		/// feed other series but are not themselves returned.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(global::JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
			      // Must come first: every this.H, this.L, this.C, this.OPEN and this.STOCK read
			      // below goes through this provider.
			      this.DataProvider = DP;
			// The typical price (H+L+C)/3 is averaged over BBN bars, and REF(...,1) then moves it
			// one bar back. Each bar therefore shows the average that ended on the previous bar.
			FormulaData MID = REF(MA(  ( this.H + this.L + this.C ) /3 , BBN ),1 );
			MID.Name="MID";
			
			MID.SetAttrs("Width3,ColorBlue");
			
			// The offset uses the close deviation over BBN bars ending on the current bar, while
			// MID itself is one bar back. Example: MID 100, deviation 2, Pz1 1 gives HL 102 and LL
			// 98.
			FormulaData HL = MID + PZ1 * STDP(this.CLOSE,BBN);
			HL.Name="HL";
			
			HL.SetAttrs("Width2,ColorBlack");
			
			
			FormulaData LL = MID - PZ1 * STDP(this.CLOSE,BBN);
			LL.Name="LL";
			
			LL.SetAttrs("Width2,ColorBlack");
			
			
			// Same construction with Pz2. With MID 100, deviation 2 and Pz2 2, HL2 is 104 and LL2
			// is 96.
			FormulaData HL2 = MID + PZ2 * STDP(this.CLOSE,BBN);
			HL2.Name="HL2";
			
			HL2.SetAttrs("Width2,ColorBlack");
			
			
			FormulaData LL2 = MID - PZ2 * STDP(this.CLOSE,BBN);
			LL2.Name="LL2";
			
			LL2.SetAttrs("Width2,ColorBlack");
			
			// The five band lines stay plotted, but their value labels are hidden.
			this.SETTEXTVISIBLE(MID,false);
			this.SETTEXTVISIBLE(HL,false);
			this.SETTEXTVISIBLE(LL,false);
			this.SETTEXTVISIBLE(HL2,false);
			this.SETTEXTVISIBLE(LL2,false);
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a 110
			// high and a 90 low give 100.
			FormulaData Tenkan = (HHV(this.H,TENKANPERIOD) + LLV(this.L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";
			
			Tenkan.SetAttrs("ColorCyan");
			
			// Same midpoint over KIJUNPERIOD bars, so with the default 26 it reacts more slowly
			// than Tenkan.
			FormulaData Kijun = (HHV(this.H,KIJUNPERIOD) + LLV(this.L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			
			Kijun.SetAttrs("ColorMagenta");
			
			FormulaData Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(this.C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			
			Chikou.SetAttrs("ColorBlack");
			
			// The Tenkan/Kijun average, taken from KIJUNPERIOD bars earlier, so that each bar
			// compares with a value formed 26 bars before by default.
			FormulaData SenkouA = REF((Tenkan + Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			
			SenkouA.SetAttrs("colorBlue");
			
			// Midpoint over 2 × KIJUNPERIOD bars, also from KIJUNPERIOD bars earlier; with
			// defaults, a 52-bar midpoint read 26 bars back.
			FormulaData SenkouB = REF((HHV(this.H,2 * KIJUNPERIOD) + LLV(this.L,2 * KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			
			SenkouB.SetAttrs("Colorred");
			
			// MnTK and MxTK bound the Tenkan/Kijun channel that DALDARA mode 13 colours against.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			
			FormulaData BLTK = ( Tenkan >= Kijun );
			BLTK.Name="BLTK";
			
			FormulaData BRTK = ( Tenkan < Kijun );
			BRTK.Name="BRTK";
			
			// SMA1 through SMA5 are the five inputs to the ordering score: close, Tenkan, Kijun,
			// Senkou A and Senkou B, in that order.
			FormulaData SMA1 = this.CLOSE;
			SMA1.Name="SMA1";
			
			FormulaData SMA2 = Tenkan.Clone();
			SMA2.Name="SMA2";
			
			FormulaData SMA3 = Kijun.Clone();
			SMA3.Name="SMA3";
			
			FormulaData SMA4 = SenkouA.Clone();
			SMA4.Name="SMA4";
			
			FormulaData SMA5 = SenkouB.Clone();
			SMA5.Name="SMA5";
			
			// All comparisons in the score are strict, so any tie between two of the five series
			// makes every Con term 0 on that bar. Example: close 105 > Tenkan 103 > Kijun 101 >
			// SenkouA 99 > SenkouB 97 gives P10 = 10 and Total = 10.
			FormulaData P10 = IF(( SMA1 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA5 ),10,0);
			P10.Name="P10";
			
			// Each Con term tests one full strict ranking of the five series and returns its score
			// or 0. A true ranking fixes every pairwise order, so two terms with different
			// rankings cannot both be non-zero on the same bar.
			FormulaData Con9A = IF(( SMA1 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA4 ),9,0);
			Con9A.Name="Con9A";
			
			FormulaData Con9B = IF(( SMA1 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA5 ),9,0);
			Con9B.Name="Con9B";
			
			FormulaData Con9C = IF(( SMA2 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA5 ),9,0);
			Con9C.Name="Con9C";
			
			FormulaData Con9D = IF(( SMA1 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA5 ),9,0);
			Con9D.Name="Con9D";
			
			// Group sum; on a given bar it is 9 or 0 unless two listed rankings coincide.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name="P9";
			
			FormulaData Con8A = IF(( SMA1 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA4 ),8,0);
			Con8A.Name="Con8A";
			
			FormulaData Con8B = IF(( SMA2 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA4 ),8,0);
			Con8B.Name="Con8B";
			
			FormulaData Con8C = IF(( SMA2 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA5 ),8,0);
			Con8C.Name="Con8C";
			
			// Rankings scored 8 differ from the top ranking by a few swaps of neighbouring series.
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name="P8";
			
			FormulaData Con7A = IF(( SMA1 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA4 ),7,0);
			Con7A.Name="Con7A";
			
			FormulaData Con7B = IF(( SMA2 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA5 ),7,0);
			Con7B.Name="Con7B";
			
			FormulaData Con7C = IF(( SMA3 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA5 ),7,0);
			Con7C.Name="Con7C";
			
			FormulaData Con7D = IF(( SMA1 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA3 ),7,0);
			Con7D.Name="Con7D";
			
			FormulaData Con7E = IF(( SMA1 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA5 ),7,0);
			Con7E.Name="Con7E";
			
			FormulaData Con7F = IF(( SMA1 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA5 ),7,0);
			Con7F.Name="Con7F";
			
			// Score-7 rankings; again at most one of the distinct rankings can be true on a bar.
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name="P7";
			
			FormulaData Con6A = IF(( SMA2 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA4 ),6,0);
			Con6A.Name="Con6A";
			
			FormulaData Con6B = IF(( SMA2 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA4 ),6,0);
			Con6B.Name="Con6B";
			
			FormulaData Con6C = IF(( SMA3 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA4 ),6,0);
			Con6C.Name="Con6C";
			
			FormulaData Con6D = IF(( SMA3 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA5 ),6,0);
			Con6D.Name="Con6D";
			
			FormulaData Con6E = IF(( SMA1 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA3 ),6,0);
			Con6E.Name="Con6E";
			
			FormulaData Con6F = IF(( SMA1 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA5 ),6,0);
			Con6F.Name="Con6F";
			
			FormulaData Con6G = IF(( SMA2 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA3 ),6,0);
			Con6G.Name="Con6G";
			
			// The score-6 group has seven rankings.
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name="P6";
			
			FormulaData Con5A = IF(( SMA1 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA4 ),5,0);
			Con5A.Name="Con5A";
			
			FormulaData Con5B = IF(( SMA3 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA4 ),5,0);
			Con5B.Name="Con5B";
			
			FormulaData Con5C = IF(( SMA2 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA3 ),5,0);
			Con5C.Name="Con5C";
			
			FormulaData Con5D = IF(( SMA3 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA5 ),5,0);
			Con5D.Name="Con5D";
			
			FormulaData Con5E = IF(( SMA1 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA3 ),5,0);
			Con5E.Name="Con5E";
			
			FormulaData Con5F = IF(( SMA2 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA5 ),5,0);
			Con5F.Name="Con5F";
			
			// The score-5 group has six rankings.
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name="P5";
			
			FormulaData Con4A = IF(( SMA1 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA4 ),4,0);
			Con4A.Name="Con4A";
			
			FormulaData Con4B = IF(( SMA1 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA2 ),4,0);
			Con4B.Name="Con4B";
			
			FormulaData Con4C = IF(( SMA2 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA5 ),4,0);
			Con4C.Name="Con4C";
			
			FormulaData Con4D = IF(( SMA4 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA5 ),4,0);
			Con4D.Name="Con4D";
			
			// The score-4 group has four rankings.
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name="P4";
			
			FormulaData Con3A = IF(( SMA1 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA4 ),3,0);
			Con3A.Name="Con3A";
			
			FormulaData Con3B = IF(( SMA3 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA4 ),3,0);
			Con3B.Name="Con3B";
			
			FormulaData Con3C = IF(( SMA1 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA3 ),3,0);
			Con3C.Name="Con3C";
			
			FormulaData Con3D = IF(( SMA1 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA2 ),3,0);
			Con3D.Name="Con3D";
			
			FormulaData Con3E = IF(( SMA3 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA5 ),3,0);
			Con3E.Name="Con3E";
			
			FormulaData Con3F = IF(( SMA1 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA2 ),3,0);
			Con3F.Name="Con3F";
			
			FormulaData Con3G = IF(( SMA2 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA3 ),3,0);
			Con3G.Name="Con3G";
			
			FormulaData Con3H = IF(( SMA2 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA5 ),3,0);
			Con3H.Name="Con3H";
			
			FormulaData Con3I = IF(( SMA4 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA5 ),3,0);
			Con3I.Name="Con3I";
			
			FormulaData Con3J = IF(( SMA4 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA5 ),3,0);
			Con3J.Name="Con3J";
			
			// The score-3 group has ten rankings.
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name="P3";
			
			FormulaData Con2A = IF(( SMA2 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA4 ),2,0);
			Con2A.Name="Con2A";
			
			FormulaData Con2B = IF(( SMA2 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA4 ),2,0);
			Con2B.Name="Con2B";
			
			FormulaData Con2C = IF(( SMA3 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA2 ),2,0);
			Con2C.Name="Con2C";
			
			FormulaData Con2D = IF(( SMA1 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA3 ),2,0);
			Con2D.Name="Con2D";
			
			FormulaData Con2E = IF(( SMA3 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA5 ),2,0);
			Con2E.Name="Con2E";
			
			FormulaData Con2F = IF(( SMA4 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA3 ),2,0);
			Con2F.Name="Con2F";
			
			// The score-2 group has six rankings.
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name="P2";
			
			FormulaData Con1A = IF(( SMA3 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA4 ),1,0);
			Con1A.Name="Con1A";
			
			FormulaData Con1B = IF(( SMA1 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA2 ),1,0);
			Con1B.Name="Con1B";
			
			FormulaData Con1C = IF(( SMA2 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA3 ),1,0);
			Con1C.Name="Con1C";
			
			FormulaData Con1D = IF(( SMA3 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA2 ),1,0);
			Con1D.Name="Con1D";
			
			FormulaData Con1E = IF(( SMA1 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA3 ),1,0);
			Con1E.Name="Con1E";
			
			FormulaData Con1F = IF(( SMA1 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA2 ),1,0);
			Con1F.Name="Con1F";
			
			FormulaData Con1G = IF(( SMA3 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA5 ),1,0);
			Con1G.Name="Con1G";
			
			FormulaData Con1H = IF(( SMA4 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA3 ),1,0);
			Con1H.Name="Con1H";
			
			FormulaData Con1I = IF(( SMA4 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA5 ),1,0);
			Con1I.Name="Con1I";
			
			FormulaData Con1J = IF(( SMA4 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA5 ),1,0);
			Con1J.Name="Con1J";
			
			// The score-1 group has ten rankings.
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name="P1";
			
			// The negative groups mirror the positive ones: ConM1A is Con1A read from the other
			// end. Rankings with Senkou B high and the close low score down to -10.
			FormulaData ConM1A = IF(( SMA5 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA4 ),-1,0);
			ConM1A.Name="ConM1A";
			
			FormulaData ConM1B = IF(( SMA5 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA4 ),-1,0);
			ConM1B.Name="ConM1B";
			
			FormulaData ConM1C = IF(( SMA3 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA4 ),-1,0);
			ConM1C.Name="ConM1C";
			
			FormulaData ConM1D = IF(( SMA5 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA3 ),-1,0);
			ConM1D.Name="ConM1D";
			
			FormulaData ConM1E = IF(( SMA2 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA1 ),-1,0);
			ConM1E.Name="ConM1E";
			
			FormulaData ConM1F = IF(( SMA3 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA1 ),-1,0);
			ConM1F.Name="ConM1F";
			
			FormulaData ConM1G = IF(( SMA2 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA3 ),-1,0);
			ConM1G.Name="ConM1G";
			
			FormulaData ConM1H = IF(( SMA2 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA1 ),-1,0);
			ConM1H.Name="ConM1H";
			
			FormulaData ConM1I = IF(( SMA3 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA2 ),-1,0);
			ConM1I.Name="ConM1I";
			
			FormulaData ConM1J = IF(( SMA4 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA3 ),-1,0);
			ConM1J.Name="ConM1J";
			
			// Score -1 group sum.
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name="M1";
			
			FormulaData ConM2A = IF(( SMA5 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA3 ),-2,0);
			ConM2A.Name="ConM2A";
			
			FormulaData ConM2B = IF(( SMA3 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA4 ),-2,0);
			ConM2B.Name="ConM2B";
			
			FormulaData ConM2C = IF(( SMA3 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA1 ),-2,0);
			ConM2C.Name="ConM2C";
			
			FormulaData ConM2D = IF(( SMA2 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA3 ),-2,0);
			ConM2D.Name="ConM2D";
			
			FormulaData ConM2E = IF(( SMA4 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA2 ),-2,0);
			ConM2E.Name="ConM2E";
			
			FormulaData ConM2F = IF(( SMA4 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA5 ) & ( SMA5 > SMA2 ),-2,0);
			ConM2F.Name="ConM2F";
			
			// Score -2 group sum.
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name="M2";
			
			FormulaData ConM3A = IF(( SMA5 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA4 ),-3,0);
			ConM3A.Name="ConM3A";
			
			FormulaData ConM3B = IF(( SMA5 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA4 ),-3,0);
			ConM3B.Name="ConM3B";
			
			FormulaData ConM3C = IF(( SMA5 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA2 ),-3,0);
			ConM3C.Name="ConM3C";
			
			FormulaData ConM3D = IF(( SMA2 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA1 ),-3,0);
			ConM3D.Name="ConM3D";
			
			FormulaData ConM3E = IF(( SMA3 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA2 ),-3,0);
			ConM3E.Name="ConM3E";
			
			FormulaData ConM3F = IF(( SMA5 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA3 ),-3,0);
			ConM3F.Name="ConM3F";
			
			FormulaData ConM3G = IF(( SMA2 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA1 ),-3,0);
			ConM3G.Name="ConM3G";
			
			FormulaData ConM3H = IF(( SMA3 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA1 ),-3,0);
			ConM3H.Name="ConM3H";
			
			FormulaData ConM3I = IF(( SMA4 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA3 ),-3,0);
			ConM3I.Name="ConM3I";
			
			FormulaData ConM3J = IF(( SMA4 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA1 ),-3,0);
			ConM3J.Name="ConM3J";
			
			// Score -3 group sum.
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name="M3";
			
			FormulaData ConM4A = IF(( SMA5 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA4 ),-4,0);
			ConM4A.Name="ConM4A";
			
			FormulaData ConM4B = IF(( SMA5 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA2 ),-4,0);
			ConM4B.Name="ConM4B";
			
			FormulaData ConM4C = IF(( SMA2 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA1 ),-4,0);
			ConM4C.Name="ConM4C";
			
			FormulaData ConM4D = IF(( SMA4 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA1 ),-4,0);
			ConM4D.Name="ConM4D";
			
			// Score -4 group sum.
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name="M4";
			
			FormulaData ConM5A = IF(( SMA5 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA4 ) & ( SMA4 > SMA2 ),-5,0);
			ConM5A.Name="ConM5A";
			
			FormulaData ConM5B = IF(( SMA3 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA1 ),-5,0);
			ConM5B.Name="ConM5B";
			
			FormulaData ConM5C = IF(( SMA5 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA3 ),-5,0);
			ConM5C.Name="ConM5C";
			
			FormulaData ConM5D = IF(( SMA3 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA2 ),-5,0);
			ConM5D.Name="ConM5D";
			
			FormulaData ConM5E = IF(( SMA4 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA3 ),-5,0);
			ConM5E.Name="ConM5E";
			
			FormulaData ConM5F = IF(( SMA4 > SMA2 ) & ( SMA2 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA1 ),-5,0);
			ConM5F.Name="ConM5F";
			
			// Score -5 group sum.
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name="M5";
			
			FormulaData ConM6A = IF(( SMA5 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA1 ),-6,0);
			ConM6A.Name="ConM6A";
			
			FormulaData ConM6B = IF(( SMA3 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA2 ),-6,0);
			ConM6B.Name="ConM6B";
			
			FormulaData ConM6C = IF(( SMA3 > SMA4 ) & ( SMA4 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA1 ),-6,0);
			ConM6C.Name="ConM6C";
			
			FormulaData ConM6D = IF(( SMA5 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA2 ) & ( SMA2 > SMA3 ),-6,0);
			ConM6D.Name="ConM6D";
			
			FormulaData ConM6E = IF(( SMA4 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA2 ),-6,0);
			ConM6E.Name="ConM6E";
			
			FormulaData ConM6F = IF(( SMA4 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA1 ) & ( SMA1 > SMA2 ),-6,0);
			ConM6F.Name="ConM6F";
			
			FormulaData ConM6G = IF(( SMA4 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA3 ),-6,0);
			ConM6G.Name="ConM6G";
			
			// Score -6 group sum.
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name="M6";
			
			FormulaData ConM7A = IF(( SMA5 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA1 ),-7,0);
			ConM7A.Name="ConM7A";
			
			FormulaData ConM7B = IF(( SMA5 > SMA2 ) & ( SMA2 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA1 ),-7,0);
			ConM7B.Name="ConM7B";
			
			FormulaData ConM7C = IF(( SMA3 > SMA5 ) & ( SMA5 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA1 ),-7,0);
			ConM7C.Name="ConM7C";
			
			FormulaData ConM7D = IF(( SMA5 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA3 ) & ( SMA3 > SMA2 ),-7,0);
			ConM7D.Name="ConM7D";
			
			FormulaData ConM7E = IF(( SMA5 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA1 ) & ( SMA1 > SMA3 ),-7,0);
			ConM7E.Name="ConM7E";
			
			FormulaData ConM7F = IF(( SMA4 > SMA3 ) & ( SMA3 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA1 ),-7,0);
			ConM7F.Name="ConM7F";
			
			// Score -7 group sum.
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name="M7";
			
			FormulaData ConM8A = IF(( SMA5 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA1 ) & ( SMA1 > SMA2 ),-8,0);
			ConM8A.Name="ConM8A";
			
			FormulaData ConM8B = IF(( SMA4 > SMA5 ) & ( SMA5 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA1 ),-8,0);
			ConM8B.Name="ConM8B";
			
			FormulaData ConM8C = IF(( SMA4 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA2 ),-8,0);
			ConM8C.Name="ConM8C";
			
			// Score -8 group sum.
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name="M8";
			
			FormulaData ConM9A = IF(( SMA5 > SMA3 ) & ( SMA3 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA1 ),-9,0);
			ConM9A.Name="ConM9A";
			
			FormulaData ConM9B = IF(( SMA5 > SMA4 ) & ( SMA4 > SMA2 ) & ( SMA2 > SMA3 ) & ( SMA3 > SMA1 ),-9,0);
			ConM9B.Name="ConM9B";
			
			FormulaData ConM9C = IF(( SMA5 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA1 ) & ( SMA1 > SMA2 ),-9,0);
			ConM9C.Name="ConM9C";
			
			FormulaData ConM9D = IF(( SMA4 > SMA5 ) & ( SMA5 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA1 ),-9,0);
			ConM9D.Name="ConM9D";
			
			// Score -9 group sum.
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name="M9";
			
			// The full inverse of P10: Senkou B > Senkou A > Kijun > Tenkan > close gives -10.
			FormulaData M10 = IF(( SMA5 > SMA4 ) & ( SMA4 > SMA3 ) & ( SMA3 > SMA2 ) & ( SMA2 > SMA1 ),-10,0);
			M10.Name="M10";
			
			// Adds every group, so Total is the score of whichever listed ranking holds. A bar
			// whose ranking appears in no group, or that has a tie, gets 0. Zero is treated as
			// bullish by the Val selections below.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name="Total";
			
			Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData RT = REF(Total,1 );
			RT.Name="RT";
			
			RT.SetAttrs("width2,ColorBlue");
			
			// Two-bar range is the highest of the last two highs minus the lowest of the last two
			// lows, averaged over 20 bars. Example: highs 105 and 107 with lows 100 and 103 give a
			// range of 7 for that bar.
			FormulaData AVTR = MA(HHV(this.H,2) - LLV(this.L,2),20);
			AVTR.Name="AVTR";
			
			// Standard deviation of the same two-bar range over 20 bars; it spaces the seven stop
			// levels apart.
			FormulaData SD = STD(HHV(this.H,2) - LLV(this.L,2),20);
			SD.Name="SD";
			
			// Bullish ladder: each level is the 20-bar highest of H − AVTR + m × SD, with m
			// running from −3 for BLV7 to +3 for BLV1. SD is never negative, so on every bar BLV1
			// ≥ … ≥ BLV7.
			FormulaData BLV7 = HHV(this.H - AVTR - 3 * SD,20);
			BLV7.Name="BLV7";
			
			// Bearish ladder: the 20-bar lowest of L + AVTR − m × SD, with m running from −3 for
			// BrV7 to +3 for BrV1, so on every bar BrV1 ≤ … ≤ BrV7.
			FormulaData BrV7 = LLV(this.L + AVTR + 3 * SD,20);
			BrV7.Name="BrV7";
			
			FormulaData BLV6 = HHV(this.H - AVTR - 2 * SD,20);
			BLV6.Name="BLV6";
			
			FormulaData BrV6 = LLV(this.L + AVTR + 2 * SD,20);
			BrV6.Name="BrV6";
			
			FormulaData BLV5 = HHV(this.H - AVTR - SD,20);
			BLV5.Name="BLV5";
			
			FormulaData BrV5 = LLV(this.L + AVTR + SD,20);
			BrV5.Name="BrV5";
			
			// Middle level with no SD term. Example on one bar: H 105 and AVTR 4 give 101, and
			// with SD 1 the outer levels on that bar are 98 for BLV7 and 104 for BLV1.
			FormulaData BLV4 = HHV(this.H - AVTR,20);
			BLV4.Name="BLV4";
			
			FormulaData BrV4 = LLV(this.L + AVTR,20);
			BrV4.Name="BrV4";
			
			FormulaData BLV3 = HHV(this.H - AVTR + SD,20);
			BLV3.Name="BLV3";
			
			FormulaData BrV3 = LLV(this.L + AVTR - SD,20);
			BrV3.Name="BrV3";
			
			FormulaData BLV2 = HHV(this.H - AVTR + 2 * SD,20);
			BLV2.Name="BLV2";
			
			FormulaData BrV2 = LLV(this.L + AVTR - 2 * SD,20);
			BrV2.Name="BrV2";
			
			FormulaData BLV1 = HHV(this.H - AVTR + 3 * SD,20);
			BLV1.Name="BLV1";
			
			FormulaData BrV1 = LLV(this.L + AVTR - 3 * SD,20);
			BrV1.Name="BrV1";
			
			// When Total is 0 or more, every Val takes its bullish level; otherwise every Val
			// takes its bearish level. A change in the sign of Total moves the whole ladder to the
			// other side of price on that bar.
			FormulaData Val7 = IF(( Total >= 0 ),BLV7,BrV7);
			Val7.Name="Val7";
			
			Val7.SetAttrs("ColorBlack");
			
			FormulaData Val6 = IF(( Total >= 0 ),BLV6,BrV6);
			Val6.Name="Val6";
			
			Val6.SetAttrs("ColorBlue");
			
			FormulaData Val5 = IF(( Total >= 0 ),BLV5,BrV5);
			Val5.Name="Val5";
			
			Val5.SetAttrs("ColorCyan");
			
			FormulaData Val4 = IF(( Total >= 0 ),BLV4,BrV4);
			Val4.Name="Val4";
			
			Val4.SetAttrs("ColorRed");
			
			FormulaData Val3 = IF(( Total >= 0 ),BLV3,BrV3);
			Val3.Name="Val3";
			
			Val3.SetAttrs("ColorGreen");
			
			FormulaData Val2 = IF(( Total >= 0 ),BLV2,BrV2);
			Val2.Name="Val2";
			
			Val2.SetAttrs("ColorLime");
			
			FormulaData Val1 = IF(( Total >= 0 ),BLV1,BrV1);
			Val1.Name="Val1";
			
			Val1.SetAttrs("ColorGold");
			
			// FILLRGN with condition 1 fills on every bar between two neighbouring Val lines. The
			// six fills cover Val1 through Val7 as adjacent bands, whichever side Total has put
			// them on.
			FormulaData FRG7 = this.FILLRGN(1,Val1,Val2);
			FRG7.SetAttrs("Brush#45FFD700");
			
			FormulaData FRG6 = this.FILLRGN(1,Val2,Val3);
			FRG6.SetAttrs("Brush#55ADFF2F");
			
			FormulaData FRG5 = this.FILLRGN(1,Val3,Val4);
			FRG5.SetAttrs("Brush#35008000");
			
			FormulaData FRG4 = this.FILLRGN(1,Val4,Val5);
			FRG4.SetAttrs("Brush#30FF0000");
			
			FormulaData FRG3 = this.FILLRGN(1,Val5,Val6);
			FRG3.SetAttrs("Brush#2000FFFF");
			
			FormulaData FRG2 = this.FILLRGN(1,Val6,Val7);
			FRG2.SetAttrs("Brush#30D3D3D3");
			
			// The Val lines are drawn, but their value labels are hidden.
			this.SETTEXTVISIBLE(Val7,false);
			this.SETTEXTVISIBLE(Val6,false);
			this.SETTEXTVISIBLE(Val5,false);
			this.SETTEXTVISIBLE(Val4,false);
			this.SETTEXTVISIBLE(Val3,false);
			this.SETTEXTVISIBLE(Val2,false);
			this.SETTEXTVISIBLE(Val1,false);
			// Three-bar typical-price average, shifted one bar back like MID.
			FormulaData DD = REF(MA(  ( this.H + this.L + this.C ) /3 , 3 ),1 );
			DD.Name="DD";
			
			DD.SetAttrs("Width2,ColorDarkGreen");
			
			// DD one further bar back, so DD against DD1 tells whether the short average rose or
			// fell.
			FormulaData DD1 = REF(DD,1);
			DD1.Name="DD1";
			
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			// Fifteen-bar typical-price average, shifted one bar back; it is only drawn and feeds
			// no other series.
			FormulaData WD = REF(MA(  ( this.H + this.L + this.C ) /3 , 15 ),1 );
			WD.Name="WD";
			
			WD.SetAttrs("Width3,ColorRed");
			
			
			// PLmx and PLmn are the upper and lower edges of the DD/DD1 channel. They are used by
			// DALDARA mode 12.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name="PLmx";
			
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name="PLmn";
			
			this.SETTEXTVISIBLE(DD,false);
			this.SETTEXTVISIBLE(DD1,false);
			this.SETTEXTVISIBLE(WD,false);
			// FRGa fills where DD rose and FRGb where it fell. On a bar where DD equals DD1,
			// neither fill is drawn.
			FormulaData FRGa = this.FILLRGN(( DD > DD1 ),DD,DD1);
			FRGa.SetAttrs("Brush#5000FF00");
			
			FormulaData FRGb = this.FILLRGN(( DD < DD1 ),DD,DD1);
			FRGb.SetAttrs("Brush#80008000");
			
			// TYPE1 values 1 to 7 pick open, high, low, close, (O+C)/2, (H+L)/2 and (H+L+C)/3. Any
			// other value, including a non-whole one such as 5.5, falls through to (O+H+L+C)/4.
			FormulaData Price = IF(( TYPE1 == 1 ),this.OPEN,IF(( TYPE1 == 2 ),this.HIGH,IF(( TYPE1 == 3 ),this.LOW,IF(( TYPE1 == 4 ),this.CLOSE,IF(( TYPE1 == 5 ),( this.OPEN + this.CLOSE )/2 ,IF(( TYPE1 == 6 ),( this.HIGH + this.LOW )/2 ,IF(( TYPE1 == 7 ),( this.HIGH + this.LOW + this.CLOSE )/3 ,( this.OPEN + this.HIGH + this.LOW + this.CLOSE )/4 )))))));
			Price.Name="Price";
			
			// Each A line is the n-bar average of the low plus half the n-bar ATR. n runs 6, 8, …,
			// 24 for A1 to A10, so An uses 4 + 2n bars.
			FormulaData A1 = MA(this.L,6) + this.ATR(6) * 0.5;
			A1.Name="A1";
			
			// Bull and Bear use strict comparisons. When Price equals the A line, both are 0 and
			// that line counts toward neither total.
			FormulaData Bull1 = IF(( Price > A1 ),1,0);
			Bull1.Name="Bull1";
			
			Bull1.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear1 = IF(( Price < A1 ),1,0);
			Bear1.Name="Bear1";
			
			Bear1.SetAttrs("Width2,ColorGray");
			
			FormulaData A2 = MA(this.L,8) + this.ATR(8) * 0.5;
			A2.Name="A2";
			
			FormulaData Bull2 = IF(( Price > A2 ),1,0);
			Bull2.Name="Bull2";
			
			Bull2.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear2 = IF(( Price < A2 ),1,0);
			Bear2.Name="Bear2";
			
			Bear2.SetAttrs("Width2,ColorGray");
			
			FormulaData A3 = MA(this.L,10) + this.ATR(10) * 0.5;
			A3.Name="A3";
			
			FormulaData Bull3 = IF(( Price > A3 ),1,0);
			Bull3.Name="Bull3";
			
			Bull3.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear3 = IF(( Price < A3 ),1,0);
			Bear3.Name="Bear3";
			
			Bear3.SetAttrs("Width2,ColorGray");
			
			FormulaData A4 = MA(this.L,12) + this.ATR(12) * 0.5;
			A4.Name="A4";
			
			FormulaData Bull4 = IF(( Price > A4 ),1,0);
			Bull4.Name="Bull4";
			
			Bull4.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear4 = IF(( Price < A4 ),1,0);
			Bear4.Name="Bear4";
			
			Bear4.SetAttrs("Width2,ColorGray");
			
			FormulaData A5 = MA(this.L,14) + this.ATR(14) * 0.5;
			A5.Name="A5";
			
			FormulaData Bull5 = IF(( Price > A5 ),1,0);
			Bull5.Name="Bull5";
			
			Bull5.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear5 = IF(( Price < A5 ),1,0);
			Bear5.Name="Bear5";
			
			Bear5.SetAttrs("Width2,ColorGray");
			
			FormulaData A6 = MA(this.L,16) + this.ATR(16) * 0.5;
			A6.Name="A6";
			
			FormulaData Bull6 = IF(( Price > A6 ),1,0);
			Bull6.Name="Bull6";
			
			Bull6.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear6 = IF(( Price < A6 ),1,0);
			Bear6.Name="Bear6";
			
			Bear6.SetAttrs("Width2,ColorGray");
			
			FormulaData A7 = MA(this.L,18) + this.ATR(18) * 0.5;
			A7.Name="A7";
			
			FormulaData Bull7 = IF(( Price > A7 ),1,0);
			Bull7.Name="Bull7";
			
			Bull7.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear7 = IF(( Price < A7 ),1,0);
			Bear7.Name="Bear7";
			
			Bear7.SetAttrs("Width2,ColorGray");
			
			FormulaData A8 = MA(this.L,20) + this.ATR(20) * 0.5;
			A8.Name="A8";
			
			FormulaData Bull8 = IF(( Price > A8 ),1,0);
			Bull8.Name="Bull8";
			
			Bull8.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear8 = IF(( Price < A8 ),1,0);
			Bear8.Name="Bear8";
			
			Bear8.SetAttrs("Width2,ColorGray");
			
			FormulaData A9 = MA(this.L,22) + this.ATR(22) * 0.5;
			A9.Name="A9";
			
			FormulaData Bull9 = IF(( Price > A9 ),1,0);
			Bull9.Name="Bull9";
			
			Bull9.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear9 = IF(( Price < A9 ),1,0);
			Bear9.Name="Bear9";
			
			Bear9.SetAttrs("Width2,ColorGray");
			
			FormulaData A10 = MA(this.L,24) + this.ATR(24) * 0.5;
			A10.Name="A10";
			
			FormulaData Bull10 = IF(( Price > A10 ),1,0);
			Bull10.Name="Bull10";
			
			Bull10.SetAttrs("Width2,ColorGray");
			
			FormulaData Bear10 = IF(( Price < A10 ),1,0);
			Bear10.Name="Bear10";
			
			Bear10.SetAttrs("Width2,ColorGray");
			
			// Counts how many of the ten A lines Price is above. BullCT + BearCT is at most 10.
			FormulaData BullCT = Bull1 + Bull2 + Bull3 + Bull4 + Bull5 + Bull6 + Bull7 + Bull8 + Bull9 + Bull10;
			BullCT.Name="BullCT";
			
			BullCT.SetAttrs("Width2,ColorBlue");
			
			// Example: Price above seven A lines and below three gives BullCT 7 and BearCT 3,
			// which mode 11 draws blue.
			FormulaData BearCT = Bear1 + Bear2 + Bear3 + Bear4 + Bear5 + Bear6 + Bear7 + Bear8 + Bear9 + Bear10;
			BearCT.Name="BearCT";
			
			BearCT.SetAttrs("Width2,ColorRed");
			
			// An unchanged close counts as up, so on any bar where both closes are numbers,
			// exactly one of Closeup and CloseDn is true.
			FormulaData Closeup = ( this.CLOSE >= REF(this.CLOSE,1 ) );
			Closeup.Name="Closeup";
			
			FormulaData CloseDn = ( this.CLOSE < REF(this.CLOSE,1 ) );
			CloseDn.Name="CloseDn";
			
			// C# evaluates == and comparisons before &, so this reads (DALDARA == 1) & (Bear1 ==
			// 1) & Closeup. When the condition is false, the bar value is NaN, and nothing is
			// drawn there.
			FormulaData AA1 = IF(( DALDARA == 1 ) & Bear1 == 1 & Closeup,this.STOCK,double.NaN);
			AA1.Name="AA1";
			
			// Up bars get a white brush with a coloured outline, and down bars are filled in the
			// outline colour. Red marks bearish bars and blue marks bullish ones in every mode.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA2 = IF(( DALDARA == 1 ) & Bear1 == 1 & CloseDn,this.STOCK,double.NaN);
			AA2.Name="AA2";
			
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// Same test against Bull1. A bar where Price equals A1 has Bear1 and Bull1 both 0 and
			// gets no bar from this mode.
			FormulaData AA3 = IF(( DALDARA == 1 ) & Bull1 == 1 & Closeup,this.STOCK,double.NaN);
			AA3.Name="AA3";
			
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA4 = IF(( DALDARA == 1 ) & Bull1 == 1 & CloseDn,this.STOCK,double.NaN);
			AA4.Name="AA4";
			
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			// Modes 2 to 10 repeat the mode-1 pattern with the matching Bull/Bear pair. DALDARA n
			// uses An, so for example mode 4 compares against the 12-bar A4.
			FormulaData AA5 = IF(( DALDARA == 2 ) & Bear2 == 1 & Closeup,this.STOCK,double.NaN);
			AA5.Name="AA5";
			
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA6 = IF(( DALDARA == 2 ) & Bear2 == 1 & CloseDn,this.STOCK,double.NaN);
			AA6.Name="AA6";
			
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA7 = IF(( DALDARA == 2 ) & Bull2 == 1 & Closeup,this.STOCK,double.NaN);
			AA7.Name="AA7";
			
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA8 = IF(( DALDARA == 2 ) & Bull2 == 1 & CloseDn,this.STOCK,double.NaN);
			AA8.Name="AA8";
			
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA9 = IF(( DALDARA == 3 ) & Bear3 == 1 & Closeup,this.STOCK,double.NaN);
			AA9.Name="AA9";
			
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA10 = IF(( DALDARA == 3 ) & Bear3 == 1 & CloseDn,this.STOCK,double.NaN);
			AA10.Name="AA10";
			
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA11 = IF(( DALDARA == 3 ) & Bull3 == 1 & Closeup,this.STOCK,double.NaN);
			AA11.Name="AA11";
			
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA12 = IF(( DALDARA == 3 ) & Bull3 == 1 & CloseDn,this.STOCK,double.NaN);
			AA12.Name="AA12";
			
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA13 = IF(( DALDARA == 4 ) & Bear4 == 1 & Closeup,this.STOCK,double.NaN);
			AA13.Name="AA13";
			
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA14 = IF(( DALDARA == 4 ) & Bear4 == 1 & CloseDn,this.STOCK,double.NaN);
			AA14.Name="AA14";
			
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA15 = IF(( DALDARA == 4 ) & Bull4 == 1 & Closeup,this.STOCK,double.NaN);
			AA15.Name="AA15";
			
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA16 = IF(( DALDARA == 4 ) & Bull4 == 1 & CloseDn,this.STOCK,double.NaN);
			AA16.Name="AA16";
			
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA17 = IF(( DALDARA == 5 ) & Bear5 == 1 & Closeup,this.STOCK,double.NaN);
			AA17.Name="AA17";
			
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA18 = IF(( DALDARA == 5 ) & Bear5 == 1 & CloseDn,this.STOCK,double.NaN);
			AA18.Name="AA18";
			
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA19 = IF(( DALDARA == 5 ) & Bull5 == 1 & Closeup,this.STOCK,double.NaN);
			AA19.Name="AA19";
			
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA20 = IF(( DALDARA == 5 ) & Bull5 == 1 & CloseDn,this.STOCK,double.NaN);
			AA20.Name="AA20";
			
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA21 = IF(( DALDARA == 6 ) & Bear6 == 1 & Closeup,this.STOCK,double.NaN);
			AA21.Name="AA21";
			
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA22 = IF(( DALDARA == 6 ) & Bear6 == 1 & CloseDn,this.STOCK,double.NaN);
			AA22.Name="AA22";
			
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA23 = IF(( DALDARA == 6 ) & Bull6 == 1 & Closeup,this.STOCK,double.NaN);
			AA23.Name="AA23";
			
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA24 = IF(( DALDARA == 6 ) & Bull6 == 1 & CloseDn,this.STOCK,double.NaN);
			AA24.Name="AA24";
			
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA25 = IF(( DALDARA == 7 ) & Bear7 == 1 & Closeup,this.STOCK,double.NaN);
			AA25.Name="AA25";
			
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA26 = IF(( DALDARA == 7 ) & Bear7 == 1 & CloseDn,this.STOCK,double.NaN);
			AA26.Name="AA26";
			
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA27 = IF(( DALDARA == 7 ) & Bull7 == 1 & Closeup,this.STOCK,double.NaN);
			AA27.Name="AA27";
			
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA28 = IF(( DALDARA == 7 ) & Bull7 == 1 & CloseDn,this.STOCK,double.NaN);
			AA28.Name="AA28";
			
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA29 = IF(( DALDARA == 8 ) & Bear8 == 1 & Closeup,this.STOCK,double.NaN);
			AA29.Name="AA29";
			
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA30 = IF(( DALDARA == 8 ) & Bear8 == 1 & CloseDn,this.STOCK,double.NaN);
			AA30.Name="AA30";
			
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA31 = IF(( DALDARA == 8 ) & Bull8 == 1 & Closeup,this.STOCK,double.NaN);
			AA31.Name="AA31";
			
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA32 = IF(( DALDARA == 8 ) & Bull8 == 1 & CloseDn,this.STOCK,double.NaN);
			AA32.Name="AA32";
			
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA33 = IF(( DALDARA == 9 ) & Bear9 == 1 & Closeup,this.STOCK,double.NaN);
			AA33.Name="AA33";
			
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA34 = IF(( DALDARA == 9 ) & Bear9 == 1 & CloseDn,this.STOCK,double.NaN);
			AA34.Name="AA34";
			
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA35 = IF(( DALDARA == 9 ) & Bull9 == 1 & Closeup,this.STOCK,double.NaN);
			AA35.Name="AA35";
			
			AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA36 = IF(( DALDARA == 9 ) & Bull9 == 1 & CloseDn,this.STOCK,double.NaN);
			AA36.Name="AA36";
			
			AA36.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA37 = IF(( DALDARA == 10 ) & Bear10 == 1 & Closeup,this.STOCK,double.NaN);
			AA37.Name="AA37";
			
			AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA38 = IF(( DALDARA == 10 ) & Bear10 == 1 & CloseDn,this.STOCK,double.NaN);
			AA38.Name="AA38";
			
			AA38.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA39 = IF(( DALDARA == 10 ) & Bull10 == 1 & Closeup,this.STOCK,double.NaN);
			AA39.Name="AA39";
			
			AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA40 = IF(( DALDARA == 10 ) & Bull10 == 1 & CloseDn,this.STOCK,double.NaN);
			AA40.Name="AA40";
			
			AA40.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			// Mode 11 compares the two counts instead of one line. BearCT equal to BullCT, for
			// example 5 and 5, draws no bar in this mode.
			FormulaData AA41 = IF(( DALDARA == 11 ) & BearCT > BullCT & Closeup,this.STOCK,double.NaN);
			AA41.Name="AA41";
			
			AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA42 = IF(( DALDARA == 11 ) & BearCT > BullCT & CloseDn,this.STOCK,double.NaN);
			AA42.Name="AA42";
			
			AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// Bullish half of mode 11: more A lines below Price than above it.
			FormulaData AA43 = IF(( DALDARA == 11 ) & BearCT < BullCT & Closeup,this.STOCK,double.NaN);
			AA43.Name="AA43";
			
			AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA44 = IF(( DALDARA == 11 ) & BearCT < BullCT & CloseDn,this.STOCK,double.NaN);
			AA44.Name="AA44";
			
			AA44.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			// Mode 12 colours red below PLmn, blue at or above PLmx, and gold between them (or on
			// PLmn). A close exactly on PLmn, below PLmx, is gold. When DD equals DD1 the channel
			// collapses, and any close at or above it is blue.
			FormulaData AA45 = IF(( DALDARA == 12 ) & this.CLOSE < PLmn & Closeup,this.STOCK,double.NaN);
			AA45.Name="AA45";
			
			AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA46 = IF(( DALDARA == 12 ) & this.CLOSE < PLmn & CloseDn,this.STOCK,double.NaN);
			AA46.Name="AA46";
			
			AA46.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA47 = IF(( DALDARA == 12 ) & this.CLOSE >= PLmx & Closeup,this.STOCK,double.NaN);
			AA47.Name="AA47";
			
			AA47.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA48 = IF(( DALDARA == 12 ) & this.CLOSE >= PLmx & CloseDn,this.STOCK,double.NaN);
			AA48.Name="AA48";
			
			AA48.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			FormulaData AA49 = IF(( DALDARA == 12 ) & this.CLOSE >= PLmn & this.CLOSE < PLmx & Closeup,this.STOCK,double.NaN);
			AA49.Name="AA49";
			
			AA49.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData AA50 = IF(( DALDARA == 12 ) & this.CLOSE >= PLmn & this.CLOSE < PLmx & CloseDn,this.STOCK,double.NaN);
			AA50.Name="AA50";
			
			AA50.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Mode 13 uses the Tenkan/Kijun channel the same way mode 12 uses DD/DD1. Example:
			// Tenkan 101 and Kijun 99 colour a close under 99 red, 99 up to below 101 gold, and
			// 101 or more blue.
			FormulaData AA51 = IF(( DALDARA == 13 ) & this.CLOSE < MnTK & Closeup,this.STOCK,double.NaN);
			AA51.Name="AA51";
			
			AA51.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA52 = IF(( DALDARA == 13 ) & this.CLOSE < MnTK & CloseDn,this.STOCK,double.NaN);
			AA52.Name="AA52";
			
			AA52.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// Closes at or above MxTK are blue; when Tenkan equals Kijun this covers every close
			// not below them.
			FormulaData AA53 = IF(( DALDARA == 13 ) & this.CLOSE >= MxTK & Closeup,this.STOCK,double.NaN);
			AA53.Name="AA53";
			
			AA53.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA54 = IF(( DALDARA == 13 ) & this.CLOSE >= MxTK & CloseDn,this.STOCK,double.NaN);
			AA54.Name="AA54";
			
			AA54.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// The gold band is half-open, including MnTK and excluding MxTK, so each close falls
			// in exactly one of the three colours.
			FormulaData AA55 = IF(( DALDARA == 13 ) & this.CLOSE >= MnTK & this.CLOSE < MxTK & Closeup,this.STOCK,double.NaN);
			AA55.Name="AA55";
			
			AA55.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData AA56 = IF(( DALDARA == 13 ) & this.CLOSE >= MnTK & this.CLOSE < MxTK & CloseDn,this.STOCK,double.NaN);
			AA56.Name="AA56";
			
			AA56.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// All 56 bar series hide their value labels; only the coloured bars show.
			this.SETTEXTVISIBLE(AA1,false);
			this.SETTEXTVISIBLE(AA2,false);
			this.SETTEXTVISIBLE(AA3,false);
			this.SETTEXTVISIBLE(AA4,false);
			this.SETTEXTVISIBLE(AA5,false);
			this.SETTEXTVISIBLE(AA6,false);
			this.SETTEXTVISIBLE(AA7,false);
			this.SETTEXTVISIBLE(AA8,false);
			this.SETTEXTVISIBLE(AA9,false);
			this.SETTEXTVISIBLE(AA10,false);
			this.SETTEXTVISIBLE(AA11,false);
			this.SETTEXTVISIBLE(AA12,false);
			this.SETTEXTVISIBLE(AA13,false);
			this.SETTEXTVISIBLE(AA14,false);
			this.SETTEXTVISIBLE(AA15,false);
			this.SETTEXTVISIBLE(AA16,false);
			this.SETTEXTVISIBLE(AA17,false);
			this.SETTEXTVISIBLE(AA18,false);
			this.SETTEXTVISIBLE(AA19,false);
			this.SETTEXTVISIBLE(AA20,false);
			this.SETTEXTVISIBLE(AA21,false);
			this.SETTEXTVISIBLE(AA22,false);
			this.SETTEXTVISIBLE(AA23,false);
			this.SETTEXTVISIBLE(AA24,false);
			this.SETTEXTVISIBLE(AA25,false);
			this.SETTEXTVISIBLE(AA26,false);
			this.SETTEXTVISIBLE(AA27,false);
			this.SETTEXTVISIBLE(AA28,false);
			this.SETTEXTVISIBLE(AA29,false);
			this.SETTEXTVISIBLE(AA30,false);
			this.SETTEXTVISIBLE(AA31,false);
			this.SETTEXTVISIBLE(AA32,false);
			this.SETTEXTVISIBLE(AA33,false);
			this.SETTEXTVISIBLE(AA34,false);
			this.SETTEXTVISIBLE(AA35,false);
			this.SETTEXTVISIBLE(AA36,false);
			this.SETTEXTVISIBLE(AA37,false);
			this.SETTEXTVISIBLE(AA38,false);
			this.SETTEXTVISIBLE(AA39,false);
			this.SETTEXTVISIBLE(AA40,false);
			this.SETTEXTVISIBLE(AA41,false);
			this.SETTEXTVISIBLE(AA42,false);
			this.SETTEXTVISIBLE(AA43,false);
			this.SETTEXTVISIBLE(AA44,false);
			this.SETTEXTVISIBLE(AA45,false);
			this.SETTEXTVISIBLE(AA46,false);
			this.SETTEXTVISIBLE(AA47,false);
			this.SETTEXTVISIBLE(AA48,false);
			this.SETTEXTVISIBLE(AA49,false);
			this.SETTEXTVISIBLE(AA50,false);
			this.SETTEXTVISIBLE(AA51,false);
			this.SETTEXTVISIBLE(AA52,false);
			this.SETTEXTVISIBLE(AA53,false);
			this.SETTEXTVISIBLE(AA54,false);
			this.SETTEXTVISIBLE(AA55,false);
			this.SETTEXTVISIBLE(AA56,false);
			// The array order is the order of the returned series: bands, Val ladder, its fills,
			// DD/DD1/WD, their fills, then AA1 to AA56. Any series that must be drawn has to be
			// added to this array.
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,FRG7,FRG6,FRG5,FRG4,FRG3,FRG2,DD,DD1,WD,FRGa,FRGb,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28,AA29,AA30,AA31,AA32,AA33,AA34,AA35,AA36,AA37,AA38,AA39,AA40,AA41,AA42,AA43,AA44,AA45,AA46,AA47,AA48,AA49,AA50,AA51,AA52,AA53,AA54,AA55,AA56},"");
		}
		/// <summary>
		/// Display name for the indicator; Description below is empty.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	}
}
