using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;
        
        public DALDARA_HK_OB20_BMA_Divide_BMA_3_Thru_60_IC_BB60_PL_Dots()
        {
            // The parameter fields are filled from these entries by their names. The defaults set
            // here produce a 60-bar band with bands at 1 and 2 deviations, and Ichimoku periods of
            // 9 and 26.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.LowerWindow); //Bollinger Band Periods//
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.LowerWindow); //Bollinger Band Deviation//
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.LowerWindow); //Bollinger Band Double Deviation//
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.LowerWindow); //Conversion Line Periods//
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.LowerWindow); //Base Line Periods//
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.LowerWindow); //Lagging Line (Chikou Span) Plot//
            // The valid modes are 1 to 21 (the filtered-trend comparisons), 22 (the fast-line
            // band) and 23 (the Tenkan/Kijun band). Any other value, including 0, leaves every dot
            // series empty.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.LowerWindow); //BMA Band Designation (input)//
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            
            DataProvider = DP;
            

            // The typical price (H+L+C)/3 is averaged over BBN bars and shifted back one bar, so
            // the current bar never feeds its own midline. The band width, however, uses STDP of
            // CLOSE over BBN without that shift.
            FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue"); //Mid Bollinger Band Line//
            // With MID at 100, P1 at 1 and STDP at 2, HL is 102 and LL is 98. At P2 = 2 the outer
            // pair becomes 104 and 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack"); //Upper Bollinger Band Line//
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack"); //Lower Bollinger Band Line//
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack"); //Upper Bollinger Band Line Double Dev//
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack"); //Lower Bollinger Band Line Double Dev//
            
            SETTEXTVISIBLE(MID, false); //PlotAdjustment//
            SETTEXTVISIBLE(HL, false); //PlotAdjustment//
            SETTEXTVISIBLE(LL, false); //PlotAdjustment//
            SETTEXTVISIBLE(HL2, false); //PlotAdjustment//
            SETTEXTVISIBLE(LL2, false); //PlotAdjustment//
            

            FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan"); //Ichimoku Tenkan-sen (Conversion Line)//
            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta"); //Ichimoku Kijun-sen (Base Line)//
            // The lagging line is only built when the switch is 1; a value of 0 fills it with NaN,
            // so it draws nothing. The negative offset makes it read the close from KIJUNPERIOD
            // bars ahead.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack"); //Ichimoku Chikou Span (Lagging Line)//

           
	        FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK"; //Ichimoku lower value of Tenkan/Kijun//
	        FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK"; //Ichimoku upper value of Tenkan/Kijun//
	        (Tenkan >= Kijun).Name = "BLTK"; //Ichimoku T/K Cross Up//
	        (Tenkan < Kijun).Name = "BRTK"; //Ichimoku T/K Cross Down//
	        
	        // Both leading spans are shifted by KIJUNPERIOD bars. With the default of 26, Senkou B
	        // takes its high/low midpoint over 52 bars and then shifts it by 26.
	        FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue"); //Ichimoku Senkou Span A (Leading Span A)//
	        FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred"); //Ichimoku Senkou Span B (Leading Span B)//
	        FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB"; //Ichimoku lower value of Senkou Span A/Senkou Span B//
	        FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB"; //Ichimoku upper value of Senkou Span A/Senkou Span B//
	        (SenkouA >= SenkouB).Name = "BLSAB"; //Ichimoku Senkou Span A/Senkou Span B Cross Up//
	        (SenkouA < SenkouB).Name = "BRSAB"; //Ichimoku Senkou Span A/Senkou Span B Cross Down//
	        // Green fills only where the whole Tenkan/Kijun pair sits above the cloud, meaning the
	        // lower of the pair is above the higher span. Sandy brown is the mirror case, where
	        // the whole pair sits below the cloud. When the ranges overlap, neither colour is
	        // filled.
	        FormulaData iA1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); iA1.SetAttrs("Brush#307FFF00"); //Ichimoku Cloud in Medium Spring Green//
			FormulaData iB1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); iB1.SetAttrs("Brush#30F4A460"); //Ichimoku Cloud in Sandy Brown//
			FormulaData sA1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); sA1.SetAttrs("Brush#300000FF"); //Ichimoku Cloud in Blue//
			// The comparison flips to SenkouB > SenkouA, but the boundary order stays the same as
			// in sA1. Bars where the spans are equal match neither sA1 nor sB1.
			FormulaData sB1 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); sB1.SetAttrs("Brush#30FF0000"); //Ichimoku Cloud in Red//
			FormulaData tk1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); tk1.SetAttrs("Brush#3500FFFF"); //Ichimoku T/K Cross in Cyan//
			FormulaData tk2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); tk2.SetAttrs("Brush#30FF00FF"); //Ichimoku T/K Cross in Magenta//
			
			SETTEXTVISIBLE(Tenkan, false); //PlotAdjustment//
			SETTEXTVISIBLE(Kijun, false); //PlotAdjustment//
			SETTEXTVISIBLE(Chikou, false); //PlotAdjustment//
			SETTEXTVISIBLE(SenkouA, false); //PlotAdjustment//
			SETTEXTVISIBLE(SenkouB, false); //PlotAdjustment//
			
			
			
			// The fast line is a 3-bar typical-price average shifted back one bar, and DD1 delays
			// it by a further bar. PLmx and PLmn therefore span the two most recent completed
			// values of the fast line.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen"); //FastBMA//
			FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen"); //1-Period DelayedBMA//
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed"); //SlowBMA//
			
		    FormulaData PLmx = MAX (DD,DD1); PLmx.Name = "PLmx"; //P.L. Bar Max Price//
	        FormulaData PLmn = MIN (DD,DD1); PLmn.Name = "PLmn"; //P.L. Bar Min Price//
	        
	        SETTEXTVISIBLE(DD, false); //PlotAdjustment//
	        SETTEXTVISIBLE(DD1, false); //PlotAdjustment//
	        SETTEXTVISIBLE(WD, false); //PlotAdjustment//
	        
	        // Green marks bars where the fast line rose since the previous bar, and dark green
	        // marks bars where it fell. Equal values are filled by neither.
	        FormulaData Uptrend = FILLRGN(DD > DD1, DD, DD1); Uptrend.SetAttrs("Brush#5000FF00"); //BMA Background in Green//
            FormulaData Dntrend = FILLRGN(DD < DD1, DD, DD1); Dntrend.SetAttrs("Brush#80008000"); //BMA Background in DarkGreen//
			
			
//BMA Slices & Adaptive Price Crosses//			
			
			
			FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3); B1.Name = "B1"; 
			FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6); B2.Name = "B2";
			FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9); B3.Name = "B3";
			FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12); B4.Name = "B4";
			FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); B5.Name = "B5";
			FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18); B6.Name = "B6";
			FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21); B7.Name = "B7";
			FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24); B8.Name = "B8";
			FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27); B9.Name = "B9";
			FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); B10.Name = "B10";
			FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33); B11.Name = "B11";
			FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36); B12.Name = "B12";
			FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39); B13.Name = "B13";
			FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42); B14.Name = "B14";
			FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); B15.Name = "B15";
			FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48); B16.Name = "B16";
			FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51); B17.Name = "B17";
			FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54); B18.Name = "B18";
			FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57); B19.Name = "B19";
			FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B20.Name = "B20";
			FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,66); B21.Name = "B21";
			FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72); B22.Name = "B22";
			FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,78); B23.Name = "B23";
			FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,84); B24.Name = "B24";
			FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90); B25.Name = "B25";
			FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,96); B26.Name = "B26";
			FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,102); B27.Name = "B27";
			FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,108); B28.Name = "B28";
			FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,114); B29.Name = "B29";
			FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120); B30.Name = "B30";
			
			
			// Each flag is 1 when a faster Butterworth line is above a slower one, for example B3
			// (period 9) against B6 (period 18). The test uses a ratio, so B1/B2 > 1 matches B1 >
			// B2 only while prices stay positive. A zero denominator gives an infinite or NaN
			// ratio, not an exception.
			FormulaData DALDARA1 = IF(B1/B2>1,1,0); DALDARA1.Name = "A1";
			FormulaData DALDARA2 = IF(B2/B4>1,1,0); DALDARA2.Name = "A2";
			FormulaData DALDARA3 = IF(B3/B6>1,1,0); DALDARA3.Name = "A3";
			FormulaData DALDARA4 = IF(B4/B8>1,1,0); DALDARA4.Name = "A4";
			FormulaData DALDARA5 = IF(B5/B10>1,1,0); DALDARA5.Name = "A5";
			FormulaData DALDARA6 = IF(B6/B12>1,1,0); DALDARA6.Name = "A6";
			FormulaData DALDARA7 = IF(B7/B14>1,1,0); DALDARA7.Name = "A7";
			FormulaData DALDARA8 = IF(B8/B16>1,1,0); DALDARA8.Name = "A8";
			FormulaData DALDARA9 = IF(B9/B18>1,1,0); DALDARA9.Name = "A9";
			FormulaData DALDARA10 = IF(B10/B20>1,1,0); DALDARA10.Name = "A10";
			// From A11 onward the slow partner is ten slots ahead rather than double the index:
			// B11 (33) is paired with B21 (66), and B20 (60) with B30 (120). The slow periods run
			// in steps of 6 beyond B20.
			FormulaData DALDARA11 = IF(B11/B21>1,1,0); DALDARA11.Name = "A11";
			FormulaData DALDARA12 = IF(B12/B22>1,1,0); DALDARA12.Name = "A12";
			FormulaData DALDARA13 = IF(B13/B23>1,1,0); DALDARA13.Name = "A13";
			FormulaData DALDARA14 = IF(B14/B24>1,1,0); DALDARA14.Name = "A14";
			FormulaData DALDARA15 = IF(B15/B25>1,1,0); DALDARA15.Name = "A15";
			FormulaData DALDARA16 = IF(B16/B26>1,1,0); DALDARA16.Name = "A16";
			FormulaData DALDARA17 = IF(B17/B27>1,1,0); DALDARA17.Name = "A17";
			FormulaData DALDARA18 = IF(B18/B28>1,1,0); DALDARA18.Name = "A18";
			FormulaData DALDARA19 = IF(B19/B29>1,1,0); DALDARA19.Name = "A19";
			FormulaData DALDARA20 = IF(B20/B30>1,1,0); DALDARA20.Name = "A20";
			// Total counts how many of the 20 flags are set, so it ranges from 0 to 20. Only the
			// DALDARA==1 branch of the dot rules reads it, and that branch compares Total with its
			// value one bar earlier.
			FormulaData Total = DALDARA1+DALDARA2+DALDARA3+DALDARA4+DALDARA5+DALDARA6+DALDARA7+DALDARA8+DALDARA9+DALDARA10+
			DALDARA11+DALDARA12+DALDARA13+DALDARA14+DALDARA15+DALDARA16+DALDARA17+DALDARA18+DALDARA19+DALDARA20;
			Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
	        FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
	        
			// Dot rule for DALDARA 1 to 21 with a rising close (Closeup): exactly one branch of the
			// chain can match, because each branch tests a different DALDARA value. DALDARA 1 compares
			// Total with its previous bar, and DALDARA n for n from 2 to 21 reads the single flag
			// A(n-1). When no branch matches, the value is NaN, so nothing is drawn on that bar.
			FormulaData AA1 = IF(DALDARA==1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & DALDARA1 == 0 & Closeup, STOCK, IF(DALDARA==3 & DALDARA2 == 0 & Closeup, STOCK, IF(DALDARA==4 & DALDARA3 == 0 & Closeup, STOCK, IF(DALDARA==5 & DALDARA4 == 0 & Closeup, STOCK, IF(DALDARA==6 & DALDARA5 == 0 & Closeup, STOCK, IF(DALDARA==7 & DALDARA6 == 0 & Closeup, STOCK, IF(DALDARA==8 & DALDARA7 == 0 & Closeup, STOCK, IF(DALDARA==9 & DALDARA8 == 0 & Closeup, STOCK, IF(DALDARA==10 & DALDARA9 == 0 & Closeup, STOCK, IF(DALDARA==11 & DALDARA10 == 0 & Closeup, STOCK, IF(DALDARA==12 & DALDARA11 == 0 & Closeup, STOCK, IF(DALDARA==13 & DALDARA12 == 0 & Closeup, STOCK, IF(DALDARA==14 & DALDARA13 == 0 & Closeup, STOCK, IF(DALDARA==15 & DALDARA14 == 0 & Closeup, STOCK, IF(DALDARA==16 & DALDARA15 == 0 & Closeup, STOCK, IF(DALDARA==17 & DALDARA16 == 0 & Closeup, STOCK, IF(DALDARA==18 & DALDARA17 == 0 & Closeup, STOCK, IF(DALDARA==19 & DALDARA18 == 0 & Closeup, STOCK, IF(DALDARA==20 & DALDARA19 == 0 & Closeup, STOCK, IF(DALDARA==21 & DALDARA20 == 0 & Closeup, STOCK,Double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// This mirrors AA1 with CloseDn. Closeup uses >= and CloseDn uses <, so every bar with
			// a prior close gets exactly one of the pair, and AA1 and AA2 never both draw on one
			// bar.
			FormulaData AA2 = IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & DALDARA1 == 0 & CloseDn, STOCK, IF(DALDARA==3 & DALDARA2 == 0 & CloseDn, STOCK, IF(DALDARA==4 & DALDARA3 == 0 & CloseDn, STOCK, IF(DALDARA==5 & DALDARA4 == 0 & CloseDn, STOCK, IF(DALDARA==6 & DALDARA5 == 0 & CloseDn, STOCK, IF(DALDARA==7 & DALDARA6 == 0 & CloseDn, STOCK, IF(DALDARA==8 & DALDARA7 == 0 & CloseDn, STOCK, IF(DALDARA==9 & DALDARA8 == 0 & CloseDn, STOCK, IF(DALDARA==10 & DALDARA9 == 0 & CloseDn, STOCK, IF(DALDARA==11 & DALDARA10 == 0 & CloseDn, STOCK, IF(DALDARA==12 & DALDARA11 == 0 & CloseDn, STOCK, IF(DALDARA==13 & DALDARA12 == 0 & CloseDn, STOCK, IF(DALDARA==14 & DALDARA13 == 0 & CloseDn, STOCK, IF(DALDARA==15 & DALDARA14 == 0 & CloseDn, STOCK, IF(DALDARA==16 & DALDARA15 == 0 & CloseDn, STOCK, IF(DALDARA==17 & DALDARA16 == 0 & CloseDn, STOCK, IF(DALDARA==18 & DALDARA17 == 0 & CloseDn, STOCK, IF(DALDARA==19 & DALDARA18 == 0 & CloseDn, STOCK, IF(DALDARA==20 & DALDARA19 == 0 & CloseDn, STOCK, IF(DALDARA==21 & DALDARA20 == 0 & CloseDn, STOCK,Double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// This is the bullish counterpart of AA1. A flag equal to 1, or a Total that did not
			// fall (>=), is the exact complement of the AA1/AA2 test, so for DALDARA 1 to 21 each bar
			// falls in exactly one of AA1 to AA4.
			FormulaData AA3 = IF(DALDARA==1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & DALDARA1 == 1 & Closeup, STOCK, IF(DALDARA==3 & DALDARA2 == 1 & Closeup, STOCK, IF(DALDARA==4 & DALDARA3 == 1 & Closeup, STOCK, IF(DALDARA==5 & DALDARA4 == 1 & Closeup, STOCK, IF(DALDARA==6 & DALDARA5 == 1 & Closeup, STOCK, IF(DALDARA==7 & DALDARA6 == 1 & Closeup, STOCK, IF(DALDARA==8 & DALDARA7 == 1 & Closeup, STOCK, IF(DALDARA==9 & DALDARA8 == 1 & Closeup, STOCK, IF(DALDARA==10 & DALDARA9 == 1 & Closeup, STOCK, IF(DALDARA==11 & DALDARA10 == 1 & Closeup, STOCK, IF(DALDARA==12 & DALDARA11 == 1 & Closeup, STOCK, IF(DALDARA==13 & DALDARA12 == 1 & Closeup, STOCK, IF(DALDARA==14 & DALDARA13 == 1 & Closeup, STOCK, IF(DALDARA==15 & DALDARA14 == 1 & Closeup, STOCK, IF(DALDARA==16 & DALDARA15 == 1 & Closeup, STOCK, IF(DALDARA==17 & DALDARA16 == 1 & Closeup, STOCK, IF(DALDARA==18 & DALDARA17 == 1 & Closeup, STOCK, IF(DALDARA==19 & DALDARA18 == 1 & Closeup, STOCK, IF(DALDARA==20 & DALDARA19 == 1 & Closeup, STOCK, IF(DALDARA==21 & DALDARA20 == 1 & Closeup, STOCK,Double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & DALDARA1 == 1 & CloseDn, STOCK, IF(DALDARA==3 & DALDARA2 == 1 & CloseDn, STOCK, IF(DALDARA==4 & DALDARA3 == 1 & CloseDn, STOCK, IF(DALDARA==5 & DALDARA4 == 1 & CloseDn, STOCK, IF(DALDARA==6 & DALDARA5 == 1 & CloseDn, STOCK, IF(DALDARA==7 & DALDARA6 == 1 & CloseDn, STOCK, IF(DALDARA==8 & DALDARA7 == 1 & CloseDn, STOCK, IF(DALDARA==9 & DALDARA8 == 1 & CloseDn, STOCK, IF(DALDARA==10 & DALDARA9 == 1 & CloseDn, STOCK, IF(DALDARA==11 & DALDARA10 == 1 & CloseDn, STOCK, IF(DALDARA==12 & DALDARA11 == 1 & CloseDn, STOCK, IF(DALDARA==13 & DALDARA12 == 1 & CloseDn, STOCK, IF(DALDARA==14 & DALDARA13 == 1 & CloseDn, STOCK, IF(DALDARA==15 & DALDARA14 == 1 & CloseDn, STOCK, IF(DALDARA==16 & DALDARA15 == 1 & CloseDn, STOCK, IF(DALDARA==17 & DALDARA16 == 1 & CloseDn, STOCK, IF(DALDARA==18 & DALDARA17 == 1 & CloseDn, STOCK, IF(DALDARA==19 & DALDARA18 == 1 & CloseDn, STOCK, IF(DALDARA==20 & DALDARA19 == 1 & CloseDn, STOCK, IF(DALDARA==21 & DALDARA20 == 1 & CloseDn, STOCK,Double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours dots by where the close sits relative to the DD/DD1 band. A close
			// exactly on PLmn, below PLmx, is gold. With PLmn 10 and PLmx 12, a close of 10 draws
			// gold, while a close of 12 draws blue.
			FormulaData AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup, STOCK,Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK,Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK,Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK,Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK,Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK,Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three zones to the Tenkan/Kijun band. When Tenkan equals
			// Kijun, MnTK equals MxTK, so the gold zone can never match. DALDARA 0 matches no rule at
			// all, and then no dots are drawn.
			FormulaData AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup, STOCK,Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK,Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK,Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK,Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK,Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK,Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			
			SETTEXTVISIBLE(AA1, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA2, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA3, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA4, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA5, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA6, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA7, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA8, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA9, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA10, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA11, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA12, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA13, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA14, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA15, false); //PlotAdjustment//
			SETTEXTVISIBLE(AA16, false); //PlotAdjustment//
			


          // Only the lines in this array reach the chart. Total, the A flags, the Butterworth
          // lines and the min/max helpers feed the dot rules but are never drawn themselves.
          return new FormulaPackage(new FormulaData[]            
		  {MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,iA1,iB1,sA1,sB1,tk1,tk2, 
		   DD, DD1, WD, Uptrend, Dntrend,
		  AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},""); 
		}
	
	
	public override string LongName
        {
            get
            {
                return @"Clouds";
            }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }
	
	}
}
