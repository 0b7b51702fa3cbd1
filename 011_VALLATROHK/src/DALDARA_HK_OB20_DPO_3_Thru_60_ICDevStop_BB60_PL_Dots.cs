/*
 * Builds a chart overlay from one price history. It draws deviation bands around a shifted average
 * of typical price. It scores how the close and four midpoint lines are ordered, and that score
 * picks the side on which a seven-line volatility fan and its six filled regions are drawn. Twenty
 * detrended-close flags, a short two-line ribbon and the Tenkan/Kijun pair then feed bar-painting
 * rules, one of which is chosen by the DALDARA parameter. The constructor registers the parameters
 * and Run builds every series in one pass, so the order of statements in Run matters wherever a
 * variable is reassigned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class whose public double fields are the parameter values read by Run. The
	/// constructor declares the matching parameters, apart from letter case, and Run turns the data
	/// provider into the package of plotted series.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_DPO_3_Thru_60_ICDevStop_BB60_PL_Dots: FormulaBase 
	{ 

		/// <summary>
		/// Window length for both the typical-price average and the close deviation behind the
		/// bands. It is declared with a range of 10 to 100 and a default of 60.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier for the inner band pair. With the defaults of 1 and 2, the outer pair is
		/// twice as far from the mid line as the inner pair.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer band pair, HL2 and LL2.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Window for the highest-high and lowest-low midpoint named Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for the Kijun midpoint. It is also the shift applied to SenkouA and SenkouB and
		/// the look-ahead used for Chikou. SenkouB uses twice this window, so the default of 26
		/// gives 52 bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Run only tests this field against zero. Zero makes Chikou all NaN, and any other value
		/// makes it the close KIJUNPERIOD bars later.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Selects which bar-painting rule is active. The value is compared with == against whole
		/// numbers, so only exact values from 1 to 23 select a rule.
		/// </summary>
		public double DALDARA; 

		/// <summary>
		/// Registers the seven parameters in the same order as the fields above, each with its
		/// default, minimum and maximum.
		/// </summary>
		public DALDARA_HK_OB20_DPO_3_Thru_60_ICDevStop_BB60_PL_Dots()
		{ 
			// Each AddParam gives the name, default, minimum and maximum in that order. DALDARA runs 0
			// to 23 to cover every rule tested in Run.
			AddParam("BBN","60","10","100","",FormulaParamType.Double); 
			AddParam("Pz1","1",".8","3","",FormulaParamType.Double); 
			AddParam("Pz2","2","1.8","4","",FormulaParamType.Double); 
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double); 
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double); 
			// Declared from 0 to 1, but Run tests it only with == 0, so any nonzero value shows
			// Chikou.
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double); 
			AddParam("DALDARA","2","0","23","",FormulaParamType.Double); 
		} 

		/// <summary>
		/// Builds every series from the provider in one pass and returns the plotted ones. Con is
		/// reused for two different scores partway through, so statements that read it cannot be
		/// moved across that reassignment.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) 
		{ 
			// Stored first so that H, L, C, CLOSE and the other price series used below are drawn
			// from this provider.
			DataProvider = DP; 

			// Typical price (H+L+C)/3 is averaged over BBN bars and then taken from the previous
			// bar. The mid line on a bar therefore ends one bar before it: with BBN 60 it covers
			// the 60 bars ending at the prior bar.
			var MidBB = REF(MA((H + L + C) / 3,BBN),1); 
			MidBB.Name = "MID"; 
			MidBB.SetAttrs("Width3,ColorBlue"); 

			// The band offset is the population deviation of CLOSE over BBN bars on the current
			// bar. For example, MidBB 100, deviation 2 and PZ1 1 give HL 102 and LL 98. PZ2 2
			// gives HL2 104 and LL2 96.
			var BBP1 = MidBB + PZ1 * STDP(CLOSE,BBN); 
			BBP1.Name = "HL"; 
			BBP1.SetAttrs("Width2,ColorBlack"); 
	
			var BBM1 = MidBB - PZ1 * STDP(CLOSE,BBN); 
			BBM1.Name = "LL"; 
			BBM1.SetAttrs("Width2,ColorBlack"); 

			var BBP2 = MidBB + PZ2 * STDP(CLOSE,BBN); 
			BBP2.Name = "HL2"; 
			BBP2.SetAttrs("Width2,ColorBlack"); 
	
			var BBM2 = MidBB - PZ2 * STDP(CLOSE,BBN); 
			BBM2.Name = "LL2"; 
			BBM2.SetAttrs("Width2,ColorBlack"); 

			SETTEXTVISIBLE(MidBB,false); 
			SETTEXTVISIBLE(BBP1,false); 
			SETTEXTVISIBLE(BBM1,false); 
			SETTEXTVISIBLE(BBP2,false); 
			SETTEXTVISIBLE(BBM2,false); 

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. For example, a
			// 9-bar high of 110 and low of 90 give 100.
			var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; 
			Tenkan.Name = "Tenkan"; 
			Tenkan.SetAttrs("ColorCyan"); 

			// Same midpoint over KIJUNPERIOD bars. Tenkan and Kijun together set the gold zone for
			// DALDARA 23.
			var Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; 
			Kijun.Name = "Kijun"; 
			Kijun.SetAttrs("ColorMagenta"); 

			// A negative REF reads forward, so when shown this is the close KIJUNPERIOD bars after
			// the current one.
			var Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD)); 
			Chikou.Name = "Chikou"; 
			Chikou.SetAttrs("ColorBlack"); 

			// Average of Tenkan and Kijun as it stood KIJUNPERIOD bars earlier.
			var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); 
			SenkouA.Name = "SenkouA"; 
			SenkouA.SetAttrs("colorBlue"); 

			// Midpoint over twice the Kijun window, shifted back by KIJUNPERIOD. With 26, it is
			// the 52-bar high/low midpoint from 26 bars ago.
			var SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); 
			SenkouB.Name = "SenkouB"; 
			SenkouB.SetAttrs("Colorred"); 

			// Lower and upper of Tenkan and Kijun on each bar. Only the DALDARA 23 rules read
			// them.
			var MnTK = MIN(Tenkan,Kijun); 
			MnTK.Name = "MnTK"; 

			var MxTK = MAX(Tenkan,Kijun); 
			MxTK.Name = "MxTK"; 

			var BLTK = Tenkan >= Kijun; 
			BLTK.Name = "BLTK";
 
			var BRTK = Tenkan < Kijun; 
			BRTK.Name = "BRTK"; 

			// Fixed positions for the ordering test: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun,
			// SMA4 SenkouA and SMA5 SenkouB. Every Con condition below compares only these five.
			var SMA1 = CLOSE; 
			SMA1.Name = "SMA1"; 

			var SMA2 = Tenkan.Clone(); 
			SMA2.Name = "SMA2"; 

			var SMA3 = Kijun.Clone(); 
			SMA3.Name = "SMA3"; 

			var SMA4 = SenkouA.Clone(); 
			SMA4.Name = "SMA4"; 

			var SMA5 = SenkouB.Clone(); 
			SMA5.Name = "SMA5"; 

			// Each condition requires one full strict order of the five series and yields its
			// score, or 0 otherwise. This one, close above Tenkan above Kijun above SenkouA above
			// SenkouB, scores 10. For example, 105 > 104 > 103 > 102 > 101 gives P10 = 10. Two
			// different full orders cannot hold on the same bar.
			var Con10A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0); 
			Con10A.Name = "P10"; 
	
			var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0); 
			Con9A.Name = "Con9A"; 
	
			var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9,0);
			Con9B.Name = "Con9B"; 
	
			var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9,0); 
			Con9C.Name = "Con9C"; 
	
			var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9,0); 
			Con9D.Name = "Con9D"; 
	
			// Group totals add the members' scores. Since the members describe different full
			// orders, a group is either 0 or its single score.
			var Con9 = Con9A+Con9B+Con9C+Con9D; 
			Con9.Name = "P9"; 
	
			var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,8,0);
			Con8A.Name = "Con8A"; 
	
			var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8,0);
			Con8B.Name = "Con8B"; 
	
			var  Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,8,0); 
			Con8C.Name = "Con8C"; 
	
			var Con8 = Con8A+Con8B+Con8C; 
			Con8.Name = "P8"; 
	
			var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7,0); 
			Con7A.Name = "Con7A"; 
	
			var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7,0);
			Con7B.Name = "Con7B"; 
	
			var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7,0);
			Con7C.Name = "Con7C"; 

			var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7,0); 
			Con7D.Name = "Con7D"; 
	
			var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7,0); 
			Con7E.Name = "Con7E"; 
	
			var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7,0); 
			Con7F.Name = "Con7F"; 
		
			var Con7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F ; 
			Con7.Name = "P7"; 
	
			var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6,0); 
			Con6A.Name = "Con6A"; 
	
			var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6,0);
			Con6B.Name = "Con6B"; 
	
			var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6,0);
			Con6C.Name = "Con6C"; 
	
			var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6,0);
			Con6D.Name = "Con6D"; 
	
			var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6,0);
			Con6E.Name = "Con6E"; 
	
			var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6,0);
			Con6F.Name = "Con6F"; 
	
			var  Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6,0); 
			Con6G.Name = "Con6G"; 
	
			var Con6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G ; 
			Con6.Name = "P6"; 
	
			var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5,0);
			Con5A.Name = "Con5A"; 
	
			var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5,0);
			Con5B.Name = "Con5B"; 
	
			var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5,0);
			Con5C.Name = "Con5C"; 
	
			var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5,0);
			Con5D.Name = "Con5D"; 
	
			var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5,0);
			Con5E.Name = "Con5E"; 
	
			var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5,0);
			Con5F.Name = "Con5F"; 
	
			var Con5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; 
			Con5.Name = "P5"; 
	
			var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4,0);
			Con4A.Name = "Con4A"; 
	
			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4,0);
			Con4B.Name = "Con4B"; 
	
			var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4,0);
			Con4C.Name = "Con4C"; 
	
			var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4,0);
			Con4D.Name = "Con4D"; 
	
			var Con4 = Con4A+Con4B+Con4C+Con4D ; 
			Con4.Name = "P4"; 
	
			var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3,0);
			Con3A.Name = "Con3A"; 
	
			var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3,0);
			Con3B.Name = "Con3B"; 
	
			var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3,0);
			Con3C.Name = "Con3C"; 
	
			var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,3,0);
			Con3D.Name = "Con3D"; 
	
			var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,3,0);
			Con3E.Name = "Con3E"; 
	
			var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2,3,0);
			Con3F.Name = "Con3F"; 
	
			var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,3,0);
			Con3G.Name = "Con3G"; 
	
			var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,3,0);
			Con3H.Name = "Con3H"; 
	
			var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,3,0);
			Con3I.Name = "Con3I"; 
	
			var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,3,0);
			Con3J.Name = "Con3J"; 
	
			var Con3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; 
			Con3.Name = "P3"; 
	
			var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2,0);
			Con2A.Name = "Con2A"; 
	
			var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2,0);
			Con2B.Name = "Con2B"; 
	
			var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2,0);
			Con2C.Name = "Con2C"; 
	
			var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2,0);
			Con2D.Name = "Con2D"; 
	
			var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,2,0);
			Con2E.Name = "Con2E"; 
	
			var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,2,0);
			Con2F.Name = "Con2F"; 
	
			var Con2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; 
			Con2.Name = "P2"; 
	
			var	Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1,0); 
			Con1A.Name = "Con1A"; 
	
			var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1,0); 
			Con1B.Name = "Con1B"; 
	
			var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1,0); 
			Con1C.Name = "Con1C"; 
	
			var  Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1,0); 
			Con1D.Name = "Con1D"; 
	
			var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,1,0); 
			Con1E.Name = "Con1E"; 
	
			var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,1,0); 
			Con1F.Name = "Con1F"; 
	
			var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5,1,0); 
			Con1G.Name = "Con1G"; 
	
			var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,1,0); 
			Con1H.Name = "Con1H"; 
	
			var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,1,0);
			Con1I.Name = "Con1I"; 
	
			var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,1,0);
			Con1J.Name = "Con1J"; 
	
			var Con1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; 
			Con1.Name = "P1"; 

			// The negative groups follow the same scheme from -1 to -10. In total, 57 positive and
			// 57 negative conditions are listed, so at least six of the 120 possible orders match
			// none and score 0.
			var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,-1,0); 
			ConM1A.Name = "ConM1A"; 

			var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,-1,0); 
			ConM1B.Name = "ConM1B"; 

			var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-1,0); 
			ConM1C.Name = "ConM1C"; 

			var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,-1,0); 
			ConM1D.Name = "ConM1D"; 

			var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-1,0); 
			ConM1E.Name = "ConM1E"; 

			var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1,-1,0); 
			ConM1F.Name = "ConM1F"; 

			var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-1,0); 
			ConM1G.Name = "ConM1G"; 

			var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-1,0); 
			ConM1H.Name = "ConM1H"; 

			var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-1,0); 
			ConM1I.Name = "ConM1I"; 

			var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,-1,0); 
			ConM1J.Name = "ConM1J"; 

			var ConM1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; 
			ConM1.Name = "M1"; 

			var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,-2,0); 
			ConM2A.Name = "ConM2A"; 

			var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-2,0); 
			ConM2B.Name = "ConM2B"; 

			var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-2,0); 
			ConM2C.Name = "ConM2C"; 

			var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-2,0); 
			ConM2D.Name = "ConM2D"; 

			var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,-2,0); 
			ConM2E.Name = "ConM2E"; 

			var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-2,0); 
			ConM2F.Name = "ConM2F"; 

			var ConM2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; 
			ConM2.Name = "M2"; 

			var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,-3,0); 
			ConM3A.Name = "ConM3A"; 

			var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-3,0); 
			ConM3B.Name = "ConM3B"; 

			var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,-3,0); 
			ConM3C.Name = "ConM3C"; 

			var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-3,0); 
			ConM3D.Name = "ConM3D"; 

			var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-3,0); 
			ConM3E.Name = "ConM3E"; 

			var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,-3,0); 
			ConM3F.Name = "ConM3F"; 

			var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-3,0); 
			ConM3G.Name = "ConM3G"; 

			var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-3,0); 
			ConM3H.Name = "ConM3H"; 

			var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-3,0); 
			ConM3I.Name = "ConM3I"; 

			var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-3,0); 
			ConM3J.Name = "ConM3J"; 

			var ConM3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; 
			ConM3.Name = "M3"; 

			var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-4,0); 
			ConM4A.Name = "ConM4A"; 

			var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4,0); 
			ConM4B.Name = "ConM4B"; 

			var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4,0); 
			ConM4C.Name = "ConM4C"; 

			var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-4,0); 
			ConM4D.Name = "ConM4D"; 

			var ConM4 = ConM4A+ConM4B+ConM4C+ConM4D; 
			ConM4.Name = "M4"; 

			var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-5,0); 
			ConM5A.Name = "ConM5A"; 

			var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5,0); 
			ConM5B.Name = "ConM5B"; 

			var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-5,0); 
			ConM5C.Name = "ConM5C"; 

			var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-5,0); 
			ConM5D.Name = "ConM5D"; 

			var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-5,0); 
			ConM5E.Name = "ConM5E"; 

			var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-5,0); 
			ConM5F.Name = "ConM5F"; 

			var ConM5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; 
			ConM5.Name = "M5"; 

			var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6,0); 
			ConM6A.Name = "ConM6A"; 

			var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-6,0); 
			ConM6B.Name = "ConM6B"; 

			var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-6,0); 
			ConM6C.Name = "ConM6C"; 

			var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-6,0); 
			ConM6D.Name = "ConM6D"; 

			var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-6,0); 
			ConM6E.Name = "ConM6E"; 

			var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-6,0); 
			ConM6F.Name = "ConM6F"; 

			var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-6,0); 
			ConM6G.Name = "ConM6G"; 

			var ConM6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; 
			ConM6.Name = "M6"; 

			var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-7,0); 
			ConM7A.Name = "ConM7A"; 

			var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-7,0); 
			ConM7B.Name = "ConM7B"; 

			var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-7,0); 
			ConM7C.Name = "ConM7C"; 

			var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-7,0); 
			ConM7D.Name = "ConM7D"; 

			var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-7,0); 
			ConM7E.Name = "ConM7E"; 

			var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-7,0); 
			ConM7F.Name = "ConM7F"; 

			var ConM7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; 
			ConM7.Name = "M7"; 

			var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-8,0); 
			ConM8A.Name = "ConM8A"; 

			var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-8,0); 
			ConM8B.Name = "ConM8B"; 

			var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-8,0); 
			ConM8C.Name = "ConM8C"; 

			var ConM8 = ConM8A+ConM8B+ConM8C; 
			ConM8.Name = "M8"; 

			var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-9,0); 
			ConM9A.Name = "ConM9A"; 

			var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9,0); 
			ConM9B.Name = "ConM9B"; 

			var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9,0); 
			ConM9C.Name = "ConM9C"; 

			var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-9,0); 
			ConM9D.Name = "ConM9D"; 

			var ConM9 = ConM9A+ConM9B+ConM9C+ConM9D; 
			ConM9.Name = "M9"; 

			// The exact reverse of P10, with SenkouB highest and the close lowest.
			var ConM10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-10,0); 
			ConM10.Name = "M10"; 
	
			// Sum of every group, giving the score of the order that holds on this bar. Every
			// comparison is strict, so any tie between two of the five series makes each condition
			// false and Total 0. For example, close equal to Tenkan gives 0.
			var Con = Con1+Con2+Con3+Con4+Con5+Con6+Con7+Con8+Con9+Con10A+ConM10+ConM9+ConM8+ConM7+ConM6+ConM5+ConM4+ConM3+ConM2+ConM1; 
			Con.Name = "Total"; 
			Con.SetAttrs("Width2,ColorBlack"); 
	
			// Total as it was on the previous bar.
			var ConB = REF(Con,1); 
			ConB.Name = "RT"; 
			ConB.SetAttrs("width2,ColorBlue");
			 
			//Rainbow
			var AVTR = MA(HHV(H,2)-LLV(L,2),20); 
			AVTR.Name = "AVTR"; 
	
			var SD = STD(HHV(H,2)-LLV(L,2),20); 
			SD.Name = "SD"; 
	
			// Bull-side levels take the 20-bar highest of the high minus AVTR, offset by multiples
			// of SD from +3 down to -3. With H 110, AVTR 4 and SD 1, the inputs run from 103 for
			// BLV7 through 106 for BLV4 to 109 for BLV1, so Val7 is the lowest bull line.
			var BLV7 = HHV(H-AVTR-3*SD,20); 
			BLV7.Name = "BLV7";
 
			// Bear-side levels mirror this with the 20-bar lowest of the low plus AVTR. With L 90,
			// AVTR 4 and SD 1, the inputs run from 97 for BRV7 to 91 for BRV1, so Val7 is the
			// highest bear line.
			var BRV7 = LLV(L+AVTR+3*SD,20); 
			BRV7.Name = "BrV7"; 
	
			var BLV6 = HHV(H-AVTR-2*SD,20); 
			BLV6.Name = "BLV6"; 
	
			var BRV6 = LLV(L+AVTR+2*SD,20); 
			BRV6.Name = "BrV6"; 
	
			var BLV5 = HHV(H-AVTR-1*SD,20); 
			BLV5.Name = "BLV5"; 
	
			var BRV5 = LLV(L+AVTR+1*SD,20); 
			BRV5.Name = "BrV5"; 
	
			var BLV4 = HHV(H-AVTR,20); 
			BLV4.Name = "BLV4"; 

			var BRV4 = LLV(L+AVTR,20); 
			BRV4.Name = "BrV4"; 
	
			var BLV3 = HHV(H-AVTR+1*SD,20); 
			BLV3.Name = "BLV3"; 
	
			var BRV3 = LLV(L+AVTR-1*SD,20); 
			BRV3.Name = "BrV3"; 
	
			var BLV2 = HHV(H-AVTR+2*SD,20); 
			BLV2.Name = "BLV2"; 
	
			var BRV2 = LLV(L+AVTR-2*SD,20); 
			BRV2.Name = "BrV2"; 

			var BLV1 = HHV(H-AVTR+3*SD,20); 
			BLV1.Name = "BLV1"; 
	
			var BRV1 = LLV(L+AVTR-3*SD,20); 
			BRV1.Name = "BrV1"; 
	
			// A score of zero counts as bullish. That covers ties and unscored orders, which are
			// drawn from the BLV side.
			var Val7 = IF(Con >= 0,BLV7,BRV7); 
			Val7.Name = "Val7"; 
			Val7.SetAttrs("ColorBlack"); 
	
			var Val6 = IF(Con >= 0,BLV6,BRV6); 
			Val6.Name = "Val6";
			Val6.SetAttrs("ColorBlue"); 
	
			var Val5 = IF(Con >= 0,BLV5,BRV5); 
			Val5.Name = "Val5"; 
			Val5.SetAttrs("ColorCyan"); 
	
			var Val4 = IF(Con >= 0,BLV4,BRV4); 
			Val4.Name = "Val4"; 
			Val4.SetAttrs("ColorRed"); 

			var Val3 = IF(Con >= 0,BLV3,BRV3); 
			Val3.Name = "Val3"; 
			Val3.SetAttrs("ColorGreen"); 
	
			var Val2 = IF(Con >= 0,BLV2,BRV2); 
			Val2.Name = "Val2"; 
			Val2.SetAttrs("ColorLime"); 
	
			var Val1 = IF(Con >= 0,BLV1,BRV1); 
			Val1.Name = "Val1"; 
			Val1.SetAttrs("ColorGold"); 
	
			// A condition of 1 fills on every bar between each adjacent pair of Val lines. The six
			// regions span Val1 to Val7 in order, so moving a Val line reshapes two regions.
			var RGN7 = FILLRGN(1,Val1,Val2); 
			RGN7.SetAttrs("Brush#45FFD700"); 
			
			var RGN6 = FILLRGN(1,Val2,Val3); 
			RGN6.SetAttrs("Brush#55ADFF2F"); 

			var RGN5 = FILLRGN(1,Val3,Val4);
			RGN5.SetAttrs("Brush#35008000"); 

			var RGN4 = FILLRGN(1,Val4,Val5);
			RGN4.SetAttrs("Brush#30FF0000"); 
	
			var RGN3 = FILLRGN(1,Val5,Val6);
			RGN3.SetAttrs("Brush#2000FFFF"); 

			var RGN2 = FILLRGN(1,Val6,Val7);
			RGN2.SetAttrs("Brush#30D3D3D3"); 

	
			SETTEXTVISIBLE(Val7,false); 
			SETTEXTVISIBLE(Val6,false); 
			SETTEXTVISIBLE(Val5,false); 
			SETTEXTVISIBLE(Val4,false); 
			SETTEXTVISIBLE(Val3,false); 
			SETTEXTVISIBLE(Val2,false); 
			SETTEXTVISIBLE(Val1,false); 
	
			//PainBars 
			var DD = REF(MA((H + L + C) / 3,3),1); 
			DD.Name = "DD"; 
			DD.SetAttrs("Width2,ColorDarkGreen"); 
	
			var DD1 = REF(DD,1); 
			DD1.Name = "DD1"; 
			DD1.SetAttrs("Width2,ColorDarkGreen"); 

			// The same shifted average over 15 bars. It is plotted, but no rule below reads it.
			var WD = REF(MA((H + L + C) / 3,15),1); 
			WD.Name = "WD"; 
			WD.SetAttrs("Width3,ColorRed"); 
	
			// PLmx and PLmn are the upper and lower edges of the DD/DD1 ribbon on each bar, and
			// the DALDARA 22 rules test the close against them.
			var PLmx = MAX(DD,DD1); 
			PLmx.Name = "PLmx"; 
	
			var PLmn = MIN(DD,DD1); 
			PLmn.Name = "PLmn"; 
	
			SETTEXTVISIBLE(DD,false); 
			SETTEXTVISIBLE(DD1,false); 
			SETTEXTVISIBLE(WD,false); 

			// The ribbon is filled in one brush while DD rises and in another while it falls. When
			// DD equals DD1, neither region is filled.
			var TBRN = FILLRGN(DD>DD1,DD,DD1); 
			TBRN.SetAttrs("Brush#5000FF00"); 
	
			var TLRN = FILLRGN(DD<DD1,DD,DD1); 
			TLRN.SetAttrs("Brush#80008000"); 
	
			// Each DPO subtracts an average of close over 3k bars, taken floor(3k/2)+1 bars back,
			// from the current close. For k = 1 that is a 3-bar average 2 bars back.
			var DPO1 = C - REF(MA(CLOSE,3),2); 
			DPO1.Name = "DPO1"; 
	
			var DPO2 = C - REF(MA(CLOSE,6),4); 
			DPO2.Name = "DPO2"; 
	
			var DPO3 = C - REF(MA(CLOSE,9),5);
			DPO3.Name = "DPO3"; 
	
			var DPO4 = C - REF(MA(CLOSE,12),7); 
			DPO4.Name = "DPO4"; 
	
			var DPO5 = C - REF(MA(CLOSE,15),8); 
			DPO5.Name = "DPO5"; 
	
			var DPO6 = C - REF(MA(CLOSE,18),10); 
			DPO6.Name = "DPO6"; 
	
			var DPO7 = C - REF(MA(CLOSE,21),11); 
			DPO7.Name = "DPO7"; 
	
			var DPO8 = C - REF(MA(CLOSE,24),13); 
			DPO8.Name = "DPO8"; 
	
			var DPO9 = C - REF(MA(CLOSE,27),14); 
			DPO9.Name = "DPO9"; 
	
			var DPO10 = C - REF(MA(CLOSE,30),16); 
			DPO10.Name = "DPO10"; 
	
			var DPO11 = C - REF(MA(CLOSE,33),17);
			DPO11.Name = "DPO11"; 
	
			var DPO12 = C - REF(MA(CLOSE,36),19);
			DPO12.Name = "DPO12"; 
	
			var DPO13 = C - REF(MA(CLOSE,39),20); 
			DPO13.Name = "DPO13"; 
	
			var DPO14 = C - REF(MA(CLOSE,42),22); 
			DPO14.Name = "DPO14"; 
	
			var DPO15 = C - REF(MA(CLOSE,45),23); 
			DPO15.Name = "DPO15"; 
	
			var DPO16 = C - REF(MA(CLOSE,48),25); 
			DPO16.Name = "DPO16"; 
	
			var DPO17 = C - REF(MA(CLOSE,51),26); 
			DPO17.Name = "DPO17"; 
	
			var DPO18 = C - REF(MA(CLOSE,54),28); 
			DPO18.Name = "DPO18"; 
	
			var DPO19 = C - REF(MA(CLOSE,57),29); 
			DPO19.Name = "DPO19"; 
	
			// The longest window, a 60-bar average taken 31 bars back, matching 60/2 + 1 = 31.
			var DPO20 = C - REF(MA(CLOSE,60),31); 
			DPO20.Name = "DPO20"; 
	
			// A zero DPO counts as 1, so each flag is 1 when the close is at or above its shifted
			// average and 0 otherwise.
			var Ass1 = IF(DPO1 >= 0, 1, 0); 
			Ass1.Name = "A1"; 
	
			var Ass2 = IF(DPO2 >= 0, 1, 0); 
			Ass2.Name = "A2"; 
	
			var Ass3 = IF(DPO3 >= 0, 1, 0); 
			Ass3.Name = "A3"; 
	
			var Ass4 = IF(DPO4 >= 0, 1, 0); 
			Ass4.Name = "A4";

			var Ass5 = IF(DPO5 >= 0, 1, 0); 
			Ass5.Name = "A5";
 
			var  Ass6 = IF(DPO6 >= 0, 1, 0); 
			Ass6.Name = "A6"; 
 
			var Ass7 = IF(DPO7 >= 0, 1, 0); 
			Ass7.Name = "A7";
 
			var Ass8 = IF(DPO8 >= 0, 1, 0); 
			Ass8.Name = "A8"; 

			var Ass9 = IF(DPO9 >= 0, 1, 0); 
			Ass9.Name = "A9";
 
			var Ass10 = IF(DPO10 >= 0, 1, 0); 
			Ass10.Name = "A10"; 
	
			var Ass11 = IF(DPO11 >= 0, 1, 0); 
			Ass11.Name = "A11"; 
	
			var Ass12 = IF(DPO12 >= 0, 1, 0); 
			Ass12.Name = "A12"; 
	
			var Ass13 = IF(DPO13 >= 0, 1, 0); 
			Ass13.Name = "A13"; 
	
			var Ass14 = IF(DPO14 >= 0, 1, 0); 
			Ass14.Name = "A14"; 
	
			var  Ass15 = IF(DPO15 >= 0, 1, 0); 
			Ass15.Name = "A15"; 
	
			var Ass16 = IF(DPO16 >= 0, 1, 0); 
			Ass16.Name = "A16"; 
	
			var Ass17 = IF(DPO17 >= 0, 1, 0); 
			Ass17.Name = "A17";

			var Ass18 = IF(DPO18 >= 0, 1, 0); 
			Ass18.Name = "A18";
 
			var Ass19 = IF(DPO19 >= 0, 1, 0); 
			Ass19.Name = "A19"; 

			var Ass20 = IF(DPO20 >= 0, 1, 0); 
			Ass20.Name = "A20"; 
	
			// Con is reassigned here from the cloud score to a count of non-negative DPO values,
			// from 0 to 20. The Val1 to Val7 lines above must stay above this line because they
			// read the cloud score. Every use of Con below, including the DALDARA == 1 bar colouring,
			// sees the DPO count.
			Con = Ass1+Ass2+Ass3+Ass4+Ass5+Ass6+Ass7+Ass8+Ass9+Ass10+Ass11+Ass12+Ass13+Ass14+Ass15+Ass16+Ass17+Ass18+Ass19+Ass20; 
			Con.Name = "Total"; 
			Con.SetAttrs("Width3,ColorBlack"); 
	
			// Five-bar average of the DPO count. It is not part of the returned package.
			var ConAMA = MA(Con,5); 
			ConAMA.Name = "TotalA"; 
			ConAMA.SetAttrs("Width3,ColorRed"); 
	
			// Closeup includes an unchanged close, and CloseDn is its exact opposite, so each bar
			// with a prior close falls into one of the two.
			var Closeup = CLOSE >= REF(CLOSE,1); 
			Closeup.Name = "Closeup"; 
	
			var CloseDn = CLOSE < REF(CLOSE,1); 
			CloseDn.Name = "CloseDn"; 
	
			// DALDARA picks the colouring rule. 1 compares the DPO count with the previous bar. 2 to
			// 21 use flag A(DALDARA-1). 22 uses the DD/DD1 ribbon. 23 uses the Tenkan/Kijun pair. Any
			// other value leaves these four series NaN, so no bar is painted by them. A1 to A20
			// are 0 or 1, so comparing them with == 0 and == 1 covers every bar.
			var Ass01 = IF(DALDARA == 1 & Con < REF(Con,1) & Closeup, STOCK, IF(DALDARA == 2 & Ass1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & Ass2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & Ass3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & Ass4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & Ass5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & Ass6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & Ass7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & Ass8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & Ass9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & Ass10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & Ass11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & Ass12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & Ass13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & Ass14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & Ass15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & Ass16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & Ass17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & Ass18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & Ass19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & Ass20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); 
			Ass01.Name = "AA1"; 
			Ass01.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
	
			// The same selection as AA1 but for bars whose close fell. The two series never paint
			// the same bar because Closeup and CloseDn exclude each other.
			var Ass02 = IF(DALDARA == 1 & Con < REF(Con,1) & CloseDn, STOCK, IF(DALDARA == 2 & Ass1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & Ass2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & Ass3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & Ass4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & Ass5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & Ass6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & Ass7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & Ass8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & Ass9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & Ass10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & Ass11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & Ass12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & Ass13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & Ass14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & Ass15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & Ass16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & Ass17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & Ass18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & Ass19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & Ass20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); 
			Ass02.Name = "AA2"; 
			Ass02.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
	
			// For DALDARA == 1 this series uses >=, the opposite of < in AA1 and AA2, so an unchanged
			// DPO count paints blue.
			var Ass05 = IF(DALDARA == 1 & Con >= REF(Con,1) & Closeup, STOCK, IF(DALDARA == 2 & Ass1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & Ass2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & Ass3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & Ass4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & Ass5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & Ass6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & Ass7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & Ass8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & Ass9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & Ass10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & Ass11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & Ass12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & Ass13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & Ass14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & Ass15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & Ass16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & Ass17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & Ass18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & Ass19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & Ass20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); 
			Ass05.Name = "AA3"; 
			Ass05.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
	
			var Ass06 = IF(DALDARA == 1 & Con >= REF(Con,1) & CloseDn, STOCK, IF(DALDARA == 2 & Ass1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & Ass2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & Ass3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & Ass4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & Ass5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & Ass6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & Ass7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & Ass8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & Ass9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & Ass10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & Ass11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & Ass12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & Ass13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & Ass14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & Ass15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & Ass16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & Ass17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & Ass18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & Ass19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & Ass20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); 
			Ass06.Name = "AA4"; 
			Ass06.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
	
			// PLmn and PLmx are the lower and upper of the last two DD values. The three DALDARA == 22
			// pairs paint below the ribbon red, at or above it blue, and inside it (or on PLmn) gold.
			var Ass07 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); 
			Ass07.Name = "AA5"; 
			Ass07.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
	
			var Ass08 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); 
			Ass08.Name = "AA6"; 
			Ass08.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 

			var Ass09 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			Ass09.Name = "AA7"; 
			Ass09.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			
			var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); 
			AA8.Name = "AA8"; 
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			
			// When DD equals DD1, PLmn equals PLmx and no close can satisfy both tests, so only
			// red or blue bars appear.
			var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); 
			AA9.Name = "AA9"; 
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			
			var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); 
			AA10.Name = "AA10"; 
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun. A close at or above both
			// is blue, below both is red, and between them (or on MnTK) is gold.
			var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); 
			AA11.Name = "AA11"; 
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			
			var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); 
			AA12.Name = "AA12"; 
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			
			var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); 
			AA13.Name = "AA13"; 
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			
			var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); 
			AA14.Name = "AA14"; 
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			
			var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); 
			AA15.Name = "AA15"; 
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 

			var AA16 = IF(DALDARA ==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); 
			AA16.Name = "AA16"; 
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 

			// Covers all sixteen painted series, matching the list that goes into the returned
			// package.
			SETTEXTVISIBLE(Ass01,false); 
			SETTEXTVISIBLE(Ass02,false); 
			SETTEXTVISIBLE(Ass05,false); 
			SETTEXTVISIBLE(Ass06,false); 
			SETTEXTVISIBLE(Ass07,false); 
			SETTEXTVISIBLE(Ass08,false); 
			SETTEXTVISIBLE(Ass09,false); 
			SETTEXTVISIBLE(AA8,false); 
			SETTEXTVISIBLE(AA9,false); 
			SETTEXTVISIBLE(AA10,false); 
			SETTEXTVISIBLE(AA11,false); 
			SETTEXTVISIBLE(AA12,false); 
			SETTEXTVISIBLE(AA13,false); 
			SETTEXTVISIBLE(AA14,false); 
			SETTEXTVISIBLE(AA15,false); 
			SETTEXTVISIBLE(AA16,false); 

			// Only these series are handed to the chart. The Tenkan/Kijun lines, both scores, the
			// DPO values and the flags are inputs to the rules above, not outputs.
			return new FormulaPackage(new FormulaData[]{MidBB,BBP1,BBM1,BBP2,BBM2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,RGN7,RGN6,RGN5,RGN4,RGN3,RGN2,DD,DD1,WD,TBRN,TLRN,Ass01,Ass02,Ass05,Ass06,Ass07,Ass08,Ass09,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},""); 
		} 


		/// <summary>
		/// Both properties return fixed strings, and Run does not read either of them.
		/// </summary>
		public override string LongName
		{ 
			get{ return "Clouds"; } 
		} 

		public override string Description
		{ 
			get{ return ""; }
		} 

	} 
} 
