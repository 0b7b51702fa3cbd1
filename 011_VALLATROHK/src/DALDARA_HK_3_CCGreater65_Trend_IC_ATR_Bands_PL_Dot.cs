/*
 * Builds a price-chart overlay from one bar series: volatility bands around a smoothed typical
 * price, a Tenkan/Kijun/Senkou/Chikou set with shaded clouds, a pair of lagged short typical-price
 * averages, and bar colouring. The registered parameters set the lookbacks, whether the Chikou
 * line is drawn and which of three rules paints the bars. Run takes the data provider before any
 * series is built and then derives everything in one pass. Only the series placed in the returned
 * package are output; the rest serve as intermediate values.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Xml.Serialization;
using System.Windows;
using JalveVel;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_3_CCGreater65_Trend_IC_ATR_Bands_PL_Dot : FormulaBase
    {
        /// <summary>
        /// Run reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA from these fields as
        /// lookbacks and switches.
        /// </summary>
        public double BBN;     public double PZ1;     public double PZ2;     public double TENKANPERIOD;     public double KIJUNPERIOD;     public double CHIKOU_PLT;     public double DALDARA;

        public DALDARA_HK_3_CCGreater65_Trend_IC_ATR_Bands_PL_Dot()
        {
            // Each call registers one tunable parameter, given as strings: its name, its default
            // value and a range.
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.Double);
AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        public override string LongName => "Bands";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP) {
              // This is set before any series is touched, since the price series used below come
              // from this provider.
              DataProvider = DP;

              // MID is a BBN-bar average of the typical price (H+L+C)/3, taken from the previous
              // bar so the current bar never feeds it; Base smooths MID again over 60 bars.
              FormulaData MID = REF(MA((H+L+C)/3,BBN),1); 
MID.Name = "MID";  MID.SetAttrs("Width3,ColorBlue"); 
FormulaData Base = MA((MID),60); 
Base.Name = "Base"; 
// The band width unit TR is the 60-bar average of the 10-bar ATR.
FormulaData A = (1) * ATR(10); 
A.Name = "A"; 
FormulaData TR = MA((A),60); 
TR.Name = "TR"; 
// Bands sit at Base plus or minus TR times 1.618, 2.618, 4.25 and 6.85; with Base 100 and TR 2,
// UB1 is 103.236, LB1 is 96.764 and UB4 is 113.7.
FormulaData UB4 = (Base)+6.85*(TR); 
UB4.Name = "UB4";  UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE((UB4),false); 
FormulaData UB3 = (Base)+4.25*(TR); 
UB3.Name = "UB3";  UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE((UB3),false); 
FormulaData UB2 = (Base)+2.618*(TR); 
UB2.Name = "UB2";  UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE((UB2),false); 
FormulaData UB1 = (Base)+1.618*(TR); 
UB1.Name = "UB1";  UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE((UB1),false); 
// Clone gives the centre line its own name and style without renaming Base.
FormulaData Cen = Base.Clone(); 
Cen.Name = "Cen";  Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE((Cen),false); 
FormulaData LB1 = (Base)-1.618*(TR); 
LB1.Name = "LB1";  LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE((LB1),false); 
FormulaData LB2 = (Base)-2.618*(TR); 
LB2.Name = "LB2";  LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE((LB2),false); 
FormulaData LB3 = (Base)-4.25*(TR); 
LB3.Name = "LB3";  LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE((LB3),false); 
FormulaData LB4 = (Base)-6.85*(TR); 
LB4.Name = "LB4";  LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE((LB4),false); 
// Tenkan and Kijun are the midpoints of the highest high and lowest low over their periods; with a
// 9-bar high of 110 and low of 100, Tenkan is 105.
FormulaData TENKAN = (HHV((H),TENKANPERIOD)+LLV((L),TENKANPERIOD))/2; 
TENKAN.Name = "Tenkan";  TENKAN.SetAttrs("ColorCyan"); 
FormulaData KIJUN = (HHV((H),KIJUNPERIOD)+LLV((L),KIJUNPERIOD))/2; 
KIJUN.Name = "Kijun";  KIJUN.SetAttrs("ColorMagenta"); 
// With CHIKOU_PLT at 0 the line is all NaN and draws nothing; otherwise the negative shift gives
// each bar the close from KIJUNPERIOD bars later.
FormulaData CHIKOU = IF((CHIKOU_PLT==0),JalveVel.Edge.Scripting.FormulaData.NaN,REF((C),-KIJUNPERIOD)); 
CHIKOU.Name = "Chikou";  CHIKOU.SetAttrs("ColorBlack"); 
// MnTK and MxTK bound the Tenkan/Kijun pair and set the colour zones of mode 3.
FormulaData MnTK = MIN(TENKAN,KIJUN); 
MnTK.Name = "MnTK"; 
FormulaData MxTK = MAX(TENKAN,KIJUN); 
MxTK.Name = "MxTK"; 
var BLTK = (TENKAN >= KIJUN); 
BLTK.Name = "BLTK"; 
var BRTK = (TENKAN < KIJUN); 
BRTK.Name = "BRTK"; 
// Both Senkou lines are shifted by KIJUNPERIOD bars; SenkouB uses a window twice the Kijun period,
// 52 bars with the default of 26.
FormulaData SenkouA = REF((TENKAN+KIJUN)/2,KIJUNPERIOD); 
SenkouA.Name = "SenkouA";  SenkouA.SetAttrs("colorBlue"); 
FormulaData SenkouB = REF((HHV((H),2*KIJUNPERIOD)+LLV((L),2*KIJUNPERIOD))/2,KIJUNPERIOD); 
SenkouB.Name = "SenkouB";  SenkouB.SetAttrs("Colorred"); 
 var MnSAB = MIN(SenkouA,SenkouB); 
MnSAB.Name = "MnSAB"; 
 var MxSAB = MAX(SenkouA,SenkouB); 
MxSAB.Name = "MxSAB"; 
var BLSAB = (SenkouA >= SenkouB); 
BLSAB.Name = "BLSAB"; 
var BRSAB = (SenkouA < SenkouB); 
BRSAB.Name = "BRSAB"; 
// Each fill covers only the bars where its strict comparison holds, so bars where the two lines
// are equal stay unshaded; FT and FK shade the Tenkan/Kijun gap the same way.
FormulaData FA = FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB); 
FA.SetAttrs("Brush#300000FF"); 
FormulaData FB = FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB); 
FB.SetAttrs("Brush#30FF0000"); 
FormulaData FT = FILLRGN((TENKAN > KIJUN),TENKAN,KIJUN); 
FT.SetAttrs("Brush#3500FFFF"); 
FormulaData FK = FILLRGN((KIJUN > TENKAN),TENKAN,KIJUN); 
FK.SetAttrs("Brush#30FF00FF"); 
SETTEXTVISIBLE((TENKAN),false); 
SETTEXTVISIBLE((KIJUN),false); 
SETTEXTVISIBLE((CHIKOU),false); 
SETTEXTVISIBLE((SenkouA),false); 
SETTEXTVISIBLE((SenkouB),false); 
// DD is the prior bar's 3-bar typical-price average and DD1 is DD one bar earlier, so FLU shades
// where DD is rising and FLD where it is falling.
FormulaData DD = REF(MA((H+L+C)/3,3),1); 
DD.Name = "DD";  DD.SetAttrs("Width2,ColorDarkGreen"); 
FormulaData DD1 = REF((DD),1); 
DD1.Name = "DD1";  DD1.SetAttrs("Width2,ColorDarkGreen"); 
FormulaData WD = REF(MA((H+L+C)/3,15),1); 
WD.Name = "WD";  WD.SetAttrs("Width3,ColorDarkRed"); 
 // PLmx and PLmn bound the DD pair for mode 2: with DD 101 and DD1 99, a close of 100 is gold, 98
 // is red and 101 is blue; when DD equals DD1 the gold zone is empty.
 var PLmx = MAX(DD,DD1); 
PLmx.Name = "PLmx"; 
 var PLmn = MIN(DD,DD1); 
PLmn.Name = "PLmn"; 
SETTEXTVISIBLE((DD),false); 
SETTEXTVISIBLE((DD1),false); 
SETTEXTVISIBLE((WD),false); 
FormulaData FLU = FILLRGN((DD>DD1),DD,DD1); 
FLU.SetAttrs("Brush#5000FF00"); 
FormulaData FLD = FILLRGN((DD<DD1),DD,DD1); 
FLD.SetAttrs("Brush#80008000"); 
FormulaData Price = (H+L)/2; 
Price.Name = "Price"; 
// Each bar counts how many of the last three closes lie below, and how many above, the 65-bar
// average of the median price (H+L)/2. All three below gives -1, all three above gives 1 and
// anything else gives 0. A close equal to the average counts toward neither, so below, below,
// above yields 0.
FormulaData Sys = IF((SUM((C<MA((Price),65)),3)>2),-1,IF((SUM((C>MA((Price),65)),3)>2),1,0)); 
Sys.Name = "Sys";  Sys.SetAttrs("Colorstick"); 
// An unchanged close counts as up, so AB and AC split every bar that has a previous close.
FormulaData AB = (CLOSE) >= (REF(CLOSE,1)); 
AB.Name = "Closeup"; 
FormulaData AC = (CLOSE) < (REF(CLOSE,1)); 
AC.Name = "CloseDn"; 
// DALDARA picks the colouring mode, 1 for Sys, 2 for the DD lines and 3 for Tenkan/Kijun. Any other
// value leaves every AA series NaN, so no bar is painted. The white brush marks an up bar and the
// filled brush a down bar.
FormulaData AA1 = IF(((DALDARA==1)&(Sys==-1)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
// Within a mode the three price conditions exclude one another, as do AB and AC, so at most one AA
// series holds the bar on any given bar; STOCK passes that bar through to be drawn.
AA1.Name = "AA1";  AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
FormulaData AA2 = IF(((DALDARA==1)&(Sys==-1)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA2.Name = "AA2";  AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
FormulaData AA3 = IF(((DALDARA==1)&(Sys==1)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA3.Name = "AA3";  AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
FormulaData AA4 = IF(((DALDARA==1)&(Sys==1)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA4.Name = "AA4";  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue"); 
FormulaData AA5 = IF(((DALDARA==1)&(Sys==0)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA5.Name = "AA5";  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
FormulaData AA6 = IF(((DALDARA==1)&(Sys==0)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA6.Name = "AA6";  AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
// A close exactly on PLmn, below PLmx, is gold.
FormulaData AA7 = IF(((DALDARA==2)&(CLOSE<PLmn)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA7.Name = "AA7";  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
FormulaData AA8 = IF(((DALDARA==2)&(CLOSE<PLmn)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA8.Name = "AA8";  AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
FormulaData AA9 = IF(((DALDARA==2)&(CLOSE>=PLmx)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA9.Name = "AA9";  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
FormulaData AA10 = IF(((DALDARA==2)&(CLOSE>=PLmx)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA10.Name = "AA10";  AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
FormulaData AA11 = IF(((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA11.Name = "AA11";  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
FormulaData AA12 = IF(((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA12.Name = "AA12";  AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
// A close exactly on MnTK, below MxTK, is gold.
FormulaData AA13 = IF(((DALDARA==3)&(CLOSE<MnTK)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA13.Name = "AA13";  AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
FormulaData AA14 = IF(((DALDARA==3)&(CLOSE<MnTK)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA14.Name = "AA14";  AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
FormulaData AA15 = IF(((DALDARA==3)&(CLOSE>=MxTK)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA15.Name = "AA15";  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
FormulaData AA16 = IF(((DALDARA==3)&(CLOSE>=MxTK)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA16.Name = "AA16";  AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
FormulaData AA17 = IF(((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&AB),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA17.Name = "AA17";  AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
FormulaData AA18 = IF(((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&AC),STOCK,JalveVel.Edge.Scripting.FormulaData.NaN); 
AA18.Name = "AA18";  AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
// Only the value text is switched off here; the series still go into the package.
SETTEXTVISIBLE((AA1),false); 
SETTEXTVISIBLE((AA2),false); 
SETTEXTVISIBLE((AA3),false); 
SETTEXTVISIBLE((AA4),false); 
SETTEXTVISIBLE((AA5),false); 
SETTEXTVISIBLE((AA6),false); 
SETTEXTVISIBLE((AA7),false); 
SETTEXTVISIBLE((AA8),false); 
SETTEXTVISIBLE((AA9),false); 
SETTEXTVISIBLE((AA10),false); 
SETTEXTVISIBLE((AA11),false); 
SETTEXTVISIBLE((AA12),false); 
SETTEXTVISIBLE((AA13),false); 
SETTEXTVISIBLE((AA14),false); 
SETTEXTVISIBLE((AA15),false); 
SETTEXTVISIBLE((AA16),false); 
SETTEXTVISIBLE((AA17),false); 
// Only these series are returned, in this order; MID, Base, A, TR, Price, Sys and the min/max
// helpers stay inside Run.
SETTEXTVISIBLE((AA18),false);             return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,TENKAN,KIJUN,CHIKOU,SenkouA,SenkouB,FA,FB,FT,FK,DD,DD1,WD,FLU,FLD,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18},"");
        }

    }

}
