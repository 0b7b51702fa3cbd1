/*
 * Draws a chart overlay from price bars: ATR-scaled bands around a smoothed typical-price base,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them, a short
 * pivot pair with its own fill, and bar colourings chosen by the DALDARA parameter. Run builds
 * every series in one pass, and each series is built only from series made before it. It stores
 * the data provider first because the price and series functions it calls read bars through it.
 * Twenty CCI-sign flags drive the colouring for DALDARA 1 to 21. DALDARA 22 colours against the
 * pivot pair and 23 against the Tenkan/Kijun pair. Only the series placed in the final array reach
 * the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CCI_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads BBN as an averaging length, TENKANPERIOD and KIJUNPERIOD as window lengths and
        /// shifts, CHIKOU_PLT as an on/off switch, and DALDARA as the bar-colouring selector.
        /// </summary>
        public double BBN; public double P1; public double P2; public double TENKANPERIOD; public double KIJUNPERIOD; public double CHIKOU_PLT; public double DALDARA;

        public DALDARA_HK_OB20_CCI_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Default);
            // Run uses these two values as HHV/LLV window lengths and as REF shifts, and it
            // doubles KIJUNPERIOD to get the SenkouB window.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            // In Run, 0 gives NaN on every Chikou bar, so no line is drawn; any other value plots
            // it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // The 0..23 span covers every selector value Run tests: 1 to 21 pick a CCI mode, 22
            // the pivot pair and 23 the Tenkan/Kijun pair. At 0, every coloured-bar series is NaN
            // on every bar.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must come first, since H, L, C, MA, ATR and the other series calls below all
            // draw their bars from it.
            DataProvider = DP;
            
            
            // MID averages the typical price (H+L+C)/3 over BBN bars and takes the value from the
            // previous bar, so the current bar's own prices never move it.
            FormulaData TC32=REF(MA((H+L+C)/3,BBN),1); TC32.Name="MID"; TC32.SetAttrs("Width3,ColorBlue");
            // The bands centre on Base, which is MID smoothed again over a fixed 60 bars, not on
            // MID itself.
            FormulaData TC33=MA(TC32,60); TC33.Name="Base";
            FormulaData TC34=((1)*ATR(10)); TC34.Name="A";
            // TR is the 10-bar ATR averaged over 60 bars, and every band offset is a multiple of
            // it.
            FormulaData TC35=MA(TC34,60); TC35.Name="TR";
            // Each band is Base plus or minus k times TR, with k of 1.618, 2.618, 4.25 and 6.85.
            // With Base 100 and TR 2, UB1..UB4 come to 103.236, 105.236, 108.5 and 113.7, and
            // LB1..LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData TC36=TC33+6.85*TC35; TC36.Name="UB4"; TC36.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(TC36,false);
            FormulaData TC37=TC33+4.25*TC35; TC37.Name="UB3"; TC37.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(TC37,false);
            FormulaData TC38=TC33+2.618*TC35; TC38.Name="UB2"; TC38.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(TC38,false);
            FormulaData TC39=TC33+1.618*TC35; TC39.Name="UB1"; TC39.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(TC39,false);
            FormulaData TC40=TC33.Clone(); TC40.Name="Cen"; TC40.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(TC40,false);
            FormulaData TC41=TC33-1.618*TC35; TC41.Name="LB1"; TC41.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(TC41,false);
            FormulaData TC42=TC33-2.618*TC35; TC42.Name="LB2"; TC42.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(TC42,false);
            FormulaData TC43=TC33-4.25*TC35; TC43.Name="LB3"; TC43.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(TC43,false);
            FormulaData TC44=TC33-6.85*TC35; TC44.Name="LB4"; TC44.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(TC44,false);
            // Tenkan is the midpoint of the highest high and lowest low over the last TENKANPERIOD
            // bars. A high of 110 and a low of 90 give 100. Kijun below does the same over
            // KIJUNPERIOD bars.
            FormulaData TC45=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
                TC45.Name="Tenkan"; TC45.SetAttrs("ColorCyan");
            FormulaData TC46=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
                TC46.Name="Kijun"; TC46.SetAttrs("ColorMagenta");
            
            // The cast turns the single parameter test into a series, so IF can choose per bar
            // with the same answer on every bar. The negative REF offset shifts the close in the
            // opposite direction from the positive offsets used elsewhere in Run.
            FormulaData TC47=IF((FormulaData)(CHIKOU_PLT==0),double.NaN,REF(C,-KIJUNPERIOD)); TC47.Name="Chikou";
                TC47.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They serve as
            // edges for the fills and for the DALDARA 23 colouring.
            FormulaData TC48=MIN(new FormulaData[]{TC45,TC46}); TC48.Name="MnTK";
            FormulaData TC49=MAX(new FormulaData[]{TC45,TC46}); TC49.Name="MxTK";
            (TC45>=TC46).Name="BLTK";
            (TC45<TC46).Name="BRTK";
            // SenkouA averages Tenkan and Kijun and takes that value from KIJUNPERIOD bars back,
            // which is 26 with the default.
            FormulaData TC50=REF((TC45+TC46)/2,KIJUNPERIOD); TC50.Name="SenkouA"; TC50.SetAttrs("colorBlue");
            // SenkouB takes the midpoint of the high/low range over twice KIJUNPERIOD bars, 52
            // with the default, and lags it by the same KIJUNPERIOD.
            FormulaData TC51=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
                TC51.Name="SenkouB"; TC51.SetAttrs("Colorred");
            
            // MnSAB and MxSAB are the cloud's edges. Of the two fills that follow, one shades the
            // gap between the pair and the cloud only when Tenkan and Kijun both sit above the
            // cloud (MnTK > MxSAB), and the other only when both sit below it (MxTK < MnSAB).
            // While the pair overlaps the cloud, neither is drawn.
            FormulaData TC52=MIN(new FormulaData[]{TC50,TC51}); TC52.Name="MnSAB"; FormulaData TC53=MAX(new FormulaData[]{TC50,TC51}); TC53.Name="MxSAB"; (TC50>=TC51).Name="BLSAB";
            (TC50<TC51).Name="BRSAB"; FormulaData TC54=FILLRGN((TC48>TC53),TC48,TC53); TC54.SetAttrs("Brush#307FFF00"); FormulaData TC55=FILLRGN((TC49<TC52),TC49,TC52); TC55.SetAttrs("Brush#30F4A460");
            // Each fill pair passes the same two series, and the strict comparison picks the
            // colour. On a bar where SenkouA equals SenkouB, or Tenkan equals Kijun, neither fill
            // of that pair is drawn.
            FormulaData TC56=FILLRGN((TC50>TC51),TC50,TC51); TC56.SetAttrs("Brush#300000FF"); FormulaData TC57=FILLRGN((TC51>TC50),TC50,TC51); TC57.SetAttrs("Brush#30FF0000"); FormulaData TC58=FILLRGN((TC45>TC46),TC45,TC46); TC58.SetAttrs("Brush#3500FFFF"); FormulaData TC59=FILLRGN((TC46>TC45),TC45,TC46); TC59.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TC45,false);
            SETTEXTVISIBLE(TC46,false);
            SETTEXTVISIBLE(TC47,false);
            SETTEXTVISIBLE(TC50,false);
            SETTEXTVISIBLE(TC51,false);
            
            // DD is the 3-bar typical-price average taken from the previous bar, and DD1 is DD one
            // bar earlier. The pair therefore compares two consecutive finished-bar values, and
            // PLmx and PLmn hold the higher and lower of them.
            FormulaData TC60=REF(MA((H+L+C)/3,3),1); TC60.Name="DD"; TC60.SetAttrs("Width2,ColorDarkGreen"); FormulaData TC61=REF(TC60,1); TC61.Name="DD1"; TC61.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same previous-bar typical-price average over 15 bars.
            FormulaData TC62=REF(MA((H+L+C)/3,15),1); TC62.Name="WD"; TC62.SetAttrs("Width3,ColorRed"); FormulaData TC63=MAX(new FormulaData[]{TC60,TC61}); TC63.Name="PLmx"; FormulaData TC64=MIN(new FormulaData[]{TC60,TC61}); TC64.Name="PLmn"; SETTEXTVISIBLE(TC60,false);
            SETTEXTVISIBLE(TC61,false);
            SETTEXTVISIBLE(TC62,false);
            // The lighter green shades bars where DD rose above DD1 and the darker green bars
            // where it fell. Equal values leave the bar unshaded.
            FormulaData TC65=FILLRGN((TC60>TC61),TC60,TC61); TC65.SetAttrs("Brush#5000FF00"); FormulaData TC66=FILLRGN((TC60<TC61),TC60,TC61); TC66.SetAttrs("Brush#80008000");
            FormulaData TC67=(HIGH+LOW+CLOSE)/3;
                // The ratio is the CCI over 4 bars. Because AVEDEV is a mean absolute deviation
                // and never negative, the ratio's sign follows TYP minus its average. The flag is
                // therefore 1 when the typical price is at or above its 4-bar mean: TYP 101
                // against a mean of 100 gives 1, whatever the 0.015 scale.
                TC67.Name="TYP"; FormulaData TC68=IF(((TC67-MA(TC67,4))/(0.015*AVEDEV(TC67,4)))>=0,1,0); TC68.Name="A1";
            // The flags An repeat the test with period 4n, up to 80 for A20. The colouring below
            // selects A(n-1) with DALDARA n, so changing a period here also changes what that
            // DALDARA value shows.
            FormulaData TC69=IF(((TC67-MA(TC67,8))/(0.015*AVEDEV(TC67,8)))>=0,1,0); TC69.Name="A2";
            FormulaData TC70=IF(((TC67-MA(TC67,12))/(0.015*AVEDEV(TC67,12)))>=0,1,0); TC70.Name="A3";
            FormulaData TC71=IF(((TC67-MA(TC67,16))/(0.015*AVEDEV(TC67,16)))>=0,1,0); TC71.Name="A4";
            FormulaData TC72=IF(((TC67-MA(TC67,20))/(0.015*AVEDEV(TC67,20)))>=0,1,0); TC72.Name="A5";
            FormulaData TC73=IF(((TC67-MA(TC67,24))/(0.015*AVEDEV(TC67,24)))>=0,1,0); TC73.Name="A6";
            FormulaData TC74=IF(((TC67-MA(TC67,28))/(0.015*AVEDEV(TC67,28)))>=0,1,0); TC74.Name="A7";
            FormulaData TC75=IF(((TC67-MA(TC67,32))/(0.015*AVEDEV(TC67,32)))>=0,1,0); TC75.Name="A8";
            FormulaData TC76=IF(((TC67-MA(TC67,36))/(0.015*AVEDEV(TC67,36)))>=0,1,0); TC76.Name="A9";
            FormulaData TC77=IF(((TC67-MA(TC67,40))/(0.015*AVEDEV(TC67,40)))>=0,1,0); TC77.Name="A10";
            FormulaData TC78=IF(((TC67-MA(TC67,44))/(0.015*AVEDEV(TC67,44)))>=0,1,0); TC78.Name="A11";
            FormulaData TC79=IF(((TC67-MA(TC67,48))/(0.015*AVEDEV(TC67,48)))>=0,1,0); TC79.Name="A12";
            FormulaData TC80=IF(((TC67-MA(TC67,52))/(0.015*AVEDEV(TC67,52)))>=0,1,0); TC80.Name="A13";
            FormulaData TC81=IF(((TC67-MA(TC67,56))/(0.015*AVEDEV(TC67,56)))>=0,1,0); TC81.Name="A14";
            FormulaData TC82=IF(((TC67-MA(TC67,60))/(0.015*AVEDEV(TC67,60)))>=0,1,0); TC82.Name="A15";
            FormulaData TC83=IF(((TC67-MA(TC67,64))/(0.015*AVEDEV(TC67,64)))>=0,1,0); TC83.Name="A16";
            FormulaData TC84=IF(((TC67-MA(TC67,68))/(0.015*AVEDEV(TC67,68)))>=0,1,0); TC84.Name="A17";
            FormulaData TC85=IF(((TC67-MA(TC67,72))/(0.015*AVEDEV(TC67,72)))>=0,1,0); TC85.Name="A18";
            FormulaData TC86=IF(((TC67-MA(TC67,76))/(0.015*AVEDEV(TC67,76)))>=0,1,0); TC86.Name="A19";
            FormulaData TC87=IF(((TC67-MA(TC67,80))/(0.015*AVEDEV(TC67,80)))>=0,1,0); TC87.Name="A20";
            // Total counts how many of the twenty periods have the typical price at or above its
            // mean, from 0 to 20. DALDARA 1 compares Total with its previous bar.
            FormulaData TC88=(TC68+TC69+TC70+TC71+TC72+TC73+TC74+TC75+TC76+TC77+TC78+TC79+TC80+TC81+TC82+TC83+TC84+TC85+TC86+TC87);
                // TotalA smooths Total over 5 bars.
                TC88.Name="Total"; TC88.SetAttrs("Width3,ColorBlack"); FormulaData TC32468=MA(TC88,5); TC32468.Name="TotalA"; TC32468.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split the bars by the prior close, and an unchanged close counts
            // as up. Every colouring below pairs a white-brush series for up bars with a filled
            // series for down bars.
            FormulaData TC89=CLOSE>=REF(CLOSE,1); TC89.Name="Closeup";
            // Bar colouring by CCI direction: DALDARA 1 compares Total with its previous bar, and DALDARA
            // n from 2 to 21 tests the single CCI sign flag of period 4*(n-1). Bars where that
            // flag is 0 and the close is not below the prior close are drawn hollow dark red. Any
            // DALDARA outside 1..21 gives NaN on every bar, so nothing is drawn.
            FormulaData TC90=CLOSE<REF(CLOSE,1); TC90.Name="CloseDn"; FormulaData TC91=IF((FormulaData)(DALDARA==1)&TC88<REF(TC88,1)&TC89,STOCK,IF((FormulaData)(DALDARA==2)&TC68==0&TC89,STOCK,IF((FormulaData)(DALDARA==3)&TC69==0&TC89,STOCK,IF((FormulaData)(DALDARA==4)&TC70==0&TC89,STOCK,IF((FormulaData)(DALDARA==5)&TC71==0&TC89,STOCK,IF((FormulaData)(DALDARA==6)&TC72==0&TC89,STOCK,IF((FormulaData)(DALDARA==7)&TC73==0&TC89,STOCK,IF((FormulaData)(DALDARA==8)&TC74==0&TC89,STOCK,IF((FormulaData)(DALDARA==9)&TC75==0&TC89,STOCK,IF((FormulaData)(DALDARA==10)&TC76==0&TC89,STOCK,IF((FormulaData)(DALDARA==11)&TC77==0&TC89,STOCK,IF((FormulaData)(DALDARA==12)&TC78==0&TC89,STOCK,IF((FormulaData)(DALDARA==13)&TC79==0&TC89,STOCK,IF((FormulaData)(DALDARA==14)&TC80==0&TC89,STOCK,IF((FormulaData)(DALDARA==15)&TC81==0&TC89,STOCK,IF((FormulaData)(DALDARA==16)&TC82==0&TC89,STOCK,IF((FormulaData)(DALDARA==17)&TC83==0&TC89,STOCK,IF((FormulaData)(DALDARA==18)&TC84==0&TC89,STOCK,IF((FormulaData)(DALDARA==19)&TC85==0&TC89,STOCK,IF((FormulaData)(DALDARA==20)&TC86==0&TC89,STOCK,IF((FormulaData)(DALDARA==21)&TC87==0&TC89,STOCK,double.NaN))))))))))))))))))))); TC91.Name="AA1";
                TC91.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 makes the same selection as AA1 but keeps only down closes, drawn filled dark
            // red.
            FormulaData TC92=IF((FormulaData)(DALDARA==1)&TC88<REF(TC88,1)&TC90,STOCK,IF((FormulaData)(DALDARA==2)&TC68==0&TC90,STOCK,IF((FormulaData)(DALDARA==3)&TC69==0&TC90,STOCK,IF((FormulaData)(DALDARA==4)&TC70==0&TC90,STOCK,IF((FormulaData)(DALDARA==5)&TC71==0&TC90,STOCK,IF((FormulaData)(DALDARA==6)&TC72==0&TC90,STOCK,IF((FormulaData)(DALDARA==7)&TC73==0&TC90,STOCK,IF((FormulaData)(DALDARA==8)&TC74==0&TC90,STOCK,IF((FormulaData)(DALDARA==9)&TC75==0&TC90,STOCK,IF((FormulaData)(DALDARA==10)&TC76==0&TC90,STOCK,IF((FormulaData)(DALDARA==11)&TC77==0&TC90,STOCK,IF((FormulaData)(DALDARA==12)&TC78==0&TC90,STOCK,IF((FormulaData)(DALDARA==13)&TC79==0&TC90,STOCK,IF((FormulaData)(DALDARA==14)&TC80==0&TC90,STOCK,IF((FormulaData)(DALDARA==15)&TC81==0&TC90,STOCK,IF((FormulaData)(DALDARA==16)&TC82==0&TC90,STOCK,IF((FormulaData)(DALDARA==17)&TC83==0&TC90,STOCK,IF((FormulaData)(DALDARA==18)&TC84==0&TC90,STOCK,IF((FormulaData)(DALDARA==19)&TC85==0&TC90,STOCK,IF((FormulaData)(DALDARA==20)&TC86==0&TC90,STOCK,IF((FormulaData)(DALDARA==21)&TC87==0&TC90,STOCK,double.NaN))))))))))))))))))))); TC92.Name="AA2";
                TC92.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This mirrors AA1 with the flag equal to 1 (or Total not falling under DALDARA 1). Each
            // bar therefore lands in exactly one of AA1..AA4 when DALDARA is 1..21: AA1 and AA3 are up
            // bars, AA2 and AA4 are down bars.
            FormulaData TC93=IF((FormulaData)(DALDARA==1)&TC88>=REF(TC88,1)&TC89,STOCK,IF((FormulaData)(DALDARA==2)&TC68==1&TC89,STOCK,IF((FormulaData)(DALDARA==3)&TC69==1&TC89,STOCK,IF((FormulaData)(DALDARA==4)&TC70==1&TC89,STOCK,IF((FormulaData)(DALDARA==5)&TC71==1&TC89,STOCK,IF((FormulaData)(DALDARA==6)&TC72==1&TC89,STOCK,IF((FormulaData)(DALDARA==7)&TC73==1&TC89,STOCK,IF((FormulaData)(DALDARA==8)&TC74==1&TC89,STOCK,IF((FormulaData)(DALDARA==9)&TC75==1&TC89,STOCK,IF((FormulaData)(DALDARA==10)&TC76==1&TC89,STOCK,IF((FormulaData)(DALDARA==11)&TC77==1&TC89,STOCK,IF((FormulaData)(DALDARA==12)&TC78==1&TC89,STOCK,IF((FormulaData)(DALDARA==13)&TC79==1&TC89,STOCK,IF((FormulaData)(DALDARA==14)&TC80==1&TC89,STOCK,IF((FormulaData)(DALDARA==15)&TC81==1&TC89,STOCK,IF((FormulaData)(DALDARA==16)&TC82==1&TC89,STOCK,IF((FormulaData)(DALDARA==17)&TC83==1&TC89,STOCK,IF((FormulaData)(DALDARA==18)&TC84==1&TC89,STOCK,IF((FormulaData)(DALDARA==19)&TC85==1&TC89,STOCK,IF((FormulaData)(DALDARA==20)&TC86==1&TC89,STOCK,IF((FormulaData)(DALDARA==21)&TC87==1&TC89,STOCK,double.NaN))))))))))))))))))))); TC93.Name="AA3";
                TC93.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 takes the down closes of the AA3 selection and draws them filled blue.
            FormulaData TC94=IF((FormulaData)(DALDARA==1)&TC88>=REF(TC88,1)&TC90,STOCK,IF((FormulaData)(DALDARA==2)&TC68==1&TC90,STOCK,IF((FormulaData)(DALDARA==3)&TC69==1&TC90,STOCK,IF((FormulaData)(DALDARA==4)&TC70==1&TC90,STOCK,IF((FormulaData)(DALDARA==5)&TC71==1&TC90,STOCK,IF((FormulaData)(DALDARA==6)&TC72==1&TC90,STOCK,IF((FormulaData)(DALDARA==7)&TC73==1&TC90,STOCK,IF((FormulaData)(DALDARA==8)&TC74==1&TC90,STOCK,IF((FormulaData)(DALDARA==9)&TC75==1&TC90,STOCK,IF((FormulaData)(DALDARA==10)&TC76==1&TC90,STOCK,IF((FormulaData)(DALDARA==11)&TC77==1&TC90,STOCK,IF((FormulaData)(DALDARA==12)&TC78==1&TC90,STOCK,IF((FormulaData)(DALDARA==13)&TC79==1&TC90,STOCK,IF((FormulaData)(DALDARA==14)&TC80==1&TC90,STOCK,IF((FormulaData)(DALDARA==15)&TC81==1&TC90,STOCK,IF((FormulaData)(DALDARA==16)&TC82==1&TC90,STOCK,IF((FormulaData)(DALDARA==17)&TC83==1&TC90,STOCK,IF((FormulaData)(DALDARA==18)&TC84==1&TC90,STOCK,IF((FormulaData)(DALDARA==19)&TC85==1&TC90,STOCK,IF((FormulaData)(DALDARA==20)&TC86==1&TC90,STOCK,IF((FormulaData)(DALDARA==21)&TC87==1&TC90,STOCK,double.NaN))))))))))))))))))))); TC94.Name="AA4";
                TC94.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the pivot pair DD/DD1. A close exactly on PLmn, below
            // PLmx, is gold.
            FormulaData TC95=IF((FormulaData)(DALDARA==22)&CLOSE<TC64&TC89,STOCK,double.NaN); TC95.Name="AA5";
                TC95.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData TC96=IF((FormulaData)(DALDARA==22)&CLOSE<TC64&TC90,STOCK,double.NaN); TC96.Name="AA6";
                TC96.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA7 and AA8 take closes at or above PLmx, while AA5 and AA6 take closes below PLmn.
            // With DD 100 and DD1 102, a close of 103 is blue, 99 is red and 101 is gold.
            FormulaData TC97=IF((FormulaData)(DALDARA==22)&CLOSE>=TC63&TC89,STOCK,double.NaN); TC97.Name="AA7";
                TC97.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData TC98=IF((FormulaData)(DALDARA==22)&CLOSE>=TC63&TC90,STOCK,double.NaN); TC98.Name="AA8";
                TC98.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold range runs from PLmn up to, but not including, PLmx. When DD equals DD1
            // that range is empty, so each bar is red or blue.
            FormulaData TC99=IF((FormulaData)(DALDARA==22)&CLOSE>=TC64&CLOSE<TC63&TC89,STOCK,double.NaN); TC99.Name="AA9";
                TC99.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData TC100=IF((FormulaData)(DALDARA==22)&CLOSE>=TC64&CLOSE<TC63&TC90,STOCK,double.NaN); TC100.Name="AA10";
                TC100.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-way split against the Tenkan/Kijun pair, with MnTK and
            // MxTK as the edges. A close exactly equal to MnTK is not caught by any of AA11..AA16.
            FormulaData TC101=IF((FormulaData)(DALDARA==23)&CLOSE<TC48&TC89,STOCK,double.NaN); TC101.Name="AA11";
                TC101.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData TC102=IF((FormulaData)(DALDARA==23)&CLOSE<TC48&TC90,STOCK,double.NaN); TC102.Name="AA12";
                TC102.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData TC103=IF((FormulaData)(DALDARA==23)&CLOSE>=TC49&TC89,STOCK,double.NaN); TC103.Name="AA13";
                TC103.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData TC104=IF((FormulaData)(DALDARA==23)&CLOSE>=TC49&TC90,STOCK,double.NaN); TC104.Name="AA14";
                TC104.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close equal to MnTK but below MxTK satisfies both tests here. With Tenkan 100 and
            // Kijun 104, a close of 100 lands in AA15 or AA16, and a close of 104 in AA13 or AA14.
            // If Tenkan equals Kijun, no close is gold.
            FormulaData TC105=IF((FormulaData)(DALDARA==23)&CLOSE>=TC48&CLOSE<TC49&TC89,STOCK,double.NaN); TC105.Name="AA15";
                TC105.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData TC106=IF((FormulaData)(DALDARA==23)&CLOSE>=TC48&CLOSE<TC49&TC90,STOCK,double.NaN); TC106.Name="AA16";
                TC106.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(TC97,false);
            SETTEXTVISIBLE(TC98,false);
            SETTEXTVISIBLE(TC99,false);
            SETTEXTVISIBLE(TC100,false);
            SETTEXTVISIBLE(TC101,false);
            SETTEXTVISIBLE(TC102,false);
            SETTEXTVISIBLE(TC103,false);
            SETTEXTVISIBLE(TC104,false);
            SETTEXTVISIBLE(TC105,false);
            SETTEXTVISIBLE(TC106,false);
            SETTEXTVISIBLE(TC91,false);
            SETTEXTVISIBLE(TC92,false);
            SETTEXTVISIBLE(TC93,false);
            SETTEXTVISIBLE(TC94,false);
            SETTEXTVISIBLE(TC95,false);
            SETTEXTVISIBLE(TC96,false);
            // The package carries these series in this order: the nine bands, the five Ichimoku
            // lines and their six fills, the three pivot-period lines and their two fills, then
            // the sixteen coloured-bar series.
            var p = new FormulaData[]{TC36,TC37,TC38,TC39,TC40,TC41,TC42,TC43,TC44,
              TC45,TC46,TC47,TC50,TC51,TC54,TC55,TC56,TC57,TC58,TC59,
              TC60,TC61,TC62,TC65,TC66,TC91,TC92,TC93,TC94,TC95,TC96,
              TC97,TC98,TC99,TC100,TC101,TC102,TC103,TC104,TC105,TC106};
            return new FormulaPackage(p,"");
        }

        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
