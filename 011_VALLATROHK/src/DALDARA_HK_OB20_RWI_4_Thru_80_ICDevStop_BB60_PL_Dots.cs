/*
 * Turns price bars into chart series in one call to Run, reading the inputs the constructor
 * registers. A typical-price mean over BBN bars gets two pairs of deviation bands, and a
 * seven-level ladder comes from 20-bar highs or lows offset by the mean two-bar range and its
 * deviation. Which side the ladder takes depends on a signed score for how the close, Tenkan,
 * Kijun, SenkouA and SenkouB are ordered. The local Total holds that score until the ladder is
 * built and is then rebound to a count of twenty RWI flags. DALDARA chooses which of sixteen
 * colour series may hold STOCK rather than NaN.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Inputs live in the public fields, and every output is built inside Run from the provider it
	/// is handed. Apart from base.DataProvider, Run keeps no computed series on the instance, so
	/// each call starts over from DP's bars.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_RWI_4_Thru_80_ICDevStop_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Bar count for the typical-price mean MID and for the close deviation that spaces both
		/// band pairs. It is registered with default 60, between 10 and 100.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Deviation multiplier for HL and LL. Its range of 0.8–3 overlaps PZ2's range of 1.8–4, so
		/// with PZ1 at 2.5 and PZ2 at 2 the HL2/LL2 pair lies inside HL/LL rather than outside it.
		/// </summary>
		public double PZ1;
		public double PZ2;
		/// <summary>
		/// Lookback for Tenkan's high-low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for Kijun. It is also the bar delay applied to SenkouA and SenkouB, half of
		/// SenkouB's window, and how far ahead Chikou reads the close. With the default of 26,
		/// SenkouB spans 52 bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar. Any other value makes Chikou the close KIJUNPERIOD
		/// bars later, through REF with a negative offset.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects the colour rule. Run compares it with == against whole numbers only, so a
		/// fractional value such as 2.5 matches no branch and all sixteen colour series stay NaN,
		/// as they do for 0.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven inputs in the order shown. Each call gives a name, a default and two
		/// bounds. All seven are typed Double, so periods and the selector arrive as doubles.
		/// </summary>
		public DALDARA_HK_OB20_RWI_4_Thru_80_ICDevStop_BB60_PL_Dots()
		{
			// BBN defaults to 60 within 10 to 100. The two band multipliers that follow default to
			// 1 and 2.
			base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			// Chikou_Plt is registered from 0 to 1 with default 0, so Chikou is NaN unless the
			// user raises it.
			base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			// DALDARA runs 0–23. Values 1 to 21 choose an RWI rule, 22 the pivot zone, and 23 the
			// Tenkan/Kijun zone.
			base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
			
		}
	
		/// <summary>
		/// Each local below holds one value per bar and is built from earlier locals, so a series
		/// must be declared before anything that reads it. The method ends by packing the bands,
		/// ladder levels, fills, pivot lines and colour series into the returned package.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			
			#region Setup
			
			// Set first, so the price series used below come from the bars DP supplies for this
			// run.
			base.DataProvider = DP;

			// Typical price is (H+L+C)/3, for example 10 for H 12, L 8 and C 10. MA over BBN bars
			// followed by REF by 1 means MID on bar t is the mean of bars t-60 to t-1 at the
			// default, so the current bar never feeds its own midline.
			JalveVel.Edge.Scripting.FormulaData MID = REF(MA(((H+L+C)/3),BBN),1);MID.Name = "MID";MID.SetAttrs("Width3,ColorBlue");
			// STDP of CLOSE spaces the bands around MID. With MID at 100, a deviation of 2 and PZ1
			// at 1, HL is 102 and LL is 98. The deviation window ends on the current bar, while
			// MID's window ends one bar earlier.
			JalveVel.Edge.Scripting.FormulaData HL = MID+(PZ1*STDP(CLOSE,BBN));HL.Name = "HL";HL.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData LL = MID-(PZ1*STDP(CLOSE,BBN)); LL.Name = "LL";LL.SetAttrs("Width2,ColorBlack");	
			// Same deviation scaled by PZ2. The default of 2 turns the example above into 104 and
			// 96.
			JalveVel.Edge.Scripting.FormulaData HL2 = MID+(PZ2*STDP(CLOSE,BBN));HL2.Name = "HL2";HL2.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData LL2 = MID-(PZ2*STDP(CLOSE,BBN));LL2.Name = "LL2";LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars, so highs up to
			// 110 and lows down to 100 give 105. Kijun below uses the same rule over KIJUNPERIOD
			// bars.
			JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;Tenkan.Name = "Tenkan";Tenkan.SetAttrs("ColorCyan");
			JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;Kijun.Name = "Kijun";Kijun.SetAttrs("ColorMagenta");
			// IF picks a value per bar. With CHIKOU_PLT at 0 every value is NaN. Otherwise REF
			// with a negative offset takes the close KIJUNPERIOD bars ahead, so the last
			// KIJUNPERIOD bars have no later close to show.
			JalveVel.Edge.Scripting.FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));	Chikou.Name = "Chikou";Chikou.SetAttrs("ColorBlack");
			
			// Average of Tenkan and Kijun, delayed KIJUNPERIOD bars. At the default period, if bar
			// t-26 had Tenkan 105 and Kijun 103, SenkouA on bar t is 104.
			JalveVel.Edge.Scripting.FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);SenkouA.Name = "SenkouA";SenkouA.SetAttrs("colorBlue");
			// High-low midpoint over twice KIJUNPERIOD bars, delayed by KIJUNPERIOD. At the
			// default, a 52-bar high of 120 and low of 96 give 108, placed 26 bars later.
			JalveVel.Edge.Scripting.FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);SenkouB.Name = "SenkouB";SenkouB.SetAttrs("Colorred");
			
			// Lower and higher of Tenkan and Kijun on each bar. The DALDARA 23 colour rules sort
			// the close against these two edges.
			JalveVel.Edge.Scripting.FormulaData MnTK = MIN(Tenkan,Kijun);MnTK.Name = "MnTK";
			JalveVel.Edge.Scripting.FormulaData MxTK = MAX(Tenkan,Kijun);MxTK.Name = "MxTK";
			JalveVel.Edge.Scripting.FormulaData BLTK = Tenkan>=Kijun; BLTK.Name="BLTK";		
			JalveVel.Edge.Scripting.FormulaData BRTK = Tenkan<Kijun; BRTK.Name="BRTK";
			
			
			// The ranking below compares five series, SMA1 through SMA5, which are the close,
			// Tenkan, Kijun, SenkouA and SenkouB in that order. So SMA1 > SMA2 reads as close
			// above Tenkan.
			JalveVel.Edge.Scripting.FormulaData SMA1 = CLOSE;SMA1.Name = "SMA1";
			JalveVel.Edge.Scripting.FormulaData SMA2 = Tenkan.Clone();SMA2.Name = "SMA2";
			JalveVel.Edge.Scripting.FormulaData SMA3 = Kijun.Clone();SMA3.Name = "SMA3";
			JalveVel.Edge.Scripting.FormulaData SMA4 = SenkouA.Clone();SMA4.Name = "SMA4";
			JalveVel.Edge.Scripting.FormulaData SMA5 = SenkouB.Clone();SMA5.Name = "SMA5";
			
			#endregion
			#region Dbl Inequality (original design)
			
			// Each rule here is one full strict ordering of SMA1–SMA5 and yields its score on bars
			// where every comparison holds, else 0. P10 is the order SMA1 > SMA2 > SMA3 > SMA4 >
			// SMA5, and M10 is its exact reverse at -10. Rules with different orderings can't hold
			// on the same bar. Any tie between two of the series makes every rule false, so tied
			// bars score 0.
			JalveVel.Edge.Scripting.FormulaData P10 = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)),10,0); P10.Name = "P10";
			JalveVel.Edge.Scripting.FormulaData Con9A = IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)),9,0); Con9A.Name = "Con9A";
			JalveVel.Edge.Scripting.FormulaData Con9B = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)),9,0); Con9B.Name = "Con9B";
			JalveVel.Edge.Scripting.FormulaData Con9C = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)),9,0); Con9C.Name = "Con9C";
			JalveVel.Edge.Scripting.FormulaData Con9D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)),9,0); Con9D.Name = "Con9D";
			// Each score-9 rule is the P10 order with one neighbouring pair swapped:
			// SenkouA/SenkouB in Con9A, Tenkan/Kijun in Con9B, close/Tenkan in Con9C and
			// Kijun/SenkouA in Con9D. These four exclude each other, so P9 is 9 or 0.
			JalveVel.Edge.Scripting.FormulaData P9 = Con9A + Con9B + Con9C + Con9D;P9.Name = "P9";
			
			JalveVel.Edge.Scripting.FormulaData Con8A = IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)),8,0); Con8A.Name = "Con8A";
			JalveVel.Edge.Scripting.FormulaData Con8B = IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)),8,0); Con8B.Name = "Con8B";
			JalveVel.Edge.Scripting.FormulaData Con8C = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)),8,0); Con8C.Name = "Con8C";
			// Each score-8 order swaps two separate neighbouring pairs of the P10 order. For
			// example, Con8A swaps both Tenkan/Kijun and SenkouA/SenkouB, and Con8C swaps
			// close/Tenkan and Kijun/SenkouA.
			JalveVel.Edge.Scripting.FormulaData P8 = Con8A + Con8B + Con8C;P8.Name = "P8";
			
			JalveVel.Edge.Scripting.FormulaData Con7A = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)),7,0); Con7A.Name = "Con7A";
			JalveVel.Edge.Scripting.FormulaData Con7B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)),7,0); Con7B.Name = "Con7B";
			JalveVel.Edge.Scripting.FormulaData Con7C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)),7,0); Con7C.Name = "Con7C";
			JalveVel.Edge.Scripting.FormulaData Con7D = IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)),7,0); Con7D.Name = "Con7D";
			JalveVel.Edge.Scripting.FormulaData Con7E = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)),7,0); Con7E.Name = "Con7E";
			JalveVel.Edge.Scripting.FormulaData Con7F = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)),7,0); Con7F.Name = "Con7F";
			JalveVel.Edge.Scripting.FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;P7.Name = "P7";
			
			JalveVel.Edge.Scripting.FormulaData Con6A = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)),6,0); Con6A.Name = "Con6A";
			JalveVel.Edge.Scripting.FormulaData Con6B = IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)),6,0); Con6B.Name = "Con6B";
			JalveVel.Edge.Scripting.FormulaData Con6C = IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)),6,0); Con6C.Name = "Con6C";
			JalveVel.Edge.Scripting.FormulaData Con6D = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)),6,0); Con6D.Name = "Con6D";
			JalveVel.Edge.Scripting.FormulaData Con6E = IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)),6,0); Con6E.Name = "Con6E";
			JalveVel.Edge.Scripting.FormulaData Con6F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)),6,0); Con6F.Name = "Con6F";
			JalveVel.Edge.Scripting.FormulaData Con6G = IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)),6,0); Con6G.Name = "Con6G";
			JalveVel.Edge.Scripting.FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;P6.Name = "P6";
			
			JalveVel.Edge.Scripting.FormulaData Con5A = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)),5,0); Con5A.Name = "Con5A";
			JalveVel.Edge.Scripting.FormulaData Con5B = IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)),5,0); Con5B.Name = "Con5B";
			JalveVel.Edge.Scripting.FormulaData Con5C = IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)),5,0); Con5C.Name = "Con5C";
			JalveVel.Edge.Scripting.FormulaData Con5D = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)),5,0); Con5D.Name = "Con5D";
			JalveVel.Edge.Scripting.FormulaData Con5E = IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)),5,0); Con5E.Name = "Con5E";
			JalveVel.Edge.Scripting.FormulaData Con5F = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)),5,0); Con5F.Name = "Con5F";
			JalveVel.Edge.Scripting.FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;P5.Name = "P5";
				
			JalveVel.Edge.Scripting.FormulaData Con4A = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4)),4,0); Con4A.Name = "Con4A";
			JalveVel.Edge.Scripting.FormulaData Con4B = IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)),4,0); Con4B.Name = "Con4B";
			JalveVel.Edge.Scripting.FormulaData Con4C = IF(((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)),4,0); Con4C.Name = "Con4C";
			JalveVel.Edge.Scripting.FormulaData Con4D = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)),4,0); Con4D.Name = "Con4D";
			JalveVel.Edge.Scripting.FormulaData P4 = Con4A + Con4B + Con4C + Con4D;P4.Name = "P4";
			
			JalveVel.Edge.Scripting.FormulaData Con3A = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)),3,0); Con3A.Name = "Con3A";
			JalveVel.Edge.Scripting.FormulaData Con3B = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)),3,0); Con3B.Name = "Con3B";
			JalveVel.Edge.Scripting.FormulaData Con3C = IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)),3,0); Con3C.Name = "Con3C";
			JalveVel.Edge.Scripting.FormulaData Con3D = IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)),3,0); Con3D.Name = "Con3D";
			JalveVel.Edge.Scripting.FormulaData Con3E = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)),3,0); Con3E.Name = "Con3E";
			JalveVel.Edge.Scripting.FormulaData Con3F = IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2)),3,0); Con3F.Name = "Con3F";
			JalveVel.Edge.Scripting.FormulaData Con3G = IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)),3,0); Con3G.Name = "Con3G";
			JalveVel.Edge.Scripting.FormulaData Con3H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)),3,0); Con3H.Name = "Con3H";
			JalveVel.Edge.Scripting.FormulaData Con3I = IF(((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)),3,0); Con3I.Name = "Con3I";
			JalveVel.Edge.Scripting.FormulaData Con3J = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)),3,0); Con3J.Name = "Con3J";
			JalveVel.Edge.Scripting.FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;P3.Name = "P3";
			
			JalveVel.Edge.Scripting.FormulaData Con2A = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)),2,0); Con2A.Name = "Con2A";
			JalveVel.Edge.Scripting.FormulaData Con2B = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)),2,0); Con2B.Name = "Con2B";
			JalveVel.Edge.Scripting.FormulaData Con2C = IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)),2,0); Con2C.Name = "Con2C";
			JalveVel.Edge.Scripting.FormulaData Con2D = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)),2,0); Con2D.Name = "Con2D";
			JalveVel.Edge.Scripting.FormulaData Con2E = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)),2,0); Con2E.Name = "Con2E";
			JalveVel.Edge.Scripting.FormulaData Con2F = IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)),2,0); Con2F.Name = "Con2F";	
			JalveVel.Edge.Scripting.FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;P2.Name = "P2";
			
			JalveVel.Edge.Scripting.FormulaData Con1A = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)),1,0); Con1A.Name = "Con1A";
			JalveVel.Edge.Scripting.FormulaData Con1B = IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)),1,0); Con1B.Name = "Con1B";
			JalveVel.Edge.Scripting.FormulaData Con1C = IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)),1,0); Con1C.Name = "Con1C";
			JalveVel.Edge.Scripting.FormulaData Con1D = IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)),1,0); Con1D.Name = "Con1D";
			JalveVel.Edge.Scripting.FormulaData Con1E = IF(((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)),1,0); Con1E.Name = "Con1E";
			JalveVel.Edge.Scripting.FormulaData Con1F = IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)),1,0); Con1F.Name = "Con1F";
			JalveVel.Edge.Scripting.FormulaData Con1G = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5)),1,0); Con1G.Name = "Con1G";
			JalveVel.Edge.Scripting.FormulaData Con1H = IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)),1,0); Con1H.Name = "Con1H";
			JalveVel.Edge.Scripting.FormulaData Con1I = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)),1,0); Con1I.Name = "Con1I";	
			JalveVel.Edge.Scripting.FormulaData Con1J = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)),1,0); Con1J.Name = "Con1J";
			JalveVel.Edge.Scripting.FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G +	Con1H + Con1I + Con1J; P1.Name = "P1";
			
			JalveVel.Edge.Scripting.FormulaData ConM1A = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)),-1,0); ConM1A.Name = "ConM1A";
			JalveVel.Edge.Scripting.FormulaData ConM1B = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)),-1,0); ConM1B.Name = "ConM1B";
			JalveVel.Edge.Scripting.FormulaData ConM1C = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)),-1,0); ConM1C.Name = "ConM1C";
			JalveVel.Edge.Scripting.FormulaData ConM1D = IF(((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)),-1,0); ConM1D.Name = "ConM1D";
			JalveVel.Edge.Scripting.FormulaData ConM1E = IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)),-1,0); ConM1E.Name = "ConM1E";
			JalveVel.Edge.Scripting.FormulaData ConM1F = IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1)),-1,0); ConM1F.Name = "ConM1F";
			JalveVel.Edge.Scripting.FormulaData ConM1G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)),-1,0); ConM1G.Name = "ConM1G";
			JalveVel.Edge.Scripting.FormulaData ConM1H = IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)),-1,0); ConM1H.Name = "ConM1H";
			JalveVel.Edge.Scripting.FormulaData ConM1I = IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)),-1,0); ConM1I.Name = "ConM1I";
			JalveVel.Edge.Scripting.FormulaData ConM1J = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)),-1,0); ConM1J.Name = "ConM1J";	
			JalveVel.Edge.Scripting.FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;	M1.Name = "M1";	
			
			JalveVel.Edge.Scripting.FormulaData ConM2A = IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)),-2,0); ConM2A.Name = "ConM2A";
			JalveVel.Edge.Scripting.FormulaData ConM2B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)),-2,0); ConM2B.Name = "ConM2B";
			JalveVel.Edge.Scripting.FormulaData ConM2C = IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)),-2,0); ConM2C.Name = "ConM2C";
			JalveVel.Edge.Scripting.FormulaData ConM2D = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)),-2,0); ConM2D.Name = "ConM2D";
			JalveVel.Edge.Scripting.FormulaData ConM2E = IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)),-2,0); ConM2E.Name = "ConM2E";
			JalveVel.Edge.Scripting.FormulaData ConM2F = IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)),-2,0); ConM2F.Name = "ConM2F";	
			JalveVel.Edge.Scripting.FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;	M2.Name = "M2";
			
			JalveVel.Edge.Scripting.FormulaData ConM3A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4)),-3,0); ConM3A.Name = "ConM3A";
			JalveVel.Edge.Scripting.FormulaData ConM3B = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)),-3,0); ConM3B.Name = "ConM3B";
			JalveVel.Edge.Scripting.FormulaData ConM3C = IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)),-3,0); ConM3C.Name = "ConM3C";
			JalveVel.Edge.Scripting.FormulaData ConM3D = IF(((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)),-3,0); ConM3D.Name = "ConM3D";
			JalveVel.Edge.Scripting.FormulaData ConM3E = IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)),-3,0); ConM3E.Name = "ConM3E";
			JalveVel.Edge.Scripting.FormulaData ConM3F = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)),-3,0); ConM3F.Name = "ConM3F";
			JalveVel.Edge.Scripting.FormulaData ConM3G = IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)),-3,0); ConM3G.Name = "ConM3G";
			JalveVel.Edge.Scripting.FormulaData ConM3H = IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)),-3,0); ConM3H.Name = "ConM3H";
			JalveVel.Edge.Scripting.FormulaData ConM3I = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)),-3,0); ConM3I.Name = "ConM3I";
			JalveVel.Edge.Scripting.FormulaData ConM3J = IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)),-3,0); ConM3J.Name = "ConM3J";	
			JalveVel.Edge.Scripting.FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;	M3.Name = "M3";
		
			JalveVel.Edge.Scripting.FormulaData ConM4A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)),-4,0); ConM4A.Name = "ConM4A";
			JalveVel.Edge.Scripting.FormulaData ConM4B = IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2)),-4,0); ConM4B.Name = "ConM4B";
			JalveVel.Edge.Scripting.FormulaData ConM4C = IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)),-4,0); ConM4C.Name = "ConM4C";
			JalveVel.Edge.Scripting.FormulaData ConM4D = IF(((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)),-4,0); ConM4D.Name = "ConM4D";
			JalveVel.Edge.Scripting.FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
			
			JalveVel.Edge.Scripting.FormulaData ConM5A = IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)),-5,0); ConM5A.Name = "ConM5A";
			JalveVel.Edge.Scripting.FormulaData ConM5B = IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)),-5,0); ConM5B.Name = "ConM5B";
			JalveVel.Edge.Scripting.FormulaData ConM5C = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)),-5,0); ConM5C.Name = "ConM5C";
			JalveVel.Edge.Scripting.FormulaData ConM5D = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)),-5,0); ConM5D.Name = "ConM5D";
			JalveVel.Edge.Scripting.FormulaData ConM5E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)),-5,0); ConM5E.Name = "ConM5E";
			JalveVel.Edge.Scripting.FormulaData ConM5F = IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)),-5,0); ConM5F.Name = "ConM5F";	
			JalveVel.Edge.Scripting.FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
			
			JalveVel.Edge.Scripting.FormulaData ConM6A = IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)),-6,0); ConM6A.Name = "ConM6A";
			JalveVel.Edge.Scripting.FormulaData ConM6B = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)),-6,0); ConM6B.Name = "ConM6B";
			JalveVel.Edge.Scripting.FormulaData ConM6C = IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)),-6,0); ConM6C.Name = "ConM6C";
			JalveVel.Edge.Scripting.FormulaData ConM6D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)),-6,0); ConM6D.Name = "ConM6D";
			JalveVel.Edge.Scripting.FormulaData ConM6E = IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)),-6,0); ConM6E.Name = "ConM6E";
			JalveVel.Edge.Scripting.FormulaData ConM6F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)),-6,0); ConM6F.Name = "ConM6F";	
			JalveVel.Edge.Scripting.FormulaData ConM6G = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)),-6,0); ConM6G.Name = "ConM6G";	
			JalveVel.Edge.Scripting.FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
			
			JalveVel.Edge.Scripting.FormulaData ConM7A = IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)),-7,0); ConM7A.Name = "ConM7A";
			JalveVel.Edge.Scripting.FormulaData ConM7B = IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)),-7,0); ConM7B.Name = "ConM7B";
			JalveVel.Edge.Scripting.FormulaData ConM7C = IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)),-7,0); ConM7C.Name = "ConM7C";
			JalveVel.Edge.Scripting.FormulaData ConM7D = IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)),-7,0); ConM7D.Name = "ConM7D";
			JalveVel.Edge.Scripting.FormulaData ConM7E = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)),-7,0); ConM7E.Name = "ConM7E";
			JalveVel.Edge.Scripting.FormulaData ConM7F = IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)),-7,0); ConM7F.Name = "ConM7F";	
			JalveVel.Edge.Scripting.FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
			
			JalveVel.Edge.Scripting.FormulaData ConM8A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)),-8,0); ConM8A.Name = "ConM8A";
			JalveVel.Edge.Scripting.FormulaData ConM8B = IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)),-8,0); ConM8B.Name = "ConM8B";
			JalveVel.Edge.Scripting.FormulaData ConM8C = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)),-8,0); ConM8C.Name = "ConM8C";
			JalveVel.Edge.Scripting.FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
			
			// Each score -9 rule is the reverse of a score-9 order, ConM9D for instance being
			// Con9A read backwards, so reversing every comparison flips the sign. The three -8
			// rules mirror the three score-8 orders in the same way.
			JalveVel.Edge.Scripting.FormulaData ConM9A = IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)),-9,0); ConM9A.Name = "ConM9A";
			JalveVel.Edge.Scripting.FormulaData ConM9B = IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)),-9,0); ConM9B.Name = "ConM9B";
			JalveVel.Edge.Scripting.FormulaData ConM9C = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)),-9,0); ConM9C.Name = "ConM9C";
			JalveVel.Edge.Scripting.FormulaData ConM9D = IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)),-9,0); ConM9D.Name = "ConM9D";
			JalveVel.Edge.Scripting.FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
			
			// Score -10 for the reverse of P10, with SenkouB above SenkouA above Kijun above
			// Tenkan above the close.
			JalveVel.Edge.Scripting.FormulaData M10 = IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)),-10,0); M10.Name = "M10";
			// Sum of all group totals. With close 105, Tenkan 104, Kijun 103, SenkouB 101 and
			// SenkouA 100, only Con9A holds, so Total is 9. This score picks the ladder side below
			// before the local is reused for the RWI count.
			JalveVel.Edge.Scripting.FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// The ordering score one bar back.
			JalveVel.Edge.Scripting.FormulaData RT = REF(Total,1);RT.Name = "RT";	RT.SetAttrs("width2,ColorBlue");		
			
			// HHV(H,2) - LLV(L,2) is the range of the current and previous bar taken together.
			// Highs of 12 and 11 with lows of 9 and 10 give 12 - 9 = 3. AVTR averages that range
			// over 20 bars, and SD below measures its spread over the same 20 bars.
			JalveVel.Edge.Scripting.FormulaData AVTR = MA((HHV(H,2) - LLV(L,2)),20); //Session Average True Range
			AVTR.Name = "AVTR";
			JalveVel.Edge.Scripting.FormulaData SD = STD((HHV(H,2) - LLV(L,2)),20); //Session True Range Standard Deviation
			SD.Name = "SD";
			
			// Bull ladder: each level is the 20-bar highest of the high less AVTR, shifted by
			// whole SD steps. Because SD is not negative, BLV7 ≤ BLV6 ≤ … ≤ BLV1 on every bar.
			// With AVTR steady at 4, SD steady at 1 and a 20-bar high of 110, BLV7 is 103, BLV4 is
			// 106 and BLV1 is 109.
			JalveVel.Edge.Scripting.FormulaData BLV7			= HHV(H-AVTR-3*SD,20);BLV7.Name = "BLV7";
			// The bear ladder mirrors it from the 20-bar lowest of the low plus AVTR, so BrV7 ≥
			// BrV6 ≥ … ≥ BrV1. With a 20-bar low of 90 and the same AVTR and SD, BrV7 is 97, BrV4
			// is 94 and BrV1 is 91.
			JalveVel.Edge.Scripting.FormulaData BrV7			= LLV(L+AVTR+3*SD,20);BrV7.Name = "BrV7";
			JalveVel.Edge.Scripting.FormulaData BLV6			= HHV(H-AVTR-2*SD,20);BLV6.Name = "BLV6"; 
			JalveVel.Edge.Scripting.FormulaData BrV6			= LLV(L+AVTR+2*SD,20);BrV6.Name = "BrV6";
			JalveVel.Edge.Scripting.FormulaData BLV5			= HHV(H-AVTR-SD,20);BLV5.Name = "BLV5";
			JalveVel.Edge.Scripting.FormulaData BrV5			= LLV(L+AVTR+SD,20);BrV5.Name = "BrV5";
			JalveVel.Edge.Scripting.FormulaData BLV4			= HHV(H-AVTR,20);BLV4.Name = "BLV4";
			JalveVel.Edge.Scripting.FormulaData BrV4			= LLV(L+AVTR,20);BrV4.Name = "BrV4"; 
			JalveVel.Edge.Scripting.FormulaData BLV3			= HHV(H-AVTR+SD,20);BLV3.Name = "BLV3";
			JalveVel.Edge.Scripting.FormulaData BrV3			= LLV(L+AVTR-SD,20);BrV3.Name = "BrV3";
			JalveVel.Edge.Scripting.FormulaData BLV2			= HHV(H-AVTR+2*SD,20);BLV2.Name = "BLV2"; 
			JalveVel.Edge.Scripting.FormulaData BrV2			= LLV(L+AVTR-2*SD,20);BrV2.Name = "BrV2";
			JalveVel.Edge.Scripting.FormulaData BLV1			= HHV(H-AVTR+3*SD,20);BLV1.Name = "BLV1";
			JalveVel.Edge.Scripting.FormulaData BrV1			= LLV(L+AVTR-3*SD,20);BrV1.Name = "BrV1";
			
			// Total here is still the ordering score. Scores of zero or above, ties included, take
			// the bull level, and negative scores take the bear one. On a bar scoring -3 with the
			// numbers above, Val7 is 97 instead of 103, and the whole ladder flips sides whenever
			// the score's sign changes.
			JalveVel.Edge.Scripting.FormulaData Val7			= IF((Total >= 0),BLV7,BrV7);Val7.Name = "Val7";Val7.SetAttrs("ColorBlack");
			JalveVel.Edge.Scripting.FormulaData Val6			= IF((Total >= 0),BLV6,BrV6);Val6.Name = "Val6";Val6.SetAttrs("ColorBlue");
			JalveVel.Edge.Scripting.FormulaData Val5			= IF((Total >= 0),BLV5,BrV5);Val5.Name = "Val5";Val5.SetAttrs("ColorCyan");
			JalveVel.Edge.Scripting.FormulaData Val4			= IF((Total >= 0),BLV4,BrV4);Val4.Name = "Val4";Val4.SetAttrs("ColorRed");
			JalveVel.Edge.Scripting.FormulaData Val3			= IF((Total >= 0),BLV3,BrV3);Val3.Name = "Val3";Val3.SetAttrs("ColorGreen");
			JalveVel.Edge.Scripting.FormulaData Val2			= IF((Total >= 0),BLV2,BrV2);Val2.Name = "Val2";Val2.SetAttrs("ColorLime");
			JalveVel.Edge.Scripting.FormulaData Val1			= IF((Total >= 0),BLV1,BrV1);Val1.Name = "Val1";Val1.SetAttrs("ColorGold");
			
			// Each fill spans two neighbouring levels, and because the levels are ordered, the six
			// regions stack from Val1 to Val7 without overlap. The first argument is the constant
			// 1, where rgnPL_up and rgnPL_dn pass a comparison, so these fills don't switch on and
			// off by bar.
			JalveVel.Edge.Scripting.FormulaData rgn6			= FILLRGN(1,	Val1,	Val2);				rgn6.SetAttrs("Brush#45FFD700");
			JalveVel.Edge.Scripting.FormulaData rgn5			= FILLRGN(1,	Val2,	Val3);				rgn5.SetAttrs("Brush#55ADFF2F");
			JalveVel.Edge.Scripting.FormulaData rgn4			= FILLRGN(1,	Val3,	Val4);				rgn4.SetAttrs("Brush#35008000");
			JalveVel.Edge.Scripting.FormulaData rgn3			= FILLRGN(1,	Val4,	Val5);				rgn3.SetAttrs("Brush#30FF0000");
			JalveVel.Edge.Scripting.FormulaData rgn2			= FILLRGN(1,	Val5,	Val6);				rgn2.SetAttrs("Brush#2000FFFF");
			JalveVel.Edge.Scripting.FormulaData rgn1			= FILLRGN(1,	Val6,	Val7);				rgn1.SetAttrs("Brush#30D3D3D3");	
			
			SETTEXTVISIBLE(Val7,false);	SETTEXTVISIBLE(Val6,false);
			SETTEXTVISIBLE(Val5,false);	SETTEXTVISIBLE(Val4,false);
			SETTEXTVISIBLE(Val3,false);	SETTEXTVISIBLE(Val2,false);
			SETTEXTVISIBLE(Val1,false);
		
			// Pivot line: the 3-bar typical-price mean ending on the previous bar, so DD on bar t
			// averages bars t-3 to t-1.
			JalveVel.Edge.Scripting.FormulaData DD = REF(MA(((H+L+C)/3),3),1);DD.Name = "DD";DD.SetAttrs("Width2,ColorDarkGreen");
			// DD one bar earlier, which is the 3-bar mean ending at bar t-2. Together with DD it
			// gives the two edges of the pivot zone.
			JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD,1);DD1.Name = "DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
			// Same construction over 15 bars. WD is returned with the other series, but none of
			// the colour rules reads it.
			JalveVel.Edge.Scripting.FormulaData WD = REF(MA(((H+L+C)/3),15),1);WD.Name = "WD";WD.SetAttrs("Width3,ColorRed");
		    // PLmx and PLmn are the upper and lower edges of the two-bar pivot zone that DALDARA 22
		    // tests the close against.
		    JalveVel.Edge.Scripting.FormulaData PLmx = MAX(DD,DD1);PLmx.Name = "PLmx";
		    JalveVel.Edge.Scripting.FormulaData PLmn = MIN(DD,DD1);PLmn.Name = "PLmn";		
			SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
			// Fills between DD and DD1 with one brush when DD is above DD1 and another when it is
			// below. When the two are equal, neither condition holds and that bar gets no pivot
			// fill.
			JalveVel.Edge.Scripting.FormulaData rgnPL_up		= FILLRGN(DD>DD1,	DD,	DD1);			rgnPL_up.SetAttrs("Brush#5000FF00");
			JalveVel.Edge.Scripting.FormulaData rgnPL_dn		= FILLRGN(DD<DD1,	DD,	DD1);			rgnPL_dn.SetAttrs("Brush#80008000");	
		
			#endregion
			#region RWI
			
			// Twenty RWI_H/RWI_L pairs over the windows 2–4 and 4–8, then in steps of 4 up to
			// 76–80. The flags A1–A20 below follow the same order, so A1 belongs to the 2–4 window
			// and A20 to 76–80.
			JalveVel.Edge.Scripting.FormulaData RWIH1 = RWI_H(2,4);RWIH1.Name = "RWIH1";RWIH1.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL1 = RWI_L(2,4);RWIL1.Name = "RWIL1";RWIL1.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH2 = RWI_H(4,8);RWIH2.Name = "RWIH2";RWIH2.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL2 = RWI_L(4,8);RWIL2.Name = "RWIL2";RWIL2.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH3 = RWI_H(8,12);RWIH3.Name = "RWIH3";RWIH3.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL3 = RWI_L(8,12);RWIL3.Name = "RWIL3";RWIL3.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH4 = RWI_H(12,16);RWIH4.Name = "RWIH4";RWIH4.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL4 = RWI_L(12,16);RWIL4.Name = "RWIL4";RWIL4.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH5 = RWI_H(16,20);RWIH5.Name = "RWIH5";RWIH5.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL5 = RWI_L(16,20);RWIL5.Name = "RWIL5";RWIL5.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH6 = RWI_H(20,24);RWIH6.Name = "RWIH6";RWIH6.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL6 = RWI_L(20,24);RWIL6.Name = "RWIL6";RWIL6.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH7 = RWI_H(24,28);RWIH7.Name = "RWIH7";RWIH7.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL7 = RWI_L(24,28);RWIL7.Name = "RWIL7";RWIL7.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH8 = RWI_H(28,32);RWIH8.Name = "RWIH8";RWIH8.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL8 = RWI_L(28,32);RWIL8.Name = "RWIL8";RWIL8.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH9 = RWI_H(32,36);RWIH9.Name = "RWIH9";RWIH9.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL9 = RWI_L(32,36);RWIL9.Name = "RWIL9";RWIL9.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH10 = RWI_H(36,40);RWIH10.Name = "RWIH10";RWIH10.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL10 = RWI_L(36,40);RWIL10.Name = "RWIL10";RWIL10.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH11 = RWI_H(40,44);RWIH11.Name = "RWIH11";RWIH11.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL11 = RWI_L(40,44);RWIL11.Name = "RWIL11";RWIL11.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH12 = RWI_H(44,48);RWIH12.Name = "RWIH12";RWIH12.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL12 = RWI_L(44,48);RWIL12.Name = "RWIL12";RWIL12.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH13 = RWI_H(48,52);RWIH13.Name = "RWIH13";RWIH13.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL13 = RWI_L(48,52);RWIL13.Name = "RWIL13";RWIL13.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH14 = RWI_H(52,56);RWIH14.Name = "RWIH14";RWIH14.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL14 = RWI_L(52,56);RWIL14.Name = "RWIL14";RWIL14.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH15 = RWI_H(56,60);RWIH15.Name = "RWIH15";RWIH15.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL15 = RWI_L(56,60);RWIL15.Name = "RWIL15";RWIL15.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH16 = RWI_H(60,64);RWIH16.Name = "RWIH16";RWIH16.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL16 = RWI_L(60,64);RWIL16.Name = "RWIL16";RWIL16.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH17 = RWI_H(64,68);RWIH17.Name = "RWIH17";RWIH17.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL17 = RWI_L(64,68);RWIL17.Name = "RWIL17";RWIL17.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH18 = RWI_H(68,72);RWIH18.Name = "RWIH18";RWIH18.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL18 = RWI_L(68,72);RWIL18.Name = "RWIL18";RWIL18.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH19 = RWI_H(72,76);RWIH19.Name = "RWIH19";RWIH19.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL19 = RWI_L(72,76);RWIL19.Name = "RWIL19";RWIL19.SetAttrs("colorred");
			JalveVel.Edge.Scripting.FormulaData RWIH20 = RWI_H(76,80);RWIH20.Name = "RWIH20";RWIH20.SetAttrs("colorblue");
			JalveVel.Edge.Scripting.FormulaData RWIL20 = RWI_L(76,80);RWIL20.Name = "RWIL20";RWIL20.SetAttrs("colorred");
	
			// Each flag is 1 when the high reading is at or above the low reading, else 0, so an
			// equal pair counts on the high side.
			JalveVel.Edge.Scripting.FormulaData A1 = IF(RWIH1 >= RWIL1,1,0); A1.Name = "A1";
			JalveVel.Edge.Scripting.FormulaData A2 = IF(RWIH2 >= RWIL2,1,0); A2.Name = "A2";
			JalveVel.Edge.Scripting.FormulaData A3 = IF(RWIH3 >= RWIL3,1,0); A3.Name = "A3";
			JalveVel.Edge.Scripting.FormulaData A4 = IF(RWIH4 >= RWIL4,1,0); A4.Name = "A4";
			JalveVel.Edge.Scripting.FormulaData A5 = IF(RWIH5 >= RWIL5,1,0); A5.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData A6 = IF(RWIH6 >= RWIL6,1,0); A6.Name = "A6";
			JalveVel.Edge.Scripting.FormulaData A7 = IF(RWIH7 >= RWIL7,1,0); A7.Name = "A7";
			JalveVel.Edge.Scripting.FormulaData A8 = IF(RWIH8 >= RWIL8,1,0); A8.Name = "A8";
			JalveVel.Edge.Scripting.FormulaData A9 = IF(RWIH9 >= RWIL9,1,0); A9.Name = "A9";
			JalveVel.Edge.Scripting.FormulaData A10 = IF(RWIH10 >= RWIL10,1,0); A10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData A11 = IF(RWIH11 >= RWIL11,1,0); A11.Name = "A11";
			JalveVel.Edge.Scripting.FormulaData A12 = IF(RWIH12 >= RWIL12,1,0); A12.Name = "A12";
			JalveVel.Edge.Scripting.FormulaData A13 = IF(RWIH13 >= RWIL13,1,0); A13.Name = "A13";
			JalveVel.Edge.Scripting.FormulaData A14 = IF(RWIH14 >= RWIL14,1,0); A14.Name = "A14";
			JalveVel.Edge.Scripting.FormulaData A15 = IF(RWIH15 >= RWIL15,1,0); A15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData A16 = IF(RWIH16 >= RWIL16,1,0); A16.Name = "A16";
			JalveVel.Edge.Scripting.FormulaData A17 = IF(RWIH17 >= RWIL17,1,0); A17.Name = "A17";
			JalveVel.Edge.Scripting.FormulaData A18 = IF(RWIH18 >= RWIL18,1,0); A18.Name = "A18";
			JalveVel.Edge.Scripting.FormulaData A19 = IF(RWIH19 >= RWIL19,1,0); A19.Name = "A19";
			JalveVel.Edge.Scripting.FormulaData A20 = IF(RWIH20 >= RWIL20,1,0); A20.Name = "A20";
			#endregion
			#region RWI Filters
			
			// Rebinding the local Total to the RWI flag count leaves Val1–Val7, already built from
			// the ordering score, as they were. From here Total is the number of windows whose
			// flag is 1, from 0 to 20. Moving the ladder code below this line would feed it the
			// count, which is never negative and would keep the ladder on the bull side.
			Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData TotalA    = MA(Total,5);TotalA.Name = "TotalA";TotalA.SetAttrs("Width3,ColorRed");
			
			// An unchanged close counts as up, while CloseDn needs a strictly lower close. So on
			// each bar with a previous close exactly one of the two is set, and each colour rule
			// splits its bars between two series.
			JalveVel.Edge.Scripting.FormulaData Closeup	= CLOSE >= REF(CLOSE,1);Closeup.Name = "Closeup";
			JalveVel.Edge.Scripting.FormulaData CloseDn 	= CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";
			
			// DALDARA picks the signal. A value of 1 compares the window count with the previous bar.
			// Values 2 to 21 read flag A(DALDARA-1), so DALDARA 2 uses the 2–4 window and DALDARA 21 the 76–80
			// window. The default of 2 is therefore the shortest window. DALDARA 0 matches no branch,
			// so every RWI colour series stays NaN, as it also does for 22 and 23. In the 1–21
			// branches, AA1 and AA2 mark a falling count or a down flag, and AA3 and AA4 mark a
			// rising count or an up flag.
			JalveVel.Edge.Scripting.FormulaData AA1 = IF((DALDARA==1) & (Total < REF(Total,1)) & (Closeup),STOCK,
						IF((DALDARA==2) & (A1 == 0) & (Closeup),STOCK,
						IF((DALDARA==3) & (A2 == 0) & (Closeup),STOCK,
						IF((DALDARA==4) & (A3 == 0) & (Closeup),STOCK,
						IF((DALDARA==5) & (A4 == 0) & (Closeup),STOCK,
						IF((DALDARA==6) & (A5 == 0) & (Closeup),STOCK,
						IF((DALDARA==7) & (A6 == 0) & (Closeup),STOCK,
						IF((DALDARA==8) & (A7 == 0) & (Closeup),STOCK,
						IF((DALDARA==9) & (A8 == 0) & (Closeup),STOCK,
						IF((DALDARA==10) & (A9 == 0) & (Closeup),STOCK,
						IF((DALDARA==11) & (A10 == 0) & (Closeup),STOCK,
						IF((DALDARA==12) & (A11 == 0) & (Closeup),STOCK,
						IF((DALDARA==13) & (A12 == 0) & (Closeup),STOCK,
						IF((DALDARA==14) & (A13 == 0) & (Closeup),STOCK,
						IF((DALDARA==15) & (A14 == 0) & (Closeup),STOCK,
						IF((DALDARA==16) & (A15 == 0) & (Closeup),STOCK,
						IF((DALDARA==17) & (A16 == 0) & (Closeup),STOCK,
						IF((DALDARA==18) & (A17 == 0) & (Closeup),STOCK,
						IF((DALDARA==19) & (A18 == 0) & (Closeup),STOCK,
						IF((DALDARA==20) & (A19 == 0) & (Closeup),STOCK,
						IF((DALDARA==21) & (A20 == 0) & (Closeup),STOCK,double.NaN)))))))))))))))))))));
			// AA1 and AA2 share the DarkRed colour and differ only in brush: White for up closes
			// and DarkRed for down closes. AA3 and AA4 pair up the same way in blue.
			AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			
			// Same branches as AA1, but with CloseDn. For DALDARA 1–21, on bars where the flags,
			// the count and the previous close are defined, the flag or count test and the close
			// direction each have two cases. Each such bar therefore lands in exactly one of
			// AA1–AA4.
			JalveVel.Edge.Scripting.FormulaData AA2 = IF((DALDARA==1) & (Total < REF(Total,1)) & (CloseDn),STOCK,
						IF((DALDARA==2) & (A1 == 0) & (CloseDn),STOCK,
						IF((DALDARA==3) & (A2 == 0) & (CloseDn),STOCK,
						IF((DALDARA==4) & (A3 == 0) & (CloseDn),STOCK,
						IF((DALDARA==5) & (A4 == 0) & (CloseDn),STOCK,
						IF((DALDARA==6) & (A5 == 0) & (CloseDn),STOCK,
						IF((DALDARA==7) & (A6 == 0) & (CloseDn),STOCK,
						IF((DALDARA==8) & (A7 == 0) & (CloseDn),STOCK,
						IF((DALDARA==9) & (A8 == 0) & (CloseDn),STOCK,
						IF((DALDARA==10) & (A9 == 0) & (CloseDn),STOCK,
						IF((DALDARA==11) & (A10 == 0) & (CloseDn),STOCK,
						IF((DALDARA==12) & (A11 == 0) & (CloseDn),STOCK,					
						IF((DALDARA==13) & (A12 == 0) & (CloseDn),STOCK,
						IF((DALDARA==14) & (A13 == 0) & (CloseDn),STOCK,
						IF((DALDARA==15) & (A14 == 0) & (CloseDn),STOCK,
						IF((DALDARA==16) & (A15 == 0) & (CloseDn),STOCK,
						IF((DALDARA==17) & (A16 == 0) & (CloseDn),STOCK,
						IF((DALDARA==18) & (A17 == 0) & (CloseDn),STOCK,
						IF((DALDARA==19) & (A18 == 0) & (CloseDn),STOCK,
						IF((DALDARA==20) & (A19 == 0) & (CloseDn),STOCK,
						IF((DALDARA==21) & (A20 == 0) & (CloseDn),STOCK,double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
			// For DALDARA 1 an unchanged count counts as rising, matching the ">=" below.
			JalveVel.Edge.Scripting.FormulaData AA3 = IF((DALDARA==1) & (Total >= REF(Total,1)) & (Closeup),STOCK,
						IF((DALDARA==2) & (A1 == 1) & (Closeup),STOCK,
						IF((DALDARA==3) & (A2 == 1) & (Closeup),STOCK,
						IF((DALDARA==4) & (A3 == 1) & (Closeup),STOCK,
						IF((DALDARA==5) & (A4 == 1) & (Closeup),STOCK,
						IF((DALDARA==6) & (A5 == 1) & (Closeup),STOCK,
						IF((DALDARA==7) & (A6 == 1) & (Closeup),STOCK,
						IF((DALDARA==8) & (A7 == 1) & (Closeup),STOCK,
						IF((DALDARA==9) & (A8 == 1) & (Closeup),STOCK,
						IF((DALDARA==10) & (A9 == 1) & (Closeup),STOCK,
						IF((DALDARA==11) & (A10 == 1) & (Closeup),STOCK,
						IF((DALDARA==12) & (A11 == 1) & (Closeup),STOCK,					
						IF((DALDARA==13) & (A12 == 1) & (Closeup),STOCK,
						IF((DALDARA==14) & (A13 == 1) & (Closeup),STOCK,
						IF((DALDARA==15) & (A14 == 1) & (Closeup),STOCK,
						IF((DALDARA==16) & (A15 == 1) & (Closeup),STOCK,
						IF((DALDARA==17) & (A16 == 1) & (Closeup),STOCK,
						IF((DALDARA==18) & (A17 == 1) & (Closeup),STOCK,
						IF((DALDARA==19) & (A18 == 1) & (Closeup),STOCK,
						IF((DALDARA==20) & (A19 == 1) & (Closeup),STOCK,
						IF((DALDARA==21) & (A20 == 1) & (Closeup),STOCK,double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			// Example: DALDARA 5 reads A4, the 12–16 window. With A4 at 1 and a close below the
			// previous one, only AA4 holds STOCK on that bar. With DALDARA 1, a count of 12 after
			// 14 and a down close picks AA2 instead.
			JalveVel.Edge.Scripting.FormulaData AA4 = IF((DALDARA==1) & (Total >= REF(Total,1)) & (CloseDn),STOCK,
						IF((DALDARA==2) & (A1 == 1) & (CloseDn),STOCK,
						IF((DALDARA==3) & (A2 == 1) & (CloseDn),STOCK,
						IF((DALDARA==4) & (A3 == 1) & (CloseDn),STOCK,
						IF((DALDARA==5) & (A4 == 1) & (CloseDn),STOCK,
						IF((DALDARA==6) & (A5 == 1) & (CloseDn),STOCK,
						IF((DALDARA==7) & (A6 == 1) & (CloseDn),STOCK,
						IF((DALDARA==8) & (A7 == 1) & (CloseDn),STOCK,
						IF((DALDARA==9) & (A8 == 1) & (CloseDn),STOCK,
						IF((DALDARA==10) & (A9 == 1) & (CloseDn),STOCK,
						IF((DALDARA==11) & (A10 == 1) & (CloseDn),STOCK,
						IF((DALDARA==12) & (A11 == 1) & (CloseDn),STOCK,					
						IF((DALDARA==13) & (A12 == 1) & (CloseDn),STOCK,
						IF((DALDARA==14) & (A13 == 1) & (CloseDn),STOCK,
						IF((DALDARA==15) & (A14 == 1) & (CloseDn),STOCK,
						IF((DALDARA==16) & (A15 == 1) & (CloseDn),STOCK,
						IF((DALDARA==17) & (A16 == 1) & (CloseDn),STOCK,
						IF((DALDARA==18) & (A17 == 1) & (CloseDn),STOCK,
						IF((DALDARA==19) & (A18 == 1) & (CloseDn),STOCK,
						IF((DALDARA==20) & (A19 == 1) & (CloseDn),STOCK,
						IF((DALDARA==21) & (A20 == 1) & (CloseDn),STOCK,double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// DALDARA 22 colours by where the close sits against the pivot zone: below PLmn is red, at
			// or above PLmx is blue, and inside (or on PLmn) is gold.
			JalveVel.Edge.Scripting.FormulaData AA5 = IF((DALDARA==22) & (CLOSE < PLmn) & (Closeup),STOCK,double.NaN);
			// When DD equals DD1, PLmn equals PLmx and the gold bucket is empty. With both at 100,
			// a close of 99.5 is red and a close of 100 is blue.
			AA5.Name = "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			JalveVel.Edge.Scripting.FormulaData AA6 = IF((DALDARA==22) & (CLOSE < PLmn) & (CloseDn),STOCK,double.NaN);
			AA6.Name = "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// With DD 101 and DD1 99 the zone runs from 99 to 101. A close of 98 goes to AA5 or
			// AA6, 100 goes to AA9 or AA10, and 101 goes to AA7 or AA8, depending on the close
			// direction.
			JalveVel.Edge.Scripting.FormulaData AA7 = IF((DALDARA==22) & (CLOSE >= PLmx) & (Closeup),STOCK,double.NaN);
			AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			JalveVel.Edge.Scripting.FormulaData AA8 = IF((DALDARA==22) & (CLOSE >= PLmx) & (CloseDn),STOCK,double.NaN);
			AA8.Name = "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// A close exactly on PLmn, below PLmx, is gold.
			JalveVel.Edge.Scripting.FormulaData AA9 = IF((DALDARA==22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup),STOCK,double.NaN);
			AA9.Name = "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			JalveVel.Edge.Scripting.FormulaData AA10 = IF((DALDARA==22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn),STOCK,double.NaN);
			AA10.Name = "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 uses the same three buckets against the lower and higher of Tenkan and Kijun.
			// A close exactly on MnTK, below MxTK, is gold.
			JalveVel.Edge.Scripting.FormulaData AA11 = IF((DALDARA==23) & (CLOSE < MnTK) & (Closeup),STOCK,double.NaN);
			// Example with Tenkan 105 and Kijun 103: a close of 102 is red, 104 is gold and 105 is
			// blue. If Tenkan equals Kijun, MnTK equals MxTK and no bar is gold.
			AA11.Name = "AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			JalveVel.Edge.Scripting.FormulaData AA12 = IF((DALDARA==23) & (CLOSE < MnTK) & (CloseDn),STOCK,double.NaN);
			AA12.Name = "AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			JalveVel.Edge.Scripting.FormulaData AA13 = IF((DALDARA==23) & (CLOSE >= MxTK) & (Closeup),STOCK,double.NaN);
			AA13.Name = "AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			JalveVel.Edge.Scripting.FormulaData AA14 = IF((DALDARA==23) & (CLOSE >= MxTK) & (CloseDn),STOCK,double.NaN);
			AA14.Name = "AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			JalveVel.Edge.Scripting.FormulaData AA15 = IF((DALDARA==23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (Closeup),STOCK,double.NaN);
			AA15.Name = "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			JalveVel.Edge.Scripting.FormulaData AA16 = IF((DALDARA==23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn),STOCK,double.NaN);
			AA16.Name = "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	
			SETTEXTVISIBLE(AA1, false);SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16, false);

			// The package carries 39 series in this order: the five bands, the seven ladder levels
			// and their six fills, the three pivot lines and two pivot fills, then AA1–AA16. The
			// empty string is passed as the package's second argument.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { 	MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, rgn6, rgn5, rgn4, rgn3, rgn2, rgn1, DD, DD1, WD, rgnPL_up, rgnPL_dn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16},"");
			#endregion
				
		}

		/// <summary>
		/// Display name for the formula. Description below is an empty string.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
