/*
 * Builds one chart overlay from the provider's bars. It draws nine band lines scaled by a 60-bar
 * average of ATR(10) around a twice-smoothed typical price, Ichimoku-style midpoint lines with
 * filled clouds, and two lagged short averages with a fill between them. Twenty more series redraw
 * the price bars in colour. Run does all the work: it stores the provider before building any
 * series and returns a package of the plotted series, keeping the helper series out of it. DALDARA
 * picks the colouring rule: 1 uses the mean of fourteen RSI ratios, 2 to 15 a single ratio, 16 the
 * close against the DD band, and 17 the close against Tenkan and Kijun.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_2RSI_Diff_Guppy_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Values read by Run: TENKANPERIOD and KIJUNPERIOD set the midpoint windows, CHIKOU_PLT at
        /// 0 hides Chikou, and BBN is the window of the typical-price average beneath the bands.
        /// </summary>
        public  double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, BBN;
        /// <summary>
        /// DALDARA is a double compared with whole numbers by ==, so only an exact whole value
        /// selects a colouring rule; 2.5, for example, matches no branch and every AA series stays
        /// NaN.
        /// </summary>
        public  double P1, P2,DALDARA;
  
        /// <summary>
        /// Registers the seven parameters by name, with their numbers given as strings; the names
        /// match the fields above apart from letter case.
        /// </summary>
        public  DALDARA_HK_2RSI_Diff_Guppy_IC_ATR_Bands_PL_Dots()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DISCRETE);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.DISCRETE);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DISCRETE);
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.DISCRETE); 
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.DISCRETE);
                     AddParam("P2", "2", "1.8", "3", "", FormulaParamType.DISCRETE);
                                 AddParam("DALDARA", "3", "1", "17", "", FormulaParamType.DISCRETE);
        }
 
        /// <summary>
        /// Builds every series in one pass, each formed from series defined above it, so a new
        /// series must come after everything it uses. Each call returns a fresh package, and apart
        /// from DataProvider nothing in the class is written here.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        

        {
            // Set before any price series such as H, L or C is read below.
            DataProvider = DP;
   
      
            // Average of typical price (H+L+C)/3 over BBN bars, taken as it stood on the prior
            // bar; with BBN at 60 this is the 60-bar average as of one bar ago.
            FormulaData Mid =(REF( MA(  (H+L+C)/3, BBN  ),1 ));
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");
            
            
            // Base smooths Mid again over a fixed 60 bars whatever BBN is, so the band centre
            // carries both averaging windows plus the one-bar shift.
            FormulaData Base = MA(Mid ,60 );
            Base.Name = "Base";
            // TR, the band unit, is the 60-bar average of ATR(10); the factor of 1 leaves A equal
            // to ATR(10).
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR =MA(A,60 );
            TR.Name = "TR";
            
            // Bands sit symmetrically at 1.618, 2.618, 4.25 and 6.85 band units either side of
            // Base. With Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and
            // LB1 to LB4 are 96.764, 94.764, 91.5 and 86.3.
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
           
            // Cen is the Base line under its own name and style, so the middle of the band set
            // appears in the package alongside the eight bands.
            FormulaData Cen=Base.Clone();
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
            
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // window; with highs topping at 110 and lows bottoming at 90 over nine bars, Tenkan is
            // 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is compared once as a plain number, not per bar. At 0 the whole series is
            // NaN and draws nothing; otherwise REF gets the negative offset -KIJUNPERIOD, the
            // opposite direction to the REF(...,1) calls that read the prior bar.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Lower and upper of Tenkan and Kijun on each bar; they bound the gold zone of DALDARA
            // 17 below.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Senkou A is the Tenkan-Kijun midpoint as it stood KIJUNPERIOD bars earlier, the same
            // shift SenkouB uses, so both cloud edges refer to the same past bar.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Senkou B uses a window twice KIJUNPERIOD: with KIJUNPERIOD 26 it is the midpoint of
            // the 52-bar high-low range, read 26 bars back.
            FormulaData SenkouB = REF( (HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Each pair of fills uses strict comparisons in opposite directions, so Shine and
            // Shadow never fill the same bar, and on a bar where the two lines are equal neither
            // is drawn.
            FormulaData Shine1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            Shine1.SetAttrs("Brush#300000FF");
            FormulaData Shadow1 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            Shadow1.SetAttrs("Brush#30FF0000");
            FormulaData Shine2 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            Shine2.SetAttrs("Brush#3500FFFF");
            FormulaData Shadow2 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            Shadow2.SetAttrs("Brush#30FF00FF");
            
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            
      
            // DD is the 3-bar average of typical price as of the prior bar, so the current bar's
            // prices do not enter it.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
         
            // DD1 is DD one bar further back, so comparing DD with DD1 gives the one-bar change in
            // that short average.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
         
            // WD is the matching 15-bar average, shifted one bar back like DD.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
         
            // PLmx and PLmn order DD and DD1 per bar, so the DALDARA 16 tests need not know which
            // is higher; with DD 101 and DD1 99, PLmx is 101 and PLmn 99.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            
    
            
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // One fill marks bars where DD is above DD1 and the other bars where it is below; a
            // bar with DD equal to DD1 gets neither.
            FormulaData ShineM = FILLRGN((DD > DD1), DD, DD1);
            ShineM.SetAttrs("Brush#5000FF00");
            FormulaData ShadowM = FILLRGN((DD < DD1), DD, DD1);
            ShadowM.SetAttrs("Brush#80008000");

            // RSI input is the midpoint of each bar's open and close, not the close alone.
            FormulaData Price = (OPEN + CLOSE) / 2;
            Price.Name = "Price";
            // Twenty-four RSI lengths from 3 to 240, each feeding at least one ratio below; RSIE,
            // RSIG, RSIL and RSIP each feed two.
            FormulaData RSIA = RSI(Price, 3);
            RSIA.Name = "RSIA";
            FormulaData RSIB = RSI(Price, 5);
            RSIB.Name = "RSIB";
            FormulaData RSIC = RSI(Price, 8);
            RSIC.Name = "RSIC";
            FormulaData RSID = RSI(Price, 10);
            RSID.Name = "RSID";
            FormulaData RSIE = RSI(Price, 12);
            RSIE.Name = "RSIE";
            FormulaData RSIF = RSI(Price, 15);
            RSIF.Name = "RSIF";
            FormulaData RSIG = RSI(Price, 20);
            RSIG.Name = "RSIG";
            FormulaData RSIH = RSI(Price, 25);
            RSIH.Name = "RSIH";
            FormulaData RSII = RSI(Price, 30);
            RSII.Name = "RSII";
            FormulaData RSIJ = RSI(Price, 32);
            RSIJ.Name = "RSIJ";
            FormulaData RSIK = RSI(Price, 35);
            RSIK.Name = "RSIK";
            FormulaData RSIL = RSI(Price, 40);
            RSIL.Name = "RSIL";
            FormulaData RSIM = RSI(Price, 45);
            RSIM.Name = "RSIM";
            FormulaData RSIN = RSI(Price, 48);
            RSIN.Name = "RSIN";
            FormulaData RSIO = RSI(Price, 50);
            RSIO.Name = "RSIO";
            FormulaData RSIP = RSI(Price, 60);
            RSIP.Name = "RSIP";
            FormulaData RSIQ = RSI(Price, 80);
            RSIQ.Name = "RSIQ";
            FormulaData RSIR = RSI(Price, 100);
            RSIR.Name = "RSIR";
            FormulaData RSIS = RSI(Price, 120);
            RSIS.Name = "RSIS";
            FormulaData RSIT = RSI(Price, 140);
            RSIT.Name = "RSIT";
            FormulaData RSIU = RSI(Price, 160);
            RSIU.Name = "RSIU";
            FormulaData RSIV = RSI(Price, 180);
            RSIV.Name = "RSIV";
            FormulaData RSIW = RSI(Price, 200);
            RSIW.Name = "RSIW";
            FormulaData RSIX = RSI(Price, 240);
            RSIX.Name = "RSIX";

            // Each ratio divides a short RSI by one whose period is four times longer, from 3 over
            // 12 up to 60 over 240. A value above 1 means the short RSI is higher: RSI(3) at 60
            // and RSI(12) at 50 give Diff1 1.2, while 30 and 50 give 0.6.
            FormulaData Diff1 = RSIA / RSIE;
            Diff1.Name = "Diff1";
            
            FormulaData Diff2 = RSIB / RSIG;
            Diff2.Name = "Diff2";
            
            FormulaData Diff3 = RSIC / RSIJ;
            Diff3.Name = "Diff3";
            
            FormulaData Diff4 = RSID / RSIL;
            Diff4.Name = "Diff4";
     
            FormulaData Diff5 = RSIE / RSIN;
            Diff5.Name = "Diff5";

            FormulaData Diff6 = RSIF / RSIP;
            Diff6.Name = "Diff6";
            
            FormulaData Diff7 = RSIG / RSIQ;
            Diff7.Name = "Diff7";
                        
            FormulaData Diff8 = RSIH / RSIR;
            Diff8.Name = "Diff8";
                        
            FormulaData Diff9 = RSII / RSIS;
            Diff9.Name = "Diff9";

            FormulaData Diff10 = RSIK / RSIT;
            Diff10.Name = "Diff10";
            
            FormulaData Diff11 = RSIL / RSIU;
            Diff11.Name = "Diff11";
                        
            FormulaData Diff12 = RSIM / RSIV;
            Diff12.Name = "Diff12";
            
            FormulaData Diff13 = RSIO / RSIW;
            Diff13.Name = "Diff13";

            FormulaData Diff14 = RSIP / RSIX;
            Diff14.Name = "Diff14";

            // Plain mean of the fourteen ratios, each weighted 1/14; if thirteen ratios are 1 and
            // one is 2.4, TotalDiff is 15.4/14 = 1.1.
            FormulaData TotalDiff = (Diff1 + Diff2 + Diff3 + Diff4 + Diff5 + Diff6 + Diff7 +
                                 Diff8 + Diff9 + Diff10 + Diff11 + Diff12 + Diff13 + Diff14) / 14;
            TotalDiff.Name = "TotalDiff";

            // Closeup and CloseDn are exact complements against the prior close, and an unchanged
            // close counts as up, so each colouring pair splits bars with no gap between them.
            FormulaData Closeup = CLOSE >= REF(CLOSE,1);
            Closeup.Name = "Closeup";
            
            FormulaData CloseDn = CLOSE < REF(CLOSE,1);
            CloseDn.Name = "CloseDn";
            
            // DALDARA 1 colours bars by whether the average of all fourteen RSI ratios fell or held
            // against the prior bar; the four series split that by close up or down, so exactly
            // one of AA1 to AA4 is non-NaN on a bar where both values are defined.
            FormulaData AA1 = IF(DALDARA==1 &TotalDiff  < REF(TotalDiff,1) & Closeup,STOCK,double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            // Example under DALDARA 1: TotalDiff at 0.95 on the prior bar and 0.90 now, with a
            // lower close, puts the bar in AA2. A TotalDiff equal to the prior value counts as
            // held, so that bar goes to AA3 or AA4.
            FormulaData AA2 = IF(DALDARA==1 & TotalDiff <REF(TotalDiff,1) & CloseDn,STOCK,double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA3 = IF(DALDARA==1 & TotalDiff >= REF(TotalDiff,1) & Closeup ,STOCK,double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            
            FormulaData AA4 = IF(DALDARA==1 & TotalDiff  >= REF(TotalDiff,1) & CloseDn,STOCK,double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

            // DALDARA 2 to 15 each select one ratio, Diff1 to Diff14 in order, so DALDARA minus one gives
            // the Diff number; a ratio below 1 means the short RSI is under the long one. Values
            // outside 1 to 17 leave every AA series NaN and no bars are coloured.
            FormulaData AA5 = IF(DALDARA==2 &  Diff1 < 1 & Closeup,STOCK,IF(DALDARA==3 & Diff2 < 1 & Closeup,STOCK,IF(DALDARA==4 & Diff3< 1 & Closeup,STOCK,IF(DALDARA==5 & Diff4  < 1 & Closeup,STOCK,IF(DALDARA==6 & Diff5  < 1 & Closeup,STOCK,IF(DALDARA==7 & Diff6   < 1 & Closeup,STOCK,IF(DALDARA==8 & Diff7 < 1 & Closeup,STOCK ,IF(DALDARA==9 & Diff8 < 1 & Closeup,STOCK,IF(DALDARA==10 & Diff9 < 1 & Closeup,STOCK ,IF(DALDARA==11 & Diff10 < 1 & Closeup,STOCK,IF(DALDARA==12 & Diff11< 1 & Closeup,STOCK,IF(DALDARA==13 & Diff12 < 1 & Closeup,STOCK,IF(DALDARA==14 & Diff13 < 1 & Closeup,STOCK,IF(DALDARA==15 & Diff14 < 1 & Closeup,STOCK,double.NaN))))))))))))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            // The four chains test the same DALDARA values against the same Diff in the same
            // order. They differ only in < 1 versus >= 1 and in close direction, so a change to
            // one mapping must be made in all four to keep each bar in exactly one of AA5 to AA8.
            FormulaData AA6 = IF(DALDARA==2 & Diff1 < 1 & CloseDn,STOCK,IF(DALDARA==3 & Diff2 < 1 & CloseDn,STOCK,IF(DALDARA==4 & Diff3< 1 & CloseDn,STOCK,IF(DALDARA==5 & Diff4  < 1 & CloseDn,STOCK,IF(DALDARA==6 & Diff5 < 1 & CloseDn,STOCK,IF(DALDARA==7 & Diff6  < 1 & CloseDn,STOCK,IF(DALDARA==8 & Diff7 < 1 & CloseDn,STOCK,IF(DALDARA==9 & Diff8 < 1 & CloseDn,STOCK,IF(DALDARA==10 & Diff9 < 1 & CloseDn,STOCK ,IF(DALDARA==11 & Diff10 < 1 & CloseDn,STOCK ,IF(DALDARA==12 & Diff11< 1 & CloseDn,STOCK,IF(DALDARA==13 & Diff12 < 1 & CloseDn,STOCK,IF(DALDARA==14 & Diff13 < 1 & CloseDn,STOCK,IF(DALDARA==15 & Diff14 < 1 & CloseDn,STOCK,double.NaN))))))))))))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Example: DALDARA 4 tests Diff3, RSI(8) over RSI(32); at 1.05 on an up close the bar
            // lands here in AA7, and at 0.9 it would land in AA5.
            FormulaData AA7 = IF(DALDARA==2 &  Diff1 >= 1 & Closeup,STOCK,IF(DALDARA==3 & Diff2 >= 1 & Closeup,STOCK,IF(DALDARA==4 & Diff3>= 1 & Closeup,STOCK,IF(DALDARA==5 & Diff4  >= 1 & Closeup,STOCK,IF(DALDARA==6 & Diff5  >= 1 & Closeup,STOCK,IF(DALDARA==7 & Diff6 >= 1 & Closeup,STOCK,IF(DALDARA==8 & Diff7 >= 1 & Closeup,STOCK,IF(DALDARA==9 & Diff8 >= 1 & Closeup,STOCK,IF(DALDARA==10 & Diff9 >= 1 & Closeup,STOCK,IF(DALDARA==11 & Diff10 >= 1 & Closeup,STOCK,IF(DALDARA==12 & Diff11>= 1 & Closeup,STOCK,IF(DALDARA==13 & Diff12 >= 1 & Closeup,STOCK,IF(DALDARA==14 & Diff13 >= 1 & Closeup,STOCK,IF(DALDARA==15 & Diff14 >= 1 & Closeup,STOCK,double.NaN))))))))))))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA==2 &  Diff1 >= 1 & CloseDn,STOCK,IF(DALDARA==3 & Diff2 >= 1 & CloseDn,STOCK,IF(DALDARA==4 & Diff3>= 1 & CloseDn,STOCK,IF(DALDARA==5 & Diff4  >= 1 & CloseDn,STOCK,IF(DALDARA==6 & Diff5  >= 1 & CloseDn,STOCK,IF(DALDARA==7 & Diff6 >= 1 & CloseDn,STOCK,IF(DALDARA==8 & Diff7 >= 1 & CloseDn,STOCK,IF(DALDARA==9 & Diff8 >= 1 & CloseDn,STOCK,IF(DALDARA==10 & Diff9 >= 1 & CloseDn,STOCK,IF(DALDARA==11 & Diff10 >= 1 & CloseDn,STOCK,IF(DALDARA==12 & Diff11>= 1 & CloseDn,STOCK,IF(DALDARA==13 & Diff12 >= 1 & CloseDn,STOCK,IF(DALDARA==14 & Diff13 >= 1 & CloseDn,STOCK,IF(DALDARA==15 & Diff14 >= 1 & CloseDn,STOCK,double.NaN))))))))))))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // DALDARA 16 compares the close with the band between DD and DD1. A close exactly on
            // PLmn, below PLmx, is gold; the same holds for MnTK under DALDARA 17.
            FormulaData AA9 = IF(DALDARA==16 &  CLOSE < PLmn & Closeup,STOCK,double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            // With PLmn 99 and PLmx 101, a close of 98.5 is red in AA9 or AA10, a close of 101 or
            // more is blue in AA11 or AA12, and a close of 100 is gold in AA13 or AA14.
            FormulaData AA10 = IF(DALDARA==16 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA11 = IF(DALDARA==16 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA12 = IF(DALDARA==16 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // When DD equals DD1, PLmn equals PLmx and the gold range is empty, so every bar under
            // DALDARA 16 is red or blue.
            FormulaData AA13 = IF(DALDARA==16 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA14= IF(DALDARA==16 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // DALDARA 17 applies the same three-zone split with MnTK and MxTK, the lower and upper
            // of Tenkan and Kijun, in place of PLmn and PLmx.
            FormulaData AA15 = IF(DALDARA==17 &  CLOSE < MnTK & Closeup,STOCK,double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA16 = IF(DALDARA==17 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA17 = IF(DALDARA==17 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA18 = IF(DALDARA==17 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // When Tenkan equals Kijun, MnTK equals MxTK, so no bar is gold under DALDARA 17.
            FormulaData AA19 = IF(DALDARA==17 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA20= IF(DALDARA==17 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is switched off for all twenty colouring series, as for the lines
            // above.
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
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);

            // Only the series listed here are returned; Mid, Base, A, TR, the RSIs, the ratios and
            // the min-max series stay internal to Run.
            return new FormulaPackage(new FormulaData[] {UB4,
                UB3,
                UB2,
                UB1,
                Cen,
                LB1,
                LB2,
                LB3,
                LB4,   Tenkan, Kijun, Chikou, SenkouA, SenkouB, Shine1, Shadow1,
                Shine2, Shadow2,DD,DD1,WD,ShineM,ShadowM,
                AA1,
                AA2,
                AA3,
                AA4,
                AA5,
                AA6,
                AA7,
                AA8,
                AA9,
                AA10,
                AA11,
                AA12,
                AA13,
                AA14,
                AA15,
                AA16,
                AA17,
                AA18,
                AA19,
                AA20
            }, "");
        }

        /// <summary>
        /// Fixed display name; no parameter changes it.
        /// </summary>
        public override string LongName
        {
           
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Fixed text about the Ichimoku lines; nothing computed in Run affects it.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
