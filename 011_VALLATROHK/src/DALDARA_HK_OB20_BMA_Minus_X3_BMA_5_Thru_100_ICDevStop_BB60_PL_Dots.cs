/*
 * Draws a price overlay made of several parts: a midline with standard-deviation bands, seven stop
 * levels with shaded bands between them, a short-average ribbon, and recoloured price bars. Run
 * builds every series in one pass from the bars of the supplied data provider. An ordering score
 * over close and four Ichimoku lines picks the side of the stop levels. The Total variable is then
 * reassigned to a count of twenty Butterworth filter crossovers. The DALDARA parameter selects
 * which of these signals, or which price band, colours the bars. The order of the steps matters,
 * because the stop levels must read Total before it is reassigned.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
   
    /// <summary>
    /// Indicator placed in the "HK" user category, with seven parameters that drive one Run pass.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots: JalveVel.Edge.Scripting.FormulaBase {
        /// <summary>
        /// Bar window for the moving average behind MID and for the population standard deviation
        /// of the close behind the four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the standard deviation for the inner bands HL and LL; PZ2 below does the
        /// same for the outer bands HL2 and LL2.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Lookback for the Tenkan high/low midpoint; KIJUNPERIOD sets the Kijun lookback, the
        /// forward shift of both Senkou lines and the Chikou offset.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with exactly 0: at 0 the Chikou series is NaN on every bar, and any other value
        /// makes it the close KIJUNPERIOD bars ahead.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Read in Run only through exact equality tests against 1 to 23, so a fractional value
        /// matches no colouring branch.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven parameters by name, in the same order as the fields above; each
        /// registration passes three numeric strings after the name.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_X3_BMA_5_Thru_100_ICDevStop_BB60_PL_Dots (): base(){
            base.AddParam ("BBN", "60", "10", "100", "", 0);
            base.AddParam ("Pz1", "1", ".8", "3", "", 0);
            base.AddParam ("Pz2", "2", "1.8", "4", "", 0);
            base.AddParam ("TenkanPeriod", "9", "0", "100", "", 0);
            base.AddParam ("KijunPeriod", "26", "0", "100", "", 0);
            base.AddParam ("Chikou_Plt", "0", "0", "1", "", 0);
            // DALDARA chooses the bar colouring: 1 uses the change in the filter count, 2 to 21 use
            // one filter signal each, 22 uses the pivot band, 23 uses Tenkan and Kijun, and any
            // other value leaves every bar series NaN.
            base.AddParam ("DALDARA", "2", "0", "23", "", 0);
        }

        /// <summary>
        /// Builds every series from the provider's bars, top to bottom, and returns the plotted
        /// subset. Later steps reuse earlier variables, so statements cannot be reordered freely.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            #region Formula Code
            // Set before any price series is used, so that H, L, C, OPEN and CLOSE below read this
            // provider's bars.
            base.DataProvider = DP;
    		// Moving average of the typical price (H+L+C)/3 over BBN bars, pushed back one bar by
    		// REF so a bar's midline uses only earlier bars. With BBN = 60, bar t averages the
    		// typical prices of bars t-60 to t-1.
    		var MID = REF(MA((H+L+C)/3,BBN),1);
    		MID.Name = "MID";
    		MID.SetAttrs("Width3,ColorBlue");
    		// The band offset is the population standard deviation of the close over BBN bars, and
    		// it is not shifted the way MID is. Example: MID = 100, STDP = 2, PZ1 = 1 gives HL =
    		// 102 and LL = 98; with PZ2 = 2 the outer bands are 104 and 96.
    		var HL = MID + PZ1*STDP(CLOSE,BBN);
    		HL.Name = "HL";
    		HL.SetAttrs("Width2,ColorBlack");
    		var LL = MID - PZ1*STDP(CLOSE,BBN);
    		LL.Name = "LL";
    		LL.SetAttrs("Width2,ColorBlack");
    		var HL2 = MID + PZ2* STDP(CLOSE,BBN);
    		HL2.Name = "HL2";
    		HL2.SetAttrs("Width2,ColorBlack");
    		var LL2 = MID - PZ2 *STDP(CLOSE,BBN);
    		LL2.Name = "LL2";
    		LL2.SetAttrs("Width2,ColorBlack");
    		// Hides the value labels of the five band lines; the lines are still returned and
    		// drawn.
    		SETTEXTVISIBLE(MID,false);
    		SETTEXTVISIBLE(HL,false);
    		SETTEXTVISIBLE(LL,false);
    		SETTEXTVISIBLE(HL2,false);
    		SETTEXTVISIBLE(LL2,false);
    		
// Define Indicator ------------------------------------
    	var TenKan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
        TenKan.Name = "Tenkan";
        TenKan.SetAttrs("ColorCyan");
    	// Kijun and Tenkan are both the midpoint of the highest high and lowest low over their
    	// lookback. Example: over 26 bars a highest high of 110 and a lowest low of 100 give Kijun
    	// = 105.
    	var KIJUN = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
        KIJUN.Name = "Kijun";
        KIJUN.SetAttrs("ColorMagenta");
    	// A negative REF looks forward, so each bar shows the close KIJUNPERIOD bars later. The
    	// last KIJUNPERIOD bars have no such close.
    	var CHIKOU = IF(CHIKOU_PLT == 0, Double.NaN, REF(CLOSE,-KIJUNPERIOD));
    		CHIKOU.Name = "Chikou";
        	CHIKOU.SetAttrs("ColorBlack");
    // Average of Tenkan and Kijun, shifted KIJUNPERIOD bars so each bar shows the value computed
    // that many bars earlier. Example: Tenkan 104 and Kijun 106 at bar t make SenkouA = 105 at bar
    // t+26.
    var SenkouA = REF((TenKan+KIJUN)/2,KIJUNPERIOD);
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs("colorBlue");
	// High/low midpoint over twice the Kijun lookback (52 bars at the default 26), then shifted
	// forward by KIJUNPERIOD like SenkouA.
	var SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs("Colorred");
 	// MnTK and MxTK bound the Tenkan/Kijun gap that DALDARA 23 tests against.
 	var MnTK = MIN(TenKan, KIJUN);
 		MnTK.Name = "MnTK";
	var MxTK = MAX(TenKan, KIJUN);
		MxTK.Name = "MxTK";
// Left Right Kijun
	var BLTK = TenKan >= KIJUN; 
		BLTK.Name = "BLTK";
	var BRTK = TenKan <  KIJUN;
		 BRTK.Name = "BRTK";

//Green *****************************************************
//Green *****************************************************
// Count Increasing 
	var SMA1 = CLOSE;
		SMA1.Name = "SMA1";
	// SMA1 to SMA5 are, in order, the close, Tenkan, Kijun, SenkouA and SenkouB. Every ordering
	// test below compares these five series.
	var SMA2 = TenKan.Clone();
		SMA2.Name = "SMA2";
	var SMA3 = KIJUN.Clone();
		SMA3.Name = "SMA3";
	var SMA4 = SenkouA.Clone();
		SMA4.Name = "SMA4";
	var SMA5 = SenkouB.Clone();
		SMA5.Name = "SMA5";
// Each test requires one strict order of all five series, so a tie between any two of them fails
// it. The full descending order (close > Tenkan > Kijun > SenkouA > SenkouB) earns the top weight
// of 10.
var P10 = IF (SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
	P10.Name = "P10";
// The weight-9 orders; each entry swaps one or two neighbouring series of the top order. Each IF
// gives 9 on the bars where its order holds and 0 elsewhere.
var Con9A = IF (SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
var Con9B = IF (SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
var Con9C = IF (SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
var Con9D = IF (SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
   Con9A.Name = "Con9A";
   Con9B.Name = "Con9B";
   Con9C.Name = "Con9C";
   Con9D.Name = "Con9D";
// A bar satisfies at most one strict order of five values, so among these four terms only one can
// be 9 and P9 is 9 or 0. The same holds for the other P and M sums.
var P9 = Con9A + Con9B + Con9C + Con9D;
	P9.Name = "P9";
var Con8A = IF (SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
var Con8B = IF (SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
var Con8C = IF (SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
   Con8A.Name = "Con8A";
   Con8B.Name = "Con8B";
   Con8C.Name = "Con8C";
var P8 = Con8A + Con8B + Con8C;
	P8.Name = "P8";

var Con7A = IF (SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
var Con7B = IF (SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
var Con7C = IF (SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
var Con7D = IF (SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
var Con7E = IF (SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
var Con7F = IF (SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
   Con7A.Name = "Con7A";
   Con7B.Name = "Con7B";
   Con7C.Name = "Con7C";
   Con7D.Name = "Con7D";
   Con7E.Name = "Con7E";
   Con7F.Name = "Con7F";
var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
	P7.Name = "P7";
var Con6A = IF (SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
var Con6B = IF (SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
var Con6C = IF (SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
var Con6D = IF (SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
var Con6E = IF (SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
var Con6F = IF (SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
var Con6G = IF (SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
   Con6A.Name = "Con6A";
   Con6B.Name = "Con6B";
   Con6C.Name = "Con6C";
   Con6D.Name = "Con6D";
   Con6E.Name = "Con6E";
   Con6F.Name = "Con6F";
   Con6G.Name = "Con6G";
var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
	P6.Name = "P6";
var Con5A = IF (SMA1 > SMA3 & SMA3 > SMA5  & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
var Con5B = IF (SMA3 > SMA2 & SMA2 > SMA1  & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
var Con5C = IF (SMA2 > SMA1 & SMA1 > SMA5  & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
var Con5D = IF (SMA3 > SMA1 & SMA1 > SMA4  & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
var Con5E = IF (SMA1 > SMA4 & SMA4 > SMA2  & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
var Con5F = IF (SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
   Con5A.Name = "Con5A";
   Con5B.Name = "Con5B";
   Con5C.Name = "Con5C";
   Con5D.Name = "Con5D";
   Con5E.Name = "Con5E";
   Con5F.Name = "Con5F";
var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
	P5.Name = "P5";
var Con4A = IF (SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
var Con4B = IF (SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
var Con4C = IF (SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
var Con4D = IF (SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
   Con4A.Name = "Con4A";
   Con4B.Name = "Con4B";
   Con4C.Name = "Con4C";
   Con4D.Name = "Con4D";
var P4 = Con4A + Con4B + Con4C + Con4D;
	P4.Name = "P4";
var Con3A = IF (SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
var Con3B = IF (SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
var Con3C = IF (SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
var Con3D = IF (SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
var Con3E = IF (SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
var Con3F = IF (SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
var Con3G = IF (SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
var Con3H = IF (SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
var Con3I = IF (SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
var Con3J = IF (SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
   Con3A.Name = "Con3A";
   Con3B.Name = "Con3B";
   Con3C.Name = "Con3C";
   Con3D.Name = "Con3D";
   Con3E.Name = "Con3E";
   Con3F.Name = "Con3F";
   Con3G.Name = "Con3G";
   Con3H.Name = "Con3H";
   Con3I.Name = "Con3I";
   Con3J.Name = "Con3J";
var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
	P3.Name = "P3";
var Con2A = IF (SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
var Con2B = IF (SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
var Con2C = IF (SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
var Con2D = IF (SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
var Con2E = IF (SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
var Con2F = IF (SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
   Con2A.Name = "Con2A";
   Con2B.Name = "Con2B";
   Con2C.Name = "Con2C";
   Con2D.Name = "Con2D";
   Con2E.Name = "Con2E";
   Con2F.Name = "Con2F";
var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
	P2.Name = "P2";
var Con1A = IF (SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
var Con1B = IF (SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
var Con1C = IF (SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
var Con1D = IF (SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
var Con1E = IF (SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
var Con1F = IF (SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
var Con1G = IF (SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
var Con1H = IF (SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
var Con1I = IF (SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
var Con1J = IF (SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
   Con1A.Name = "Con1A";
   Con1B.Name = "Con1B";
   Con1C.Name = "Con1C";
   Con1D.Name = "Con1D";
   Con1E.Name = "Con1E";
   Con1F.Name = "Con1F";
   Con1G.Name = "Con1G";
   Con1H.Name = "Con1H";
   Con1I.Name = "Con1I";
   Con1J.Name = "Con1J";
var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
	P1.Name = "P1";
//Red ****************************************************
//Red ****************************************************
var ConM1A = IF (SMA5 > SMA1 & SMA1 > SMA3  & SMA3 > SMA2 &SMA2 > SMA4, -1, 0);
var ConM1B = IF (SMA5 > SMA2 & SMA2 > SMA1  & SMA1 > SMA3 &SMA3 > SMA4, -1, 0);
var ConM1C = IF (SMA3 > SMA5 & SMA5 > SMA1  & SMA1 > SMA2 &SMA2 > SMA4, -1, 0);
var ConM1D = IF (SMA5 > SMA1 & SMA1 > SMA2  & SMA2 > SMA4 &SMA4 > SMA3, -1, 0);
var ConM1E = IF (SMA2 > SMA3 & SMA3 > SMA5  & SMA5 > SMA4 &SMA4 > SMA1, -1, 0);
var ConM1F = IF (SMA3 > SMA2 & SMA2 > SMA4  & SMA4 > SMA5 &SMA5 > SMA1, -1, 0);
var ConM1G = IF (SMA2 > SMA4 & SMA4 > SMA5  & SMA5 > SMA1 &SMA1 > SMA3, -1, 0);
var ConM1H = IF (SMA2 > SMA4 & SMA4 > SMA3  & SMA3 > SMA5 &SMA5 > SMA1, -1, 0);
var ConM1I = IF (SMA3 > SMA4 & SMA4 > SMA1  & SMA1 > SMA5 &SMA5 > SMA2, -1, 0);
var ConM1J = IF (SMA4 > SMA1 & SMA1 > SMA5  & SMA5 > SMA2 &SMA2 > SMA3, -1, 0);
   ConM1A.Name = "ConM1A";
   ConM1B.Name = "ConM1B";
   ConM1C.Name = "ConM1C";
   ConM1D.Name = "ConM1D";
   ConM1E.Name = "ConM1E";
   ConM1F.Name = "ConM1F";
   ConM1G.Name = "ConM1G";
   ConM1H.Name = "ConM1H";
   ConM1I.Name = "ConM1I";
   ConM1J.Name = "ConM1J";
var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
	M1.Name = "M1";
var ConM2A = IF (SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
var ConM2B = IF (SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
var ConM2C = IF (SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
var ConM2D = IF (SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
var ConM2E = IF (SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
var ConM2F = IF (SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
   ConM2A.Name = "ConM2A";
   ConM2B.Name = "ConM2B";
   ConM2C.Name = "ConM2C";
   ConM2D.Name = "ConM2D";
   ConM2E.Name = "ConM2E";
   ConM2F.Name = "ConM2F";
   
var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
    M2.Name = "M2";

var ConM3A = IF (SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
var ConM3B = IF (SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
var ConM3C = IF (SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
var ConM3D = IF (SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
var ConM3E = IF (SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
var ConM3F = IF (SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
var ConM3G = IF (SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
var ConM3H = IF (SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
var ConM3I = IF (SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
var ConM3J = IF (SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
   ConM3A.Name = "ConM3A";
   ConM3B.Name = "ConM3B";
   ConM3C.Name = "ConM3C";
   ConM3D.Name = "ConM3D";
   ConM3E.Name = "ConM3E";
   ConM3F.Name = "ConM3F";
   ConM3G.Name = "ConM3G";
   ConM3H.Name = "ConM3H";
   ConM3I.Name = "ConM3I";
   ConM3J.Name = "ConM3J";
var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
	M3.Name = "M3";
var ConM4A = IF (SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
var ConM4B = IF (SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
var ConM4C = IF (SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
var ConM4D = IF (SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
   ConM4A.Name = "ConM4A";
   ConM4B.Name = "ConM4B";
   ConM4C.Name = "ConM4C";
   ConM4D.Name = "ConM4D";
var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
	M4.Name = "M4";
var ConM5A = IF (SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
var ConM5B = IF (SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
var ConM5C = IF (SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
var ConM5D = IF (SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
var ConM5E = IF (SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
var ConM5F = IF (SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
   ConM5A.Name = "ConM5A";
   ConM5B.Name = "ConM5B";
   ConM5C.Name = "ConM5C";
   ConM5D.Name = "ConM5D";
   ConM5E.Name = "ConM5E";
   ConM5F.Name = "ConM5F";
var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
	M5.Name = "M5";
var ConM6A = IF (SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
var ConM6B = IF (SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
var ConM6C = IF (SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
var ConM6D = IF (SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
var ConM6E = IF (SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
var ConM6F = IF (SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
var ConM6G = IF (SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
   ConM6A.Name = "ConM6A";
   ConM6B.Name = "ConM6B";
   ConM6C.Name = "ConM6C";
   ConM6D.Name = "ConM6D";
   ConM6E.Name = "ConM6E";
   ConM6F.Name = "ConM6F";
   ConM6G.Name = "ConM6G";
var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
	M6.Name = "M6";
var ConM7A = IF (SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
var ConM7B = IF (SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
var ConM7C = IF (SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
var ConM7D = IF (SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
var ConM7E = IF (SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
var ConM7F = IF (SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
   ConM7A.Name = "ConM7A";
   ConM7B.Name = "ConM7B";
   ConM7C.Name = "ConM7C";
   ConM7D.Name = "ConM7D";
   ConM7E.Name = "ConM7E";
   ConM7F.Name = "ConM7F";
var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
	M7.Name = "M7";
var ConM8A = IF (SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
var ConM8B = IF (SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
var ConM8C = IF (SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
   ConM8A.Name = "ConM8A";
   ConM8B.Name = "ConM8B";
   ConM8C.Name = "ConM8C";
var M8 = ConM8A + ConM8B + ConM8C;
	M8.Name = "M8";
var ConM9A = IF (SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
var ConM9B = IF (SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
var ConM9C = IF (SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
var ConM9D = IF (SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
   ConM9A.Name = "ConM9A";
   ConM9B.Name = "ConM9B";
   ConM9C.Name = "ConM9C";
   ConM9D.Name = "ConM9D";
var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
	M9.Name = "M9";
// The full ascending order (SenkouB > SenkouA > Kijun > Tenkan > close) is the mirror of P10 and
// scores -10.
var M10 = IF (SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
	M10.Name = "M10";

// Sums the weights of every order that holds on the bar. An order not listed in any group, or a
// tie, leaves every term at 0, so Total is 0 on that bar.
var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
   Total.Name = "Total";
   Total.SetAttrs("Width2,ColorBlack");
  
//***************************************************************
// dsATR
var RT = REF(Total,1);
	RT.Name = "RT";
	RT.SetAttrs("width2,ColorBlue");
// Average over 20 bars of the two-bar range, meaning the highest high minus the lowest low of the
// current and previous bar. Example: two-bar ranges averaging 4 give AVTR = 4.
var AVTR = MA(HHV(H,2) - LLV(L,2),20);
	AVTR.Name = "AVTR";
// Standard deviation of that same two-bar range over 20 bars. It spaces the seven stop levels one
// SD apart.
var SD = STD(HHV(H,2) - LLV(L,2),20);
	SD.Name = "SD";
// Long-side stop: the highest value over 20 bars of the high minus AVTR minus 3 SD. With H = 110,
// AVTR = 4 and SD = 1, the per-bar values from BLV7 to BLV1 are 103, 104, 105, 106, 107, 108 and
// 109.
var BLV7 = HHV(H - AVTR - 3*SD,20);
	BLV7.Name = "BLV7";
// Short-side mirror: the lowest value over 20 bars of the low plus AVTR plus 3 SD. With L = 100,
// AVTR = 4 and SD = 1, the per-bar values from BrV7 to BrV1 are 107, 106, 105, 104, 103, 102 and
// 101.
var BrV7 = LLV(L + AVTR + 3*SD,20);
	BrV7.Name = "BrV7";
var BLV6 = HHV(H - AVTR - 2*SD,20);
	BLV6.Name = "BLV6";
var BrV6 = LLV(L + AVTR + 2*SD,20);
	BrV6.Name = "BrV6";
var BLV5 = HHV(H - AVTR - SD,20);
	BLV5.Name = "BLV5";
var BrV5 = LLV(L + AVTR + SD,20);
	BrV5.Name = "BrV5";
// The middle level uses AVTR alone. Levels with a higher number sit further from price and levels
// with a lower number sit closer.
var BLV4 = HHV(H - AVTR,20);
	BLV4.Name = "BLV4";
var BrV4 = LLV(L + AVTR,20);
	BrV4.Name = "BrV4";
var BLV3 = HHV(H - AVTR + SD,20);
	BLV3.Name = "BLV3";
var BrV3 = LLV(L + AVTR - SD,20);
	BrV3.Name = "BrV3";
var BLV2 = HHV(H - AVTR + 2*SD,20);
	BLV2.Name = "BLV2";
var BrV2 = LLV(L + AVTR - 2*SD,20);
	BrV2.Name = "BrV2";
// The nearest level, offset by AVTR minus 3 SD, so it lies 3 SD closer to price than the plain
// AVTR level.
var BLV1 = HHV(H - AVTR + 3*SD,20);
	BLV1.Name = "BLV1";
var BrV1 = LLV(L + AVTR - 3*SD,20);
	BrV1.Name = "BrV1";

// Total here is still the ordering score, because it is reassigned only further down. A score of 0
// or more picks the long-side level, and a negative score picks the short-side level. If the
// reassignment moved above this line, Total would be the filter count, which is never negative,
// and the long side would always win.
var Val7 = IF (Total >= 0, BLV7, BrV7);
	Val7.Name = "Val7";
	Val7.SetAttrs("ColorBlack");


var Val6 = IF (Total >= 0, BLV6, BrV6);
	Val6.Name = "Val6";
	Val6.SetAttrs("ColorBlue");


var Val5 = IF (Total >= 0, BLV5, BrV5);
	Val5.Name = "Val5";
	Val5.SetAttrs("ColorCyan");


var Val4 = IF (Total >= 0, BLV4, BrV4);
	Val4.Name = "Val4";
	Val4.SetAttrs("ColorRed");


var Val3 = IF (Total >= 0, BLV3, BrV3);
	Val3.Name = "Val3";
	Val3.SetAttrs("ColorGreen");


var Val2 = IF (Total >= 0, BLV2, BrV2);
	Val2.Name = "Val2";
	Val2.SetAttrs("ColorLime");


// Val1 to Val7 switch sides on the same bars, since all seven use the same Total test.
var Val1 = IF (Total >= 0, BLV1, BrV1);
	Val1.Name = "Val1";
	Val1.SetAttrs("ColorGold");


		
// The first argument 1 fills on every bar. Level7 shades the space between the two nearest levels,
// and each later Level shades the next pair outward, giving six bands between the seven lines.
var Level7 = FILLRGN(1, Val1, Val2);
	Level7.SetAttrs("Brush#45FFD700");
	
var Level6 = FILLRGN(1, Val2, Val3);
	Level6.SetAttrs("Brush#55ADFF2F");
var Level5 = FILLRGN(1, Val3, Val4);
	Level5.SetAttrs("Brush#35008000");
var Level4 = FILLRGN(1, Val4, Val5);
	Level4.SetAttrs("Brush#30FF0000");
var Level3 = FILLRGN(1, Val5, Val6);
	Level3.SetAttrs("Brush#2000FFFF");
var Level2 = FILLRGN(1, Val6, Val7);
	Level2.SetAttrs("Brush#30D3D3D3");

	
// Only the labels of the seven level lines are hidden; the lines stay in the returned package.
SETTEXTVISIBLE(Val7,false);
SETTEXTVISIBLE(Val6,false);
SETTEXTVISIBLE(Val5,false);
SETTEXTVISIBLE(Val4,false);
SETTEXTVISIBLE(Val3,false);
SETTEXTVISIBLE(Val2,false);
SETTEXTVISIBLE(Val1,false);

//***************************************************************
// Base on Double Detonation
var DD = REF(MA((H+L+C)/3,3),1);
	DD.Name = "DD";
	DD.SetAttrs("Width2,ColorDarkGreen");
// DD1 on bar t equals DD on bar t-1. The DD/DD1 gap therefore shows whether the short average rose
// or fell from the previous bar.
var DD1 = REF(DD,1);
	DD1.Name = "DD1";
	DD1.SetAttrs("Width2,ColorDarkGreen");
// Fifteen-bar typical-price average, shifted one bar like DD.
var WD = REF(MA((H+L+C)/3,15),1);
	WD.Name = "WD";
	WD.SetAttrs("Width3,ColorRed");

// PLmx and PLmn are the upper and lower edges of the DD/DD1 band that DALDARA 22 tests against.
var PLmx = MAX(DD,DD1);
	PLmx.Name = "PLmx";
var PLmn = MIN(DD,DD1);
	PLmn.Name = "PLmn";
	
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);

// Fills between DD and DD1 on the bars where DD rose above its previous value; PLd covers the bars
// where it fell. When DD equals DD1 neither region is filled.
var PLu = FILLRGN((DD > DD1),DD,DD1);
	PLu.SetAttrs("Brush#5000FF00");
var PLd = FILLRGN((DD < DD1),DD,DD1);
	PLd.SetAttrs("Brush#80008000");
	

// *************************

     
//*BUTTEWORTH FILTER  2 POLE;
var  B1= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
	B1.Name = "B1";
var  B2= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);
	B2.Name = "B2";
var  B3= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
	B3.Name = "B3";
var  B4= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
	B4.Name = "B4";
var  B5= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
	B5.Name = "B5";
var  B6= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
	B6.Name = "B6";
var  B7= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
	B7.Name = "B7";
var  B8= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
	B8.Name = "B8";
var  B9= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
	B9.Name = "B9";
var  B10= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
	B10.Name = "B10";
var	 B11= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55);
	B11.Name = "B11";
var  B12= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
	B12.Name = "B12";
var  B13= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65);
	B13.Name = "B13";
var  B14= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70);
	B14.Name = "B14";
var  B15= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
	B15.Name = "B15";
var  B16= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
	B16.Name = "B16";
var  B17= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85);
	B17.Name = "B17";
var  B18= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90);
	B18.Name = "B18";
var  B19= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95);
	B19.Name = "B19";
var  B20= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);
	B20.Name = "B20";
var  B21= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,105);
	B21.Name = "B21";
// From B22 on, the period steps by 15: B22 is 120 and B34 is 300.
var  B22= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);
	B22.Name = "B22";
var  B23= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,135);
	B23.Name = "B23";
var  B24= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150);
	B24.Name = "B24";
var  B25= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,165);
	B25.Name = "B25";
var  B26= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180);
	B26.Name = "B26";
var  B27= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,195);
	B27.Name = "B27";
var  B28= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,210);
	B28.Name = "B28";
var  B29= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225);
	B29.Name = "B29";
var  B30= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240);
	B30.Name = "B30";
var  B31= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,255);
	B31.Name = "B31";
var  B32= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,270);
	B32.Name = "B32";
var  B33= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,285);
	B33.Name = "B33";
var  B34= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300);
	B34.Name = "B34";
//******  Signal
var A1 = IF((B1-B3)>0,1,0);
	A1.Name = "A1";
var A2 = IF((B2-B6)>0,1,0);
	A2.Name = "A2";
var A3 = IF((B3-B9)>0,1,0);
	A3.Name = "A3";
var A4 = IF((B4-B12)>0,1,0);	
	A4.Name = "A4";
var A5 = IF((B5-B15)>0,1,0);	
	A5.Name = "A5";
var A6 = IF((B6-B18)>0,1,0);	
	A6.Name = "A6";
var A7 = IF((B7-B21)>0,1,0);	
	A7.Name = "A7";
// A8 uses B22 because B22, not B24, carries three times the period of B8 (120 against 40).
var A8 = IF((B8-B22)>0,1,0);	
	A8.Name = "A8";
var A9 = IF((B9-B23)>0,1,0);	
	A9.Name = "A9";
var A10 = IF((B10-B24)>0,1,0);	
	A10.Name = "A10";
var A11 = IF((B11-B25)>0,1,0);	
	A11.Name = "A11";
var A12 = IF((B12-B26)>0,1,0);	
	A12.Name = "A12";
var A13 = IF((B13-B27)>0,1,0);	
	A13.Name = "A13";
var A14 = IF((B14-B28)>0,1,0);	
	A14.Name = "A14";
var A15 = IF((B15-B29)>0,1,0);	
	A15.Name = "A15";
var A16 = IF((B16-B30)>0,1,0);	
	A16.Name = "A16";			
var A17 = IF((B17-B31)>0,1,0);	
	A17.Name = "A17";			
var A18 = IF((B18-B32)>0,1,0);	
	A18.Name = "A18";
var A19 = IF((B19-B33)>0,1,0);	
	A19.Name = "A19";
// The last pair compares the slowest fast filter (100) with the slowest filter of all (300).
var A20 = IF((B20-B34)>0,1,0);	
	A20.Name = "A20";
	
// Reassigning Total replaces the ordering score from here on. It now counts from 0 to 20 how many
// filter pairs are bullish, and DALDARA 1 reads this count.
Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
	Total.Name = "Total";
	Total.SetAttrs("Width3,ColorBlack");
	
//****************************************************************
// Additional Price Condition
var Closeup = CLOSE >= REF(CLOSE,1);
	Closeup.Name = "Closeup";
// Complement of Closeup. Each colouring mode uses it to choose the filled variant of a colour
// instead of the hollow white-brushed one.
var CloseDn = CLOSE < REF(CLOSE,1);
	CloseDn.Name = "CloseDn";

//**************************************************************************
//Close in Green
//Close in Green
var AA1 = IF((DALDARA == 1) & Total < REF(Total,1) & Closeup,STOCK,IF((DALDARA == 2) & A1 == 0 & Closeup ,STOCK,IF((DALDARA == 3) & A2 == 0 & Closeup,STOCK,IF((DALDARA == 4) & A3 == 0 & Closeup,STOCK,IF((DALDARA == 5) & A4 == 0 & Closeup,STOCK,IF((DALDARA == 6) & A5 == 0 & Closeup,STOCK,IF((DALDARA == 7) & A6 == 0 & Closeup,STOCK,IF((DALDARA == 8) & A7 == 0 & Closeup,STOCK,IF((DALDARA == 9) & A8 == 0 & Closeup,STOCK,IF((DALDARA == 10) & A9 == 0 & Closeup,STOCK,IF((DALDARA == 11) & A10 == 0 & Closeup,STOCK,IF((DALDARA == 12) & A11 == 0 & Closeup,STOCK,IF((DALDARA == 13) & A12 == 0 & Closeup,STOCK,IF((DALDARA == 14) & A13 == 0 & Closeup,STOCK,IF((DALDARA == 15) & A14 == 0 & Closeup,STOCK,IF((DALDARA == 16) & A15 == 0 & Closeup,STOCK,IF((DALDARA == 17) & A16 == 0 & Closeup,STOCK,IF((DALDARA == 18) & A17 == 0 & Closeup,STOCK,IF((DALDARA == 19) & A18 == 0 & Closeup,STOCK,IF((DALDARA == 20) & A19 == 0 & Closeup,STOCK,IF((DALDARA == 21) & A20 == 0 & Closeup,STOCK,Double.NaN)))))))))))))))))))));
	// AA1 above is a nested IF in which DALDARA selects exactly one branch, because the DALDARA
	// tests are mutually exclusive. Mode 1 fires when the filter count fell from the previous bar,
	// for example from 14 to 12. Modes 2 to 21 fire when signal A(DALDARA-1) is 0, so mode 2 reads
	// A1 and mode 21 reads A20. An up close is also required, giving a white body with a dark red
	// outline.
	AA1.Name = "AA1";
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Same branches as AA1, but for down closes, giving a body filled dark red.
var AA2 = IF((DALDARA == 1) & Total < REF(Total,1) & CloseDn,STOCK,IF((DALDARA == 2) & A1 == 0 & CloseDn,STOCK,IF((DALDARA == 3) & A2 == 0 & CloseDn,STOCK,IF((DALDARA == 4) & A3 == 0 & CloseDn,STOCK,IF((DALDARA == 5) & A4 == 0 & CloseDn,STOCK,IF((DALDARA == 6) & A5 == 0 & CloseDn,STOCK,IF((DALDARA == 7) & A6 == 0 & CloseDn,STOCK,IF((DALDARA == 8) & A7 == 0 & CloseDn,STOCK,IF((DALDARA == 9) & A8 == 0 & CloseDn,STOCK,IF((DALDARA == 10) & A9 == 0 & CloseDn,STOCK,IF((DALDARA == 11) & A10 == 0 & CloseDn,STOCK,IF((DALDARA == 12) & A11 == 0 & CloseDn,STOCK,IF((DALDARA == 13) & A12 == 0 & CloseDn,STOCK,IF((DALDARA == 14) & A13 == 0 & CloseDn,STOCK,IF((DALDARA == 15) & A14 == 0 & CloseDn,STOCK,IF((DALDARA == 16) & A15 == 0 & CloseDn,STOCK,IF((DALDARA == 17) & A16 == 0 & CloseDn,STOCK,IF((DALDARA == 18) & A17 == 0 & CloseDn,STOCK,IF((DALDARA == 19) & A18 == 0 & CloseDn,STOCK,IF((DALDARA == 20) & A19 == 0 & CloseDn,STOCK,IF((DALDARA == 21) & A20 == 0 & CloseDn,STOCK,Double.NaN)))))))))))))))))))));
	AA2.Name = "AA2";
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Complementary to AA1. Mode 1 fires when the count held or rose, and modes 2 to 21 fire when the
// selected signal is 1. Together with AA1, AA2 and AA4, each bar in modes 1 to 21 lands in one of
// the four series.
var AA3 = IF((DALDARA == 1) & Total >= REF(Total,1) & Closeup,STOCK,IF((DALDARA == 2) & A1 == 1 & Closeup,STOCK,IF((DALDARA == 3) & A2 == 1 & Closeup,STOCK,IF((DALDARA == 4) & A3 == 1 & Closeup,STOCK,IF((DALDARA == 5) & A4 == 1 & Closeup,STOCK,IF((DALDARA == 6) & A5 == 1 & Closeup,STOCK,IF((DALDARA == 7) & A6 == 1 & Closeup,STOCK,IF((DALDARA == 8) & A7 == 1 & Closeup,STOCK,IF((DALDARA == 9) & A8 == 1 & Closeup,STOCK,IF((DALDARA == 10) & A9 == 1 & Closeup,STOCK,IF((DALDARA == 11) & A10 == 1 & Closeup,STOCK,IF((DALDARA == 12) & A11 == 1 & Closeup,STOCK,IF((DALDARA == 13) & A12 == 1 & Closeup,STOCK,IF((DALDARA == 14) & A13 == 1 & Closeup,STOCK,IF((DALDARA == 15) & A14 == 1 & Closeup,STOCK,IF((DALDARA == 16) & A15 == 1 & Closeup,STOCK,IF((DALDARA == 17) & A16 == 1 & Closeup,STOCK,IF((DALDARA == 18) & A17 == 1 & Closeup,STOCK,IF((DALDARA == 19) & A18 == 1 & Closeup,STOCK,IF((DALDARA == 20) & A19 == 1 & Closeup,STOCK,IF((DALDARA == 21) & A20 == 1 & Closeup,STOCK,Double.NaN)))))))))))))))))))));
	AA3.Name = "AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Blue filled variant, for a bullish selected signal with a down close.
var AA4 = IF((DALDARA == 1) & Total >= REF(Total,1) & CloseDn,STOCK,IF((DALDARA == 2) & A1 == 1 & CloseDn,STOCK,IF((DALDARA == 3) & A2 == 1 & CloseDn,STOCK,IF((DALDARA == 4) & A3 == 1 & CloseDn,STOCK,IF((DALDARA == 5) & A4 == 1 & CloseDn,STOCK,IF((DALDARA == 6) & A5 == 1 & CloseDn,STOCK,IF((DALDARA == 7) & A6 == 1 & CloseDn,STOCK,IF((DALDARA == 8) & A7 == 1 & CloseDn,STOCK,IF((DALDARA == 9) & A8 == 1 & CloseDn,STOCK,IF((DALDARA == 10) & A9 == 1 & CloseDn,STOCK,IF((DALDARA == 11) & A10 == 1 & CloseDn,STOCK,IF((DALDARA == 12) & A11 == 1 & CloseDn,STOCK,IF((DALDARA == 13) & A12 == 1 & CloseDn,STOCK,IF((DALDARA == 14) & A13 == 1 & CloseDn,STOCK,IF((DALDARA == 15) & A14 == 1 & CloseDn,STOCK,IF((DALDARA == 16) & A15 == 1 & CloseDn,STOCK,IF((DALDARA == 17) & A16 == 1 & CloseDn,STOCK,IF((DALDARA == 18) & A17 == 1 & CloseDn,STOCK,IF((DALDARA == 19) & A18 == 1 & CloseDn,STOCK,IF((DALDARA == 20) & A19 == 1 & CloseDn,STOCK,IF((DALDARA == 21) & A20 == 1 & CloseDn,STOCK,Double.NaN)))))))))))))))))))));
	AA4.Name = "AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22 places the close against the DD/DD1 band: below it is red, at or above its top is blue,
// and inside it (or on PLmn) is gold.
var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup,STOCK,Double.NaN);
	AA5.Name = "AA5";
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn,STOCK,Double.NaN);
	AA6.Name = "AA6";
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup,STOCK,Double.NaN);
	AA7.Name = "AA7";
	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn,STOCK,Double.NaN);
	AA8.Name = "AA8";
	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Example: DD = 101 and DD1 = 99 give PLmx = 101 and PLmn = 99. A close of 100 falls in this gold
// case, a close of 98 is red, and a close of 101 is blue, because the top edge counts as above the
// band.
var AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,Double.NaN);
	AA9.Name = "AA9";
	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,Double.NaN);
	AA10.Name = "AA10";
	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 applies the same red/blue/gold rule to the band between Tenkan and Kijun.
var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup,STOCK,Double.NaN);
	AA11.Name = "AA11";
	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn,STOCK,Double.NaN);
	AA12.Name = "AA12";
	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup,STOCK,Double.NaN);
	AA13.Name = "AA13";
	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn,STOCK,Double.NaN);
	AA14.Name = "AA14";
	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Example: Tenkan = 104 and Kijun = 106 give MnTK = 104 and MxTK = 106. A close of 105 is gold,
// 103 is red and 106 is blue. When Tenkan equals Kijun the gold range is empty, so each bar is red
// or blue.
var AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,Double.NaN);
	AA15.Name = "AA15";
	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,Double.NaN);
	AA16.Name = "AA16";
	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	
// Hides the labels of all sixteen bar-colouring series, which would otherwise print a value for
// each.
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
#endregion
// Only the series listed here are handed back. The Ichimoku lines, the ordering score, the filters
// and the filter count feed the calculations above but are not in the package.
return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Level7, Level6, Level5, Level4, Level3, Level2, DD, DD1, WD, PLu, PLd, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }

        /// <summary>
        /// Display name of the indicator; it does not follow the class name.
        /// </summary>
        public override string LongName{
            get {
            return "Clouds";
                }
        }
        public override string Description {
            get {
            return "";}
              }
    }
}
