/*
 * Builds a chart overlay from price bars: two pairs of bands around a lagged typical-price
 * average, Ichimoku-style lines with shaded regions, short price lines, and painted bars. Run
 * computes every series in one pass from the given data provider. It draws the lines and fills
 * first, then twenty smoothed buying-pressure flags, and last sixteen bar-painting series whose
 * conditions depend on the DALDARA field. Each painting series yields the bar where its condition
 * holds and NaN elsewhere, so DALDARA decides which colour set appears.
 */
using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Pct_Buyers_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for the average behind MID and for the STDP that sets the width of all four
        /// band lines.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the close's STDP for the inner bands HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on the close's STDP for the outer bands HL2 and LL2.
        /// </summary>
        public double P2;
        public double TENKANPERIOD;
        /// <summary>
        /// Besides the Kijun window, this sets the forward shift of both Senkou lines and the
        /// Chikou shift, and half the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When this is 0, Chikou is NaN on every bar and nothing is drawn; any other value plots
        /// the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode selector read by the painting series: 1 uses the change in Total, 2 to 21 a single
        /// A flag, 22 the DD price lines, 23 the Tenkan/Kijun pair; any other value paints no bar.
        /// </summary>
        public double DALDARA;
        public DALDARA_HK_OB20_Pct_Buyers_5_Thru_100_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // Run tests DALDARA only for 1 to 23, so a value of 0 leaves all sixteen painting
            // series NaN.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }
        /// <summary>
        /// Each series is built only after the ones it reads. Series used purely inside conditions,
        /// such as Total, PLmn, PLmx, MnTK and MxTK, are not in the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        { // required function
            DataProvider = DP;  // this must be here.  Otherwise the below code will error saying DataProvider has not been initialized
//Buyer Zone Process
FormulaData MID = REF(MA((H+L+C)/3,BBN),1);MID.Name="MID";MID.SetAttrs("Width3,ColorBlue");
//Bollinger Bands
FormulaData HL = MID + P1*STDP(CLOSE,BBN); HL.Name = "HL";HL.SetAttrs("Width2,ColorBlack");
//Code Added for Low BB
FormulaData LL = MID - P1*STDP(CLOSE,BBN); LL.Name = "LL";LL.SetAttrs("Width2,ColorBlack");
//Code Added for High BB2 (2nd BB)
FormulaData HL2 = MID + P2*STDP(CLOSE,BBN); HL2.Name = "HL2";HL2.SetAttrs("Width2,ColorBlack");
//Code Added for Low BB2
FormulaData LL2 = MID - P2*STDP(CLOSE,BBN); LL2.Name = "LL2";LL2.SetAttrs("Width2,ColorBlack");
// MID averages the typical price (H+L+C)/3 over BBN bars and takes the previous bar's value, so
// the current bar never moves it. The bands add or subtract P1 or P2 times STDP of CLOSE over BBN
// bars; with P1 1, P2 2 and a deviation of 3, HL and LL sit 3 from MID and HL2 and LL2 sit 6 from
// it.
SETTEXTVISIBLE(MID,false);
SETTEXTVISIBLE(HL,false);SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);SETTEXTVISIBLE(LL2,false);
//Ichimoku Calculations 9 & 26 days
FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
// Tenkan and Kijun are midpoints of the highest high and lowest low over their periods; a 9-bar
// high of 110 and low of 100 give a Tenkan of 105.
FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
// Elsewhere in Run, REF(X,1) means the previous bar, so the negative offset here shifts the close
// KIJUNPERIOD bars the other way.
FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
// MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair; the cloud fills and mode 23
// compare against them.
FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
(Tenkan>=Kijun).Name="BLTK";
(Tenkan<Kijun).Name="BRTK";
// SenkouA is the Tenkan/Kijun midpoint taken from KIJUNPERIOD bars earlier, so with 26 each bar
// shows the value computed 26 bars back.
FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
// SenkouB takes the high/low midpoint over twice KIJUNPERIOD bars (52 by default) and applies the
// same lag as SenkouA.
FormulaData SenkouB = REF( (HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
// MnSAB and MxSAB bound the band between the two Senkou lines for the ICCLOUD tests.
FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
(SenkouA>=SenkouB).Name="BLSAB";
(SenkouA<SenkouB).Name="BRSAB";
//Ichimoku Clouds
FormulaData ICCLOUD1 = FILLRGN(MnTK>MxSAB, MnTK,MxSAB);ICCLOUD1.SetAttrs("Brush#307FFF00");
// ICCLOUD1 shades only where both Tenkan and Kijun sit wholly above the Senkou band, ICCLOUD2 only
// where both sit wholly below it; overlapping bars get neither.
FormulaData ICCLOUD2 = FILLRGN(MxTK<MnSAB, MxTK,MnSAB);ICCLOUD2.SetAttrs("Brush#30F4A460");
// The two Senkou fills split on which line is higher, so each bar gets one brush; where the lines
// are equal, neither condition holds and nothing is shaded. The Tenkan/Kijun fills below follow
// the same rule.
FormulaData FILLSAB1 = FILLRGN(SenkouA>SenkouB, SenkouA,SenkouB);FILLSAB1.SetAttrs("Brush#300000FF");
FormulaData FILLSAB2 = FILLRGN(SenkouB>SenkouA, SenkouA,SenkouB);FILLSAB2.SetAttrs("Brush#30FF0000");
FormulaData FILLTK1 = FILLRGN(Tenkan>Kijun, Tenkan,Kijun);FILLTK1.SetAttrs("Brush#3500FFFF");
FormulaData FILLTK2 = FILLRGN(Kijun>Tenkan, Tenkan,Kijun);FILLTK2.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(Tenkan,false); SETTEXTVISIBLE(Kijun,false); SETTEXTVISIBLE(Chikou,false);
SETTEXTVISIBLE(SenkouA,false); SETTEXTVISIBLE(SenkouB,false);
// DD is the 3-bar typical-price average from the previous bar, and DD1 is DD one bar earlier, so
// the pair shows the last step of that short average.
FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen"); //3
FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen"); //1
// WD is drawn as a 15-bar typical-price average lagged one bar; no painting condition reads it.
FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed"); //(15)
//Price Lines
FormulaData PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
// PLmx and PLmn are the upper and lower of DD and DD1, and they bound the zone that mode 22 tests
// the close against.
FormulaData PLmn= MIN(DD,DD1);PLmn.Name="PLmn";
SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
// Pricedotted shades between DD and DD1 while DD is above DD1, Pricedotted2 while it is below;
// equal values shade neither.
FormulaData Pricedotted = FILLRGN(DD > DD1, DD, DD1);Pricedotted.SetAttrs("Brush#5000FF00");
FormulaData Pricedotted2 = FILLRGN(DD < DD1, DD, DD1);Pricedotted2.SetAttrs("Brush#80008000");
//A-List--------------------------------------------------------------------------
FormulaData A1 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),5),2),2) > 50, 1, 0);A1.Name="A1";
// For each of A1 to A20, the raw value is (H−O + C−L) / (H−L) / 2 × 100, which stays within 0 to
// 100, and a bar with no range gets 50. For example, H 12, L 10, O 10.5 and C 11.5 give
// (1.5+1.5)/2/2×100 = 75. That value is averaged over 5, 10 … 100 bars, smoothed twice more with
// 2-bar averages, and the flag is 1 only when the result is above 50.
FormulaData A2 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),10),2),2) > 50, 1, 0);A2.Name="A2";
FormulaData A3 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),15),2),2) > 50, 1, 0);A3.Name="A3";
FormulaData A4 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),20),2),2) > 50, 1, 0);A4.Name="A4";
FormulaData A5 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),25),2),2) > 50, 1, 0);A5.Name="A5";
FormulaData A6 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),30),2),2) > 50, 1, 0);A6.Name="A6";
FormulaData A7 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),35),2),2) > 50, 1, 0);A7.Name="A7";
FormulaData A8 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),40),2),2) > 50, 1, 0);A8.Name="A8";
FormulaData A9 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),45),2),2) > 50, 1, 0);A9.Name="A9";
FormulaData A10 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),50),2),2) > 50, 1, 0);A10.Name="A10";
FormulaData A11 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),55),2),2) > 50, 1, 0);A11.Name="A11";
FormulaData A12 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),60),2),2) > 50, 1, 0);A12.Name="A12";
FormulaData A13 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),65),2),2) > 50, 1, 0);A13.Name="A13";
FormulaData A14 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),70),2),2) > 50, 1, 0);A14.Name="A14";
FormulaData A15 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),75),2),2) > 50, 1, 0);A15.Name="A15";
FormulaData A16 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),80),2),2) > 50, 1, 0);A16.Name="A16";
FormulaData A17 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),85),2),2) > 50, 1, 0);A17.Name="A17";
FormulaData A18 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),90),2),2) > 50, 1, 0);A18.Name="A18";
FormulaData A19 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),95),2),2) > 50, 1, 0);A19.Name="A19";
FormulaData A20 = IF( MA( MA( MA( IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),100),2),2) > 50, 1, 0);A20.Name="A20";
// Total counts how many of the twenty lengths are above 50, from 0 to 20; if only the five
// shortest qualify, Total is 5.
FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
FormulaData TotalA = MA(Total,5);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
// A close equal to the previous one counts as up, so Closeup and CloseDn never hold together and
// every compared bar lands in one of them.
FormulaData Closeup=CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
FormulaData CloseDn=CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";
// Mode 1 paints the bar when Total fell from the previous bar; modes 2 to 21 each test one of A1
// to A20, so DALDARA 2 picks the 5-bar length and DALDARA 21 the 100-bar one. Closeup picks the up-close
// style. Any other DALDARA value gives NaN, so no bar is painted by this series.
FormulaData AA1 = IF(DALDARA==1 &  Total<REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & A1==0 & Closeup, STOCK, IF(DALDARA==3 & A2==0 & Closeup, STOCK, IF(DALDARA==4 & A3==0 & Closeup, STOCK, IF(DALDARA==5 & A4==0 & Closeup, STOCK, IF(DALDARA==6 & A5==0 & Closeup, STOCK, IF(DALDARA==7 & A6==0 & Closeup, STOCK, IF(DALDARA==8 & A7==0 & Closeup, STOCK, IF(DALDARA==9 & A8==0 & Closeup, STOCK, IF(DALDARA==10 & A9==0 & Closeup, STOCK, IF(DALDARA==11 & A10==0 & Closeup, STOCK, IF(DALDARA==12 & A11==0 & Closeup, STOCK, IF(DALDARA==13 & A12==0 & Closeup, STOCK, IF(DALDARA==14 & A13==0 & Closeup, STOCK, IF(DALDARA==15 & A14==0 & Closeup, STOCK, IF(DALDARA==16 & A15==0 & Closeup, STOCK, IF(DALDARA==17 & A16==0 & Closeup, STOCK, IF(DALDARA==18 & A17==0 & Closeup, STOCK, IF(DALDARA==19 & A18==0 & Closeup, STOCK, IF(DALDARA==20 & A19==0 & Closeup, STOCK, IF(DALDARA==21 & A20==0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name="AA1";
// In modes 2 to 21 a flag of 0 means the smoothed value is 50 or less; AA1 takes up closes with a
// white brush, and AA2 takes down closes with a dark red fill. Because flag 0 or 1 and up or down
// split every case, exactly one of AA1 to AA4 paints each bar in modes 1 to 21.
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
FormulaData AA2 = IF(DALDARA==1 &  Total<REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & A1==0 & CloseDn, STOCK, IF(DALDARA==3 & A2==0 & CloseDn, STOCK, IF(DALDARA==4 & A3==0 & CloseDn, STOCK, IF(DALDARA==5 & A4==0 & CloseDn, STOCK, IF(DALDARA==6 & A5==0 & CloseDn, STOCK, IF(DALDARA==7 & A6==0 & CloseDn, STOCK, IF(DALDARA==8 & A7==0 & CloseDn, STOCK, IF(DALDARA==9 & A8==0 & CloseDn, STOCK, IF(DALDARA==10 & A9==0 & CloseDn, STOCK, IF(DALDARA==11 & A10==0 & CloseDn, STOCK, IF(DALDARA==12 & A11==0 & CloseDn, STOCK, IF(DALDARA==13 & A12==0 & CloseDn, STOCK, IF(DALDARA==14 & A13==0 & CloseDn, STOCK, IF(DALDARA==15 & A14==0 & CloseDn, STOCK, IF(DALDARA==16 & A15==0 & CloseDn, STOCK, IF(DALDARA==17 & A16==0 & CloseDn, STOCK, IF(DALDARA==18 & A17==0 & CloseDn, STOCK, IF(DALDARA==19 & A18==0 & CloseDn, STOCK, IF(DALDARA==20 & A19==0 & CloseDn, STOCK, IF(DALDARA==21 & A20==0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name="AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & A1==1 & Closeup, STOCK, IF(DALDARA==3 & A2==1 & Closeup, STOCK, IF(DALDARA==4 & A3==1 & Closeup, STOCK, IF(DALDARA==5 & A4==1 & Closeup, STOCK, IF(DALDARA==6 & A5==1 & Closeup, STOCK, IF(DALDARA==7 & A6==1 & Closeup, STOCK, IF(DALDARA==8 & A7==1 & Closeup, STOCK, IF(DALDARA==9 & A8==1 & Closeup, STOCK, IF(DALDARA==10 & A9==1 & Closeup, STOCK, IF(DALDARA==11 & A10==1 & Closeup, STOCK, IF(DALDARA==12 & A11==1 & Closeup, STOCK, IF(DALDARA==13 & A12==1 & Closeup, STOCK, IF(DALDARA==14 & A13==1 & Closeup, STOCK, IF(DALDARA==15 & A14==1 & Closeup, STOCK, IF(DALDARA==16 & A15==1 & Closeup, STOCK, IF(DALDARA==17 & A16==1 & Closeup, STOCK, IF(DALDARA==18 & A17==1 & Closeup, STOCK, IF(DALDARA==19 & A18==1 & Closeup, STOCK, IF(DALDARA==20 & A19==1 & Closeup, STOCK, IF(DALDARA==21 & A20==1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name="AA3";
// AA3 and AA4 cover flag 1, or in mode 1 a Total that held or rose, in blue; the white brush again
// marks the up close.
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & A1==1 & CloseDn, STOCK, IF(DALDARA==3 & A2==1 & CloseDn, STOCK, IF(DALDARA==4 & A3==1 & CloseDn, STOCK, IF(DALDARA==5 & A4==1 & CloseDn, STOCK, IF(DALDARA==6 & A5==1 & CloseDn, STOCK, IF(DALDARA==7 & A6==1 & CloseDn, STOCK, IF(DALDARA==8 & A7==1 & CloseDn, STOCK, IF(DALDARA==9 & A8==1 & CloseDn, STOCK, IF(DALDARA==10 & A9==1 & CloseDn, STOCK, IF(DALDARA==11 & A10==1 & CloseDn, STOCK, IF(DALDARA==12 & A11==1 & CloseDn, STOCK, IF(DALDARA==13 & A12==1 & CloseDn, STOCK, IF(DALDARA==14 & A13==1 & CloseDn, STOCK, IF(DALDARA==15 & A14==1 & CloseDn, STOCK, IF(DALDARA==16 & A15==1 & CloseDn, STOCK, IF(DALDARA==17 & A16==1 & CloseDn, STOCK, IF(DALDARA==18 & A17==1 & CloseDn, STOCK, IF(DALDARA==19 & A18==1 & CloseDn, STOCK, IF(DALDARA==20 & A19==1 & CloseDn, STOCK, IF(DALDARA==21 & A20==1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));  AA4.Name="AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// In mode 22, a close below PLmn paints red, white-brushed on an up close (AA5) and filled on a
// down close (AA6).
FormulaData AA5 = IF( DALDARA==22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);AA5.Name="AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6 = IF( DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);AA6.Name="AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// A close at or above PLmx paints blue, and the up/down split is the same as in the red pair.
FormulaData AA7 = IF( DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name="AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8 = IF( DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);AA8.Name="AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Gold needs the close strictly between PLmn and PLmx, so when DD equals DD1 no bar is gold. A
// close exactly equal to PLmn while still below PLmx matches none of the mode 22 series and stays
// unpainted.
FormulaData AA9 = IF( DALDARA==22 & CLOSE >PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);AA9.Name="AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10 = IF( DALDARA==22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);AA10.Name="AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Mode 23 repeats the mode 22 red, blue and gold split, using MnTK and MxTK in place of the DD
// price lines.
FormulaData AA11 = IF( DALDARA==23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);AA11.Name="AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12 = IF( DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);AA12.Name="AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13 = IF( DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name="AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14 = IF( DALDARA==23 & CLOSE >= MxTK  & CloseDn, STOCK, double.NaN);AA14.Name="AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
FormulaData AA15 = IF( DALDARA==23 & CLOSE >MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);AA15.Name="AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16 = IF( DALDARA==23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);AA16.Name="AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Hides the value text of all sixteen painting series, so only their bar colours show.
SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);
// The returned array holds the band, Ichimoku, fill, DD/WD and painting series; intermediates that
// are built only for tests stay out of it.
return new FormulaPackage(
new FormulaData[] { MID, HL,LL,HL2,LL2,
Tenkan, Kijun, Chikou, SenkouA,SenkouB,

ICCLOUD1,ICCLOUD2,FILLSAB1,FILLSAB2,FILLTK1,FILLTK2,

DD,DD1,WD,

 Pricedotted,Pricedotted2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 },"");
        }
        public override string LongName
        {
            get
            {
                // Name reported through LongName for this formula.
                return "Clouds";
            }
        }
        public override string Description
        {
            get
            {
                // Description is an empty string.
                return "";
            }
        }
    }
}
