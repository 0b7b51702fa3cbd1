/*
 * Builds a price-chart overlay from high, low and close data. It draws ATR-scaled bands around a
 * twice-smoothed typical price, Ichimoku-style Tenkan, Kijun, Chikou and shifted Senkou lines with
 * filled regions between them, and a short pivot fill. It also recolours the price bars. Run
 * builds each series from the ones above it in a single pass. DALDARA chooses the bar colouring: a
 * count of twenty breakout lookbacks, a single lookback, the pivot fill, or the Tenkan/Kijun
 * range. Only the series placed in the returned package reach the chart.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Close_Breakout_3_Thru_60_IC_ATR_Bands_PL_Dots:FormulaBase{
        //<Parameters>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window of the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window of the Kijun midpoint. It also sets the forward shift of both Senkou lines and
        /// the Chikou offset, and doubled it is the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only 0 has a special meaning: it turns every Chikou value into NaN, so the line is not
        /// drawn.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Read only by the AA colouring series. Each AA series compares it with a fixed number.
        /// </summary>
        public double DALDARA;
        //</Parameters>
        //<ConstructorBody>
            public DALDARA_HK_OB20_Close_Breakout_3_Thru_60_IC_ATR_Bands_PL_Dots()			{
            	AddParam("BBN"				,"60"	,"10" 	,"100" 	,""	,FormulaParamType.INT	);
                AddParam("P1"				,"1"	,".8" 	,"3" 	,""	,FormulaParamType.INT	);
                AddParam("P2"				,"2"	,"1.8" 	,"4" 	,""	,FormulaParamType.INT	);
                AddParam("TenkanPeriod"		,"9"	,"0" 	,"100" 	,""	,FormulaParamType.INT	);
                AddParam("KijunPeriod"		,"26"	,"0" 	,"100" 	,""	,FormulaParamType.INT	);
                AddParam("Chikou_Plt"		,"0"	,"0" 	,"1" 	,""	,FormulaParamType.INT	);
                // With DALDARA 0, or any value that no branch tests, no bar colouring is drawn at all.
                // The bands and clouds are still drawn.
                AddParam("DALDARA"		        ,"2"	,"0" 	,"23" 	,""	,FormulaParamType.INT	);
            }
        //</ConstructorBody>

        //<CalculationBody>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // MID is the BBN-bar average of the typical price (H+L+C)/3, shifted one bar by REF so
            // each bar shows the average that ended on the previous bar.
            DataProvider = DP;var MID=REF((MA((H+L+C)/3,BBN)),1);MID.Name="MID";MID.SetAttrs("Width3,ColorBlue");
// Base smooths MID again over a fixed 60 bars, whatever BBN is, and every band is centred on it.
var Base=MA(MID,60);Base.Name="Base";
// TR, the 60-bar average of the 10-bar ATR, is the unit for all band widths.
var A=1*ATR(10);A.Name="A";
var TR=MA(A,60);TR.Name="TR";
// Each band sits a fixed multiple of TR from Base. With Base 100 and TR 2, UB1 is 103.236, UB2
// 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror these below 100.
var UB4=Base+6.85*TR;UB4.Name="UB4";UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
var UB3=Base+4.25*TR;UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
var UB2=Base+2.618*TR;UB2.Name="UB2";UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
var UB1=Base+1.618*TR;UB1.Name="UB1";UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
// Cen plots the same values as Base under its own name and style.
var Cen=(Base).Clone();Cen.Name="Cen";Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false);
var LB1=Base-1.618*TR;LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
var LB2=Base-2.618*TR;LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
var LB3=Base-4.25*TR;LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
var LB4=Base-6.85*TR;LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);
// The midpoint of the highest high and lowest low over the window. With a 9-bar high of 110 and
// low of 100, Tenkan is 105.
var Tenkan		=(HHV(H,TENKANPERIOD)	+LLV(L,TENKANPERIOD))	/2	;Tenkan		.Name="Tenkan";Tenkan		.SetAttrs("ColorCyan");
var Kijun		=(HHV(H,KIJUNPERIOD)	+LLV(L,KIJUNPERIOD))	/2	;Kijun		.Name="Kijun";Kijun			.SetAttrs("ColorMagenta");
// The negative offset shifts the close the opposite way from the positive REF offsets used
// elsewhere.
var Chikou		=IF(CHIKOU_PLT	==0	,NaN,REF(C,-KIJUNPERIOD));Chikou		.Name="Chikou";Chikou			.SetAttrs("ColorBlack");
// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. The fills and the DALDARA
// 23 colouring use them.
var MnTK=MIN(new FormulaData[]{Tenkan,Kijun});MnTK.Name="MnTK";
var MxTK=MAX(new FormulaData[]{Tenkan,Kijun});MxTK.Name="MxTK";
var BLTK=Tenkan>=Kijun;BLTK.Name="BLTK";
var BRTK=Tenkan<Kijun;BRTK.Name="BRTK";
// The Tenkan/Kijun average from KIJUNPERIOD bars back, shown on the current bar.
var SenkouA	=REF((Tenkan+Kijun)/2							,KIJUNPERIOD	);SenkouA	.Name="SenkouA";SenkouA.SetAttrs("colorBlue");;
// With the default Kijun period of 26, the high/low window here is 52 bars, and the result is
// shifted back 26 bars like SenkouA.
var SenkouB =REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD	);SenkouB	.Name="SenkouB";SenkouB.SetAttrs("Colorred");
// MnSAB and MxSAB bound the Senkou span on each bar, so the fills below can test against the whole
// span.
var MnSAB=MIN(new FormulaData[]{SenkouA,SenkouB});MnSAB.Name="MnSAB";
var MxSAB=MAX(new FormulaData[]{SenkouA,SenkouB});MxSAB.Name="MxSAB";
var BLSAB=SenkouA>=SenkouB;BLSAB.Name="BLSAB";
var BRSAB=SenkouA<SenkouB;BRSAB.Name="BRSAB";
// This fill covers the gap from the lower Tenkan/Kijun line down to the top of the Senkou span,
// only while both lines sit above the span. CLOUD1 is the mirror case, with both lines below the
// span.
var CLOUD	=FILLRGN(MnTK	>MxSAB	,MnTK,MxSAB	);CLOUD		.SetAttrs("Brush#307FFF00"    );
var CLOUD1	=FILLRGN(MxTK	<MnSAB	,MxTK,MnSAB	);CLOUD1	.SetAttrs("Brush#30F4A460"    );
// CLOUD2 and CLOUD3 shade the Senkou span in a different brush depending on which line is on top.
// On bars where the two are equal, neither condition holds and nothing is filled.
var CLOUD2	=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);CLOUD2	.SetAttrs("Brush#300000FF"    );
var CLOUD3	=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);CLOUD3	.SetAttrs("Brush#30FF0000"    );
// Same rule for the Tenkan/Kijun gap. Equal values leave the gap unfilled.
var CLOUD4	=FILLRGN(Tenkan	> Kijun	,Tenkan,Kijun);CLOUD4		.SetAttrs("Brush#3500FFFF"    );
var CLOUD5	=FILLRGN(Kijun	> Tenkan,Tenkan,Kijun);CLOUD5		.SetAttrs("Brush#30FF00FF"    );
// Hides the value text of these lines while still drawing them.
SETTEXTVISIBLE(Tenkan		,false);
SETTEXTVISIBLE(Kijun		,false);
SETTEXTVISIBLE(Chikou		,false);
SETTEXTVISIBLE(SenkouA		,false);
SETTEXTVISIBLE(SenkouB		,false);
// DD is the 3-bar typical-price average ending on the previous bar. DD1 is DD one bar earlier, and
// WD is the 15-bar version.
var DD=REF((MA((H+L+C)/3,3)),1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
var DD1=REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
var WD=REF((MA((H+L+C)/3,15)),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
// PLmx and PLmn are the top and bottom of the DD/DD1 pair. They bound the pivot fill and set the
// DALDARA 22 colours.
var PLmx=MAX(new FormulaData[]{DD,DD1});PLmx.Name="PLmx";
var PLmn=MIN(new FormulaData[]{DD,DD1});PLmn.Name="PLmn";
SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);
// Rising DD gets one brush and falling DD another. When DD equals DD1, nothing is filled.
var PLUP1=FILLRGN(DD>DD1,DD,DD1);PLUP1.SetAttrs("Brush#5000FF00");
var PLDN1=FILLRGN(DD<DD1,DD,DD1);PLDN1.SetAttrs("Brush#80008000");
// An upside breakout means the close clears the 3-bar lowest low by more than two 10-bar ATRs.
// With a low of 95 and ATR 2, the threshold is 99, so a close of 100 sets A1. B1 is the mirror
// test against the 3-bar highest high.
var A1 = C > (LLV(L, 3) + 2 * ATR(10)); A1.Name = "A1";
var B1 = C < (HHV(H, 3) - 2 * ATR(10)); B1.Name = "B1";
// AB1 is 1 when the last upside breakout is more recent than the last downside one. If A1 and B1
// both fire on the same bar, both counts are 0, the test fails, and AB1 is 0.
var AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0); AB1.Name = "AB1"; AB1.SetAttrs("Colorstick");
// Each later block repeats the test with the window three bars longer. The ATR length stays at 10
// and the factor at 2.
var A2 = C > (LLV(L, 6) + 2 * ATR(10)); A2.Name = "A2";
var B2 = C < (HHV(H, 6) - 2 * ATR(10)); B2.Name = "B2";
var AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0); AB2.Name = "AB2"; AB2.SetAttrs("Colorstick");
var A3 = C > (LLV(L, 9) + 2 * ATR(10)); A3.Name = "A3";
var B3 = C < (HHV(H, 9) - 2 * ATR(10)); B3.Name = "B3";
var AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0); AB3.Name = "AB3"; AB3.SetAttrs("Colorstick");
var A4 = C > (LLV(L, 12) + 2 * ATR(10)); A4.Name = "A4";
var B4 = C < (HHV(H, 12) - 2 * ATR(10)); B4.Name = "B4";
var AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0); AB4.Name = "AB4"; AB4.SetAttrs("Colorstick");
var A5 = C > (LLV(L, 15) + 2 * ATR(10)); A5.Name = "A5";
var B5 = C < (HHV(H, 15) - 2 * ATR(10)); B5.Name = "B5";
var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0); AB5.Name = "AB5"; AB5.SetAttrs("Colorstick");
var A6 = C > (LLV(L, 18) + 2 * ATR(10)); A6.Name = "A6";
var B6 = C < (HHV(H, 18) - 2 * ATR(10)); B6.Name = "B6";
var AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0); AB6.Name = "AB6"; AB6.SetAttrs("Colorstick");
var A7 = C > (LLV(L, 21) + 2 * ATR(10)); A7.Name = "A7";
var B7 = C < (HHV(H, 21) - 2 * ATR(10)); B7.Name = "B7";
var AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0); AB7.Name = "AB7"; AB7.SetAttrs("Colorstick");
var A8 = C > (LLV(L, 24) + 2 * ATR(10)); A8.Name = "A8";
var B8 = C < (HHV(H, 24) - 2 * ATR(10)); B8.Name = "B8";
var AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0); AB8.Name = "AB8"; AB8.SetAttrs("Colorstick");
var A9 = C > (LLV(L, 27) + 2 * ATR(10)); A9.Name = "A9";
var B9 = C < (HHV(H, 27) - 2 * ATR(10)); B9.Name = "B9";
var AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0); AB9.Name = "AB9"; AB9.SetAttrs("Colorstick");
var A10 = C > (LLV(L, 30) + 2 * ATR(10)); A10.Name = "A10";
var B10 = C < (HHV(H, 30) - 2 * ATR(10)); B10.Name = "B10";
var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0); AB10.Name = "AB10"; AB10.SetAttrs("Colorstick");
var A11 = C > (LLV(L, 33) + 2 * ATR(10)); A11.Name = "A11";
var B11 = C < (HHV(H, 33) - 2 * ATR(10)); B11.Name = "B11";
var AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0); AB11.Name = "AB11"; AB11.SetAttrs("Colorstick");
var A12 = C > (LLV(L, 36) + 2 * ATR(10)); A12.Name = "A12";
var B12 = C < (HHV(H, 36) - 2 * ATR(10)); B12.Name = "B12";
var AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0); AB12.Name = "AB12"; AB12.SetAttrs("Colorstick");
var A13 = C > (LLV(L, 39) + 2 * ATR(10)); A13.Name = "A13";
var B13 = C < (HHV(H, 39) - 2 * ATR(10)); B13.Name = "B13";
var AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0); AB13.Name = "AB13"; AB13.SetAttrs("Colorstick");
var A14 = C > (LLV(L, 42) + 2 * ATR(10)); A14.Name = "A14";
var B14 = C < (HHV(H, 42) - 2 * ATR(10)); B14.Name = "B14";
var AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0); AB14.Name = "AB14"; AB14.SetAttrs("Colorstick");
var A15 = C > (LLV(L, 45) + 2 * ATR(10)); A15.Name = "A15";
var B15 = C < (HHV(H, 45) - 2 * ATR(10)); B15.Name = "B15";
var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0); AB15.Name = "AB15"; AB15.SetAttrs("Colorstick");
var A16 = C > (LLV(L, 48) + 2 * ATR(10)); A16.Name = "A16";
var B16 = C < (HHV(H, 48) - 2 * ATR(10)); B16.Name = "B16";
var AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0); AB16.Name = "AB16"; AB16.SetAttrs("Colorstick");
var A17 = C > (LLV(L, 51) + 2 * ATR(10)); A17.Name = "A17";
var B17 = C < (HHV(H, 51) - 2 * ATR(10)); B17.Name = "B17";
var AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0); AB17.Name = "AB17"; AB17.SetAttrs("Colorstick");
var A18 = C > (LLV(L, 54) + 2 * ATR(10)); A18.Name = "A18";
var B18 = C < (HHV(H, 54) - 2 * ATR(10)); B18.Name = "B18";
var AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0); AB18.Name = "AB18"; AB18.SetAttrs("Colorstick");
var A19 = C > (LLV(L, 57) + 2 * ATR(10)); A19.Name = "A19";
var B19 = C < (HHV(H, 57) - 2 * ATR(10)); B19.Name = "B19";
var AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0); AB19.Name = "AB19"; AB19.SetAttrs("Colorstick");
// The 60-bar block is the longest window. A20 feeds the DALDARA 21 colouring and AB20 feeds Total.
var A20 = C > (LLV(L, 60) + 2 * ATR(10)); A20.Name = "A20";
var B20 = C < (HHV(H, 60) - 2 * ATR(10)); B20.Name = "B20";
var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0); AB20.Name = "AB20"; AB20.SetAttrs("Colorstick");
// Total runs from 0 to 20 and counts how many lookbacks currently favour the upside. DALDARA 1 colours
// by whether Total fell from the previous bar.
var Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
// TotalA is a 5-bar average of Total. It is not placed in the returned package.
var TotalA=MA(Total,5);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
// A level close counts as up. CloseDn is the strict opposite, so every bar compared with its
// predecessor is exactly one of the two.
var Closeup= CLOSE>= REF(CLOSE,1); Closeup.Name="Closeup";
var CloseDn= CLOSE< REF(CLOSE,1); CloseDn.Name="CloseDn";
// DALDARA picks one colouring scheme, and only the branch whose DALDARA test matches can yield STOCK;
// every other bar gets NaN, so no bar is drawn by this series. DALDARA 1 compares Total with the
// previous bar. DALDARA 2 to 21 map to A1 to A20, offset by one, so DALDARA 2 reads the 3-bar lookback and
// DALDARA 21 the 60-bar one. AA1 covers bars with no upside breakout that closed up or level.
var AA1=IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Same DALDARA mapping as AA1, but for down closes. Closeup and CloseDn split every bar, so AA1 and
// AA2 never both draw the same bar.
var AA2=IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// AA3 and AA4 are the complements of AA1 and AA2. For DALDARA 1 they use >= instead of <, and for DALDARA
// 2 to 21 they test A==1 instead of A==0, so each bar falls into exactly one of the four.
var AA3=IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// In every AA pair, the up-close series uses a white brush and the down-close series a brush in
// its own colour, so up bars look hollow and down bars filled.
var AA4=IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// DALDARA 22 colours against the pivot fill from DD and DD1. A close exactly on PLmn, below PLmx, is
// gold. A close exactly at PLmx counts as above.
var AA5=IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// A close below the lower of DD and DD1 is drawn red, with the up/down split deciding hollow or
// filled.
var AA6=IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// AA7 and AA8 take closes at or above PLmx and draw them blue.
var AA7=IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA8=IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// The gold pair covers closes from PLmn up to, but not including, PLmx. Together with the red and
// blue pairs, every close lands in exactly one band.
var AA9=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA10=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 uses the same three-band split as DALDARA 22, but against the Tenkan/Kijun range. A close
// exactly on MnTK, below MxTK, is gold.
var AA11=IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Below both Tenkan and Kijun is red, as with the pivot scheme.
var AA12=IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
var AA13=IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA14=IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Closes between the two lines, from MnTK up to but not including MxTK, are gold. Closes at or
// above MxTK fall to AA13 and AA14.
var AA15=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA16=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// The AA series are still drawn as bars; only their value text is hidden.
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
// Only the series listed here are returned. MID, Base, TR, the MnSAB/MxSAB pair, the PLmx/PLmn
// pair, Total, TotalA and the A, B and AB series only feed the series here or are left out
// entirely.
return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan		,Kijun		,Chikou		,SenkouA	,SenkouB	,CLOUD	,CLOUD1	,CLOUD2	,CLOUD3	,CLOUD4	,CLOUD5	,DD,DD1,WD,PLUP1,PLDN1,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");

        }
        //</CalculationBody>
        public override string LongName { get { return "Clouds";} }
        public override string Description { get { return "";} }
        //<Properties>
		//</Properties>
        //<Custom>
        
        //</Custom>
	}
}
