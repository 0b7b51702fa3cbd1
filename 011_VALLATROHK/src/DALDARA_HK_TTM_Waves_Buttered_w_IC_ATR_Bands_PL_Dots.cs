/*
 * Builds a chart overlay and returns its lines, shaded regions and coloured bar series together in
 * one FormulaPackage. Run computes everything from the bar data in a single pass: bands around a
 * long double average, midpoint lines with shaded regions between them, short averages of the
 * typical price with shaded gaps, and bars painted by a filtered oscillator or by where the close
 * sits. The public fields supply the periods and the colouring mode, and Run reads them, so they
 * must hold their values before it is called. Each series is named and styled right after it is
 * built. Intermediate series feed the conditions but are left out of the returned array.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// All of the work happens in Run; the constructor only registers the parameters.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_TTM_Waves_Buttered_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
       /// <summary>
       /// Each field shares its name, apart from case, with a parameter registered in the
       /// constructor. Run reads BBN, the two periods, CHIKOU_PLT, N1, N2 and DALDARA.
       /// </summary>
       public double BBN;
       public double TENKANPERIOD;
       public double KIJUNPERIOD;
       public double CHIKOU_PLT;
       public double PZ1;
       public double PZ2;
       public double N1;
       public double N2;
       /// <summary>
       /// Run compares this with 1 to 4 to pick the colouring mode; its parameter range is 0 to 4.
       /// </summary>
       public double DALDARA;
       
       /// <summary>
       /// In each call, the three numeric strings read as default, lower limit and upper limit, so
       /// BBN defaults to 60 within 10 to 100.
       /// </summary>
       public DALDARA_HK_TTM_Waves_Buttered_w_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            AddParam("N1", "8", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("N2", "34", "0", "200", "", FormulaParamType.DEFAULT);
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.DEFAULT);
       }
       /// <summary>
       /// The provider is set before any series is built, because the series functions below work
       /// on the bar data it supplies.
       /// </summary>
       public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // MID is the BBN-bar mean of the typical price (H+L+C)/3, taken from the previous bar
            // by REF 1, so the current bar never enters it.
            FormulaData MID = REF(MA((H+L+C)/3, BBN),1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
	        // Base smooths MID again over a fixed 60 bars, and TR averages the 10-bar ATR over 60
	        // bars. Each band is Base plus or minus a multiple of TR.
	        FormulaData Base = MA(MID, 60);
	        Base.Name = "Base";
	        FormulaData A = 1*ATR(10);
	        A.Name = "A";
	        FormulaData TR = MA(A, 60);
	        TR.Name = "TR";
    
            // Worked example: with Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and
            // UB4 113.7. The lower bands mirror them, so LB1 is 96.764 and LB4 is 86.3.
            FormulaData UB4 = Base+6.85*TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
	        FormulaData UB3 = Base+4.25*TR;
	        UB3.Name = "UB3";
	        UB3.SetAttrs("width2,ColorOrange");
	        SETTEXTVISIBLE(UB3, false);
	        FormulaData UB2 = Base+2.618*TR;
	        UB2.Name = "UB2";
	        UB2.SetAttrs("width2,ColorGray");
	        SETTEXTVISIBLE(UB2, false);
	        FormulaData UB1 = Base+1.618*TR;
	        UB1.Name = "UB1";
	        UB1.SetAttrs("width2,ColorOrange");
	        SETTEXTVISIBLE(UB1, false);
	        // Cen plots the same values as Base under its own name and style, between the upper
	        // and lower bands.
	        FormulaData Cen = Base.Clone();
	        Cen.Name = "Cen";
	        Cen.SetAttrs("Width3,ColorBlue");
	        SETTEXTVISIBLE(Cen, false);
	        FormulaData LB1 = Base-1.618*TR;
	        LB1.Name = "LB1";
	        LB1.SetAttrs("width2,ColorOrange");
	        SETTEXTVISIBLE(LB1, false);
	        FormulaData LB2 = Base-2.618*TR;
	        LB2.Name = "LB2";
	        LB2.SetAttrs("width2,ColorGray");
	        SETTEXTVISIBLE(LB2, false);
	        FormulaData LB3 = Base-4.25*TR;
	        LB3.Name = "LB3";
	        LB3.SetAttrs("width2,ColorOrange");
	        SETTEXTVISIBLE(LB3, false);
	        FormulaData LB4 = Base-6.85*TR;
	        LB4.Name = "LB4";
	        LB4.SetAttrs("width2,ColorGray");
	        SETTEXTVISIBLE(LB4, false);

      
            //IC
	        FormulaData Tenkan = (HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2;
	        Tenkan.Name = "Tenkan";
	        Tenkan.SetAttrs("ColorCyan");
	        // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
	        // period; with a high of 110 and a low of 100 over that span, the line sits at 105.
	        FormulaData Kijun  = (HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2;
	        Kijun.Name = "Kijun";
	        Kijun.SetAttrs("ColorMagenta");
	        // Chikou is NaN on every bar while CHIKOU_PLT is 0, its default, so nothing plots. Any
	        // other value gives REF of the close at minus KIJUNPERIOD.
	        FormulaData Chikou = IF((FormulaData)(CHIKOU_PLT==0), double.NaN, REF(C, -KIJUNPERIOD));
	        Chikou.Name = "Chikou";
	        Chikou.SetAttrs("ColorBlack");
	        // MnTK and MxTK bracket the two lines bar by bar, and they feed both the cloud fills
	        // and colouring mode 4.
	        FormulaData MnTK   = MIN(Tenkan, Kijun);
	        MnTK.Name = "MnTK";
	        FormulaData MxTK   = MAX(Tenkan, Kijun);
	        MxTK.Name = "MxTK";
	        // BLTK and BRTK split each bar by Tenkan against Kijun, and a tie counts in BLTK.
	        FormulaData BLTK   = Tenkan >= Kijun;
	        BLTK.Name = "BLTK";
	        FormulaData BRTK   = Tenkan < Kijun;
	        BRTK.Name = "BRTK";
	        // Senkou_A is the Tenkan-Kijun midpoint taken KIJUNPERIOD bars back. Senkou_B does the
	        // same with the high-low midpoint over twice that period, 52 bars at the default of
	        // 26.
	        FormulaData Senkou_A  = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
	        Senkou_A.Name = "SenkouA";
	        Senkou_A.SetAttrs("colorBlue");
	        FormulaData Senkou_B  = REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
	        Senkou_B.Name = "SenkouB";
	        Senkou_B.SetAttrs("Colorred");
	        FormulaData MnSAB     = MIN(Senkou_A, Senkou_B);
	        MnSAB.Name = "MnSAB";
	        FormulaData MxSAB     = MAX(Senkou_A, Senkou_B);
	        MxSAB.Name = "MxSAB";
	        FormulaData BLSAB     = Senkou_A >= Senkou_B;
	        BLSAB.Name = "BLSAB";
	        FormulaData BRSAB     = Senkou_A < Senkou_B;
	        BRSAB.Name = "BRSAB";

	        // Shaded from MnTK down to MxSAB when the whole Tenkan-Kijun pair sits above both
	        // Senkou lines. For example, Tenkan 105 and Kijun 103 over Senkou lines of 100 and 101
	        // fill from 101 to 103.
	        FormulaData _Tenkan_Senkou_B = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
	        _Tenkan_Senkou_B.SetAttrs("Brush#307FFF00");
	        // The mirror case: shaded from MxTK up to MnSAB when both lines sit below both Senkou
	        // lines.
	        FormulaData _Tenkan_Senkou_A = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
	        _Tenkan_Senkou_A.SetAttrs("Brush#30F4A460");
	        // This fill and the one after it, like the Tenkan-Kijun pair below, each have one
	        // condition per direction. So on any bar at most one fill of a pair is drawn, and a
	        // tie draws neither.
	        FormulaData _Senkou_A_Senkou_B = FILLRGN(Senkou_A > Senkou_B, Senkou_A, Senkou_B);
	        _Senkou_A_Senkou_B.SetAttrs("Brush#300000FF");
	        FormulaData _Senkou_B_Senkou_A = FILLRGN(Senkou_B > Senkou_A, Senkou_A, Senkou_B);
	        _Senkou_B_Senkou_A.SetAttrs("Brush#30FF0000");
	        FormulaData _Tenkan_Kijun = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
	        _Tenkan_Kijun.SetAttrs("Brush#3500FFFF");
	        FormulaData _Kijun_Tenkan = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
	        _Kijun_Tenkan.SetAttrs("Brush#30FF00FF");

	
	        SETTEXTVISIBLE(Tenkan, false);
	        SETTEXTVISIBLE(Kijun, false);
	        SETTEXTVISIBLE(Chikou, false);
	        SETTEXTVISIBLE(Senkou_A, false);
	        SETTEXTVISIBLE(Senkou_B, false);

	
	        //PL Dot
	        FormulaData DD  = REF(MA((H+L+C)/3, 3), 1);
	        DD.Name = "DD";
	        DD.SetAttrs("Width2,ColorDarkGreen");
	        FormulaData DD1 = REF(DD, 1);
	        DD1.Name = "DD1";
	        DD1.SetAttrs("Width2,ColorDarkGreen");
	        FormulaData _WD  = REF(MA((H+L+C)/3, 15), 1);
	        _WD.Name = "WD";
	        _WD.SetAttrs("Width3,ColorDarkRed");
	        // PLmx and PLmn bracket the two dots for colouring mode 3.
	        FormulaData PLmx = MAX(DD, DD1);
	        PLmx.Name = "PLmx";
	        FormulaData PLmn = MIN(DD, DD1);
	        PLmn.Name = "PLmn";
	        SETTEXTVISIBLE(DD, false);
	        SETTEXTVISIBLE(DD1, false);
	        SETTEXTVISIBLE(_WD, false);
	        // Rising dots (DD above DD1) and falling dots get separate fills; equal dots get
	        // neither.
	        FormulaData _UpDown = FILLRGN(DD > DD1, DD, DD1);
	        _UpDown.SetAttrs("Brush#5000FF00");
	        FormulaData _DownDown = FILLRGN(DD < DD1, DD, DD1);
	        _DownDown.SetAttrs("Brush#80008000");


	        // A1 and A2 filter the bar midpoint (open+close)/2 with the fast N1 and slow N2
	        // lengths. Os1 is their gap, A3 smooths that gap over N2, and Hist is what remains.
	        // With A1 at 101.2 and A2 at 100.0, Os1 is 1.2; if A3 is 0.9, Hist is 0.3.
	        FormulaData A1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N1);
	        A1.Name = "A1";
	        FormulaData A2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N2);
	        A2.Name = "A2";
	        FormulaData Os1 = A1-A2;
	        Os1.Name = "Os1";
	        FormulaData A3 = BUTTERWORTHFILTER_2POLE(Os1, N2);
	        A3.Name = "A3";
	        FormulaData Hist = Os1-A3;
	        Hist.Name = "Hist";
	        Hist.SetAttrs("ColorBlue");
	        // RHist is Hist one bar back; mode 1 uses it, and it matches the REF(Hist,1) in the
	        // four states below.
	        FormulaData RHist = REF(Hist, 1);
	        RHist.Name = "RHist";
	        RHist.SetAttrs("ColorRed");
	        // The four state series hold 1 or NaN and split bars by the sign of Hist and by
	        // whether it rose. Zero counts as bull, and an unchanged Hist counts as rising. Hist
	        // 0.3 after 0.5 is BullFall; Hist -0.2 after -0.4 is BearRise.
	        FormulaData BullRise = IF(Hist>=0 & Hist>=REF(Hist,1), 1, double.NaN);
	        BullRise.Name = "BullRise";
	        FormulaData BullFall = IF(Hist>=0 & Hist<REF(Hist,1), 1, double.NaN);
	        BullFall.Name = "BullFall";
	        FormulaData BearRise = IF(Hist<0  & Hist>=REF(Hist,1), 1, double.NaN);
	        BearRise.Name = "BearRise";
	        FormulaData BearFall = IF(Hist<0  & Hist<REF(Hist,1), 1, double.NaN);
	        BearFall.Name = "BearFall";
	        // Closeup and CloseDn complement each other when a previous close exists. An unchanged
	        // close counts as up, so it gets the white brush.
	        FormulaData Closeup  = CLOSE>=REF(CLOSE,1);
	        Closeup.Name = "Closeup";
	        FormulaData CloseDn  = CLOSE<REF(CLOSE,1);
	        CloseDn.Name = "CloseDn";

	        // DALDARA picks one colouring mode: 1 follows the Hist slope, 2 the four Hist states, 3
	        // the close against the PL dots, and 4 the close against Tenkan and Kijun. DALDARA 0
	        // paints no bars. In each series, the white brush marks an up close and the solid
	        // brush a down close.
	        FormulaData _AA1 = IF((FormulaData)(DALDARA==1) & Hist<RHist & Closeup, STOCK, double.NaN);
	        _AA1.Name = "AA1";
	        _AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        FormulaData _AA2 = IF((FormulaData)(DALDARA==1) & Hist<RHist & CloseDn, STOCK, double.NaN);
	        _AA2.Name = "AA2";
	        _AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	        FormulaData _AA3 = IF((FormulaData)(DALDARA==1) & Hist>RHist & Closeup, STOCK, double.NaN);
	        _AA3.Name = "AA3";
	        _AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        FormulaData _AA4 = IF((FormulaData)(DALDARA==1) & Hist>RHist & CloseDn, STOCK, double.NaN);
	        _AA4.Name = "AA4";
	        _AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		
	        // Mode 2 matches each state series against 1. Since they hold only 1 or NaN, a bar
	        // whose state is NaN matches none of them. BullRise is light green, BullFall dark
	        // green, BearFall dark red and BearRise red.
	        FormulaData _AA5 = IF((FormulaData)(DALDARA==2) & BullRise == (FormulaData)1 & Closeup, STOCK, double.NaN);
	        _AA5.Name = "AA5";
	        _AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
	        FormulaData _AA6 = IF((FormulaData)(DALDARA==2) & BullRise == (FormulaData)1 & CloseDn, STOCK, double.NaN);
	        _AA6.Name = "AA6";
	        _AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
	        FormulaData _AA7 = IF((FormulaData)(DALDARA==2) & BullFall == (FormulaData)1 & Closeup, STOCK, double.NaN);
	        _AA7.Name = "AA7";
	        _AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
	        FormulaData _AA8 = IF((FormulaData)(DALDARA==2) & BullFall == (FormulaData)1 & CloseDn, STOCK, double.NaN);
	        _AA8.Name = "AA8";
	        _AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
	        FormulaData _AA9 = IF((FormulaData)(DALDARA==2) & BearFall == (FormulaData)1 & Closeup, STOCK, double.NaN);
	        _AA9.Name = "AA9";
	        _AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	        FormulaData _AA10 = IF((FormulaData)(DALDARA==2) & BearFall == (FormulaData)1 & CloseDn, STOCK, double.NaN);
	        _AA10.Name = "AA10";
	        _AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	        FormulaData _AA11 = IF((FormulaData)(DALDARA==2) & BearRise == (FormulaData)1 & Closeup, STOCK, double.NaN);
	        _AA11.Name = "AA11";
	        _AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        FormulaData _AA12 = IF((FormulaData)(DALDARA==2) & BearRise == (FormulaData)1 & CloseDn, STOCK, double.NaN);
	        _AA12.Name = "AA12";
	        _AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		
	        // Mode 3 paints a close below PLmn red, one at or above PLmx blue, and one between
	        // them gold. With DD at 101 and DD1 at 100, a close of 99.5 is red, 100.5 gold and 101
	        // blue. When DD equals DD1, the gold range is empty.
	        FormulaData _AA13 = IF((FormulaData)(DALDARA==3) & CLOSE<PLmn & Closeup, STOCK, double.NaN);
	        _AA13.Name = "AA13";
	        _AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        FormulaData _AA14 = IF((FormulaData)(DALDARA==3) & CLOSE<PLmn & CloseDn, STOCK, double.NaN);
	        _AA14.Name = "AA14";
	        _AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	        FormulaData _AA15 = IF((FormulaData)(DALDARA==3) & CLOSE>=PLmx & Closeup, STOCK, double.NaN);
	        _AA15.Name = "AA15";
	        _AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        FormulaData _AA16 = IF((FormulaData)(DALDARA==3) & CLOSE>=PLmx & CloseDn, STOCK, double.NaN);
	        _AA16.Name = "AA16";
	        _AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	        // A close exactly on PLmn, below PLmx, is gold in mode 3.
	        FormulaData _AA17 = IF((FormulaData)(DALDARA==3) & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN);
	        _AA17.Name = "AA17";
	        _AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	        FormulaData _AA18 = IF((FormulaData)(DALDARA==3) & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN);
	        _AA18.Name = "AA18";
	        _AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		
	        // Mode 4 applies the same three-way split to the close against MnTK and MxTK.
	        FormulaData _AA19 = IF((FormulaData)(DALDARA==4) & CLOSE<MnTK & Closeup, STOCK, double.NaN);
	        _AA19.Name = "AA19";
	        _AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	        FormulaData _AA20 = IF((FormulaData)(DALDARA==4) & CLOSE<MnTK & CloseDn, STOCK, double.NaN);
	        _AA20.Name = "AA20";
	        _AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	        FormulaData _AA21 = IF((FormulaData)(DALDARA==4) & CLOSE>=MxTK & Closeup, STOCK, double.NaN);
	        _AA21.Name = "AA21";
	        _AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	        FormulaData _AA22 = IF((FormulaData)(DALDARA==4) & CLOSE>=MxTK & CloseDn, STOCK, double.NaN);
	        _AA22.Name = "AA22";
	        _AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	        // As in mode 3, a close exactly on MnTK, below MxTK, is gold.
	        FormulaData _AA23 = IF((FormulaData)(DALDARA==4) & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN);
	        _AA23.Name = "AA23";
	        _AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	        FormulaData _AA24 = IF((FormulaData)(DALDARA==4) & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN);
	        _AA24.Name = "AA24";
	        _AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	
	        // All 24 bar series go to SETTEXTVISIBLE with false, as the bands, lines and dots did
	        // above.
	        SETTEXTVISIBLE(_AA1, false);
	        SETTEXTVISIBLE(_AA2, false);
	        SETTEXTVISIBLE(_AA3, false);
	        SETTEXTVISIBLE(_AA4, false);
	        SETTEXTVISIBLE(_AA5, false);
	        SETTEXTVISIBLE(_AA6, false);
	        SETTEXTVISIBLE(_AA7, false);
	        SETTEXTVISIBLE(_AA8, false);
	        SETTEXTVISIBLE(_AA9, false);
	        SETTEXTVISIBLE(_AA10, false);
	        SETTEXTVISIBLE(_AA11, false);
	        SETTEXTVISIBLE(_AA12, false);
	        SETTEXTVISIBLE(_AA13, false);
	        SETTEXTVISIBLE(_AA14, false);
	        SETTEXTVISIBLE(_AA15, false);
	        SETTEXTVISIBLE(_AA16, false);
	        SETTEXTVISIBLE(_AA17, false);
	        SETTEXTVISIBLE(_AA18, false);
	        SETTEXTVISIBLE(_AA19, false);
	        SETTEXTVISIBLE(_AA20, false);
	        SETTEXTVISIBLE(_AA21, false);
	        SETTEXTVISIBLE(_AA22, false);
	        SETTEXTVISIBLE(_AA23, false);
	        SETTEXTVISIBLE(_AA24, false);
       
       
       // The array lists the bands first, then the lines with their fills, then the dots with
       // their fills, and last the 24 bar series. Hist, PLmx, MnTK and the other intermediates
       // stay out of it.
       return new FormulaPackage(new FormulaData [] {
            UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
            Tenkan,Kijun,Chikou,Senkou_A,Senkou_B,_Tenkan_Senkou_B,_Tenkan_Senkou_A,_Senkou_A_Senkou_B,_Senkou_B_Senkou_A,_Tenkan_Kijun,_Kijun_Tenkan,
            DD, DD1, _WD, _UpDown, _DownDown,
            _AA1,_AA2,_AA3,_AA4,_AA5,_AA6,_AA7,_AA8,_AA9,_AA10,_AA11,_AA12,_AA13,_AA14,_AA15,_AA16,_AA17,_AA18,_AA19,_AA20,_AA21,_AA22,_AA23,_AA24
                }, ""); 		   
}
        
        /// <summary>
        /// Returns a fixed label that does not change with the parameters.
        /// </summary>
        public override  string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get 
            {
                return ""; 
            }
        }
    }
}
