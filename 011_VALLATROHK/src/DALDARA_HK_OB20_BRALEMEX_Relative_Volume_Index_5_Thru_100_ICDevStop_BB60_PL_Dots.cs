/*
 * Builds one chart study from high, low, close and volume data in a single Run pass, returning the
 * drawable series together. Bands sit around a lagged typical-price average. Seven volatility
 * lines flip above or below price by the sign of a score that ranks close, Tenkan, Kijun, SenkouA
 * and SenkouB. Three- and fifteen-bar lagged averages add lines and a rising/falling fill. Twenty
 * signed relative-volume averages are counted, and DALDARA picks which count, pivot test or
 * Tenkan/Kijun test recolours the price bars. The constructor's AddParam calls fill the fields
 * that Run reads.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK { 
    /// <summary>
    /// Chart study combining volatility bands, ranking-driven zone fills, pivot averages and
    /// DALDARA-selected bar colouring.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_5_Thru_100_ICDevStop_BB60_PL_Dots
    : FormulaBase
    {
        /// <summary>
        /// Window length shared by the MID average and by the STDP of close that sets the band
        /// widths, so changing it moves the centre line and the widths together.
        /// </summary>
        public double BBN; 
        /// <summary>
        /// Inner band multiplier: HL and LL sit PZ1 population standard deviations of close from
        /// MID.
        /// </summary>
        public double PZ1; 
        /// <summary>
        /// Outer band multiplier for HL2 and LL2; the default ranges (0.8 to 3 here, 1.8 to 4
        /// there) overlap, so nothing keeps the outer bands outside the inner ones.
        /// </summary>
        public double PZ2; 
        /// <summary>
        /// Lookback for the Tenkan midpoint, which also enters SenkouA and the ranking score.
        /// </summary>
        public double TENKANPERIOD; 
        /// <summary>
        /// Used three ways in Run: the Kijun lookback, the forward shift that builds SenkouA and
        /// SenkouB, and half the SenkouB lookback.
        /// </summary>
        public double KIJUNPERIOD; 
        /// <summary>
        /// Compared with 0 only, so any value other than exactly 0 turns the Chikou series on.
        /// </summary>
        public double CHIKOU_PLT; 
        /// <summary>
        /// Tested with exact equality against whole numbers from 1 to 23, so a fractional value
        /// such as 5.5 matches no rule and no bar is recoloured.
        /// </summary>
        public double DALDARA; 
     
        /// <summary>
        /// Registers the seven user parameters; the registration order matches the field list
        /// above, and Run reads the fields rather than the parameter list.
        /// </summary>
        public DALDARA_HK_OB20_BRALEMEX_Relative_Volume_Index_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // Parameters are BBN, the band period (10 to 100), and PZ1/PZ2, the inner and outer
            // deviation multipliers. TenkanPeriod and KijunPeriod each range from 0 to 100.
            // Chikou_Plt is the 0/1 switch for the Chikou line, and DALDARA is the colouring rule from
            // 0 to 23. Each value lands in the public field of the same name.
            AddParam( "BBN","60","10","100", "", FormulaParamType.Double); 
            AddParam( "Pz1","1",".8", "3","", FormulaParamType.Double); 
            AddParam( "Pz2","2","1.8", "4","", FormulaParamType.Double); 
            AddParam( "TenkanPeriod","9","0","100", "", FormulaParamType.Double); 
            AddParam( "KijunPeriod","26","0","100", "", FormulaParamType.Double); 
            AddParam( "Chikou_Plt","0","0","1", "", FormulaParamType.Double); 
            AddParam( "DALDARA","2","0","23", "", FormulaParamType.Double); 
        }
        
        /// <summary>
        /// Computes every series on each call and returns only the plotted ones; intermediate
        /// series such as the ranking terms and the A flags are built on the way because later
        /// series depend on them.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any price or function call below, since the series built after it draw
            // their bars from this provider.
            DataProvider=DP; 
                        // Average of the typical price (H+L+C)/3 over BBN bars, taken from the
                        // previous bar; for example typical prices of 10, 11 and 12 with BBN 3
                        // give 11, which shows on the next bar.
                        FormulaData MID  = REF(  MA(  (H+L+C)/3,BBN), 1); 
            MID.Name="MID";
            MID.SetAttrs("Width3,ColorBlue");
                        // The deviation term is not lagged like MID: with MID 100, a current STDP
                        // of 2 and PZ1 1, HL is 102 and LL is 98.
                        FormulaData HL  = ( MID  + PZ1*  STDP(  CLOSE,BBN)); 
            HL.Name="HL";
            HL.SetAttrs("Width2,ColorBlack");
                        // Mirror of HL below MID, using the same inner multiplier and the same
                        // unlagged deviation.
                        FormulaData LL  = ( MID  - PZ1*  STDP(  CLOSE,BBN)); 
            LL.Name="LL";
            LL.SetAttrs("Width2,ColorBlack");
                        // Same construction as HL with PZ2; with MID 100, STDP 2 and PZ2 2 this
                        // gives 104, and LL2 below gives 96.
                        FormulaData HL2  = ( MID  + PZ2*  STDP(  CLOSE,BBN)); 
            HL2.Name="HL2";
            HL2.SetAttrs("Width2,ColorBlack");
                        // Lower outer band, MID minus PZ2 deviations.
                        FormulaData LL2  = ( MID  - PZ2*  STDP(  CLOSE,BBN)); 
            LL2.Name="LL2";
            LL2.SetAttrs("Width2,ColorBlack");
                        // Value text is switched off for all five band series; their lines still
                        // come back in the returned package.
                        SETTEXTVISIBLE(  MID , false); 
            SETTEXTVISIBLE(  HL , false); 
            SETTEXTVISIBLE(  LL , false); 
            SETTEXTVISIBLE(  HL2 , false); 
            SETTEXTVISIBLE(  LL2 , false);
                        // Midpoint of the highest high and lowest low over TENKANPERIOD bars, for
                        // example a 9-bar high of 120 and low of 100 give 110.
                        FormulaData TENKAN  = ( HHV(  H,TENKANPERIOD)+ LLV(  L,TENKANPERIOD))/2; 
            TENKAN.Name="Tenkan";
            TENKAN.SetAttrs("ColorCyan");
                        // Same midpoint over KIJUNPERIOD bars; with the defaults it spans 26 bars
                        // against Tenkan's 9.
                        FormulaData KIJUN  = ( HHV(  H,KIJUNPERIOD)+ LLV(  L,KIJUNPERIOD))/2; 
            KIJUN.Name="Kijun";
            KIJUN.SetAttrs("ColorMagenta");
                        // When CHIKOU_PLT is 0 the condition is a constant true series and every
                        // bar is NaN; otherwise each bar takes the close at offset -KIJUNPERIOD.
                        FormulaData CHIKOU  =  IF(  (FormulaData)(CHIKOU_PLT==0), double.NaN , REF(  C,-(KIJUNPERIOD))); 
            CHIKOU.Name="Chikou";
            CHIKOU.SetAttrs("ColorBlack");
                        // Average of Tenkan and Kijun as it stood KIJUNPERIOD bars earlier; with
                        // Tenkan 110 and Kijun 106 at that bar, SenkouA shows 108 now.
                        FormulaData SENKOUA  =  REF(  ( TENKAN + KIJUN)/2, KIJUNPERIOD); 
            SENKOUA.Name="SenkouA";
            SENKOUA.SetAttrs("colorBlue");
                        // Midpoint of the range over twice the Kijun period (52 bars with the
                        // default), again taken from KIJUNPERIOD bars earlier.
                        FormulaData SENKOUB  =  REF(  ( HHV(  H, 2*KIJUNPERIOD)+ LLV(  L, 2*KIJUNPERIOD))/2,  KIJUNPERIOD); 
            SENKOUB.Name="SenkouB";
            SENKOUB.SetAttrs("Colorred");
                        // MnTK and MxTK hold the lower and higher of Tenkan and Kijun each bar, so
                        // DALDARA 23 does not depend on which of the two is on top.
                        FormulaData MnTK  = MIN(TENKAN , KIJUN); 
            MnTK.Name="MnTK";
            FormulaData MxTK  = MAX(TENKAN , KIJUN); 
            MxTK.Name="MxTK";
            // BLTK holds where Tenkan is at or above Kijun and BRTK where it is strictly below, so
            // the two conditions never hold together.
            FormulaData BLTK  = ( TENKAN >= KIJUN); 
            BLTK.Name="BLTK";
            FormulaData BRTK  = ( TENKAN < KIJUN); 
            BRTK.Name="BRTK";
            // The five series ranked below are SMA1 close, SMA2 Tenkan, SMA3 Kijun, SMA4 SenkouA
            // and SMA5 SenkouB; each Con test names them in order from top to bottom.
            FormulaData SMA1  = CLOSE; 
            SMA1.Name="SMA1";
            FormulaData SMA2  = TENKAN.Clone(); 
            SMA2.Name="SMA2";
            FormulaData SMA3  = KIJUN.Clone(); 
            SMA3.Name="SMA3";
            FormulaData SMA4  = SENKOUA.Clone(); 
            SMA4.Name="SMA4";
            FormulaData SMA5  = SENKOUB.Clone(); 
            SMA5.Name="SMA5";
            // Each term tests one strict top-to-bottom order of all five series with per-bar & and
            // scores it; this one, close above Tenkan above Kijun above SenkouA above SenkouB,
            // gets the top score of 10.
            FormulaData P10  = 
			IF(SMA1>SMA2 & SMA2>SMA3 
					& SMA3>SMA4 & SMA4>SMA5,10,0); 
            P10.Name="P10";
            // Differs from P10 only in the bottom pair (SenkouB above SenkouA), which lowers the
            // score to 9.
            FormulaData Con9A  = 
			IF(SMA1>SMA2 & SMA2>SMA3 
					& SMA3>SMA5 & SMA5>SMA4,9,0); 
            Con9A.Name="Con9A";
            FormulaData Con9B  = 
			IF(SMA1>SMA3 & SMA3>SMA2 
					& SMA2>SMA4 & SMA4>SMA5,9,0); 
            Con9B.Name="Con9B";
            FormulaData Con9C  = 
			IF(SMA2>SMA1 & SMA1>SMA3 
					& SMA3>SMA4 & SMA4>SMA5,9,0); 
            Con9C.Name="Con9C";
            FormulaData Con9D  = 
			IF(SMA1>SMA2 & SMA2>SMA4 
					& SMA4>SMA3 & SMA3>SMA5,9,0); 
            Con9D.Name="Con9D";
            // Con9A to Con9D test four different strict orders, and only one strict order can hold
            // on a bar, so P9 is either 0 or 9.
            FormulaData P9  = Con9A+Con9B+Con9C+Con9D; 
            P9.Name="P9";
            FormulaData Con8A  = 
			IF(SMA1>SMA3 & SMA3>SMA2 
					& SMA2>SMA5 & SMA5>SMA4,8,0); 
            Con8A.Name="Con8A";
            FormulaData Con8B  = 
			IF(SMA2>SMA1 & SMA1>SMA3 
					& SMA3>SMA5 & SMA5>SMA4,8,0); 
            Con8B.Name="Con8B";
            FormulaData Con8C  = 
			IF(SMA2>SMA1 & SMA1>SMA4 
					& SMA4>SMA3 & SMA3>SMA5,8,0); 
            Con8C.Name="Con8C";
            // The three 8-point orders are all different, so P8 is 0 or 8 on any bar.
            FormulaData P8  = Con8A+Con8B+Con8C; 
            P8.Name="P8";
            FormulaData Con7A  = 
			IF(SMA1>SMA2 & SMA2>SMA5 
					& SMA5>SMA3 & SMA3>SMA4,7,0); 
            Con7A.Name="Con7A";
            FormulaData Con7B  = 
			IF(SMA2>SMA3 & SMA3>SMA1 
					& SMA1>SMA4 & SMA4>SMA5,7,0); 
            Con7B.Name="Con7B";
            FormulaData Con7C  = 
			IF(SMA3>SMA1 & SMA1>SMA2 
					& SMA2>SMA4 & SMA4>SMA5,7,0); 
            Con7C.Name="Con7C";
            FormulaData Con7D  = 
			IF(SMA1>SMA2 & SMA2>SMA4 
					& SMA4>SMA5 & SMA5>SMA3,7,0); 
            Con7D.Name="Con7D";
            FormulaData Con7E  = 
			IF(SMA1>SMA3 & SMA3>SMA4 
					& SMA4>SMA2 & SMA2>SMA5,7,0); 
            Con7E.Name="Con7E";
            FormulaData Con7F  = 
			IF(SMA1>SMA4 & SMA4>SMA2 
					& SMA2>SMA3 & SMA3>SMA5,7,0); 
            Con7F.Name="Con7F";
            // The six 7-point orders are all different, so P7 is 0 or 7 on any bar.
            FormulaData P7  = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F; 
            P7.Name="P7";
            FormulaData Con6A  = 
			IF(SMA2>SMA1 & SMA1>SMA5 
					& SMA5>SMA3 & SMA3>SMA4,6,0); 
            Con6A.Name="Con6A";
            FormulaData Con6B  = 
			IF(SMA2>SMA3 & SMA3>SMA1 
					& SMA1>SMA5 & SMA5>SMA4,6,0); 
            Con6B.Name="Con6B";
            FormulaData Con6C  = 
			IF(SMA3>SMA1 & SMA1>SMA2 
					& SMA2>SMA5 & SMA5>SMA4,6,0); 
            Con6C.Name="Con6C";
            FormulaData Con6D  = 
			IF(SMA3>SMA2 & SMA2>SMA1 
					& SMA1>SMA4 & SMA4>SMA5,6,0); 
            Con6D.Name="Con6D";
            FormulaData Con6E  = 
			IF(SMA1>SMA2 & SMA2>SMA5 
					& SMA5>SMA4 & SMA4>SMA3,6,0); 
            Con6E.Name="Con6E";
            FormulaData Con6F  = 
			IF(SMA1>SMA4 & SMA4>SMA3 
					& SMA3>SMA2 & SMA2>SMA5,6,0); 
            Con6F.Name="Con6F";
            FormulaData Con6G  = 
			IF(SMA2>SMA1 & SMA1>SMA4 
					& SMA4>SMA5 & SMA5>SMA3,6,0); 
            Con6G.Name="Con6G";
            // Collects the seven 6-point orders; a bar matching none of them adds 0.
            FormulaData P6  =Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G; 
            P6.Name="P6";
            FormulaData Con5A  = 
			IF(SMA1>SMA3 & SMA3>SMA5 
					& SMA5>SMA2 & SMA2>SMA4,5,0); 
            Con5A.Name="Con5A";
            FormulaData Con5B  = 
			IF(SMA3>SMA2 & SMA2>SMA1 
					& SMA1>SMA5 & SMA5>SMA4,5,0); 
            Con5B.Name="Con5B";
            FormulaData Con5C  = 
			IF(SMA2>SMA1 & SMA1>SMA5 
					& SMA5>SMA4 & SMA4>SMA3,5,0); 
            Con5C.Name="Con5C";
            FormulaData Con5D  = 
			IF(SMA3>SMA1 & SMA1>SMA4 
					& SMA4>SMA2 & SMA2>SMA5,5,0); 
            Con5D.Name="Con5D";
            FormulaData Con5E  = 
			IF(SMA1>SMA4 & SMA4>SMA2 
					& SMA2>SMA5 & SMA5>SMA3,5,0); 
            Con5E.Name="Con5E";
            FormulaData Con5F  = 
			IF(SMA2>SMA4 & SMA4>SMA1 
					& SMA1>SMA3 & SMA3>SMA5,5,0); 
            Con5F.Name="Con5F";
            // Collects the six 5-point orders.
            FormulaData P5  = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F; 
            P5.Name="P5";
            FormulaData Con4A  = 
			IF(SMA1>SMA5 & SMA5>SMA2 
					& SMA2>SMA3 & SMA3>SMA4,4,0); 
            Con4A.Name="Con4A";
            FormulaData Con4B  = 
			IF(SMA1>SMA3 & SMA3>SMA4 
					& SMA4>SMA5 & SMA5>SMA2,4,0); 
            Con4B.Name="Con4B";
            FormulaData Con4C  = 
			IF(SMA2>SMA3 & SMA3>SMA4 
					& SMA4>SMA1 & SMA1>SMA5,4,0); 
            Con4C.Name="Con4C";
            FormulaData Con4D  = 
			IF(SMA4>SMA1 & SMA1>SMA2 
					& SMA2>SMA3 & SMA3>SMA5,4,0); 
            Con4D.Name="Con4D";
            // Collects the four 4-point orders.
            FormulaData P4  = Con4A+Con4B+Con4C+Con4D; 
            P4.Name="P4";
            FormulaData Con3A  = 
			IF(SMA1>SMA5 & SMA5>SMA3 
					& SMA3>SMA2 & SMA2>SMA4,3,0); 
            Con3A.Name="Con3A";
            FormulaData Con3B  = 
			IF(SMA3>SMA1 & SMA1>SMA5 
					& SMA5>SMA2 & SMA2>SMA4,3,0); 
            Con3B.Name="Con3B";
            FormulaData Con3C  = 
			IF(SMA1>SMA5 & SMA5>SMA2 
					& SMA2>SMA4 & SMA4>SMA3,3,0); 
            Con3C.Name="Con3C";
            FormulaData Con3D  = 
			IF(SMA1>SMA3 & SMA3>SMA5 
					& SMA5>SMA4 & SMA4>SMA2,3,0); 
            Con3D.Name="Con3D";
            FormulaData Con3E  = 
			IF(SMA3>SMA2 & SMA2>SMA4 
					& SMA4>SMA1 & SMA1>SMA5,3,0); 
            Con3E.Name="Con3E";
            FormulaData Con3F  = 
			IF(SMA1>SMA4 & SMA4>SMA3 
					& SMA3>SMA5 & SMA5>SMA2,3,0); 
            Con3F.Name="Con3F";
            FormulaData Con3G  = 
			IF(SMA2>SMA4 & SMA4>SMA1 
					& SMA1>SMA5 & SMA5>SMA3,3,0); 
            Con3G.Name="Con3G";
            FormulaData Con3H  = 
			IF(SMA2>SMA4 & SMA4>SMA3 
					& SMA3>SMA1 & SMA1>SMA5,3,0); 
            Con3H.Name="Con3H";
            FormulaData Con3I  = 
			IF(SMA4>SMA1 & SMA1>SMA3 
					& SMA3>SMA2 & SMA2>SMA5,3,0); 
            Con3I.Name="Con3I";
            FormulaData Con3J  = 
			IF(SMA4>SMA2 & SMA2>SMA1 
					& SMA1>SMA3 & SMA3>SMA5,3,0); 
            Con3J.Name="Con3J";
            // Collects the ten 3-point orders.
            FormulaData P3  = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J; 
            P3.Name="P3";
            FormulaData Con2A  = 
			IF(SMA2>SMA5 & SMA5>SMA1 
					& SMA1>SMA3 & SMA3>SMA4,2,0); 
            Con2A.Name="Con2A";
            FormulaData Con2B  = 
			IF(SMA2>SMA3 & SMA3>SMA5 
					& SMA5>SMA1 & SMA1>SMA4,2,0); 
            Con2B.Name="Con2B";
            FormulaData Con2C  = 
			IF(SMA3>SMA1 & SMA1>SMA4 
					& SMA4>SMA5 & SMA5>SMA2,2,0); 
            Con2C.Name="Con2C";
            FormulaData Con2D  = 
			IF(SMA1>SMA4 & SMA4>SMA5 
					& SMA5>SMA2 & SMA2>SMA3,2,0); 
            Con2D.Name="Con2D";
            FormulaData Con2E  = 
			IF(SMA3>SMA4 & SMA4>SMA1 
					& SMA1>SMA2 & SMA2>SMA5,2,0); 
            Con2E.Name="Con2E";
            FormulaData Con2F  = 
			IF(SMA4>SMA1 & SMA1>SMA2 
					& SMA2>SMA5 & SMA5>SMA3,2,0); 
            Con2F.Name="Con2F";
            // Collects the six 2-point orders.
            FormulaData P2  = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F; 
            P2.Name="P2";
            FormulaData Con1A  = 
			IF(SMA3>SMA2 & SMA2>SMA5 
					& SMA5>SMA1 & SMA1>SMA4,1,0); 
            Con1A.Name="Con1A";
            FormulaData Con1B  = 
			IF(SMA1>SMA5 & SMA5>SMA3 
					& SMA3>SMA4 & SMA4>SMA2,1,0); 
            Con1B.Name="Con1B";
            FormulaData Con1C  = 
			IF(SMA2>SMA5 & SMA5>SMA1 
					& SMA1>SMA4 & SMA4>SMA3,1,0); 
            Con1C.Name="Con1C";
            FormulaData Con1D  = 
			IF(SMA3>SMA1 & SMA1>SMA5 
					& SMA5>SMA4 & SMA4>SMA2,1,0); 
            Con1D.Name="Con1D";
            FormulaData Con1E  = 
			IF(SMA1>SMA5 & SMA5>SMA4 
					& SMA4>SMA2 & SMA2>SMA3,1,0); 
            Con1E.Name="Con1E";
            FormulaData Con1F  = 
			IF(SMA1>SMA4 & SMA4>SMA5 
					& SMA5>SMA3 & SMA3>SMA2,1,0); 
            Con1F.Name="Con1F";
            FormulaData Con1G  = 
			IF(SMA3>SMA4 & SMA4>SMA2 
					& SMA2>SMA1 & SMA1>SMA5,1,0); 
            Con1G.Name="Con1G";
            FormulaData Con1H  = 
			IF(SMA4>SMA2 & SMA2>SMA1 
					& SMA1>SMA5 & SMA5>SMA3,1,0); 
            Con1H.Name="Con1H";
            FormulaData Con1I  = 
			IF(SMA4>SMA2 & SMA2>SMA3 
					& SMA3>SMA1 & SMA1>SMA5,1,0); 
            Con1I.Name="Con1I";
            FormulaData Con1J  = 
			IF(SMA4>SMA3 & SMA3>SMA1 
					& SMA1>SMA2 & SMA2>SMA5,1,0); 
            Con1J.Name="Con1J";
            // Collects the ten 1-point orders, the lowest positive score.
            FormulaData P1  = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J; 
            P1.Name="P1";
            // From here the scores are negative, running from -1 down to -10 as the order moves
            // toward SenkouB on top and close at the bottom.
            FormulaData ConM1A  = 
			IF(SMA5>SMA1 & SMA1>SMA3 
					& SMA3>SMA2 & SMA2>SMA4,-1,0); 
            ConM1A.Name="ConM1A";
            FormulaData ConM1B  = 
			IF(SMA5>SMA2 & SMA2>SMA1 
					& SMA1>SMA3 & SMA3>SMA4,-1,0); 
            ConM1B.Name="ConM1B";
            FormulaData ConM1C  = 
			IF(SMA3>SMA5 & SMA5>SMA1 
					& SMA1>SMA2 & SMA2>SMA4,-1,0); 
            ConM1C.Name="ConM1C";
            FormulaData ConM1D  = 
			IF(SMA5>SMA1 & SMA1>SMA2 
					& SMA2>SMA4 & SMA4>SMA3,-1,0); 
            ConM1D.Name="ConM1D";
            FormulaData ConM1E  = 
			IF(SMA2>SMA3 & SMA3>SMA5 
					& SMA5>SMA4 & SMA4>SMA1,-1,0); 
            ConM1E.Name="ConM1E";
            FormulaData ConM1F  = 
			IF(SMA3>SMA2 & SMA2>SMA4 
					& SMA4>SMA5 & SMA5>SMA1,-1,0); 
            ConM1F.Name="ConM1F";
            FormulaData ConM1G  = 
			IF(SMA2>SMA4 & SMA4>SMA5 
					& SMA5>SMA1 & SMA1>SMA3,-1,0); 
            ConM1G.Name="ConM1G";
            FormulaData ConM1H  = 
			IF(SMA2>SMA4 & SMA4>SMA3 
					& SMA3>SMA5 & SMA5>SMA1,-1,0); 
            ConM1H.Name="ConM1H";
            FormulaData ConM1I  = 
			IF(SMA3>SMA4 & SMA4>SMA1 
					& SMA1>SMA5 & SMA5>SMA2,-1,0); 
            ConM1I.Name="ConM1I";
            FormulaData ConM1J  = 
			IF(SMA4>SMA1 & SMA1>SMA5 
					& SMA5>SMA2 & SMA2>SMA3,-1,0); 
            ConM1J.Name="ConM1J";
            // Sum of the ten -1 terms.
            FormulaData M1  =ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J; 
            M1.Name="M1";
            FormulaData ConM2A  = 
			IF(SMA5>SMA2 & SMA2>SMA1 
					& SMA1>SMA4 & SMA4>SMA3,-2,0); 
            ConM2A.Name="ConM2A";
            FormulaData ConM2B  = 
			IF(SMA3>SMA5 & SMA5>SMA2 
					& SMA2>SMA1 & SMA1>SMA4,-2,0); 
            ConM2B.Name="ConM2B";
            FormulaData ConM2C  = 
			IF(SMA3>SMA2 & SMA2>SMA5 
					& SMA5>SMA4 & SMA4>SMA1,-2,0); 
            ConM2C.Name="ConM2C";
            FormulaData ConM2D  = 
			IF(SMA2>SMA5 & SMA5>SMA4 
					& SMA4>SMA1 & SMA1>SMA3,-2,0); 
            ConM2D.Name="ConM2D";
            FormulaData ConM2E  = 
			IF(SMA4>SMA1 & SMA1>SMA5 
					& SMA5>SMA3 & SMA3>SMA2,-2,0); 
            ConM2E.Name="ConM2E";
            FormulaData ConM2F  = 
			IF(SMA4>SMA3 & SMA3>SMA1 
					& SMA1>SMA5 & SMA5>SMA2,-2,0); 
            ConM2F.Name="ConM2F";
            FormulaData M2  =ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F; 
            M2.Name="M2";
            FormulaData ConM3A  = 
			IF(SMA5>SMA2 & SMA2>SMA3 
					& SMA3>SMA1 & SMA1>SMA4,-3,0); 
            ConM3A.Name="ConM3A";
            FormulaData ConM3B  = 
			IF(SMA5>SMA3 & SMA3>SMA1 
					& SMA1>SMA2 & SMA2>SMA4,-3,0); 
            ConM3B.Name="ConM3B";
            FormulaData ConM3C  = 
			IF(SMA5>SMA1 & SMA1>SMA3 
					& SMA3>SMA4 & SMA4>SMA2,-3,0); 
            ConM3C.Name="ConM3C";
            FormulaData ConM3D  = 
			IF(SMA2>SMA5 & SMA5>SMA3 
					& SMA3>SMA4 & SMA4>SMA1,-3,0); 
            ConM3D.Name="ConM3D";
            FormulaData ConM3E  = 
			IF(SMA3>SMA5 & SMA5>SMA1 
					& SMA1>SMA4 & SMA4>SMA2,-3,0); 
            ConM3E.Name="ConM3E";
            FormulaData ConM3F  = 
			IF(SMA5>SMA1 & SMA1>SMA4 
					& SMA4>SMA2 & SMA2>SMA3,-3,0); 
            ConM3F.Name="ConM3F";
            FormulaData ConM3G  = 
			IF(SMA2>SMA4 & SMA4>SMA5 
					& SMA5>SMA3 & SMA3>SMA1,-3,0); 
            ConM3G.Name="ConM3G";
            FormulaData ConM3H  = 
			IF(SMA3>SMA4 & SMA4>SMA2 
					& SMA2>SMA5 & SMA5>SMA1,-3,0); 
            ConM3H.Name="ConM3H";
            FormulaData ConM3I  = 
			IF(SMA4>SMA2 & SMA2>SMA5 
					& SMA5>SMA1 & SMA1>SMA3,-3,0); 
            ConM3I.Name="ConM3I";
            FormulaData ConM3J  = 
			IF(SMA4>SMA2 & SMA2>SMA3 
					& SMA3>SMA5 & SMA5>SMA1,-3,0); 
            ConM3J.Name="ConM3J";
            // Sum of the ten -3 terms, written across several lines.
            FormulaData M3  =ConM3A
+ConM3B
+ConM3C
+ConM3D
+ConM3E
+ConM3F
+ConM3G
+ConM3H
+ConM3I
+ConM3J; 
            M3.Name="M3";
            FormulaData ConM4A  = 
			IF(SMA5>SMA3 & SMA3>SMA2 
					& SMA2>SMA1 & SMA1>SMA4,-4,0); 
            ConM4A.Name="ConM4A";
            FormulaData ConM4B  = 
			IF(SMA5>SMA1 & SMA1>SMA4 
					& SMA4>SMA3 & SMA3>SMA2,-4,0); 
            ConM4B.Name="ConM4B";
            FormulaData ConM4C  = 
			IF(SMA2>SMA5 & SMA5>SMA4 
					& SMA4>SMA3 & SMA3>SMA1,-4,0); 
            ConM4C.Name="ConM4C";
            FormulaData ConM4D  = 
			IF(SMA4>SMA3 & SMA3>SMA2 
					& SMA2>SMA5 & SMA5>SMA1,-4,0); 
            ConM4D.Name="ConM4D";
            // Sum of the four -4 terms.
            FormulaData M4  = ConM4A+ConM4B+ConM4C+ConM4D; 
            M4.Name="M4";
            FormulaData ConM5A  = 
			IF(SMA5>SMA3 & SMA3>SMA1 
					& SMA1>SMA4 & SMA4>SMA2,-5,0); 
            ConM5A.Name="ConM5A";
            FormulaData ConM5B  = 
			IF(SMA3>SMA5 & SMA5>SMA2 
					& SMA2>SMA4 & SMA4>SMA1,-5,0); 
            ConM5B.Name="ConM5B";
            FormulaData ConM5C  = 
			IF(SMA5>SMA2 & SMA2>SMA4 
					& SMA4>SMA1 & SMA1>SMA3,-5,0); 
            ConM5C.Name="ConM5C";
            FormulaData ConM5D  = 
			IF(SMA3>SMA4 & SMA4>SMA5 
					& SMA5>SMA1 & SMA1>SMA2,-5,0); 
            ConM5D.Name="ConM5D";
            FormulaData ConM5E  = 
			IF(SMA4>SMA5 & SMA5>SMA1 
					& SMA1>SMA2 & SMA2>SMA3,-5,0); 
            ConM5E.Name="ConM5E";
            FormulaData ConM5F  = 
			IF(SMA4>SMA2 & SMA2>SMA5 
					& SMA5>SMA3 & SMA3>SMA1,-5,0); 
            ConM5F.Name="ConM5F";
            // Sum of the six -5 terms.
            FormulaData M5  = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F; 
            M5.Name="M5";
            FormulaData ConM6A  = 
			IF(SMA5>SMA2 & SMA2>SMA3 
					& SMA3>SMA4 & SMA4>SMA1,-6,0); 
            ConM6A.Name="ConM6A";
            FormulaData ConM6B  = 
			IF(SMA3>SMA5 & SMA5>SMA4 
					& SMA4>SMA1 & SMA1>SMA2,-6,0); 
            ConM6B.Name="ConM6B";
            FormulaData ConM6C  = 
			IF(SMA3>SMA4 & SMA4>SMA5 
					& SMA5>SMA2 & SMA2>SMA1,-6,0); 
            ConM6C.Name="ConM6C";
            FormulaData ConM6D  = 
			IF(SMA5>SMA4 & SMA4>SMA1 
					& SMA1>SMA2 & SMA2>SMA3,-6,0); 
            ConM6D.Name="ConM6D";
            FormulaData ConM6E  = 
			IF(SMA4>SMA5 & SMA5>SMA1 
					& SMA1>SMA3 & SMA3>SMA2,-6,0); 
            ConM6E.Name="ConM6E";
            FormulaData ConM6F  = 
			IF(SMA4>SMA3 & SMA3>SMA5 
					& SMA5>SMA1 & SMA1>SMA2,-6,0); 
            ConM6F.Name="ConM6F";
            FormulaData ConM6G  = 
			IF(SMA4>SMA5 & SMA5>SMA2 
					& SMA2>SMA1 & SMA1>SMA3,-6,0); 
            ConM6G.Name="ConM6G";
            // Sum of the seven -6 terms.
            FormulaData M6  =ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G; 
            M6.Name="M6";
            FormulaData ConM7A  = 
			IF(SMA5>SMA3 & SMA3>SMA2 
					& SMA2>SMA4 & SMA4>SMA1,-7,0); 
            ConM7A.Name="ConM7A";
            FormulaData ConM7B  = 
			IF(SMA5>SMA2 & SMA2>SMA4 
					& SMA4>SMA3 & SMA3>SMA1,-7,0); 
            ConM7B.Name="ConM7B";
            FormulaData ConM7C  = 
			IF(SMA3>SMA5 & SMA5>SMA4 
					& SMA4>SMA2 & SMA2>SMA1,-7,0); 
            ConM7C.Name="ConM7C";
            FormulaData ConM7D  = 
			IF(SMA5>SMA4 & SMA4>SMA1 
					& SMA1>SMA3 & SMA3>SMA2,-7,0); 
            ConM7D.Name="ConM7D";
            FormulaData ConM7E  = 
			IF(SMA5>SMA4 & SMA4>SMA2 
					& SMA2>SMA1 & SMA1>SMA3,-7,0); 
            ConM7E.Name="ConM7E";
            FormulaData ConM7F  = 
			IF(SMA4>SMA3 & SMA3>SMA5 
					& SMA5>SMA2 & SMA2>SMA1,-7,0); 
            ConM7F.Name="ConM7F";
            // Sum of the six -7 terms.
            FormulaData M7  =ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F; 
            M7.Name="M7";
            FormulaData ConM8A  = 
			IF(SMA5>SMA3 & SMA3>SMA4 
					& SMA4>SMA1 & SMA1>SMA2,-8,0); 
            ConM8A.Name="ConM8A";
            FormulaData ConM8B  = 
			IF(SMA4>SMA5 & SMA5>SMA2 
					& SMA2>SMA3 & SMA3>SMA1,-8,0); 
            ConM8B.Name="ConM8B";
            FormulaData ConM8C  = 
			IF(SMA4>SMA5 & SMA5>SMA3 
					& SMA3>SMA1 & SMA1>SMA2,-8,0); 
            ConM8C.Name="ConM8C";
            // Sum of the three -8 terms.
            FormulaData M8  = ConM8A+ConM8B+ConM8C; 
            M8.Name="M8";
            FormulaData ConM9A  = 
			IF(SMA5>SMA3 & SMA3>SMA4 
					& SMA4>SMA2 & SMA2>SMA1,-9,0); 
            ConM9A.Name="ConM9A";
            FormulaData ConM9B  = 
			IF(SMA5>SMA4 & SMA4>SMA2 
					& SMA2>SMA3 & SMA3>SMA1,-9,0); 
            ConM9B.Name="ConM9B";
            FormulaData ConM9C  = 
			IF(SMA5>SMA4 & SMA4>SMA3 
					& SMA3>SMA1 & SMA1>SMA2,-9,0); 
            ConM9C.Name="ConM9C";
            FormulaData ConM9D  = 
			IF(SMA4>SMA5 & SMA5>SMA3 
					& SMA3>SMA2 & SMA2>SMA1,-9,0); 
            ConM9D.Name="ConM9D";
            // Sum of the four -9 terms.
            FormulaData M9  = ConM9A+ConM9B+ConM9C+ConM9D; 
            M9.Name="M9";
            // Single test for the fully reversed order, SenkouB on top and close at the bottom,
            // scored -10 as the mirror of P10.
            FormulaData M10  = 
				IF(SMA5>SMA4 & SMA4>SMA3 
					& SMA3>SMA2 & SMA2>SMA1,-10,0); 
            M10.Name="M10";
            // Ranking score for the bar. Every test is a chain of strict > across all five series,
            // so any two equal values make every term 0 and Total 0. An order not among the tests
            // also gives 0. Example: close 105, Tenkan 104, Kijun 102, SenkouA 101, SenkouB 100
            // matches only P10, so Total is 10.
            FormulaData Total  = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1
		+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1; 
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
                        // Previous bar's ranking score.
                        FormulaData RT  = REF(  Total,1); 
            RT.Name="RT";
            RT.SetAttrs("width2,ColorBlue");
                        // Twenty-bar average of the two-bar range; a bar whose two-bar high is 110
                        // and low 106 adds a range of 4.
                        FormulaData AVTR  = MA(  HHV(  H,2)-LLV(  L,2),20); 
            AVTR.Name="AVTR";
            // Standard deviation of the same two-bar range over the same 20 bars; it spaces the
            // ladder lines below.
            FormulaData SD  = STD(  HHV(  H,2)-LLV(  L,2),20); 
            SD.Name="SD";
            // Bullish ladder: the highest over 20 bars of the high minus AVTR, with offsets
            // stepping by one SD from -3 (BLV7) to +3 (BLV1). With H 110, AVTR 4 and SD 1 on one
            // bar, the terms are 103 for BLV7 and 109 for BLV1.
            FormulaData BLV7  = 
				HHV(  H-AVTR-3*SD,20); 
            BLV7.Name="BLV7";
            // Bearish mirror: the lowest over 20 bars of the low plus AVTR, with BrV7 at +3 SD and
            // BrV1 at -3 SD. In both ladders the 7 line is the one farthest from price.
            FormulaData BrV7  = 
				LLV(  L+AVTR+3*SD,20); 
            BrV7.Name="BrV7";
            FormulaData BLV6  = 
				HHV(  H-AVTR-2*SD,20); 
            BLV6.Name="BLV6";
            FormulaData BrV6  = 
				LLV(  L+AVTR+2*SD,20); 
            BrV6.Name="BrV6";
            FormulaData BLV5  = 
				HHV(  H-AVTR-SD,20); 
            BLV5.Name="BLV5";
            FormulaData BrV5  = 
				LLV(  L+AVTR+SD,20); 
            BrV5.Name="BrV5";
            FormulaData BLV4  = 
				HHV(  H-AVTR,20); 
            BLV4.Name="BLV4";
            FormulaData BrV4  = 
				LLV(  L+AVTR,20); 
            BrV4.Name="BrV4";
            FormulaData BLV3  = 
				HHV(  H-AVTR+SD,20); 
            BLV3.Name="BLV3";
            FormulaData BrV3  = 
				LLV(  L+AVTR-SD,20); 
            BrV3.Name="BrV3";
            FormulaData BLV2  = 
				HHV(  H-AVTR+2*SD,20); 
            BLV2.Name="BLV2";
            FormulaData BrV2  = 
				LLV(  L+AVTR-2*SD,20); 
            BrV2.Name="BrV2";
            FormulaData BLV1  = 
				HHV(  H-AVTR+3*SD,20); 
            BLV1.Name="BLV1";
            FormulaData BrV1  = 
				LLV(  L+AVTR-3*SD,20); 
            BrV1.Name="BrV1";
            // Chooses the bullish ladder when the ranking score is 0 or above and the bearish one
            // below 0, so a tie bar (Total 0) uses the bullish ladder. Total here is still the
            // ranking series, because the later assignment to Total creates a new series and does
            // not touch the Val lines built from this one.
            FormulaData Val7  =  IF(  Total>=0, BLV7 , BrV7); 
            Val7.Name="Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6  =  IF(  Total>=0, BLV6 , BrV6); 
            Val6.Name="Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5  =  IF(  Total>=0, BLV5 , BrV5); 
            Val5.Name="Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4  =  IF(  Total>=0, BLV4 , BrV4); 
            Val4.Name="Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3  =  IF(  Total>=0, BLV3 , BrV3); 
            Val3.Name="Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2  =  IF(  Total>=0, BLV2 , BrV2); 
            Val2.Name="Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1  =  IF(  Total>=0, BLV1 , BrV1); 
            Val1.Name="Val1";
            Val1.SetAttrs("ColorGold");
            // A constant condition of 1 fills on every bar. The suffixes run opposite to the
            // lines: Val7A spans Val1 to Val2, and Val2A spans Val6 to Val7.
            FormulaData Val7A  = FILLRGN(  1 , Val1 , Val2 ); 
            Val7A.SetAttrs("Brush#45FFD700");
            FormulaData Val6A  = FILLRGN(  1 , Val2 , Val3 ); 
            Val6A.SetAttrs("Brush#55ADFF2F");
            FormulaData Val5A  = FILLRGN(  1 , Val3 , Val4 ); 
            Val5A.SetAttrs("Brush#35008000");
            FormulaData Val4A  = FILLRGN(  1 , Val4 , Val5 ); 
            Val4A.SetAttrs("Brush#30FF0000");
            FormulaData Val3A  = FILLRGN(  1 , Val5 , Val6 ); 
            Val3A.SetAttrs("Brush#2000FFFF");
            FormulaData Val2A  = FILLRGN(  1 , Val6 , Val7 ); 
            Val2A.SetAttrs("Brush#30D3D3D3");
            // Value text is switched off for the seven ladder lines; the lines and fills stay in
            // the package.
            SETTEXTVISIBLE(  Val7 , false); 
            SETTEXTVISIBLE(  Val6 , false); 
            SETTEXTVISIBLE(  Val5 , false); 
            SETTEXTVISIBLE(  Val4 , false); 
            SETTEXTVISIBLE(  Val3 , false); 
            SETTEXTVISIBLE(  Val2 , false); 
            SETTEXTVISIBLE(  Val1 , false);
                        // Average of the typical price over 3 bars, taken from the previous bar.
                        FormulaData DD  = REF(  MA(  (H+L+C)/3,3), 1); 
            DD.Name="DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
                        // DD one bar further back, so DD1 reflects the 3-bar average ending two
                        // bars ago.
                        FormulaData DD1  = REF(  DD , 1); 
            DD1.Name="DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
                        // Same construction as DD over 15 bars.
                        FormulaData WD  = REF(  MA(  (H+L+C)/3,15), 1); 
            WD.Name="WD";
            WD.SetAttrs("Width3,ColorRed");
                        // PLmx and PLmn bound the gap between DD and DD1, and DALDARA 22 colours bars
                        // by where the close sits against that gap.
                        FormulaData PLmx  = MAX(DD , DD1); 
            PLmx.Name="PLmx";
            FormulaData PLmn  = MIN(DD , DD1); 
            PLmn.Name="PLmn";
                        SETTEXTVISIBLE(  DD , false); 
            SETTEXTVISIBLE(  DD1 , false); 
            SETTEXTVISIBLE(  WD , false);
            // P7A fills where DD is above DD1 and P7B where it is below; on a bar where they are
            // equal, neither fills.
            FormulaData  P7A = FILLRGN( ( DD > DD1 ),DD,DD1 ); 
            P7A.SetAttrs("Brush#5000FF00");
            FormulaData  P7B = FILLRGN( ( DD < DD1 ),DD,DD1 ); 
            P7B.SetAttrs("Brush#80008000");
            
        // Signed relative volume over 5 bars: each bar scores +1 if the close is above the close 5
        // bars back, else -1 (a flat close counts -1), times volume over its 5-bar average. For
        // example, volume 1.5 times its average on a higher close adds +1.5 to the 5-bar mean.
        FormulaData B1  = MA(  IF(  C>REF(  C,5), 1, -(1))*(  V/MA(  V,5)) ,5); 
        B1.Name="B1";
        
        // B2 through B20 repeat B1 with the lookback, volume average and smoothing all set to 5
        // times their index, from 10 up to 100 bars.
        FormulaData B2  = MA(  IF(  C>REF(  C,10), 1, -(1))*(  V/MA(  V,10)) ,10); 
        B2.Name="B2";
        
        FormulaData B3  = MA(  IF(  C>REF(  C,15), 1, -(1))*(  V/MA(  V,15)) ,15); 
        B3.Name="B3";
        
        FormulaData B4  = MA(  IF(  C>REF(  C,20), 1, -(1))*(  V/MA(  V,20)) ,20); 
        B4.Name="B4";
        
        FormulaData B5  = MA(  IF(  C>REF(  C,25), 1, -(1))*(  V/MA(  V,25)) ,25); 
        B5.Name="B5";
        
        FormulaData B6  = MA(  IF(  C>REF(  C,30), 1, -(1))*(  V/MA(  V,30)) ,30); 
        B6.Name="B6";
        
        FormulaData B7  = MA(  IF(  C>REF(  C,35), 1, -(1))*(  V/MA(  V,35)) ,35); 
        B7.Name="B7";
        
        FormulaData B8  = MA(  IF(  C>REF(  C,40), 1, -(1))*(  V/MA(  V,40)) ,40); 
        B8.Name="B8";
        
        FormulaData B9  = MA(  IF(  C>REF(  C,45), 1, -(1))*(  V/MA(  V,45)) ,45); 
        B9.Name="B9";
        
        FormulaData B10  = MA(  IF(  C>REF(  C,50), 1, -(1))*(  V/MA(  V,50)) ,50); 
        B10.Name="B10";
        
        FormulaData B11  = MA(  IF(  C>REF(  C,55), 1, -(1))*(  V/MA(  V,55)) ,55); 
        B11.Name="B11";
        
        FormulaData B12  = MA(  IF(  C>REF(  C,60), 1, -(1))*(  V/MA(  V,60)) ,60); 
        B12.Name="B12";
        
        FormulaData B13  = MA(  IF(  C>REF(  C,65), 1, -(1))*(  V/MA(  V,65)) ,65); 
        B13.Name="B13";
        
        FormulaData B14  = MA(  IF(  C>REF(  C,70), 1, -(1))*(  V/MA(  V,70)) ,70); 
        B14.Name="B14";
        
        FormulaData B15  = MA(  IF(  C>REF(  C,75), 1, -(1))*(  V/MA(  V,75)) ,75); 
        B15.Name="B15";
        
        FormulaData B16  = MA(  IF(  C>REF(  C,80), 1, -(1))*(  V/MA(  V,80)) ,80); 
        B16.Name="B16";
        
        FormulaData B17  = MA(  IF(  C>REF(  C,85), 1, -(1))*(  V/MA(  V,85)) ,85); 
        B17.Name="B17";
        
        FormulaData B18  = MA(  IF(  C>REF(  C,90), 1, -(1))*(  V/MA(  V,90)) ,90); 
        B18.Name="B18";
        
        FormulaData B19  = MA(  IF(  C>REF(  C,95), 1, -(1))*(  V/MA(  V,95)) ,95); 
        B19.Name="B19";
        
        // The longest window: close 100 bars back, 100-bar volume average and 100-bar smoothing.
        FormulaData B20  = MA(  IF(  C>REF(  C,100), 1, -(1))*(  V/MA(  V,100)) ,100); 
        B20.Name="B20";
        
        // A1 to A20 turn each B into a 0/1 flag; a B of exactly 0 counts as 1.
        FormulaData A1  =  IF(  B1>=0, 1, 0); 
        A1.Name="A1";
        
        FormulaData A2  =  IF(  B2>=0, 1, 0); 
        A2.Name="A2";
        
        FormulaData A3  =  IF(  B3>=0, 1, 0); 
        A3.Name="A3";
        
        FormulaData A4  =  IF(  B4>=0, 1, 0); 
        A4.Name="A4";
        
        FormulaData A5  =  IF(  B5>=0, 1, 0); 
        A5.Name="A5";
        
        FormulaData A6  =  IF(  B6>=0, 1, 0); 
        A6.Name="A6";
        
        FormulaData A7  =  IF(  B7>=0, 1, 0); 
        A7.Name="A7";
        
        FormulaData A8  =  IF(  B8>=0, 1, 0); 
        A8.Name="A8";
        
        FormulaData A9  =  IF(  B9>=0, 1, 0); 
        A9.Name="A9";
        
        FormulaData A10  =  IF(  B10>=0, 1, 0); 
        A10.Name="A10";
        
        FormulaData A11  =  IF(  B11>=0, 1, 0); 
        A11.Name="A11";
        
        FormulaData A12  =  IF(  B12>=0, 1, 0); 
        A12.Name="A12";
        
        FormulaData A13  =  IF(  B13>=0, 1, 0); 
        A13.Name="A13";
        
        FormulaData A14  =  IF(  B14>=0, 1, 0); 
        A14.Name="A14";
        
        FormulaData A15  =  IF(  B15>=0, 1, 0); 
        A15.Name="A15";
        
        FormulaData A16  =  IF(  B16>=0, 1, 0); 
        A16.Name="A16";
        
        FormulaData A17  =  IF(  B17>=0, 1, 0); 
        A17.Name="A17";
        
        FormulaData A18  =  IF(  B18>=0, 1, 0); 
        A18.Name="A18";
        
        FormulaData A19  =  IF(  B19>=0, 1, 0); 
        A19.Name="A19";
        
        FormulaData A20  =  IF(  B20>=0, 1, 0); 
        A20.Name="A20";
        // Overwrites the variable with the count of non-negative B values, 0 to 20. The Val ladder
        // above keeps the ranking score, while everything below, including DALDARA 1, uses this
        // count.
        Total  = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; 
        Total.Name="Total";
        Total.SetAttrs("Width3,ColorBlack");
                        // Five-bar average of the count.
                        FormulaData TotalA  = MA(  Total,5); 
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
                        // Closeup and CloseDn split on the same comparison with the prior close,
                        // an unchanged close counting as up; every AA pair uses them to separate
                        // up bars from down bars.
                        FormulaData Closeup  = CLOSE >= REF(  CLOSE,1); 
            Closeup.Name="Closeup";
            FormulaData CloseDn  = CLOSE < REF(  CLOSE,1); 
            CloseDn.Name="CloseDn";
                        // DALDARA picks the colouring rule. 1 compares the count with the previous
                        // bar's count. 2 through 21 test A1 through A20, so the lookback is
                        // (DALDARA-1)*5 bars, for example DALDARA 5 tests A4, a 20-bar lookback. 22 uses
                        // the pivot lines and 23 uses Tenkan/Kijun. For any other value, such as
                        // the 0 the parameter range allows, every AA series is NaN and no bar is
                        // recoloured.
                        FormulaData AA1  =  IF(  (FormulaData)(DALDARA==1) & Total<REF(  Total,1) 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==2) & A1==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==3) & A2==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==4) & A3==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==5) & A4==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==6) & A5==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==7) & A6==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==8) & A7==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==9) & A8==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==10) & A9==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==11) & A10==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==12) & A11==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==13) & A12==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==14) & A13==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==15) & A14==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==16) & A15==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==17) & A16==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==18) & A17==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==19) & A18==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==20) & A19==0 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==21) & A20==0 
					& Closeup,STOCK, double.NaN))))))))))))))))))))); 
            // AA1 takes the bar from STOCK when the chosen rule is negative (count falling for
            // DALDARA 1, or the selected A flag 0) and the close is up. Bars where it is NaN are
            // not drawn by this series.
            AA1.Name="AA1";
            // AA1 and AA2 share the dark red outline; the white brush here against the dark red
            // brush on AA2 is what separates an up close from a down close.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same rule chain as AA1 but gated by CloseDn, so for one bar and one rule at most one
            // of AA1 and AA2 returns the bar.
            FormulaData AA2  =  IF(  (FormulaData)(DALDARA==1) & Total<REF(  Total,1) & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==2) & A1==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==3) & A2==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==4) & A3==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==5) & A4==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==6) & A5==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==7) & A6==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==8) & A7==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==9) & A8==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==10) & A9==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==11) & A10==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==12) & A11==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==13) & A12==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==14) & A13==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==15) & A14==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==16) & A15==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==17) & A16==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==18) & A17==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==19) & A18==0 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==20) & A19==0 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==21) & A20==0 
					& CloseDn,STOCK, double.NaN))))))))))))))))))))); 
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Complement of AA1 and AA2: count steady or rising for DALDARA 1, or the selected A
            // flag 1. For DALDARA 1 to 21, the four series AA1 to AA4 cover the four combinations
            // of rule result and close direction.
            FormulaData AA3  =  IF(  (FormulaData)(DALDARA==1) & Total>=REF(  Total,1) & Closeup,STOCK, IF(  (FormulaData)(DALDARA==2) & A1==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==3) & A2==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==4) & A3==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==5) & A4==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==6) & A5==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==7) & A6==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==8) & A7==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==9) & A8==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==10) & A9==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==11) & A10==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==12) & A11==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==13) & A12==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==14) & A13==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==15) & A14==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==16) & A15==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==17) & A16==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==18) & A17==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==19) & A18==1 
					& Closeup,STOCK, IF(  (FormulaData)(DALDARA==20) & A19==1 & Closeup,STOCK, IF(  (FormulaData)(DALDARA==21) & A20==1 
					& Closeup,STOCK, double.NaN))))))))))))))))))))); 
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Blue filled version for the positive rule on a down close.
            FormulaData AA4  =  IF(  (FormulaData)(DALDARA==1) & Total>=REF(  Total,1) & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==2) & A1==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==3) & A2==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==4) & A3==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==5) & A4==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==6) & A5==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==7) & A6==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==8) & A7==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==9) & A8==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==10) & A9==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==11) & A10==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==12) & A11==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==13) & A12==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==14) & A13==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==15) & A14==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==16) & A15==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==17) & A16==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==18) & A17==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==19) & A18==1 
					& CloseDn,STOCK, IF(  (FormulaData)(DALDARA==20) & A19==1 & CloseDn,STOCK, IF(  (FormulaData)(DALDARA==21) & A20==1 
					& CloseDn,STOCK, double.NaN))))))))))))))))))))); 
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For DALDARA 22, a close below PLmn is red, at or above PLmx is blue, and between
            // them (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5  =  IF(  (FormulaData)(DALDARA==22) & CLOSE<PLmn & Closeup,STOCK, double.NaN); 
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Down-close counterpart of AA5, with a red brush instead of white.
            FormulaData AA6  =  IF(  (FormulaData)(DALDARA==22) & CLOSE<PLmn & CloseDn,STOCK, double.NaN); 
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Close at or above the higher pivot line on an up close.
            FormulaData AA7  =  IF(  (FormulaData)(DALDARA==22) & CLOSE>=PLmx & Closeup,STOCK, double.NaN); 
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Close at or above the higher pivot line on a down close.
            FormulaData AA8  =  IF(  (FormulaData)(DALDARA==22) & CLOSE>=PLmx & CloseDn,STOCK, double.NaN); 
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold band between the pivot lines on an up close; the lower edge is inclusive and
            // the upper edge is not.
            FormulaData AA9  =  IF(  (FormulaData)(DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK, double.NaN); 
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold band between the pivot lines on a down close.
            FormulaData AA10  =  IF(  (FormulaData)(DALDARA==22) & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK, double.NaN); 
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the pivot-line scheme against MnTK and MxTK, with the same boundary
            // rules: < MnTK is red, >= MxTK is blue, and between (or on MnTK) is gold.
            FormulaData AA11  =  IF(  (FormulaData)(DALDARA==23) & CLOSE<MnTK & Closeup,STOCK, double.NaN); 
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Down-close counterpart of AA11.
            FormulaData AA12  =  IF(  (FormulaData)(DALDARA==23) & CLOSE<MnTK & CloseDn,STOCK, double.NaN); 
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Close at or above the higher of Tenkan and Kijun on an up close.
            FormulaData AA13  =  IF(  (FormulaData)(DALDARA==23) & CLOSE>=MxTK & Closeup,STOCK, double.NaN); 
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Close at or above the higher of Tenkan and Kijun on a down close.
            FormulaData AA14  =  IF(  (FormulaData)(DALDARA==23) & CLOSE>=MxTK & CloseDn,STOCK, double.NaN); 
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold range between Tenkan and Kijun on an up close.
            FormulaData AA15  =  IF(  (FormulaData)(DALDARA==23) & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK, double.NaN); 
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold range between Tenkan and Kijun on a down close.
            FormulaData AA16  =  IF(  (FormulaData)(DALDARA==23) & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK, double.NaN); 
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Value text is switched off for all sixteen bar-colouring series.
            SETTEXTVISIBLE(  AA1 , false); 
            SETTEXTVISIBLE(  AA2 , false); 
            SETTEXTVISIBLE(  AA3 , false); 
            SETTEXTVISIBLE(  AA4 , false); 
            SETTEXTVISIBLE(  AA5 , false); 
            SETTEXTVISIBLE(  AA6 , false); 
            SETTEXTVISIBLE(  AA7 , false); 
            SETTEXTVISIBLE(  AA8 , false); 
            SETTEXTVISIBLE(  AA9 , false); 
            SETTEXTVISIBLE(  AA10 , false); 
            SETTEXTVISIBLE(  AA11 , false); 
            SETTEXTVISIBLE(  AA12 , false); 
            SETTEXTVISIBLE(  AA13 , false); 
            SETTEXTVISIBLE(  AA14 , false); 
            SETTEXTVISIBLE(  AA15 , false); 
            SETTEXTVISIBLE(  AA16 , false); 

                        
            // Returns the bands, the ladder lines and their fills, the pivot averages and their
            // fills, and the sixteen AA series. Tenkan, Kijun, the ranking terms and the counts
            // feed these results but are not in the array.
            return   new FormulaPackage(new FormulaData[]  { MID , 
				HL , 
				LL , 
				HL2 , 
				LL2 , 
				Val7 , 
				Val6 , 
				Val5 , 
				Val4 , 
				Val3 , 
				Val2 , 
				Val1 , 
				Val7A , 
				Val6A , 
				Val5A , 
				Val4A , 
				Val3A , 
				Val2A , 
				DD , 
				DD1 , 
				WD , 
				P7A , 
				P7B , 
				AA1 , 
				AA2 , 
				AA3 , 
				AA4 , 
				AA5 , 
				AA6 , 
				AA7 , 
				AA8 , 
				AA9 , 
				AA10 , 
				AA11 , 
				AA12 , 
				AA13 , 
				AA14 , 
				AA15 , 
				AA16 }, ""); 
		}
        
        
        /// <summary>
        /// Display name for the study.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
