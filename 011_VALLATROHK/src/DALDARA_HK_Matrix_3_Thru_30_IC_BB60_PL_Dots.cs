/*
 * Builds a chart overlay from price bars in one pass of series arithmetic and returns the drawable
 * series in a single package. It draws a lagged typical-price midline with two pairs of deviation
 * bands, Tenkan, Kijun, Chikou and Senkou lines with shaded fills, and a short lagged-average pair
 * with its own fills. Sixteen candle series then recolour bars, and the DALDARA field decides
 * which of them can show. Modes 1 to 10 test momentum ribbons, mode 11 tests the close against the
 * short pair, mode 12 tests it against Tenkan and Kijun, and any other value shows no candle
 * series.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")] public class DALDARA_HK_Matrix_3_Thru_30_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these fields as its periods, band multipliers and mode. The constructor
        /// registers parameters under the same names in mixed case.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes every Chikou value NaN. Any other value plots the close taken KIJUNPERIOD
        /// bars ahead.
        /// </summary>
        public double CHIKOU_PLT;
        public double BBN;
        /// <summary>
        /// P1 sets the width of the inner band pair and P2 the outer pair, both in multiples of
        /// STDP(CLOSE,BBN).
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Mode selector for the candle series. 1 to 10 feed AA1 to AA4, 11 feeds AA5 to AA10, and
        /// 12 feeds AA11 to AA16.
        /// </summary>
        public double DALDARA;
        public double TYPE;
        public double LENGTH;

        /// <summary>
        /// Each call registers one parameter name followed by three numeric strings and a type.
        /// </summary>
        public DALDARA_HK_Matrix_3_Thru_30_IC_BB60_PL_Dots()
        {
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            base.AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Double);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            base.AddParam("BBN", "60", "20", "100", "", FormulaParamType.Double);
            base.AddParam("P1", "1", ".8", "2", "", FormulaParamType.Double);
            base.AddParam("P2", "2", "1.8", "3", "", FormulaParamType.Double);
            base.AddParam("DALDARA", "2", "0", "12", "", FormulaParamType.Double);
            base.AddParam("Type", "1", "1", "2", "", FormulaParamType.Double);
            base.AddParam("Length", "150", "100", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because every series below is derived from
            // price data.
            this.DataProvider = DP;
// Typical price is averaged over BBN bars, then shifted back one bar. For example, H=12, L=8 and
// C=10 give a typical price of 10.
FormulaData Mid = REF(MA((H+L+C)/(FormulaData)3.0, BBN),1.0); Mid.Name = "MID"; Mid.SetAttrs("Width3,ColorBlue");
// Bands sit at Mid plus or minus a multiple of the close's deviation. With Mid=100, deviation 2,
// P1=1 and P2=2, HL=102, LL=98, HL2=104 and LL2=96.
FormulaData HL = Mid+P1*STDP(CLOSE,BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
FormulaData LL = Mid-P1*STDP(CLOSE,BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
FormulaData HL2 = Mid+P2*STDP(CLOSE,BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
FormulaData LL2 = Mid-P2*STDP(CLOSE,BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(Mid,false);
SETTEXTVISIBLE(HL,false);
SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);
SETTEXTVISIBLE(LL2,false);
// Tenkan and Kijun are midpoints of the highest high and lowest low over their periods. A highest
// high of 110 and a lowest low of 100 give 105.
FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/(FormulaData)2.0 ; Tenkan.Name = "Tenkan" ;Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun = ( HHV(H, KIJUNPERIOD)+ LLV(L, KIJUNPERIOD) )/(FormulaData)2.0 ; Kijun.Name = "Kijun" ;Kijun.SetAttrs("ColorMagenta");
// A negative shift reads forward, so the last KIJUNPERIOD bars have no later close to show.
FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou" ;Chikou.SetAttrs("ColorBlack");
  // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound fill1 and
  // fill2 and set the mode 12 zones.
  FormulaData MnTK = MIN(new FormulaData[]{Tenkan,Kijun}); MnTK.Name = "MnTK";
  FormulaData MxTK = MAX(new FormulaData[]{Tenkan,Kijun}); MxTK.Name = "MxTK";
  FormulaData BLTK = Tenkan>=Kijun; BLTK.Name = "BLTK";
  FormulaData BRTK = Tenkan<Kijun; BRTK.Name = "BRTK";
  // SenkouA is the Tenkan–Kijun midpoint pushed KIJUNPERIOD bars later. SenkouB uses the range
  // over twice that period, so a KIJUNPERIOD of 26 spans 52 bars and shifts them by 26.
  FormulaData SenkouA = REF((Tenkan+Kijun)/(FormulaData)2.0, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
  FormulaData SenkouB = REF(( HHV(H, 2*KIJUNPERIOD)+ LLV(L, 2*KIJUNPERIOD))/(FormulaData)2.0, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
  // MnSAB and MxSAB are the bottom and top of the Senkou pair, used to test whether both Tenkan
  // and Kijun clear it.
  FormulaData MnSAB = MIN(new FormulaData[]{SenkouA,SenkouB}); MnSAB.Name = "MnSAB";
  FormulaData MxSAB = MAX(new FormulaData[]{SenkouA,SenkouB}); MxSAB.Name = "MxSAB";
  FormulaData BLSAB = SenkouA>=SenkouB; BLSAB.Name = "BLSAB";
  FormulaData BRSAB = SenkouA<SenkouB; BRSAB.Name = "BRSAB";
// fill1 shades where even the lower of Tenkan and Kijun is above the top of the Senkou pair. fill2
// shades where even the upper one is below its bottom.
FormulaData fill1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB); fill1.SetAttrs("Brush#307FFF00");
FormulaData fill2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB); fill2.SetAttrs("Brush#30F4A460");
// fill3 and fill4 shade between the Senkou lines according to which one is on top. Where the two
// lines are equal, neither condition holds and nothing is shaded.
FormulaData fill3 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); fill3.SetAttrs("Brush#300000FF");
FormulaData fill4 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); fill4.SetAttrs("Brush#30FF0000");
// The same split applied between Tenkan and Kijun.
FormulaData fill5 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun); fill5.SetAttrs("Brush#3500FFFF");
FormulaData fill6 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun); fill6.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan,false);
SETTEXTVISIBLE(Kijun,false);
SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false);
SETTEXTVISIBLE(SenkouB,false);
// DD is a three-bar typical-price average lagged one bar, and DD1 is DD one bar earlier. WD uses
// 15 bars with the same one-bar lag.
FormulaData DD = REF(MA((H+L+C)/(FormulaData)3.0, 3),1.0); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1 = REF(DD,1.0); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
FormulaData WD = REF(MA((H+L+C)/(FormulaData)3.0, 15),1.0); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
  // PLmx and PLmn are the upper and lower of DD and DD1. For example, DD=10 and DD1=12 give
  // PLmx=12 and PLmn=10.
  FormulaData PLmx = MAX(new FormulaData[]{DD,DD1}); PLmx.Name = "PLmx";
  FormulaData PLmn = MIN(new FormulaData[]{DD,DD1}); PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// fill12 shades the DD–DD1 gap when DD is rising against its previous value, and fill13 when it is
// falling.
FormulaData fill12 = FILLRGN(DD>DD1,DD,DD1); fill12.SetAttrs("Brush#5000FF00");
FormulaData fill13 = FILLRGN(DD<DD1,DD,DD1); fill13.SetAttrs("Brush#80008000");
// Weighted price counts the close twice. H=12, L=8 and C=11 give (12+8+22)/4 = 10.5.
FormulaData ys1 = (HIGH+LOW+2.0*CLOSE)/(FormulaData)4;ys1.Name = "ys1";
FormulaData rk3a = EMA(ys1,3);rk3a.Name = "rk3";
FormulaData rk4a = STD(ys1,3);rk4a.Name = "rk4";
// This is the distance from the EMA scaled by the deviation over the same window. When ys1 is flat
// over that window the divisor is zero, so the score is 0. Every later set repeats this block with
// its own period.
FormulaData rk5a = IF(rk4a <= 0, 0, 200*(ys1 - rk3a)/rk4a); rk5a.Name = "rk5";
// The score is smoothed by three chained EMAs of the same period. Because down is an EMA of up,
// comparing the two shows whether up is above or below its own recent average.
FormulaData rk6a = EMA(rk5a,3);rk6a.Name = "rk6";
FormulaData up = EMA(rk6a,3); up.Name = "up";
FormulaData down = EMA(up,3); down.Name = "down";
// Second ribbon, identical to the first but with period 6. The blocks that follow step the period
// by 3 up to 30.
FormulaData rk3 = EMA(ys1,6);rk3.Name = "rk3a";
FormulaData rk4 = STD(ys1,6);rk4.Name = "rk4a";
FormulaData rk5 = IF(rk4 <= 0, 0, 200*(ys1 - rk3)/rk4); rk5.Name = "rk5a";
FormulaData rk6 = EMA(rk5,6);rk6.Name = "rk6a";
FormulaData upa = EMA(rk6,6); upa.Name = "upa";
FormulaData downa = EMA(upa,6); downa.Name = "downa";
FormulaData rk3b = EMA(ys1,9);rk3b.Name = "rk3b";
FormulaData rk4b = STD(ys1,9);rk4b.Name = "rk4b";
FormulaData rk5b = IF(rk4b <= 0, 0, 200*(ys1 - rk3b)/rk4b); rk5b.Name = "rk5b";
FormulaData rk6b = EMA(rk5b,9);rk6b.Name = "rk6b";
FormulaData upb = EMA(rk6b,9); upb.Name = "upb";
FormulaData downb = EMA(upb,9); downb.Name = "downb";
FormulaData rk3c = EMA(ys1,12);rk3c.Name = "rk3c";
FormulaData rk4c = STD(ys1,12);rk4c.Name = "rk4c";
FormulaData rk5c = IF(rk4c <= 0, 0, 200*(ys1 - rk3c)/rk4c); rk5c.Name = "rk5c";
FormulaData rk6c = EMA(rk5c,12);rk6c.Name = "rk6c";
FormulaData upc = EMA(rk6c,12); upc.Name = "upc";
FormulaData downc = EMA(upc,12); downc.Name = "downc";
FormulaData rk3d = EMA(ys1,15);rk3d.Name = "rk3d";
FormulaData rk4d = STD(ys1,15);rk4d.Name = "rk4d";
FormulaData rk5d = IF(rk4d <= 0, 0, 200*(ys1 - rk3d)/rk4d); rk5d.Name = "rk5d";
FormulaData rk6d = EMA(rk5d,15);rk6d.Name = "rk6d";
FormulaData upd = EMA(rk6d,15); upd.Name = "upd";
FormulaData downd = EMA(upd,15); downd.Name = "downd";
FormulaData rk3e = EMA(ys1,18);rk3e.Name = "rk3e";
FormulaData rk4e = STD(ys1,18);rk4e.Name = "rk4e";
FormulaData rk5e = IF(rk4e <= 0, 0, 200*(ys1 - rk3e)/rk4e); rk5e.Name = "rk5e";
FormulaData rk6e = EMA(rk5e,18);rk6e.Name = "rk6e";
FormulaData upe = EMA(rk6e,18); upe.Name = "upe";
FormulaData downe = EMA(upe,18); downe.Name = "downe";
FormulaData rk3f = EMA(ys1,21);rk3f.Name = "rk3f";
FormulaData rk4f = STD(ys1,21);rk4f.Name = "rk4f";
FormulaData rk5f = IF(rk4f <= 0, 0, 200*(ys1 - rk3f)/rk4f); rk5f.Name = "rk5f";
FormulaData rk6f = EMA(rk5f,21);rk6f.Name = "rk6f";
FormulaData upf = EMA(rk6f,21); upf.Name = "upf";
FormulaData downf = EMA(upf,21); downf.Name = "downf";
FormulaData rk3g = EMA(ys1,24);rk3g.Name = "rk3g";
FormulaData rk4g = STD(ys1,24);rk4g.Name = "rk4g";
FormulaData rk5g = IF(rk4g <= 0, 0, 200*(ys1 - rk3g)/rk4g); rk5g.Name = "rk5g";
FormulaData rk6g = EMA(rk5g,24);rk6g.Name = "rk6g";
FormulaData upg = EMA(rk6g,24); upg.Name = "upg";
FormulaData downg = EMA(upg,24); downg.Name = "downg";
FormulaData rk3h = EMA(ys1,27);rk3h.Name = "rk3h";
FormulaData rk4h = STD(ys1,27);rk4h.Name = "rk4h";
FormulaData rk5h = IF(rk4h <= 0, 0, 200*(ys1 - rk3h)/rk4h); rk5h.Name = "rk5h";
FormulaData rk6h = EMA(rk5h,27);rk6h.Name = "rk6h";
FormulaData uph = EMA(rk6h,27); uph.Name = "uph";
FormulaData downh = EMA(uph,27); downh.Name = "downh";
FormulaData rk3i = EMA(ys1,30);rk3i.Name = "rk3i";
FormulaData rk4i = STD(ys1,30);rk4i.Name = "rk4i";
FormulaData rk5i = IF(rk4i <= 0, 0, 200*(ys1 - rk3i)/rk4i); rk5i.Name = "rk5i";
FormulaData rk6i = EMA(rk5i,30);rk6i.Name = "rk6i";
FormulaData upi = EMA(rk6i,30); upi.Name = "upi";
FormulaData downi = EMA(upi,30); downi.Name = "downi";
// A flat close counts as up. A previous close of 10 and a close of 10 set Closeup, not CloseDn.
FormulaData Closeup = CLOSE >=REF(CLOSE,1.0); Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE <REF(CLOSE,1.0); CloseDn.Name = "CloseDn";
// DALDARA picks one momentum ribbon: 1 to 10 map to the period-3 to period-30 sets in steps of 3. At
// most one branch can match, and other DALDARA values give NaN. AA1 to AA4 split bars by falling or
// rising momentum (up below or at least down) and by Closeup or CloseDn.
FormulaData AA1 = IF(DALDARA==1 & up<down & Closeup,STOCK,IF(DALDARA==2 & upa<downa & Closeup,STOCK,IF(DALDARA==3 & upb<downb & Closeup,STOCK,IF(DALDARA==4 & upc<downc & Closeup,STOCK,IF(DALDARA==5 & upd<downd & Closeup,STOCK,IF(DALDARA==6 & upe<downe & Closeup,STOCK,IF(DALDARA==7 & upf<downf & Closeup,STOCK,IF(DALDARA==8 & upg<downg & Closeup,STOCK,IF(DALDARA==9 & uph<downh & Closeup,STOCK,IF(DALDARA==10 & upi<downi & Closeup,STOCK,double.NaN)))))))))); AA1.Name = "AA1"; 
 // Each AA series returns STOCK where its condition holds and NaN elsewhere, so only matching bars
 // are redrawn. AA1 and AA3 get a white body for up closes, and AA2 and AA4 a filled body for down
 // closes.
 AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA2 = IF(DALDARA==1 & up<down & CloseDn,STOCK,IF(DALDARA==2 & upa<downa & CloseDn,STOCK,IF(DALDARA==3 & upb<downb & CloseDn,STOCK,IF(DALDARA==4 & upc<downc & CloseDn,STOCK,IF(DALDARA==5 & upd<downd & CloseDn,STOCK,IF(DALDARA==6 & upe<downe & CloseDn,STOCK,IF(DALDARA==7 & upf<downf & CloseDn,STOCK,IF(DALDARA==8 & upg<downg & CloseDn,STOCK,IF(DALDARA==9 & uph<downh & CloseDn,STOCK,IF(DALDARA==10 & upi<downi & CloseDn,STOCK,double.NaN)))))))))); AA2.Name = "AA2"; 
 AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
FormulaData AA3 = IF(DALDARA==1 & up>=down & Closeup,STOCK,IF(DALDARA==2 & upa>=downa & Closeup,STOCK,IF(DALDARA==3 & upb>=downb & Closeup,STOCK,IF(DALDARA==4 & upc>=downc & Closeup,STOCK,IF(DALDARA==5 & upd>=downd & Closeup,STOCK,IF(DALDARA==6 & upe>=downe & Closeup,STOCK,IF(DALDARA==7 & upf>=downf & Closeup,STOCK,IF(DALDARA==8 & upg>=downg & Closeup,STOCK,IF(DALDARA==9 & uph>=downh & Closeup,STOCK,IF(DALDARA==10 & upi>=downi & Closeup,STOCK,double.NaN)))))))))); AA3.Name = "AA3"; 
 AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4 = IF(DALDARA==1 & up>=down & CloseDn,STOCK,IF(DALDARA==2 & upa>=downa & CloseDn,STOCK,IF(DALDARA==3 & upb>=downb & CloseDn,STOCK,IF(DALDARA==4 & upc>=downc & CloseDn,STOCK,IF(DALDARA==5 & upd>=downd & CloseDn,STOCK,IF(DALDARA==6 & upe>=downe & CloseDn,STOCK,IF(DALDARA==7 & upf>=downf & CloseDn,STOCK,IF(DALDARA==8 & upg>=downg & CloseDn,STOCK,IF(DALDARA==9 & uph>=downh & CloseDn,STOCK,IF(DALDARA==10 & upi>=downi & CloseDn,STOCK,double.NaN)))))))))); AA4.Name = "AA4"; 
 AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// In mode 11 a close exactly on PLmn, below PLmx, is gold. When DD equals DD1, the gold band is
// empty and a close at that value goes to AA7 or AA8.
FormulaData AA5 = IF(DALDARA==11 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name = "AA5";
 AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA6 = IF(DALDARA==11 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name = "AA6";
 AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Mode 11 example with PLmn=10 and PLmx=12. A close of 9 falls in AA5 or AA6, 11 falls in AA9 or
// AA10, and 12 or more falls in AA7 or AA8.
FormulaData AA7 = IF(DALDARA==11 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name = "AA7";
 AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF(DALDARA==11 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name = "AA8";
 AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA9 = IF(DALDARA==11 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name = "AA9";
 AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF(DALDARA==11 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name = "AA10";
 AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// A close exactly on MnTK, below MxTK, is gold.
FormulaData AA11 = IF(DALDARA==12 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA11.Name = "AA11";
 AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA12 = IF(DALDARA==12 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA12.Name = "AA12";
 AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Mode 12 follows the same layout as mode 11 with MnTK and MxTK as the bounds. Closes below the
// lower line are dark red, closes at or above the upper line are blue, and closes between them are
// gold.
FormulaData AA13 = IF(DALDARA==12 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA13.Name = "AA13";
 AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF(DALDARA==12 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name = "AA14";
 AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA15 = IF(DALDARA==12 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name = "AA15";
 AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF(DALDARA==12 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name = "AA16";
 AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Text display is turned off for every candle series, in the same way as the lines above.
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
// Only the series listed here are returned. Intermediate series such as MnTK, PLmx and the ribbon
// values are not part of the package.
return new FormulaPackage(new FormulaData[]{Mid,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,fill1,fill2,fill3,fill4,fill5,fill6,DD,DD1,WD,fill12,fill13,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
        }

        /// <summary>
        /// Fixed display name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// Fixed help text shown with the indicator.
        /// </summary>
        public override string Description
        {
            get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }
        }
    }
}
