/*
 * Builds one chart overlay from price data in four groups of series: bands set at fixed multiples
 * of averaged ATR around a twice-smoothed typical price, Ichimoku lines with shaded regions
 * between them, short typical-price lines with fills, and coloured candles. The candle colouring
 * rests on twenty stochastic RSI readings, with periods running from 3 to 60 in steps of 3. Each
 * reading becomes a 0/1 flag, and DALDARA picks which flag, or which price-zone test, decides the
 * colour. Run builds every series from the parameter fields in one pass. It returns them together
 * in a FormulaPackage, which draws them in that order.
 */
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using Math = System.Math;

   /// <summary>
   /// Formula class placed under the "HK" user category. The public double fields are read as
   /// parameter values inside Run, so each field name must stay matched to the AddParam call that
   /// registers it.
   /// </summary>
   [UserCategory("HK")]
   public class DALDARA_HK_OB20_StochRSI_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
   {
     /// <summary>
     /// Number of bars in the typical-price average that MID is built from, and so the base of
     /// every ATR band.
     /// </summary>
     public double BBN;
     public double P1;
     public double P2;
     /// <summary>
     /// Bar count of the window whose highest high and lowest low give the Tenkan line.
     /// </summary>
     public double TENKANPERIOD;
     /// <summary>
     /// Sets the Kijun window, and doubled it sets the SenkouB window. It is also the number of
     /// bars that the Senkou spans and the Chikou line are shifted.
     /// </summary>
     public double KIJUNPERIOD;
     /// <summary>
     /// Only zero is tested: zero blanks Chikou with NaN, and any other value draws it.
     /// </summary>
     public double CHIKOU_PLT;
     /// <summary>
     /// Candle-colouring mode read by AA1 to AA16, so changing the range of modes means editing all
     /// sixteen series.
     /// </summary>
     public double DALDARA;



     /// <summary>
     /// Registers the seven parameters with their defaults and limits.
     /// </summary>
     public DALDARA_HK_OB20_StochRSI_3_Thru_60_IC_ATR_Bands_PL_Dots()
     {
        // Parameters are registered in the same order as the public fields above, and each takes
        // the form name, default, minimum, maximum. DALDARA ranges from 0 to 23, and 0 draws no
        // coloured candles.
        AddParam("BBN", "60","10","100","",FormulaParamType.NonOptimizable);
        AddParam("P1", "1",".8","3","",FormulaParamType.NonOptimizable);
        AddParam("P2", "2","1.8","4","",FormulaParamType.NonOptimizable);
        AddParam("TenkanPeriod", "9","0","100","",FormulaParamType.NonOptimizable);
        AddParam("KijunPeriod", "26","0","100","",FormulaParamType.NonOptimizable);
        AddParam("Chikou_Plt", "0","0","1","",FormulaParamType.NonOptimizable);
        AddParam("DALDARA", "2","0","23","",FormulaParamType.NonOptimizable);

     }


     /// <summary>
     /// Builds every series from the provider's price data and returns the ones to draw. Later
     /// series are built from earlier ones, so the order of steps matters.
     /// </summary>
     public override FormulaPackage Run( DataProvider.IDataProvider DP)
     {
        // Assigned before any price series such as H, L or C is used, because those are read
        // through this provider.
        DataProvider = DP;
        FormulaData MID;
        // The (H+L+C)/3 average is shifted back one bar, so the current bar's own prices never
        // reach the bands.
        MID = REF(MA((H+L+C)/3,BBN),1);
        MID.Name = "MID";
        MID.SetAttrs("Width3,ColorBlue");
        FormulaData Base;
        // A 60-bar average of MID that is centred on every band; its 60-bar length is fixed and
        // does not follow BBN.
        Base = MA(MID,60);
        Base.Name = "Base";

        FormulaData A;
        // Ten-bar ATR; the factor of 1 leaves the value as it is.
        A = 1*ATR(10);
        A.Name = "A";
        FormulaData TR;
        // The band width unit is a 60-bar average of the ATR, so the band spacing changes slowly.
        TR = MA(A,60);
        TR.Name = "TR";

        FormulaData UB4;
        // Upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 TR, and the lower bands mirror
        // them. With Base 100 and TR 2, UB1 is 103.236 and UB4 is 113.7, while LB1 is 96.764 and
        // LB4 is 86.3.
        UB4 = Base+6.85*TR;
        UB4.Name = "UB4";
        UB4.SetAttrs("width2,colorGray");
        SETTEXTVISIBLE(UB4,false);

        FormulaData UB3;
        UB3 = Base+4.25*TR;
        UB3.Name = "UB3";
        UB3.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(UB3,false);

        FormulaData UB2;
        UB2 = Base+2.618*TR;
        UB2.Name = "UB2";
        UB2.SetAttrs("width2,ColorGray");
        SETTEXTVISIBLE(UB2,false);

        FormulaData UB1;
        UB1 = Base+1.618*TR;
        UB1.Name = "UB1";
        UB1.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(UB1,false);

        FormulaData Cen;
        // Draws the Base value as the blue centre line between the upper and lower bands.
        Cen = Base.Clone();
        Cen.Name = "Cen";
        Cen.SetAttrs("Width3,ColorBlue");
        SETTEXTVISIBLE(Cen,false);

        FormulaData LB1;
        LB1 = Base-1.618*TR;
        LB1.Name = "LB1";
        LB1.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(LB1,false);

        FormulaData LB2;
        LB2 = Base-2.618*TR;
        LB2.Name = "LB2";
        LB2.SetAttrs("width2,ColorGray");
        SETTEXTVISIBLE(LB2,false);

        FormulaData LB3;
        LB3 = Base-4.25*TR;
        LB3.Name = "LB3";
        LB3.SetAttrs("width2,ColorOrange");
        SETTEXTVISIBLE(LB3,false);

        FormulaData LB4;
        LB4 = Base-6.85*TR;
        LB4.Name = "LB4";
        LB4.SetAttrs("width2,ColorGray");
        SETTEXTVISIBLE(LB4,false);


        FormulaData TenkanSen;
        // Midpoint of the highest high and lowest low over the Tenkan window. A 9-bar window with
        // a top of 110 and a bottom of 100 gives 105.
        TenkanSen = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
        TenkanSen.Name = "Tenkan";
        TenkanSen.SetAttrs("ColorCyan");

        FormulaData KijunSen;
        KijunSen = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
        KijunSen.Name = "Kijun";
        KijunSen.SetAttrs("ColorMagenta");

        FormulaData ChikouSpan;
        // A negative REF shift puts on each bar the close from KIJUNPERIOD bars later, so with 26
        // each close is drawn 26 bars to the left.
        ChikouSpan = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD));
        ChikouSpan.Name = "Chikou";
        ChikouSpan.SetAttrs("ColorBlack");

        FormulaData MnTK;
        // MnTK and MxTK hold the lower and upper of Tenkan and Kijun. The fills below use them,
        // and so does the DALDARA 23 zone test.
        MnTK = MIN(TenkanSen, KijunSen);
        MnTK.Name = "MnTK";
        FormulaData MxTK;
        MxTK = MAX(TenkanSen, KijunSen);
        MxTK.Name = "MxTK";
        FormulaData BLTK;
	BLTK = TenkanSen >= KijunSen;
	BLTK.Name = "BLTK";
        FormulaData BRTK;
	BRTK = TenkanSen < KijunSen;
	BRTK.Name = "BRTK";

        FormulaData SenkouSpanA;
        // The positive shift puts on each bar the Tenkan/Kijun average from KIJUNPERIOD bars
        // earlier.
        SenkouSpanA = REF((TenkanSen + KijunSen)/2, KIJUNPERIOD);
        SenkouSpanA.Name = "SenkouA";
        SenkouSpanA.SetAttrs("colorBlue");
        FormulaData SenkouSpanB;
        // Midpoint over a window of twice KIJUNPERIOD (52 bars at the default), shifted back by
        // KIJUNPERIOD like SenkouA.
        SenkouSpanB = REF((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2, KIJUNPERIOD);
        SenkouSpanB.Name = "SenkouB";
        SenkouSpanB.SetAttrs("Colorred");

        FormulaData MnSAB;
        // MnSAB and MxSAB are the lower and upper edges of the cloud, and ML and MR compare the
        // Tenkan/Kijun pair against them.
        MnSAB = MIN(SenkouSpanA, SenkouSpanB);
        MnSAB.Name = "MnSAB";
        FormulaData MxSAB;
        MxSAB = MAX(SenkouSpanA, SenkouSpanB);
        MxSAB.Name = "MxSAB";
        FormulaData BLSAB;
	BLSAB = SenkouSpanA >= SenkouSpanB;
	BLSAB.Name = "BLSAB";
        FormulaData BRSAB;
	BRSAB = SenkouSpanA < SenkouSpanB;
	BRSAB.Name = "BRSAB";
 
        FormulaData ML;
        // ML shades only when both Tenkan and Kijun are above the whole cloud, from the lower of
        // the two lines down to the cloud top. MR shades the mirror case, when both lines are
        // below the cloud.
        ML = FILLRGN(MnTK>MxSAB, MnTK, MxSAB);
        ML.SetAttrs("Brush#307FFF00");
        FormulaData MR;
        MR = FILLRGN(MxTK<MnSAB, MxTK, MnSAB);
        MR.SetAttrs("Brush#30F4A460");
        FormulaData MM;
        // MM shades the cloud when SenkouA is higher and M2 when SenkouB is higher. MM2 and MMM2
        // do the same between Tenkan and Kijun, so on bars where the two lines are equal neither
        // fill of a pair is drawn.
        MM = FILLRGN(SenkouSpanA>SenkouSpanB, SenkouSpanA, SenkouSpanB);
        MM.SetAttrs("Brush#300000FF");
        FormulaData M2;
        M2 = FILLRGN(SenkouSpanB>SenkouSpanA, SenkouSpanA, SenkouSpanB);
        M2.SetAttrs("Brush#30FF0000");
        FormulaData MM2;
        MM2 = FILLRGN(TenkanSen> KijunSen, TenkanSen, KijunSen);
        MM2.SetAttrs("Brush#3500FFFF");
        FormulaData MMM2;
        MMM2 = FILLRGN(KijunSen> TenkanSen, TenkanSen, KijunSen);
        MMM2.SetAttrs("Brush#30FF00FF");
	// Hides the value labels of the Ichimoku lines, leaving the lines and fills drawn.
	SETTEXTVISIBLE(TenkanSen,false);
	SETTEXTVISIBLE(KijunSen,false);
	SETTEXTVISIBLE(ChikouSpan,false);
	SETTEXTVISIBLE(SenkouSpanA,false);
	SETTEXTVISIBLE(SenkouSpanB,false);


        FormulaData DD;
        // DD is a 3-bar typical-price average shifted back one bar, and DD1 is DD one bar further
        // back. They are the same average on consecutive bars, so their gap shows its one-bar
        // change.
        DD = REF(MA((H+L+C)/3,3),1);
        DD.Name = "DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        FormulaData DD1;
        DD1 = REF(DD,1);
        DD1.Name = "DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
        FormulaData WD;
        // Shifted back one bar like DD, but averaged over 15 bars.
        WD = REF(MA((H+L+C)/3,15),1);
        WD.Name = "WD";
        WD.SetAttrs("Width3,ColorRed");
        FormulaData PLmx;
        // PLmx and PLmn are the upper and lower of DD and DD1, giving the band that DALDARA 22
        // tests the close against.
        PLmx = MAX(DD,DD1);
        PLmx.Name = "PLmx";
        FormulaData PLmn;
        PLmn = MIN(DD,DD1);
        PLmn.Name = "PLmn";
        SETTEXTVISIBLE(DD,false);
        SETTEXTVISIBLE(DD1,false);
        SETTEXTVISIBLE(WD,false);
        FormulaData DotBull;
        // DotBull fills the gap while DD is rising and DotBear while it is falling. On a bar where
        // DD equals DD1, neither is drawn.
        DotBull = FILLRGN(DD>DD1, DD, DD1);
        DotBull.SetAttrs("Brush#5000FF00");
        FormulaData DotBear;
        DotBear = FILLRGN(DD<DD1, DD, DD1);
        DotBear.SetAttrs("Brush#80008000");



// Each of the twenty blocks takes an RSI of the close at period n and rescales it over the last n
// RSI values as (RSI - lowest) / (highest - lowest). The periods are 3, 6, and so on up to 60, and
// the result runs from 0 at the window low to 1 at the window high. With RSI values 40, 60 and 50,
// the reading is (50-40)/(60-40) = 0.5.
FormulaData WRSI1;
WRSI1= RSI(CLOSE,3);
WRSI1.Name="WRSI1";
FormulaData STOCHRSI1;
STOCHRSI1= (WRSI1-LLV(WRSI1,3))/(HHV(WRSI1,3)-LLV(WRSI1,3));
STOCHRSI1.Name="STOCHRSI1";


FormulaData WRSI2;
WRSI2= RSI(CLOSE,6);
WRSI2.Name="WRSI2";
FormulaData STOCHRSI2;
STOCHRSI2= (WRSI2-LLV(WRSI2,6))/(HHV(WRSI2,6)-LLV(WRSI2,6));
STOCHRSI2.Name="STOCHRSI2";


FormulaData WRSI3;
WRSI3= RSI(CLOSE,9);
WRSI3.Name="WRSI3";
FormulaData STOCHRSI3;
STOCHRSI3= (WRSI3-LLV(WRSI3,9))/(HHV(WRSI3,9)-LLV(WRSI3,9));
STOCHRSI3.Name="STOCHRSI3";


FormulaData WRSI4;
WRSI4= RSI(CLOSE,12);
WRSI4.Name="WRSI4";
FormulaData STOCHRSI4;
STOCHRSI4= (WRSI4-LLV(WRSI4,12))/(HHV(WRSI4,12)-LLV(WRSI4,12));
STOCHRSI4.Name="STOCHRSI4";

FormulaData WRSI5;
WRSI5= RSI(CLOSE,15);
WRSI5.Name="WRSI5";
FormulaData STOCHRSI5;
STOCHRSI5= (WRSI5-LLV(WRSI5,15))/(HHV(WRSI5,15)-LLV(WRSI5,15));
STOCHRSI5.Name="STOCHRSI5";

FormulaData WRSI6;
WRSI6= RSI(CLOSE,18);
WRSI6.Name="WRSI6";
FormulaData STOCHRSI6;
STOCHRSI6= (WRSI6-LLV(WRSI6,18))/(HHV(WRSI6,18)-LLV(WRSI6,18));
STOCHRSI6.Name="STOCHRSI6";

FormulaData WRSI7;
WRSI7= RSI(CLOSE,21);
WRSI7.Name="WRSI7";
FormulaData STOCHRSI7;
STOCHRSI7= (WRSI7-LLV(WRSI7,21))/(HHV(WRSI7,21)-LLV(WRSI7,21));
STOCHRSI7.Name="STOCHRSI7";

FormulaData WRSI8;
WRSI8= RSI(CLOSE,24);
WRSI8.Name="WRSI8";
FormulaData STOCHRSI8;
STOCHRSI8= (WRSI8-LLV(WRSI8,24))/(HHV(WRSI8,24)-LLV(WRSI8,24));
STOCHRSI8.Name="STOCHRSI8";

FormulaData WRSI9;
WRSI9= RSI(CLOSE,27);
WRSI9.Name="WRSI9";
FormulaData STOCHRSI9;
STOCHRSI9= (WRSI9-LLV(WRSI9,27))/(HHV(WRSI9,27)-LLV(WRSI9,27));
STOCHRSI9.Name="STOCHRSI9";

FormulaData WRSI10;
WRSI10= RSI(CLOSE,30);
WRSI10.Name="WRSI10";
FormulaData STOCHRSI10;
STOCHRSI10= (WRSI10-LLV(WRSI10,30))/(HHV(WRSI10,30)-LLV(WRSI10,30));
STOCHRSI10.Name="STOCHRSI10";

FormulaData WRSI11;
WRSI11= RSI(CLOSE,33);
WRSI11.Name="WRSI11";
FormulaData STOCHRSI11;
STOCHRSI11= (WRSI11-LLV(WRSI11,33))/(HHV(WRSI11,33)-LLV(WRSI11,33));
STOCHRSI11.Name="STOCHRSI11";

FormulaData WRSI12;
WRSI12= RSI(CLOSE,36);
WRSI12.Name="WRSI12";
FormulaData STOCHRSI12;
STOCHRSI12= (WRSI12-LLV(WRSI12,36))/(HHV(WRSI12,36)-LLV(WRSI12,36));
STOCHRSI12.Name="STOCHRSI12";

FormulaData WRSI13;
WRSI13= RSI(CLOSE,39);
WRSI13.Name="WRSI13";
FormulaData STOCHRSI13;
STOCHRSI13= (WRSI13-LLV(WRSI13,39))/(HHV(WRSI13,39)-LLV(WRSI13,39));
STOCHRSI13.Name="STOCHRSI13";

FormulaData WRSI14;
WRSI14= RSI(CLOSE,42);
WRSI14.Name="WRSI14";
FormulaData STOCHRSI14;
STOCHRSI14= (WRSI14-LLV(WRSI14,42))/(HHV(WRSI14,42)-LLV(WRSI14,42));
STOCHRSI14.Name="STOCHRSI14";

FormulaData WRSI15;
WRSI15= RSI(CLOSE,45);
WRSI15.Name="WRSI15";
FormulaData STOCHRSI15;
STOCHRSI15= (WRSI15-LLV(WRSI15,45))/(HHV(WRSI15,45)-LLV(WRSI15,45));
STOCHRSI15.Name="STOCHRSI15";

FormulaData WRSI16;
WRSI16= RSI(CLOSE,48);
WRSI16.Name="WRSI16";
FormulaData STOCHRSI16;
STOCHRSI16= (WRSI16-LLV(WRSI16,48))/(HHV(WRSI16,48)-LLV(WRSI16,48));
STOCHRSI16.Name="STOCHRSI16";

FormulaData WRSI17;
WRSI17= RSI(CLOSE,51);
WRSI17.Name="WRSI17";
FormulaData STOCHRSI17;
STOCHRSI17= (WRSI17-LLV(WRSI17,51))/(HHV(WRSI17,51)-LLV(WRSI17,51));
STOCHRSI17.Name="STOCHRSI17";

FormulaData WRSI18;
WRSI18= RSI(CLOSE,54);
WRSI18.Name="WRSI18";
FormulaData STOCHRSI18;
STOCHRSI18= (WRSI18-LLV(WRSI18,54))/(HHV(WRSI18,54)-LLV(WRSI18,54));
STOCHRSI18.Name="STOCHRSI18";

FormulaData WRSI19;
WRSI19= RSI(CLOSE,57);
WRSI19.Name="WRSI19";
FormulaData STOCHRSI19;
STOCHRSI19= (WRSI19-LLV(WRSI19,57))/(HHV(WRSI19,57)-LLV(WRSI19,57));
STOCHRSI19.Name="STOCHRSI19";


FormulaData WRSI20;
WRSI20= RSI(CLOSE,60);
WRSI20.Name="WRSI20";
FormulaData STOCHRSI20;
STOCHRSI20= (WRSI20-LLV(WRSI20,60))/(HHV(WRSI20,60)-LLV(WRSI20,60));
STOCHRSI20.Name="STOCHRSI20";

FormulaData A1;
// Each flag is 1 when its reading is at least 0.5, so a reading of exactly 0.5, as in the 40/60/50
// example, counts as high.
A1=IF(STOCHRSI1>=0.5,1,0);
A1.Name="A1";
FormulaData A2;
A2=IF(STOCHRSI2>=0.5,1,0);
A2.Name="A2";
FormulaData A3;
A3=IF(STOCHRSI3>=0.5,1,0);
A3.Name="A3";
FormulaData A4;
A4=IF(STOCHRSI4>=0.5,1,0);
A4.Name="A4";
FormulaData A5;
A5=IF(STOCHRSI5>=0.5,1,0);
A5.Name="A5";
FormulaData A6;
A6=IF(STOCHRSI6>=0.5,1,0);
A6.Name="A6";
FormulaData A7;
A7=IF(STOCHRSI7>=0.5,1,0);
A7.Name="A7";
FormulaData A8;
A8=IF(STOCHRSI8>=0.5,1,0);
A8.Name="A8";
FormulaData A9;
A9=IF(STOCHRSI9>=0.5,1,0);
A9.Name="A9";
FormulaData A10;
A10=IF(STOCHRSI10>=0.5,1,0);
A10.Name="A10";
FormulaData A11;
A11=IF(STOCHRSI11>=0.5,1,0);
A11.Name="A11";
FormulaData A12;
A12=IF(STOCHRSI12>=0.5,1,0);
A12.Name="A12";
FormulaData A13;
A13=IF(STOCHRSI13>=0.5,1,0);
A13.Name="A13";
FormulaData A14;
A14=IF(STOCHRSI14>=0.5,1,0);
A14.Name="A14";
FormulaData A15;
A15=IF(STOCHRSI15>=0.5,1,0);
A15.Name="A15";
FormulaData A16;
A16=IF(STOCHRSI16>=0.5,1,0);
A16.Name="A16";
FormulaData A17;
A17=IF(STOCHRSI17>=0.5,1,0);
A17.Name="A17";
FormulaData A18;
A18=IF(STOCHRSI18>=0.5,1,0);
A18.Name="A18";
FormulaData A19;
A19=IF(STOCHRSI19>=0.5,1,0);
A19.Name="A19";
FormulaData A20;
A20=IF(STOCHRSI20>=0.5,1,0);
A20.Name="A20";



// Total counts the high flags, so it ranges from 0 to 20. When eight of the twenty readings are at
// or above 0.5, Total is 8.
FormulaData Total;
// Mode DALDARA 1 treats a falling Total as weak and a flat or rising Total as strong.
Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name="Total";
Total.SetAttrs("Width3,ColorBlack");


 FormulaData TotalA;
 TotalA=MA(Total,5);
 TotalA.Name="TotalA";
 TotalA.SetAttrs("Width3,ColorRed");

 FormulaData CloseUp;
 // A close equal to the previous close counts as CloseUp, and CloseDn needs a strictly lower
 // close. A bar with a previous close is therefore always exactly one of the two.
 CloseUp=CLOSE>=REF(CLOSE,1);
 CloseUp.Name="Closeup";
 FormulaData CloseDn;
 CloseDn=CLOSE<REF(CLOSE,1);
 CloseDn.Name="CloseDn";

 FormulaData AA1;
 // DALDARA 1 to 21 selects one candle-colouring rule, and DALDARA 22 and 23 are handled by AA5 to AA16. At
 // most one branch of each chain can match a bar. A bar outside the chosen rule gets NaN, so AA1
 // to AA4 draw nothing for it. Mode 1 compares Total with the previous bar, and mode k (2 to 21)
 // reads A(k-1), so DALDARA 2 uses the 3-period reading and DALDARA 21 the 60-period one.
 AA1 =IF( DALDARA==1 & Total < REF(Total,1) & CloseUp ,STOCK,
      IF( DALDARA==2 & A1==0    & CloseUp,STOCK,
      IF( DALDARA==3 & A2==0    & CloseUp,STOCK,
      IF( DALDARA==4 & A3==0    & CloseUp,STOCK,
      IF( DALDARA==5 & A4==0    & CloseUp,STOCK,
      IF( DALDARA==6 & A5==0    & CloseUp,STOCK,
      IF( DALDARA==7 & A6==0    & CloseUp,STOCK,
      IF( DALDARA==8 & A7==0    & CloseUp,STOCK,
      IF( DALDARA==9 & A8==0    & CloseUp,STOCK,
      IF( DALDARA==10 & A9==0    & CloseUp,STOCK,
      IF( DALDARA==11 & A10==0    & CloseUp,STOCK,
      IF( DALDARA==12 & A11==0    & CloseUp,STOCK,
      IF( DALDARA==13 & A12==0    & CloseUp,STOCK,
      IF( DALDARA==14 & A13==0    & CloseUp,STOCK,
      IF( DALDARA==15 & A14==0    & CloseUp,STOCK,
      IF( DALDARA==16 & A15==0    & CloseUp,STOCK,
      IF( DALDARA==17 & A16==0    & CloseUp,STOCK,
      IF( DALDARA==18 & A17==0    & CloseUp,STOCK,
      IF( DALDARA==19 & A18==0    & CloseUp,STOCK,
      IF( DALDARA==20 & A19==0    & CloseUp,STOCK,
      IF( DALDARA==21 & A20==0    & CloseUp,STOCK,double.NaN)))))))))) )))))))))) );

 // AA1 and AA2 both draw in dark red and differ only in fill. AA1 has a white body for up closes,
 // and AA2 has a dark red body for down closes.
 AA1.Name="AA1";
 AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
 FormulaData AA2;
 // Same mode chain as AA1 with CloseDn in place of CloseUp, so AA1 and AA2 never both draw on one
 // bar.
 AA2 =IF(DALDARA==1 & Total < REF(Total,1) & CloseDn,STOCK,
      IF(DALDARA==2 & A1==0    & CloseDn,STOCK,
      IF(DALDARA==3 & A2==0    & CloseDn,STOCK,
      IF(DALDARA==4 & A3==0    & CloseDn,STOCK,
      IF(DALDARA==5 & A4==0    & CloseDn,STOCK,
      IF(DALDARA==6 & A5==0    & CloseDn,STOCK,
      IF(DALDARA==7 & A6==0    & CloseDn,STOCK,
      IF(DALDARA==8 & A7==0    & CloseDn,STOCK,
      IF(DALDARA==9 & A8==0    & CloseDn,STOCK,
      IF(DALDARA==10 & A9==0    & CloseDn,STOCK,
      IF(DALDARA==11 & A10==0    & CloseDn,STOCK,
      IF(DALDARA==12 & A11==0    & CloseDn,STOCK,
      IF(DALDARA==13 & A12==0    & CloseDn,STOCK,
      IF(DALDARA==14 & A13==0    & CloseDn,STOCK,
      IF(DALDARA==15 & A14==0    & CloseDn,STOCK,
      IF(DALDARA==16 & A15==0    & CloseDn,STOCK,
      IF(DALDARA==17 & A16==0    & CloseDn,STOCK,
      IF(DALDARA==18 & A17==0    & CloseDn,STOCK,
      IF(DALDARA==19 & A18==0    & CloseDn,STOCK,
      IF(DALDARA==20 & A19==0    & CloseDn,STOCK,
      IF(DALDARA==21 & A20==0    & CloseDn,STOCK,double.NaN)))))))))) )))))))))) );
 AA2.Name="AA2";
 AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA3;
 // These tests are the complements of AA1 and AA2: Total at or above the previous bar instead of
 // below it, and A==1 instead of A==0. In modes 1 to 21, a bar with defined values falls into
 // exactly one of AA1 to AA4. For example, with DALDARA 5, A4 equal to 1 and an up close, the bar
 // goes to AA3.
 AA3 =IF(DALDARA==1 & Total >= REF(Total,1) & CloseUp,STOCK,
      IF(DALDARA==2 & A1==1    & CloseUp,STOCK,
      IF(DALDARA==3 & A2==1    & CloseUp,STOCK,
      IF(DALDARA==4 & A3==1    & CloseUp,STOCK,
      IF(DALDARA==5 & A4==1    & CloseUp,STOCK,
      IF(DALDARA==6 & A5==1    & CloseUp,STOCK,
      IF(DALDARA==7 & A6==1    & CloseUp,STOCK,
      IF(DALDARA==8 & A7==1    & CloseUp,STOCK,
      IF(DALDARA==9 & A8==1    & CloseUp,STOCK,
      IF(DALDARA==10 & A9==1    & CloseUp,STOCK,
      IF(DALDARA==11 & A10==1    & CloseUp,STOCK,
      IF(DALDARA==12 & A11==1    & CloseUp,STOCK,
      IF(DALDARA==13 & A12==1    & CloseUp,STOCK,
      IF(DALDARA==14 & A13==1    & CloseUp,STOCK,
      IF(DALDARA==15 & A14==1    & CloseUp,STOCK,
      IF(DALDARA==16 & A15==1    & CloseUp,STOCK,
      IF(DALDARA==17 & A16==1    & CloseUp,STOCK,
      IF(DALDARA==18 & A17==1    & CloseUp,STOCK,
      IF(DALDARA==19 & A18==1    & CloseUp,STOCK,
      IF(DALDARA==20 & A19==1    & CloseUp,STOCK,
      IF(DALDARA==21 & A20==1    & CloseUp,STOCK,double.NaN)))))))))) )))))))))) );
 AA3.Name="AA3";
 // Blue marks the high-flag side, with AA3 hollow for up closes and AA4 filled for down closes.
 AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA4;
 AA4 =IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn,STOCK,
      IF(DALDARA==2 & A1==1    & CloseDn,STOCK,
      IF(DALDARA==3 & A2==1    & CloseDn,STOCK,
      IF(DALDARA==4 & A3==1    & CloseDn,STOCK,
      IF(DALDARA==5 & A4==1    & CloseDn,STOCK,
      IF(DALDARA==6 & A5==1    & CloseDn,STOCK,
      IF(DALDARA==7 & A6==1    & CloseDn,STOCK,
      IF(DALDARA==8 & A7==1    & CloseDn,STOCK,
      IF(DALDARA==9 & A8==1    & CloseDn,STOCK,
      IF(DALDARA==10 & A9==1    & CloseDn,STOCK,
      IF(DALDARA==11 & A10==1    & CloseDn,STOCK,
      IF(DALDARA==12 & A11==1    & CloseDn,STOCK,
      IF(DALDARA==13 & A12==1    & CloseDn,STOCK,
      IF(DALDARA==14 & A13==1    & CloseDn,STOCK,
      IF(DALDARA==15 & A14==1    & CloseDn,STOCK,
      IF(DALDARA==16 & A15==1    & CloseDn,STOCK,
      IF(DALDARA==17 & A16==1    & CloseDn,STOCK,
      IF(DALDARA==18 & A17==1    & CloseDn,STOCK,
      IF(DALDARA==19 & A18==1    & CloseDn,STOCK,
      IF(DALDARA==20 & A19==1    & CloseDn,STOCK,
      IF(DALDARA==21 & A20==1    & CloseDn,STOCK,double.NaN)))))))))) )))))))))) );
 AA4.Name="AA4";
 AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


FormulaData AA5;
// DALDARA 22 compares the close with the band between DD and DD1. A close exactly equal to PLmn
// matches none of AA5, AA7 or AA9. When DD equals DD1, only the below and at-or-above cases can
// match.
AA5=IF(DALDARA==22 & CLOSE<PLmn & CloseUp ,STOCK,double.NaN);
AA5.Name="AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6;
// Below both DD and DD1 on a down close gives a filled red candle.
AA6=IF(DALDARA==22 & CLOSE<PLmn & CloseDn ,STOCK,double.NaN);
AA6.Name="AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


FormulaData AA7;
// At or above the upper of DD and DD1 gives blue, hollow for up closes and filled for down closes.
// With DD 101 and DD1 99, a close of 101 lands here.
AA7=IF(DALDARA==22 & CLOSE>=PLmx & CloseUp,STOCK,double.NaN);
AA7.Name="AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8;
AA8=IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
AA8.Name="AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


FormulaData AA9;
// Strictly inside the DD/DD1 band gives gold. With DD 101 and DD1 99, a close of 100 on a down bar
// goes to AA10 and one on an up bar goes to AA9.
AA9=IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & CloseUp, STOCK,double.NaN);
AA9.Name="AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10;
AA10=IF(DALDARA==22 & CLOSE>PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
AA10.Name="AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
FormulaData AA11;
// DALDARA 23 uses the same three zones as DALDARA 22, but against the Tenkan/Kijun band (MnTK to MxTK). A
// close equal to MnTK is not coloured.
AA11=IF(DALDARA==23 & CLOSE<MnTK & CloseUp ,STOCK,double.NaN);
AA11.Name="AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA12;
// Below both Tenkan and Kijun on a down close gives a filled red candle.
AA12=IF(DALDARA==23 & CLOSE<MnTK & CloseDn ,STOCK,double.NaN);
AA12.Name="AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA13;
// At or above the higher of Tenkan and Kijun gives blue. With Tenkan 105 and Kijun 103, any close
// from 105 up matches.
AA13=IF(DALDARA==23 & CLOSE>=MxTK & CloseUp,STOCK,double.NaN);
AA13.Name="AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA14;
AA14=IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
AA14.Name="AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA15;
// Strictly between Tenkan and Kijun gives gold. With Tenkan 105 and Kijun 103, a close of 104
// matches, and a close of exactly 103 draws no candle.
AA15=IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & CloseUp, STOCK,double.NaN);
AA15.Name="AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA16;
AA16=IF(DALDARA==23 & CLOSE>MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
AA16.Name="AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Hides the value labels of all sixteen candle series.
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

// Every series listed here is drawn, so adding or dropping one changes the chart. MID, Base, A,
// TR, PLmx, PLmn, Total, TotalA, the A flags and the STOCHRSI series are not listed, so those only
// feed other calculations.
return new FormulaPackage(UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,TenkanSen,KijunSen,ChikouSpan,
	SenkouSpanA,SenkouSpanB,ML,MR,MM,M2,MM2,MMM2,DD,DD1,WD,DotBull,DotBear,AA1,AA2,AA3,
        AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,"");


     }//End Of Run Method




     /// <summary>
     /// Display name "Clouds", which is separate from the class name.
     /// </summary>
     public override string LongName
      {
        get { return "Clouds"; }
      }


     /// <summary>
     /// Description is left as an empty string.
     /// </summary>
     public override string Description
      {
        get { return ""; }
      }



   }// End of Class
}
