using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    //***********************************
    //EDGE STUDY FORMULA WRITTEN IN C#
    //***********************************
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_3_4_6_10_w_IC_BB60_PL_Dots : FormulaBase
    {
        public Double N1;
        public Double N2;
        public Double N3;
        public Double TYPE1;
        public Double BBN;
        public Double PZ1;
        public Double PZ2;
        public Double TENKANPERIOD;
        public Double KIJUNPERIOD;
        public Double CHIKOU_PLT;
        public Double DALDARA;
        public DALDARA_HK_Pring_KST_3_4_6_10_w_IC_BB60_PL_Dots()
            : base()
        {
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "17", "3", "400", "");
            AddParam("N3", "5", "2", "200", "");
            AddParam("Type1", "5", "1", "8", "");
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "1", "0", "3", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

     //BB Bands
var MID = REF(MA((H+L+C)/3,BBN),1 );//MID
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");

// The band width comes from STDP of CLOSE rather than of the typical price used for MID. With PZ1
// = 1 and a deviation of 2.0 the inner bands sit 2.0 above and below MID.
var HL = MID + PZ1*STDP(CLOSE,BBN) ;//HL
HL.Name = "HL";
HL.SetAttrs("Width2,ColorBlack");

var LL = MID - PZ1*STDP(CLOSE,BBN) ;//LL
LL.Name = "LL";
LL.SetAttrs("Width2,ColorBlack");

var HL2 = MID + PZ2*STDP(CLOSE,BBN) ;//HL
HL2.Name = "HL2";
HL2.SetAttrs("Width2,ColorBlack");

var LL2 = MID - PZ2*STDP(CLOSE,BBN) ;//LL
LL2.Name = "LL2";
LL2.SetAttrs("Width2,ColorBlack");

SETTEXTVISIBLE(MID,false);//MID Text Control
SETTEXTVISIBLE(HL,false);//HL Text Control
SETTEXTVISIBLE(LL,false);//LL Text Control
SETTEXTVISIBLE(HL2,false);//HL2 Text Control
SETTEXTVISIBLE(LL2,false);//LL2

// Ichimoku Kyoto Type Cloud
var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;//Tenkan
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");

var Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;//Kijun
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");

// Chikou uses a negative REF offset, so each bar shows the close from KIJUNPERIOD bars later, and
// the newest KIJUNPERIOD bars have nothing to show. When Chikou_Plt is 0 the series is all NaN,
// which hides it.
var Chikou = IF(CHIKOU_PLT == 0,double.NaN, REF(C,-KIJUNPERIOD));//Chikou
Chikou.Name = "Chikou";
Chikou.SetAttrs("ColorBlack");

var MnTK = MIN(Tenkan,Kijun); //MnTK
MnTK.Name = "MnTK";
var MxTK = MAX(Tenkan,Kijun); //MxTK
MxTK.Name = "MxTK";

var BLTK = Tenkan >= Kijun;//BLTK
BLTK.Name="BLTK";
var BRTK = Tenkan < Kijun;//BRTK;
BRTK.Name="BRTK";

// Senkou A is the Tenkan/Kijun midpoint shifted by KIJUNPERIOD bars through REF, so with
// KijunPeriod 26 the value drawn on a bar is the one computed 26 bars earlier.
var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);//Span A
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");

// Senkou B takes the high/low midpoint over twice KIJUNPERIOD (52 bars at the default 26) and then
// applies the same KIJUNPERIOD shift as Senkou A, so both cloud edges stay aligned.
var SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
SenkouB.Name = "SenkouB";
SenkouB.SetAttrs("Colorred");

var MnSAB = MIN(SenkouA,SenkouB);//MnSAB
MnSAB.Name = "MnSAB";
var MxSAB = MAX(SenkouA,SenkouB);//MxSAB
MxSAB.Name = "MxSAB";

var BLSAB = SenkouA >= SenkouB;//BLSAB;
BLSAB.Name="BLSAB";
var BRSAB = SenkouA < SenkouB;//BRSAB;
BRSAB.Name="BRSAB";

// This region is shaded only while the lower of Tenkan and Kijun is above the upper cloud edge,
// and it fills the gap between those two lines.
var _TenkanAboveCloud = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);//Color Channel A
_TenkanAboveCloud.SetAttrs("Brush#307FFF00");

var _TenkanBelowCloud = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);//Color Channel B
_TenkanBelowCloud.SetAttrs("Brush#30F4A460");
   
var _SenkouAAboveSenkouB = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);//Paint Cloud A
  _SenkouAAboveSenkouB.SetAttrs("Brush#300000FF");
   
// The condition is reversed from the fill above, but the bounds keep the same argument order,
// SenkouA then SenkouB.
var _SenkouBAboveSenkouA = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);//Paint Cloud B
  _SenkouBAboveSenkouA.SetAttrs("Brush#30FF0000");
   
var _TenkanAboveKijun = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);//Paint Cloud c
  _TenkanAboveKijun.SetAttrs("Brush#3500FFFF");
   
var _TenkanBelowKijun = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);//Paint Cloud d
   _TenkanBelowKijun.SetAttrs("Brush#30FF00FF");

SETTEXTVISIBLE(Tenkan,false);//Tenkan Text Control
SETTEXTVISIBLE(Kijun,false);//Kijun Text Control
SETTEXTVISIBLE(Chikou,false);//Chikou Text Control
SETTEXTVISIBLE(SenkouA,false);//Span A Text Control
SETTEXTVISIBLE(SenkouB,false);//Span B Text Control

// DD is a 3-bar typical-price average lagged one bar, and DD1 is DD one bar earlier. PLmx and PLmn
// bound the band between them.
var DD = REF(MA((H+L+C)/3,3),1 );//DD;
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");

var DD1 = REF(DD,1);//DD1;
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");

var WD = REF(MA((H+L+C)/3,15),1 );//WD;
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");

var PLmx = MAX(DD,DD1);//PLmx
PLmx.Name = "PLmx";
var PLmn = MIN(DD,DD1);//PLmn;
PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD,false);//DD Text Control
SETTEXTVISIBLE(DD1,false);//DD1 Text Control
SETTEXTVISIBLE(WD,false);//WD Text Control

var DD_Channel1 = FILLRGN(DD > DD1,DD,DD1);//Color Channel A
DD_Channel1.SetAttrs("Brush#5000FF00");

var DD_Channel2 = FILLRGN(DD < DD1,DD,DD1);//Color Channel B
DD_Channel2.SetAttrs("Brush#80008000");

// Pring's Know Standardized Trend  BULL BEAR
  var KST = (EMA(ROR(C,3),3)*1+EMA(ROR(C,4),4)*2+
             EMA(ROR(C,6),6)*3+EMA(ROR(C,10),8)*4)/10;//KST
  KST.Name = "KST";

var  Con1 = KST >= 0;
Con1.Name = "Con1";
var  Con2 = KST < 0;
Con2.Name = "Con2";
// When KST equals its previous value, Con3 and Con4 are both false, so none of the four momentum
// states is 1 on that bar and no DALDARA 1 bar is coloured.
var  Con3 = KST > REF(KST,1);
Con3.Name = "Con3";
var  Con4 = KST < REF(KST,1);
Con4.Name = "Con4";

var  BullRise = IF(Con1 & Con3,1,0);
BullRise.Name= "BullRise";
BullRise.SetAttrs(" Width2,ColorLime");
var  BullFall = IF(Con1 & Con4,1,0);
BullFall.Name= "BullFall";
BullFall.SetAttrs(" Width2,ColorGreen");
var  BearFall = IF(Con2 & Con4,1,0);
BearFall.Name= "BearFall";
BearFall.SetAttrs(" Width2,ColorRed");
var  BearRise = IF(Con2 & Con3,1,0);
BearRise.Name= "BearRise";
BearRise.SetAttrs(" Width2,ColorDarkRed");

// Closeup and CloseDn are complementary, so inside each mode exactly one of a paired hollow/filled
// bar can apply.
var  Closeup = CLOSE >= REF(CLOSE,1);
Closeup.Name = "Closeup";
var  CloseDn = CLOSE < REF(CLOSE,1);
CloseDn.Name="CloseDn";

//Stick Price Chart (for display no more than 30 min. or you won't see anything)
var  AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup,STOCK,double.NaN);
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

var  AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn,STOCK,double.NaN);
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

var  AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup,STOCK,double.NaN);
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");

var  AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn,STOCK,double.NaN);
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");

var  AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup,STOCK,double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

var  AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn,STOCK,double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

var  AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup,STOCK,double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

var  AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn,STOCK,double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

var  AA9 = IF(DALDARA == 2 &  CLOSE < PLmn & Closeup,STOCK,double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

var  AA10 = IF(DALDARA ==2 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

var  AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var  AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// A close exactly on PLmn, below PLmx, is gold.
var  AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

var  AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

var  AA15 = IF(DALDARA == 3 &  CLOSE < MnTK & Closeup,STOCK,double.NaN);
  AA15.Name = "AA15";
  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

var  AA16 = IF(DALDARA ==3 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
  AA16.Name = "AA16";
  AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

var  AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup,STOCK,double.NaN);
  AA17.Name = "AA17";
  AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

var  AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);
  AA18.Name = "AA18";
  AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// As in mode 2, a close exactly equal to MnTK that is below MxTK falls into no mode 3 case.
var  AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);
  AA19.Name = "AA19";
  AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

var  AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
  AA20.Name = "AA20";
  AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

SETTEXTVISIBLE(AA1,false);//AA1 Text Control
SETTEXTVISIBLE(AA2,false);//AA2 Text Control
SETTEXTVISIBLE(AA3,false);//AA3 Text Control
SETTEXTVISIBLE(AA4,false);//AA4 Text Control

SETTEXTVISIBLE(AA5,false);//AA5 Text Control
SETTEXTVISIBLE(AA6,false);//AA6 Text Control
SETTEXTVISIBLE(AA7,false);//AA7 Text Control
SETTEXTVISIBLE(AA8,false);//AA8 Text Control
SETTEXTVISIBLE(AA9,false);//AA9 Text Control

SETTEXTVISIBLE(AA10,false);//AA10 Text Control
SETTEXTVISIBLE(AA11,false);//AA11 Text Control
SETTEXTVISIBLE(AA12,false);//AA12 Text Control
SETTEXTVISIBLE(AA13,false);//AA13 Text Control
SETTEXTVISIBLE(AA14,false);//AA14 Text Control

SETTEXTVISIBLE(AA15,false);//AA15 Text Control
SETTEXTVISIBLE(AA16,false);//AA16 Text Control
SETTEXTVISIBLE(AA17,false);//AA17 Text Control
SETTEXTVISIBLE(AA18,false);//AA18 Text Control
SETTEXTVISIBLE(AA19,false);//AA19 Text Control
SETTEXTVISIBLE(AA20,false);//AA20 Text Control

            // The order of this array is the order in which the series are handed back to the
            // engine.
            return new FormulaPackage(new FormulaData[]{
                MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,_TenkanAboveCloud,_TenkanBelowCloud,
                _SenkouAAboveSenkouB,_SenkouBAboveSenkouA,_TenkanAboveKijun,_TenkanBelowKijun,DD,DD1,WD,DD_Channel1,DD_Channel2,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20   },"");
        }
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // The Type1 price choice is only described in this text. The Run body never reads
            // TYPE1, N1, N2 or N3.
            get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));"+
            "\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
        }
    }
}
