/*
 * Builds one chart overlay from high, low and close: bands scaled by average true range around a
 * twice-smoothed typical-price average, Ichimoku lines with shaded regions, a short moving-average
 * ribbon, and sixteen bar-colouring series. The constructor registers the settings, and Run reads
 * its settings from the public fields. Run builds every series in order, because later series are
 * made from earlier ones. Twenty DI oscillators feed 0/1 flags, and the flags feed Total. Total,
 * the ribbon and Tenkan/Kijun then feed AA1 to AA16, and the DALDARA mode decides which of these
 * can show. Only the series listed in the returned FormulaPackage are handed back.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using JalveVel.Edge;

namespace VALLATRO.HK
{    
 	[UserCategory("HK")]

    public class DALDARA_HK_OB20_DI_Osc_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
	    /// <summary>
	    /// Run reads these as its settings. BBN is the length of the typical-price average.
	    /// TENKANPERIOD and KIJUNPERIOD are the Ichimoku window lengths, CHIKOU_PLT switches Chikou
	    /// on or off, and DALDARA selects the bar-colouring mode.
	    /// </summary>
	    public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;


        public DALDARA_HK_OB20_DI_Osc_4_Thru_80_IC_ATR_Bands_PL_Dots()
            : base()
        {
  			// Default parameter values
            AddParam("BBN","60","10","100",""); 
            AddParam("P1","1",".8","3",""); 
            AddParam("P2","2","1.8","4",""); 

            AddParam("TenkanPeriod", "9", "0", "100","");
            AddParam("KijunPeriod", "26", "0", "100","");
            // Run checks this only against zero: 0 makes Chikou NaN on every bar, and any other
            // value plots it.
            AddParam("Chikou_Plt", "0", "0", "1", "");

            // The 0 to 23 span here matches the modes Run handles: 1 to 21 use the DI flags, 22
            // and 23 use price zones, and 0 colours no bar.
            AddParam("DALDARA", "2", "0", "23","");
        }

		public override string LongName
        {
            get 
            {
                return "Clouds";
            }
        }

        public override string Description
        {
            get 
            { 
                return "";
            }
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is set before any series below is built.
            base.DataProvider = DP;

            //ATR BANDS
FormulaData BBmid = REF(MA((H+L+C)/3,BBN),1);
       // BBmid is the BBN-bar (default 60) mean of (H+L+C)/3, taken from the prior bar. It is an
       // input to BBave and is not handed back itself.
       BBmid.Name="MID";
       BBmid.SetAttrs("Width3,ColorBlue");
 
// BBave smooths BBmid a second time over a fixed 60 bars, so the band centre lags price by a wide
// margin.
FormulaData BBave = MA(BBmid,60);
       BBave.Name="Base";
 

FormulaData Ca = 1*ATR(10);
       Ca.Name="A";
 
// BBcalc, the 60-bar mean of the 10-bar ATR, is the width unit that every band multiplies.
FormulaData BBcalc = MA(Ca, 60);
       BBcalc.Name="TR";
 

// The bands sit at ±1.618, 2.618, 4.25 and 6.85 units around BBave. Example: with BBave 100 and
// BBcalc 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror
// these.
FormulaData BB4up = BBave + 6.85*BBcalc;  
       BB4up.Name="UB4";
 
       BB4up.SetAttrs("width2,colorGray");
       SETTEXTVISIBLE(BB4up,false);
FormulaData BB3up = BBave + 4.25*BBcalc;  
       BB3up.Name="UB3";
 
       BB3up.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(BB3up,false);
FormulaData BB2up = BBave + 2.618*BBcalc;  
       BB2up.Name="UB2";
 
       BB2up.SetAttrs("width2,ColorGray");
       SETTEXTVISIBLE(BB2up,false);
FormulaData BB1up = BBave + 1.618*BBcalc;  
       BB1up.Name="UB1";
 
       BB1up.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(BB1up,false);
// BBcen is the band centre that is handed back. Its Name and attributes are set on BBcen rather
// than on BBave.
FormulaData BBcen = BBave.Clone();  
       BBcen.Name="Cen";
 
       BBcen.SetAttrs("Width3,ColorBlue");
       SETTEXTVISIBLE(BBcen,false);
FormulaData BB1dn = BBave - 1.618*BBcalc;  
       BB1dn.Name="LB1";
 
       BB1dn.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(BB1dn,false);
FormulaData BB2dn = BBave - 2.618*BBcalc;  
       BB2dn.Name="LB2";
 
       BB2dn.SetAttrs("width2,ColorGray");
       SETTEXTVISIBLE(BB2dn,false);
FormulaData BB3dn = BBave - 4.25*BBcalc;  
       BB3dn.Name="LB3";
 
       BB3dn.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(BB3dn,false);
FormulaData BB4dn = BBave - 6.85*BBcalc;  
       BB4dn.Name="LB4";
 
       BB4dn.SetAttrs("width2,ColorGray");
       SETTEXTVISIBLE(BB4dn,false);




// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a
// 9-bar high of 110 and low of 100 give 105.
FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
 Tenkan.Name="Tenkan";
 Tenkan.SetAttrs("ColorCyan");

FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
 Kijun.Name="Kijun";
 Kijun.SetAttrs("ColorMagenta");

// The offset is the negated Kijun period, the opposite direction to the positive shifts used for
// SenkouA and SenkouB below.
FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
 Chikou.Name="Chikou";
 Chikou.SetAttrs("ColorBlack");


// MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the gold zone in mode 23
// and the shading against the cloud.
FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";

FormulaData BLTK = Tenkan >= Kijun; BLTK.Name="BLTK";
FormulaData BRTK = Tenkan < Kijun; BRTK.Name="BRTK";

// SenkouA is the Tenkan/Kijun average, shifted by KIJUNPERIOD bars.
FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA";
 SenkouA.SetAttrs("colorBlue");

// SenkouB uses a window twice the Kijun length (52 bars by default) and the same KIJUNPERIOD shift
// as SenkouA.
FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB";
 SenkouB.SetAttrs("Colorred");

FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";

FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name="BLSAB";
FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name="BRSAB";

// ColorR1 shades the gap only while both Tenkan and Kijun are above the whole cloud. ColorR2
// shades the gap only while both are below it. If the lines overlap the cloud, neither is drawn.
FormulaData ColorR1 = FILLRGN(MnTK > MxSAB, MnTK,MxSAB); 
           ColorR1.SetAttrs("Brush#307FFF00");

FormulaData ColorR2 = FILLRGN(MxTK < MnSAB, MxTK,MnSAB); 
           ColorR2.SetAttrs("Brush#30F4A460");

// ColorG1 and ColorG2 fill the cloud according to which Senkou line is higher. On a bar where the
// two are equal, neither condition holds and the cloud is left unshaded.
FormulaData ColorG1 = FILLRGN(SenkouA > SenkouB, SenkouA,SenkouB); 
           ColorG1.SetAttrs("Brush#300000FF");

FormulaData ColorG2 = FILLRGN(SenkouB > SenkouA, SenkouA,SenkouB); 
           ColorG2.SetAttrs("Brush#30FF0000");

// The same rule applies between Tenkan and Kijun: a tie shades nothing.
FormulaData ColorR3 = FILLRGN(Tenkan > Kijun, Tenkan,Kijun); 
           ColorR3.SetAttrs("Brush#3500FFFF");

FormulaData ColorG3 = FILLRGN(Kijun > Tenkan, Tenkan,Kijun); 
           ColorG3.SetAttrs("Brush#30FF00FF");


SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);




//PARABOLIC

FormulaData PLave = REF(MA((H+L+C)/3,3),1);
   // PLave is the 3-bar typical-price mean from the prior bar. With PLcalc one bar further back,
   // the pair forms the ribbon that mode 22 colours against.
   PLave.Name="DD";
 
   PLave.SetAttrs("Width2,ColorDarkGreen");

FormulaData PLcalc = REF(PLave,1);
       PLcalc.Name="DD1";
 
       PLcalc.SetAttrs("Width2,ColorDarkGreen");

// PLslow is drawn only and feeds no other series.
FormulaData PLslow = REF(MA((H+L+C)/3,15),1);
   PLslow.Name="WD";
 
       PLslow.SetAttrs("Width3,ColorRed");

// PLmx and PLmn order the ribbon pair whichever way it crosses, so mode 22 can test against the
// upper and lower edges directly.
FormulaData PLmx = MAX(PLave,PLcalc); PLmx.Name="PLmx";
FormulaData PLmn = MIN(PLave,PLcalc); PLmn.Name="PLmn";


SETTEXTVISIBLE(PLave,false);
SETTEXTVISIBLE(PLcalc,false);
SETTEXTVISIBLE(PLslow,false);



// The fill condition here depends only on the ribbon's direction. When PLave equals PLcalc,
// neither fill is drawn.
FormulaData PLreg = FILLRGN(PLave > PLcalc, PLave,PLcalc); PLreg.SetAttrs("Brush#5000FF00");
FormulaData PLgrn = FILLRGN(PLave < PLcalc, PLave,PLcalc); PLgrn.SetAttrs("Brush#80008000");



//DMOSC

FormulaData DIOsc1 = PDI(HIGH,LOW,CLOSE,4)-MDI(HIGH,LOW,CLOSE,4); DIOsc1.Name="DIOsc1";
// Each oscillator from DIOsc1 through DIOsc20 is +DI minus -DI, with the period stepping by 4.
// DIOscN uses period 4*N, from 4 up to 80.
FormulaData DIOsc2 = PDI(HIGH,LOW,CLOSE,8)-MDI(HIGH,LOW,CLOSE,8); DIOsc2.Name="DIOsc2";
FormulaData DIOsc3 = PDI(HIGH,LOW,CLOSE,12)-MDI(HIGH,LOW,CLOSE,12); DIOsc3.Name="DIOsc3";
FormulaData DIOsc4 = PDI(HIGH,LOW,CLOSE,16)-MDI(HIGH,LOW,CLOSE,16); DIOsc4.Name="DIOsc4";
FormulaData DIOsc5 = PDI(HIGH,LOW,CLOSE,20)-MDI(HIGH,LOW,CLOSE,20); DIOsc5.Name="DIOsc5";
FormulaData DIOsc6 = PDI(HIGH,LOW,CLOSE,24)-MDI(HIGH,LOW,CLOSE,24); DIOsc6.Name="DIOsc6";
FormulaData DIOsc7 = PDI(HIGH,LOW,CLOSE,28)-MDI(HIGH,LOW,CLOSE,28); DIOsc7.Name="DIOsc7";
FormulaData DIOsc8 = PDI(HIGH,LOW,CLOSE,32)-MDI(HIGH,LOW,CLOSE,32); DIOsc8.Name="DIOsc8";
FormulaData DIOsc9 = PDI(HIGH,LOW,CLOSE,36)-MDI(HIGH,LOW,CLOSE,36); DIOsc9.Name="DIOsc9";
FormulaData DIOsc10 = PDI(HIGH,LOW,CLOSE,40)-MDI(HIGH,LOW,CLOSE,40); DIOsc10.Name="DIOsc10";
FormulaData DIOsc11 = PDI(HIGH,LOW,CLOSE,44)-MDI(HIGH,LOW,CLOSE,44); DIOsc11.Name="DIOsc11";
FormulaData DIOsc12 = PDI(HIGH,LOW,CLOSE,48)-MDI(HIGH,LOW,CLOSE,48); DIOsc12.Name="DIOsc12";
FormulaData DIOsc13 = PDI(HIGH,LOW,CLOSE,52)-MDI(HIGH,LOW,CLOSE,52); DIOsc13.Name="DIOsc13";
FormulaData DIOsc14 = PDI(HIGH,LOW,CLOSE,56)-MDI(HIGH,LOW,CLOSE,56); DIOsc14.Name="DIOsc14";
FormulaData DIOsc15 = PDI(HIGH,LOW,CLOSE,60)-MDI(HIGH,LOW,CLOSE,60); DIOsc15.Name="DIOsc15";
FormulaData DIOsc16 = PDI(HIGH,LOW,CLOSE,64)-MDI(HIGH,LOW,CLOSE,64); DIOsc16.Name="DIOsc16";
FormulaData DIOsc17 = PDI(HIGH,LOW,CLOSE,68)-MDI(HIGH,LOW,CLOSE,68); DIOsc17.Name="DIOsc17";
FormulaData DIOsc18 = PDI(HIGH,LOW,CLOSE,72)-MDI(HIGH,LOW,CLOSE,72); DIOsc18.Name="DIOsc18";
FormulaData DIOsc19 = PDI(HIGH,LOW,CLOSE,76)-MDI(HIGH,LOW,CLOSE,76); DIOsc19.Name="DIOsc19";
FormulaData DIOsc20 = PDI(HIGH,LOW,CLOSE,80)-MDI(HIGH,LOW,CLOSE,80); DIOsc20.Name="DIOsc20";



// Each flag is 1 when its oscillator is zero or positive, so a zero reading counts as bullish.
FormulaData A1 = IF(DIOsc1 >= 0,1,0); A1.Name="A1";
FormulaData A2 = IF(DIOsc2 >= 0,1,0); A2.Name="A2";
FormulaData A3 = IF(DIOsc3 >= 0,1,0); A3.Name="A3";
FormulaData A4 = IF(DIOsc4 >= 0,1,0); A4.Name="A4";
FormulaData A5 = IF(DIOsc5 >= 0,1,0); A5.Name="A5";
FormulaData A6 = IF(DIOsc6 >= 0,1,0); A6.Name="A6";
FormulaData A7 = IF(DIOsc7 >= 0,1,0); A7.Name="A7";
FormulaData A8 = IF(DIOsc8 >= 0,1,0); A8.Name="A8";
FormulaData A9 = IF(DIOsc9 >= 0,1,0); A9.Name="A9";
FormulaData A10 = IF(DIOsc10 >= 0,1,0); A10.Name="A10";
FormulaData A11 = IF(DIOsc11 >= 0,1,0); A11.Name="A11";
FormulaData A12 = IF(DIOsc12 >= 0,1,0); A12.Name="A12";
FormulaData A13 = IF(DIOsc13 >= 0,1,0); A13.Name="A13";
FormulaData A14 = IF(DIOsc14 >= 0,1,0); A14.Name="A14";
FormulaData A15 = IF(DIOsc15 >= 0,1,0); A15.Name="A15";
FormulaData A16 = IF(DIOsc16 >= 0,1,0); A16.Name="A16";
FormulaData A17 = IF(DIOsc17 >= 0,1,0); A17.Name="A17";
FormulaData A18 = IF(DIOsc18 >= 0,1,0); A18.Name="A18";
FormulaData A19 = IF(DIOsc19 >= 0,1,0); A19.Name="A19";
FormulaData A20 = IF(DIOsc20 >= 0,1,0); A20.Name="A20";

// Total counts how many of the twenty periods have +DI at least -DI, so it ranges from 0 to 20.
// For example, if the 12 shortest periods are non-negative and the other 8 negative, Total is 12.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total";
FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA";
       Total.SetAttrs("Width3,ColorBlack");
       TotalA.SetAttrs("Width3,ColorRed");

// Closeup and CloseDn are exact complements. On any bar where the comparison holds, one of each
// up/down pair of colouring series below can apply, and the other cannot.
FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup";
FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn";

// DALDARA picks the bar colouring mode, and these four series share the same mapping. Mode 1 compares
// Total with the previous bar. Modes 2 to 21 read a single flag A(DALDARA-1), so its period is
// 4*(DALDARA-1): mode 2 uses the 4-bar oscillator, and mode 21 uses the 80-bar one. Any other DALDARA
// value falls through to NaN, so these series colour no bar. Mode 0 therefore colours nothing at
// all.
FormulaData AA1 = IF(DALDARA == 1 & Total <REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); 
		AA1.Name="AA1"; 
		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// AA1 (above) and AA2 share the weak condition and differ only in close direction. AA1 uses a
// white brush for an up close, while AA2 fills with dark red for a down close. Example in mode 5:
// a DIOsc4 of -3 gives A4 = 0, so an up-close bar shows through AA1.
FormulaData AA2 = IF(DALDARA == 1 & Total <REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); 
		AA2.Name="AA2"; 
		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// AA3 and AA4 take the opposite condition: the chosen flag is 1, or in mode 1 Total has not
// fallen. Example in mode 1: Total going from 11 to 12 on a down close selects AA4.
FormulaData AA3 = IF(DALDARA == 1 & Total >=REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); 
		AA3.Name="AA3"; 
		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA4 = IF(DALDARA == 1 & Total >=REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); 
		AA4.Name="AA4"; 
		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Mode 22 colours against the band between the 3-bar average and its prior value. A close
// exactly on PLmn, below PLmx, is gold.
FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name="AA5"; 
		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; 
		AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name="AA7"; 
		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name="AA8"; 
		AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// When PLave equals PLcalc, PLmn equals PLmx and the gold range is empty. Every bar is then either
// red or blue. Example: PLmn 100, PLmx 102, close 101 gives gold, and close 102 gives blue.
FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name="AA9"; 
		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name="AA10"; 
		AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Mode 23 uses the same three zones, set between Tenkan and Kijun instead. A close exactly on
// MnTK, below MxTK, is gold.
FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name="AA11"; 
		AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name="AA12"; 
		AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name="AA13"; 
		AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name="AA14"; 
		AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name="AA15"; 
		AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name="AA16"; 
		AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

  

// Label text is turned off for all sixteen colouring series, as it is for the bands and lines
// above.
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
    
               

// The DI oscillators, flags and Total are not in this list. They reach the chart only through AA1
// to AA4, and MnTK/MxTK and PLmn/PLmx reach it only through the colouring and fill series built
// from them.
return new FormulaPackage(new FormulaData[]{BB4up,BB3up,BB2up,BB1up,BBcen,
                            BB1dn,BB2dn,BB3dn,BB4dn,Tenkan,Kijun,Chikou,SenkouA,SenkouB,
                            ColorR1,ColorR2,ColorG1,ColorG2,ColorR3,ColorG3,
                            PLave,PLcalc,PLslow,PLreg,PLgrn,
                             AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");

        }
    }
        
}
