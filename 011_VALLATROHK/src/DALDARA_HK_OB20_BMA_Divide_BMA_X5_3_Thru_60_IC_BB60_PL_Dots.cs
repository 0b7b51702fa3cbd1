/*
 * Draws a price-chart overlay and recolours price bars. It builds a one-bar-lagged typical-price
 * average with two pairs of deviation bands, Tenkan, Kijun and Senkou lines with shaded fills, and
 * short DD/DD1/WD averages with their own fills. Twenty flags each compare two
 * Butterworth-filtered mid prices, and their sum, Total, drives one colouring mode. The other
 * modes read a single flag or where the close sits. The constructor registers seven numeric
 * parameters that have public fields of matching names. Run reads those fields, rebuilds every
 * series from the bar data, and returns the plotted ones in one FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run builds every series on each call, and the only state kept between calls is the parameter
    /// fields.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X5_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
    /// <summary>
    /// Bar count for both MID's moving average and the standard deviation of CLOSE that sets the
    /// band widths.
    /// </summary>
    public double BBN;
    /// <summary>
    /// Deviation multiplier for the inner band pair HL/LL. P2 does the same for the outer pair
    /// HL2/LL2.
    /// </summary>
    public double P1;
    public double P2;
    public double TENKANPERIOD;
    public double KIJUNPERIOD;
    /// <summary>
    /// Chikou is drawn only when this is nonzero. At 0 every Chikou value is NaN.
    /// </summary>
    public double CHIKOU_PLT;
    /// <summary>
    /// Selects the bar-colouring rule: 1 to 21 go through AA1..AA4, 22 through AA5..AA10, and 23
    /// through AA11..AA16.
    /// </summary>
    public double DALDARA;

    public DALDARA_HK_OB20_BMA_Divide_BMA_X5_3_Thru_60_IC_BB60_PL_Dots()
    : base()
    {
    // Each call gives a name and three numeric strings. For DALDARA these are 2, 0 and 23,
    // matching the 0..23 modes handled in Run.
    AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
 AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double); 
 AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double); 
 AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
 AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
 AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double); 
 AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
    // Stored on the base before any series is built, since every series below is derived from the
    // bars.
    DataProvider = DP;
    
    // Typical price is (H+L+C)/3, so a bar with H=12, L=8 and C=10 contributes 10. The average is
    // shifted one bar back, so the current bar's value is left out of MID.
    FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
        // The width is P1 times the deviation of CLOSE over BBN bars, with no one-bar shift. With
        // MID=100, deviation=2, P1=1 and P2=2, HL/LL are 102/98 and HL2/LL2 are 104/96.
        FormulaData HL = MID + P1*STDP(CLOSE,BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
        FormulaData LL = MID - P1*STDP(CLOSE,BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
        FormulaData HL2 = MID + P2*STDP(CLOSE,BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
        FormulaData LL2 = MID - P2*STDP(CLOSE,BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");

        
        SETTEXTVISIBLE(MID,false);
        SETTEXTVISIBLE(HL,false);
        SETTEXTVISIBLE(LL,false);
        SETTEXTVISIBLE(HL2,false);
        SETTEXTVISIBLE(LL2,false);

        // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A high of 110 and a
        // low of 90 give 100. Kijun uses KIJUNPERIOD the same way.
        FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name= "Tenkan"; Tenkan.SetAttrs("ColorCyan");
        FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name= "Kijun"; Kijun.SetAttrs("ColorMagenta");
        // REF takes a negative offset here, the opposite direction of the REF(x,1) used for
        // previous-bar values.
        FormulaData Chikou = IF(CHIKOU_PLT==0,NaN,REF(C,-KIJUNPERIOD)); Chikou.Name= "Chikou"; Chikou.SetAttrs("ColorBlack");
        // MnTK and MxTK bound the Tenkan/Kijun pair. They set the fills below and the DALDARA 23
        // zones.
        FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
        FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
        FormulaData BLTK = Tenkan>=Kijun; BLTK.Name="BLTK";
        FormulaData BRTK = Tenkan<Kijun; BRTK.Name="BRTK";
        // Both Senkou lines are shifted by KIJUNPERIOD. SenkouB's midpoint spans 2*KIJUNPERIOD
        // bars, which is 52 with the default of 26.
        FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
        FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
        FormulaData  MnSAB = MIN(SenkouA,SenkouB);  MnSAB.Name="MnSAB";
        FormulaData  MxSAB = MAX(SenkouA,SenkouB);  MxSAB.Name="MxSAB";
        FormulaData  BLSAB = SenkouA >=SenkouB;  BLSAB.Name="BLSAB";
        FormulaData  BRSAB = SenkouA <SenkouB;  BRSAB.Name="BRSAB";
        // Shades between the lower of Tenkan/Kijun and the top of the Senkou pair, only where both
        // lines sit above that pair. The next fill covers the case where both sit below it.
        FormulaData TKTopBlueGreen = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);TKTopBlueGreen.SetAttrs("Brush#307FFF00");
        FormulaData TKTopMitten = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);TKTopMitten.SetAttrs("Brush#30F4A460");
        // Each of these fills is drawn only where its condition holds. When SenkouA equals
        // SenkouB, or Tenkan equals Kijun, neither fill of that pair is drawn.
        FormulaData SATopBlueRed = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);SATopBlueRed.SetAttrs("Brush#300000FF");
        FormulaData SBTopBlueRed = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);SBTopBlueRed.SetAttrs("Brush#30FF0000");
        FormulaData TKTopCyanMagenta = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);TKTopCyanMagenta.SetAttrs("Brush#3500FFFF");
        FormulaData KijunTopTenkan = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);KijunTopTenkan.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan,false);
        SETTEXTVISIBLE(Kijun,false);
        SETTEXTVISIBLE(Chikou,false);
        SETTEXTVISIBLE(SenkouA,false);
        SETTEXTVISIBLE(SenkouB,false);

        // A three-bar typical-price average lagged one bar. DD1 lags it one more bar, so comparing
        // DD with DD1 shows whether this short average rose from the previous bar.
        FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
        FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
        // WD is the same typical-price average over 15 bars, also lagged one bar. It is only
        // plotted.
        FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn bound the DD/DD1 pair for the DALDARA 22 zones.
        FormulaData PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
        FormulaData PLmn = MIN(DD,DD1); PLmn.Name="PLmn";
        SETTEXTVISIBLE(DD,false);
        SETTEXTVISIBLE(DD1,false);
        SETTEXTVISIBLE(WD,false);
        // Fills when DD rose (PLT) or fell (PLD). When DD equals DD1, neither fill is drawn.
        FormulaData PLT = FILLRGN(DD>DD1,DD,DD1);PLT.SetAttrs("Brush#5000FF00");
        FormulaData PLD = FILLRGN(DD<DD1,DD,DD1);PLD.SetAttrs("Brush#80008000");

        // Each filter smooths (OPEN+CLOSE)/2. Periods step by 3 from 3 to 60 for B1..B20, then by
        // 15 from 75 to 300 for B21..B36.
        var B1= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3); B1.Name="B1"; FormulaData B2= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6); B2.Name="B2";
        FormulaData B3= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9); B3.Name="B3"; FormulaData B4= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); B4.Name="B4";
        FormulaData B5= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); B5.Name="B5"; FormulaData B6= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18); B6.Name="B6";
        FormulaData B7= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21); B7.Name="B7"; FormulaData B8= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); B8.Name="B8";
        FormulaData B9= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27); B9.Name="B9"; FormulaData B10= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); B10.Name="B10";
        FormulaData B11= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33); B11.Name="B11"; FormulaData B12= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); B12.Name="B12";
        FormulaData B13= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39); B13.Name="B13"; FormulaData B14= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42); B14.Name="B14";
        FormulaData B15= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); B15.Name="B15"; FormulaData B16= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); B16.Name="B16";
        FormulaData B17= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51); B17.Name="B17"; FormulaData B18= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54); B18.Name="B18";
        FormulaData B19= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57); B19.Name="B19"; FormulaData B20= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B20.Name="B20";
        FormulaData B21= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75); B21.Name="B21"; FormulaData B22= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90); B22.Name="B22";
        FormulaData B23= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,105); B23.Name="B23"; FormulaData B24= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120); B24.Name="B24";
        FormulaData B25= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,135); B25.Name="B25"; FormulaData B26= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150); B26.Name="B26";
        FormulaData B27= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,165); B27.Name="B27"; FormulaData B28= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180); B28.Name="B28";
        FormulaData B29= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,195); B29.Name="B29"; FormulaData B30= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,210); B30.Name="B30";
        FormulaData B31= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225); B31.Name="B31"; FormulaData B32= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240); B32.Name="B32";
        FormulaData B33= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,255); B33.Name="B33"; FormulaData B34= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,270); B34.Name="B34";
        FormulaData B35= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,285); B35.Name="B35"; FormulaData B36= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300); B36.Name="B36";

        // Each flag is 1 when the faster filter divided by the slower one exceeds 1. For positive
        // values that means the faster is above. In every pair the slow period is five times the
        // fast one: A1 is 3 against 15, A4 is 12 against 60, A5 is 15 against 75, and A20 is 60
        // against 300. B1=101 with B5=100 gives 1.01 and A1=1. Equal values give 0.
        FormulaData A1= IF(B1/B5>1,1,0);  A1.Name="A1";
        FormulaData A2= IF(B2/B10>1,1,0); A2.Name="A2";
        FormulaData A3= IF(B3/B15>1,1,0);  A3.Name="A3";
        FormulaData A4= IF(B4/B20>1,1,0);  A4.Name="A4";
        FormulaData A5= IF(B5/B21>1,1,0);  A5.Name="A5";
        FormulaData A6= IF(B6/B22>1,1,0);  A6.Name="A6";
        FormulaData A7= IF(B7/B23>1,1,0);  A7.Name="A7";
        FormulaData A8= IF(B8/B24>1,1,0);  A8.Name="A8";
        FormulaData A9= IF(B9/B25>1,1,0);  A9.Name="A9";
        FormulaData A10= IF(B10/B26>1,1,0);  A10.Name="A10";
        FormulaData A11= IF(B11/B27>1,1,0);  A11.Name="A11";
        FormulaData A12= IF(B12/B28>1,1,0);  A12.Name="A12";
        FormulaData A13= IF(B13/B29>1,1,0);  A13.Name="A13";
        FormulaData A14= IF(B14/B30>1,1,0);  A14.Name="A14";
        FormulaData A15= IF(B15/B31>1,1,0);  A15.Name="A15";
        FormulaData A16= IF(B16/B32>1,1,0);  A16.Name="A16";
        FormulaData A17= IF(B17/B33>1,1,0);  A17.Name="A17";
        FormulaData A18= IF(B18/B34>1,1,0);  A18.Name="A18";
        FormulaData A19= IF(B19/B35>1,1,0);  A19.Name="A19";
        FormulaData A20= IF(B20/B36>1,1,0); A20.Name="A20";

        // Total counts how many of the 20 pairs are rising, so it runs from 0 to 20. DALDARA 1 colours
        // bars by whether this count fell against the previous bar.
        FormulaData Total= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
        // Five-bar moving average of Total.
        FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");

        // ">=" counts an unchanged close as up, so Closeup and CloseDn are complementary. This
        // lets every colour rule split each bar into exactly one up and one down series.
        FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
        FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";

        // DALDARA picks the rule that colours a bar: 1 compares Total with the previous bar, 2..21
        // test A1..A20 in turn (DALDARA=2 uses A1, DALDARA=21 uses A20), and 22 and 23 are handled by
        // AA5..AA16 below. With DALDARA=0 every branch ends in NaN, so no bar gets a colour from
        // AA1..AA16.
        FormulaData AA1= IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,NaN)))))))))))))))))))));AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // This mirrors AA1 with CloseDn, so for each DALDARA from 1 to 21 exactly one of AA1..AA4
        // covers a bar, as Closeup and CloseDn are complementary and each test (Total, or A==0
        // against A==1) splits in two.
        FormulaData AA2= IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // In DALDARA 1 the ">=" sends a bar with unchanged Total to this up series, keeping AA1 and
        // AA3 complementary.
        FormulaData AA3= IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // In each colour pair, the up-close series has a white brush and the down-close series a
        // brush of the line colour. The filled or hollow body shows close direction, while DarkRed
        // or Blue shows the test result.
        FormulaData AA4= IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // DALDARA 22 ranks the close against the band between DD and DD1. A close exactly on PLmn,
        // below PLmx, is gold. When DD equals DD1, "<PLmx" fails too, so only AA5..AA8 can match.
        FormulaData AA5= IF(DALDARA==22 & CLOSE <PLmn & Closeup,STOCK,NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        // Falling close below both DD and DD1, drawn solid red. AA5 is its hollow up-close twin.
        FormulaData AA6= IF(DALDARA==22 & CLOSE <PLmn & CloseDn,STOCK,NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        // A close equal to PLmx counts as blue. With DD=10 and DD1=12 the band is 10..12: a close
        // of 9.5 is red, 11 is gold, and 12 is blue.
        FormulaData AA7= IF(DALDARA==22 & CLOSE >=PLmx & Closeup,STOCK,NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA8= IF(DALDARA==22 & CLOSE >=PLmx & CloseDn,STOCK,NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Both bounds are needed for gold. A close of exactly 10 in the example above is at or
        // above PLmn and below PLmx, so it is gold, not red.
        FormulaData AA9= IF(DALDARA==22 & CLOSE >=PLmn & CLOSE <PLmx  & Closeup,STOCK,NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA10= IF(DALDARA==22 & CLOSE >=PLmn & CLOSE <PLmx  & CloseDn,STOCK,NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // DALDARA 23 follows the same three-zone scheme, using MnTK and MxTK in place of PLmn and
        // PLmx. A close exactly on MnTK, below MxTK, is gold.
        FormulaData AA11= IF(DALDARA==23 & CLOSE <MnTK & Closeup,STOCK,NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        // With Tenkan=100 and Kijun=104, a close of 99 is red, 100 up to just under 104 is gold,
        // and 104 or more is blue.
        FormulaData AA12= IF(DALDARA==23 & CLOSE <MnTK & CloseDn,STOCK,NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        FormulaData AA13= IF(DALDARA==23 & CLOSE >=MxTK & Closeup,STOCK,NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        FormulaData AA14= IF(DALDARA==23 & CLOSE >=MxTK & CloseDn,STOCK,NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        FormulaData AA15= IF(DALDARA==23 & CLOSE >=MnTK & CLOSE <MxTK  & Closeup,STOCK,NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        FormulaData AA16= IF(DALDARA==23 & CLOSE >=MnTK & CLOSE <MxTK  & CloseDn,STOCK,NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // Hides the text labels of all sixteen bar series, so only the recoloured bars show.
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

        // The package holds 37 series: the five band lines, five Tenkan/Kijun/Senkou lines, six
        // cloud fills, DD/DD1/WD, the two DD fills and AA1..AA16. Series built above but absent
        // from this array are not plotted, so adding one to the chart means adding it here.
        return new FormulaPackage(new FormulaData[]{MID

,HL

,LL

,HL2

,LL2

,Tenkan

,Kijun

,Chikou

,SenkouA

,SenkouB

,TKTopBlueGreen

,TKTopMitten

,SATopBlueRed

,SBTopBlueRed

,TKTopCyanMagenta

,KijunTopTenkan

,DD

,DD1

,WD

,PLT

,PLD

,AA1

,AA2

,AA3

,AA4

,AA5

,AA6

,AA7

,AA8

,AA9

,AA10

,AA11

,AA12

,AA13

,AA14

,AA15

,AA16
       }, "");
    }

    /// <summary>
    /// Display name returned to the host for this formula.
    /// </summary>
    public override string LongName
    {
        get
        {
            return "Clouds";
        }
    }

    /// <summary>
    /// Returns an empty description.
    /// </summary>
    public override string Description
    {
        get
        {
            return "";
        }
    }
    }


}
