/*
 * Builds a price-chart overlay from the supplied bars: bands around a lagged moving average of
 * typical price, Ichimoku-style lines with shaded regions, a short price-level strip, and sixteen
 * bar-colouring series. Run stores the provider and then derives every series in one pass, each
 * from series built before it. Run reads the seven public fields as its parameters, and the
 * constructor registers the matching parameters with their defaults and limits. DALDARA picks
 * which colouring family paints. Modes 1 to 21 use twenty close-to-close momentum windows, while
 * modes 22 and 23 compare the close with a band.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;

    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CMO_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
		 
        /// <summary>
        /// Window length for both the typical-price average behind MID and the STDP of closes that
        /// sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on STDP for the inner bands HL and LL. P2 does the same for the outer bands
        /// HL2 and LL2.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the highest high and lowest low whose midpoint is Tenkan.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It is also the shift used by Chikou, SenkouA and SenkouB, and
        /// SenkouB's range window is twice this value.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When this is 0, Chikou is NaN on every bar. Any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode, tested only by exact equality against 1 to 23. So 0, or a fraction such
        /// as 2.5, matches no mode, and all sixteen AA series stay NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven parameters in this order. The defaults give 60-bar bands at 1 and 2
        /// deviations, a 9/26 cloud, Chikou off and colouring mode 2.
        /// </summary>
        public DALDARA_HK_OB20_CMO_3_Thru_60_IC_BB60_PL_Dots()
        {
        // Each AddParam gives a name, a default, a minimum, a maximum and an empty description.
        // DALDARA is capped at 23 because 22 and 23 are the last modes used.
        AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
        }

        /// <summary>
        /// Stores DP first, and every series below is built only after that assignment, so all of
        /// them come from the bars it supplies.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


//------------BBands------------
FormulaData MID= REF(MA((H+L+C)/3,BBN),1);
MID.Name="MID";
MID.SetAttrs("Width3,ColorBlue");
// Band edge equals centre plus a multiple of the close deviation. For example, MID 100 and STDP 2
// give HL 102 and LL 98 at P1 = 1, and HL2 104 and LL2 96 at P2 = 2.
FormulaData HL=MID+P1*STDP(CLOSE,BBN);
HL.Name="HL";
HL.SetAttrs("Width2,ColorBlack");
FormulaData LL=MID-P1*STDP(CLOSE,BBN);
LL.Name="LL";
LL.SetAttrs("Width2,ColorBlack");
FormulaData HL2=MID+P2*STDP(CLOSE,BBN);
HL2.Name="HL2";
HL2.SetAttrs("Width2,ColorBlack");
FormulaData LL2=MID-P2*STDP(CLOSE,BBN);
LL2.Name="LL2";
LL2.SetAttrs("Width2,ColorBlack");

// Only the value labels are hidden here. The five band lines are still returned in the package
// below.
SETTEXTVISIBLE(MID, false);
SETTEXTVISIBLE(HL, false);
SETTEXTVISIBLE(LL, false);
SETTEXTVISIBLE(HL2, false);
SETTEXTVISIBLE(LL2, false);


//------------Ichimoku Cloud------------
FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
Tenkan.Name="Tenkan";
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
Kijun.Name="Kijun";
Kijun.SetAttrs("ColorMagenta");
// The negative offset reads forward, so each bar shows the close from KIJUNPERIOD bars later. The
// IF keeps this line out when CHIKOU_PLT is 0.
FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
Chikou.Name="Chikou";
Chikou.SetAttrs("ColorBlack");
// MnTK and MxTK are the lower and upper edges of the band between Tenkan and Kijun. The green and
// red fills use them, and so does DALDARA 23.
FormulaData MnTK=MIN(Tenkan,Kijun);
MnTK.Name="MnTK";
FormulaData MxTK=MAX(Tenkan,Kijun);
MxTK.Name="MxTK";
FormulaData BLTK=(Tenkan>=Kijun);
BLTK.Name="BLTK";
FormulaData BRTK=(Tenkan<Kijun);
BRTK.Name="BRTK";

// Each bar takes the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier. With the default 26, bar
// t shows the value computed at bar t-26.
FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
SenkouA.Name="SenkouA";
SenkouA.SetAttrs("colorBlue");
// Same midpoint idea as Kijun, but over twice KIJUNPERIOD (52 bars by default). It is shifted by
// the same KIJUNPERIOD as SenkouA.
FormulaData SenkouB=REF((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2,KIJUNPERIOD);
SenkouB.Name="SenkouB";
SenkouB.SetAttrs("Colorred");

// MnSAB and MxSAB are the lower and upper edges of the span between the two Senkou lines. FillGrn1
// and FillRed1 test against them.
FormulaData MnSAB=MIN(SenkouA,SenkouB);
MnSAB.Name="MnSAB";
FormulaData MxSAB=MAX(SenkouA,SenkouB);
MxSAB.Name="MxSAB";
FormulaData BLSAB=(SenkouA>=SenkouB);
BLSAB.Name="BLSAB";
FormulaData BRSAB=(SenkouA<SenkouB);
BRSAB.Name="BRSAB";

// Shades only where both Tenkan and Kijun are strictly above the whole Senkou span. FillRed1 is
// the mirror case where both are strictly below it. Bars that overlap the span get neither fill.
FormulaData FillGrn1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
FillGrn1.SetAttrs("Brush#307FFF00");
FormulaData FillRed1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
FillRed1.SetAttrs("Brush#30F4A460");
// These two fills colour the span by which Senkou line is on top. When the two are equal, neither
// condition holds and nothing is shaded.
FormulaData FillBlu1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
FillBlu1.SetAttrs("Brush#300000FF");
FormulaData FillRos1 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
FillRos1.SetAttrs("Brush#30FF0000");
// Tenkan/Kijun shading works the same way: one brush when Tenkan leads, the other when Kijun
// leads, and none when they are equal.
FormulaData FillLBl2 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
FillLBl2.SetAttrs("Brush#3500FFFF");
FormulaData FillMag2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
FillMag2.SetAttrs("Brush#30FF00FF");

SETTEXTVISIBLE(Tenkan, false);
SETTEXTVISIBLE(Kijun, false);
SETTEXTVISIBLE(Chikou, false);
SETTEXTVISIBLE(SenkouA, false);
SETTEXTVISIBLE(SenkouB, false);


//-----------Price Level - 3 and 15 ma of (H+L+C)/3------------
FormulaData DD = REF(MA((H+L+C)/3,3),1);
DD.Name="DD";
DD.SetAttrs("Width2,ColorDarkGreen");
// DD1 lags DD by one more bar. PLmx and PLmn bound the strip between them, and the DALDARA 22
// colouring uses that strip.
FormulaData DD1 = REF(DD,1);
DD1.Name="DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");
FormulaData WD = REF(MA((H+L+C)/3,15),1);
WD.Name="WD";
WD.SetAttrs("Width3,ColorRed");
// PLmx and PLmn order DD and DD1 so the band test in DALDARA 22 works whichever one is higher.
FormulaData PLmx = MAX(DD, DD1);
PLmx.Name="PLmx";
FormulaData PLmn = MIN(DD, DD1);
PLmn.Name="PLmn";

SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false);
// Shades the DD/DD1 strip by whether DD rose or fell from its prior value. A bar where they are
// equal is left unshaded.
FormulaData FillTeal = FILLRGN(DD > DD1, DD, DD1);
FillTeal.SetAttrs("Brush#5000FF00");
FormulaData FillGre = FILLRGN(DD < DD1, DD, DD1);
FillGre.SetAttrs("Brush#80008000");


//-----------------Chande Momentum Multi-Thru-20 with Bar Chart-----------------
FormulaData inc = IF(C>REF(C,1),C-REF(C,1),0);
inc.Name="inc";
FormulaData dec = IF(REF(C,1)>C,REF(C,1)-C,0);
dec.Name="dec";

FormulaData sumInc1=SUM(inc,3);
sumInc1.Name="sumInc1";
FormulaData sumDec1=SUM(dec,3);
sumDec1.Name="sumDec1";
// Chande-style momentum over 3 bars gives a value from -100 to 100. For example, gains summing to
// 3 and losses to 1 give (3-1)/(3+1)*100 = 50. The guard returns 0 for a window with no change,
// which avoids dividing by zero.
FormulaData B1=IF((sumInc1+sumDec1)==0,0,(sumInc1-sumDec1)/(sumInc1+sumDec1)*100);
B1.Name="B1";
// The same formula repeats for windows 3 bars apart, so Bk uses 3k bars: B2 uses 6, and B20 uses
// 60.
FormulaData sumInc2=SUM(inc,6);
sumInc2.Name="sumInc2";
FormulaData sumDec2=SUM(dec,6);
sumDec2.Name="sumDec2";
FormulaData B2=IF((sumInc2+sumDec2)==0,0,(sumInc2-sumDec2)/(sumInc2+sumDec2)*100);
B2.Name="B2";
FormulaData sumInc3=SUM(inc,9);
sumInc3.Name="sumInc3";
FormulaData sumDec3=SUM(dec,9);
sumDec3.Name="sumDec3";
FormulaData B3=IF((sumInc3+sumDec3)==0,0,(sumInc3-sumDec3)/(sumInc3+sumDec3)*100);
B3.Name="B3";
FormulaData sumInc4=SUM(inc,12);
sumInc4.Name="sumInc4";
FormulaData sumDec4=SUM(dec,12);
sumDec4.Name="sumDec4";
FormulaData B4=IF((sumInc4+sumDec4)==0,0,(sumInc4-sumDec4)/(sumInc4+sumDec4)*100);
B4.Name="B4";
FormulaData sumInc5=SUM(inc,15);
sumInc5.Name="sumInc5";
FormulaData sumDec5=SUM(dec,15);
sumDec5.Name="sumDec5";
FormulaData B5=IF((sumInc5+sumDec5)==0,0,(sumInc5-sumDec5)/(sumInc5+sumDec5)*100);
B5.Name="B5";
FormulaData sumInc6=SUM(inc,18);
sumInc6.Name="sumInc6";
FormulaData sumDec6=SUM(dec,18);
sumDec6.Name="sumDec6";
FormulaData B6=IF((sumInc6+sumDec6)==0,0,(sumInc6-sumDec6)/(sumInc6+sumDec6)*100);
B6.Name="B6";
FormulaData sumInc7=SUM(inc,21);
sumInc7.Name="sumInc7";
FormulaData sumDec7=SUM(dec,21);
sumDec7.Name="sumDec7";
FormulaData B7=IF((sumInc7+sumDec7)==0,0,(sumInc7-sumDec7)/(sumInc7+sumDec7)*100);
B7.Name="B7";
FormulaData sumInc8=SUM(inc,24);
sumInc8.Name="sumInc8";
FormulaData sumDec8=SUM(dec,24);
sumDec8.Name="sumDec8";
FormulaData B8=IF((sumInc8+sumDec8)==0,0,(sumInc8-sumDec8)/(sumInc8+sumDec8)*100);
B8.Name="B8";
FormulaData sumInc9=SUM(inc,27);
sumInc9.Name="sumInc9";
FormulaData sumDec9=SUM(dec,27);
sumDec9.Name="sumDec9";
FormulaData B9=IF((sumInc9+sumDec9)==0,0,(sumInc9-sumDec9)/(sumInc9+sumDec9)*100);
B9.Name="B9";
FormulaData sumInc10=SUM(inc,30);
sumInc10.Name="sumInc10";
FormulaData sumDec10=SUM(dec,30);
sumDec10.Name="sumDec10";
FormulaData B10=IF((sumInc10+sumDec10)==0,0,(sumInc10-sumDec10)/(sumInc10+sumDec10)*100);
B10.Name="B10";
FormulaData sumInc11=SUM(inc,33);
sumInc11.Name="sumInc11";
FormulaData sumDec11=SUM(dec,33);
sumDec11.Name="sumDec11";
FormulaData B11=IF((sumInc11+sumDec11)==0,0,(sumInc11-sumDec11)/(sumInc11+sumDec11)*100);
B11.Name="B11";
FormulaData sumInc12=SUM(inc,36);
sumInc12.Name="sumInc12";
FormulaData sumDec12=SUM(dec,36);
sumDec12.Name="sumDec12";
FormulaData B12=IF((sumInc12+sumDec12)==0,0,(sumInc12-sumDec12)/(sumInc12+sumDec12)*100);
B12.Name="B12";
FormulaData sumInc13=SUM(inc,39);
sumInc13.Name="sumInc13";
FormulaData sumDec13=SUM(dec,39);
sumDec13.Name="sumDec13";
FormulaData B13=IF((sumInc13+sumDec13)==0,0,(sumInc13-sumDec13)/(sumInc13+sumDec13)*100);
B13.Name="B13";
FormulaData sumInc14=SUM(inc,42);
sumInc14.Name="sumInc14";
FormulaData sumDec14=SUM(dec,42);
sumDec14.Name="sumDec14";
FormulaData B14=IF((sumInc14+sumDec14)==0,0,(sumInc14-sumDec14)/(sumInc14+sumDec14)*100);
B14.Name="B14";
FormulaData sumInc15=SUM(inc,45);
sumInc15.Name="sumInc15";
FormulaData sumDec15=SUM(dec,45);
sumDec15.Name="sumDec15";
FormulaData B15=IF((sumInc15+sumDec15)==0,0,(sumInc15-sumDec15)/(sumInc15+sumDec15)*100);
B15.Name="B15";
FormulaData sumInc16=SUM(inc,48);
sumInc16.Name="sumInc16";
FormulaData sumDec16=SUM(dec,48);
sumDec16.Name="sumDec16";
FormulaData B16=IF((sumInc16+sumDec16)==0,0,(sumInc16-sumDec16)/(sumInc16+sumDec16)*100);
B16.Name="B16";
FormulaData sumInc17=SUM(inc,51);
sumInc17.Name="sumInc17";
FormulaData sumDec17=SUM(dec,51);
sumDec17.Name="sumDec17";
FormulaData B17=IF((sumInc17+sumDec17)==0,0,(sumInc17-sumDec17)/(sumInc17+sumDec17)*100);
B17.Name="B17";
FormulaData sumInc18=SUM(inc,54);
sumInc18.Name="sumInc18";
FormulaData sumDec18=SUM(dec,54);
sumDec18.Name="sumDec18";
FormulaData B18=IF((sumInc18+sumDec18)==0,0,(sumInc18-sumDec18)/(sumInc18+sumDec18)*100);
B18.Name="B18";
FormulaData sumInc19=SUM(inc,57);
sumInc19.Name="sumInc19";
FormulaData sumDec19=SUM(dec,57);
sumDec19.Name="sumDec19";
FormulaData B19=IF((sumInc19+sumDec19)==0,0,(sumInc19-sumDec19)/(sumInc19+sumDec19)*100);
B19.Name="B19";
FormulaData sumInc20=SUM(inc,60);
sumInc20.Name="sumInc20";
FormulaData sumDec20=SUM(dec,60);
sumDec20.Name="sumDec20";
FormulaData B20=IF((sumInc20+sumDec20)==0,0,(sumInc20-sumDec20)/(sumInc20+sumDec20)*100);
B20.Name="B20";

// Each A flag is 1 when its window's momentum is zero or positive. A flat window, which yields B =
// 0 from the guard, therefore counts as 1.
FormulaData A1=IF(B1>=0,1,0);
A1.Name="A1";
FormulaData A2=IF(B2>=0,1,0);
A2.Name="A2";
FormulaData A3=IF(B3>=0,1,0);
A3.Name="A3";
FormulaData A4=IF(B4>=0,1,0);
A4.Name="A4";
FormulaData A5=IF(B5>=0,1,0);
A5.Name="A5";
FormulaData A6=IF(B6>=0,1,0);
A6.Name="A6";
FormulaData A7=IF(B7>=0,1,0);
A7.Name="A7";
FormulaData A8=IF(B8>=0,1,0);
A8.Name="A8";
FormulaData A9=IF(B9>=0,1,0);
A9.Name="A9";
FormulaData A10=IF(B10>=0,1,0);
A10.Name="A10";
FormulaData A11=IF(B11>=0,1,0);
A11.Name="A11";
FormulaData A12=IF(B12>=0,1,0);
A12.Name="A12";
FormulaData A13=IF(B13>=0,1,0);
A13.Name="A13";
FormulaData A14=IF(B14>=0,1,0);
A14.Name="A14";
FormulaData A15=IF(B15>=0,1,0);
A15.Name="A15";
FormulaData A16=IF(B16>=0,1,0);
A16.Name="A16";
FormulaData A17=IF(B17>=0,1,0);
A17.Name="A17";
FormulaData A18=IF(B18>=0,1,0);
A18.Name="A18";
FormulaData A19=IF(B19>=0,1,0);
A19.Name="A19";
FormulaData A20=IF(B20>=0,1,0);
A20.Name="A20";

// Total counts non-negative windows, from 0 to 20. For example, if the 3- to 30-bar windows are
// non-negative and the 33- to 60-bar ones negative, Total is 10.
FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
Total.Name="Total";
Total.SetAttrs("Width3,ColorBlack");
FormulaData TotalA=MA(Total,5);
TotalA.Name="TotalA";
TotalA.SetAttrs("Width3,ColorRed");


//-----------------ChanDeMo Dots-----------------
FormulaData Closeup = (CLOSE>=REF(CLOSE,1));
Closeup.Name="Closeup";
FormulaData CloseDn = (CLOSE<REF(CLOSE,1));
CloseDn.Name="CloseDn";
// The four AA1–AA4 series carve up the momentum bar-colour modes. DALDARA 1 compares Total with its
// previous bar, and DALDARA k from 2 to 21 tests A(k-1), whose window is 3*(k-1) bars. So DALDARA 2 uses
// the 3-bar flag and DALDARA 21 the 60-bar flag. Any other DALDARA value falls through to NaN, so none of
// these four paints.
FormulaData AA1 = IF ((DALDARA==1)&(Total<REF(Total,1))& Closeup, STOCK, 
                     IF ((DALDARA==2)&(A1==0)& Closeup, STOCK,
                     IF ((DALDARA==3)&(A2==0)& Closeup, STOCK,
                     IF ((DALDARA==4)&(A3==0)& Closeup, STOCK,
                     IF ((DALDARA==5)&(A4==0)& Closeup, STOCK,
                     IF ((DALDARA==6)&(A5==0)& Closeup, STOCK,
                     IF ((DALDARA==7)&(A6==0)& Closeup, STOCK,
                     IF ((DALDARA==8)&(A7==0)& Closeup, STOCK,
                     IF ((DALDARA==9)&(A8==0)& Closeup, STOCK,
                     IF ((DALDARA==10)&(A9==0)& Closeup, STOCK,
                     IF ((DALDARA==11)&(A10==0)& Closeup, STOCK,
                     IF ((DALDARA==12)&(A11==0)& Closeup, STOCK,
                     IF ((DALDARA==13)&(A12==0)& Closeup, STOCK, 
                     IF ((DALDARA==14)&(A13==0)& Closeup, STOCK,
                     IF ((DALDARA==15)&(A14==0)& Closeup, STOCK,
                     IF ((DALDARA==16)&(A15==0)& Closeup, STOCK,
                     IF ((DALDARA==17)&(A16==0)& Closeup, STOCK,
                     IF ((DALDARA==18)&(A17==0)& Closeup, STOCK,
                     IF ((DALDARA==19)&(A18==0)& Closeup, STOCK,
                     IF ((DALDARA==20)&(A19==0)& Closeup, STOCK,
                     IF ((DALDARA==21)&(A20==0)& Closeup, STOCK,
                     double.NaN)))))))))))))))))))));
AA1.Name="AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// This mirrors AA1 with CloseDn in place of Closeup. Closeup and CloseDn are complements, and each
// A flag is either 0 or 1. For DALDARA 1 to 21 a bar therefore lands in exactly one of AA1–AA4 once
// its inputs exist.
FormulaData AA2 = IF ((DALDARA==1)&(Total<REF(Total,1))& CloseDn , STOCK, 
                     IF ((DALDARA==2)&(A1==0)& CloseDn , STOCK,
                     IF ((DALDARA==3)&(A2==0)& CloseDn , STOCK,
                     IF ((DALDARA==4)&(A3==0)& CloseDn , STOCK,
                     IF ((DALDARA==5)&(A4==0)& CloseDn , STOCK,
                     IF ((DALDARA==6)&(A5==0)& CloseDn , STOCK,
                     IF ((DALDARA==7)&(A6==0)& CloseDn , STOCK,
                     IF ((DALDARA==8)&(A7==0)& CloseDn , STOCK,
                     IF ((DALDARA==9)&(A8==0)& CloseDn , STOCK,
                     IF ((DALDARA==10)&(A9==0)& CloseDn , STOCK,
                     IF ((DALDARA==11)&(A10==0)& CloseDn , STOCK,
                     IF ((DALDARA==12)&(A11==0)& CloseDn , STOCK,
                     IF ((DALDARA==13)&(A12==0)& CloseDn , STOCK, 
                     IF ((DALDARA==14)&(A13==0)& CloseDn , STOCK,
                     IF ((DALDARA==15)&(A14==0)& CloseDn , STOCK,
                     IF ((DALDARA==16)&(A15==0)& CloseDn , STOCK,
                     IF ((DALDARA==17)&(A16==0)& CloseDn , STOCK,
                     IF ((DALDARA==18)&(A17==0)& CloseDn , STOCK,
                     IF ((DALDARA==19)&(A18==0)& CloseDn , STOCK,
                     IF ((DALDARA==20)&(A19==0)& CloseDn , STOCK,
                     IF ((DALDARA==21)&(A20==0)& CloseDn , STOCK,
                     double.NaN)))))))))))))))))))));
AA2.Name="AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Blue counterpart of AA1. In mode 1 it paints when Total did not fall from the previous bar. In
// modes 2 to 21 it paints when the selected A flag is 1.
FormulaData AA3 = IF ((DALDARA==1)&(Total>=REF(Total,1))& Closeup, STOCK, 
                     IF ((DALDARA==2)&(A1==1)& Closeup, STOCK,
                     IF ((DALDARA==3)&(A2==1)& Closeup, STOCK,
                     IF ((DALDARA==4)&(A3==1)& Closeup, STOCK,
                     IF ((DALDARA==5)&(A4==1)& Closeup, STOCK,
                     IF ((DALDARA==6)&(A5==1)& Closeup, STOCK,
                     IF ((DALDARA==7)&(A6==1)& Closeup, STOCK,
                     IF ((DALDARA==8)&(A7==1)& Closeup, STOCK,
                     IF ((DALDARA==9)&(A8==1)& Closeup, STOCK,
                     IF ((DALDARA==10)&(A9==1)& Closeup, STOCK,
                     IF ((DALDARA==11)&(A10==1)& Closeup, STOCK,
                     IF ((DALDARA==12)&(A11==1)& Closeup, STOCK,
                     IF ((DALDARA==13)&(A12==1)& Closeup, STOCK, 
                     IF ((DALDARA==14)&(A13==1)& Closeup, STOCK,
                     IF ((DALDARA==15)&(A14==1)& Closeup, STOCK,
                     IF ((DALDARA==16)&(A15==1)& Closeup, STOCK,
                     IF ((DALDARA==17)&(A16==1)& Closeup, STOCK,
                     IF ((DALDARA==18)&(A17==1)& Closeup, STOCK,
                     IF ((DALDARA==19)&(A18==1)& Closeup, STOCK,
                     IF ((DALDARA==20)&(A19==1)& Closeup, STOCK,
                     IF ((DALDARA==21)&(A20==1)& Closeup, STOCK,
                     double.NaN)))))))))))))))))))));
AA3.Name="AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Filled-blue counterpart of AA3 for down closes. Together with AA1–AA3, it covers both flag
// values and both close directions.
FormulaData AA4 = IF ((DALDARA==1)&(Total>=REF(Total,1))& CloseDn , STOCK, 
                     IF ((DALDARA==2)&(A1==1)& CloseDn , STOCK,
                     IF ((DALDARA==3)&(A2==1)& CloseDn , STOCK,
                     IF ((DALDARA==4)&(A3==1)& CloseDn , STOCK,
                     IF ((DALDARA==5)&(A4==1)& CloseDn , STOCK,
                     IF ((DALDARA==6)&(A5==1)& CloseDn , STOCK,
                     IF ((DALDARA==7)&(A6==1)& CloseDn , STOCK,
                     IF ((DALDARA==8)&(A7==1)& CloseDn , STOCK,
                     IF ((DALDARA==9)&(A8==1)& CloseDn , STOCK,
                     IF ((DALDARA==10)&(A9==1)& CloseDn , STOCK,
                     IF ((DALDARA==11)&(A10==1)& CloseDn , STOCK,
                     IF ((DALDARA==12)&(A11==1)& CloseDn , STOCK,
                     IF ((DALDARA==13)&(A12==1)& CloseDn , STOCK, 
                     IF ((DALDARA==14)&(A13==1)& CloseDn , STOCK,
                     IF ((DALDARA==15)&(A14==1)& CloseDn , STOCK,
                     IF ((DALDARA==16)&(A15==1)& CloseDn , STOCK,
                     IF ((DALDARA==17)&(A16==1)& CloseDn , STOCK,
                     IF ((DALDARA==18)&(A17==1)& CloseDn , STOCK,
                     IF ((DALDARA==19)&(A18==1)& CloseDn , STOCK,
                     IF ((DALDARA==20)&(A19==1)& CloseDn , STOCK,
                     IF ((DALDARA==21)&(A20==1)& CloseDn , STOCK,
                     double.NaN)))))))))))))))))))));
AA4.Name="AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 colours bars by the close against the band between DD and DD1. Below PLmn is red, at or
// above PLmx is blue, and between (or on PLmn) is gold.
FormulaData AA5 = IF ((DALDARA==22)&(CLOSE<PLmn)& Closeup , STOCK, double.NaN);
AA5.Name="AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6 = IF  ((DALDARA==22)&(CLOSE<PLmn)& CloseDn  , STOCK, double.NaN);
AA6.Name="AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA7 = IF ((DALDARA==22)&(CLOSE>=PLmx)& Closeup , STOCK,double.NaN);
AA7.Name="AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF  ((DALDARA==22)&(CLOSE>=PLmx)& CloseDn   , STOCK, double.NaN);
AA8.Name="AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Gold covers PLmn <= CLOSE < PLmx. When DD equals DD1, PLmn equals PLmx, so this range is empty
// and every such bar is red or blue instead.
FormulaData AA9 = IF ((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)& Closeup  , STOCK, double.NaN);
AA9.Name="AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF ((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)& CloseDn , STOCK, double.NaN);
AA10.Name="AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 23 applies the same red/blue/gold split, but against the band between Tenkan and Kijun.
FormulaData AA11 = IF ((DALDARA==23)&(CLOSE<MnTK)& Closeup  , STOCK, double.NaN);
AA11.Name="AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12 = IF  ((DALDARA==23)&(CLOSE<MnTK)& CloseDn   , STOCK, double.NaN);
AA12.Name="AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13 = IF ((DALDARA==23)&(CLOSE>=MxTK)& Closeup  , STOCK,double.NaN);
AA13.Name="AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF  ((DALDARA==23)&(CLOSE>=MxTK)& CloseDn, STOCK, double.NaN);
AA14.Name="AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// As with AA9, when Tenkan equals Kijun the gold range MnTK to MxTK is empty, and bars fall only
// into the red or blue series.
FormulaData AA15 = IF ((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)& Closeup, STOCK, double.NaN);
AA15.Name="AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF ((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)& CloseDn, STOCK, double.NaN);
AA16.Name="AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Hides the labels of all sixteen colour series. Each series is NaN except on bars where its mode
// and condition hold.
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


// Only these series are output. Intermediate series such as MnTK, MnSAB, PLmx, Total and the B and
// A lines feed the listed ones but are not in the package themselves.
return new FormulaPackage(new FormulaData[] {MID ,HL ,LL ,HL2 ,LL2
                                     ,Tenkan ,Kijun ,Chikou ,SenkouA ,SenkouB
                                     ,FillGrn1 ,FillRed1 ,FillBlu1 ,FillRos1 ,FillLBl2 ,FillMag2
                                     ,DD, DD1, WD ,FillTeal ,FillGre
                                     ,AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8,
                                     AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 
                                      }, "");
        }
		/// <summary>
		/// Display name returned for this formula.
		/// </summary>
		public override string LongName
            {
                get { return "Clouds"; }
            }
			
            /// <summary>
            /// Returns an empty description.
            /// </summary>
            public override string Description
            {
                get { return ""; }
            }
    }
}
