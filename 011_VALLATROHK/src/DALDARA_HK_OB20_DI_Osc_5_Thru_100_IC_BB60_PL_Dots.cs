/*
 * Builds a chart overlay from price bars: a typical-price band with standard-deviation envelopes,
 * an Ichimoku-style cloud with shaded regions, a short pivot band, and candle series coloured by a
 * chosen mode. Run first assigns the data provider, then builds every series in order, each new
 * one composed from those above it. Twenty directional oscillators become 0/1 flags, and those
 * flags and their sum decide which candle series carries each bar. The DALDARA parameter picks the
 * colouring test, so only that mode's AA series hold values and the rest stay NaN.
 */
using JalveVel.Edge;
using System;
using JalveVel.Edge.Scripting;
using VALLATRO;


namespace VALLATRO.HK
{
[UserCategory("HK")]
public class DALDARA_HK_OB20_DI_Osc_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
{
    /// <summary>
    /// BBN is the lookback for both the MID mean and the STDP deviation that sets the envelope
    /// width.
    /// </summary>
    public double BBN;
    /// <summary>
    /// P1 multiplies the deviation for the inner envelope HL/LL.
    /// </summary>
    public double P1;
    /// <summary>
    /// P2 multiplies the deviation for the outer envelope HL2/LL2.
    /// </summary>
    public double P2;
    public double TENKANPERIOD;
    /// <summary>
    /// KIJUNPERIOD also sets how far the Senkou lines and Chikou are shifted, and half the Senkou B
    /// window.
    /// </summary>
    public double KIJUNPERIOD;
    /// <summary>
    /// CHIKOU_PLT 0 makes Chikou all NaN; any other value plots it.
    /// </summary>
    public double CHIKOU_PLT;
    public double DALDARA;
    public DALDARA_HK_OB20_DI_Osc_5_Thru_100_IC_BB60_PL_Dots() : base()
    {
        // Arguments read as name, default, lower bound and upper bound, as the DALDARA line's 0 to
        // 23 range bears out.
        AddParam("BBN","60","10","100","",FormulaParamType.INTPARAM);
        AddParam("P1","1",".8","3","",FormulaParamType.INTPARAM);
        AddParam("P2","2","1.8","4","",FormulaParamType.INTPARAM);
        AddParam("TenkanPeriod","9","0","100","",FormulaParamType.INTPARAM);
        AddParam("KijunPeriod","26","0","100","",FormulaParamType.INTPARAM);
        AddParam("Chikou_Plt","0","0","1","",FormulaParamType.INTPARAM);
        // DALDARA selects the colouring mode, with valid values 0 to 23. Each AA series tests DALDARA
        // itself, so changing the numbering means editing every nested IF.
        AddParam("DALDARA","2","0","23","",FormulaParamType.INTPARAM);
    }

    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // The provider is assigned before any series is built from HIGH, LOW and CLOSE.
        DataProvider = DP;

        #pragma warning disable
        // MID is the BBN-bar mean of typical price (high+low+close)/3, taken one bar back so the
        // current bar is left out of its own mean.
        var MID=REF(MA((HIGH+LOW+CLOSE)/3,BBN),1); 
        MID.Name="MID";
        MID.SetAttrs("Width3,ColorBlue");
        // The envelopes add or subtract a multiple of the population standard deviation of close.
        // With MID 100, STDP 2, P1 1 and P2 2 you get HL 102, LL 98, HL2 104 and LL2 96.
        var HL=MID+(P1*STDP(CLOSE,BBN)); 
        HL.Name="HL";
        HL.SetAttrs("Width2,ColorBlack");
        var LL=MID-(P1*STDP(CLOSE,BBN)); 
        LL.Name="LL";
        LL.SetAttrs("Width2,ColorBlack");
        var HL2=MID+(P2*STDP(CLOSE,BBN)); 
        HL2.Name="HL2";
        HL2.SetAttrs("Width2,ColorBlack");
        var LL2=MID-(P2*STDP(CLOSE,BBN)); 
        LL2.Name="LL2";
        LL2.SetAttrs("Width2,ColorBlack");
        // This hides the value labels of the band lines.
        SETTEXTVISIBLE(MID,false);
        SETTEXTVISIBLE(HL,false);
        SETTEXTVISIBLE(LL,false);
        SETTEXTVISIBLE(HL2,false);
        SETTEXTVISIBLE(LL2,false);

        // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars, so a
        // high of 110 and a low of 90 give 100. Kijun does the same over KIJUNPERIOD.
        var Tenkan=(HHV(HIGH,TENKANPERIOD)+LLV(LOW,TENKANPERIOD))/2;
        Tenkan.Name="Tenkan";
        Tenkan.SetAttrs("ColorCyan");
        var Kijun=(HHV(HIGH,KIJUNPERIOD)+LLV(LOW,KIJUNPERIOD))/2;
        Kijun.Name="Kijun";
        Kijun.SetAttrs("ColorMagenta");
        // REF gets a negative offset here, so Chikou is shifted the opposite way to the Senkou
        // lines, which use a positive one.
        var Chikou=IF(CHIKOU_PLT==0,Double.NaN,REF(CLOSE,-KIJUNPERIOD));
        Chikou.Name="Chikou";
        Chikou.SetAttrs("ColorBlack");
        // These are the lower and upper edges of the Tenkan/Kijun pair, used by the R1/R2 fills
        // and by DALDARA 23.
        var MnTK=MIN(Tenkan,Kijun);
        MnTK.Name="MnTK";
        var MxTK=MAX(Tenkan,Kijun);
        MxTK.Name="MxTK";
        var BLTK=Tenkan>=Kijun;
        BLTK.Name="BLTK";
        var BRTK=Tenkan<Kijun;
        BRTK.Name="BRTK";

        // SenkouA is the Tenkan/Kijun average shifted KIJUNPERIOD bars. SenkouB is the high/low
        // midpoint over twice KIJUNPERIOD (52 bars with the default 26), shifted the same way.
        var SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
        SenkouA.Name="SenkouA";
        SenkouA.SetAttrs("colorBlue");
        var SenkouB=REF((HHV(HIGH,(2*KIJUNPERIOD))+LLV(LOW,(2*KIJUNPERIOD)))/2,KIJUNPERIOD);
        SenkouB.Name="SenkouB";
        SenkouB.SetAttrs("Colorred");
        // MnSAB and MxSAB are the cloud's lower and upper edges, whichever Senkou line is on top.
        var MnSAB=MIN(SenkouA,SenkouB);
        MnSAB.Name="MnSAB";
        var MxSAB=MAX(SenkouA,SenkouB);
        MxSAB.Name="MxSAB";
        var BLSAB=SenkouA>=SenkouB;
        BLSAB.Name="BLSAB";
        var BRSAB=SenkouA<SenkouB;
        BRSAB.Name="BRSAB";

        // R1 fills only where the whole Tenkan/Kijun pair sits above the cloud, and R2 only where
        // it sits wholly below, so neither fills while the pair overlaps the cloud.
        var R1=FILLRGN((MnTK>MxSAB),MnTK,MxSAB);
        R1.SetAttrs("Brush#307FFF00");
        var R2=FILLRGN((MxTK<MnSAB),MxTK,MnSAB);
        R2.SetAttrs("Brush#30F4A460");
        // R3 and R5 shade the cloud by which Senkou line leads. R6 and R7 do the same for Tenkan
        // and Kijun. On bars where the two lines are equal, neither fill of that pair draws.
        var R3=FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);
        R3.SetAttrs("Brush#300000FF");
        var R5=FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);
        R5.SetAttrs("Brush#30FF0000");
        var R6=FILLRGN((Tenkan>Kijun),Tenkan,Kijun);
        R6.SetAttrs("Brush#3500FFFF");
        var R7=FILLRGN((Kijun>Tenkan),Tenkan,Kijun);
        R7.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan,false);
        SETTEXTVISIBLE(Kijun,false);
        SETTEXTVISIBLE(Chikou,false);
        SETTEXTVISIBLE(SenkouA,false);
        SETTEXTVISIBLE(SenkouB,false);

        // DD is the 3-bar typical-price mean shifted one bar, and DD1 is DD one bar earlier. PLmx
        // and PLmn bound the band that DALDARA 22 uses.
        var DD=REF(MA((HIGH+LOW+CLOSE)/3,3),1); 
        DD.Name="DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        // DD1 is DD one more bar back, so together they span the two latest 3-bar means before the
        // current bar.
        var DD1=REF(DD,1); 
        DD1.Name="DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
        // WD is a 15-bar typical-price mean, shifted one bar, and is drawn only as a line.
        var WD=REF(MA((HIGH+LOW+CLOSE)/3,15),1); 
        WD.Name="WD";
        WD.SetAttrs("Width3,ColorRed");
        var PLmx=MAX(DD,DD1);
        PLmx.Name="PLmx";
        var PLmn=MIN(DD,DD1);
        PLmn.Name="PLmn";
        SETTEXTVISIBLE(DD,false);
        SETTEXTVISIBLE(DD1,false);
        SETTEXTVISIBLE(WD,false);
        // PP shades between DD and DD1 when the short mean is rising, PN when it is falling, and
        // neither when they are equal.
        var PP=FILLRGN((DD>DD1),DD,DD1);
        PP.SetAttrs("Brush#5000FF00");
        var PN=FILLRGN((DD<DD1),DD,DD1);
        PN.SetAttrs("Brush#80008000");

        // Each DIOsc is PDI minus MDI for one period. The periods step by 5 from 5 to 100, and the
        // sign shows which directional line is higher.
        var DIOsc1=PDI(HIGH,LOW,CLOSE,5)-MDI(HIGH,LOW,CLOSE,5);
        DIOsc1.Name="DIOsc1";
        var DIOsc2=PDI(HIGH,LOW,CLOSE,10)-MDI(HIGH,LOW,CLOSE,10);
        DIOsc2.Name="DIOsc2";
        var DIOsc3=PDI(HIGH,LOW,CLOSE,15)-MDI(HIGH,LOW,CLOSE,15);
        DIOsc3.Name="DIOsc3";
        var DIOsc4=PDI(HIGH,LOW,CLOSE,20)-MDI(HIGH,LOW,CLOSE,20);
        DIOsc4.Name="DIOsc4";
        var DIOsc5=PDI(HIGH,LOW,CLOSE,25)-MDI(HIGH,LOW,CLOSE,25);
        DIOsc5.Name="DIOsc5";
        var DIOsc6=PDI(HIGH,LOW,CLOSE,30)-MDI(HIGH,LOW,CLOSE,30);
        DIOsc6.Name="DIOsc6";
        var DIOsc7=PDI(HIGH,LOW,CLOSE,35)-MDI(HIGH,LOW,CLOSE,35);
        DIOsc7.Name="DIOsc7";
        var DIOsc8=PDI(HIGH,LOW,CLOSE,40)-MDI(HIGH,LOW,CLOSE,40);
        DIOsc8.Name="DIOsc8";
        var DIOsc9=PDI(HIGH,LOW,CLOSE,45)-MDI(HIGH,LOW,CLOSE,45);
        DIOsc9.Name="DIOsc9";
        var DIOsc10=PDI(HIGH,LOW,CLOSE,50)-MDI(HIGH,LOW,CLOSE,50);
        DIOsc10.Name="DIOsc10";
        var DIOsc11=PDI(HIGH,LOW,CLOSE,55)-MDI(HIGH,LOW,CLOSE,55);
        DIOsc11.Name="DIOsc11";
        var DIOsc12=PDI(HIGH,LOW,CLOSE,60)-MDI(HIGH,LOW,CLOSE,60);
        DIOsc12.Name="DIOsc12";
        var DIOsc13=PDI(HIGH,LOW,CLOSE,65)-MDI(HIGH,LOW,CLOSE,65);
        DIOsc13.Name="DIOsc13";
        var DIOsc14=PDI(HIGH,LOW,CLOSE,70)-MDI(HIGH,LOW,CLOSE,70);
        DIOsc14.Name="DIOsc14";
        var DIOsc15=PDI(HIGH,LOW,CLOSE,75)-MDI(HIGH,LOW,CLOSE,75);
        DIOsc15.Name="DIOsc15";
        var DIOsc16=PDI(HIGH,LOW,CLOSE,80)-MDI(HIGH,LOW,CLOSE,80);
        DIOsc16.Name="DIOsc16";
        var DIOsc17=PDI(HIGH,LOW,CLOSE,85)-MDI(HIGH,LOW,CLOSE,85);
        DIOsc17.Name="DIOsc17";
        var DIOsc18=PDI(HIGH,LOW,CLOSE,90)-MDI(HIGH,LOW,CLOSE,90);
        DIOsc18.Name="DIOsc18";
        var DIOsc19=PDI(HIGH,LOW,CLOSE,95)-MDI(HIGH,LOW,CLOSE,95);
        DIOsc19.Name="DIOsc19";
        var DIOsc20=PDI(HIGH,LOW,CLOSE,100)-MDI(HIGH,LOW,CLOSE,100);
        DIOsc20.Name="DIOsc20";

        // Each flag is 1 when its oscillator is zero or above, so a tie counts on the rising side.
        var A1=IF((DIOsc1>=0),1,0);A1.Name="A1";
        var A2=IF((DIOsc2>=0),1,0);A2.Name="A2";
        var A3=IF((DIOsc3>=0),1,0);A3.Name="A3";
        var A4=IF((DIOsc4>=0),1,0);A4.Name="A4";
        var A5=IF((DIOsc5>=0),1,0);A5.Name="A5";
        var A6=IF((DIOsc6>=0),1,0);A6.Name="A6";
        var A7=IF((DIOsc7>=0),1,0);A7.Name="A7";
        var A8=IF((DIOsc8>=0),1,0);A8.Name="A8";
        var A9=IF((DIOsc9>=0),1,0);A9.Name="A9";
        var A10=IF((DIOsc10>=0),1,0);A10.Name="A10";
        var A11=IF((DIOsc11>=0),1,0);A11.Name="A11";
        var A12=IF((DIOsc12>=0),1,0);A12.Name="A12";
        var A13=IF((DIOsc13>=0),1,0);A13.Name="A13";
        var A14=IF((DIOsc14>=0),1,0);A14.Name="A14";
        var A15=IF((DIOsc15>=0),1,0);A15.Name="A15";
        var A16=IF((DIOsc16>=0),1,0);A16.Name="A16";
        var A17=IF((DIOsc17>=0),1,0);A17.Name="A17";
        var A18=IF((DIOsc18>=0),1,0);A18.Name="A18";
        var A19=IF((DIOsc19>=0),1,0);A19.Name="A19";
        var A20=IF((DIOsc20>=0),1,0);A20.Name="A20";

        // Total counts the set flags and so ranges from 0 to 20. If 12 of the oscillators are
        // non-negative on a bar, Total is 12.
        var Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
        Total.Name="Total";
        Total.SetAttrs("Width3,ColorBlack");
        var TotalA=MA(Total,5);
        TotalA.Name="TotalA";
        TotalA.SetAttrs("Width3,ColorRed");

        // Closeup and CloseDn are complementary, and an unchanged close counts as up. In every AA
        // pair the up-close series gets the white brush and the down-close one a solid brush.
        var Closeup=CLOSE>=REF(CLOSE,1);
        Closeup.Name="Closeup";
        var CloseDn=CLOSE<REF(CLOSE,1);
        CloseDn.Name="CloseDn";

        // DALDARA 1 colours by whether Total fell from the previous bar. DALDARA 2 to 21 each test one
        // oscillator flag, A(DALDARA-1), so DALDARA 2 reads the 5-bar oscillator and DALDARA 21 the 100-bar
        // one. Any other DALDARA leaves AA1 to AA4 NaN, so they draw nothing.
        var AA1=IF((DALDARA==1)&Total<REF(Total,1)&Closeup,STOCK,IF((DALDARA==2)&A1==0&Closeup,STOCK,IF((DALDARA==3)&A2==0&Closeup,STOCK,IF((DALDARA==4)&A3==0&Closeup,STOCK,IF((DALDARA==5)&A4==0&Closeup,STOCK,IF((DALDARA==6)&A5==0&Closeup,STOCK,IF((DALDARA==7)&A6==0&Closeup,STOCK,IF((DALDARA==8)&A7==0&Closeup,STOCK,IF((DALDARA==9)&A8==0&Closeup,STOCK,IF((DALDARA==10)&A9==0&Closeup,STOCK,IF((DALDARA==11)&A10==0&Closeup,STOCK,IF((DALDARA==12)&A11==0&Closeup,STOCK,IF((DALDARA==13)&A12==0&Closeup,STOCK,IF((DALDARA==14)&A13==0&Closeup,STOCK,IF((DALDARA==15)&A14==0&Closeup,STOCK,IF((DALDARA==16)&A15==0&Closeup,STOCK,IF((DALDARA==17)&A16==0&Closeup,STOCK,IF((DALDARA==18)&A17==0&Closeup,STOCK,IF((DALDARA==19)&A18==0&Closeup,STOCK,IF((DALDARA==20)&A19==0&Closeup,STOCK,IF((DALDARA==21)&A20==0&Closeup,STOCK,Double.NaN)))))))))))))))))))));
        AA1.Name="AA1";
        // AA1 draws a white body with a dark red outline. AA2 below fills the body dark red, so
        // the two differ only in the close direction.
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // This mirrors AA1 with CloseDn. For DALDARA 1 to 21, each bar with valid data lands in
        // exactly one of AA1 to AA4, because the flag tests and the close tests are complementary.
        var AA2=IF((DALDARA==1)&Total<REF(Total,1)&CloseDn,STOCK,IF((DALDARA==2)&A1==0&CloseDn,STOCK,IF((DALDARA==3)&A2==0&CloseDn,STOCK,IF((DALDARA==4)&A3==0&CloseDn,STOCK,IF((DALDARA==5)&A4==0&CloseDn,STOCK,IF((DALDARA==6)&A5==0&CloseDn,STOCK,IF((DALDARA==7)&A6==0&CloseDn,STOCK,IF((DALDARA==8)&A7==0&CloseDn,STOCK,IF((DALDARA==9)&A8==0&CloseDn,STOCK,IF((DALDARA==10)&A9==0&CloseDn,STOCK,IF((DALDARA==11)&A10==0&CloseDn,STOCK,IF((DALDARA==12)&A11==0&CloseDn,STOCK,IF((DALDARA==13)&A12==0&CloseDn,STOCK,IF((DALDARA==14)&A13==0&CloseDn,STOCK,IF((DALDARA==15)&A14==0&CloseDn,STOCK,IF((DALDARA==16)&A15==0&CloseDn,STOCK,IF((DALDARA==17)&A16==0&CloseDn,STOCK,IF((DALDARA==18)&A17==0&CloseDn,STOCK,IF((DALDARA==19)&A18==0&CloseDn,STOCK,IF((DALDARA==20)&A19==0&CloseDn,STOCK,IF((DALDARA==21)&A20==0&CloseDn,STOCK,Double.NaN)))))))))))))))))))));
        AA2.Name="AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // AA3 takes bars where Total did not fall (mode 1) or the chosen flag is 1. For example,
        // with DALDARA 5 the test reads A4, the 20-bar oscillator. If DIOsc4 is 3.2, then A4 is 1,
        // and an up close lands here in blue.
        var AA3=IF((DALDARA==1)&Total>=REF(Total,1)&Closeup,STOCK,IF((DALDARA==2)&A1==1&Closeup,STOCK,IF((DALDARA==3)&A2==1&Closeup,STOCK,IF((DALDARA==4)&A3==1&Closeup,STOCK,IF((DALDARA==5)&A4==1&Closeup,STOCK,IF((DALDARA==6)&A5==1&Closeup,STOCK,IF((DALDARA==7)&A6==1&Closeup,STOCK,IF((DALDARA==8)&A7==1&Closeup,STOCK,IF((DALDARA==9)&A8==1&Closeup,STOCK,IF((DALDARA==10)&A9==1&Closeup,STOCK,IF((DALDARA==11)&A10==1&Closeup,STOCK,IF((DALDARA==12)&A11==1&Closeup,STOCK,IF((DALDARA==13)&A12==1&Closeup,STOCK,IF((DALDARA==14)&A13==1&Closeup,STOCK,IF((DALDARA==15)&A14==1&Closeup,STOCK,IF((DALDARA==16)&A15==1&Closeup,STOCK,IF((DALDARA==17)&A16==1&Closeup,STOCK,IF((DALDARA==18)&A17==1&Closeup,STOCK,IF((DALDARA==19)&A18==1&Closeup,STOCK,IF((DALDARA==20)&A19==1&Closeup,STOCK,IF((DALDARA==21)&A20==1&Closeup,STOCK,Double.NaN)))))))))))))))))))));
        AA3.Name="AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // AA4 is the down-close twin of AA3, with a solid blue body.
        var AA4=IF((DALDARA==1)&Total>=REF(Total,1)&CloseDn,STOCK,IF((DALDARA==2)&A1==1&CloseDn,STOCK,IF((DALDARA==3)&A2==1&CloseDn,STOCK,IF((DALDARA==4)&A3==1&CloseDn,STOCK,IF((DALDARA==5)&A4==1&CloseDn,STOCK,IF((DALDARA==6)&A5==1&CloseDn,STOCK,IF((DALDARA==7)&A6==1&CloseDn,STOCK,IF((DALDARA==8)&A7==1&CloseDn,STOCK,IF((DALDARA==9)&A8==1&CloseDn,STOCK,IF((DALDARA==10)&A9==1&CloseDn,STOCK,IF((DALDARA==11)&A10==1&CloseDn,STOCK,IF((DALDARA==12)&A11==1&CloseDn,STOCK,IF((DALDARA==13)&A12==1&CloseDn,STOCK,IF((DALDARA==14)&A13==1&CloseDn,STOCK,IF((DALDARA==15)&A14==1&CloseDn,STOCK,IF((DALDARA==16)&A15==1&CloseDn,STOCK,IF((DALDARA==17)&A16==1&CloseDn,STOCK,IF((DALDARA==18)&A17==1&CloseDn,STOCK,IF((DALDARA==19)&A18==1&CloseDn,STOCK,IF((DALDARA==20)&A19==1&CloseDn,STOCK,IF((DALDARA==21)&A20==1&CloseDn,STOCK,Double.NaN)))))))))))))))))))));
        AA4.Name="AA4";
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Mode 22 compares the close with the pivot band bounded by PLmn and PLmx. It is red below
        // the band, blue at or above the top and gold inside (or on PLmn).
        var AA5=IF((DALDARA==22)&CLOSE<PLmn&Closeup,STOCK,Double.NaN);
        // For example, DD 101 and DD1 99 give PLmn 99 and PLmx 101. A close of 98 falls in
        // AA5/AA6, 101 in AA7/AA8 and 100 in AA9/AA10.
        AA5.Name="AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        var AA6=IF((DALDARA==22)&CLOSE<PLmn&CloseDn,STOCK,Double.NaN);
        AA6.Name="AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        // The zone tests use < PLmn, >= PLmx and the half-open range between, so for mode 22 each
        // bar fits exactly one zone.
        var AA7=IF((DALDARA==22)&CLOSE>=PLmx&Closeup,STOCK,Double.NaN);
        AA7.Name="AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA8=IF((DALDARA==22)&CLOSE>=PLmx&CloseDn,STOCK,Double.NaN);
        AA8.Name="AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var AA9=IF((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,Double.NaN);
        AA9.Name="AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA10=IF((DALDARA==22)&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,Double.NaN);
        AA10.Name="AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        
        // Mode 23 uses the same three zones as mode 22, with the Tenkan/Kijun edges in place of
        // the pivot band. With Tenkan 105 and Kijun 100, a close of 99 is red, 103 gold and 105
        // blue. When Tenkan equals Kijun the gold zone is empty.
        var AA11=IF((DALDARA==23)&CLOSE<MnTK&Closeup,STOCK,Double.NaN);
        AA11.Name="AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        var AA12=IF((DALDARA==23)&CLOSE<MnTK&CloseDn,STOCK,Double.NaN);
        AA12.Name="AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        var AA13=IF((DALDARA==23)&CLOSE>=MxTK&Closeup,STOCK,Double.NaN);
        AA13.Name="AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA14=IF((DALDARA==23)&CLOSE>=MxTK&CloseDn,STOCK,Double.NaN);
        AA14.Name="AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        var AA15=IF((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,Double.NaN);
        AA15.Name="AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA16=IF((DALDARA==23)&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,Double.NaN);
        AA16.Name="AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        // This hides the value labels of all sixteen candle series.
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


        #pragma warning restore
        // Only the series in this array are returned. Total, the oscillators, the flags and the
        // edge series feed the tests above but are not returned themselves.
        return new FormulaPackage( new FormulaData[]{ MID,HL,LL,HL2,LL2,
                        Tenkan,Kijun,Chikou,SenkouA,SenkouB,
                        R1,R2,R3,R5,R6,R7,
                        DD,DD1,WD,PP,PN,
                        AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,
                        AA11,AA12,AA13,AA14,AA15,AA16 }, "" );
    }

        /// <summary>
        /// LongName supplies the display name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds";}
        }
        /// <summary>
        /// Description returns an empty string.
        /// </summary>
        public override string Description
        {
            get { return "";}
        }
}

}
