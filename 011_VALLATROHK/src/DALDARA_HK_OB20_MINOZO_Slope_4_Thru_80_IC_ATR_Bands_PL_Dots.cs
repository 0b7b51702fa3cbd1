/*
 * Overlays one price chart with ATR-scaled bands around a twice-smoothed typical-price average,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them, and a
 * short typical-price pair whose gap is filled by direction. Its main output is bar recolouring:
 * the DALDARA parameter picks one of 23 rules, based on how many of 20 EMAs are rising, on one
 * EMA's slope, or on where the close sits against the DD/DD1 band or the Tenkan/Kijun pair, and
 * each rule also splits bars by up or down close. The constructor registers the parameters, and
 * Run builds every series top to bottom, later ones reading earlier ones, then returns the plotted
 * subset in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Period of the typical-price average behind MID, so every band line moves with it.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window, in bars, for the highest high and lowest low whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun's high/low midpoint; it also sets the shift of both Senkou lines and of
        /// Chikou, and twice its value is SenkouB's window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 turns every Chikou value into NaN, and any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule: 1 uses Total, 2 to 21 use one slope flag, 22 uses the
        /// DD/DD1 band and 23 the Tenkan/Kijun pair; at 0, which the registered range allows, no AA
        /// series shows any bar.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers seven inputs; the three numbers in each call read as the default and then the
        /// lower and upper limits, e.g. BBN 60 within 10 to 100, and DALDARA 2 within 0 to 23.
        /// </summary>
        public DALDARA_HK_OB20_MINOZO_Slope_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Standard);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Standard);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Standard);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Standard);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Standard);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Standard);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Standard);
        }
        /// <summary>
        /// Builds all series anew on each call; only the series named in the returned array come
        /// back in the package, so intermediates such as MID, BASE, Total and the Mn/Mx pairs feed
        /// other series without being returned themselves.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so that H, L, C and the other price inputs below
            // refer to this provider's bars.
            DataProvider = DP;
            //Start commentary code here   

/*           
           Clouds

*/

//BART Bands


            FormulaData MID= (REF(MA((H+L+C)/3,BBN),1));
                MID.Name = ("MID");
                MID.SetAttrs("Width3,ColorBlue");
            // BASE averages MID over a further fixed 60 bars, while MID is the typical price
            // (H+L+C)/3 averaged over BBN bars and taken from the previous bar, so the band centre
            // never uses the current bar's prices.
            FormulaData BASE = (MA(MID,60));
                BASE.Name = ("Base");
            FormulaData A = ( 1 * ATR(10));
                A.Name = ("A");
            // TR is the 60-bar mean of the 10-bar ATR held in A, and is the single width unit for
            // all eight bands.
            FormulaData TR =(MA(A,60));
            TR.Name = ("TR");
            // Bands sit at BASE plus or minus 1.618, 2.618, 4.25 and 6.85 times TR; with BASE 100
            // and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the LB lines
            // mirror them below 100.
            FormulaData UB4 = (BASE+6.85*TR);
                UB4.Name = ("UB4");
                UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4,false);
            FormulaData UB3 = (BASE+4.25*TR);
                UB3.Name = ("UB3");
                UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3,false);
            FormulaData UB2 = (BASE+2.618*TR);
                UB2.Name = ("UB2");
                UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2,false);
            FormulaData UB1 = (BASE+1.618*TR);
                UB1.Name = ("UB1");
                UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1,false);
            // Cen repeats BASE as its own plotted series so it can carry its own name and style;
            // BASE itself is not in the returned array.
            FormulaData Cen= BASE.Clone();
                Cen.Name = ("Cen");
                Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen,false);
            FormulaData LB1 = (BASE-1.618*TR);
                LB1.Name = ("LB1");
                LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1,false);
            FormulaData  LB2 = (BASE-2.618*TR);
                LB2.Name = ("LB2");
                LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2,false);
            FormulaData  LB3 = (BASE-4.25*TR);
                LB3.Name = ("LB3");
                LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3,false);
            FormulaData  LB4 = (BASE-6.85*TR);
                LB4.Name = ("LB4");
                LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4,false);

 //DOTS
            FormulaData TENKAN=((HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2);
            TENKAN.Name = ("Tenkan");
            TENKAN.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // window; with highs up to 110 and lows down to 100 in the window, the line is 105.
            FormulaData KIJUN=((HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2);
            KIJUN.Name = ("Kijun");
            KIJUN.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is non-zero, Chikou takes the close through REF with a negative
            // offset of KIJUNPERIOD, the opposite direction to the positive offsets used for the
            // Senkou lines.
            FormulaData CHIKOU=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
            CHIKOU.Name = ("Chikou");
            CHIKOU.SetAttrs("ColorBlack");
                // MnTK and MxTK are the lower and upper of Tenkan and Kijun at each bar; the cloud
                // fills and DALDARA 23 use them as the edges of the Tenkan/Kijun pair.
                FormulaData MnTK=MIN(TENKAN,KIJUN);
                MnTK.Name="MnTK";
                FormulaData MxTK=MAX(TENKAN,KIJUN);
                MxTK.Name="MxTK";
                FormulaData BLTK = (TENKAN>=KIJUN);
                BLTK.Name="BLTK";
                FormulaData BRTK = (TENKAN<KIJUN);
                BRTK.Name="BRTK";
            // A positive REF offset reads past values, so with KIJUNPERIOD 26 the SenkouA at a bar
            // is the Tenkan/Kijun average of 26 bars earlier.
            FormulaData SenkouA=REF(((TENKAN+KIJUN)/2),KIJUNPERIOD);
                SenkouA.Name="SenkouA";
                SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over 2*KIJUNPERIOD bars, 52 at the default, then
            // shifts it by the same KIJUNPERIOD as SenkouA.
            FormulaData SenkouB =REF(((HHV(H,(2*KIJUNPERIOD))+LLV(L,(2*KIJUNPERIOD)))/2),KIJUNPERIOD);
                SenkouB.Name="SenkouB";
                SenkouB.SetAttrs("Colorred");
                // MnSAB and MxSAB are the cloud's lower and upper edges, whichever Senkou line is
                // on top.
                FormulaData MnSAB=MIN(SenkouA,SenkouB);
                MnSAB.Name="MnSAB";
                FormulaData MxSAB=MAX(SenkouA,SenkouB);
                MxSAB.Name="MxSAB";
                FormulaData BLSAB=(SenkouA>=SenkouB);
                BLSAB.Name="BLSAB";
                FormulaData BRSAB=(SenkouA<SenkouB);
                BRSAB.Name="BRSAB";



// GT1 holds only when both Tenkan and Kijun are above the whole cloud: with Tenkan 105, Kijun 102,
// SenkouA 100 and SenkouB 98, MnTK 102 exceeds MxSAB 100, so FL1 fills between 102 and 100; LT1 is
// the mirror case below the cloud.
FormulaData GT1 =((MnTK>MxSAB));
FormulaData LT1 =((MxTK<MnSAB));
// Both comparisons in each pair are strict, so when the Senkou lines are equal, or Tenkan equals
// Kijun, neither condition of that pair holds and the bar gets no fill from it.
FormulaData GT2 =((SenkouA>SenkouB));
FormulaData LT2 =((SenkouB>SenkouA));
FormulaData GT3 =((TENKAN>KIJUN));
FormulaData LT3 =((KIJUN>TENKAN));
// Each FILLRGN shades between its two series on bars where its condition holds; FL1 and FL2 mark
// the pair clear of the cloud, FL3 and FL4 the cloud by which Senkou line leads, FL5 and FL6 the
// Tenkan/Kijun gap.
FormulaData FL1= FILLRGN(GT1,MnTK,MxSAB); FL1.SetAttrs("Brush#307FFF00");
FormulaData FL2= FILLRGN(LT1,MxTK,MnSAB); FL2.SetAttrs("Brush#30F4A460");
FormulaData FL3= FILLRGN(GT2,SenkouA,SenkouB); FL3.SetAttrs("Brush#300000FF");
FormulaData FL4= FILLRGN(LT2,SenkouA,SenkouB); FL4.SetAttrs("Brush#30FF0000");
FormulaData FL5= FILLRGN(GT3,TENKAN,KIJUN);FL5.SetAttrs("Brush#3500FFFF");
FormulaData FL6= FILLRGN(LT3,TENKAN,KIJUN);FL6.SetAttrs("Brush#30FF00FF");

 // The five lines stay in the package with their text turned off, as with the band lines above.
 SETTEXTVISIBLE(TENKAN,false); 
 SETTEXTVISIBLE(KIJUN,false); 
 SETTEXTVISIBLE(CHIKOU,false); 
 SETTEXTVISIBLE(SenkouA,false); 
 SETTEXTVISIBLE(SenkouB,false); 



//DD1

// 3MA with 1 delay
    FormulaData DD= REF(MA((H+L+C)/3,3),1);  DD.Name ="DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
    // DD is the 3-bar typical-price average taken from the previous bar, and DD1 delays it one bar
    // more, so the gap between them is DD's one-bar change.
    FormulaData DD1 = REF(DD,1);           DD1.Name ="DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
  
    
    // WD is a slower 15-bar version of DD with the same one-bar delay.
    FormulaData WD=REF(MA((H+L+C)/3,15),1);WD.Name="WD";
        WD.SetAttrs("Width3,ColorRed");
    // PLmx and PLmn bound the band between DD and DD1 and are used only by the DALDARA 22 colouring.
    FormulaData   PLmx = MAX(DD,DD1);    PLmx.Name="PLmx"; 
    FormulaData   PLmn = MIN(DD,DD1);    PLmn.Name="PLmn"; 
    SETTEXTVISIBLE(DD,false);
    SETTEXTVISIBLE(DD1,false);   
    SETTEXTVISIBLE(WD,false);   
    // CLPL1 fills while DD is above DD1 and CLPL2 while it is below; on a bar where they are equal
    // neither fills.
    FormulaData CLPL1 = FILLRGN(DD>DD1,DD,DD1);   CLPL1.SetAttrs("Brush#5000FF00");
    FormulaData CLPL2 = FILLRGN(DD<DD1,DD,DD1);   CLPL2.SetAttrs("Brush#80008000");



//sumSLope
FormulaData EMA1= EMA(C,4);   EMA1.Name ="EMA1"; 
// The ladder runs EMA n with period 4n, from 4 up to 80, for example EMA7 uses 28 bars; each SLOPE
// n is ROR of its EMA with argument 2, and only its sign is used below.
FormulaData SLOPE1 = ROR(EMA1,2);    SLOPE1.Name ="SLOPE1";
FormulaData EMA2= EMA(C,8);   EMA2.Name ="EMA2";
FormulaData SLOPE2 = ROR(EMA2,2);    SLOPE2.Name ="SLOPE2";
FormulaData EMA3= EMA(C,12);   EMA3.Name ="EMA3";
FormulaData SLOPE3 = ROR(EMA3,2);    SLOPE3.Name ="SLOPE3";
FormulaData EMA4= EMA(C,16);   EMA4.Name ="EMA4";
FormulaData SLOPE4 = ROR(EMA4,2);    SLOPE4.Name ="SLOPE4";
FormulaData EMA5= EMA(C,20);   EMA5.Name ="EMA5";
FormulaData SLOPE5 = ROR(EMA5,2);    SLOPE5.Name ="SLOPE5";
FormulaData EMA6= EMA(C,24);   EMA6.Name ="EMA6";
FormulaData SLOPE6 = ROR(EMA6,2);    SLOPE6.Name ="SLOPE6";
FormulaData EMA7= EMA(C,28);   EMA7.Name ="EMA7";
FormulaData SLOPE7 = ROR(EMA7,2);    SLOPE7.Name ="SLOPE7";
FormulaData EMA8= EMA(C,32);   EMA8.Name ="EMA8";
FormulaData SLOPE8 = ROR(EMA8,2);    SLOPE8.Name ="SLOPE8";
FormulaData EMA9= EMA(C,36);   EMA9.Name ="EMA9";
FormulaData SLOPE9 = ROR(EMA9,2);    SLOPE9.Name ="SLOPE9";
FormulaData EMA10= EMA(C,40);  EMA10.Name ="EMA10";
FormulaData SLOPE10 = ROR(EMA10,2);   SLOPE10.Name ="SLOPE10";
FormulaData EMA11= EMA(C,44);  EMA11.Name ="EMA11";
FormulaData SLOPE11 = ROR(EMA11,2);   SLOPE11.Name ="SLOPE11";
FormulaData EMA12= EMA(C,48);  EMA12.Name ="EMA12";
FormulaData SLOPE12 = ROR(EMA12,2);   SLOPE12.Name ="SLOPE12";
FormulaData EMA13= EMA(C,52);  EMA13.Name ="EMA13";
FormulaData SLOPE13 = ROR(EMA13,2);   SLOPE13.Name ="SLOPE13";
FormulaData EMA14= EMA(C,56);  EMA14.Name ="EMA14";
FormulaData SLOPE14 = ROR(EMA14,2);   SLOPE14.Name ="SLOPE14";
FormulaData EMA15= EMA(C,60);  EMA15.Name ="EMA15";
FormulaData SLOPE15 = ROR(EMA15,2);   SLOPE15.Name ="SLOPE15";
FormulaData EMA16= EMA(C,64);  EMA16.Name ="EMA16";
FormulaData SLOPE16 = ROR(EMA16,2);   SLOPE16.Name ="SLOPE16";
FormulaData EMA17= EMA(C,68);  EMA17.Name ="EMA17";
FormulaData SLOPE17 = ROR(EMA17,2);   SLOPE17.Name ="SLOPE17";
FormulaData EMA18= EMA(C,72);  EMA18.Name ="EMA18";
FormulaData SLOPE18 = ROR(EMA18,2);   SLOPE18.Name ="SLOPE18";
FormulaData EMA19= EMA(C,76);  EMA19.Name ="EMA19";
FormulaData SLOPE19 = ROR(EMA19,2);   SLOPE19.Name ="SLOPE19";
FormulaData EMA20= EMA(C,80);  EMA20.Name ="EMA20";
FormulaData SLOPE20 = ROR(EMA20,2);   SLOPE20.Name ="SLOPE20";

       // Each flag is 1 when its slope is zero or positive and 0 when negative, so a flat EMA
       // counts as rising; flag A n tracks EMA n, period 4n.
       FormulaData A1= IF(SLOPE1>=0,1,0); A1.Name ="A1";
       FormulaData A2= IF(SLOPE2>=0,1,0); A2.Name ="A2";
       FormulaData A3= IF(SLOPE3>=0,1,0);  A3.Name ="A3";
       FormulaData A4= IF(SLOPE4>=0,1,0);   A4.Name ="A4";
       FormulaData A5= IF(SLOPE5>=0,1,0);   A5.Name ="A5";
       FormulaData A6= IF(SLOPE6>=0,1,0);   A6.Name ="A6";
       FormulaData A7= IF(SLOPE7>=0,1,0);   A7.Name ="A7";
       FormulaData A8= IF(SLOPE8>=0,1,0);   A8.Name ="A8";
       FormulaData A9= IF(SLOPE9>=0,1,0);  A9.Name ="A9";
       FormulaData A10= IF(SLOPE10>=0,1,0);  A10.Name ="A10";
       FormulaData A11= IF(SLOPE11>=0,1,0);  A11.Name ="A11";
       FormulaData A12= IF(SLOPE12>=0,1,0);  A12.Name ="A12";
       FormulaData A13= IF(SLOPE13>=0,1,0);   A13.Name ="A13";
       FormulaData A14= IF(SLOPE14>=0,1,0);    A14.Name ="A14";
       FormulaData A15= IF(SLOPE15>=0,1,0);     A15.Name ="A15";
       FormulaData A16= IF(SLOPE16>=0,1,0);     A16.Name ="A16";
       FormulaData A17= IF(SLOPE17>=0,1,0);      A17.Name ="A17";
       FormulaData A18= IF(SLOPE18>=0,1,0);       A18.Name ="A18";
       FormulaData A19= IF(SLOPE19>=0,1,0);      A19.Name ="A19";
       FormulaData A20= IF(SLOPE20>=0,1,0);      A20.Name ="A20";

       // Counts how many of the 20 EMAs have a non-negative 2-bar rate of change, so the range is
       // 0 to 20. Changing the number of EMA lines changes this upper bound and the meaning of
       // Total in DALDARA mode 1.
       FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
        Total.Name = ("Total");
        Total.SetAttrs("Width3,ColorBlack");
       // TotalA smooths Total with a 5-bar mean.
       FormulaData TotalA= MA(Total,5);
        TotalA.Name = ("TotalA");
        TotalA.SetAttrs("Width3,ColorRed");


// Close up, close Dn
       FormulaData Closeup = CLOSE >= REF(CLOSE,1);  Closeup.Name ="Closeup";
       // CloseDn is the exact opposite of Closeup, so a bar whose close equals the previous close
       // counts as up, and each colouring rule below puts a bar in at most one of its up or down
       // series.
       FormulaData CloseDn = CLOSE < REF(CLOSE,1);   CloseDn.Name ="CloseDn";

// Colouring mode for DALDARA 1–21. DALDARA 1 compares Total with the previous bar, and DALDARA 2–21 test one
// slope flag (DALDARA n uses A(n-1)). AA1 to AA4 split each mode by slope state and by whether the
// close rose or fell, so at most one of them is non-NaN per bar. Any other DALDARA value leaves all
// four NaN and the bars are not recoloured by them.
FormulaData AA1= IF(DALDARA == 1 & (Total)<REF((Total),1) & Closeup,STOCK,
                 IF(DALDARA == 2 & (A1)==0 & Closeup,STOCK,
                 IF(DALDARA == 3 & (A2) ==0 & Closeup,STOCK,
                 IF(DALDARA == 4 & (A3) ==0 & Closeup,STOCK,
                 IF(DALDARA == 5 & (A4) ==0 & Closeup,STOCK,
                 IF(DALDARA == 6 & (A5) ==0 & Closeup,STOCK,
                 IF(DALDARA == 7 & (A6) ==0 & Closeup,STOCK,
                 IF(DALDARA == 8 & (A7) ==0 & Closeup,STOCK,
                 IF(DALDARA == 9 & (A8) ==0 & Closeup,STOCK,
                 IF(DALDARA == 10 & (A9) ==0 & Closeup,STOCK,
                 IF(DALDARA == 11 & (A10) ==0 & Closeup,STOCK,
                 IF(DALDARA == 12 & (A11) ==0 & Closeup,STOCK,
                 IF(DALDARA == 13 & (A12) ==0 & Closeup,STOCK,
                 IF(DALDARA == 14 & (A13) ==0 & Closeup,STOCK,
                 IF(DALDARA == 15 & (A14) ==0 & Closeup,STOCK,
                 IF(DALDARA == 16 & (A15) ==0 & Closeup,STOCK,
                 IF(DALDARA == 17 & (A16) ==0 & Closeup,STOCK,
                 IF(DALDARA == 18 & (A17) ==0 & Closeup,STOCK,
                 IF(DALDARA == 19 & (A18) ==0 & Closeup,STOCK,
                 IF(DALDARA == 20 & (A19) ==0 & Closeup,STOCK,
                 IF(DALDARA == 21 & (A20) ==0 & Closeup,STOCK,double.NaN))))))))))))))))))))); 
	// AA1 shows bars where the chosen slope measure weakened, that is Total fell in mode 1 or the
	// tested flag is 0 in modes 2 to 21, and the close rose; AA2 is the same with a falling close.
	AA1.Name="AA1"; 
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// For example, with DALDARA 5 the tested flag is A4, from the 16-bar EMA; if SLOPE4 is negative
// then A4 is 0, and a close below the previous one puts the bar in AA2 rather than AA1.
FormulaData  AA2 = IF(DALDARA == 1 & (Total)<REF((Total),1) & CloseDn,STOCK,
               IF(DALDARA == 2 & (A1) ==0 & CloseDn,STOCK,
               IF(DALDARA == 3 & (A2) ==0 & CloseDn,STOCK,
               IF(DALDARA == 4 & (A3) ==0 & CloseDn,STOCK,
               IF(DALDARA == 5 & (A4) ==0 & CloseDn,STOCK,
               IF(DALDARA == 6 & (A5) ==0 & CloseDn,STOCK,
               IF(DALDARA == 7 & (A6) ==0 & CloseDn,STOCK,
               IF(DALDARA == 8 & (A7) ==0 & CloseDn,STOCK,
               IF(DALDARA == 9 & (A8) ==0 & CloseDn,STOCK,
               IF(DALDARA == 10 & (A9) ==0 & CloseDn,STOCK,
               IF(DALDARA == 11 & (A10) ==0 & CloseDn,STOCK,
               IF(DALDARA == 12 & (A11) ==0 & CloseDn,STOCK,
               IF(DALDARA == 13 & (A12) ==0 & CloseDn,STOCK,
               IF(DALDARA == 14 & (A13) ==0 & CloseDn,STOCK,
               IF(DALDARA == 15 & (A14) ==0 & CloseDn,STOCK,
               IF(DALDARA == 16 & (A15) ==0 & CloseDn,STOCK,
               IF(DALDARA == 17 & (A16) ==0 & CloseDn,STOCK,
               IF(DALDARA == 18 & (A17) ==0 & CloseDn,STOCK,
               IF(DALDARA == 19 & (A18) ==0 & CloseDn,STOCK,
               IF(DALDARA == 20 & (A19) ==0 & CloseDn,STOCK,
               IF(DALDARA == 21 & (A20) ==0 & CloseDn,STOCK,double.NaN))))))))))))))))))))); 
	AA2.Name="AA2"; 
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// AA3 and AA4 take the opposite slope state, Total equal to or above the previous bar in mode 1 or
// a flag of 1 otherwise, so in mode 1 an unchanged Total counts as strengthening.
FormulaData  AA3 = IF(DALDARA == 1 & (Total)>=REF((Total),1) & Closeup,STOCK,
	           IF(DALDARA == 2 & (A1) ==1 & Closeup,STOCK,
	           IF(DALDARA == 3 & (A2) ==1 & Closeup,STOCK,
	           IF(DALDARA == 4 & (A3) ==1 & Closeup,STOCK,
	           IF(DALDARA == 5 & (A4) ==1 & Closeup,STOCK,
	           IF(DALDARA == 6 & (A5) ==1 & Closeup,STOCK,
	           IF(DALDARA == 7 & (A6) ==1 & Closeup,STOCK,
	           IF(DALDARA == 8 & (A7) ==1 & Closeup,STOCK,
	           IF(DALDARA == 9 & (A8) ==1 & Closeup,STOCK,
	           IF(DALDARA == 10 & (A9) ==1 & Closeup,STOCK,
	           IF(DALDARA == 11 & (A10) ==1 & Closeup,STOCK,
	           IF(DALDARA == 12 & (A11) ==1 & Closeup,STOCK,
	           IF(DALDARA == 13 & (A12) ==1 & Closeup,STOCK,
	           IF(DALDARA == 14 & (A13) ==1 & Closeup,STOCK,
	           IF(DALDARA == 15 & (A14) ==1 & Closeup,STOCK,
	           IF(DALDARA == 16 & (A15) ==1 & Closeup,STOCK,
	           IF(DALDARA == 17 & (A16) ==1 & Closeup,STOCK,
	           IF(DALDARA == 18 & (A17) ==1 & Closeup,STOCK,
	           IF(DALDARA == 19 & (A18) ==1 & Closeup,STOCK,
	           IF(DALDARA == 20 & (A19) ==1 & Closeup,STOCK,
	           IF(DALDARA == 21 & (A20) ==1 & Closeup,STOCK,double.NaN))))))))))))))))))))); 
	AA3.Name="AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData  AA4 = IF(DALDARA == 1 & (Total)>=REF((Total),1) & CloseDn,STOCK,
               IF(DALDARA == 2 & (A1) ==1 & CloseDn,STOCK,
               IF(DALDARA == 3 & (A2) ==1 & CloseDn,STOCK,
               IF(DALDARA == 4 & (A3) ==1 & CloseDn,STOCK,
               IF(DALDARA == 5 & (A4) ==1 & CloseDn,STOCK,
               IF(DALDARA == 6 & (A5) ==1 & CloseDn,STOCK,
               IF(DALDARA == 7 & (A6) ==1 & CloseDn,STOCK,
               IF(DALDARA == 8 & (A7) ==1 & CloseDn,STOCK,
               IF(DALDARA == 9 & (A8) ==1 & CloseDn,STOCK,
               IF(DALDARA == 10 & (A9) ==1 & CloseDn,STOCK,
               IF(DALDARA == 11 & (A10) ==1 & CloseDn,STOCK,
               IF(DALDARA == 12 & (A11) ==1 & CloseDn,STOCK,
               IF(DALDARA == 13 & (A12) ==1 & CloseDn,STOCK,
               IF(DALDARA == 14 & (A13) ==1 & CloseDn,STOCK,
               IF(DALDARA == 15 & (A14) ==1 & CloseDn,STOCK,
               IF(DALDARA == 16 & (A15) ==1 & CloseDn,STOCK,
               IF(DALDARA == 17 & (A16) ==1 & CloseDn,STOCK,
               IF(DALDARA == 18 & (A17) ==1 & CloseDn,STOCK,
               IF(DALDARA == 19 & (A18) ==1 & CloseDn,STOCK,
               IF(DALDARA == 20 & (A19) ==1 & CloseDn,STOCK,
               IF(DALDARA == 21 & (A20) ==1 & CloseDn,STOCK,double.NaN))))))))))))))))))))); 
	AA4.Name="AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 places the close against the band between DD and its one-bar delay. Ties at PLmn match
// AA9, which uses >= PLmn.
FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup,STOCK,double.NaN); 
	AA5.Name="AA5"; 
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn,STOCK,double.NaN); 
	AA6.Name="AA6"; 
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup,STOCK,double.NaN); 
	AA7.Name="AA7"; 
	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN); 
	AA8.Name="AA8"; 
	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// When DD equals DD1, PLmn equals PLmx and the gold condition cannot hold, so such bars are only
// red or blue.
FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN); 
	AA9.Name="AA9"; 
	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN); 
	AA10.Name="AA10"; 
	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 23 applies the same three-zone rule as DALDARA 22, but against the Tenkan/Kijun pair. A close
// exactly on MnTK, below MxTK, is gold.
FormulaData AA11 = IF(DALDARA == 23 & CLOSE <MnTK & Closeup,STOCK,double.NaN); 
	AA11.Name="AA11"; 
	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12 = IF(DALDARA == 23 & CLOSE <MnTK & CloseDn,STOCK,double.NaN); 
	AA12.Name="AA12"; 
	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13 = IF(DALDARA == 23 & CLOSE >=MxTK & Closeup,STOCK,double.NaN); 
	AA13.Name="AA13"; 
	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF(DALDARA == 23 & CLOSE >=MxTK & CloseDn,STOCK,double.NaN); 
	AA14.Name="AA14"; 
	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// If Tenkan equals Kijun the gold zone is empty, as in mode 22.
FormulaData AA15 = IF(DALDARA == 23 & CLOSE >=MnTK & CLOSE <MxTK & Closeup,STOCK,double.NaN); 
	AA15.Name="AA15"; 
	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF(DALDARA == 23 & CLOSE >=MnTK & CLOSE <MxTK & CloseDn,STOCK,double.NaN); 
	AA16.Name="AA16"; 
	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// All sixteen colouring series are returned with their text turned off.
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

            //End commentary code here
            return new  FormulaPackage( new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,TENKAN,KIJUN,CHIKOU,SenkouA,SenkouB,FL1,FL2,FL3,FL4,FL5,FL6,DD,DD1,WD,CLPL1,CLPL2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
       }
        /// <summary>
        /// The long name returned is Clouds, not the class name.
        /// </summary>
        public override string LongName => ("Clouds");
        public override string Description => ("");
    } // End Class

} // End Namespace
