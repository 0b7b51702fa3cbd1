/*
 * Builds a price-chart overlay from one data provider in a single pass. It draws ATR-scaled bands
 * around a doubly smoothed typical price, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines
 * with shaded regions, a short typical-price pair DD and DD1, and coloured price bars. The
 * constructor registers the parameters, and Run uses the values held in the public fields to
 * compute every series in order and return the drawn ones in a FormulaPackage. Twenty Chande-style
 * momentum oscillators over 4 to 80 bars are each reduced to a positive flag, and their count,
 * Total, feeds bar colouring. The DALDARA parameter picks one colouring rule: modes 1 to 21 use
 * Total or one flag, 22 uses the DD band and 23 uses Tenkan and Kijun.
 */
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CMO_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging window for the typical price that becomes MID, and through it Base and every
        /// band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;

        /// <summary>
        /// Window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: the Kijun window, the Chikou offset, the forward lag of both Senkou
        /// lines, and half the SenkouB window (52 bars at the default 26).
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou all NaN so nothing is drawn; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring mode. It is compared with whole numbers 1 to 23 by equality,
        /// so a value such as 2.5 or 0 matches no mode and no bars are coloured.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_CMO_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            // Parameter arguments are default, minimum and maximum. DALDARA goes up to 23 to cover
            // modes 22 and 23. The field names must match these parameter names for the values to
            // bind.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Rebuilds every series from the given provider on each call, storing the provider before
        /// the first series reads price data such as H, L and C.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            DataProvider = DP;


#region "PLOT PLOT PLOT"
  
            // Typical price (H+L+C)/3 averaged over BBN bars and lagged one bar, so the current
            // bar's own price does not enter. For H 12, L 8, C 10 the typical price is 10.
            FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID";
            MID.SetAttrs( "Width3,ColorBlue" );
 
            // A second 60-bar average of MID; all bands are centred on this smoother line.
            FormulaData Base = MA(MID,60); Base.Name = "Base";
         
            FormulaData A = 1*ATR(10); A.Name = "A";
         
            // The 60-bar average of the 10-bar ATR is the unit of band width, so the bands widen
            // and narrow with volatility.
            FormulaData TR = MA(A,60); TR.Name = "TR";
         
            // Each band sits a fixed multiple of TR from Base. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror these
            // below 100.
            FormulaData UB4 = Base+6.850*TR;  UB4.Name = "UB4";
            UB4.SetAttrs( "width2,colorGray" );
            SETTEXTVISIBLE( UB4, false );
         
            FormulaData UB3 = Base+4.250*TR;  UB3.Name = "UB3";
            UB3.SetAttrs( "width2,ColorOrange" );
            SETTEXTVISIBLE( UB3, false );
         
            FormulaData UB2 = Base+2.618*TR;  UB2.Name = "UB2";
            UB2.SetAttrs( "width2,ColorGray" );
            SETTEXTVISIBLE( UB2, false );
         
            FormulaData UB1 = Base+1.618*TR;  UB1.Name = "UB1";
            UB1.SetAttrs( "width2,ColorOrange" );
            SETTEXTVISIBLE( UB1, false );
         
            // Cen gives the centre line its own name and style for drawing, alongside Base.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen";
            Cen.SetAttrs( "Width3,ColorBlue" );
            SETTEXTVISIBLE( Cen, false );
         
            FormulaData LB1= Base-1.618*TR;  LB1.Name = "LB1";
            LB1.SetAttrs( "width2,ColorOrange" );
            SETTEXTVISIBLE( LB1, false );
         
            FormulaData LB2 = Base-2.618*TR;  LB2.Name = "LB2";
            LB2.SetAttrs( "width2,ColorGray" );
            SETTEXTVISIBLE( LB2, false );
         
            FormulaData LB3 = Base-4.250*TR;  LB3.Name = "LB3";
            LB3.SetAttrs( "width2,ColorOrange" );
            SETTEXTVISIBLE( LB3, false );
         
            FormulaData LB4 = Base-6.850*TR;  LB4.Name = "LB4";
            LB4.SetAttrs( "width2,ColorGray" );
            SETTEXTVISIBLE( LB4, false );
         
            // Midpoint of the highest high and lowest low over the window. A 9-bar high of 110 and
            // low of 100 gives 105.
            FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan";
            Tenkan.SetAttrs( "ColorCyan" );
         
            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun";
            Kijun.SetAttrs( "ColorMagenta" );
         
            // The offset is negative, the opposite direction from REF(C,1), so each bar shows the
            // close KIJUNPERIOD bars after it.
            FormulaData Chikou = IF( CHIKOU_PLT==0, double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou";
            Chikou.SetAttrs( "ColorBlack" );
         
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the R1 and R2
            // fills and the three zones of DALDARA 23.
            FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
         
            FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
         
            ( Tenkan >= Kijun ).Name = "BLTK";
            ( Tenkan <  Kijun ).Name = "BRTK";
         
            // Average of Tenkan and Kijun, lagged KIJUNPERIOD bars like SenkouB, so the two cloud
            // lines use the same shift.
            FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Same midpoint rule as Kijun over twice the window. At the defaults it is the 52-bar
            // high/low midpoint lagged 26 bars.
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB give the bottom and top of the cloud whichever Senkou line leads, so
            // R1 and R2 can compare against it.
            FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
         
            FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";

            ( SenkouA >= SenkouB ).Name = "BLSAB";
            ( SenkouA <  SenkouB ).Name = "BRSAB";

        // R1 shades only where both Tenkan and Kijun are above the whole cloud, filling from the
        // lower of them down to the cloud top. R2 is the mirror case with both below the cloud.
        FormulaData R1 = FILLRGN(  MnTK > MxSAB,  MnTK,  MxSAB ); R1.SetAttrs( "Brush#307FFF00" ); 
        FormulaData R2 = FILLRGN(  MxTK < MnSAB,  MxTK,  MnSAB ); R2.SetAttrs( "Brush#30F4A460" ); 
        // R3 and R4 shade the cloud with the colour chosen by which Senkou line is higher. On bars
        // where they are equal, neither condition holds and no fill is drawn.
        FormulaData R3 = FILLRGN(  SenkouA > SenkouB,  SenkouA,  SenkouB ); R3.SetAttrs( "Brush#300000FF" ); 
        FormulaData R4 = FILLRGN(  SenkouB > SenkouA,  SenkouA,  SenkouB ); R4.SetAttrs( "Brush#30FF0000" ); 
        // R5 and R6 do the same between Tenkan and Kijun.
        FormulaData R5 = FILLRGN(  Tenkan > Kijun,  Tenkan,  Kijun ); R5.SetAttrs( "Brush#3500FFFF" ); 
        FormulaData R6 = FILLRGN(  Kijun > Tenkan,  Tenkan,  Kijun ); R6.SetAttrs( "Brush#30FF00FF" ); 

            // Line value text is turned off for the Ichimoku lines, as it is for the bands.
            SETTEXTVISIBLE( Tenkan, false );
            SETTEXTVISIBLE( Kijun, false );
            SETTEXTVISIBLE( Chikou, false );
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);

          // DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more. PLmx and
          // PLmn bound the zone between them that is used by DALDARA 22.
          FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name = "DD";
          DD.SetAttrs( "Width2,ColorDarkGreen" );
      FormulaData DD1 = REF(DD,1); DD1.Name = "DD1";
          DD1.SetAttrs( "Width2,ColorDarkGreen" );

          FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name = "WD";
          WD.SetAttrs( "Width3,ColorRed" );

          FormulaData PLmx = MAX(DD,DD1); PLmx.Name = "PLmx";
          FormulaData PLmn = MIN(DD,DD1); PLmn.Name = "PLmn";

          SETTEXTVISIBLE( DD, false );
          SETTEXTVISIBLE( DD1, false );
          SETTEXTVISIBLE( WD, false );

      // r7 and r8 shade the DD to DD1 gap by direction. A bar where DD equals DD1 gets no fill.
      FormulaData r7 = FILLRGN(  DD > DD1,  DD,  DD1 ); r7.SetAttrs( "Brush#5000FF00" ); 
      FormulaData r8 = FILLRGN(  DD < DD1,  DD,  DD1 ); r8.SetAttrs( "Brush#80008000" ); 
#endregion

#region "Medium CMO 4"

//**** Calculate incremental gains/losses  ****
FormulaData inc = IF(C>REF(C,1),C-REF(C,1),0); inc.Name = "inc";
// Each bar puts its close-to-close rise into inc or its fall into dec, never both. An unchanged
// close adds 0 to each.
FormulaData dec = IF(REF(C,1)>C,REF(C,1)-C,0); dec.Name = "dec";

// B1 is the momentum ratio over the last 4 bars, from -100 to 100. For gains summing 3 and losses
// summing 1: (3-1)/(3+1)*100 = 50.
FormulaData sumInc1 = SUM(inc,4); sumInc1.Name = "sumInc1";
FormulaData sumDec1 = SUM(dec,4); sumDec1.Name = "sumDec1";
// When every close in the window is unchanged, both sums are 0. The guard returns 0 instead of
// dividing by zero, and that 0 later counts as a positive flag.
FormulaData B1 = IF(sumInc1+sumDec1 == 0,
0,
(sumInc1-sumDec1)/(sumInc1+sumDec1)*100)
; B1.Name = "B1";

// Each later block repeats B1 with a window 4 bars longer, so B2 covers 8 bars and B20 covers 80.
FormulaData sumInc2 = SUM(inc,8); sumInc2.Name = "sumInc2";
FormulaData sumDec2 = SUM(dec,8); sumDec2.Name = "sumDec2";
FormulaData B2 = IF(sumInc2+sumDec2 == 0,
0,
(sumInc2-sumDec2)/(sumInc2+sumDec2)*100)
; B2.Name = "B2";

FormulaData sumInc3 = SUM(inc,12); sumInc3.Name = "sumInc3";
FormulaData sumDec3 = SUM(dec,12); sumDec3.Name = "sumDec3";
FormulaData B3 = IF(sumInc3+sumDec3 == 0,
0,
(sumInc3-sumDec3)/(sumInc3+sumDec3)*100)
; B3.Name = "B3";

FormulaData sumInc4 = SUM(inc,16); sumInc4.Name = "sumInc4";
FormulaData sumDec4 = SUM(dec,16); sumDec4.Name = "sumDec4";
FormulaData B4 = IF(sumInc4+sumDec4 == 0,
0,
(sumInc4-sumDec4)/(sumInc4+sumDec4)*100)
; B4.Name = "B4";

FormulaData sumInc5 = SUM(inc,20); sumInc5.Name = "sumInc5";
FormulaData sumDec5 = SUM(dec,20); sumDec5.Name = "sumDec5";
FormulaData B5 = IF(sumInc5+sumDec5 == 0,
0,
(sumInc5-sumDec5)/(sumInc5+sumDec5)*100)
; B5.Name = "B5";

FormulaData sumInc6 = SUM(inc,24); sumInc6.Name = "sumInc6";
FormulaData sumDec6 = SUM(dec,24); sumDec6.Name = "sumDec6";
FormulaData B6 = IF(sumInc6+sumDec6 == 0,
0,
(sumInc6-sumDec6)/(sumInc6+sumDec6)*100)
; B6.Name = "B6";

FormulaData sumInc7 = SUM(inc,28); sumInc7.Name = "sumInc7";
FormulaData sumDec7 = SUM(dec,28); sumDec7.Name = "sumDec7";
FormulaData B7 = IF(sumInc7+sumDec7 == 0, 
0,
(sumInc7-sumDec7)/(sumInc7+sumDec7)*100)
; B7.Name = "B7";

FormulaData sumInc8 = SUM(inc,32); sumInc8.Name = "sumInc8";
FormulaData sumDec8 = SUM(dec,32); sumDec8.Name = "sumDec8";
FormulaData B8 = IF(sumInc8+sumDec8 == 0,
0,
(sumInc8-sumDec8)/(sumInc8+sumDec8)*100)
; B8.Name = "B8";

FormulaData sumInc9 = SUM(inc,36); sumInc9.Name = "sumInc9";
FormulaData sumDec9 = SUM(dec,36); sumDec9.Name = "sumDec9";
FormulaData B9 = IF(sumInc9+sumDec9 == 0,
0,
(sumInc9-sumDec9)/(sumInc9+sumDec9)*100)
; B9.Name = "B9";

FormulaData sumInc10 = SUM(inc,40); sumInc10.Name = "sumInc10";
FormulaData sumDec10 = SUM(dec,40); sumDec10.Name = "sumDec10";
FormulaData B10 = IF(sumInc10+sumDec10 == 0,
0,
(sumInc10-sumDec10)/(sumInc10+sumDec10)*100)
; B10.Name = "B10";

FormulaData sumInc11 = SUM(inc,44); sumInc11.Name = "sumInc11";
FormulaData sumDec11 = SUM(dec,44); sumDec11.Name = "sumDec11";
FormulaData B11 = IF(sumInc11+sumDec11 == 0,
0,
(sumInc11-sumDec11)/(sumInc11+sumDec11)*100)
; B11.Name = "B11";

FormulaData sumInc12 = SUM(inc,48); sumInc12.Name = "sumInc12";
FormulaData sumDec12 = SUM(dec,48); sumDec12.Name = "sumDec12";
FormulaData B12 = IF(sumInc12+sumDec12 == 0,
0,
(sumInc12-sumDec12)/(sumInc12+sumDec12)*100)
; B12.Name = "B12";

FormulaData sumInc13 = SUM(inc,52); sumInc13.Name = "sumInc13";
FormulaData sumDec13 = SUM(dec,52); sumDec13.Name = "sumDec13";
FormulaData B13 = IF(sumInc13+sumDec13 == 0,
0,
(sumInc13-sumDec13)/(sumInc13+sumDec13)*100)
; B13.Name = "B13";

FormulaData sumInc14 = SUM(inc,56); sumInc14.Name = "sumInc14";
FormulaData sumDec14 = SUM(dec,56); sumDec14.Name = "sumDec14";
FormulaData B14 = IF(sumInc14+sumDec14 == 0,
0,
(sumInc14-sumDec14)/(sumInc14+sumDec14)*100)
; B14.Name = "B14";

FormulaData sumInc15 = SUM(inc,60); sumInc15.Name = "sumInc15";
FormulaData sumDec15 = SUM(dec,60); sumDec15.Name = "sumDec15";
FormulaData B15 = IF(sumInc15+sumDec15 == 0,
0,
(sumInc15-sumDec15)/(sumInc15+sumDec15)*100)
; B15.Name = "B15";

FormulaData sumInc16 = SUM(inc,64); sumInc16.Name = "sumInc16";
FormulaData sumDec16 = SUM(dec,64); sumDec16.Name = "sumDec16";
FormulaData B16 = IF(sumInc16+sumDec16 == 0,
0,
(sumInc16-sumDec16)/(sumInc16+sumDec16)*100)
; B16.Name = "B16";

FormulaData sumInc17 = SUM(inc,68); sumInc17.Name = "sumInc17";
FormulaData sumDec17 = SUM(dec,68); sumDec17.Name = "sumDec17";
FormulaData B17 = IF(sumInc17+sumDec17 == 0,
0,
(sumInc17-sumDec17)/(sumInc17+sumDec17)*100)
; B17.Name = "B17";

FormulaData sumInc18 = SUM(inc,72); sumInc18.Name = "sumInc18";
FormulaData sumDec18 = SUM(dec,72); sumDec18.Name = "sumDec18";
FormulaData B18 = IF(sumInc18+sumDec18 == 0,
0,
(sumInc18-sumDec18)/(sumInc18+sumDec18)*100)
; B18.Name = "B18";

FormulaData sumInc19 = SUM(inc,76); sumInc19.Name = "sumInc19";
FormulaData sumDec19 = SUM(dec,76); sumDec19.Name = "sumDec19";
FormulaData B19 = IF(sumInc19+sumDec19 == 0,
0,
(sumInc19-sumDec19)/(sumInc19+sumDec19)*100)
; B19.Name = "B19";

FormulaData sumInc20 = SUM(inc,80); sumInc20.Name = "sumInc20";
FormulaData sumDec20 = SUM(dec,80); sumDec20.Name = "sumDec20";
FormulaData B20 = IF(sumInc20+sumDec20 == 0,
0,
(sumInc20-sumDec20)/(sumInc20+sumDec20)*100)
; B20.Name = "B20";





//**** Identify positive CMOs  ****
FormulaData A1 = IF(B1>=0,1,0); A1.Name = "A1";

// The flags use >= 0, so a zero or flat-window oscillator counts as positive. A1 to A20 each
// follow the same rule for B1 to B20.
FormulaData A2 = IF(B2>=0,1,0); A2.Name = "A2";

FormulaData A3 = IF(B3>=0,1,0); A3.Name = "A3";

FormulaData A4 = IF(B4>=0,1,0); A4.Name = "A4";

FormulaData A5 = IF(B5>=0,1,0); A5.Name = "A5";

FormulaData A6 = IF(B6>=0,1,0); A6.Name = "A6";

FormulaData A7 = IF(B7>=0,1,0); A7.Name = "A7";

FormulaData A8 = IF(B8>=0,1,0); A8.Name = "A8";

FormulaData A9 = IF(B9>=0,1,0); A9.Name = "A9";

FormulaData A10 = IF(B10>=0,1,0); A10.Name = "A10";

FormulaData A11 = IF(B11>=0,1,0); A11.Name = "A11";

FormulaData A12 = IF(B12>=0,1,0); A12.Name = "A12";

FormulaData A13 = IF(B13>=0,1,0); A13.Name = "A13";

FormulaData A14 = IF(B14>=0,1,0); A14.Name = "A14";

FormulaData A15 = IF(B15>=0,1,0); A15.Name = "A15";

FormulaData A16 = IF(B16>=0,1,0); A16.Name = "A16";

FormulaData A17 = IF(B17>=0,1,0); A17.Name = "A17";

FormulaData A18 = IF(B18>=0,1,0); A18.Name = "A18";

FormulaData A19 = IF(B19>=0,1,0); A19.Name = "A19";

FormulaData A20 = IF(B20>=0,1,0); A20.Name = "A20";

// Total counts how many of the twenty windows have non-negative momentum, from 0 to 20. For
// example, if only B1 to B5 are negative, Total is 15.
FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;

Total.Name="Total";
Total.SetAttrs("Width3,ColorBlack");

// A 5-bar average of Total.
FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA";
TotalA.SetAttrs("Width3,ColorRed");
#endregion

#region "DOT COLORS"



// An unchanged close counts as up. Closeup and CloseDn are exact complements, so every bar falls
// into exactly one of them.
FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";

// Bar colouring for DALDARA 1 to 21. DALDARA 1 tests whether Total fell from the prior bar, and DALDARA n from
// 2 to 21 tests the single flag A(n-1), so DALDARA 2 uses the 4-bar CMO and DALDARA 21 the 80-bar CMO. AA1
// marks a bearish flag on an up close. Any DALDARA outside 1 to 21 gives NaN, so no bar is drawn.
FormulaData AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));
AA1.Name="AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

// This is the same ladder as AA1 with CloseDn. Any change to the DALDARA mapping must be made
// identically in AA1 to AA4, or bars will be coloured twice or not at all.
FormulaData AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
AA2.Name="AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// AA3 and AA4 are the exact complements of AA1 and AA2: >= against < for DALDARA 1, and A==1 against
// A==0 otherwise. Together the four cover every bar once for DALDARA 1 to 21.
FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));
AA3.Name="AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
AA4.Name="AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 colours against the band between DD and DD1. A close exactly on PLmn, below PLmx, is
// gold. A close equal to PLmx goes to AA7.
FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name="AA5";
// Within one mode, the nested IFs test each DALDARA value in turn. DALDARA can equal only one of
// them, so at most one branch can return STOCK and the rest add nothing.
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name="AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name="AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name="AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// The gold zone runs from PLmn up to, but not including, PLmx. With DD 101 and DD1 100, a close of
// 99.5 is red, 100.5 gold and 101 blue. When DD equals DD1 the zone is empty, and every close is
// red or blue.
FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name="AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


FormulaData AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name="AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 23 applies the same three-zone split against Tenkan and Kijun. A close exactly on MnTK,
// below MxTK, is gold.
FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA11.Name="AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


// AA11 and AA12 cover closes below both Tenkan and Kijun, split by an up or down close.
FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA12.Name="AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA13.Name="AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name="AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// With Tenkan 105 and Kijun 103, a close of 104 is gold and 105 is blue. On bars where Tenkan
// equals Kijun no gold bars appear.
FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name="AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


FormulaData AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name="AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Text display is turned off for all sixteen colouring series, matching the other drawn lines.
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



// Only these series are returned. MID, Base, TR, B1 to B20, A1 to A20, Total, PLmx, PLmn, MnTK and
// MxTK are inputs to them and are not in the package.
return new FormulaPackage( new FormulaData[] {
UB4,UB3,UB2, UB1,Cen, LB1,LB2, LB3, LB4,
Tenkan, Kijun, Chikou,
SenkouA, SenkouB,R1,R2, R3,R4,R5,R6,DD, DD1,WD,r7,r8,
AA1, AA2, AA3,AA4,AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "" );
#endregion
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";
    }
}
