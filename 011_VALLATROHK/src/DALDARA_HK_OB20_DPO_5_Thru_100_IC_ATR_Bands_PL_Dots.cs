/*
 * Builds one chart study from price bars: bands scaled by ATR around a smoothed typical price,
 * Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded fills, a pivot band from short
 * typical-price averages, and bar colouring picked by the DALDARA parameter. Run computes every
 * series from top to bottom, each built from earlier ones, and returns a chosen subset in one
 * FormulaPackage. Twenty values of close minus a shifted moving average, with lengths 5 to 100,
 * become 0/1 flags and a 0 to 20 count, which colouring modes 1 to 21 read. Modes 22 and 23 colour
 * each bar by where its close sits against the pivot band or the Tenkan/Kijun band. The public
 * fields hold the parameters that the constructor registers.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Inherit from FormulaBase and add attribute for
    /// FormulaRater to find this formula
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DPO_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These params are input by variable name for the user
        /// They must be non static to appear on the UI
        /// </summary>

        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        /// <summary>
        /// Has three roles below: the Kijun window, the shift applied to both Senkou lines and to
        /// Chikou, and half of the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only compared against 0 in Run, so any nonzero value turns the Chikou line on.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Picks the colouring mode read by every AA condition; a non-integer value, or one outside
        /// 1 to 23, leaves every AA series NaN.
        /// </summary>
        public double DALDARA;
        

        /// <summary>
        /// Constructor is the place to pass values to AddParam
        /// </summary>
        public DALDARA_HK_OB20_DPO_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // Each call gives a name, a default, a minimum and a maximum. With DALDARA, only 1 to 23
            // select a colouring mode, and 0 paints no bars.
            AddParam("BBN", "60", "10", "100", "", 0);
            AddParam("P1", "1", ".8", "3", "", 0);
            AddParam("P2", "2", "1.8", "4", "", 0);
            AddParam("TenkanPeriod", "9", "0", "100", "", 0);
            AddParam("KijunPeriod", "26", "0", "100", "", 0);
            // Limited to 0 or 1; 0 makes the whole Chikou series NaN.
            AddParam("Chikou_Plt", "0", "0", "1", "", 0);
            // The default of 2 selects the mode driven by A1, the 5-bar average shifted 3 bars.
            AddParam("DALDARA", "2", "0", "23", "", 0);
        }
        /// <summary>
        /// This gets run every time the formula is calculated
        /// </summary>
        /// <param name="DP"></param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before any series is built, since every formula call below works
            // on the current bars.
            this.DataProvider = DP;

// DALDARA_HK_OB20_DPO_5_Thru_100_IC_ATR_Bands_with_PriceLines_and_DPO

//***************Plot Flexible ATR BANDS & MAX/MIN ***********************

FormulaData MID = REF(MA((H+L+C)/3.0,BBN),1);
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");

// MID is the prior bar's BBN-period mean of (H+L+C)/3, and BASE smooths it over 60 more bars, so
// the band centre trails price by both windows plus one bar.
FormulaData BASE = MA(MID,60);
BASE.Name = "Base";

FormulaData A = 1.0 * ATR(10);
A.Name = "A";

// TR, the 10-bar ATR averaged over 60 bars, is the single width unit that every band multiplier
// below scales.
FormulaData TR = MA(A,60);
TR.Name = "TR";

// Each band is BASE plus or minus a multiple of TR; for example, BASE 100 and TR 2 give UB1
// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7.
FormulaData UB4 = BASE+6.850*TR;
UB4.Name = "UB4";
UB4.SetAttrs("width2,colorGray");
SETTEXTVISIBLE(UB4, false);

FormulaData UB3 = BASE+4.250*TR;
UB3.Name = "UB3";
UB3.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(UB3, false);

FormulaData UB2 = BASE+2.618*TR;
UB2.Name = "UB2";
UB2.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(UB2, false);

FormulaData UB1 = BASE+1.618*TR;
UB1.Name = "UB1";
UB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(UB1, false);

// CENT is what the returned array draws at the band centre, under its own name and style.
FormulaData CENT = BASE.Clone();
CENT.Name = "Cen";
CENT.SetAttrs("Width3,ColorBlue");
SETTEXTVISIBLE(CENT, false);

// The lower bands use the same multipliers as the upper ones, so each UB/LB pair sits the same
// distance from BASE; with BASE 100 and TR 2, LB1 is 96.764.
FormulaData LB1 = BASE-1.618*TR;
LB1.Name = "LB1";
LB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(LB1, false);

FormulaData LB2 = BASE-2.618*TR;
LB2.Name = "LB2";
LB2.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(LB2, false);

FormulaData LB3 = BASE-4.250*TR;
LB3.Name = "LB3";
LB3.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(LB3, false);

FormulaData LB4 = BASE-6.850*TR;
LB4.Name = "LB4";
LB4.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(LB4, false);

/**************************************************************************/
//******** Plot Ichimoku Cloud Lines BARS ***
/**************************************************************************/

FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
// Tenkan and Kijun are midpoints of the highest high and lowest low over their windows; a 9-bar
// high of 110 and low of 90 give a Tenkan of 100.
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");

FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");

// The condition is a single bool, so the whole series is either NaN or the close shifted by a
// negative KIJUNPERIOD, the opposite direction to the REF shift used for the Senkou lines.
FormulaData Chikou    = IF ( CHIKOU_PLT == 0,  double.NaN, REF(C, -KIJUNPERIOD));
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");

// MnTK and MxTK bound the Tenkan/Kijun band whichever line is on top; the fills and mode 23
// colouring depend on them.
FormulaData MnTK = MIN(Tenkan,Kijun);
MnTK.Name = "MnTK";

FormulaData MxTK = MAX(Tenkan,Kijun);
MxTK.Name = "MxTK";

FormulaData BLTK = ( (Tenkan ) >= (Kijun ));
BLTK.Name = "BLTK";

FormulaData BRTK = ( (Tenkan ) < (Kijun));
BRTK.Name = "BRTK";

// SenkouA is the mean of Tenkan and Kijun, shifted by KIJUNPERIOD bars.
FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");

// With the default KIJUNPERIOD of 26, SenkouB takes the high/low midpoint over 52 bars and shifts
// it 26 bars, the same as SenkouA.
FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");

// MnSAB and MxSAB are the cloud's lower and upper edges, whichever Senkou line forms each.
FormulaData MnSAB = MIN(SenkouA,SenkouB);
MnSAB.Name = "MnSAB";

FormulaData MxSAB = MAX(SenkouA,SenkouB);
MxSAB.Name = "MxSAB";

FormulaData BLSAB = ( (SenkouA ) >= (SenkouB));
BLSAB.Name = "BLSAB";
FormulaData BRSAB = ( (SenkouA ) < (SenkouB));
BRSAB.Name = "BRSAB";

  // This fill draws only when the lower of Tenkan and Kijun is above the top of the cloud; when
  // the two bands overlap, neither this fill nor the next one draws.
  FormulaData HTR= (MnTK> MxSAB);
  FormulaData H1TR1= FILLRGN(HTR,MnTK,MxSAB) ;
    H1TR1.SetAttrs("Brush#307FFF00");
    
  // The mirror case: the higher of Tenkan and Kijun is below the bottom of the cloud.
  FormulaData HTR1= (MxTK< MnSAB);
  FormulaData H1TR11= FILLRGN(HTR1,MxTK,MnSAB) ;
    H1TR11.SetAttrs("Brush#30F4A460");
    
  // The comparisons are strict, so on a bar where SenkouA equals SenkouB neither cloud fill draws;
  // the Tenkan/Kijun fills below handle equality the same way.
  FormulaData HTR2= (SenkouA > SenkouB);
  FormulaData HTR21= FILLRGN(HTR2,SenkouA,SenkouB) ;
    HTR21.SetAttrs("Brush#300000FF");
    
    FormulaData HTR3= (SenkouB > SenkouA);
  FormulaData HTR31= FILLRGN(HTR3,SenkouA,SenkouB) ;
    HTR31.SetAttrs("Brush#30FF0000");
    
    FormulaData HTR4= (Tenkan > Kijun);
  FormulaData HTR41= FILLRGN(HTR4,Tenkan,Kijun) ;
    HTR41.SetAttrs("Brush#3500FFFF");
    
    FormulaData HTR5= (Kijun > Tenkan);
  FormulaData HTR51= FILLRGN(HTR5,Tenkan,Kijun) ;
    HTR51.SetAttrs("Brush#30FF00FF");
    
SETTEXTVISIBLE(Tenkan, false);
SETTEXTVISIBLE(Kijun, false);
SETTEXTVISIBLE(Chikou, false);
SETTEXTVISIBLE(SenkouA, false);
SETTEXTVISIBLE(SenkouB, false);


//***Plot PIVOT PRICE LINES***//
FormulaData DD = REF(MA((H+L+C)/3.0,3),1);
// DD is the prior bar's 3-bar mean of typical price, and DD1 is DD one bar further back, so the
// pivot band spans the last two such values.
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");

FormulaData DD1 = REF(DD,1);
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");

// WD uses the same construction as DD with a 15-bar window and is plotted alone.
FormulaData WD = REF(MA((H+L+C)/3.0,15),1);
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");

// PLmx and PLmn are the pivot band edges that mode 22 compares the close against.
FormulaData PLmx = MAX(DD,DD1);
PLmx.Name = "PLmx";

FormulaData PLmn = MIN(DD,DD1);
PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false); 

  // With strict tests in both fills, no pivot fill draws on a bar where DD equals DD1.
  FormulaData H2= (DD> DD1);
  FormulaData H21= FILLRGN(H2,DD,DD1) ;
    H21.SetAttrs("Brush#5000FF00");
    
    FormulaData H3= (DD < DD1);
  FormulaData H31= FILLRGN(H3,DD,DD1) ;
    H31.SetAttrs("Brush#80008000");
    
    
// Each line subtracts from the close an n-bar close average shifted by n/2 + 1 bars under integer
// division; for n = 25 that is 12 + 1 = 13, and for n = 100 it is 51. New rows must keep this
// rule.
FormulaData DPO1 = (C - REF(MA(CLOSE, 5), 3));
DPO1.Name = "DPO1";
FormulaData DPO2 = (C - REF(MA(CLOSE, 10), 6));
DPO2.Name = "DPO2";
FormulaData DPO3 = (C - REF(MA(CLOSE, 15),   8));
DPO3.Name = "DPO3";
FormulaData DPO4 = (C - REF(MA(CLOSE, 20), 11));
DPO4.Name = "DPO4";
FormulaData DPO5 = (C - REF(MA(CLOSE, 25), 13));
DPO5.Name = "DPO5";
FormulaData DPO6 = (C - REF(MA(CLOSE, 30), 16));
DPO6.Name = "DPO6";
FormulaData DPO7 = (C - REF(MA(CLOSE, 35), 18));
DPO7.Name = "DPO7";
FormulaData DPO8 = (C - REF(MA(CLOSE, 40), 21));
DPO8.Name = "DPO8";
FormulaData DPO9 = (C - REF(MA(CLOSE, 45), 23));
DPO9.Name = "DPO9";
FormulaData DPO10 = (C - REF(MA(CLOSE, 50), 26));
DPO10.Name = "DPO10";
FormulaData DPO11 = (C - REF(MA(CLOSE, 55), 28));
DPO11.Name = "DPO11";
FormulaData DPO12 = (C - REF(MA(CLOSE, 60), 31));
DPO12.Name = "DPO12";
FormulaData DPO13 = (C - REF(MA(CLOSE, 65), 33));
DPO13.Name = "DPO13";
FormulaData DPO14 = (C - REF(MA(CLOSE, 70), 36));
DPO14.Name = "DPO14";
FormulaData DPO15 = (C - REF(MA(CLOSE, 75), 38));
DPO15.Name = "DPO15";
FormulaData DPO16 = (C - REF(MA(CLOSE, 80), 41));
DPO16.Name = "DPO16";
FormulaData DPO17 = (C - REF(MA(CLOSE, 85), 43));
DPO17.Name = "DPO17";
FormulaData DPO18 = (C - REF(MA(CLOSE, 90), 46));
DPO18.Name = "DPO18";
FormulaData DPO19 = (C - REF(MA(CLOSE, 95), 48));
DPO19.Name = "DPO19";
FormulaData DPO20 = (C - REF(MA(CLOSE, 100), 51));
DPO20.Name = "DPO20";

//Formula A1-A20 Below !!!
FormulaData A1 = IF((DPO1 >= 0), 1, 0);
// Each A flag is 1 when its difference is zero or positive, so a close exactly equal to its
// shifted average counts as 1.
A1.Name = "A1";
FormulaData A2 = IF((DPO2 >= 0), 1, 0);
A2.Name = "A2";
FormulaData A3 = IF((DPO3 >= 0), 1, 0);
A3.Name = "A3";
FormulaData A4 = IF((DPO4 >= 0), 1, 0);
A4.Name = "A4";
FormulaData A5 = IF((DPO5 >= 0), 1, 0);
A5.Name = "A5";
FormulaData A6 = IF((DPO6 >= 0), 1, 0);
A6.Name = "A6";
FormulaData A7 = IF((DPO7 >= 0), 1, 0);
A7.Name = "A7";
FormulaData A8 = IF((DPO8 >= 0), 1, 0);
A8.Name = "A8";
FormulaData A9 = IF((DPO9 >= 0), 1, 0);
A9.Name = "A9";
FormulaData A10 = IF((DPO10 >= 0), 1, 0);
A10.Name = "A10";
FormulaData A11 = IF((DPO11 >= 0), 1, 0);
A11.Name = "A11";
FormulaData A12 = IF((DPO12 >= 0), 1, 0);
A12.Name = "A12";
FormulaData A13 = IF((DPO13 >= 0), 1, 0);
A13.Name = "A13";
FormulaData A14 = IF((DPO14 >= 0), 1, 0);
A14.Name = "A14";
FormulaData A15 = IF((DPO15 >= 0), 1, 0);
A15.Name = "A15";
FormulaData A16 = IF((DPO16 >= 0), 1, 0);
A16.Name = "A16";
FormulaData A17 = IF((DPO17 >= 0), 1, 0);
A17.Name = "A17";
FormulaData A18 = IF((DPO18 >= 0), 1, 0);
A18.Name = "A18";
FormulaData A19 = IF((DPO19 >= 0), 1, 0);
A19.Name = "A19";
FormulaData A20 = IF((DPO20 >= 0), 1, 0);
A20.Name = "A20";


// Total counts the flags that are 1 and runs from 0 to 20; for example, 14 lengths at or above
// their averages give 14.
FormulaData Total = A1 + A2 + A3 + A4  + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 +A16 +A17 +A18 +A19 +A20;
Total.Name = "Total";
Total.SetAttrs("Width3,ColorBlack");

// TotalA is the five-bar simple average of Total.
FormulaData TotalA = MA(Total,5);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width3,ColorRed");

// Closeup and CloseDn are complements, and an unchanged close counts as up.
FormulaData Closeup = CLOSE>=REF(CLOSE,1);
Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE<REF(CLOSE,1);
CloseDn.Name = "CloseDn";


// Exactly one branch of this chain can be true for a given DALDARA, so only the matching mode paints a
// bar. DALDARA 1 uses the Total score falling from the prior bar, and DALDARA 2 to 21 use A1 to A20, one
// flag per DPO length. Any other DALDARA value falls through to NaN and leaves the bar unpainted.
FormulaData AA1 = IF ((DALDARA == 1) & Total<REF(Total,1) & (Closeup), STOCK, IF ((DALDARA == 2) & (A1==0) & (Closeup), STOCK, IF ((DALDARA == 3) & (A2==0) & (Closeup), STOCK, IF ((DALDARA == 4) & (A3==0) & (Closeup), STOCK, IF ((DALDARA == 5) & (A4==0) & (Closeup), STOCK, IF ((DALDARA == 6) & (A5==0) & (Closeup), STOCK, IF ((DALDARA == 7) & (A6==0) & (Closeup), STOCK, IF ((DALDARA == 8) & (A7==0) & (Closeup), STOCK, IF ((DALDARA == 9) & (A8==0) & (Closeup), STOCK, IF ((DALDARA == 10) & (A9==0) & (Closeup), STOCK, IF ((DALDARA == 11) & (A10==0) & (Closeup), STOCK, IF ((DALDARA == 12) & (A11==0) & (Closeup), STOCK, IF ((DALDARA == 13) & (A12==0) & (Closeup), STOCK, IF ((DALDARA == 14) & (A13==0) & (Closeup), STOCK, IF ((DALDARA == 15) & (A14==0) & (Closeup), STOCK, IF ((DALDARA == 16) & (A15==0) & (Closeup), STOCK, IF ((DALDARA == 17) & (A16==0) & (Closeup), STOCK, IF ((DALDARA == 18) & (A17==0) & (Closeup), STOCK, IF ((DALDARA == 19) & (A18==0) & (Closeup), STOCK, IF ((DALDARA == 20) & (A19==0) & (Closeup), STOCK, IF ((DALDARA == 21) & (A20==0) & (Closeup), STOCK, double.NaN)))))))))))))))))))));
// AA1 to AA4 pair a weak test (Total fell, or the chosen flag is 0) or its complement with Closeup
// or CloseDn, so in modes 1 to 21 a bar is painted by at most one of the four.
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// For example, with DALDARA 5 the test reads A4, whose average has 20 bars and is shifted 11; a
// close below it on a falling bar paints this dark red series.
FormulaData AA2 = IF ((DALDARA == 1) & Total<REF(Total,1) & (CloseDn), STOCK, IF ((DALDARA == 2) & (A1==0) & (CloseDn), STOCK, IF ((DALDARA == 3) & (A2==0) & (CloseDn), STOCK, IF ((DALDARA == 4) & (A3==0) & (CloseDn), STOCK, IF ((DALDARA == 5) & (A4==0) & (CloseDn), STOCK, IF ((DALDARA == 6) & (A5==0) & (CloseDn), STOCK, IF ((DALDARA == 7) & (A6==0) & (CloseDn), STOCK, IF ((DALDARA == 8) & (A7==0) & (CloseDn), STOCK, IF ((DALDARA == 9) & (A8==0) & (CloseDn), STOCK, IF ((DALDARA == 10) & (A9==0) & (CloseDn), STOCK, IF ((DALDARA == 11) & (A10==0) & (CloseDn), STOCK, IF ((DALDARA == 12) & (A11==0) & (CloseDn), STOCK, IF ((DALDARA == 13) & (A12==0) & (CloseDn), STOCK, IF ((DALDARA == 14) & (A13==0) & (CloseDn), STOCK, IF ((DALDARA == 15) & (A14==0) & (CloseDn), STOCK, IF ((DALDARA == 16) & (A15==0) & (CloseDn), STOCK, IF ((DALDARA == 17) & (A16==0) & (CloseDn), STOCK, IF ((DALDARA == 18) & (A17==0) & (CloseDn), STOCK, IF ((DALDARA == 19) & (A18==0) & (CloseDn), STOCK, IF ((DALDARA == 20) & (A19==0) & (CloseDn), STOCK, IF ((DALDARA == 21) & (A20==0) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// AA3 and AA4 reverse the weak test of AA1 and AA2: Total no lower than on the prior bar, or the
// chosen flag equal to 1.
FormulaData AA3 = IF ((DALDARA == 1) & Total>=REF(Total,1) & (Closeup), STOCK, IF ((DALDARA == 2) & (A1==1) & (Closeup), STOCK, IF ((DALDARA == 3) & (A2==1) & (Closeup), STOCK, IF ((DALDARA == 4) & (A3==1) & (Closeup), STOCK, IF ((DALDARA == 5) & (A4==1) & (Closeup), STOCK, IF ((DALDARA == 6) & (A5==1) & (Closeup), STOCK, IF ((DALDARA == 7) & (A6==1) & (Closeup), STOCK, IF ((DALDARA == 8) & (A7==1) & (Closeup), STOCK, IF ((DALDARA == 9) & (A8==1) & (Closeup), STOCK, IF ((DALDARA == 10) & (A9==1) & (Closeup), STOCK, IF ((DALDARA == 11) & (A10==1) & (Closeup), STOCK, IF ((DALDARA == 12) & (A11==1) & (Closeup), STOCK, IF ((DALDARA == 13) & (A12==1) & (Closeup), STOCK, IF ((DALDARA == 14) & (A13==1) & (Closeup), STOCK, IF ((DALDARA == 15) & (A14==1) & (Closeup), STOCK, IF ((DALDARA == 16) & (A15==1) & (Closeup), STOCK, IF ((DALDARA == 17) & (A16==1) & (Closeup), STOCK, IF ((DALDARA == 18) & (A17==1) & (Closeup), STOCK, IF ((DALDARA == 19) & (A18==1) & (Closeup), STOCK, IF ((DALDARA == 20) & (A19==1) & (Closeup), STOCK, IF ((DALDARA == 21) & (A20==1) & (Closeup), STOCK, double.NaN)))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA4 = IF ((DALDARA == 1) & Total>=REF(Total,1) & (CloseDn), STOCK, IF ((DALDARA == 2) & (A1==1) & (CloseDn), STOCK, IF ((DALDARA == 3) & (A2==1) & (CloseDn), STOCK, IF ((DALDARA == 4) & (A3==1) & (CloseDn), STOCK, IF ((DALDARA == 5) & (A4==1) & (CloseDn), STOCK, IF ((DALDARA == 6) & (A5==1) & (CloseDn), STOCK, IF ((DALDARA == 7) & (A6==1) & (CloseDn), STOCK, IF ((DALDARA == 8) & (A7==1) & (CloseDn), STOCK, IF ((DALDARA == 9) & (A8==1) & (CloseDn), STOCK, IF ((DALDARA == 10) & (A9==1) & (CloseDn), STOCK, IF ((DALDARA == 11) & (A10==1) & (CloseDn), STOCK, IF ((DALDARA == 12) & (A11==1) & (CloseDn), STOCK, IF ((DALDARA == 13) & (A12==1) & (CloseDn), STOCK, IF ((DALDARA == 14) & (A13==1) & (CloseDn), STOCK, IF ((DALDARA == 15) & (A14==1) & (CloseDn), STOCK, IF ((DALDARA == 16) & (A15==1) & (CloseDn), STOCK, IF ((DALDARA == 17) & (A16==1) & (CloseDn), STOCK, IF ((DALDARA == 18) & (A17==1) & (CloseDn), STOCK, IF ((DALDARA == 19) & (A18==1) & (CloseDn), STOCK, IF ((DALDARA == 20) & (A19==1) & (CloseDn), STOCK, IF ((DALDARA == 21) & (A20==1) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 colours the bar by where the close sits against the pivot band PLmn to PLmx. A close
// exactly on PLmn, below PLmx, is gold.
FormulaData AA5 = IF ((DALDARA == 22) & CLOSE<PLmn & (Closeup), STOCK, double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

// When DD equals DD1, PLmn equals PLmx and the gold zone is empty, so every mode 22 bar is red or
// blue.
FormulaData AA6 = IF ((DALDARA == 22) & CLOSE<PLmn & ( CloseDn), STOCK, double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// A close exactly on PLmx falls in this blue zone, not in gold.
FormulaData AA7 = IF ((DALDARA == 22) & CLOSE>=PLmx & ( Closeup), STOCK, double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA8 = IF ((DALDARA == 22) & CLOSE>=PLmx & ( CloseDn), STOCK, double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// The gold zone is half-open, from PLmn inclusive up to PLmx exclusive, so the three zones do not
// overlap.
FormulaData AA9 = IF ((DALDARA == 22) & CLOSE>=PLmn & CLOSE<PLmx & ( Closeup), STOCK, double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA10 = IF ((DALDARA == 22) & CLOSE>=PLmn & CLOSE<PLmx & ( CloseDn), STOCK, double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 23 applies the same zone rule against the Tenkan/Kijun band MnTK to MxTK. A close exactly on
// MnTK, below MxTK, is gold.
FormulaData AA11 = IF ((DALDARA == 23) & CLOSE<MnTK & ( Closeup), STOCK, double.NaN);
// MnTK equals MxTK when Tenkan equals Kijun, and then no mode 23 bar is gold.
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA12 = IF ((DALDARA == 23) & CLOSE<MnTK & ( CloseDn), STOCK, double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// As in mode 22, a close exactly on MxTK is blue.
FormulaData AA13 = IF ((DALDARA == 23) & CLOSE>=MxTK & ( Closeup), STOCK, double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA14 = IF ((DALDARA == 23) & CLOSE>=MxTK & ( CloseDn), STOCK, double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

FormulaData AA15 = IF ((DALDARA == 23) & CLOSE>=MnTK & CLOSE<MxTK & ( Closeup), STOCK, double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA16 = IF ((DALDARA == 23) & CLOSE>=MnTK & CLOSE<MxTK & ( CloseDn), STOCK, double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");    


    
            // The AA series carry STOCK or NaN only for colouring, so their value text is hidden.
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
            


            // Only the series in this array reach the returned package; the rest serve only as
            // inputs to these.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CENT, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, H1TR1, H1TR11, HTR21, HTR31, HTR41, HTR51, DD, DD1, WD, H21, H31,
                                      AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// Display name of this formula in the Trade Ideas UI
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        /// <summary>
        /// Description of this formula for the end user
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
