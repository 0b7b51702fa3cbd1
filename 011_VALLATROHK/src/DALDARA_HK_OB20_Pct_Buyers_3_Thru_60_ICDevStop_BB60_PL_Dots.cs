/*
 * Builds a chart overlay from the price bars in a single Run: a band around a lagged typical-price
 * average, seven stepped levels with filled gaps, a short pivot pair with direction fills, and
 * recoloured price bars. The stepped levels sit under the highs or over the lows depending on a
 * score that ranks the close against Ichimoku-style lines. That score is held in Total, which is
 * then reassigned to a 0–20 count of smoothed buy-pressure flags, and that count drives bar
 * colouring when DALDARA is 1. DALDARA picks one colouring rule, and every bar-colour series that
 * belongs to another rule stays NaN. Only the series in the returned array are outputs; the rest
 * are intermediate steps.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run reads the public double fields below as its settings. BBN, which has no line of its own
    /// here, is the window for both the band average and the band deviation.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Pct_Buyers_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        // PARAMETERS:
		public double BBN;
		/// <summary>
		/// Multiplier on the BBN-bar population deviation of close for the inner band HL/LL. With
		/// MID 100, deviation 2 and a value of 1, the band runs from 98 to 102.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer band HL2/LL2. It uses the same MID and deviation, so the outer
		/// band lies outside the inner one only while PZ2 exceeds PZ1. With the example above and a
		/// value of 2, it runs from 96 to 104.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Window for Tenkan, which is the midpoint of the highest high and lowest low. Tenkan is
		/// the second series in the ranking and one edge of the DALDARA 23 zone.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for Kijun, and also the lag applied to both Senkou lines. SenkouB's high/low
		/// window is twice this value, so 52 bars at the default of 26.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar. Any other value makes Chikou the close referenced at
		/// the negative KIJUNPERIOD offset.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Compared by exact equality with 1 through 23, so a fractional value such as 2.5 matches
		/// no rule, and every AA series is NaN on every bar.
		/// </summary>
		public double DALDARA;
		
        /// <summary>
        /// Registers one parameter per public field, under the field's name apart from case,
        /// followed by three numeric strings for each.
        /// </summary>
        public DALDARA_HK_OB20_Pct_Buyers_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN","60","10","100","", FormulaParamType.NONE);
            AddParam("Pz1","1",".8","3","", FormulaParamType.NONE);
            AddParam("Pz2","2","1.8","4","", FormulaParamType.NONE);
            AddParam("TenkanPeriod","9","0","100","", FormulaParamType.NONE);
            AddParam("KijunPeriod","26","0","100","", FormulaParamType.NONE);
            AddParam("Chikou_Plt","0","0","1","", FormulaParamType.NONE);
            // DALDARA picks the bar-colouring mode. 1 compares the buyer count with the prior bar,
            // 2..21 use A1..A20, 22 uses the pivot lines and 23 uses Tenkan/Kijun. Any other
            // value, including the default range floor of 0, colours no bars.
            AddParam("DALDARA","2","0","23","", FormulaParamType.NONE);
        }


        /// <summary>
        /// Builds every series from the provider's bars in dependency order and returns the
        /// drawable ones. The order matters because Total changes meaning partway through.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because H, L, C, CLOSE, STOCK and the formula
            // functions below work on the bars of the provider in force.
            DataProvider = DP;

            // The BBN-bar average of the typical price (H+L+C)/3 is lagged one bar by REF, so MID
            // on a bar uses data only up to the prior bar. With H 12, L 9 and C 11 the typical
            // price is 32/3, about 10.67.
            FormulaData MID=REF(MA((H+L+C)/3,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			// The width is the population deviation of close over BBN bars. It is taken on the
			// current bar and is not lagged the way MID is.
			FormulaData HL=MID+PZ1*STDP(CLOSE,BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL=MID-PZ1*STDP(CLOSE,BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
			// The outer pair repeats the inner calculation with PZ2 in place of PZ1.
			FormulaData HL2=MID+PZ2*STDP(CLOSE,BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2=MID-PZ2*STDP(CLOSE,BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			
			// Hides the value text of the five band lines while the lines themselves stay on the
			// chart.
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			// Midpoint of the extreme range over TENKANPERIOD bars. A highest high of 20 and a
			// lowest low of 10 give 15.
			FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2.0D; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over KIJUNPERIOD bars; this series is ranked third and is the other
			// edge of the DALDARA 23 zone.
			FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2.0D; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
			
			// Both Senkou lines are lagged by KIJUNPERIOD, so on a bar they carry the value from
			// KIJUNPERIOD bars earlier. That lagged value is what the ranking compares with the
			// close.
			FormulaData SenkouA=REF((Tenkan+Kijun)/2.0D,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			// SenkouB doubles the high/low window before taking the midpoint and applying the same
			// lag as SenkouA.
			FormulaData SenkouB=REF((HHV(H,KIJUNPERIOD*2.00D)+LLV(L,KIJUNPERIOD*2.00D))/2.00D,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
			
			// mnTK and mxTK are the lower and upper of Tenkan and Kijun on each bar. DALDARA 23
			// uses them to split closes into below, between and above.
			FormulaData mnTK=MIN(Tenkan,Kijun); mnTK.Name="MnTK";
			FormulaData mxTK=MAX(Tenkan,Kijun); mxTK.Name="MxTK";
			
			FormulaData bLTK=Tenkan>=Kijun; bLTK.Name="BLTK";
			FormulaData bRTK=Tenkan<Kijun; bRTK.Name="BRTK";

			// Sma1 to Sma5 are the five series being ranked, in this order: close, Tenkan, Kijun,
			// SenkouA, SenkouB.
			FormulaData Sma1=CLOSE; Sma1.Name="SMA1";
			FormulaData Sma2=Tenkan.Clone(); Sma2.Name="SMA2";
			FormulaData Sma3=Kijun.Clone(); Sma3.Name="SMA3";
			FormulaData Sma4=SenkouA.Clone(); Sma4.Name="SMA4";
			FormulaData Sma5=SenkouB.Clone(); Sma5.Name="SMA5";
			
			// Each test checks one strict top-to-bottom order of the five series and yields its
			// score or 0. The scores run from 10 for close > Tenkan > Kijun > SenkouA > SenkouB
			// down to -10 for the exact reverse. Every test is a chain of strict > comparisons, so
			// the chain fixes a strict order of all five. A bar on which any two of the series are
			// equal therefore matches no test and scores 0.
			FormulaData P10=IF(Sma1>Sma2 & Sma2>Sma3 & Sma3>Sma4 & Sma4>Sma5,10,0); P10.Name="P10";
			FormulaData Con9A=IF(Sma1>Sma2 & Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma4,9,0); Con9A.Name="Con9A";
			FormulaData Con9B=IF(Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma5,9,0); Con9B.Name="Con9B";
			FormulaData Con9C=IF(Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma5,9,0); Con9C.Name="Con9C";
			FormulaData Con9D=IF(Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma5,9,0); Con9D.Name="Con9D";
			// Each group adds its members' 9-or-0 results. The members are different orders, so a
			// bar can match at most one of them and gets 9 or 0 from this group.
			FormulaData P9=Con9A+Con9B+Con9C+Con9D; P9.Name="P9";
			FormulaData Con8A=IF(Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma4,8,0); Con8A.Name="Con8A";
			FormulaData Con8B=IF(Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma5 & Sma5>Sma4,8,0); Con8B.Name="Con8B";
			FormulaData Con8C=IF(Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma5,8,0); Con8C.Name="Con8C";
			FormulaData P8=Con8A+Con8B+Con8C; P8.Name="P8";
			FormulaData Con7A=IF(Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma3 & Sma3>Sma4,7,0); Con7A.Name="Con7A";
			FormulaData Con7B=IF(Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma5,7,0); Con7B.Name="Con7B";
			FormulaData Con7C=IF(Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma5,7,0); Con7C.Name="Con7C";
			FormulaData Con7D=IF(Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma3,7,0); Con7D.Name="Con7D";
			FormulaData Con7E=IF(Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma5,7,0); Con7E.Name="Con7E";
			FormulaData Con7F=IF(Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma5,7,0); Con7F.Name="Con7F";
			// Six orders score 7; the P and M groups differ in size because each collects only the
			// orders listed for its score.
			FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; P7.Name="P7";
			FormulaData Con6A=IF(Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma4,6,0); Con6A.Name="Con6A";
			FormulaData Con6B=IF(Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma4,6,0); Con6B.Name="Con6B";
			FormulaData Con6C=IF(Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma4,6,0); Con6C.Name="Con6C";
			FormulaData Con6D=IF(Sma3>Sma2 & Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma5,6,0); Con6D.Name="Con6D";
			FormulaData Con6E=IF(Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma3,6,0); Con6E.Name="Con6E";
			FormulaData Con6F=IF(Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma2 & Sma2>Sma5,6,0); Con6F.Name="Con6F";
			FormulaData Con6G=IF(Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma3,6,0); Con6G.Name="Con6G";
			FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; P6.Name="P6";
			FormulaData Con5A=IF(Sma1>Sma3 & Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma4,5,0); Con5A.Name="Con5A";
			FormulaData Con5B=IF(Sma3>Sma2 & Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma4,5,0); Con5B.Name="Con5B";
			FormulaData Con5C=IF(Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma4 & Sma4>Sma3,5,0); Con5C.Name="Con5C";
			FormulaData Con5D=IF(Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma5,5,0); Con5D.Name="Con5D";
			FormulaData Con5E=IF(Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma3,5,0); Con5E.Name="Con5E";
			FormulaData Con5F=IF(Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma3 & Sma3>Sma5,5,0); Con5F.Name="Con5F";
			FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; P5.Name="P5";
			FormulaData Con4A=IF(Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma4,4,0); Con4A.Name="Con4A";
			FormulaData Con4B=IF(Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma5 & Sma5>Sma2,4,0); Con4B.Name="Con4B";
			FormulaData Con4C=IF(Sma2>Sma3 & Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma5,4,0); Con4C.Name="Con4C";
			FormulaData Con4D=IF(Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma3 & Sma3>Sma5,4,0); Con4D.Name="Con4D";
			FormulaData P4=Con4A+Con4B+Con4C+Con4D; P4.Name="P4";
			FormulaData Con3A=IF(Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma4,3,0); Con3A.Name="Con3A";
			FormulaData Con3B=IF(Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma4,3,0); Con3B.Name="Con3B";
			FormulaData Con3C=IF(Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma3,3,0); Con3C.Name="Con3C";
			FormulaData Con3D=IF(Sma1>Sma3 & Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma2,3,0); Con3D.Name="Con3D";
			FormulaData Con3E=IF(Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma5,3,0); Con3E.Name="Con3E";
			FormulaData Con3F=IF(Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma2,3,0); Con3F.Name="Con3F";
			FormulaData Con3G=IF(Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma3,3,0); Con3G.Name="Con3G";
			FormulaData Con3H=IF(Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma5,3,0); Con3H.Name="Con3H";
			FormulaData Con3I=IF(Sma4>Sma1 & Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma5,3,0); Con3I.Name="Con3I";
			FormulaData Con3J=IF(Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma5,3,0); Con3J.Name="Con3J";
			// Ten orders carry a score of 3, so P3 contributes either 3 or 0 on a given bar.
			FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; P3.Name="P3";
			FormulaData Con2A=IF(Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma4,2,0); Con2A.Name="Con2A";
			FormulaData Con2B=IF(Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma4,2,0); Con2B.Name="Con2B";
			FormulaData Con2C=IF(Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma2,2,0); Con2C.Name="Con2C";
			FormulaData Con2D=IF(Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma3,2,0); Con2D.Name="Con2D";
			FormulaData Con2E=IF(Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma5,2,0); Con2E.Name="Con2E";
			FormulaData Con2F=IF(Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma5 & Sma5>Sma3,2,0); Con2F.Name="Con2F";
			FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; P2.Name="P2";
			FormulaData Con1A=IF(Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma4,1,0); Con1A.Name="Con1A";
			FormulaData Con1B=IF(Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma2,1,0); Con1B.Name="Con1B";
			FormulaData Con1C=IF(Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma3,1,0); Con1C.Name="Con1C";
			FormulaData Con1D=IF(Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma4 & Sma4>Sma2,1,0); Con1D.Name="Con1D";
			FormulaData Con1E=IF(Sma1>Sma5 & Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma3,1,0); Con1E.Name="Con1E";
			FormulaData Con1F=IF(Sma1>Sma4 & Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma2,1,0); Con1F.Name="Con1F";
			FormulaData Con1G=IF(Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma5,1,0); Con1G.Name="Con1G";
			FormulaData Con1H=IF(Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma5 & Sma5>Sma3,1,0); Con1H.Name="Con1H";
			FormulaData Con1I=IF(Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma5,1,0); Con1I.Name="Con1I";
			FormulaData Con1J=IF(Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma5,1,0); Con1J.Name="Con1J";
			// P1 is the last positive group; the negative groups that follow use the same pattern
			// with scores from -1 down to -10.
			FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; P1.Name="P1";
			FormulaData ConM1A=IF(Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma2 & Sma2>Sma4,-1,0); ConM1A.Name="ConM1A";
			FormulaData ConM1B=IF(Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma3 & Sma3>Sma4,-1,0); ConM1B.Name="ConM1B";
			FormulaData ConM1C=IF(Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma2 & Sma2>Sma4,-1,0); ConM1C.Name="ConM1C";
			FormulaData ConM1D=IF(Sma5>Sma1 & Sma1>Sma2 & Sma2>Sma4 & Sma4>Sma3,-1,0); ConM1D.Name="ConM1D";
			FormulaData ConM1E=IF(Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma1,-1,0); ConM1E.Name="ConM1E";
			FormulaData ConM1F=IF(Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma1,-1,0); ConM1F.Name="ConM1F";
			FormulaData ConM1G=IF(Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma3,-1,0); ConM1G.Name="ConM1G";
			FormulaData ConM1H=IF(Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma1,-1,0); ConM1H.Name="ConM1H";
			FormulaData ConM1I=IF(Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma2,-1,0); ConM1I.Name="ConM1I";
			FormulaData ConM1J=IF(Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma2 & Sma2>Sma3,-1,0); ConM1J.Name="ConM1J";
			// Ten orders score -1, matching the size of P1.
			FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; M1.Name="M1";
			FormulaData ConM2A=IF(Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma4 & Sma4>Sma3,-2,0); ConM2A.Name="ConM2A";
			FormulaData ConM2B=IF(Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma4,-2,0); ConM2B.Name="ConM2B";
			FormulaData ConM2C=IF(Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma1,-2,0); ConM2C.Name="ConM2C";
			FormulaData ConM2D=IF(Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma3,-2,0); ConM2D.Name="ConM2D";
			FormulaData ConM2E=IF(Sma4>Sma1 & Sma1>Sma5 & Sma5>Sma3 & Sma3>Sma2,-2,0); ConM2E.Name="ConM2E";
			FormulaData ConM2F=IF(Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma5 & Sma5>Sma2,-2,0); ConM2F.Name="ConM2F";
			FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; M2.Name="M2";
			FormulaData ConM3A=IF(Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma1 & Sma1>Sma4,-3,0); ConM3A.Name="ConM3A";
			FormulaData ConM3B=IF(Sma5>Sma3 & Sma3>Sma1 & Sma1>Sma2 & Sma2>Sma4,-3,0); ConM3B.Name="ConM3B";
			FormulaData ConM3C=IF(Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma4 & Sma4>Sma2,-3,0); ConM3C.Name="ConM3C";
			FormulaData ConM3D=IF(Sma2>Sma5 & Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma1,-3,0); ConM3D.Name="ConM3D";
			FormulaData ConM3E=IF(Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma2,-3,0); ConM3E.Name="ConM3E";
			FormulaData ConM3F=IF(Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma2 & Sma2>Sma3,-3,0); ConM3F.Name="ConM3F";
			FormulaData ConM3G=IF(Sma2>Sma4 & Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma1,-3,0); ConM3G.Name="ConM3G";
			FormulaData ConM3H=IF(Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma1,-3,0); ConM3H.Name="ConM3H";
			FormulaData ConM3I=IF(Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma1 & Sma1>Sma3,-3,0); ConM3I.Name="ConM3I";
			FormulaData ConM3J=IF(Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma5 & Sma5>Sma1,-3,0); ConM3J.Name="ConM3J";
			FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J; M3.Name="M3";
			FormulaData ConM4A=IF(Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma1 & Sma1>Sma4,-4,0); ConM4A.Name="ConM4A";
			FormulaData ConM4B=IF(Sma5>Sma1 & Sma1>Sma4 & Sma4>Sma3 & Sma3>Sma2,-4,0); ConM4B.Name="ConM4B";
			FormulaData ConM4C=IF(Sma2>Sma5 & Sma5>Sma4 & Sma4>Sma3 & Sma3>Sma1,-4,0); ConM4C.Name="ConM4C";
			FormulaData ConM4D=IF(Sma4>Sma3 & Sma3>Sma2 & Sma2>Sma5 & Sma5>Sma1,-4,0); ConM4D.Name="ConM4D";
			FormulaData M4=ConM4A+ConM4B+ConM4C+ConM4D; M4.Name="M4";
			FormulaData ConM5A=IF(Sma5>Sma3 & Sma3>Sma1 & Sma1>Sma4 & Sma4>Sma2,-5,0); ConM5A.Name="ConM5A";
			FormulaData ConM5B=IF(Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma1,-5,0); ConM5B.Name="ConM5B";
			FormulaData ConM5C=IF(Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma1 & Sma1>Sma3,-5,0); ConM5C.Name="ConM5C";
			FormulaData ConM5D=IF(Sma3>Sma4 & Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma2,-5,0); ConM5D.Name="ConM5D";
			FormulaData ConM5E=IF(Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma2 & Sma2>Sma3,-5,0); ConM5E.Name="ConM5E";
			FormulaData ConM5F=IF(Sma4>Sma2 & Sma2>Sma5 & Sma5>Sma3 & Sma3>Sma1,-5,0); ConM5F.Name="ConM5F";
			FormulaData M5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; M5.Name="M5";
			FormulaData ConM6A=IF(Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma4 & Sma4>Sma1,-6,0); ConM6A.Name="ConM6A";
			FormulaData ConM6B=IF(Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma2,-6,0); ConM6B.Name="ConM6B";
			FormulaData ConM6C=IF(Sma3>Sma4 & Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma1,-6,0); ConM6C.Name="ConM6C";
			FormulaData ConM6D=IF(Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma2 & Sma2>Sma3,-6,0); ConM6D.Name="ConM6D";
			FormulaData ConM6E=IF(Sma4>Sma5 & Sma5>Sma1 & Sma1>Sma3 & Sma3>Sma2,-6,0); ConM6E.Name="ConM6E";
			FormulaData ConM6F=IF(Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma1 & Sma1>Sma2,-6,0); ConM6F.Name="ConM6F";
			FormulaData ConM6G=IF(Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma1 & Sma1>Sma3,-6,0); ConM6G.Name="ConM6G";
			FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; M6.Name="M6";
			FormulaData ConM7A=IF(Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma4 & Sma4>Sma1,-7,0); ConM7A.Name="ConM7A";
			FormulaData ConM7B=IF(Sma5>Sma2 & Sma2>Sma4 & Sma4>Sma3 & Sma3>Sma1,-7,0); ConM7B.Name="ConM7B";
			FormulaData ConM7C=IF(Sma3>Sma5 & Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma1,-7,0); ConM7C.Name="ConM7C";
			FormulaData ConM7D=IF(Sma5>Sma4 & Sma4>Sma1 & Sma1>Sma3 & Sma3>Sma2,-7,0); ConM7D.Name="ConM7D";
			FormulaData ConM7E=IF(Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma1 & Sma1>Sma3,-7,0); ConM7E.Name="ConM7E";
			FormulaData ConM7F=IF(Sma4>Sma3 & Sma3>Sma5 & Sma5>Sma2 & Sma2>Sma1,-7,0); ConM7F.Name="ConM7F";
			FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; M7.Name="M7";
			FormulaData ConM8A=IF(Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma1 & Sma1>Sma2,-8,0); ConM8A.Name="ConM8A";
			FormulaData ConM8B=IF(Sma4>Sma5 & Sma5>Sma2 & Sma2>Sma3 & Sma3>Sma1,-8,0); ConM8B.Name="ConM8B";
			FormulaData ConM8C=IF(Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma1 & Sma1>Sma2,-8,0); ConM8C.Name="ConM8C";
			FormulaData M8=ConM8A+ConM8B+ConM8C; M8.Name="M8";
			FormulaData ConM9A=IF(Sma5>Sma3 & Sma3>Sma4 & Sma4>Sma2 & Sma2>Sma1,-9,0); ConM9A.Name="ConM9A";
			FormulaData ConM9B=IF(Sma5>Sma4 & Sma4>Sma2 & Sma2>Sma3 & Sma3>Sma1,-9,0); ConM9B.Name="ConM9B";
			FormulaData ConM9C=IF(Sma5>Sma4 & Sma4>Sma3 & Sma3>Sma1 & Sma1>Sma2,-9,0); ConM9C.Name="ConM9C";
			FormulaData ConM9D=IF(Sma4>Sma5 & Sma5>Sma3 & Sma3>Sma2 & Sma2>Sma1,-9,0); ConM9D.Name="ConM9D";
			FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D; M9.Name="M9";
			// M10 is the single fully reversed order: SenkouB over SenkouA over Kijun over Tenkan
			// over close.
			FormulaData M10=IF(Sma5>Sma4 & Sma4>Sma3 & Sma3>Sma2 & Sma2>Sma1,-10,0); M10.Name="M10";
			
			// Total is the ranking score. An order not listed in any test adds 0, as do ties.
			// Example: close 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101 match P10,
			// giving 10. Total is reassigned further down to the buyer count, so anything that
			// needs the ranking score must be built before that reassignment.
			FormulaData Total=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData RT=REF(Total,1); RT.Name="RT"; RT.SetAttrs("width2,ColorBlue");
			
			// Two-bar range: the higher of this and the prior high minus the lower of this and the
			// prior low, averaged over 20 bars. SD is its 20-bar deviation. Highs 12 and 11 with
			// lows 9 and 10 give a range of 3.
			FormulaData AvTR=MA(HHV(H,2)-LLV(L,2),20);	AvTR.Name="AVTR";
			FormulaData SD=STD(HHV(H,2)-LLV(L,2),20);	SD.Name="SD";
			
			// BLV levels sit under the highs. Each is the 20-bar highest of H minus AvTR, offset
			// from -3 SD to +3 SD. BrV levels mirror them over the lows. With H fixed at 100, AvTR
			// 4 and SD 1, BLV7 to BLV1 are 93 up to 99. With L fixed at 90, BrV7 to BrV1 are 97
			// down to 91.
			FormulaData BLV7=HHV(H-AvTR-3*SD,20); BLV7.Name="BLV7";
			FormulaData BrV7=LLV(L+AvTR+3*SD,20); BrV7.Name="BrV7";
			FormulaData BLV6=HHV(H-AvTR-2*SD,20); BLV6.Name="BLV6";
			FormulaData BrV6=LLV(L+AvTR+2*SD,20); BrV6.Name="BrV6";
			FormulaData BLV5=HHV(H-AvTR-SD,20); BLV5.Name="BLV5";
			FormulaData BrV5=LLV(L+AvTR+SD,20); BrV5.Name="BrV5";
			FormulaData BLV4=HHV(H-AvTR,20); BLV4.Name="BLV4";
			FormulaData BrV4=LLV(L+AvTR,20); BrV4.Name="BrV4";
			FormulaData BLV3=HHV(H-AvTR+SD,20); BLV3.Name="BLV3";
			FormulaData BrV3=LLV(L+AvTR-SD,20); BrV3.Name="BrV3";
			FormulaData BLV2=HHV(H-AvTR+2*SD,20); BLV2.Name="BLV2";
			FormulaData BrV2=LLV(L+AvTR-2*SD,20); BrV2.Name="BrV2";
			FormulaData BLV1=HHV(H-AvTR+3*SD,20); BLV1.Name="BLV1";
			FormulaData BrV1=LLV(L+AvTR-3*SD,20); BrV1.Name="BrV1";
			
			// Total here is still the ranking score. A score of 0 or more places all seven levels
			// under the highs, and a negative score places them over the lows. In both cases Val1
			// is the level nearest the extreme and Val7 the farthest, as the numbers above show.
			FormulaData Val7=IF(Total>=0,BLV7,BrV7); Val7.Name="Val7"; Val7.SetAttrs("ColorBlack");
			FormulaData Val6=IF(Total>=0,BLV6,BrV6); Val6.Name="Val6"; Val6.SetAttrs("ColorBlue");
			FormulaData Val5=IF(Total>=0,BLV5,BrV5); Val5.Name="Val5"; Val5.SetAttrs("ColorCyan");
			FormulaData Val4=IF(Total>=0,BLV4,BrV4); Val4.Name="Val4"; Val4.SetAttrs("ColorRed");
			FormulaData Val3=IF(Total>=0,BLV3,BrV3); Val3.Name="Val3"; Val3.SetAttrs("ColorGreen");
			FormulaData Val2=IF(Total>=0,BLV2,BrV2); Val2.Name="Val2"; Val2.SetAttrs("ColorLime");
			FormulaData Val1=IF(Total>=0,BLV1,BrV1); Val1.Name="Val1"; Val1.SetAttrs("ColorGold");
			
            // A condition of 1 fills between each adjacent pair of levels on every bar. The six
            // fills cover the gaps from Val1–Val2 through Val6–Val7 and follow the levels when
            // they switch sides.
            FormulaData R7=FILLRGN(1,Val1,Val2); R7.SetAttrs("Brush#45FFD700");
            FormulaData R6=FILLRGN(1,Val2,Val3); R6.SetAttrs("Brush#55ADFF2F");
            FormulaData R5=FILLRGN(1,Val3,Val4); R5.SetAttrs("Brush#35008000");
            FormulaData R4=FILLRGN(1,Val4,Val5); R4.SetAttrs("Brush#30FF0000");
            FormulaData R3=FILLRGN(1,Val5,Val6); R3.SetAttrs("Brush#2000FFFF");
            FormulaData R2=FILLRGN(1,Val6,Val7); R2.SetAttrs("Brush#30D3D3D3");
            
			// Hides the value text of the seven levels, leaving only their lines and fills.
			SETTEXTVISIBLE(Val7,false);
			SETTEXTVISIBLE(Val6,false);
			SETTEXTVISIBLE(Val5,false);
			SETTEXTVISIBLE(Val4,false);
			SETTEXTVISIBLE(Val3,false);
			SETTEXTVISIBLE(Val2,false);
			SETTEXTVISIBLE(Val1,false);
			
			// DD is the prior bar's 3-bar average of typical price, and DD1 is the same value one
			// bar earlier. WD is a 15-bar version with the same one-bar lag, so the current bar
			// feeds none of them.
			FormulaData DD=REF(MA((H+L+C)/3,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1=REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD=REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			
			// Orders the DD/DD1 pair for DALDARA 22. With DD 10 and DD1 12, PLmx is 12 and PLmn is
			// 10.
			FormulaData PLmx=MAX(DD,DD1); PLmx.Name="PLmx";
			FormulaData PLmn=MIN(DD,DD1); PLmn.Name="PLmn";
			
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			// The fill follows the direction of DD against DD1. When the two are equal, neither
			// fill covers that bar.
			FormulaData PL_Up=FILLRGN(DD>DD1,DD,DD1); PL_Up.SetAttrs("Brush#5000FF00");
			FormulaData PL_Dn=FILLRGN(DD<DD1,DD,DD1); PL_Dn.SetAttrs("Brush#80008000");
			
			//Condition 1.1---------------------------------------------------------------
			FormulaData A1=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),3),2),2)>50,1,0); A1.Name="A1";
			// A1 above and A2 to A20 score each bar as ((H-O)+(C-L))/(H-L)/2*100, using 50 when
			// the range is zero. With O 10, H 12, L 9 and C 11 that is (2+2)/3/2*100, about 66.7.
			// Flag Ak averages this score over 3k bars (A20 uses 60), then twice more over 2 bars,
			// and is 1 only when the result is above 50. A result of exactly 50 gives 0.
			FormulaData A2=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),6),2),2)>50,1,0); A2.Name="A2";
			FormulaData A3=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),9),2),2)>50,1,0); A3.Name="A3";
			FormulaData A4=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),12),2),2)>50,1,0); A4.Name="A4";
			FormulaData A5=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),15),2),2)>50,1,0); A5.Name="A5";
			FormulaData A6=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),18),2),2)>50,1,0); A6.Name="A6";
			FormulaData A7=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),21),2),2)>50,1,0); A7.Name="A7";
			FormulaData A8=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),24),2),2)>50,1,0); A8.Name="A8";
			FormulaData A9=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),27),2),2)>50,1,0); A9.Name="A9";
			FormulaData A10=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),30),2),2)>50,1,0); A10.Name="A10";
			FormulaData A11=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),33),2),2)>50,1,0); A11.Name="A11";
			FormulaData A12=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),36),2),2)>50,1,0); A12.Name="A12";
			FormulaData A13=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),39),2),2)>50,1,0); A13.Name="A13";
			FormulaData A14=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),42),2),2)>50,1,0); A14.Name="A14";
			FormulaData A15=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),45),2),2)>50,1,0); A15.Name="A15";
			FormulaData A16=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),48),2),2)>50,1,0); A16.Name="A16";
			FormulaData A17=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),51),2),2)>50,1,0); A17.Name="A17";
			FormulaData A18=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),54),2),2)>50,1,0); A18.Name="A18";
			FormulaData A19=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),57),2),2)>50,1,0); A19.Name="A19";
			FormulaData A20=IF(MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100),60),2),2)>50,1,0); A20.Name="A20";
			
			// From here on, Total is the number of A1 to A20 flags equal to 1, from 0 to 20. The
			// ranking score is no longer reachable by this name, and the DALDARA 1 tests below
			// compare this count with its prior-bar value.
			Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA=MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			
			// Splits bars by close against the prior close, with an unchanged close counted as up.
			// Each colour rule below uses this split to give up-closes a white brush and
			// down-closes a solid one.
			FormulaData Closeup=CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
			FormulaData CloseDn=CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";
			
			//Condition 1.2-------------------------------------------------
		
			FormulaData AA1=IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 &Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 &Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 &Closeup,STOCK,IF(DALDARA==17 & A16==0 &Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 &A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 &Closeup,STOCK,IF(DALDARA==21 & A20==0 &Closeup,STOCK,double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// In AA1 and AA2, mode 1 is red when the count fell from the prior bar, with AA1
			// taking up-closes and AA2 down-closes. In modes 2 to 21 the flag A(DALDARA-1)
			// decides: DALDARA 5 tests A4, and a value of 0 is red. DALDARA is fixed for the run,
			// so at most one branch of each nested IF can be true, and every other case falls
			// through to NaN.
			FormulaData AA2=IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 &CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 &CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 &CloseDn,STOCK,IF(DALDARA==17 & A16==0 &CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 &A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 &CloseDn,STOCK,IF(DALDARA==21 & A20==0 &CloseDn,STOCK,double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The blue pair mirrors the red pair. It takes bars where the count held or rose in
			// mode 1, or where the chosen flag is 1 in modes 2 to 21. Each A flag is built as 1 or
			// 0, so in those modes a bar goes either red or blue.
			FormulaData AA3=IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 &Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 &Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 &Closeup,STOCK,IF(DALDARA==17 & A16==1 &Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 &A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 &Closeup,STOCK,IF(DALDARA==21 & A20==1 &Closeup,STOCK,double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4=IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 &CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 &CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 &CloseDn,STOCK,IF(DALDARA==17 & A16==1 &CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 &A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 &CloseDn,STOCK,IF(DALDARA==21 & A20==1 &CloseDn,STOCK,double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			//Condition 1.3---------------------------------------
			FormulaData AA5=IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Mode 22 sorts the close against the pivot pair: below PLmn is red, at or above PLmx
			// is blue, and in between is gold. With PLmn 10 and PLmx 12, a close of 9 is red, 11
			// is gold and 12 is blue.
			FormulaData AA6=IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7=IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8=IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold needs PLmn <= close < PLmx, which no close can meet when DD equals DD1; such
			// bars are then only red or blue.
			FormulaData AA9=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			//Condition 1.4-------------------------
			FormulaData AA11=IF(DALDARA==23 & CLOSE<mnTK & Closeup,STOCK,double.NaN); AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Mode 23 applies the same three zones using the lower and upper of Tenkan and Kijun.
			// Below both is red, at or above both is blue, and in between is gold.
			FormulaData AA12=IF(DALDARA==23 & CLOSE<mnTK & CloseDn,STOCK,double.NaN); AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13=IF(DALDARA==23 & CLOSE>=mxTK &Closeup,STOCK,double.NaN); AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14=IF(DALDARA==23 & CLOSE>=mxTK &CloseDn,STOCK,double.NaN); AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When Tenkan equals Kijun this zone is empty, because no close can be both at least
			// and below the same value.
			FormulaData AA15=IF(DALDARA==23 & CLOSE>=mnTK &CLOSE<mxTK &Closeup,STOCK,double.NaN); AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16=IF(DALDARA==23 & CLOSE>=mnTK &CLOSE<mxTK &CloseDn,STOCK,double.NaN); AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			//Cond S1,P1.1---------------------------------------------
			SETTEXTVISIBLE(AA1,false);
			// The coloured bar series keep drawing but show no value text, the same as the other
			// hidden series above.
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			//---------------------------------------------------------
			//Cond S1,P1.3---------------------------------------------
			SETTEXTVISIBLE(AA5,false);
			// Text is hidden for the six mode 22 series as well, so only the recoloured bars show.
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			//---------------------------------------------------------
			//Cond S1,P1.4---------------------------------------------
			SETTEXTVISIBLE(AA11,false);
			// The same applies to the six mode 23 series.
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
			//---------------------------------------------------------

            return new FormulaPackage(
				//Array
				new FormulaData[]{
                MID,HL,LL,HL2,LL2,
				Val7,Val6,Val5,Val4,Val3,Val2,Val1,R7,R6,R5,R4,R3,R2,
				DD,DD1,WD,PL_Up,PL_Dn,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
                },
				//String
                "");
        }
        
        
        
        
		/// <summary>
		/// Fixed display name that does not depend on any parameter value.
		/// </summary>
		public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// Returns the same empty text whatever the parameters are.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
