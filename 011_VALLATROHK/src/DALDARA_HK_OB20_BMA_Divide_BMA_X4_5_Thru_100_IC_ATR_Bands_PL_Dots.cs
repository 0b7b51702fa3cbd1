/*
 * Draws a chart overlay from bar prices: ATR bands around a twice-smoothed typical-price average,
 * an Ichimoku set with shaded regions, a short typical-price ribbon, and sixteen candle-colouring
 * series. Run uses the parameter fields and the provider it is handed to build every series, then
 * returns the plotted ones in a single FormulaPackage. Thirty-five two-pole Butterworth filters of
 * the open/close midpoint feed twenty up/down flags and their sum, Total. DALDARA chooses which
 * test colours the candles. Modes 22 and 23 use the DD ribbon and the Tenkan/Kijun range instead
 * of the flags. Each candle series is STOCK on matching bars and NaN elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
   [UserCategory("HK")]
   public class DALDARA_HK_OB20_BMA_Divide_BMA_X4_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
   {
   /// <summary>
   /// BBN is the averaging length for Mid, the typical-price mean the band centre is built from.
   /// The constructor allows 10 to 100, with 60 as the default.
   /// </summary>
   public double BBN;
   public double P1;
   public double P2;
   /// <summary>
   /// Look-back for Tenkan, the midpoint of the highest high and lowest low over that many bars.
   /// </summary>
   public double TENKANPERIOD;
   /// <summary>
   /// KIJUNPERIOD sets the Kijun look-back and also the shift used by SenkouA, SenkouB and Chikou.
   /// SenkouB looks back twice as far, so the default of 26 gives a 52-bar range read from 26 bars
   /// earlier.
   /// </summary>
   public double KIJUNPERIOD;
   /// <summary>
   /// Zero makes Chikou NaN on every bar, so it draws nothing. Any other value plots it.
   /// </summary>
   public double CHIKOU_PLT;
   /// <summary>
   /// Chooses the candle-colouring rule. Mode 1 follows the change in Total, modes 2 to 21 read
   /// flags A1 to A20 in turn, 22 compares the close with the DD/DD1 band and 23 compares it with
   /// the Tenkan/Kijun range.
   /// </summary>
   public double DALDARA;



   /// <summary>
   /// AddParam takes the name, default, min and max. DALDARA runs from 0 to 23, and a value of 0
   /// matches no colouring branch, so no bar is coloured.
   /// </summary>
   public DALDARA_HK_OB20_BMA_Divide_BMA_X4_5_Thru_100_IC_ATR_Bands_PL_Dots() : base()
   {
        AddParam("BBN","60","10","100","");
        AddParam("P1","1",".8","3", "");
        AddParam("P2","2","1.8","4","");
        AddParam("TenkanPeriod","9","0","100","");
        AddParam("KijunPeriod","26","0","100","");
        AddParam("Chikou_Plt","0","0","1","");
        AddParam("DALDARA","2","0","23","");
   }

   /// <summary>
   /// Builds every series from scratch on each call and returns only those listed in the final
   /// package. Intermediate series such as Mid, TR, the B filters, the A flags and Total exist only
   /// to feed the listed ones.
   /// </summary>
   public override FormulaPackage Run(DataProvider.IDataProvider DP)
   {
          // The provider is stored before any price series such as H, L, C or OPEN is read below.
          DataProvider = DP;

        // Mid is the BBN-bar mean of the typical price (H+L+C)/3 taken as of the previous bar, so
        // the current bar's own prices do not enter it.
        var Mid = REF(MA((H+L+C)/3,BBN),1);Mid.Name="MID";Mid.SetAttrs("Width3,ColorBlue");
        // Base smooths Mid again over a fixed 60 bars and is the centre of all eight bands.
        var Base = MA(Mid,60);Base.Name="Base";
        // TR, the 60-bar mean of the 10-bar ATR, is the unit that scales every band offset.
        var A = 1*ATR(10);A.Name="A";
        var TR = MA(A,60);TR.Name="TR";
        // Each band sits a fixed multiple of TR from Base, mirrored below. With Base 100 and TR 2,
        // UB1..UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1..LB4 are 96.764, 94.764, 91.5
        // and 86.3.
        var UB4 = Base + 6.85*TR;UB4.Name="UB4";UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
        var UB3 = Base + 4.25*TR;UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
        var UB2 = Base + 2.618*TR;UB2.Name="UB2";UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
        var UB1 = Base + 1.618*TR;UB1.Name="UB1";UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
        var Cen = Base.Clone();Cen.Name="Cen";Cen.SetAttrs("Width3,ColorBlue");
                                    SETTEXTVISIBLE(Cen,false);
        var LB1 = Base - 1.618*TR;LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
        var LB2 = Base - 2.618*TR;LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
        var LB3 = Base - 4.25*TR;LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
        var LB4 = Base - 6.85*TR;LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);

        // Tenkan is the midpoint of the recent range. With TENKANPERIOD 9, a 9-bar highest high of
        // 110 and lowest low of 100 give 105. Kijun uses the same formula over KIJUNPERIOD.
        var Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
        var Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
        // A negative REF shift reads the close KIJUNPERIOD bars later in the series, so each bar
        // of Chikou shows a close from further along.
        var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD));Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
        // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair, used by the fills
        // below and by DALDARA 23.
        var MnTK = MIN(Tenkan, Kijun);MnTK.Name="MnTK";
        var MxTK = MAX(Tenkan, Kijun);MxTK.Name="MxTK";
        (Tenkan >= Kijun).Name="BLTK";(Tenkan < Kijun).Name="BRTK";
        // SenkouA is the Tenkan/Kijun average as it stood KIJUNPERIOD bars ago, so each bar draws
        // a value computed that many bars earlier.
        var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
        // SenkouB is the midpoint of a range twice the Kijun length, shifted the same way. With
        // 26, it is the 52-bar high/low midpoint as of 26 bars back.
        var SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
        // MnSAB and MxSAB give the bottom and top of the cloud, whichever span is higher.
        var MnSAB = MIN(SenkouA,SenkouB);MnSAB.Name="MnSAB";
        var MxSAB = MAX(SenkouA,SenkouB);MxSAB.Name="MxSAB";
        (SenkouA >= SenkouB).Name="BLSAB";(SenkouA < SenkouB).Name="BRSAB";
        // Shades from the lower of Tenkan/Kijun to the cloud top only on bars where both lines sit
        // wholly above the cloud. FLLTKBDN mirrors this for both lines below the cloud. Bars where
        // the pair overlaps the cloud get neither shade.
        var FLLTKBUP = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);FLLTKBUP.SetAttrs("Brush#307FFF00");
        var FLLTKBDN = FILLRGN(MxTK < MnSAB,MxTK,MnSAB);FLLTKBDN.SetAttrs("Brush#30F4A460");
        // The cloud fill switches with whichever span is higher. On bars where SenkouA equals
        // SenkouB, both conditions are false and nothing is filled. The Tenkan/Kijun fills below
        // follow the same rule.
        var FLLSABBUP = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);FLLSABBUP.SetAttrs("Brush#300000FF");
        var FLLSABBDN = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);FLLSABBDN.SetAttrs("Brush#30FF0000");
        var FLLTKUP = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);FLLTKUP.SetAttrs("Brush#3500FFFF");
        var FLLTKDN = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);FLLTKDN.SetAttrs("Brush#30FF00FF");
        SETTEXTVISIBLE(Tenkan,false);
        SETTEXTVISIBLE(Kijun,false);
        SETTEXTVISIBLE(Chikou,false);
        SETTEXTVISIBLE(SenkouA,false);
        SETTEXTVISIBLE(SenkouB,false);

        // DD is a 3-bar typical-price average shifted back one bar, and DD1 is DD shifted one more
        // bar. PLmx and PLmn bound the last two DD values, which DALDARA 22 uses.
        var DD = REF(MA((H+L+C)/3,3),1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
        var DD1 = REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
        // WD is the 15-bar counterpart of DD, also lagged one bar.
        var WD = REF(MA((H+L+C)/3,15),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
        var PLmx = MAX (DD, DD1);PLmx.Name="PLmx";
        var PLmn = MIN (DD, DD1);PLmn.Name="PLmn";
        SETTEXTVISIBLE(DD,false);
        SETTEXTVISIBLE(DD1,false);
        SETTEXTVISIBLE(WD,false);
        // The DD/DD1 ribbon is shaded by the direction of DD. Rising bars get one brush and
        // falling bars the other, and a flat DD leaves the bar unshaded.
        var FLLPLNUP = FILLRGN(DD > DD1,DD, DD1);FLLPLNUP.SetAttrs("Brush#5000FF00");
        var FLLPLNDN = FILLRGN(DD < DD1,DD, DD1);FLLPLNDN.SetAttrs("Brush#80008000");

        // Thirty-five two-pole Butterworth filters of the open/close midpoint. B1..B20 step the
        // period by 5 from 5 to 100, and B21..B35 step it by 20 from 120 to 400.
        var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,5);B1.Name="B1";
        var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,10);B2.Name="B2";
        var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,15);B3.Name="B3";
        var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,20);B4.Name="B4";
        var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,25);B5.Name="B5";
        var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,30);B6.Name="B6";
        var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,35);B7.Name="B7";
        var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,40);B8.Name="B8";
        var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,45);B9.Name="B9";
        var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,50);B10.Name="B10";
        var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,55);B11.Name="B11";
        var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,60);B12.Name="B12";
        var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,65);B13.Name="B13";
        var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,70);B14.Name="B14";
        var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,75);B15.Name="B15";
        var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,80);B16.Name="B16";
        var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,85);B17.Name="B17";
        var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,90);B18.Name="B18";
        var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,95);B19.Name="B19";
        var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,100);B20.Name="B20";

        var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,120);B21.Name="B21";
        var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,140);B22.Name="B22";
        var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,160);B23.Name="B23";
        var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,180);B24.Name="B24";
        var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,200);B25.Name="B25";
        var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,220);B26.Name="B26";
        var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,240);B27.Name="B27";
        var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,260);B28.Name="B28";
        var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,280);B29.Name="B29";
        var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,300);B30.Name="B30";
        var B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,320);B31.Name="B31";
        var B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,340);B32.Name="B32";
        var B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,360);B33.Name="B33";
        var B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,380);B34.Name="B34";
        var B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,400);B35.Name="B35";

        // Each A flag is 1 when a faster filter is strictly above one with four times its period,
        // else 0. A1..A5 pair B1..B5 with B4, B8, B12, B16 and B20, and A6..A20 pair Bn with
        // B(n+15). For example, A6 sets 30 against 120 and A20 sets 100 against 400. Equal values
        // give 0.
        var A1 = IF(B1 - B4 > 0,1,0);A1.Name="A1";
        var A2 = IF(B2 - B8 > 0,1,0);A2.Name="A2";
        var A3 = IF(B3 - B12 > 0,1,0);A3.Name="A3";
        var A4 = IF(B4 - B16 > 0,1,0);A4.Name="A4";
        var A5 = IF(B5 - B20 > 0,1,0);A5.Name="A5";
        var A6 = IF(B6 - B21 > 0,1,0);A6.Name="A6";
        var A7 = IF(B7 - B22 > 0,1,0);A7.Name="A7";
        var A8 = IF(B8 - B23 > 0,1,0);A8.Name="A8";
        var A9 = IF(B9 - B24 > 0,1,0);A9.Name="A9";
        var A10 = IF(B10 - B25 > 0,1,0);A10.Name="A10";
        var A11 = IF(B11 - B26 > 0,1,0);A11.Name="A11";
        var A12 = IF(B12 - B27 > 0,1,0);A12.Name="A12";
        var A13 = IF(B13 - B28 > 0,1,0);A13.Name="A13";
        var A14 = IF(B14 - B29 > 0,1,0);A14.Name="A14";
        var A15 = IF(B15 - B30 > 0,1,0);A15.Name="A15";
        var A16 = IF(B16 - B31 > 0,1,0);A16.Name="A16";
        var A17 = IF(B17 - B32 > 0,1,0);A17.Name="A17";
        var A18 = IF(B18 - B33 > 0,1,0);A18.Name="A18";
        var A19 = IF(B19 - B34 > 0,1,0);A19.Name="A19";
        var A20 = IF(B20 - B35 > 0,1,0);A20.Name="A20";
        // Total counts the bullish A flags, so it runs from 0 to 20. DALDARA 1 compares it with its
        // own previous bar.
        var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");

        // Closeup counts an unchanged close as up. In each candle pair below, the Closeup series
        // uses a white brush and the CloseDn series a solid one.
        var Closeup = (CLOSE >= REF(CLOSE,1));Closeup.Name="Closeup";
        var CloseDn = (CLOSE < REF(CLOSE,1));CloseDn.Name="CloseDn";

        // Bar colour for mode DALDARA 1..21 when the trend test is bearish and the close is up or flat
        // against the prior bar. DALDARA 1 treats Total falling from the previous bar as bearish, and
        // DALDARA n (2..21) reads A(n-1) == 0. Only one DALDARA branch can match, so each bar gets STOCK
        // or NaN, and NaN leaves the bar uncoloured by this series.
        var AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup , STOCK,IF(DALDARA == 3 & A2 == 0 & Closeup , STOCK,
                      IF(DALDARA == 4 & A3 == 0 & Closeup , STOCK,IF(DALDARA == 5 & A4 == 0 & Closeup , STOCK,IF(DALDARA == 6 & A5 == 0 & Closeup , STOCK,IF(DALDARA == 7 & A6 == 0 & Closeup , STOCK,
                      IF(DALDARA == 8 & A7 == 0 & Closeup , STOCK,IF(DALDARA == 9 & A8 == 0 & Closeup , STOCK,IF(DALDARA == 10 & A9 == 0 & Closeup , STOCK,IF(DALDARA == 11 & A10 == 0 & Closeup , STOCK,
                      IF(DALDARA == 12 & A11 == 0 & Closeup , STOCK,IF(DALDARA == 13 & A12 == 0 & Closeup , STOCK,IF(DALDARA == 14 & A13 == 0 & Closeup , STOCK,IF(DALDARA == 15 & A14 == 0 & Closeup , STOCK,
                        IF(DALDARA == 16 & A15 == 0 & Closeup , STOCK,IF(DALDARA == 17 & A16 == 0 & Closeup , STOCK,IF(DALDARA == 18 & A17 == 0 & Closeup , STOCK,IF(DALDARA == 19 & A18 == 0 & Closeup , STOCK,
                        IF(DALDARA == 20 & A19 == 0 & Closeup , STOCK,IF(DALDARA == 21 & A20 == 0 & Closeup , STOCK, double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        // Same as AA1 but for a close below the prior close. Closeup and CloseDn are exact
        // complements, so for any DALDARA value in 1..21 a bar falls in exactly one of AA1..AA4 once
        // both Total and the previous close exist.
        var AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn , STOCK,IF(DALDARA == 3 & A2 == 0 & CloseDn , STOCK,
                      IF(DALDARA == 4 & A3 == 0 & CloseDn , STOCK,IF(DALDARA == 5 & A4 == 0 & CloseDn , STOCK,IF(DALDARA == 6 & A5 == 0 & CloseDn , STOCK,IF(DALDARA == 7 & A6 == 0 & CloseDn , STOCK,
                      IF(DALDARA == 8 & A7 == 0 & CloseDn , STOCK,IF(DALDARA == 9 & A8 == 0 & CloseDn , STOCK,IF(DALDARA == 10 & A9 == 0 & CloseDn , STOCK,IF(DALDARA == 11 & A10 == 0 & CloseDn , STOCK,
                      IF(DALDARA == 12 & A11 == 0 & CloseDn , STOCK,IF(DALDARA == 13 & A12 == 0 & CloseDn , STOCK,IF(DALDARA == 14 & A13 == 0 & CloseDn , STOCK,IF(DALDARA == 15 & A14 == 0 & CloseDn , STOCK,
                        IF(DALDARA == 16 & A15 == 0 & CloseDn , STOCK,IF(DALDARA == 17 & A16 == 0 & CloseDn , STOCK,IF(DALDARA == 18 & A17 == 0 & CloseDn , STOCK,IF(DALDARA == 19 & A18 == 0 & CloseDn , STOCK,
                        IF(DALDARA == 20 & A19 == 0 & CloseDn , STOCK,IF(DALDARA == 21 & A20 == 0 & CloseDn , STOCK, double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
        // Bullish counterpart of AA1. For DALDARA 1 the test is Total >= REF(Total,1), so a flat Total
        // counts as bullish. DALDARA 22 and 23 fall through every branch to NaN and use AA5..AA16
        // instead.
        var AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup , STOCK,IF(DALDARA == 3 & A2 == 1 & Closeup , STOCK,
                      IF(DALDARA == 4 & A3 == 1 & Closeup , STOCK,IF(DALDARA == 5 & A4 == 1 & Closeup , STOCK,IF(DALDARA == 6 & A5 == 1 & Closeup , STOCK,IF(DALDARA == 7 & A6 == 1 & Closeup , STOCK,
                      IF(DALDARA == 8 & A7 == 1 & Closeup , STOCK,IF(DALDARA == 9 & A8 == 1 & Closeup , STOCK,IF(DALDARA == 10 & A9 == 1 & Closeup , STOCK,IF(DALDARA == 11 & A10 == 1 & Closeup , STOCK,
                      IF(DALDARA == 12 & A11 == 1 & Closeup , STOCK,IF(DALDARA == 13 & A12 == 1 & Closeup , STOCK,IF(DALDARA == 14 & A13 == 1 & Closeup , STOCK,IF(DALDARA == 15 & A14 == 1 & Closeup , STOCK,
                        IF(DALDARA == 16 & A15 == 1 & Closeup , STOCK,IF(DALDARA == 17 & A16 == 1 & Closeup , STOCK,IF(DALDARA == 18 & A17 == 1 & Closeup , STOCK,IF(DALDARA == 19 & A18 == 1 & Closeup , STOCK,
                        IF(DALDARA == 20 & A19 == 1 & Closeup , STOCK,IF(DALDARA == 21 & A20 == 1 & Closeup , STOCK, double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        // Bullish trend test with a close below the prior close, drawn as a solid blue candle.
        // With the default DALDARA 2, a bar where A1 is 1 and the close drops from 100 to 99 is
        // set here and is NaN in AA1, AA2 and AA3.
        var AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn , STOCK,IF(DALDARA == 3 & A2 == 1 & CloseDn , STOCK,
                      IF(DALDARA == 4 & A3 == 1 & CloseDn , STOCK,IF(DALDARA == 5 & A4 == 1 & CloseDn , STOCK,IF(DALDARA == 6 & A5 == 1 & CloseDn , STOCK,IF(DALDARA == 7 & A6 == 1 & CloseDn , STOCK,
                      IF(DALDARA == 8 & A7 == 1 & CloseDn , STOCK,IF(DALDARA == 9 & A8 == 1 & CloseDn , STOCK,IF(DALDARA == 10 & A9 == 1 & CloseDn , STOCK,IF(DALDARA == 11 & A10 == 1 & CloseDn , STOCK,
                      IF(DALDARA == 12 & A11 == 1 & CloseDn , STOCK,IF(DALDARA == 13 & A12 == 1 & CloseDn , STOCK,IF(DALDARA == 14 & A13 == 1 & CloseDn , STOCK,IF(DALDARA == 15 & A14 == 1 & CloseDn , STOCK,
                        IF(DALDARA == 16 & A15 == 1 & CloseDn , STOCK,IF(DALDARA == 17 & A16 == 1 & CloseDn , STOCK,IF(DALDARA == 18 & A17 == 1 & CloseDn , STOCK,IF(DALDARA == 19 & A18 == 1 & CloseDn , STOCK,
                        IF(DALDARA == 20 & A19 == 1 & CloseDn , STOCK,IF(DALDARA == 21 & A20 == 1 & CloseDn , STOCK, double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Mode DALDARA 22 places the close against the band between DD and DD1. The below and above
        // tests use < PLmn and >= PLmx. A close exactly on PLmn, below PLmx, is gold.
        var AA5= IF(DALDARA == 22 & CLOSE < PLmn & Closeup , STOCK, double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        var AA6= IF(DALDARA == 22 & CLOSE < PLmn & CloseDn , STOCK, double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        var AA7= IF(DALDARA == 22 & CLOSE >= PLmx & Closeup , STOCK, double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA8= IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn , STOCK, double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // Gold marks a close inside the band. With DD 101 and DD1 100, PLmn is 100 and PLmx is
        // 101. A close of 100.5 is gold, 101 falls to AA7 or AA8 as above, and 99.9 falls to AA5
        // or AA6 as below.
        var AA9= IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA10= IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
        // Mode DALDARA 23 repeats the DALDARA 22 split against the Tenkan/Kijun range. It has the same
        // rule at a close exactly equal to MnTK. When Tenkan == Kijun, a close equal to both counts as
        // above.
        var AA11= IF(DALDARA == 23 & CLOSE < MnTK & Closeup , STOCK, double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
        var AA12= IF(DALDARA == 23 & CLOSE < MnTK & CloseDn , STOCK, double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
        var AA13= IF(DALDARA == 23 & CLOSE >= MxTK & Closeup , STOCK, double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
        var AA14= IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn , STOCK, double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
        // With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105. A close of 104 is gold, 105
        // counts as above and 102.9 as below.
        var AA15= IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
        var AA16= IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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

         // The package lists the bands first, then the Ichimoku lines and fills, then the DD
         // ribbon, and finally the sixteen candle series.
         return new FormulaPackage(new FormulaData[]{
         UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
         Tenkan,Kijun,Chikou,SenkouA,SenkouB,FLLTKBUP,FLLTKBDN,FLLSABBUP,FLLSABBDN,FLLTKUP,FLLTKDN,
         DD,DD1,WD,FLLPLNUP,FLLPLNDN,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, ""); 
   }

   public override string LongName { get { return "Clouds"; } }
   public override string Description { get { return ""; } }
   }
}
