/*
 * Computes a chart overlay from a single price series: bands around a lagged typical-price
 * average, seven stepped stop lines with fills between them, a short pivot pair with two fills,
 * and sixteen recoloured-bar series. Run builds all of it as per-bar series arithmetic in one
 * pass. A score from the strict ranking of close, Tenkan, Kijun, SenkouA and SenkouB decides by
 * its sign which side of price the stop lines sit on. The same Total variable is then overwritten
 * with a count of twenty momentum lookbacks. The DALDARA input selects which colouring rule fills
 * the AA series, and the AA series of every other rule are NaN on each bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;



//----------------------------------Autocode-----------------------------------
//---------------Namespace=""FML.HK"" ClassName=""DALDARA_HK_OB20_BRALEMEX_RSI_5_Thru_100_ICDevStop_BB60_PL_Dots""------------------
//-----------------------------------------------------------------------------
namespace VALLATRO.HK
{
    /// <summary>
    /// The indicator keeps its tunable inputs as public double fields and registers them in the
    /// constructor. Run reads them as plain numbers and combines them with price series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_RSI_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {           
        /// <summary>
        /// Window shared by the typical-price average behind MID and the close deviation that sets
        /// the band width. It is 60 bars by default.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner band pair, named HL and LL on output.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Deviation multiplier for the outer band pair, named HL2 and LL2 on output.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// High-low midpoint window for Tenkan. Tenkan is SMA2 in the ranking and one bound of the
        /// DALDARA 23 zones.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window of the Kijun midpoint and also the bar lag of both Senkou lines. SenkouB uses
        /// twice this window, which is 52 bars at the default 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only compares this value with 0 on the Chikou line, so any non-zero value turns that
        /// line on.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Read only by the AA1 to AA16 tests. None of the bands, stop lines, pivot lines or fills
        /// depend on it.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each input by name with three strings. The first of them is the value the
        /// input starts with.
        /// </summary>
        public DALDARA_HK_OB20_BRALEMEX_RSI_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // BBN starts at 60 within 10 to 100. Pz1 and Pz2 start at 1 and 2, with lower ends of
            // 0.8 and 1.8.
            AddParam("BBN", "60", "10", "100");
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Chikou_Plt is registered from 0 to 1, and Run only checks it against 0.
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA accepts 0 to 23. Values 1 to 21 select a momentum rule, 22 the pivot zones and
            // 23 the Tenkan/Kijun zones. 0 leaves every bar uncoloured.
            AddParam("DALDARA", "2", "0", "23");
        }

        /// <summary>
        /// Rebuilds every series from the provider on each call, with no explicit loop over bars.
        /// Each statement uses only series defined above it. The one exception is Total, whose
        /// meaning changes at its second assignment.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is stored before any price series such as H, L, C or CLOSE is
			// referenced below.
			DataProvider = DP;
           #region Original
    // MID is the BBN-bar simple average of typical price (H+L+C)/3 as of the previous bar, so the
    // current bar's prices do not move it. With BBN 3 and typical prices 9, 10 and 11 on the three
    // bars before this one, MID is 10.
    FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
    // The inner bands sit PZ1 STDP deviations of close around MID. Unlike MID, the deviation is
    // not lagged and includes the current close. MID 100, deviation 2 and PZ1 1 give 102 and 98.
    FormulaData BUP = MID+PZ1*STDP(CLOSE,BBN); BUP.Name = "HL"; BUP.SetAttrs("Width2,ColorBlack");
    FormulaData BDN = MID-PZ1*STDP(CLOSE,BBN); BDN.Name = "LL"; BDN.SetAttrs("Width2,ColorBlack");
    // The outer bands use PZ2. With the same MID 100 and deviation 2, the default PZ2 of 2 places
    // them at 104 and 96.
    FormulaData BU2 = MID+PZ2*STDP(CLOSE,BBN); BU2.Name = "HL2"; BU2.SetAttrs("Width2,ColorBlack");
    FormulaData BD2 = MID-PZ2*STDP(CLOSE,BBN); BD2.Name = "LL2"; BD2.SetAttrs("Width2,ColorBlack");
    // Hides the value labels of the five band lines. The lines themselves stay in the returned
    // package.
    SETTEXTVISIBLE(MID,FALSE);
    SETTEXTVISIBLE(BUP,FALSE);
    SETTEXTVISIBLE(BDN,FALSE);
    SETTEXTVISIBLE(BU2,FALSE);
    SETTEXTVISIBLE(BD2,FALSE);

    // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars, current
    // bar included. A 9-bar high of 120 and low of 100 give 110. Kijun does the same over
    // KIJUNPERIOD.
    FormulaData TENKAN = (HHV(H,TENKANPERIOD )+ LLV(L,TENKANPERIOD ))/2; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan");
    FormulaData KIJUN = (HHV(H,KIJUNPERIOD )+ LLV(L,KIJUNPERIOD ))/2; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta");
    // REF with a negative offset reads the close KIJUNPERIOD bars later in the series. CHIKOU_PLT
    // 0 replaces the whole line with NaN.
    FormulaData CHIKOU = IF(CHIKOU_PLT==0, NaN, REF(C,-(KIJUNPERIOD))); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");
    // SenkouA is the Tenkan-Kijun average from KIJUNPERIOD bars earlier. At the default 26, each
    // bar is ranked against the value computed 26 bars back.
    FormulaData SENKOUA=REF((TENKAN+KIJUN)/2,KIJUNPERIOD); SENKOUA.Name="SenkouA"; SENKOUA.SetAttrs("colorBlue");
    // SenkouB takes the high-low midpoint over 2*KIJUNPERIOD bars and is also lagged KIJUNPERIOD
    // bars.
    FormulaData SENKOUB=REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2,KIJUNPERIOD) ; SENKOUB.Name="SenkouB"; SENKOUB.SetAttrs("Colorred");
    // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar, and they bound the
    // three DALDARA 23 zones. The two are equal whenever Tenkan equals Kijun.
    FormulaData MnTK = MIN( TENKAN,KIJUN); MnTK.Name="MnTK";
    FormulaData MxTK = MAX( TENKAN,KIJUN); MxTK.Name="MxTK";
    FormulaData BLTK = (TENKAN >= KIJUN); BLTK.Name="BLTK";
    FormulaData BRTK = (TENKAN <  KIJUN); BRTK.Name="BRTK";

    // The five ranked lines are close (SMA1), Tenkan (SMA2), Kijun (SMA3), SenkouA (SMA4) and
    // SenkouB (SMA5). They are not moving averages despite the names.
    FormulaData SMA1 = CLOSE; SMA1.Name="SMA1";
    FormulaData SMA2 = TENKAN.Clone(); SMA2.Name="SMA2";
    FormulaData SMA3 = KIJUN.Clone(); SMA3.Name="SMA3";
    FormulaData SMA4 = SENKOUA.Clone(); SMA4.Name="SMA4";
    FormulaData SMA5 = SENKOUB.Clone(); SMA5.Name="SMA5";
 

    // Each Con test holds only when the five lines stand in one strict top-to-bottom order, and
    // then it yields its score; otherwise it yields 0. Every comparison uses >, so any tie between
    // two lines fails every test. P10 is the single order close > Tenkan > Kijun > SenkouA >
    // SenkouB.
    FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10,0); P10.Name="P10";    
    FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9,0); Con9A.Name="Con9A"; 
    FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9,0); Con9B.Name="Con9B"; 
    FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9,0); Con9C.Name="Con9C"; 
    FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9,0); Con9D.Name="Con9D";    
    // Each P group sums its tests. A bar has only one strict order, so two tests in a group that
    // name different orders cannot both hold on the same bar.
    FormulaData P9 = Con9A + Con9B + Con9C + Con9D; P9.Name="P9";

    FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,8,0); Con8A.Name="Con8A"; 
    FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8,0); Con8B.Name="Con8B"; 
    FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,8,0); Con8C.Name="Con8C"; 
    FormulaData P8 = Con8A + Con8B + Con8C; P8.Name="P8";

    FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7,0); Con7A.Name="Con7A"; 
    FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7,0); Con7B.Name="Con7B"; 
    FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7,0); Con7C.Name="Con7C"; 
    FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7,0); Con7D.Name="Con7D"; 
    FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7,0); Con7E.Name="Con7E"; 
    FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7,0); Con7F.Name="Con7F"; 
    FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name="P7";

    FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6,0); Con6A.Name="Con6A"; 
    FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6,0); Con6B.Name="Con6B"; 
    FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6,0); Con6C.Name="Con6C"; 
    FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6,0); Con6D.Name="Con6D"; 
    FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6,0); Con6E.Name="Con6E"; 
    FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6,0); Con6F.Name="Con6F"; 
    FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6,0); Con6G.Name="Con6G";   
    FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name="P6";

    FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5,0); Con5A.Name="Con5A"; 
    FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5,0); Con5B.Name="Con5B"; 
    FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5,0); Con5C.Name="Con5C"; 
    FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5,0); Con5D.Name="Con5D"; 
    FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5,0); Con5E.Name="Con5E"; 
    FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5,0); Con5F.Name="Con5F"; 
    FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name="P5";

    FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4,0); Con4A.Name="Con4A"; 
    FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4,0); Con4B.Name="Con4B"; 
    FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4,0); Con4C.Name="Con4C"; 
    FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4,0); Con4D.Name="Con4D"; 
    FormulaData P4 = Con4A + Con4B + Con4C + Con4D; P4.Name="P4";

    FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3,0); Con3A.Name="Con3A";
    FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3,0); Con3B.Name="Con3B";
    FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3,0); Con3C.Name="Con3C";
    FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,3,0); Con3D.Name="Con3D";
    FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,3,0); Con3E.Name="Con3E";
    FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2,3,0); Con3F.Name="Con3F";
    FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,3,0); Con3G.Name="Con3G";
    FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,3,0); Con3H.Name="Con3H";
    FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,3,0); Con3I.Name="Con3I";
    FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,3,0); Con3J.Name="Con3J";
    FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name="P3";

    FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2,0); Con2A.Name="Con2A"; 
    FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2,0); Con2B.Name="Con2B"; 
    FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2,0); Con2C.Name="Con2C"; 
    FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2,0); Con2D.Name="Con2D"; 
    FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,2,0); Con2E.Name="Con2E"; 
    FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,2,0); Con2F.Name="Con2F"; 
    FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name="P2";

    FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1,0); Con1A.Name="Con1A"; 
    FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1,0); Con1B.Name="Con1B"; 
    FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1,0); Con1C.Name="Con1C"; 
    FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1,0); Con1D.Name="Con1D"; 
    FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,1,0); Con1E.Name="Con1E"; 
    FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,1,0); Con1F.Name="Con1F"; 
    FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5,1,0); Con1G.Name="Con1G"; 
    FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,1,0); Con1H.Name="Con1H"; 
    FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,1,0); Con1I.Name="Con1I"; 
    FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,1,0); Con1J.Name="Con1J"; 
    // The positive groups hold 57 tests (1+4+3+6+7+6+4+10+6+10) and the negative groups another
    // 57. That makes 114 tests for the 120 possible orders of five lines. A bar whose order no
    // test names contributes 0 to Total, the same as a tie.
    FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name="P1";

    // The negative groups follow the same pattern with scores from -1 down to -10, each test
    // yielding its negative score or 0.
    FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,-1,0); ConM1A.Name="ConM1A"; 
    FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,-1,0); ConM1B.Name="ConM1B"; 
    FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-1,0); ConM1C.Name="ConM1C"; 
    FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,-1,0); ConM1D.Name="ConM1D"; 
    FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-1,0); ConM1E.Name="ConM1E"; 
    FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1,-1,0); ConM1F.Name="ConM1F";
    FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-1,0); ConM1G.Name="ConM1G";
    FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-1,0); ConM1H.Name="ConM1H";
    FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-1,0); ConM1I.Name="ConM1I"; 
    FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,-1,0); ConM1J.Name="ConM1J";   
    FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F+ ConM1G+ ConM1H+ ConM1I+ ConM1J; M1.Name="M1";

    FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,-2,0); ConM2A.Name="ConM2A"; 
    FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-2,0); ConM2B.Name="ConM2B"; 
    FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-2,0); ConM2C.Name="ConM2C"; 
    FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-2,0); ConM2D.Name="ConM2D"; 
    FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,-2,0); ConM2E.Name="ConM2E"; 
    FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-2,0); ConM2F.Name="ConM2F"; 
    FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name="M2";

    FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,-3,0); ConM3A.Name="ConM3A"; 
    FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-3,0); ConM3B.Name="ConM3B"; 
    FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,-3,0); ConM3C.Name="ConM3C"; 
    FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-3,0); ConM3D.Name="ConM3D"; 
    FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-3,0); ConM3E.Name="ConM3E"; 
    FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,-3,0); ConM3F.Name="ConM3F"; 
    FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-3,0); ConM3G.Name="ConM3G";
    FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-3,0); ConM3H.Name="ConM3H";
    FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-3,0); ConM3I.Name="ConM3I";
    FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-3,0); ConM3J.Name="ConM3J";
    FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name="M3";

    FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-4,0); ConM4A.Name="ConM4A"; 
    FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4,0); ConM4B.Name="ConM4B"; 
    FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4,0); ConM4C.Name="ConM4C"; 
    FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-4,0); ConM4D.Name="ConM4D"; 
    FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name="M4";

    FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-5,0); ConM5A.Name="ConM5A"; 
    FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5,0); ConM5B.Name="ConM5B"; 
    FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-5,0); ConM5C.Name="ConM5C"; 
    FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-5,0); ConM5D.Name="ConM5D"; 
    FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-5,0); ConM5E.Name="ConM5E"; 
    FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-5,0); ConM5F.Name="ConM5F"; 
    FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name="M5";

    FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6,0); ConM6A.Name="ConM6A"; 
    FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-6,0); ConM6B.Name="ConM6B"; 
    FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-6,0); ConM6C.Name="ConM6C"; 
    FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-6,0); ConM6D.Name="ConM6D"; 
    FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-6,0); ConM6E.Name="ConM6E"; 
    FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-6,0); ConM6F.Name="ConM6F"; 
    FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-6,0); ConM6G.Name="ConM6G"; 
    FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name="M6";

    FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-7,0); ConM7A.Name="ConM7A"; 
    FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-7,0); ConM7B.Name="ConM7B"; 
    FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-7,0); ConM7C.Name="ConM7C"; 
    FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-7,0); ConM7D.Name="ConM7D"; 
    FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-7,0); ConM7E.Name="ConM7E"; 
    FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-7,0); ConM7F.Name="ConM7F"; 
    FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name="M7";

    FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-8,0); ConM8A.Name="ConM8A";
    FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-8,0); ConM8B.Name="ConM8B"; 
    FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-8,0); ConM8C.Name="ConM8C"; 
    FormulaData M8 = ConM8A + ConM8B + ConM8C; M8.Name="M8";

    FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-9,0); ConM9A.Name="ConM9A"; 
    FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9,0); ConM9B.Name="ConM9B"; 
    FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9,0); ConM9C.Name="ConM9C"; 
    FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-9,0); ConM9D.Name="ConM9D"; 
    FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name="M9";

    // M10 is the exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close scores -10.
    FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 ,-10,0); M10.Name="M10";
    // Total adds every group. With close 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101,
    // only P10 matches, so Total is 10.
    FormulaData Total = P10+ P9+ P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1+ M10+ M9+ M8+ M7 + M6 + M5 + M4 + M3 + M2 + M1;Total.Name="Total";
    Total.SetAttrs("Width2,ColorBlack");
    FormulaData RT = REF(Total,1); RT.Name="RT";
    RT.SetAttrs("width2,ColorBlue");
    // AVTR is the 20-bar simple average of the two-bar range, which is the highest high of this
    // and the previous bar minus their lowest low. SD is the STD of that same range over 20 bars.
    FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name="AVTR";
    FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name="SD";
    // Each BLV line is the 20-bar highest of high minus AVTR, shifted by an SD offset from -3 to
    // +3. Each BrV line is the 20-bar lowest of low plus AVTR, with the mirrored offset. Take high
    // 110, low 100, AVTR 4 and SD 1 on every bar of the window. Then BLV7 is 103, BLV4 106 and
    // BLV1 109, while BrV7 is 107, BrV4 104 and BrV1 101.
    FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name="BLV7";
    FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name="BrV7";
    FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name="BLV6";
    FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name="BrV6";
    FormulaData BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name="BLV5";
    FormulaData BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name="BrV5";
    FormulaData BLV4 = HHV(H - AVTR, 20); BLV4.Name="BLV4";
    FormulaData BrV4 = LLV(L + AVTR, 20); BrV4.Name="BrV4";
    FormulaData BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name="BLV3";
    FormulaData BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name="BrV3";
    FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name="BLV2";
    FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name="BrV2";
    FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name="BLV1";
    FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name="BrV1";
    // Each Val line takes the BLV level under the highs when the score is 0 or above, and the BrV
    // level over the lows when the score is negative. A change of sign in the score therefore
    // moves all seven lines to the other side on the same bar.
    FormulaData Val7 = IF(Total >= 0,BLV7,BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
    FormulaData Val6 = IF(Total >= 0,BLV6,BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
    FormulaData Val5 = IF(Total >= 0,BLV5,BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");  
    FormulaData Val4 = IF(Total >= 0,BLV4,BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");   
    FormulaData Val3 = IF(Total >= 0,BLV3,BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");   
    FormulaData Val2 = IF(Total >= 0,BLV2,BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");   
    FormulaData Val1 = IF(Total >= 0,BLV1,BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
    
    // FILLRGN with a constant condition of 1 fills between neighbouring Val lines on every bar.
    // That gives six bands across seven lines, each with its own brush.
    FormulaData Col1 = FILLRGN(1,Val1,Val2); Col1.SetAttrs("Brush#45FFD700"); 
    FormulaData Col2 = FILLRGN(1,Val2,Val3); Col2.SetAttrs("Brush#55ADFF2F"); 
    FormulaData Col3 = FILLRGN(1,Val3,Val4); Col3.SetAttrs("Brush#35008000"); 
    FormulaData Col4 = FILLRGN(1,Val4,Val5); Col4.SetAttrs("Brush#30FF0000"); 
    FormulaData Col5 = FILLRGN(1,Val5,Val6); Col5.SetAttrs("Brush#2000FFFF"); 
    FormulaData Col6 = FILLRGN(1,Val6,Val7); Col6.SetAttrs("Brush#30D3D3D3"); 
    
    // Hides the value labels of the seven stop lines. The lines stay in the output.
    SETTEXTVISIBLE(Val7,FALSE);
    SETTEXTVISIBLE(Val6,FALSE);
    SETTEXTVISIBLE(Val5,FALSE);
    SETTEXTVISIBLE(Val4,FALSE);
    SETTEXTVISIBLE(Val3,FALSE);
    SETTEXTVISIBLE(Val2,FALSE);
    SETTEXTVISIBLE(Val1,FALSE);

    // DD is the 3-bar average of typical price as of the previous bar. With typical prices 10, 11
    // and 12 on the three bars before this one, DD is 11.
    FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
    // DD1 is DD one bar further back, so the pair compares two consecutive values of the same
    // short average.
    FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
    // WD is the same lagged typical-price average over 15 bars.
    FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
    // PLmx and PLmn order DD and DD1, so the DALDARA 22 zones work whichever of the two is higher.
    FormulaData PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
    FormulaData PLmn = MIN(DD,DD1); PLmn.Name="PLmn";
    SETTEXTVISIBLE(DD,FALSE);
    SETTEXTVISIBLE(DD1,FALSE);
    SETTEXTVISIBLE(WD,FALSE);
    // The buy fill covers bars where DD rose above DD1, and the sell fill covers bars where it
    // fell. When DD equals DD1, neither condition holds and no fill is drawn.
    FormulaData COLPLBuy = FILLRGN( (DD>DD1), DD, DD1); COLPLBuy.SetAttrs("Brush#5000FF00");
    FormulaData COLPLSell = FILLRGN( (DD<DD1), DD, DD1); COLPLSell.SetAttrs("Brush#80008000");
    
    // D1 is the net close change over 5 bars. E1 is the sum of the 5 absolute one-bar changes
    // inside that span, because scaling each change by 5 before a 5-bar average undoes the
    // averaging.
    FormulaData D1 = (C-REF(C,5)); D1.Name="D1";
    FormulaData E1 = MA(ABS(C-REF(C,1))*(5),5); E1.Name="E1";
    // Whenever E1 is not zero, D1/E1 lies between -1 and 1, and B1 maps it onto 0 to 100, with 50
    // meaning no net change. Changes of +2, -1, +2, -1 and +1 give D1 3, E1 7 and B1 about 71.4.
    FormulaData B1 = ((D1)/E1+1)*50; B1.Name="B1";

    // Each following group repeats the same ratio with a span 5 bars longer, from 10 up to 100.
    // That makes twenty spans in all.
    FormulaData D2 = (C-REF(C,10)); D2.Name="D2";
    FormulaData E2 = MA(ABS(C-REF(C,1))*(10),10); E2.Name="E2";
    FormulaData B2 = ((D2)/E2+1)*50; B2.Name="B2";

    FormulaData D3 = (C-REF(C,15)); D3.Name="D3";
    FormulaData E3 = MA(ABS(C-REF(C,1))*(15),15); E3.Name="E3";
    FormulaData B3 = ((D3)/E3+1)*50; B3.Name="B3";

    FormulaData D4 = (C-REF(C,20)); D4.Name="D4";
    FormulaData E4 = MA(ABS(C-REF(C,1))*(20),20); E4.Name="E4";
    // The longest lookback needs 100 prior closes, so A20 and DALDARA 21 stay undefined on the first
    // 100 bars.
    FormulaData B4 = ((D4)/E4+1)*50; B4.Name="B4";

    FormulaData D5 = (C-REF(C,25)); D5.Name="D5";
    FormulaData E5 = MA(ABS(C-REF(C,1))*(25),25); E5.Name="E5";
    FormulaData B5 = ((D5)/E5+1)*50; B5.Name="B5";

    FormulaData D6 = (C-REF(C,30)); D6.Name="D6";
    FormulaData E6 = MA(ABS(C-REF(C,1))*(30),30); E6.Name="E6";
    FormulaData B6 = ((D6)/E6+1)*50; B6.Name="B6";

    FormulaData D7 = (C-REF(C,35)); D7.Name="D7";
    FormulaData E7 = MA(ABS(C-REF(C,1))*(35),35); E7.Name="E7";
    FormulaData B7 = ((D7)/E7+1)*50; B7.Name="B7";

    FormulaData D8 = (C-REF(C,40)); D8.Name="D8";
    FormulaData E8 = MA(ABS(C-REF(C,1))*(40),40); E8.Name="E8";
    FormulaData B8 = ((D8)/E8+1)*50; B8.Name="B8";

    FormulaData D9 = (C-REF(C,45)); D9.Name="D9";
    FormulaData E9 = MA(ABS(C-REF(C,1))*(45),45); E9.Name="E9";
    FormulaData B9 = ((D9)/E9+1)*50; B9.Name="B9";

    FormulaData D10 = (C-REF(C,50)); D10.Name="D10";
    FormulaData E10 = MA(ABS(C-REF(C,1))*(50),50); E10.Name="E10";
    FormulaData B10 = ((D10)/E10+1)*50; B10.Name="B10";

    FormulaData D11 = (C-REF(C,55)); D11.Name="D11";
    FormulaData E11 = MA(ABS(C-REF(C,1))*(55),55); E11.Name="E11";
    FormulaData B11 = ((D11)/E11+1)*50; B11.Name="B11";

    FormulaData D12 = (C-REF(C,60)); D12.Name="D12";
    FormulaData E12 = MA(ABS(C-REF(C,1))*(60),60); E12.Name="E12";
    FormulaData B12 = ((D12)/E12+1)*50; B12.Name="B12";
    
    FormulaData D13 = (C-REF(C,65)); D13.Name="D13";
    FormulaData E13 = MA(ABS(C-REF(C,1))*(65),65); E13.Name="E13";
    FormulaData B13 = ((D13)/E13+1)*50; B13.Name="B13";

    FormulaData D14 = (C-REF(C,70)); D14.Name="D14";
    FormulaData E14 = MA(ABS(C-REF(C,1))*(70),70); E14.Name="E14";
    FormulaData B14 = ((D14)/E14+1)*50; B14.Name="B14";

    FormulaData D15 = (C-REF(C,75)); D15.Name="D15";
    FormulaData E15 = MA(ABS(C-REF(C,1))*(75),75); E15.Name="E15";
    FormulaData B15 = ((D15)/E15+1)*50; B15.Name="B15";

    FormulaData D16 = (C-REF(C,80)); D16.Name="D16";
    FormulaData E16 = MA(ABS(C-REF(C,1))*(80),80); E16.Name="E16";
    FormulaData B16 = ((D16)/E16+1)*50; B16.Name="B16";

    FormulaData D17 = (C-REF(C,85)); D17.Name="D17";
    FormulaData E17 = MA(ABS(C-REF(C,1))*(85),85); E17.Name="E17";
    FormulaData B17 = ((D17)/E17+1)*50; B17.Name="B17";

    FormulaData D18 = (C-REF(C,90)); D18.Name="D18";
    FormulaData E18 = MA(ABS(C-REF(C,1))*(90),90); E18.Name="E18";
    FormulaData B18 = ((D18)/E18+1)*50; B18.Name="B18";

    FormulaData D19 = (C-REF(C,95)); D19.Name="D19";
    FormulaData E19 = MA(ABS(C-REF(C,1))*(95),95); E19.Name="E19";
    FormulaData B19 = ((D19)/E19+1)*50; B19.Name="B19";

    // D20 and E20 span 100 bars, the longest lookback, and feed A20.
    FormulaData D20 = (C-REF(C,100)); D20.Name="D20";
    FormulaData E20 = MA(ABS(C-REF(C,1))*(100),100); E20.Name="E20";
    FormulaData B20 = ((D20)/E20+1)*50; B20.Name="B20";

    // An is 1 when Bn is at least 50. For a non-zero En, that means the close is at or above the
    // close 5n bars earlier, and zero net change counts as 1. A1 is the 5-bar test and A20 the
    // 100-bar test.
    FormulaData A1 = IF(B1 >= 50,1,0); A1.Name="A1"; 
    FormulaData A2 = IF(B2 >= 50,1,0); A2.Name="A2"; 
    FormulaData A3 = IF(B3 >= 50,1,0); A3.Name="A3"; 
    FormulaData A4 = IF(B4 >= 50,1,0); A4.Name="A4"; 
    FormulaData A5 = IF(B5 >= 50,1,0); A5.Name="A5"; 
    FormulaData A6 = IF(B6 >= 50,1,0); A6.Name="A6"; 
    FormulaData A7 = IF(B7 >= 50,1,0); A7.Name="A7"; 
    FormulaData A8 = IF(B8 >= 50,1,0); A8.Name="A8"; 
    FormulaData A9 = IF(B9 >= 50,1,0); A9.Name="A9"; 
    FormulaData A10 = IF(B10 >= 50,1,0); A10.Name="A10"; 
    FormulaData A11 = IF(B11 >= 50,1,0); A11.Name="A11"; 
    FormulaData A12 = IF(B12 >= 50,1,0); A12.Name="A12"; 
    FormulaData A13 = IF(B13 >= 50,1,0); A13.Name="A13"; 
    FormulaData A14 = IF(B14 >= 50,1,0); A14.Name="A14"; 
    FormulaData A15 = IF(B15 >= 50,1,0); A15.Name="A15"; 
    FormulaData A16 = IF(B16 >= 50,1,0); A16.Name="A16"; 
    FormulaData A17 = IF(B17 >= 50,1,0); A17.Name="A17"; 
    FormulaData A18 = IF(B18 >= 50,1,0); A18.Name="A18"; 
    FormulaData A19 = IF(B19 >= 50,1,0); A19.Name="A19"; 
    FormulaData A20 = IF(B20 >= 50,1,0); A20.Name="A20"; 
    // Total is reassigned here from the line-ordering score to the momentum breadth count (0 to
    // 20). Val7 to Val1 were built above from the ordering score, so they keep it. AA1 to AA4
    // below read this breadth count for DALDARA 1. Moving this line above the Val lines would make the
    // stop bands pick their side from breadth instead.
    Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total";
    Total.SetAttrs("Width3,ColorBlack");
    FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA";
    TotalA.SetAttrs("Width3,ColorRed");
    
    // Closeup and CloseDn are complementary on every bar that has a previous close, and an
    // unchanged close counts as up. Every colouring rule below splits on them: the up variant sets
    // a white brush and the down variant a brush in the rule's own colour.
    FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
    FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";    

    // DALDARA picks the colouring rule. DALDARA 1 compares the breadth Total with the previous bar. DALDARA 2
    // to 21 test A(DALDARA-1), so DALDARA 2 reads the 5-bar lookback and DALDARA 21 the 100-bar one. DALDARA 0,
    // and any value these chains do not list, yields NaN, so no bar is drawn from AA1 to AA4.
    FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup,STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup ,STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup,STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup ,STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup,STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,IF(DALDARA == 15 & A14 == 0 & Closeup ,STOCK,IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,IF(DALDARA == 21 & A20 == 0 & Closeup , STOCK, NaN))))))))))))))))))))); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
    // AA1, just above, and AA2 hold the selected weakness test, split by the day's close and both
    // drawn in dark red. For DALDARA 6 the test is A5 == 0. A close below the one 25 bars back but
    // above yesterday's lands in AA1 with a white brush. The same bar closing under yesterday
    // lands in AA2 with a dark red brush.
    FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn,STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn ,STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn,STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn ,STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn,STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,IF(DALDARA == 15 & A14 == 0 & CloseDn ,STOCK,IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,IF(DALDARA == 21 & A20 == 0 & CloseDn , STOCK, NaN))))))))))))))))))))); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
    // For DALDARA 1, an unchanged breadth count falls on the strong side here because of the >=
    // comparison.
    FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup,STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup ,STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup,STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup ,STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup,STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,IF(DALDARA == 15 & A14 == 1 & Closeup ,STOCK,IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,IF(DALDARA == 21 & A20 == 1 & Closeup , STOCK, NaN))))))))))))))))))))); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    // AA3 and AA4 hold the complementary strength tests in blue. For a whole DALDARA from 1 to 21
    // with defined inputs, each bar falls into exactly one of AA1 to AA4. This holds because each
    // test and its negation appear once, crossed with Closeup and CloseDn.
    FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn,STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn ,STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn,STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn ,STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn,STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,IF(DALDARA == 15 & A14 == 1 & CloseDn ,STOCK,IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,IF(DALDARA == 21 & A20 == 1 & CloseDn , STOCK, NaN))))))))))))))))))))); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    // DALDARA 22 colours by the short pivot pair. Below PLmn is red, at or above PLmx is blue, and
    // between (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
    FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
    // AA5, just above, and AA6 split closes below PLmn by the day's direction. For example, DD 101
    // and DD1 99 give PLmn 99 and PLmx 101. A close of 98 is then red, 100 is gold, and 101 or
    // higher is blue.
    FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
    FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN); AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    // When DD equals DD1, PLmn equals PLmx, so the gold test CLOSE >= PLmn & CLOSE < PLmx can
    // never hold. Every bar is then red or blue.
    FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
    // DALDARA 23 applies the same three zones to the smaller and larger of Tenkan and Kijun. A close
    // exactly on MnTK, below MxTK, is gold for DALDARA 22.
    FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
    // AA11, just above, and AA12 take closes under the lower of Tenkan and Kijun, in red. AA13 and
    // AA14 take closes at or over the higher one, in blue. AA15 and AA16 take the gap between, in
    // gold. When Tenkan equals Kijun, the gold pair stays empty, just as with DD and DD1.
    FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
    FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
    FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
    FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
    FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

    // Hides the value labels of all sixteen bar overlays.
    SETTEXTVISIBLE(AA1,FALSE);
    SETTEXTVISIBLE(AA2,FALSE);
    SETTEXTVISIBLE(AA3,FALSE);
    SETTEXTVISIBLE(AA4,FALSE);
    SETTEXTVISIBLE(AA5,FALSE);
    SETTEXTVISIBLE(AA6,FALSE);
    SETTEXTVISIBLE(AA7,FALSE);
    SETTEXTVISIBLE(AA8,FALSE);
    SETTEXTVISIBLE(AA9,FALSE);
    SETTEXTVISIBLE(AA10,FALSE);
    SETTEXTVISIBLE(AA11,FALSE);
    SETTEXTVISIBLE(AA12,FALSE);
    SETTEXTVISIBLE(AA13,FALSE);
    SETTEXTVISIBLE(AA14,FALSE);
    SETTEXTVISIBLE(AA15,FALSE);
    SETTEXTVISIBLE(AA16,FALSE);


    // Only these 39 series leave Run: five bands, seven stop lines, six stop fills, three pivot
    // lines, two pivot fills and sixteen bar overlays. Tenkan, Kijun, the ordering score and the
    // breadth count feed them without being returned themselves.
    return new FormulaPackage(new FormulaData[]{MID,BUP,BDN,BU2,BD2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,Col1,Col2,Col3,Col4,Col5,Col6,DD,DD1,WD,COLPLBuy,COLPLSell,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");




         #endregion
        }

        /// <summary>
        /// The long name shown for this indicator is Clouds, and its description is empty.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }   
}
