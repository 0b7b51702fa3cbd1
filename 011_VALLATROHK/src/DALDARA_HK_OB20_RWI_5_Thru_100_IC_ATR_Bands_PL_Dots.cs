/*
 * Builds a price-chart overlay from one bar series. It draws bands around a doubly smoothed
 * typical-price average, Ichimoku-style lines with shaded clouds, two short pivot lines with a
 * shaded gap, and per-bar colouring. The constructor registers the parameters, and Run builds
 * every series in a single sequence, each one made from series created before it. Twenty
 * RWI_H/RWI_L window pairs are reduced to 0-or-1 votes and a count of those votes. DALDARA then
 * picks whether bars are coloured by one vote, by the change in the count, by the pivot lines or
 * by the Tenkan/Kijun envelope. Run ends by handing the plotted lines, fills and colouring series
 * back as one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK 
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_RWI_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each field matches a parameter registered in the constructor, and Run uses them as plain
        /// doubles. Periods and the DALDARA mode selector are therefore compared and passed as
        /// floating-point numbers, not integers.
        /// </summary>
        public //Declare Params
            double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers the seven parameters with their defaults and ranges: BBN 60, TenkanPeriod 9,
        /// KijunPeriod 26, Chikou_Plt 0 and DALDARA 2.
        /// </summary>
        public DALDARA_HK_OB20_RWI_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // BBN sets the length of the inner typical-price average behind MID, and through it
            // Base, Cen and all eight bands.
            AddParam("BBN","60","10","100",""); 
            AddParam("P1","1",".8","3",""); 
            AddParam("P2","2","1.8","4",""); 
            // TenkanPeriod is only the Tenkan window. It enters the cloud only through SenkouA,
            // which averages Tenkan with Kijun.
            AddParam("TenkanPeriod","9","0","100",""); 
            // KijunPeriod sets four things: the Kijun window, the Chikou shift, the shift of both
            // Senkou spans, and half the SenkouB window. With the default 26, SenkouB looks across
            // 52 bars.
            AddParam("KijunPeriod","26","0","100",""); 
            // Chikou_Plt 0 makes Chikou NaN on every bar, so it draws nothing. Any other value in
            // its 0 to 1 range shows the shifted close.
            AddParam("Chikou_Plt","0","0","1",""); 
            // DALDARA 0 to 23 selects the bar colouring: 0 none, 1 Total, 2 to 21 a single window
            // vote, 22 pivot lines, 23 Tenkan/Kijun.
            AddParam("DALDARA","2","0","23",""); 
        }
        /// <summary>
        /// Builds every series in dependency order: bands, cloud, pivot lines, votes, then
        /// colouring. Moving a line above the series it reads would break the build, so keep
        /// producers ahead of consumers.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Typical price is (H + L + C) / 3; for example, H 12, L 8 and C 10 give 10. REF by 1
            // makes the value at each bar the BBN-bar average ending on the previous bar, so the
            // current bar's own prices never enter MID.
            FormulaData MID = REF(MA((H + L + C)/3, BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            
            // Base averages MID over a fixed 60 bars rather than BBN. Changing BBN therefore
            // alters only the inner average, and the centre line lags by both windows plus the
            // one-bar shift.
            FormulaData Base = MA(MID,60); Base.Name = "Base";
            // A is the 10-bar ATR, and multiplying by 1 leaves it unchanged. TR smooths it over 60
            // bars, so band widths move slowly.
            FormulaData A = (1) * ATR(10); A.Name = "A";
            FormulaData TR = MA(A,60); TR.Name = "TR";
            
            // Each upper band is Base plus a fixed multiple of TR. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7.
            FormulaData UB4 = Base + ((((((6.85)) * TR))))  ; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + ((((((4.25)) * TR))))  ; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + ((((((2.618)) * TR))))  ; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + ((((((1.618)) * TR))))  ; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false); 
            
            // Cen is made from Base so the centre line carries its own name and style, while Base
            // keeps feeding the bands.
            FormulaData Cen = Base.Clone() ; Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false); 
            
            // The lower bands mirror the upper ones with the same multiples, so they sit symmetric
            // about Cen. With Base 100 and TR 2, LB1 is 96.764 and LB4 is 86.3.
            FormulaData LB1 = Base - ((((((1.618)) * TR))))  ; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - ((((((2.618)) * TR))))  ; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - ((((((4.25)) * TR))))  ; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - ((((((6.85)) * TR))))  ; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
            
            //IC Stuff
            
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2; Tenkan.Name = "Tenkan";Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // period. A 26-bar high of 120 and low of 100 give a Kijun of 110.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2; Kijun.Name = "Kijun";Kijun.SetAttrs("ColorMagenta");
            // With plotting on, REF with a negative offset places the close from KIJUNPERIOD bars
            // later on the current bar. The last KIJUNPERIOD bars therefore have no later close to
            // show.
            FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou";Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair on each bar. They
            // serve as the edges for IC_FillA, IC_FillB and the DALDARA 23 zones.
            FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            
            // SenkouA at each bar is the Tenkan/Kijun average from KIJUNPERIOD bars earlier, 26 by
            // default.
            FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);SenkouA.Name = "SenkouA";SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over twice the Kijun window, 52 bars by default,
            // and shifts it by the same KIJUNPERIOD as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name = "SenkouB";SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud on each bar, whichever span is
            // lower or higher.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            
            // Fills only where the whole Tenkan/Kijun pair sits above the cloud, shading the gap
            // from the lower of the pair down to the cloud top.
            FormulaData IC_FillA = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); IC_FillA.SetAttrs("Brush#307FFF00");
            // The mirror case: the whole pair sits below the cloud, and the gap from the upper of
            // the pair up to the cloud bottom is shaded.
            FormulaData IC_FillB = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); IC_FillB.SetAttrs("Brush#30F4A460");
            // IC_FillC and IC_FillD shade the cloud itself between the two spans. The brush is
            // picked by which span is higher, and neither fills on bars where the spans are equal.
            FormulaData IC_FillC = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); IC_FillC.SetAttrs("Brush#300000FF");
            FormulaData IC_FillD = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); IC_FillD.SetAttrs("Brush#30FF0000");
            // The Tenkan/Kijun gap is shaded one way when Tenkan is above and another when Kijun
            // is above; equal values leave the bar unshaded.
            FormulaData TK_FillA = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); TK_FillA.SetAttrs("Brush#3500FFFF");
            FormulaData TK_FillB = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); TK_FillB.SetAttrs("Brush#30FF00FF");
            // The line series stay plotted, but their text display is switched off.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            
            // DD is the 3-bar typical-price average ending on the previous bar, and DD1 is that
            // same value one bar earlier. Their pair forms the pivot envelope.
            FormulaData DD = REF(MA((H + L + C)/3,3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is built the same way as DD but over 15 bars.
            FormulaData WD = REF(MA((H + L + C)/3,15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            
            // PLmx and PLmn bound the two pivot lines and serve as the zone edges for DALDARA 22.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            
            // The pivot gap is shaded with one brush when DD rose from DD1 and another when it
            // fell. On bars where they are equal, neither fill applies.
            FormulaData PL_Fill_A = FILLRGN((DD > DD1), DD, DD1); PL_Fill_A.SetAttrs("Brush#5000FF00");
            FormulaData PL_Fill_B = FILLRGN((DD < DD1), DD, DD1); PL_Fill_B.SetAttrs("Brush#80008000");
            
            // Twenty RWI_H/RWI_L pairs use adjacent windows: (2,5), then (5,10), and on in steps
            // of 5 up to (95,100). Pair n supplies vote An.
            FormulaData RWIH1 = RWI_H(2, 5); RWIH1.Name = "RWIH1";  RWIH1.SetAttrs("colorblue"); 
            FormulaData RWIL1 = RWI_L(2, 5); RWIL1.Name = "RWIL1";  RWIL1.SetAttrs("colorred");
            FormulaData RWIH2 = RWI_H(5, 10); RWIH2.Name = "RWIH2";  RWIH2.SetAttrs("colorblue"); 
            FormulaData RWIL2 = RWI_L(5, 10); RWIL2.Name = "RWIL2";  RWIL2.SetAttrs("colorred");
            FormulaData RWIH3 = RWI_H(10, 15); RWIH3.Name = "RWIH3";  RWIH3.SetAttrs("colorblue"); 
            FormulaData RWIL3 = RWI_L(10, 15); RWIL3.Name = "RWIL3";  RWIL3.SetAttrs("colorred");
            FormulaData RWIH4 = RWI_H(15, 20); RWIH4.Name = "RWIH4";  RWIH4.SetAttrs("colorblue"); 
            FormulaData RWIL4 = RWI_L(15, 20); RWIL4.Name = "RWIL4";  RWIL4.SetAttrs("colorred");
            FormulaData RWIH5 = RWI_H(20, 25); RWIH5.Name = "RWIH5";  RWIH5.SetAttrs("colorblue"); 
            FormulaData RWIL5 = RWI_L(20, 25); RWIL5.Name = "RWIL5";  RWIL5.SetAttrs("colorred");
            FormulaData RWIH6 = RWI_H(25, 30); RWIH6.Name = "RWIH6";  RWIH6.SetAttrs("colorblue"); 
            FormulaData RWIL6 = RWI_L(25, 30); RWIL6.Name = "RWIL6";  RWIL6.SetAttrs("colorred");
            FormulaData RWIH7 = RWI_H(30, 35); RWIH7.Name = "RWIH7";  RWIH7.SetAttrs("colorblue"); 
            FormulaData RWIL7 = RWI_L(30, 35); RWIL7.Name = "RWIL7";  RWIL7.SetAttrs("colorred");
            FormulaData RWIH8 = RWI_H(35, 40); RWIH8.Name = "RWIH8";  RWIH8.SetAttrs("colorblue"); 
            FormulaData RWIL8 = RWI_L(35, 40);; RWIL8.Name = "RWIL8";  RWIL8.SetAttrs("colorred");
            FormulaData RWIH9 = RWI_H(40, 45); RWIH9.Name = "RWIH9";  RWIH9.SetAttrs("colorblue"); 
            FormulaData RWIL9 = RWI_L(40, 45); RWIL9.Name = "RWIL9";  RWIL9.SetAttrs("colorred");
            FormulaData RWIH10 = RWI_H(45, 50); RWIH10.Name = "RWIH10";  RWIH10.SetAttrs("colorblue"); 
            FormulaData RWIL10 = RWI_L(45, 50); RWIL10.Name = "RWIL10";  RWIL10.SetAttrs("colorred");
            FormulaData RWIH11 = RWI_H(50, 55); RWIH11.Name = "RWIH11";  RWIH11.SetAttrs("colorblue"); 
            FormulaData RWIL11 = RWI_L(50, 55); RWIL11.Name = "RWIL11";  RWIL11.SetAttrs("colorred");
            FormulaData RWIH12 = RWI_H(55, 60); RWIH12.Name = "RWIH12";  RWIH12.SetAttrs("colorblue"); 
            FormulaData RWIL12 = RWI_L(55, 60); RWIL12.Name = "RWIL12";  RWIL12.SetAttrs("colorred");
            FormulaData RWIH13 = RWI_H(60, 65); RWIH13.Name = "RWIH13";  RWIH13.SetAttrs("colorblue"); 
            FormulaData RWIL13 = RWI_L(60, 65); RWIL13.Name = "RWIL13";  RWIL13.SetAttrs("colorred");
            FormulaData RWIH14 = RWI_H(65, 70); RWIH14.Name = "RWIH14";  RWIH14.SetAttrs("colorblue"); 
            FormulaData RWIL14 = RWI_L(65, 70); RWIL14.Name = "RWIL14";  RWIL14.SetAttrs("colorred");
            FormulaData RWIH15 = RWI_H(70, 75); RWIH15.Name = "RWIH15";  RWIH15.SetAttrs("colorblue"); 
            FormulaData RWIL15 = RWI_L(70, 75); RWIL15.Name = "RWIL15";  RWIL15.SetAttrs("colorred");
            FormulaData RWIH16 = RWI_H(75, 80); RWIH16.Name = "RWIH16";  RWIH16.SetAttrs("colorblue"); 
            FormulaData RWIL16 = RWI_L(75, 80); RWIL16.Name = "RWIL16";  RWIL16.SetAttrs("colorred");
            FormulaData RWIH17 = RWI_H(80, 85); RWIH17.Name = "RWIH17";  RWIH17.SetAttrs("colorblue"); 
            FormulaData RWIL17 = RWI_L(80, 85); RWIL17.Name = "RWIL17";  RWIL17.SetAttrs("colorred");
            FormulaData RWIH18 = RWI_H(85, 90); RWIH18.Name = "RWIH18";  RWIH18.SetAttrs("colorblue"); 
            FormulaData RWIL18 = RWI_L(85, 90); RWIL18.Name = "RWIL18";  RWIL18.SetAttrs("colorred");
            FormulaData RWIH19 = RWI_H(90, 95); RWIH19.Name = "RWIH19";  RWIH19.SetAttrs("colorblue"); 
            FormulaData RWIL19 = RWI_L(90, 95); RWIL19.Name = "RWIL19";  RWIL19.SetAttrs("colorred");
            FormulaData RWIH20 = RWI_H(95, 100); RWIH20.Name = "RWIH20";  RWIH20.SetAttrs("colorblue"); 
            FormulaData RWIL20 = RWI_L(95, 100); RWIL20.Name = "RWIL20";  RWIL20.SetAttrs("colorred");
            
            // Each vote is 1 when the RWI_H value is at least the RWI_L value and 0 otherwise, so
            // a tie counts as an up vote.
            FormulaData A1 = IF(RWIH1 >= RWIL1, 1, 0); A1.Name="A1";
            FormulaData A2 = IF(RWIH2 >= RWIL2, 1, 0); A2.Name="A2";
            FormulaData A3 = IF(RWIH3 >= RWIL3, 1, 0); A3.Name="A3";
            FormulaData A4 = IF(RWIH4 >= RWIL4, 1, 0); A4.Name="A4";
            FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0); A5.Name="A5";
            FormulaData A6 = IF(RWIH6 >= RWIL6, 1, 0); A6.Name="A6";
            FormulaData A7 = IF(RWIH7 >= RWIL7, 1, 0); A7.Name="A7";
            FormulaData A8 = IF(RWIH8 >= RWIL8, 1, 0); A8.Name="A8";
            FormulaData A9 = IF(RWIH9 >= RWIL9, 1, 0); A9.Name="A9";
            FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0); A10.Name="A10";
            FormulaData A11 = IF(RWIH11 >= RWIL11, 1, 0); A11.Name="A11";
            FormulaData A12 = IF(RWIH12 >= RWIL12, 1, 0); A12.Name="A12";
            FormulaData A13 = IF(RWIH13 >= RWIL13, 1, 0); A13.Name="A13";
            FormulaData A14 = IF(RWIH14 >= RWIL14, 1, 0); A14.Name="A14";
            FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0); A15.Name="A15";
            FormulaData A16 = IF(RWIH16 >= RWIL16, 1, 0); A16.Name="A16";
            FormulaData A17 = IF(RWIH17 >= RWIL17, 1, 0); A17.Name="A17";
            FormulaData A18 = IF(RWIH18 >= RWIL18, 1, 0); A18.Name="A18";
            FormulaData A19 = IF(RWIH19 >= RWIL19, 1, 0); A19.Name="A19";
            FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0); A20.Name="A20";
            
            // Total counts the up votes across the twenty windows, from 0 to 20. With DALDARA 1, a bar
            // is called falling when Total drops by any amount from the prior bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            
            // An unchanged close counts as up. Because Closeup and CloseDn are complementary, each
            // bar falls on only one side.
            FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";
            
            // DALDARA picks the colouring mode. 1 compares Total with the previous bar. 2 to 21 use a
            // single vote, shifted by one: DALDARA n reads A(n-1), so DALDARA 2 uses A1 and DALDARA 21 uses
            // A20. 22 and 23 are handled by AA5 to AA16, and 0 leaves every AA series NaN, so no
            // bar is recoloured. This branch fires when the chosen vote is 0 (or Total fell) on an
            // up close.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name= "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same selection as AA1 but on a down close, drawn with a filled dark red brush
            // instead of a white one.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name= "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
            // The up-vote counterpart: the chosen vote is 1, or Total held or rose, on an up
            // close. An unchanged Total, say 12 after 12, lands here or in AA4. For example,
            // DALDARA 7 reads A6, the (25,30) window pair.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name= "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // With AA1 to AA3, this branch splits every DALDARA 1 to 21 bar by vote state and
            // close direction. The conditions are complementary, so a bar is drawn by at most one
            // of the four series.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name= "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // DALDARA 22 colours by where the close sits against the envelope of the two pivot lines.
            // Below PLmn is red, at or above PLmx is blue, and between them (or on PLmn) is gold.
            // White brush means an up close, a filled brush a down close.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name= "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Worked case: DD 101 and DD1 99 give PLmn 99 and PLmx 101. A falling close of 98.5
            // lands here as filled red, a close of exactly 101 goes blue, and 100 goes gold.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name= "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name= "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name= "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold zone is half-open: a close equal to PLmn counts as inside, while a close
            // equal to PLmx is blue.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name= "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name= "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            
            // DALDARA 23 follows the same three-zone scheme as DALDARA 22, using the Tenkan and Kijun
            // envelope instead of the pivot lines.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name= "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name= "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Worked case: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105. A close of 104 is
            // gold, 105 or more is blue, and below 103 is red.
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name= "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name= "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name= "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name= "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // The text display is turned off for all sixteen colouring series, which draw only as
            // recoloured bars.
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
             
            // Only the series listed here are handed back. MID, Base, TR, the Senkou and
            // Tenkan/Kijun min/max series, PLmx and PLmn, the RWI pairs, the votes and Total serve
            // only to build them.
            return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,IC_FillA,IC_FillB,IC_FillC,IC_FillD,TK_FillA,TK_FillB,DD,DD1,WD,PL_Fill_A,PL_Fill_B,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
        }
        /// <summary>
        /// The formula reports its long name as Clouds and leaves its description empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }  

}    
