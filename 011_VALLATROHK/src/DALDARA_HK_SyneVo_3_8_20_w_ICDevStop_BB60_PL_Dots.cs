/*
 * Builds a chart overlay of bands, stepped levels and recoloured price bars, all inside one Run
 * call that reads the parameter fields and writes no field except the data provider. Run first
 * draws a typical-price midline that lags one bar, with two pairs of deviation bands around it. It
 * then ranks the close against four Ichimoku-style lines to get a score from -10 to 10. The sign
 * of that score picks a long or short ladder of seven range-based levels, with fills between them.
 * A second score, from three closing averages, sorts bars into six states, and the DALDARA mode
 * uses it or two short averages to colour the bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{  
    /// <summary>
    /// Puts the formula in the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_SyneVo_3_8_20_w_ICDevStop_BB60_PL_Dots : FormulaBase
    {
		
     /// <summary>
     /// Length used by both the midline average and the close deviation that sets the band width.
     /// </summary>
     public double BBN;
     /// <summary>
     /// Multiplier on the close deviation for the inner band pair HL and LL.
     /// </summary>
     public double PZ1;
     /// <summary>
     /// Multiplier for the outer band pair HL2 and LL2, which has a higher default than PZ1.
     /// </summary>
     public double PZ2;
     /// <summary>
     /// Bar count for the high/low midpoint named Tenkan.
     /// </summary>
     public double TENKANPERIOD;
     /// <summary>
     /// Bar count for the Kijun midpoint. It is also the forward shift of both Senkou lines, and
     /// half the window of Senkou B.
     /// </summary>
     public double KIJUNPERIOD;
     public double CHIKOU_PLT;
     public double DALDARA;

	public DALDARA_HK_SyneVo_3_8_20_w_ICDevStop_BB60_PL_Dots() : base()
	{
		// Each call gives the name, the default and then the lower and upper bound, all as text.
		// BBN defaults to 60 and ranges from 10 to 100.
		AddParam("BBN","60","10","100","",FormulaParamType.Any);
		AddParam("Pz1","1",".8","3","",FormulaParamType.Any);
		AddParam("Pz2","2","1.8","4","",FormulaParamType.Any);
		AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Any);
		AddParam("KijunPeriod","26","0","100","",FormulaParamType.Any);
		AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Any);
            // DALDARA is the bar colouring mode, from 0 to 4. It is compared with ==, so fractional
            // values colour nothing.
            AddParam("DALDARA", "1", "0", "4","", FormulaParamType.Any);
        }

	/// <summary>
	/// All series are built in a fixed order, and later steps read earlier ones. Total is
	/// reassigned part way through, so statements that read Total behave differently depending on
	/// where they sit.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
            // Run stores the provider before building any series and does not use DP anywhere
            // else.
            this.DataProvider = DP;
        
            // Averages the typical price (H+L+C)/3 over BBN bars and takes the value from the
            // previous bar. For example, H=12, L=8 and C=10 give a typical price of 10 for that
            // bar.
            FormulaData MID1 = REF(MA((H+L+C)/3,BBN),1);
            MID1.Name = "MID";
            MID1.SetAttrs("Width3,ColorBlue");
            // The midline lags one bar, but STDP here uses the current BBN closes. With MID=100,
            // STDP=2 and PZ1=1, HL is 102 and LL is 98. With PZ2=2, HL2 and LL2 below come to 104
            // and 96.
            FormulaData HL1 = MID1 + PZ1*STDP(CLOSE,BBN);
            HL1.Name = "HL";
            HL1.SetAttrs("Width2,ColorBlack");
            FormulaData LL1 = MID1 - PZ1*STDP(CLOSE,BBN);
            LL1.Name = "LL";
            LL1.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID1 + PZ2*STDP(CLOSE,BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID1 - PZ2*STDP(CLOSE,BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID1,false);
            SETTEXTVISIBLE(HL1,false);
            SETTEXTVISIBLE(LL1,false);
            SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. With the default
            // of 9, a high of 110 and a low of 100 give 105.
            FormulaData Tenkan = ( HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD) )/2 ;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Averages Tenkan and Kijun, then takes the value from KIJUNPERIOD bars earlier, which
            // is 26 bars with the defaults.
            FormulaData Senkou_A = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            Senkou_A.Name = "SenkouA";
            Senkou_A.SetAttrs("colorBlue");
            // Midpoint of the high/low range over twice KIJUNPERIOD bars (52 with the defaults),
            // also shifted back KIJUNPERIOD bars.
            FormulaData Senkou_B = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            Senkou_B.Name = "SenkouB";
            Senkou_B.SetAttrs("Colorred");
            // MnTK and MxTK bound the Tenkan/Kijun range that mode 4 tests the close against.
            FormulaData MnTK = MIN(Tenkan,Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan,Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan>=Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan<Kijun);
            BRTK.Name = "BRTK";
            // SMA1 to SMA5 are the close, Tenkan, Kijun, Senkou A and Senkou B. The score terms
            // below compare only these five.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = Senkou_A.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = Senkou_B.Clone() ;
            SMA5.Name = "SMA5";
            // Each Con term tests one complete strict ordering of the five series and yields its
            // score or 0. P10 needs close > Tenkan > Kijun > Senkou A > Senkou B, with all four
            // comparisons true on the same bar.
            FormulaData P10 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,10,0);
            P10.Name = "P10";

            // No ordering appears in more than one term, and a strict ordering matches at most one
            // term. So at most one term is nonzero on a bar, and each group sum such as P9 is
            // either its score or 0.
            FormulaData Con9A = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 , 9,0) ;
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5, 9,0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,9,0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 ,9,0);
            Con9D.Name = "Con9D";
            // Group sums simply add the terms. Adding a term whose ordering is already used
            // elsewhere would let two scores add together on one bar.
            FormulaData P9 = Con9A+Con9B+Con9C+Con9D;
            P9.Name = "P9";
            FormulaData Con8A = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,8,0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4,8,0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 ,8,0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A+Con8B+Con8C;
            P8.Name = "P8";

            FormulaData Con7A = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,7,0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,7,0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,7,0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,7,0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,7,0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 ,7,0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,6,0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,6,0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,6,0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 ,6,0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 ,6,0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5,6,0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3,6,0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 ,5,0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,5,0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3 ,5,0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 ,5,0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,5,0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5 ,5,0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 ,4,0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 ,4,0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,4,0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF( SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 ,4,0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A+Con4B+Con4C+Con4D;
            P4.Name = "P4";
            FormulaData Con3A = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,3,0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,3,0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,3,0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,3,0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 ,3,0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,3,0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,3,0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,3,0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,3,0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 ,3,0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;
            P3.Name = "P3";

            FormulaData Con2A = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 ,2,0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,2,0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,2,0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,2,0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 ,2,0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,2,0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,1,0) ;
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,1,0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 ,1,0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,1,0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,1,0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,1,0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 ,1,0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,1,0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,1,0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,1,0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
            P1.Name = "P1";
            // Negative terms cover orderings where Senkou lines sit higher. For example, ConM1J
            // here is the reverse of Con1A's order 3,2,5,1,4.
            FormulaData ConM1A = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1,0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,-1,0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1,0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 ,-1,0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1,0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1,0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,-1,0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1,0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1,0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1,0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2,0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2,0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 ,-2,0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2,0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2,0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2,0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3,0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3,0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 ,-3,0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3,0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3,0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3,0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3,0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3,0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3,0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3,0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
            M3.Name = "M3";

            FormulaData ConM4A = IF( SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4,0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF( SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4,0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4,0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF( SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 ,-4,0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5,0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5,0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5,0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5,0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,-5,0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,-5,0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6,0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6,0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,-6,0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-6,0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,-6,0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6,0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6,0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G ;
            M6.Name = "M6";
            FormulaData ConM7A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7,0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7,0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7,0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF( SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 ,-7,0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 ,-7,0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 ,-7,0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8,0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,-8,0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8,0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A+ConM8B+ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9,0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9,0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9,0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9,0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D;
            M9.Name = "M9";
            // The fully reversed order, Senkou B highest and close lowest, scores the minimum of
            // -10.
            FormulaData M10 = IF( SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-10,0);
            M10.Name = "M10";
            // Because at most one term fires, Total ranges from -10 to 10. For example, close 105,
            // Tenkan 104, Kijun 103, Senkou B 102 and Senkou A 101 match Con9A only, so Total is
            // 9. Any tie, or an ordering absent from every term, leaves Total at 0.
            FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack"); 
            FormulaData RT = REF(Total,1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Averages over 20 bars the range between the two-bar highest high and lowest low. If
            // the last two highs peak at 12 and the lows bottom at 9, that bar's range is 3.
            FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);
            SD.Name = "SD";
            // The long levels take the 20-bar highest of H - AVTR + k*SD and the short levels the
            // 20-bar lowest of L + AVTR - k*SD, with k from -3 for level 7 to +3 for level 1. With
            // H=100, L=90, AVTR=4 and SD=1 held steady, BLV7=93, BLV4=96 and BLV1=99, while
            // BrV7=97, BrV4=94 and BrV1=91.
            FormulaData BLV7 = HHV(H-AVTR-3*SD,20);
            BLV7.Name = "BLV7";
            FormulaData BrV7 = LLV(L+AVTR+3*SD,20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H-AVTR-2*SD,20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L+AVTR+2*SD,20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H-AVTR-SD,20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L+AVTR+SD,20);
            BrV5.Name = "BrV5";
            FormulaData BLV4 = HHV(H-AVTR,20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L+AVTR,20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H-AVTR+SD,20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L+AVTR-SD,20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H-AVTR+2*SD,20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L+AVTR-2*SD,20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H-AVTR+3*SD,20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L+AVTR-3*SD,20);
            BrV1.Name = "BrV1";
            // These Val lines read the Total from the ordering score, since Total is reassigned
            // only further down. A score of 0, including the tie case, selects the long levels.
            // Moving this block below that reassignment would switch it to the state score.
            FormulaData Val7 = IF(Total>=0,BLV7,BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total>=0,BLV6,BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total>=0,BLV5,BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total>=0,BLV4,BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total>=0,BLV3,BrV3) ;
            Val3.Name= "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total>=0,BLV2,BrV2) ;
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total>=0,BLV1,BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // The fill condition is the constant 1, so each pair of adjacent Val lines is filled
            // on every bar. This gives six stacked bands from Val1 to Val7, each with its own
            // brush string.
            FormulaData Fill15 = FILLRGN(1,Val1,Val2);
            Fill15.SetAttrs("Brush#45FFD700");
            FormulaData Fill14 = FILLRGN(1,Val2,Val3);
            Fill14.SetAttrs("Brush#55ADFF2F");
            FormulaData Fill13 = FILLRGN(1,Val3,Val4);
            Fill13.SetAttrs("Brush#35008000");
            FormulaData Fill12 = FILLRGN(1,Val4,Val5);
            Fill12.SetAttrs("Brush#30FF0000");
            FormulaData Fill11 = FILLRGN(1,Val5,Val6);
            Fill11.SetAttrs("Brush#2000FFFF");
            FormulaData Fill10 = FILLRGN(1,Val6,Val7);
            Fill10.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7,false);
            SETTEXTVISIBLE(Val6,false);
            SETTEXTVISIBLE(Val5,false);
            SETTEXTVISIBLE(Val4,false);
            SETTEXTVISIBLE(Val3,false);
            SETTEXTVISIBLE(Val2,false);
            SETTEXTVISIBLE(Val1,false);
            // DD is the 3-bar typical-price average from the previous bar, and DD1 is DD one bar
            // earlier again. WD uses 15 bars with the same one-bar lag.
            FormulaData DD = REF(MA((H+L+C)/3,3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H+L+C)/3,15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the DD/DD1 range that mode 3 tests the close against. When DD
            // equals DD1 they coincide.
            FormulaData PLmx = MAX(DD,DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD,DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD, false);
            // The two fills between DD and DD1 depend on which one is higher. On bars where they
            // are equal, neither condition holds and nothing is filled.
            FormulaData AA8A = FILLRGN((DD>DD1),DD,DD1);
            AA8A.SetAttrs("Brush#5000FF00");
            FormulaData AA8B = FILLRGN((DD<DD1),DD,DD1);
            AA8B.SetAttrs("Brush#80008000");
            // The six states below compare an 8-bar EMA (ML1), a 20-bar SMA (ML2) and a 3-bar EMA
            // of the close. The 3-bar EMA is rebuilt in each condition.
            FormulaData ML1 = EMA(CLOSE,8);
            ML1.Name = "ML1";
            FormulaData ML2 = SMA(CLOSE,20);
            ML2.Name = "ML2";
            // With strict comparisons, two of the eight sign patterns cannot occur (for example,
            // ML1<ML2 with EMA3 above ML2 but below ML1). The six listed patterns cover the rest,
            // so exactly one state is nonzero unless there is a tie. For example, ML1=10, ML2=11
            // and EMA3=10.5 give RecP=1.
            FormulaData RecP = IF(ML1<ML2 & EMA(CLOSE,3)<ML2 & EMA(CLOSE,3)>ML1,1,0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1>ML2 & EMA(CLOSE,3)>ML2 & EMA(CLOSE,3)<ML1 ,-1,0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1<ML2 & EMA(CLOSE,3)>ML2 & EMA(CLOSE,3)>ML1,2,0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1>ML2 & EMA(CLOSE,3)<ML2 & EMA(CLOSE,3)<ML1,-2,0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1>ML2 & EMA(CLOSE,3)>ML2 & EMA(CLOSE,3)>ML1,3,0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1<ML2 & EMA(CLOSE,3)<ML2 & EMA(CLOSE,3)<ML1,-3,0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
            // Total now becomes the state score, ranging from -3 to 3, where each state has its
            // own value and ties give 0. Everything below reads this value, while the Val lines
            // above keep the ordering score.
            Total = RecP+WarnP+AcumP+DispP+BullP+BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack"); 
            // Closeup includes an unchanged close and Closedn is strict, so the two are
            // complementary. Each up/down pair of AA series therefore covers every bar that meets
            // its mode condition.
            FormulaData Closeup = CLOSE>=REF(CLOSE,1);
            Closeup.Name = "Closeup";
            FormulaData Closedn = CLOSE<REF(CLOSE,1);
            Closedn.Name = "CloseDn";
            // DALDARA selects the bar colouring mode. Mode 1 uses the sign of Total, mode 2 the
            // six-state classification, mode 3 the DD/DD1 range and mode 4 the Tenkan/Kijun range.
            // With 0, or any other value, every AA series is NaN and no bars are recoloured.
            FormulaData AA1 = IF((DALDARA==1) & Total>=0 & Closeup,STOCK,double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF((DALDARA==1) & Total>=0 & Closedn,STOCK,double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF((DALDARA==1) & Total<0 & Closeup,STOCK,double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA4 = IF((DALDARA==1) & Total<0 & Closedn,STOCK,double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Mode 2 gives each of the six states its own outline colour, again with white bodies
            // on up closes. Tie bars, where every state is 0, match no AA series in this mode.
            FormulaData AA5 = IF((DALDARA==2) & RecP==1 & Closeup,STOCK,double.NaN); 
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF((DALDARA==2) & RecP==1 & Closedn,STOCK,double.NaN) ;
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7 = IF((DALDARA==2) & WarnP==-1 & Closeup,STOCK,double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF((DALDARA==2) & WarnP==-1 & Closedn,STOCK,double.NaN) ;
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF((DALDARA==2) & AcumP==2 & Closeup,STOCK,double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF((DALDARA==2) & AcumP==2 & Closedn,STOCK,double.NaN) ;
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF((DALDARA==2) & DispP==-2 & Closeup,STOCK,double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
            FormulaData AA12 = IF((DALDARA==2) & DispP==-2 & Closedn,STOCK,double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA==2) & BullP==3 & Closeup,STOCK,double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF((DALDARA==2) & BullP==3 & Closedn,STOCK,double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF((DALDARA==2) & BearP==-3 & Closeup,STOCK,double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF((DALDARA==2) & BearP==-3 & Closedn,STOCK,double.NaN) ;
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 tests below PLmn, at or above PLmx, and between the two (or on PLmn). A
            // close exactly on PLmn, below PLmx, is gold.
            FormulaData AA17 = IF((DALDARA==3) & CLOSE<PLmn & Closeup,STOCK,double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA18 = IF((DALDARA==3) & CLOSE<PLmn & Closedn,STOCK,double.NaN) ;
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When DD equals DD1, PLmn equals PLmx and the gold range is empty, so every close is
            // either red or blue. For example, with DD=10 and DD1=12, a close of 9.5 is red, 11 is
            // gold and 12 is blue.
            FormulaData AA19 = IF((DALDARA==3) & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF((DALDARA==3) & CLOSE>=PLmx & Closedn,STOCK,double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA21 = IF((DALDARA==3) & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF((DALDARA==3) & CLOSE>=PLmn & CLOSE<PLmx & Closedn,STOCK,double.NaN) ;
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
            // Mode 4 follows the same pattern with the Tenkan/Kijun minimum and maximum. A close
            // exactly on MnTK, below MxTK, is gold.
            FormulaData AA23 = IF((DALDARA==4) & CLOSE<MnTK & Closeup,STOCK,double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA24 = IF((DALDARA==4) & CLOSE<MnTK & Closedn,STOCK,double.NaN) ;
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // For example, with Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105. A close of
            // 102 is red, 104 is gold and 105 is blue.
            FormulaData AA25 = IF((DALDARA==4) & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF((DALDARA==4) & CLOSE>=MxTK & Closedn,STOCK,double.NaN) ;
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA27 = IF((DALDARA==4) & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF((DALDARA==4) & CLOSE>=MnTK & CLOSE<MxTK & Closedn,STOCK,double.NaN) ;
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text of all 28 AA series, as was done earlier for the band, Val and
            // DD lines.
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
            SETTEXTVISIBLE(AA17,false);
            SETTEXTVISIBLE(AA18,false); 
            SETTEXTVISIBLE(AA19,false);
            SETTEXTVISIBLE(AA20,false);
            SETTEXTVISIBLE(AA21,false);
            SETTEXTVISIBLE(AA22,false);
            SETTEXTVISIBLE(AA23,false);
            SETTEXTVISIBLE(AA24,false);
            SETTEXTVISIBLE(AA25,false);
            SETTEXTVISIBLE(AA26,false);
            SETTEXTVISIBLE(AA27,false); 
            SETTEXTVISIBLE(AA28,false); 
            // Only the series in this array are returned. Tenkan, Kijun, both scores and the state
            // series feed them but are not part of the package.
            return new FormulaPackage(new FormulaData[]{
MID1,HL1,LL1,HL2,LL2,
Val7,Val6,Val5,Val4,Val3,Val2,Val1,Fill15,Fill14,Fill13,Fill12,Fill11,Fill10,
 DD,DD1, WD,AA8A,AA8B, AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,
AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20,AA21,AA22,AA23,AA24, AA25,AA26,AA27, AA28
}, "");
        }

	/// <summary>
	/// Short display name returned as fixed text.
	/// </summary>
	public override string LongName
		{ get { return "Bands";}}
	/// <summary>
	/// Returns a fixed help string. Nothing in Run reads it.
	/// </summary>
	public override string Description
		{ get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";}}
    }
}
