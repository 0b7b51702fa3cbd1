/*
 * Builds a chart overlay from the provider's bars: a band around a one-bar-shifted average of
 * typical price with two deviation envelopes, seven layered levels with fills between them, a pair
 * of short averages with fills, and price bars recoloured by one of three schemes. Run computes
 * every series in one pass. The close and the Ichimoku-style Tenkan, Kijun and Senkou lines are
 * ranked against each other into a score, Total, whose sign picks between a rising and a falling
 * set of levels. Run reads the public fields for periods, envelope widths and the DALDARA scheme
 * number. Only the series placed in the returned package leave Run; the rest are inputs to them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Tsunami_20_w_ICDevStop_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Registers seven parameters, each as a name followed by three numeric strings where the
		/// first lies between the other two, e.g. BBN at 60 within 10 and 100. Pz1 may go up to 3
		/// and Pz2 down to 1.8, so the inner envelope can be set wider than the outer one.
		/// </summary>
		public DALDARA_HK_Tsunami_20_w_ICDevStop_BB60_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.NormalParam);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.NormalParam);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.NormalParam);
			AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.NormalParam);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.NormalParam);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.NormalParam);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.NormalParam);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before anything else, so that the series built below are taken from this
			// provider's bars.
			this.DataProvider = DP;
			// Cond1 and Cond2 compare the PercentBChg and PercentB string formulas, both with
			// arguments 20 and 2, against 0.4; Long holds where either comparison is met.
			FormulaData Cond1 = FML(@"PercentBChg(20,2)") >= 0.4; Cond1.Name=@"Cond1";
			FormulaData Cond2 = FML(@"PercentB(20,2)") >= 0.4; Cond2.Name=@"Cond2";
			FormulaData Long = Cond1 | Cond2; Long.Name=@"Long";
			Long.SetAttrs("Width2,ColorBlack");
			FormulaData Cond3 = FML(@"PercentBChg(20,2)") <= -0.4; Cond3.Name=@"Cond3";
			FormulaData Cond4 = FML(@"PercentB(20,2)") >= 0.4; Cond4.Name=@"Cond4";
			FormulaData Cond5 = FML(@"PercentB(20,2)") <= 0.4; Cond5.Name=@"Cond5";
			// Since & binds tighter than | in C#, this reads (Cond3 & Cond4) | Cond5. Cond4 and
			// Cond5 together cover every numeric PercentB, so Short holds where the change is at
			// most -0.4 or PercentB is at most 0.4.
			FormulaData Short = Cond3 & Cond4 | Cond5; Short.Name=@"Short";
			Short.SetAttrs("Width2,ColorBlack");
			// MID is the previous bar's BBN-bar moving average of the typical price (H+L+C)/3; the
			// one-bar REF shift keeps the current bar's own prices out of MID.
			FormulaData MID = REF(MA((H+L+C)/3.0,BBN),1.0); MID.Name=@"MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The envelopes add and subtract multiples of STDP(CLOSE,BBN), the population
			// deviation of the close, which is not shifted like MID. Example: MID 100, deviation
			// 2, Pz1 1 and Pz2 2 give HL 102, LL 98, HL2 104 and LL2 96.
			FormulaData HL = MID + (FormulaData)this.PZ1*STDP(CLOSE,BBN); HL.Name=@"HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - (FormulaData)this.PZ1*STDP(CLOSE,BBN); LL.Name=@"LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + (FormulaData)this.PZ2*STDP(CLOSE,BBN); HL2.Name=@"HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - (FormulaData)this.PZ2*STDP(CLOSE,BBN); LL2.Name=@"LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Tenkan and Kijun are midpoints of the highest high and lowest low over TENKANPERIOD
			// and KIJUNPERIOD bars, the usual Ichimoku definitions; with the default 9, a 9-bar
			// high of 110 and low of 100 give Tenkan 105.
			FormulaData Tenkan = (HHV(H,this.TENKANPERIOD)+LLV(L,this.TENKANPERIOD))/2.0; Tenkan.Name=@"Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,this.KIJUNPERIOD)+LLV(L,this.KIJUNPERIOD))/2.0; Kijun.Name=@"Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Chikou is NaN on every bar while CHIKOU_PLT is 0, its default; otherwise the
			// negative offset reads REF the other way from MID's one-bar shift, taking the close
			// from KIJUNPERIOD bars later.
			FormulaData Chikou = IF(this.CHIKOU_PLT==0.0,double.NaN,REF(C,-this.KIJUNPERIOD)); Chikou.Name=@"Chikou";
			Chikou.SetAttrs("ColorBlack");
			// SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars; e.g.
			// Tenkan 105 and Kijun 101 give 103, which appears 26 bars later with the defaults.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2.0,this.KIJUNPERIOD); SenkouA.Name=@"SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the midpoint of the highest high and lowest low over twice
			// KIJUNPERIOD, 52 bars by default, with the same KIJUNPERIOD shift.
			FormulaData SenkouB = REF((HHV(H,2.0*this.KIJUNPERIOD)+LLV(L,2.0*this.KIJUNPERIOD))/2.0,this.KIJUNPERIOD); SenkouB.Name=@"SenkouB";
			SenkouB.SetAttrs("Colorred");
			// When Tenkan equals Kijun, MnTK and MxTK coincide, the gold range of scheme 3 is
			// empty and such a bar can only be red or blue.
			FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name=@"MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name=@"MxTK";
			FormulaData BLTK = (Tenkan>=Kijun); BLTK.Name=@"BLTK";
			FormulaData BRTK = (Tenkan<Kijun); BRTK.Name=@"BRTK";
			// The ranking below compares five series: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun,
			// SMA4 SenkouA and SMA5 SenkouB.
			FormulaData SMA1 = CLOSE; SMA1.Name=@"SMA1";
			FormulaData SMA2 = Tenkan.Clone(); SMA2.Name=@"SMA2";
			FormulaData SMA3 = Kijun.Clone(); SMA3.Name=@"SMA3";
			FormulaData SMA4 = SenkouA.Clone(); SMA4.Name=@"SMA4";
			FormulaData SMA5 = SenkouB.Clone(); SMA5.Name=@"SMA5";
			// Relational operators bind tighter than & in C#, so each condition is four strict
			// comparisons joined by &, fixing one full order of the five series and yielding its
			// score, else 0. P10 scores 10 for close > Tenkan > Kijun > SenkouA > SenkouB, e.g.
			// 110, 108, 105, 103, 100.
			FormulaData P10 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,10.0,0.0); P10.Name=@"P10";
			// Each nine-point order is the top order with one pair of neighbours swapped; e.g. a
			// close of 109 under Tenkan 110, with 105, 103 and 100 below, matches only Con9C.
			FormulaData Con9A = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4,9.0,0.0); Con9A.Name=@"Con9A";
			FormulaData Con9B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5,9.0,0.0); Con9B.Name=@"Con9B";
			FormulaData Con9C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,9.0,0.0); Con9C.Name=@"Con9C";
			FormulaData Con9D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5,9.0,0.0); Con9D.Name=@"Con9D";
			// Each group adds its conditions. A tie between any two of the five series fails every
			// strict chain, so such a bar adds nothing to any group.
			FormulaData P9 = Con9A+Con9B+Con9C+Con9D; P9.Name=@"P9";
			FormulaData Con8A = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,8.0,0.0); Con8A.Name=@"Con8A";
			FormulaData Con8B = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4,8.0,0.0); Con8B.Name=@"Con8B";
			FormulaData Con8C = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5,8.0,0.0); Con8C.Name=@"Con8C";
			FormulaData P8 = Con8A+Con8B+Con8C; P8.Name=@"P8";
			FormulaData Con7A = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,7.0,0.0); Con7A.Name=@"Con7A";
			FormulaData Con7B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,7.0,0.0); Con7B.Name=@"Con7B";
			FormulaData Con7C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,7.0,0.0); Con7C.Name=@"Con7C";
			FormulaData Con7D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,7.0,0.0); Con7D.Name=@"Con7D";
			FormulaData Con7E = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,7.0,0.0); Con7E.Name=@"Con7E";
			FormulaData Con7F = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5,7.0,0.0); Con7F.Name=@"Con7F";
			FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; P7.Name=@"P7";
			FormulaData Con6A = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,6.0,0.0); Con6A.Name=@"Con6A";
			FormulaData Con6B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,6.0,0.0); Con6B.Name=@"Con6B";
			FormulaData Con6C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,6.0,0.0); Con6C.Name=@"Con6C";
			FormulaData Con6D = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5,6.0,0.0); Con6D.Name=@"Con6D";
			FormulaData Con6E = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3,6.0,0.0); Con6E.Name=@"Con6E";
			FormulaData Con6F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5,6.0,0.0); Con6F.Name=@"Con6F";
			FormulaData Con6G = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3,6.0,0.0); Con6G.Name=@"Con6G";
			FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; P6.Name=@"P6";
			FormulaData Con5A = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4,5.0,0.0); Con5A.Name=@"Con5A";
			FormulaData Con5B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,5.0,0.0); Con5B.Name=@"Con5B";
			FormulaData Con5C = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3,5.0,0.0); Con5C.Name=@"Con5C";
			FormulaData Con5D = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5,5.0,0.0); Con5D.Name=@"Con5D";
			FormulaData Con5E = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,5.0,0.0); Con5E.Name=@"Con5E";
			FormulaData Con5F = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5,5.0,0.0); Con5F.Name=@"Con5F";
			FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; P5.Name=@"P5";
			FormulaData Con4A = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4,4.0,0.0); Con4A.Name=@"Con4A";
			FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2,4.0,0.0); Con4B.Name=@"Con4B";
			FormulaData Con4C = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,4.0,0.0); Con4C.Name=@"Con4C";
			FormulaData Con4D = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5,4.0,0.0); Con4D.Name=@"Con4D";
			FormulaData P4 = Con4A+Con4B+Con4C+Con4D; P4.Name=@"P4";
			FormulaData Con3A = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,3.0,0.0); Con3A.Name=@"Con3A";
			FormulaData Con3B = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,3.0,0.0); Con3B.Name=@"Con3B";
			FormulaData Con3C = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,3.0,0.0); Con3C.Name=@"Con3C";
			FormulaData Con3D = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,3.0,0.0); Con3D.Name=@"Con3D";
			FormulaData Con3E = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5,3.0,0.0); Con3E.Name=@"Con3E";
			FormulaData Con3F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,3.0,0.0); Con3F.Name=@"Con3F";
			FormulaData Con3G = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,3.0,0.0); Con3G.Name=@"Con3G";
			FormulaData Con3H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,3.0,0.0); Con3H.Name=@"Con3H";
			FormulaData Con3I = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,3.0,0.0); Con3I.Name=@"Con3I";
			FormulaData Con3J = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5,3.0,0.0); Con3J.Name=@"Con3J";
			FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; P3.Name=@"P3";
			FormulaData Con2A = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4,2.0,0.0); Con2A.Name=@"Con2A";
			FormulaData Con2B = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,2.0,0.0); Con2B.Name=@"Con2B";
			FormulaData Con2C = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,2.0,0.0); Con2C.Name=@"Con2C";
			FormulaData Con2D = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,2.0,0.0); Con2D.Name=@"Con2D";
			FormulaData Con2E = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5,2.0,0.0); Con2E.Name=@"Con2E";
			FormulaData Con2F = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,2.0,0.0); Con2F.Name=@"Con2F";
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; P2.Name=@"P2";
			FormulaData Con1A = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,1.0,0.0); Con1A.Name=@"Con1A";
			FormulaData Con1B = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,1.0,0.0); Con1B.Name=@"Con1B";
			FormulaData Con1C = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3,1.0,0.0); Con1C.Name=@"Con1C";
			FormulaData Con1D = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,1.0,0.0); Con1D.Name=@"Con1D";
			FormulaData Con1E = IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,1.0,0.0); Con1E.Name=@"Con1E";
			FormulaData Con1F = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,1.0,0.0); Con1F.Name=@"Con1F";
			FormulaData Con1G = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5,1.0,0.0); Con1G.Name=@"Con1G";
			FormulaData Con1H = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,1.0,0.0); Con1H.Name=@"Con1H";
			FormulaData Con1I = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,1.0,0.0); Con1I.Name=@"Con1I";
			FormulaData Con1J = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,1.0,0.0); Con1J.Name=@"Con1J";
			FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; P1.Name=@"P1";
			// The M groups give negative scores, down to M10 at -10 for the fully rising order
			// SenkouB > SenkouA > Kijun > Tenkan > close.
			FormulaData ConM1A = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1.0,0.0); ConM1A.Name=@"ConM1A";
			FormulaData ConM1B = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,-1.0,0.0); ConM1B.Name=@"ConM1B";
			FormulaData ConM1C = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1.0,0.0); ConM1C.Name=@"ConM1C";
			FormulaData ConM1D = IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,-1.0,0.0); ConM1D.Name=@"ConM1D";
			FormulaData ConM1E = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1.0,0.0); ConM1E.Name=@"ConM1E";
			FormulaData ConM1F = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1.0,0.0); ConM1F.Name=@"ConM1F";
			FormulaData ConM1G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,-1.0,0.0); ConM1G.Name=@"ConM1G";
			FormulaData ConM1H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1.0,0.0); ConM1H.Name=@"ConM1H";
			FormulaData ConM1I = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1.0,0.0); ConM1I.Name=@"ConM1I";
			FormulaData ConM1J = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1.0,0.0); ConM1J.Name=@"ConM1J";
			FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; M1.Name=@"M1";
			FormulaData ConM2A = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2.0,0.0); ConM2A.Name=@"ConM2A";
			FormulaData ConM2B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2.0,0.0); ConM2B.Name=@"ConM2B";
			FormulaData ConM2C = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,-2.0,0.0); ConM2C.Name=@"ConM2C";
			FormulaData ConM2D = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2.0,0.0); ConM2D.Name=@"ConM2D";
			FormulaData ConM2E = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2.0,0.0); ConM2E.Name=@"ConM2E";
			FormulaData ConM2F = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2.0,0.0); ConM2F.Name=@"ConM2F";
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; M2.Name=@"M2";
			FormulaData ConM3A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3.0,0.0); ConM3A.Name=@"ConM3A";
			FormulaData ConM3B = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3.0,0.0); ConM3B.Name=@"ConM3B";
			FormulaData ConM3C = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,-3.0,0.0); ConM3C.Name=@"ConM3C";
			FormulaData ConM3D = IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3.0,0.0); ConM3D.Name=@"ConM3D";
			FormulaData ConM3E = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3.0,0.0); ConM3E.Name=@"ConM3E";
			FormulaData ConM3F = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3.0,0.0); ConM3F.Name=@"ConM3F";
			FormulaData ConM3G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3.0,0.0); ConM3G.Name=@"ConM3G";
			FormulaData ConM3H = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3.0,0.0); ConM3H.Name=@"ConM3H";
			FormulaData ConM3I = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3.0,0.0); ConM3I.Name=@"ConM3I";
			FormulaData ConM3J = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3.0,0.0); ConM3J.Name=@"ConM3J";
			FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; M3.Name=@"M3";
			FormulaData ConM4A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4.0,0.0); ConM4A.Name=@"ConM4A";
			FormulaData ConM4B = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4.0,0.0); ConM4B.Name=@"ConM4B";
			FormulaData ConM4C = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4.0,0.0); ConM4C.Name=@"ConM4C";
			FormulaData ConM4D = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,-4.0,0.0); ConM4D.Name=@"ConM4D";
			FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D; M4.Name=@"M4";
			FormulaData ConM5A = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5.0,0.0); ConM5A.Name=@"ConM5A";
			FormulaData ConM5B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5.0,0.0); ConM5B.Name=@"ConM5B";
			FormulaData ConM5C = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5.0,0.0); ConM5C.Name=@"ConM5C";
			FormulaData ConM5D = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5.0,0.0); ConM5D.Name=@"ConM5D";
			FormulaData ConM5E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,-5.0,0.0); ConM5E.Name=@"ConM5E";
			FormulaData ConM5F = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,-5.0,0.0); ConM5F.Name=@"ConM5F";
			FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; M5.Name=@"M5";
			FormulaData ConM6A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6.0,0.0); ConM6A.Name=@"ConM6A";
			FormulaData ConM6B = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6.0,0.0); ConM6B.Name=@"ConM6B";
			FormulaData ConM6C = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,-6.0,0.0); ConM6C.Name=@"ConM6C";
			FormulaData ConM6D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-6.0,0.0); ConM6D.Name=@"ConM6D";
			FormulaData ConM6E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,-6.0,0.0); ConM6E.Name=@"ConM6E";
			FormulaData ConM6F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6.0,0.0); ConM6F.Name=@"ConM6F";
			FormulaData ConM6G = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6.0,0.0); ConM6G.Name=@"ConM6G";
			FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; M6.Name=@"M6";
			FormulaData ConM7A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7.0,0.0); ConM7A.Name=@"ConM7A";
			FormulaData ConM7B = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7.0,0.0); ConM7B.Name=@"ConM7B";
			FormulaData ConM7C = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7.0,0.0); ConM7C.Name=@"ConM7C";
			FormulaData ConM7D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-7.0,0.0); ConM7D.Name=@"ConM7D";
			FormulaData ConM7E = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-7.0,0.0); ConM7E.Name=@"ConM7E";
			FormulaData ConM7F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,-7.0,0.0); ConM7F.Name=@"ConM7F";
			FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; M7.Name=@"M7";
			FormulaData ConM8A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8.0,0.0); ConM8A.Name=@"ConM8A";
			FormulaData ConM8B = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,-8.0,0.0); ConM8B.Name=@"ConM8B";
			FormulaData ConM8C = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8.0,0.0); ConM8C.Name=@"ConM8C";
			FormulaData M8 = ConM8A+ConM8B+ConM8C; M8.Name=@"M8";
			FormulaData ConM9A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9.0,0.0); ConM9A.Name=@"ConM9A";
			FormulaData ConM9B = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9.0,0.0); ConM9B.Name=@"ConM9B";
			FormulaData ConM9C = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9.0,0.0); ConM9C.Name=@"ConM9C";
			FormulaData ConM9D = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9.0,0.0); ConM9D.Name=@"ConM9D";
			FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D; M9.Name=@"M9";
			FormulaData M10 = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-10.0,0.0); M10.Name=@"M10";
			// Total sums all twenty groups: the P10 example gives 10, the Con9C example 9 and the
			// reverse of the P10 example -10. An order that matches no chain, or any tie, leaves
			// Total at 0, which the Val series below count as the rising side.
			FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1; Total.Name=@"Total";
			Total.SetAttrs("Width2,ColorBlack");
			// RT is Total from the previous bar.
			FormulaData RT = REF(Total,1.0); RT.Name=@"RT";
			RT.SetAttrs("width2,ColorBlue");
			// AVTR is the 20-bar average of the two-bar range, the highest high of the current and
			// previous bar minus their lowest low, and SD is its 20-bar standard deviation; highs
			// 51 and 50 with lows 48 and 49 give a range of 3 for that bar.
			FormulaData AVTR = MA(HHV(H,2.0)-LLV(L,2.0),20.0); AVTR.Name=@"AVTR";
			FormulaData SD = STD(HHV(H,2.0)-LLV(L,2.0),20.0); SD.Name=@"SD";
			// Rising levels take the 20-bar highest of H minus AVTR plus a multiple of SD running
			// from -3 for BLV7 to +3 for BLV1; falling levels take the 20-bar lowest of L plus
			// AVTR minus the same multiples. SD is never negative, so BLV7 <= ... <= BLV1 and BrV7
			// >= ... >= BrV1 on every bar. Example: H 50, AVTR 2 and SD 0.5 give inputs of 46.5
			// for BLV7, 48 for BLV4 and 49.5 for BLV1.
			FormulaData BLV7 = HHV(H-AVTR-(FormulaData)3.0*SD,20.0); BLV7.Name=@"BLV7";
			FormulaData BrV7 = LLV(L+AVTR+(FormulaData)3.0*SD,20.0); BrV7.Name=@"BrV7";
			FormulaData BLV6 = HHV(H-AVTR-(FormulaData)2.0*SD,20.0); BLV6.Name=@"BLV6";
			FormulaData BrV6 = LLV(L+AVTR+(FormulaData)2.0*SD,20.0); BrV6.Name=@"BrV6";
			FormulaData BLV5 = HHV(H-AVTR-SD,20.0); BLV5.Name=@"BLV5";
			FormulaData BrV5 = LLV(L+AVTR+SD,20.0); BrV5.Name=@"BrV5";
			FormulaData BLV4 = HHV(H-AVTR,20.0); BLV4.Name=@"BLV4";
			FormulaData BrV4 = LLV(L+AVTR,20.0); BrV4.Name=@"BrV4";
			FormulaData BLV3 = HHV(H-AVTR+SD,20.0); BLV3.Name=@"BLV3";
			FormulaData BrV3 = LLV(L+AVTR-SD,20.0); BrV3.Name=@"BrV3";
			FormulaData BLV2 = HHV(H-AVTR+(FormulaData)2.0*SD,20.0); BLV2.Name=@"BLV2";
			FormulaData BrV2 = LLV(L+AVTR-(FormulaData)2.0*SD,20.0); BrV2.Name=@"BrV2";
			FormulaData BLV1 = HHV(H-AVTR+(FormulaData)3.0*SD,20.0); BLV1.Name=@"BLV1";
			FormulaData BrV1 = LLV(L+AVTR-(FormulaData)3.0*SD,20.0); BrV1.Name=@"BrV1";
			// Each Val takes the rising level when Total is at least 0 and the falling one
			// otherwise; the choice is made per bar, so a change in Total's sign moves all seven
			// lines between sets on the same bar.
			FormulaData Val7 = IF(Total>=0.0,BLV7,BrV7); Val7.Name=@"Val7";
			Val7.SetAttrs("ColorBlack");
			FormulaData Val6 = IF(Total>=0.0,BLV6,BrV6); Val6.Name=@"Val6";
			Val6.SetAttrs("ColorBlue");
			FormulaData Val5 = IF(Total>=0.0,BLV5,BrV5); Val5.Name=@"Val5";
			Val5.SetAttrs("ColorCyan");
			FormulaData Val4 = IF(Total>=0.0,BLV4,BrV4); Val4.Name=@"Val4";
			Val4.SetAttrs("ColorRed");
			FormulaData Val3 = IF(Total>=0.0,BLV3,BrV3); Val3.Name=@"Val3";
			Val3.SetAttrs("ColorGreen");
			FormulaData Val2 = IF(Total>=0.0,BLV2,BrV2); Val2.Name=@"Val2";
			Val2.SetAttrs("ColorLime");
			FormulaData Val1 = IF(Total>=0.0,BLV1,BrV1); Val1.Name=@"Val1";
			Val1.SetAttrs("ColorGold");
			// Each of the six fills uses condition 1, so it covers every bar, and shades the gap
			// between neighbouring Val lines, from Val1-Val2 down to Val6-Val7.
			FormulaData Color7 = FILLRGN(1.0,Val1,Val2);
			Color7.SetAttrs("Brush#45FFD700");
			FormulaData Color6 = FILLRGN(1.0,Val2,Val3);
			Color6.SetAttrs("Brush#55ADFF2F");
			FormulaData Color5 = FILLRGN(1.0,Val3,Val4);
			Color5.SetAttrs("Brush#35008000");
			FormulaData Color4 = FILLRGN(1.0,Val4,Val5);
			Color4.SetAttrs("Brush#30FF0000");
			FormulaData Color3 = FILLRGN(1.0,Val5,Val6);
			Color3.SetAttrs("Brush#2000FFFF");
			FormulaData Color2 = FILLRGN(1.0,Val6,Val7);
			Color2.SetAttrs("Brush#30D3D3D3");
			SETTEXTVISIBLE(Val7,false);
			SETTEXTVISIBLE(Val6,false);
			SETTEXTVISIBLE(Val5,false);
			SETTEXTVISIBLE(Val4,false);
			SETTEXTVISIBLE(Val3,false);
			SETTEXTVISIBLE(Val2,false);
			SETTEXTVISIBLE(Val1,false);
			// DD is the previous bar's 3-bar average of typical price and DD1 is DD one bar
			// earlier, so DD1 lags two bars behind the current bar; WD is the same shift of a
			// 15-bar average.
			FormulaData DD = REF(MA((H+L+C)/3.0,3.0),1.0); DD.Name=@"DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1.0); DD1.Name=@"DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H+L+C)/3.0,15.0),1.0); WD.Name=@"WD";
			WD.SetAttrs("Width3,ColorRed");
			// When DD equals DD1 the two bounds coincide, the gold range of scheme 2 is empty and
			// such a bar can only be red or blue.
			FormulaData PLmx = MAX(DD,DD1); PLmx.Name=@"PLmx";
			FormulaData PLmn = MIN(DD,DD1); PLmn.Name=@"PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// One brush shades DD-DD1 where DD is above DD1 and the other where it is below; where
			// the two are equal neither condition holds and that bar is not filled.
			FormulaData Fillrgn1 = FILLRGN(DD>DD1,DD,DD1);
			Fillrgn1.SetAttrs("Brush#5000FF00");
			FormulaData Fillrgn2 = FILLRGN(DD<DD1,DD,DD1);
			Fillrgn2.SetAttrs("Brush#80008000");
			// Closeup counts an unchanged close as up and CloseDn is its strict complement, so
			// each bar with a numeric previous close falls into exactly one of them.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1.0); Closeup.Name=@"Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1.0); CloseDn.Name=@"CloseDn";
			// Each coloured bar series shows the price bar only when DALDARA equals its scheme number
			// exactly; DALDARA 0, or any value other than 1, 2 or 3, leaves every AA series NaN and no
			// bar is coloured.
			FormulaData AA1 = IF(this.DALDARA==1.0 & Long<Short & Closeup,STOCK,double.NaN); AA1.Name=@"AA1";
			// In every scheme an up or unchanged close gets a white brush and a down close a brush
			// in the series colour; red marks the lower case, blue the upper and gold the range
			// between.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Reading the conditions as 1 and 0, red needs Short met and Long not; Long and Short
			// both met, or neither, counts as Long>=Short and is blue.
			FormulaData AA2 = IF(this.DALDARA==1.0 & Long<Short & CloseDn,STOCK,double.NaN); AA2.Name=@"AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF(this.DALDARA==1.0 & Long>=Short & Closeup,STOCK,double.NaN); AA3.Name=@"AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(this.DALDARA==1.0 & Long>=Short & CloseDn,STOCK,double.NaN); AA4.Name=@"AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF(this.DALDARA==2.0 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name=@"AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(this.DALDARA==2.0 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name=@"AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close exactly on PLmx is blue, since the upper test is >=.
			FormulaData AA7 = IF(this.DALDARA==2.0 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name=@"AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(this.DALDARA==2.0 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name=@"AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(this.DALDARA==2.0 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name=@"AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(this.DALDARA==2.0 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name=@"AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Scheme 3 uses the lower and higher of Tenkan and Kijun the same way, and a close
			// exactly on MnTK, below MxTK, is gold.
			FormulaData AA11 = IF(this.DALDARA==3.0 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA11.Name=@"AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(this.DALDARA==3.0 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA12.Name=@"AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close exactly on MxTK is blue, as with PLmx in scheme 2.
			FormulaData AA13 = IF(this.DALDARA==3.0 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA13.Name=@"AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(this.DALDARA==3.0 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name=@"AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(this.DALDARA==3.0 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name=@"AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(this.DALDARA==3.0 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name=@"AA16";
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
			// Long, Short, Total and the Ichimoku-style lines are not in this array; they reach
			// the result only through the Val lines, the fills and the AA bar series.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,Color7,Color6,Color5,Color4,Color3,Color2,DD,DD1,WD,Fillrgn1,Fillrgn2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}
		/// <summary>
		/// Returns the same fixed name on every call, whatever the parameter values.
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
		/// <summary>
		/// Run reads these fields and nothing in this class assigns them, so their values are set
		/// from outside the class; their names are the constructor's parameter names in upper case.
		/// </summary>
		public double BBN;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// PZ1 and PZ2 scale the population deviation for the inner and outer envelopes.
		/// </summary>
		public double PZ1;
		public double PZ2;
		public double DALDARA;
	}
}
