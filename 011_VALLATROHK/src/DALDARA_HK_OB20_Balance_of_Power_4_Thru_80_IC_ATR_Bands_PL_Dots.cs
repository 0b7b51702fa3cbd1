/*
 * Builds all plotted series for one chart study in a single Run call. Run first makes bands around
 * a lagged, twice-averaged typical price, spaced by multiples of an averaged ATR. It then adds
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills, and short pivot lines
 * from a three-bar average. Next it scores each bar's balance of power, turns twenty EMAs of that
 * score into 0/1 votes summed as TOTAL, and uses DALDARA to send each bar into one of sixteen
 * coloured bar series. Only series placed in the returned package are drawn; the rest serve as
 * inputs.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{


    /// <summary>
    /// Chart study that draws volatility bands, Ichimoku lines with shaded areas, short-term pivot
    /// lines, and price bars coloured by the DALDARA setting.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Balance_of_Power_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Public parameter fields matching the AddParam entries in the constructor; Run reads BBN,
        /// the two Ichimoku periods, CHIKOU_PLT and DALDARA from them.
        /// </summary>
        public Double BBN;
        public Double P1;
        public Double P2;
        public Double TENKANPERIOD;
        public Double KIJUNPERIOD;
        public Double CHIKOU_PLT;
        public Double DALDARA;

        public DALDARA_HK_OB20_Balance_of_Power_4_Thru_80_IC_ATR_Bands_PL_Dots()
            : base()
        {
            // Each AddParam gives name, default, minimum and maximum, so BBN defaults to 60 within
            // 10 to 100 and sets the period of the typical-price average behind MID.
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("P1", "1", ".8", "3", "");
            this.AddParam("P2", "2", "1.8", "4", "");
            // Tenkan and Kijun periods default to the usual 9 and 26; Kijun also sets the Chikou
            // and Senkou shift and, doubled, the Senkou B window.
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
    		this.AddParam("KijunPeriod", "26", "0", "100", "");
    		// Chikou_Plt works as an on/off switch: at its default 0 the Chikou series is all NaN
    		// and nothing is drawn for it.
    		this.AddParam("Chikou_Plt", "0", "0", "1", "");
    		// DALDARA picks the bar colouring: 1 compares TOTAL with the previous bar, 2 to 21 use the
    		// single vote A1 to A20 (DALDARA minus one), 22 uses the pivot lines, and 23 uses Tenkan
    		// and Kijun. Any other value, including the default minimum 0, leaves every coloured
    		// bar series empty.
    		this.AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series from price data held by the provider and returns the drawable ones
        /// as one package. Nothing is stored between calls, so each call recomputes everything from
        /// DP.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any price series such as H, L or C is used below.
            base.DataProvider = DP;

    		// REF(...,1) takes the previous bar's average, so the current bar's own prices never
    		// move MID or the bands built from it.
    		FormulaData MID = (REF(MA((H+L+C)/3,BBN),1)); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // A 60-bar average of MID. With BBN at its default 60, each Base value draws on the
            // 119 typical-price bars ending one bar back (60 + 60 - 1).
            FormulaData Base = MA(MID,60); Base.Name="Base";
            // Ten-bar ATR times 1. TR then smooths it over 60 bars, and that smoothed value sets
            // the band spacing.
            FormulaData A = 1* ATR(10); A.Name = "A";
    		FormulaData TR= MA(A,60); TR.Name ="TR";
  			// The bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. Example:
  			// Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and mirrored
  			// lower bands such as LB1 96.764.
  			FormulaData UB4 = (Base+6.85*TR); UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3 = (Base+4.25*TR); UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			FormulaData UB2 = (Base+2.618*TR);UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1 = (Base+1.618*TR);UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			// Base itself is not in the returned package; Cen is the copy that is drawn, under its
			// own name and style, as the centre band.
			FormulaData Cen = Base.Clone(); Cen.Name="Cen" ;Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
			FormulaData LB1 = (Base-1.618*TR);LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2 = (Base-2.618*TR);LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3 = (Base-4.25*TR);LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4 = (Base-6.85*TR);LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
			// Example: high 110 and low 100 in the window give 105.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2; Tenkan.Name="Tenkan" ;Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2; Kijun.Name="Kijun" ;Kijun.SetAttrs("ColorMagenta");
			// When CHIKOU_PLT is non-zero, the close is shifted by minus KIJUNPERIOD, the opposite
			// direction from the positive shift used for the Senkou lines.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C,-KIJUNPERIOD));Chikou.Name="Chikou" ;Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. The cloud
			// fill and the DALDARA 23 colouring test against them.
			FormulaData MnTK  =   MIN(Tenkan , Kijun); MnTK.Name ="MnTK";
			FormulaData MxTK  =   MAX(Tenkan , Kijun); MxTK.Name ="MxTK";

			FormulaData BLTK  =   (Tenkan >= Kijun); BLTK.Name ="BLTK";
			FormulaData BRTK  =   (Tenkan < Kijun); BRTK.Name ="BRTK";

			// Senkou A averages Tenkan and Kijun, then shifts the result by KIJUNPERIOD bars.
			// Example: Tenkan 104 and Kijun 100 give 102, drawn 26 bars away at default settings.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2 , KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			// Senkou B uses a window twice KIJUNPERIOD long (52 bars by default) and the same
			// KIJUNPERIOD shift as Senkou A.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)) / 2, KIJUNPERIOD) ;SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

			// The bottom and top of the cloud on each bar, whichever Senkou line is higher.
			FormulaData MnSAB  =   MIN(SenkouA , SenkouB); MnSAB.Name ="MnSAB";
			FormulaData MxSAB  =   MAX(SenkouA , SenkouB); MxSAB.Name ="MxSAB";

			FormulaData BLSAB  =   (SenkouA >= SenkouB); BLSAB.Name ="BLSAB";
			FormulaData BRSAB  =   (SenkouA < SenkouB); BRSAB.Name ="BRSAB";

			// FIlA shades from MnTK down to MxSAB only on bars where both Tenkan and Kijun are
			// above the whole cloud. FIlB does the mirror case, when both are below it.
			FormulaData FIlA = FILLRGN( ( MnTK > MxSAB),MnTK,MxSAB);FIlA.SetAttrs("Brush#307FFF00");
          	FormulaData FIlB = FILLRGN( ( MxTK < MnSAB),MxTK,MnSAB);FIlB.SetAttrs("Brush#30F4A460");
      		// These four fills split on which line is higher. Where the two lines are equal,
      		// neither fill of the pair is drawn.
      		FormulaData FILlC = FILLRGN( ( SenkouA > SenkouB), SenkouA, SenkouB );FILlC.SetAttrs("Brush#300000FF");
      		FormulaData FILlD = FILLRGN( ( SenkouB > SenkouA), SenkouA, SenkouB );FILlD.SetAttrs("Brush#30FF0000");
      		FormulaData FILlE = FILLRGN( ( Tenkan > Kijun), Tenkan, Kijun );FILlE.SetAttrs("Brush#3500FFFF");
      		FormulaData FIlF = FILLRGN( ( Kijun > Tenkan), Tenkan, Kijun );FIlF.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
 			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);

			// DD is the previous bar's three-bar typical-price average. DD1 is DD one bar earlier,
			// so the pair shows the short average's latest step.
			FormulaData DD = (REF((MA((H+L+C)/3,3)),1)); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF((DD),1); DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
      		// WD is drawn as a slower 15-bar line, lagged one bar like DD.
      		FormulaData WD = (REF((MA((H+L+C)/3,15)),1)); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
    		// PLmx and PLmn are the upper and lower pivot line on each bar. The DALDARA 22
    		// colouring compares the close against them.
    		FormulaData PLmx = MAX(DD,DD1); PLmx.Name ="PLmx";
    		FormulaData PLmn = MIN(DD,DD1); PLmn.Name ="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
      		// Shaded by whether DD rose or fell from DD1. A bar with DD equal to DD1 gets no fill.
      		FormulaData FILDE = FILLRGN((DD > DD1),DD,DD1); FILDE.SetAttrs("Brush#5000FF00");
      		FormulaData FILDF = FILLRGN(DD < DD1, DD, DD1); FILDF.SetAttrs("Brush#80008000");


    		// A bar with high equal to low would make every ratio below divide by zero, so its
    		// range is replaced with 0.00001. With open and close also equal, every numerator is 0
    		// and BOP comes out 0.
    		FormulaData THL = IF ((H - L) == 0, 0.00001, H - L); THL.Name = "THL";
    		// Each ratio measures a distance as a share of the bar range. Bull and bear ratios
    		// from the same reference point add up to 1, because their numerators together span
    		// high minus low.
    		FormulaData BuRBoO= ((H - O) / THL);BuRBoO.Name ="BuRBoO";
			FormulaData BeRBoO= ((O - L) / THL);BeRBoO.Name ="BeRBoO";
			FormulaData BuRBoC = ((C - L) / THL);BuRBoC.Name ="BuRBoC";
			FormulaData BeRBoC = ((H - C) / THL);BeRBoC.Name ="BeRBoC";
			// The open-to-close body counts only on the side the bar closed. An unchanged close (C
			// equal to O) falls to the bear side with a value of 0.
			FormulaData BuRBoOC = IF ((C > O), ((C - O) / THL), 0);BuRBoOC.Name ="BuRBoOC";
			FormulaData BeRBoOC = IF ((C > O), 0, ((O - C) / THL) );BeRBoOC.Name ="BeRBoOC";
			// Bull average minus bear average. Example: O 10, H 12, L 9, C 11 give bull (0.667 +
			// 0.667 + 0.333) / 3 = 0.556 and bear (0.333 + 0.333 + 0) / 3 = 0.222, so BOP is
			// 0.333.
			FormulaData BOP =(( BuRBoO + BuRBoC + BuRBoOC)/ 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3);BOP.Name ="BOP";

    		// Twenty votes A1 to A20 come from EMAs of BOP over 4, 8, up to 80 bars in steps of 4.
    		// Each vote is 1 when its EMA is at least 0 and 0 otherwise, so a vote is always
    		// exactly 0 or 1.
    		FormulaData A1  = IF (EMA(BOP,4)>= 0,1,0);	A1.Name ="A1";
    		FormulaData A2  = IF (EMA(BOP,8)>= 0,1,0);	A2.Name ="A2";
    		FormulaData A3  = IF (EMA(BOP,12)>= 0,1,0);	A3.Name ="A3";
    		FormulaData A4  = IF (EMA(BOP,16)>= 0,1,0);	A4.Name ="A4";
    		FormulaData A5  = IF (EMA(BOP,20)>= 0,1,0);	A5.Name ="A5";
    		FormulaData A6  = IF (EMA(BOP,24)>= 0,1,0);	A6.Name ="A6";
    		FormulaData A7  = IF (EMA(BOP,28)>= 0,1,0);	A7.Name ="A7";
    		FormulaData A8  = IF (EMA(BOP,32) >= 0,1,0);A8.Name ="A8";
			FormulaData A9  = IF (EMA(BOP,36)>= 0,1,0);	A9.Name ="A9";
    		FormulaData A10  = IF (EMA(BOP,40)>= 0,1,0);A10.Name ="A10";
    		FormulaData A11  = IF (EMA(BOP,44)>= 0,1,0);A11.Name ="A11";
    		FormulaData A12  = IF (EMA(BOP,48) >= 0,1,0);A12.Name ="A12";
			FormulaData A13  = IF (EMA(BOP,52)>= 0,1,0);A13.Name ="A13";
    		FormulaData A14  = IF (EMA(BOP,56)>= 0,1,0);A14.Name ="A14";
    		FormulaData A15  = IF (EMA(BOP,60)>= 0,1,0);A15.Name ="A15";
    		FormulaData A16  = IF (EMA(BOP,64) >= 0,1,0);A16.Name ="A16";
  			FormulaData A17  = IF (EMA(BOP,68)>= 0,1,0);A17.Name ="A17";
    		FormulaData A18  = IF (EMA(BOP,72)>= 0,1,0);A18.Name ="A18";
    		FormulaData A19  = IF (EMA(BOP,76)>= 0,1,0);A19.Name ="A19";
    		FormulaData A20  = IF (EMA(BOP,80) >= 0,1,0);A20.Name ="A20";

    		// TOTAL counts the votes and so runs from 0 to 20. Example: if only the EMAs of 4 to
    		// 40 bars are non-negative, TOTAL is 10.
    		FormulaData TOTAL = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;TOTAL.Name="Total";TOTAL.SetAttrs("Width3,ColorBlack");
    		FormulaData TOTALA = MA(TOTAL,5);TOTALA.Name="TotalA";TOTALA.SetAttrs("Width2,ColorRed");

			FormulaData BSL = IF ((TOTAL>REF(TOTAL,1)),1,IF ((TOTAL<REF(TOTAL,1)),-1,0));BSL.Name="BSL";

	    	// Closeup and CloseDn are complementary, so whenever the bullish/bearish test is
	    	// settled, exactly one of each up/down pair of bar series below draws the bar.
	    	FormulaData Closeup = (CLOSE >= REF(CLOSE,1)); Closeup.Name="Closeup";
	    	FormulaData CloseDn = (CLOSE < REF(CLOSE,1)); CloseDn.Name="CloseDn";

	    	// AA1 and AA2 mark the bearish case: TOTAL falling for DALDARA 1, or the chosen vote being
	    	// 0 for DALDARA 2 to 21. Up closes get a hollow white body and down closes a filled body,
	    	// both in dark red.
	    	FormulaData AA1 = IF(  (DALDARA ==1) & TOTAL< REF(TOTAL,1)  & Closeup,STOCK,
                           			IF( (DALDARA ==2) & (A1==0) & Closeup,STOCK,
                              				IF( (DALDARA ==3) & (A2==0) & Closeup,STOCK,
                                 					IF( (DALDARA ==4) & (A3==0) & Closeup,STOCK,
                                   						IF ((DALDARA ==5) & (A4==0) & Closeup, STOCK,
                                      							IF ((DALDARA ==6) & (A5==0) & Closeup, STOCK,
                                         								IF ((DALDARA ==7) & (A6==0) & Closeup,STOCK,
                                           									IF( (DALDARA ==8) & (A7==0) & Closeup,STOCK,
                                              									IF ( (DALDARA ==9) & (A8==0) & Closeup,STOCK,
                                                									IF( (DALDARA ==10) & (A9==0) & Closeup,STOCK,
                                                   										IF ( (DALDARA ==11) & (A10==0) & Closeup, STOCK,
                                                       											IF ( (DALDARA ==12) & (A11==0) & Closeup, STOCK,
                                                           											IF ( (DALDARA ==13) & (A12==0) & Closeup,STOCK,
                                                               											IF ((DALDARA ==14) & (A13==0) & Closeup, STOCK,
                                                                   											IF ((DALDARA ==15) & (A14==0) & Closeup,STOCK,
                                                                       											IF ((DALDARA ==16) & (A15==0) & Closeup,STOCK,
                                                                           										IF ((DALDARA ==17) & (A16==0) & Closeup,STOCK,
                                                                               										IF ((DALDARA ==18) & (A17==0) & Closeup, STOCK,
                                                                                   										IF ((DALDARA ==19) & (A18==0) & Closeup,STOCK,
                                                                                       										IF ((DALDARA ==20) & (A19==0) & Closeup,STOCK,
                                                                                           										IF( (DALDARA ==21) & (A20==0) & Closeup, STOCK, Double.NaN)))))))))))))))))))));
	    	// STOCK draws the bar itself when a branch holds. The final Double.NaN leaves the bar
	    	// out of this series, and that is the result for any DALDARA outside 1 to 21.
	    	AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

     	// The same DALDARA branches as AA1, but for down closes. Each branch tests its own DALDARA
     	// value, so at most one branch can be true for a given setting.
     	FormulaData AA2 = IF( (DALDARA ==1) & TOTAL< REF(TOTAL,1)  & CloseDn,STOCK,
                      			IF( (DALDARA ==2) & (A1==0) & CloseDn,STOCK,
                         				IF( (DALDARA ==3) & (A2==0) & CloseDn,STOCK,
                            					IF( (DALDARA ==4) & (A3==0) & CloseDn,STOCK,
                              						IF ( (DALDARA ==5) & (A4==0) & CloseDn, STOCK, 
                                 							IF ( (DALDARA ==6) & (A5==0) & CloseDn, STOCK,
                                    							IF ( (DALDARA ==7) & (A6==0) & CloseDn,STOCK,
                                      								IF ( (DALDARA ==8) & (A7==0) & CloseDn,STOCK,
                                         								IF ( (DALDARA ==9) & (A8==0) & CloseDn,STOCK,
                                           									IF ( (DALDARA ==10) & (A9==0) & CloseDn,STOCK,
                                              										IF ( (DALDARA ==11) & (A10==0) & CloseDn, STOCK,
                                                  										IF ( (DALDARA ==12) & (A11==0) & CloseDn, STOCK,
                                                    										IF ( (DALDARA ==13) & (A12==0) & CloseDn,STOCK,
                                                        										IF ( (DALDARA ==14) & (A13==0) & CloseDn, STOCK,
                                                            										IF ( (DALDARA ==15) & (A14==0) & CloseDn,STOCK,
                                                                										IF ( (DALDARA ==16) & (A15==0) & CloseDn,STOCK,
                                                                    										IF ( (DALDARA ==17) & (A16==0) & CloseDn,STOCK,
                                                                        										IF ( (DALDARA ==18) & (A17==0) & CloseDn, STOCK,
                                                                            										IF (  (DALDARA ==19) & (A18==0) & CloseDn,STOCK,
                                                                                								IF (  (DALDARA ==20) & (A19==0) & CloseDn,STOCK,
                                                                                    									IF (  (DALDARA ==21) & (A20==0) & CloseDn,STOCK, Double.NaN)))))))))))))))))))));
     	// A filled dark red brush sets this series apart from AA1, which shares its outline colour
     	// but has a white body.
     	AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


    	// AA3 and AA4 are the bullish counterparts. They use >= for TOTAL, so a bar with an
    	// unchanged TOTAL under DALDARA 1 falls here rather than in AA1 or AA2.
    	FormulaData AA3 = IF(  (DALDARA ==1) & TOTAL>= REF(TOTAL,1)  & Closeup,STOCK,
                           			IF(  (DALDARA ==2) & A1==1 & Closeup,STOCK,
                              			IF(  (DALDARA ==3) & A2==1 & Closeup,STOCK,
                                 				IF(  (DALDARA ==4) & A3==1 & Closeup,STOCK,
                                   					IF( (DALDARA ==5) & A4==1 & Closeup, STOCK,
                                      					IF( (DALDARA ==6) & A5==1 & Closeup, STOCK,
                                         					IF( (DALDARA ==7) & A6==1 & Closeup,STOCK,
                                           						IF( (DALDARA ==8) & A7==1 & Closeup,STOCK,
                                              						IF( (DALDARA ==9) & A8==1 & Closeup,STOCK,
                                                						IF( (DALDARA ==10) & A9==1 & Closeup,STOCK,
                                                   							IF( (DALDARA ==11) & A10==1 & Closeup, STOCK,
                                                       							IF( (DALDARA ==12) & A11==1 & Closeup, STOCK,
                                                           							IF( (DALDARA ==13) & A12==1 & Closeup,STOCK,
                                                               							IF( (DALDARA ==14) & A13==1 & Closeup, STOCK,
                                                                   							IF( (DALDARA ==15) & A14==1 & Closeup,STOCK,
                                                                       							IF(  (DALDARA ==16)& A15==1 & Closeup,STOCK,
                                                                           							IF( (DALDARA ==17) & A16==1 & Closeup,STOCK,
                                                                               							IF( (DALDARA ==18) & A17==1 & Closeup, STOCK,
                                                                                   							IF( (DALDARA ==19) & A18==1 & Closeup,STOCK,
                                                                                       							IF( (DALDARA ==20) & A19==1 & Closeup,STOCK,
                                                                                           							IF( (DALDARA ==21) & A20==1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
    	// A vote is 0 or 1, so for DALDARA 2 to 21 the A==1 tests here exactly complement the A==0
    	// tests in AA1 and AA2.
    	AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

     	// Down-close counterpart of AA3. Together with AA1 to AA3, it gives every bar with defined
     	// values exactly one colour for DALDARA 1 to 21.
     	FormulaData AA4 = IF(  (DALDARA ==1) & TOTAL>= REF(TOTAL,1)  & CloseDn,STOCK,
                      			IF( (DALDARA ==2) & A1==1 & CloseDn,STOCK,
                         			IF( (DALDARA ==3) & A2==1 & CloseDn,STOCK,
                            			IF( (DALDARA ==4) & A3==1 & CloseDn,STOCK,
                              				IF( (DALDARA ==5) & A4==1 & CloseDn, STOCK, 
                                 				IF( (DALDARA ==6) & A5==1 & CloseDn, STOCK,
                                    				IF( (DALDARA ==7) & A6==1 & CloseDn,STOCK,
                                      					IF( (DALDARA ==8)& A7==1 & CloseDn,STOCK,
                                         					IF( (DALDARA ==9) & A8==1 & CloseDn,STOCK,
                                           						IF( (DALDARA ==10) & A9==1 & CloseDn,STOCK,
                                              						IF( (DALDARA ==11) & A10==1 & CloseDn, STOCK,
                                                  						IF( (DALDARA ==12) & A11==1 & CloseDn, STOCK,
                                                    						IF( (DALDARA ==13) & A12==1 & CloseDn,STOCK,
                                                        						IF( (DALDARA ==14) & A13==1 & CloseDn, STOCK,
                                                            						IF( (DALDARA ==15) & A14==1 & CloseDn,STOCK,
                                                                					IF( (DALDARA ==16) & A15==1 & CloseDn,STOCK,
                                                                    					IF( (DALDARA ==17) & A16==1 & CloseDn,STOCK,
                                                                        					IF( (DALDARA ==18) & A17==1 & CloseDn, STOCK,
                                                                            				IF( (DALDARA ==19) & A18==1 & CloseDn,STOCK,
                                                                                				IF( (DALDARA ==20) & A19==1 & CloseDn,STOCK,
                                                                                    				IF( (DALDARA ==21) & A20==1 & CloseDn,STOCK, Double.NaN)))))))))))))))))))));
     	// A solid blue body marks a bullish bar that closed down, while AA3 draws bullish up
     	// closes hollow.
     	AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	    	// For DALDARA 22, bars below both pivot lines are red, bars at or above the higher line
	    	// are blue, and bars between the lines (or on PLmn) are gold.
	    	FormulaData AA5 = IF( (DALDARA ==22)& CLOSE < PLmn & Closeup,STOCK,Double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            	// Below both pivot lines and closing down gives a solid red bar. Example: DD 101
            	// and DD1 99 make PLmn 99 and PLmx 101, so a close of 98 is red, 100 is gold and
            	// 101 is blue.
            	FormulaData AA6 = IF( (DALDARA ==22)& CLOSE < PLmn & CloseDn,STOCK,Double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

     		// A close exactly equal to PLmx counts as above, because the test uses >=.
     		FormulaData AA7 = IF( (DALDARA ==22)& CLOSE >= PLmx & Closeup,STOCK,Double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            	FormulaData AA8 = IF( (DALDARA ==22)& CLOSE >= PLmx & CloseDn,STOCK,Double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	    	// The gold band is half-open, from PLmn inclusive to PLmx exclusive. When DD equals
	    	// DD1, PLmn equals PLmx and no bar can be gold.
	    	FormulaData AA9 = IF( (DALDARA ==22)& CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,Double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            	FormulaData AA10 = IF( (DALDARA ==22)& CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,Double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	    	// DALDARA 23 applies the same red, blue and gold scheme, using the lower and upper of
	    	// Tenkan and Kijun instead of the pivot lines.
	    	FormulaData AA11 = IF( (DALDARA ==23)& CLOSE < MnTK & Closeup,STOCK,Double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            	// Red here means a close under both Tenkan and Kijun. Example: Tenkan 50 and Kijun
            	// 52 give MnTK 50 and MxTK 52, so a close of 49 is red, 51 is gold and 52 is blue.
            	FormulaData AA12 = IF( (DALDARA ==23)& CLOSE < MnTK & CloseDn,STOCK,Double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

     		// A close equal to MxTK counts as above, matching the >= rule used for DALDARA 22.
     		FormulaData AA13 = IF( (DALDARA ==23)& CLOSE >= MxTK & Closeup,STOCK,Double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            	FormulaData AA14 = IF( (DALDARA ==23)& CLOSE >= MxTK & CloseDn,STOCK,Double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	    	// When Tenkan equals Kijun the gold range is empty, so every bar is either red or
	    	// blue.
	    	FormulaData AA15 = IF( (DALDARA ==23)& CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,Double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            	FormulaData AA16 = IF( (DALDARA ==23)& CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,Double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

    		// All sixteen coloured bar series have their value text hidden, like the band and
    		// Ichimoku lines above.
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


          	// Only the series listed here are returned. MID, Base, TR, MnTK, MxTK, the Senkou
          	// bounds, PLmx, PLmn, BOP, the votes and TOTAL are used only as inputs to the listed
          	// series.
          	return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,
			SenkouA,SenkouB,FIlA,FIlB,FILlC,FILlD,FILlE,FIlF,DD,DD1,WD,FILDE,FILDF,
            AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
			}, "");
        }

        /// <summary>
        /// The name returned for the study is "Clouds", while the class name is much longer.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// An empty description string is returned.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }


    }
}
