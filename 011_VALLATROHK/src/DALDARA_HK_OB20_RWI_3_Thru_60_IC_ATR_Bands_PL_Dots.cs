/*
 * Builds a chart overlay from price bars in one pass of Run. It draws a lagged typical-price
 * midline smoothed into a base with bands scaled by ATR, an Ichimoku set with shaded regions,
 * short typical-price averages with a fill between them, and candles recoloured by a rule chosen
 * with DALDARA. The constructor registers the parameters, and Run reads the public fields as
 * periods, switches and a mode number. Each series is built from ones declared above it, so it
 * must stay below everything it uses. Twenty RWI_H/RWI_L pairs become 0/1 flags that drive candle
 * modes 1 to 21, while modes 22 and 23 compare the close with the DD/DD1 pair and the Tenkan/Kijun
 * pair.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_RWI_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Values read by Run. BBN is the midline averaging length, TENKANPERIOD and KIJUNPERIOD
        /// size the Ichimoku windows, CHIKOU_PLT switches the Chikou line and DALDARA selects the
        /// candle colouring mode.
        /// </summary>
        public double BBN, P1, P2,TENKANPERIOD,KIJUNPERIOD,CHIKOU_PLT,DALDARA;

        /// <summary>
        /// Each AddParam call registers one parameter by name with three numeric strings. For
        /// DALDARA these span 0 to 23, which covers every mode Run tests, and 0 itself leaves all
        /// sixteen candle series NaN.
        /// </summary>
        public DALDARA_HK_OB20_RWI_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);


        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any price series is read, so every formula below works
            // on this provider's bars.
            this.DataProvider = DP;


             // The REF shift of 1 makes the midline at a bar use only bars up to the one before
             // it. With BBN at 60, bar t holds the 60-bar mean of (H+L+C)/3 ending at bar t-1.
             FormulaData REF_MID = REF(MA((H + L + C) / 3.0, BBN), 1);
             REF_MID.Name = "MID";REF_MID.SetAttrs("Width3,ColorBlue");
              // Base smooths the lagged midline a second time over a fixed 60 bars, whatever BBN
              // is, and all nine band lines are offsets from it.
              FormulaData Base = MA(REF_MID, 60);Base.Name = "Base";


              FormulaData A = 1.0 * ATR(10);A.Name = "A";
              // TR is a 60-bar mean of the 10-bar ATR, so band widths follow a slow volatility
              // measure rather than the latest range.
              FormulaData TR = MA(A, 60);TR.Name = "TR";

              // The bands sit at 1.618, 2.618, 4.25 and 6.85 times TR on each side of Base. With
              // Base 100 and TR 2, UB1 is 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7,
              // and the LB lines mirror these below 100.
              FormulaData UB4 = Base + 6.85 *  TR;UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4, false);
              FormulaData UB3 = Base + 4.25 *  TR;UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
              FormulaData UB2 = Base + 2.6180*  TR;UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
              FormulaData UB1 = Base + 1.618 * TR;UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
              // Cen plots the same values as Base under its own name and style, while Base itself
              // is never plotted.
              FormulaData Cen = Base.Clone();Cen.Name = "Cen";Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen, false);
              FormulaData LB1 =  Base - 1.618*TR;LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1, false);
              FormulaData LB2 =  Base - 2.6180*TR;LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2, false);
              FormulaData LB3 =  Base - 4.25 *  TR;LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3, false);
              FormulaData LB4 =  Base - 6.85 *  TR;LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4, false);


              // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
              // With the default 9, a 9-bar high of 110 and low of 100 give 105, and Kijun does
              // the same over KIJUNPERIOD.
              FormulaData Tenkan= (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;Tenkan.Name = "Tenkan";Tenkan.SetAttrs("ColorCyan");
              FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;   Kijun.Name = "Kijun";  Kijun.SetAttrs("ColorMagenta");
              // When CHIKOU_PLT is 0 every value is NaN, so nothing is drawn. Otherwise the close
              // is referenced with the negative offset -KIJUNPERIOD.
              FormulaData Chikou =IF(CHIKOU_PLT==0,double.NaN,REF(C,-(KIJUNPERIOD)));Chikou.Name = "Chikou";Chikou.SetAttrs("ColorBlack");
             

 

              // MnTK and MxTK bound the Tenkan/Kijun pair regardless of which is on top. Cloud1,
              // Cloud2 and modes 23's AA11 to AA16 all rely on this ordering.
              FormulaData MnTK = MIN(Tenkan, Kijun);MnTK.Name = "MnTK";
              FormulaData MxTK = MAX(Tenkan, Kijun);MxTK.Name = "MxTK";
              FormulaData BLTK= (Tenkan >= Kijun);BLTK.Name = "BLTK";
              FormulaData BRTK= (Tenkan < Kijun);BRTK.Name = "BRTK";


              // SenkouA is the Tenkan/Kijun midpoint shifted by KIJUNPERIOD bars. With Tenkan 105,
              // Kijun 101 and KIJUNPERIOD 26, the value 103 appears 26 bars after the bar it was
              // computed on.
              FormulaData SenkouA =  REF((Tenkan + Kijun)/2,KIJUNPERIOD);SenkouA.Name = "SenkouA";SenkouA.SetAttrs("colorBlue");
              // SenkouB uses a window twice KIJUNPERIOD, 52 bars by default, and the same
              // KIJUNPERIOD shift as SenkouA.
              FormulaData SenkouB = REF(( HHV(H, 2*KIJUNPERIOD)+ LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);SenkouB.Name = "SenkouB";SenkouB.SetAttrs("Colorred");


              // MnSAB and MxSAB bound the Senkou pair so that Cloud1 and Cloud2 can test whether
              // the whole Tenkan/Kijun pair lies outside it.
              FormulaData MnSAB = MIN(SenkouA, SenkouB);MnSAB.Name = "MnSAB";
              FormulaData MxSAB = MAX(SenkouA, SenkouB);MxSAB.Name = "MxSAB";
              FormulaData BLSAB = (SenkouA >= SenkouB);BLSAB.Name = "BLSAB";
              FormulaData BRSAB = (SenkouA < SenkouB);BRSAB.Name = "BRSAB";


              // Cloud1 fills only where the lower of Tenkan/Kijun is above the higher Senkou line,
              // and Cloud2 fills only where the higher one is below the lower Senkou line. Bars
              // where the pairs overlap get neither fill.
              FormulaData Cloud1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);Cloud1.SetAttrs("Brush#307FFF00");
              FormulaData Cloud2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);Cloud2.SetAttrs("Brush#30F4A460");
              // Cloud3 and Cloud4 fill the same Senkou span in two colours by which line is on
              // top. On a bar where SenkouA equals SenkouB, neither condition holds and no fill is
              // drawn.
              FormulaData Cloud3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);Cloud3.SetAttrs("Brush#300000FF");
              FormulaData Cloud4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);Cloud4.SetAttrs("Brush#30FF0000");
              // Cloud5 and Cloud6 do the same for Tenkan against Kijun, with equal values again
              // giving no fill.
              FormulaData Cloud5 = FILLRGN(Tenkan > Kijun , Tenkan, Kijun);Cloud5.SetAttrs("Brush#3500FFFF");
              FormulaData Cloud6 = FILLRGN(Kijun >Tenkan, Tenkan, Kijun);Cloud6.SetAttrs("Brush#30FF00FF");

              SETTEXTVISIBLE(Tenkan, false);SETTEXTVISIBLE(Kijun, false);SETTEXTVISIBLE(Chikou, false);
              SETTEXTVISIBLE(SenkouA, false);SETTEXTVISIBLE(SenkouB, false);



              // DD is the previous bar's 3-bar typical-price mean and DD1 is DD one bar earlier,
              // so comparing them shows whether that short average rose or fell. WD is the
              // matching 15-bar line.
              FormulaData DD = REF(MA((H + L + C) / 3.0,3), 1);DD.Name = "DD";DD.SetAttrs("Width2,ColorDarkGreen");
              FormulaData DD1 = REF(DD,1);DD1.Name = "DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
              FormulaData WD = REF(MA((H + L + C) / 3.0,15), 1);WD.Name = "WD";WD.SetAttrs("Width3,ColorRed");
              // PLmx and PLmn order the DD/DD1 pair for the zone tests in mode 22.
              FormulaData PLmx = MAX(DD,DD1);PLmx.Name = "PLmx";
              FormulaData PLmn = MIN(DD,DD1);PLmn.Name = "PLmn";
              SETTEXTVISIBLE(DD, false);SETTEXTVISIBLE(DD1, false);SETTEXTVISIBLE(WD, false);
              // PLsig fills between DD and DD1 where DD is above DD1, and PLsig2 where it is
              // below. When the two are equal, neither fill is drawn.
              FormulaData PLsig = FILLRGN(DD > DD1, DD, DD1);PLsig.SetAttrs("Brush#5000FF00");
              FormulaData PLsig2 = FILLRGN(DD < DD1, DD, DD1);PLsig2.SetAttrs("Brush#80008000");



              // Twenty window pairs step by 3 bars. The first spans 2 to 3, and each later one
              // runs from n to n+3, up to 57 to 60. The A1 to A20 flags and the DALDARA modes 2 to 21
              // depend on this numbering.
              FormulaData RWIH1 = RWI_H(2.0, 3.0);RWIH1.Name = "RWIH1";RWIH1.SetAttrs("colorblue");
              FormulaData RWIL1 = RWI_L(2.0,3.0);RWIL1.Name = "RWIL1";RWIL1.SetAttrs("colorred");

              FormulaData RWIH2 = RWI_H(3.0, 6.0);RWIH2.Name = "RWIH2";RWIH2.SetAttrs("colorblue");
              FormulaData RWIL2 = RWI_L(3.0,6.0);RWIL2.Name = "RWIL2";RWIL2.SetAttrs("colorred");

              FormulaData RWIH3 = RWI_H(6.0, 9.0);RWIH3.Name = "RWIH3";RWIH3.SetAttrs("colorblue");
              FormulaData RWIL3 = RWI_L( 6.0,9.0);RWIL3.Name = "RWIL3";RWIL3.SetAttrs("colorred");

              FormulaData RWIH4 = RWI_H(9.0, 12.0);RWIH4.Name = "RWIH4";RWIH4.SetAttrs("colorblue");
              FormulaData RWIL4 = RWI_L( 9.0,12.0);RWIL4.Name = "RWIL4";RWIL4.SetAttrs("colorred");

              FormulaData RWIH5 = RWI_H(12.0, 15.0);RWIH5.Name = "RWIH5";RWIH5.SetAttrs("colorblue");
              FormulaData RWIL5 = RWI_L(12.0,15.0);RWIL5.Name = "RWIL5";RWIL5.SetAttrs("colorred");

              FormulaData RWIH6 = RWI_H(15.0, 18.0);RWIH6.Name = "RWIH6";RWIH6.SetAttrs("colorblue");
              FormulaData RWIL6 = RWI_L( 15.0,18.0);RWIL6.Name = "RWIL6";RWIL6.SetAttrs("colorred");

              FormulaData RWIH7 = RWI_H(18.0, 21.0);RWIH7.Name = "RWIH7";RWIH7.SetAttrs("colorblue");
              FormulaData RWIL7 = RWI_L(18.0,21.0);RWIL7.Name = "RWIL7";RWIL7.SetAttrs("colorred");

              FormulaData RWIH8 = RWI_H(21.0, 24.0);RWIH8.Name = "RWIH8";RWIH8.SetAttrs("colorblue");
              FormulaData RWIL8 = RWI_L( 21.0,24.0);RWIL8.Name = "RWIL8";RWIL8.SetAttrs("colorred");

              FormulaData RWIH9 = RWI_H(24.0, 27.0);RWIH9.Name = "RWIH9";RWIH9.SetAttrs("colorblue");
              FormulaData RWIL9 = RWI_L( 24.0, 27.0);RWIL9.Name = "RWIL9";RWIL9.SetAttrs("colorred");

              FormulaData RWIH10 = RWI_H(27.0, 30.0);RWIH10.Name = "RWIH10";RWIH10.SetAttrs("colorblue");
              FormulaData RWIL10 = RWI_L(27.0,30.0);RWIL10.Name = "RWIL10";RWIL10.SetAttrs("colorred");

              FormulaData RWIH11 = RWI_H( 30.0, 33.0);RWIH11.Name = "RWIH11";RWIH11.SetAttrs("colorblue");
              FormulaData RWIL11 = RWI_L(30.0, 33.0);RWIL11.Name = "RWIL11";RWIL11.SetAttrs("colorred");

              FormulaData RWIH12 = RWI_H(33.0, 36.0);RWIH12.Name = "RWIH12";RWIH12.SetAttrs("colorblue");
              FormulaData RWIL12 = RWI_L(33.0,36.0);RWIL12.Name = "RWIL12";RWIL12.SetAttrs("colorred");

              FormulaData RWIH13 = RWI_H(  36.0, 39.0);RWIH13.Name = "RWIH13";RWIH13.SetAttrs("colorblue");
              FormulaData RWIL13 = RWI_L(36.0,39.0);RWIL13.Name = "RWIL13";RWIL13.SetAttrs("colorred");

              FormulaData RWIH14 = RWI_H(39.0, 42.0);RWIH14.Name = "RWIH14";RWIH14.SetAttrs("colorblue");
              FormulaData RWIL14 = RWI_L(39.0,42.0);RWIL14.Name = "RWIL14";RWIL14.SetAttrs("colorred");

              FormulaData RWIH15 = RWI_H( 42.0,45.0);RWIH15.Name = "RWIH15";RWIH15.SetAttrs("colorblue");
              FormulaData RWIL15 = RWI_L( 42.0,45.0);RWIL15.Name = "RWIL15";RWIL15.SetAttrs("colorred");

              FormulaData RWIH16 = RWI_H(45.0, 48.0);RWIH16.Name = "RWIH16";RWIH16.SetAttrs("colorblue");
              FormulaData RWIL16 = RWI_L(45.0,48.0);RWIL16.Name = "RWIL16";RWIL16.SetAttrs("colorred");

              FormulaData RWIH17 = RWI_H(48.0, 51.0);RWIH17.Name = "RWIH17";RWIH17.SetAttrs("colorblue");
              FormulaData RWIL17 = RWI_L(48.0,51.0);RWIL17.Name = "RWIL17";RWIL17.SetAttrs("colorred");

              FormulaData RWIH18 = RWI_H(51.0, 54.0);RWIH18.Name = "RWIH18";RWIH18.SetAttrs("colorblue");
              FormulaData RWIL18 = RWI_L(51.0, 54.0);RWIL18.Name = "RWIL18";RWIL18.SetAttrs("colorred");

              FormulaData RWIH19 = RWI_H(54.0, 57.0);RWIH19.Name = "RWIH19";RWIH19.SetAttrs("colorblue");
              FormulaData RWIL19 = RWI_L(54.0,57.0);RWIL19.Name = "RWIL19";RWIL19.SetAttrs("colorred");

              FormulaData RWIH20 = RWI_H(57.0, 60.0);RWIH20.Name = "RWIH20";RWIH20.SetAttrs("colorblue");
              FormulaData RWIL20 = RWI_L(57.0,60.0);RWIL20.Name = "RWIL20";RWIL20.SetAttrs("colorred");


             
              // Each flag is 1 when its RWI_H value is at least its RWI_L value, so a tie counts
              // as 1. A1 belongs to the 2-to-3 window and A20 to the 57-to-60 window.
              FormulaData A1 = IF(RWIH1 >= RWIL1, 1, 0);A1.Name = "A1";
              FormulaData A2 = IF(RWIH2 >= RWIL2, 1, 0); A2.Name = "A2";
              FormulaData A3 = IF(RWIH3 >= RWIL3, 1, 0);A3.Name = "A3"; 
              FormulaData A4 = IF(RWIH4 >= RWIL4, 1, 0); A4.Name = "A4";
              FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0); A5.Name = "A5";
              FormulaData A6 = IF(RWIH6 >= RWIL6, 1, 0); A6.Name = "A6";
              FormulaData A7 = IF(RWIH7 >= RWIL7, 1, 0); A7.Name = "A7";
              FormulaData A8 = IF(RWIH8 >= RWIL8, 1, 0);A8.Name = "A8";
              FormulaData A9 = IF(RWIH9 >= RWIL9, 1, 0);A9.Name = "A9";
              FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);A10.Name = "A10";
              FormulaData A11 = IF(RWIH11 >= RWIL11, 1, 0);A11.Name = "A11";
              FormulaData A12 = IF(RWIH12 >= RWIL12, 1, 0); A12.Name = "A12";
              FormulaData A13 = IF(RWIH13 >= RWIL13, 1, 0); A13.Name = "A13"; 
              FormulaData A14 = IF(RWIH14 >= RWIL14, 1, 0);A14.Name = "A14"; 
              FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);A15.Name = "A15";
              FormulaData A16 = IF(RWIH16 >= RWIL16, 1, 0); A16.Name = "A16";
              FormulaData A17 = IF(RWIH17 >= RWIL17, 1, 0);A17.Name = "A17";
              FormulaData A18 = IF(RWIH18 >= RWIL18, 1, 0); A18.Name = "A18";
              FormulaData A19 = IF(RWIH19 >= RWIL19, 1, 0);A19.Name = "A19";
              FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0); A20.Name = "A20"; 


              // Total counts how many of the twenty windows have the flag set, so it ranges from 0
              // to 20. Mode 1 compares it with its previous bar, so a move from 12 to 11 counts as
              // a fall.
              FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17+ A18 + A19 + A20;Total.Name = "Total";Total.SetAttrs("Width3,ColorBlack"); 
              FormulaData TotalA=MA(Total,5);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed"); 
              

              // Closeup and CloseDn split every bar in two, and an unchanged close counts as up.
              // The candle series pair on this split, giving one hollow and one filled style per
              // condition.
              FormulaData Closeup = CLOSE >= REF(CLOSE,1);Closeup.Name="Closeup";
              FormulaData CloseDn = CLOSE < REF(CLOSE,1);CloseDn.Name="CloseDn";

              // DALDARA 1 colours a bar when Total fell from the previous bar. DALDARA 2 to 21 use the
              // flag A(DALDARA-1), so DALDARA 2 reads A1 and DALDARA 21 reads A20. A 0 flag selects this
              // hollow dark red up-close style, and any other DALDARA leaves the bar NaN.
              FormulaData AA1 = IF (DALDARA == 1 &  Total < REF(Total,1) & Closeup ,STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup ,STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup ,STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup ,STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup ,STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup ,STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup ,STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup ,STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup ,STOCK, IF(DALDARA ==10 & A9 == 0 & Closeup ,STOCK, IF(DALDARA ==11 & A10 == 0 & Closeup ,STOCK, IF(DALDARA ==12 & A11 == 0 & Closeup ,STOCK, IF(DALDARA ==13 & A12 == 0 & Closeup ,STOCK, IF(DALDARA ==14 & A13 == 0 & Closeup ,STOCK, IF(DALDARA ==15 & A14 == 0 & Closeup ,STOCK, IF(DALDARA ==16 & A15 == 0 & Closeup ,STOCK, IF(DALDARA ==17 & A16 == 0 & Closeup ,STOCK, IF(DALDARA ==18 & A17 == 0 & Closeup ,STOCK, IF(DALDARA ==19 & A18 == 0 & Closeup ,STOCK, IF(DALDARA ==20 & A19 == 0 & Closeup ,STOCK, IF(DALDARA ==21 & A20 == 0 & Closeup ,STOCK, double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
              // Same DALDARA mapping as AA1 but for down closes, drawn as filled dark red. For a given
              // DALDARA and bar, at most one of AA1 to AA4 is non-NaN, because the Total or flag tests
              // and the Closeup and CloseDn tests are complements.
              FormulaData AA2 = IF (DALDARA == 1 &  Total < REF(Total,1) & CloseDn ,STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn ,STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn ,STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn ,STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn ,STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn ,STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn ,STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn ,STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn ,STOCK, IF(DALDARA ==10 & A9 == 0 & CloseDn ,STOCK, IF(DALDARA ==11 & A10 == 0 & CloseDn ,STOCK, IF(DALDARA ==12 & A11 == 0 & CloseDn ,STOCK, IF(DALDARA ==13 & A12 == 0 & CloseDn ,STOCK, IF(DALDARA ==14 & A13 == 0 & CloseDn ,STOCK, IF(DALDARA ==15 & A14 == 0 & CloseDn ,STOCK, IF(DALDARA ==16 & A15 == 0 & CloseDn ,STOCK, IF(DALDARA ==17 & A16 == 0 & CloseDn ,STOCK, IF(DALDARA ==18 & A17 == 0 & CloseDn ,STOCK, IF(DALDARA ==19 & A18 == 0 & CloseDn ,STOCK, IF(DALDARA ==20 & A19 == 0 & CloseDn ,STOCK, IF(DALDARA ==21 & A20 == 0 & CloseDn ,STOCK, double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

              // AA3 is the complement of AA1 for up closes. In mode 1 it fires when Total did not
              // fall, for example 11 then 11. In modes 2 to 21 it fires when the selected flag is
              // 1, and it draws a hollow blue candle.
              FormulaData AA3 = IF (DALDARA == 1 &  Total >= REF(Total,1) & Closeup ,STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup ,STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup ,STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup ,STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup ,STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup ,STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup ,STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup ,STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup ,STOCK, IF(DALDARA ==10 & A9 == 1 & Closeup ,STOCK, IF(DALDARA ==11 & A10 == 1 & Closeup ,STOCK, IF(DALDARA ==12 & A11 == 1 & Closeup ,STOCK, IF(DALDARA ==13 & A12 == 1 & Closeup ,STOCK, IF(DALDARA ==14 & A13 == 1 & Closeup ,STOCK, IF(DALDARA ==15 & A14 == 1 & Closeup ,STOCK, IF(DALDARA ==16 & A15 == 1 & Closeup ,STOCK, IF(DALDARA ==17 & A16 == 1 & Closeup ,STOCK, IF(DALDARA ==18 & A17 == 1 & Closeup ,STOCK, IF(DALDARA ==19 & A18 == 1 & Closeup ,STOCK, IF(DALDARA ==20 & A19 == 1 & Closeup ,STOCK, IF(DALDARA ==21 & A20 == 1 & Closeup ,STOCK, double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
              // AA4 matches AA3 for down closes and fills the candle blue. Together AA1 to AA4
              // colour every bar in modes 1 to 21.
              FormulaData AA4 = IF (DALDARA == 1 &  Total >= REF(Total,1) & CloseDn ,STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn ,STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn ,STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn ,STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn ,STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn ,STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn ,STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn ,STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn ,STOCK, IF(DALDARA ==10 & A9 == 1 & CloseDn ,STOCK, IF(DALDARA ==11 & A10 == 1 & CloseDn ,STOCK, IF(DALDARA ==12 & A11 == 1 & CloseDn ,STOCK, IF(DALDARA ==13 & A12 == 1 & CloseDn ,STOCK, IF(DALDARA ==14 & A13 == 1 & CloseDn ,STOCK, IF(DALDARA ==15 & A14 == 1 & CloseDn ,STOCK, IF(DALDARA ==16 & A15 == 1 & CloseDn ,STOCK, IF(DALDARA ==17 & A16 == 1 & CloseDn ,STOCK, IF(DALDARA ==18 & A17 == 1 & CloseDn ,STOCK, IF(DALDARA ==19 & A18 == 1 & CloseDn ,STOCK, IF(DALDARA ==20 & A19 == 1 & CloseDn ,STOCK, IF(DALDARA ==21 & A20 == 1 & CloseDn ,STOCK, double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

              // DALDARA 22 colours bars by where the close sits against the DD/DD1 pair. A close
              // exactly on PLmn, below PLmx, is gold.
              FormulaData AA5 = IF(DALDARA== 22 &  CLOSE <PLmn & Closeup,STOCK,double.NaN) ;AA5.Name = "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
              // Filled red for a down close below both DD and DD1.
              FormulaData AA6 = IF(DALDARA== 22 &  CLOSE <PLmn & CloseDn,STOCK,double.NaN) ;AA6.Name = "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
              // A close at or above PLmx is blue. With DD at 10 and DD1 at 12, a close of exactly
              // 12 is blue, 11 is gold and 9.9 is red.
              FormulaData AA7 = IF(DALDARA== 22 &  CLOSE >=PLmx & Closeup,STOCK,double.NaN) ;AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
              FormulaData AA8 = IF(DALDARA== 22 &  CLOSE >=PLmx & CloseDn,STOCK,double.NaN) ;AA8.Name = "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
              // The gold zone is half-open, [PLmn, PLmx). When DD equals DD1 the zone is empty, so
              // every bar is red or blue.
              FormulaData AA9 = IF(DALDARA== 22 & CLOSE >= PLmn & CLOSE <PLmx & Closeup,STOCK,double.NaN) ;AA9.Name = "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
              FormulaData AA10 = IF(DALDARA== 22 & CLOSE >= PLmn & CLOSE <PLmx & CloseDn,STOCK,double.NaN) ;AA10.Name = "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

              // DALDARA 23 uses the same three zones, but against the Tenkan/Kijun pair instead of
              // DD/DD1. A close exactly on MnTK, below MxTK, is gold.
              FormulaData AA11 = IF(DALDARA== 23 &  CLOSE < MnTK & Closeup,STOCK,double.NaN) ;AA11.Name = "AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
              // Filled red for a down close below both Tenkan and Kijun.
              FormulaData AA12 = IF(DALDARA== 23 &  CLOSE < MnTK & CloseDn,STOCK,double.NaN) ;AA12.Name = "AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
              // With Tenkan at 105 and Kijun at 101, a close of 105 or more is blue, 101 up to
              // 104.99 is gold and anything under 101 is red.
              FormulaData AA13 = IF(DALDARA== 23 &  CLOSE >= MxTK & Closeup,STOCK,double.NaN) ;AA13.Name = "AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
              FormulaData AA14 = IF(DALDARA== 23 &  CLOSE >= MxTK & CloseDn,STOCK,double.NaN) ;AA14.Name = "AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
              // Gold covers [MnTK, MxTK). This range is empty when Tenkan equals Kijun, which
              // leaves only the red and blue series for that bar.
              FormulaData AA15 = IF(DALDARA== 23 & CLOSE >= MnTK & CLOSE <MxTK & Closeup,STOCK,double.NaN) ;AA15.Name = "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
              FormulaData AA16 = IF(DALDARA== 23 & CLOSE >= MnTK & CLOSE <MxTK & CloseDn,STOCK,double.NaN) ;AA16.Name = "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


              // The candle series stay visible as bars but their numeric text is hidden, as it is
              // for the lines above.
              SETTEXTVISIBLE(AA1, false);SETTEXTVISIBLE(AA2, false);SETTEXTVISIBLE(AA3, false);SETTEXTVISIBLE(AA4, false);SETTEXTVISIBLE(AA5, false);SETTEXTVISIBLE(AA6, false);SETTEXTVISIBLE(AA7, false);SETTEXTVISIBLE(AA8, false);SETTEXTVISIBLE(AA9, false);SETTEXTVISIBLE(AA10, false);SETTEXTVISIBLE(AA11, false);SETTEXTVISIBLE(AA12, false);SETTEXTVISIBLE(AA13, false);SETTEXTVISIBLE(AA14, false);SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16, false);


             // Only the series listed here are plotted. Intermediates such as Base, TR, the RWI
             // lines, the flags and Total only feed these, and the order here is the order the
             // series are packaged in.
             return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud1, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6, DD, DD1, WD,  PLsig, PLsig2,AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// The display name is a fixed string and does not change with any parameter value.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// The description is a fixed empty string.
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
