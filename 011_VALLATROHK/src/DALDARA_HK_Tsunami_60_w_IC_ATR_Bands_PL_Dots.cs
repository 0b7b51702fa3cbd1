/*
 * Builds a price-chart overlay with nine volatility bands around a smoothed typical-price centre,
 * Ichimoku-style lines with shaded regions, short and fifteen-bar smoothed typical-price lines,
 * and recoloured price bars. Run gets the bars from the data provider and derives every series
 * from them and from the public parameter fields. It returns the plotted series in one package.
 * The DALDARA field picks which of three rules colours the bars, and any other value colours none.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK {
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_Tsunami_60_w_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		public double BBN;
		
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		
		public double DALDARA;
	
		/// <summary>
		/// Registers the five tunable inputs. DALDARA's strings span 0 to 3, which covers modes 1
		/// to 3 tested in Run plus 0, for which no bar rule matches.
		/// </summary>
		public DALDARA_HK_Tsunami_60_w_IC_ATR_Bands_PL_Dots()
		{

AddParam("BBN", "60", "10", "100", "", FormulaParamType.General);
AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.General);
AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.General);
AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.General);
AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.General);

		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series is built, because every series below is drawn from the bars
			// this provider supplies.
			DataProvider = DP;

			
			var Cond1 = FML("PercentBChg(60,2)") >= 0.4; Cond1.Name = "Cond1";
			var Cond2 = FML("PercentB(60,2)") >= 0.4; Cond2.Name = "Cond2";
			// Long holds when either the PercentB change or PercentB itself reaches 0.4. Cond2 and
			// Cond4 are the same expression.
			var Long = Cond1 | Cond2; Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
			
			var Cond3 = FML("PercentBChg(60,2)") <= -0.4; Cond3.Name = "Cond3";
			var Cond4 = FML("PercentB(60,2)") >= 0.4; Cond4.Name = "Cond4";
			var Cond5 = FML("PercentB(60,2)") <= 0.4; Cond5.Name = "Cond5";
			
			// & binds before |, so this is (Cond3 and Cond4) or Cond5. At PercentB exactly 0.4,
			// Cond2 and Cond5 both hold, so Long and Short are both true on that bar.
			var Short = Cond3 & Cond4 | Cond5; Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
			
			// The shift by one bar makes each bar's MID use an average that ends on the previous
			// bar, so the current bar's own prices do not move it.
			var MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			
			// Base and TR smooth over a fixed 60 bars whatever BBN is, so BBN changes only the
			// inner MID average.
			var Base = MA(MID, 60); Base.Name = "Base";
			var A    = 1*ATR(10); A.Name = "A";
			
			var TR  = MA(A, 60); TR.Name = "TR";
			           
			// Each band sits a fixed multiple of TR from Base. With Base 100 and TR 2, UB1 is
			// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. The lower bands mirror these, so LB1
			// is 96.764.
			var UB4  	= Base + 6.85 * TR;     UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
			           SETTEXTVISIBLE(UB4, false);
			           
			var UB3  	= Base + 4.250 * TR;    UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
			           SETTEXTVISIBLE(UB3, false);
			           
			var UB2  	= Base + 2.618 * TR;   UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
			           SETTEXTVISIBLE(UB2, false);
			           
			var UB1     = Base + 1.618 * TR;   UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
			           SETTEXTVISIBLE(UB1, false);
			           
			var Cen  	= Base.Clone();   Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");
			           SETTEXTVISIBLE(Cen, false);
			           
			var LB1     = Base - 1.618 * TR;   LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
			           SETTEXTVISIBLE(LB1, false);
			           
			var LB2  	= Base - 2.618 * TR;   LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
			           SETTEXTVISIBLE(LB2, false);
			           
			var LB3  	= Base - 4.250 * TR;   LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
			           SETTEXTVISIBLE(LB3, false);
			          
			var LB4  	= Base - 6.85 * TR;     LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
			           SETTEXTVISIBLE(LB4, false);
			           
			// Each line is the midpoint of the highest high and lowest low over its window. A
			// 9-bar high of 110 and low of 100 gives a Tenkan of 105.
			var Tenkan 	= (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			var Kijun  	= (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// Any nonzero CHIKOU_PLT shows the line, and 0 leaves it NaN so nothing plots. The
			// negative offset pairs each bar with the close KIJUNPERIOD bars away in the opposite
			// direction to the positive shifts used elsewhere.
			var Chikou  = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD));Chikou.Name = "Chikou";Chikou.SetAttrs("ColorBlack");
			var MnTK    = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
			var MxTK    = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
			var BLTK    = Tenkan >= Kijun; BLTK.Name = "BLTK";
			var BRTK    = Tenkan < Kijun; BRTK.Name = "BRTK";
			
			var Tenkan1 = (Tenkan + Kijun)/2; 
			// The window doubles KIJUNPERIOD, so the default of 26 gives 52 bars. Both Senkou
			// lines are then shifted by KIJUNPERIOD bars.
			var Kijun1  = (HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2;
			
			var SenkouA = REF(Tenkan1, KIJUNPERIOD); SenkouA.Name = "SenkouA" ; SenkouA.SetAttrs("colorBlue");
			var SenkouB	= REF(Kijun1, KIJUNPERIOD); SenkouB.Name = "SenkouB" ; SenkouB.SetAttrs("Colorred");
			var MnSAB    = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
			var MxSAB    = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
			var BLSAB    = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
			var BRSAB    = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
			
			
			// Green shades where the whole Tenkan–Kijun span lies above the Senkou span, and
			// orange where it lies wholly below. The other four fills colour each pair by which
			// line is higher.
			var Tkgreen = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); Tkgreen.SetAttrs("Brush#307FFF00");
			var Skorange= FILLRGN(MxTK < MnSAB, MxTK, MnSAB); Skorange.SetAttrs("Brush#30F4A460");
			var Sblue   = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); Sblue.SetAttrs("Brush#300000FF");
			var Sred    = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); Sred.SetAttrs("Brush#30FF0000");
			var Tcyan   = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Tcyan.SetAttrs("Brush#3500FFFF");
			var Tmagenta= FILLRGN(Kijun > Tenkan, Tenkan, Kijun); Tmagenta.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false);
			
			// DD is the previous bar's 3-bar average of typical price and DD1 is that value one
			// bar earlier. PLmx and PLmn bound the gap between them for the mode 2 tests.
			var __PL  	= (REF((MA((H+L+C)/3, 3)),1)) ; __PL.Name = "DD"; __PL.SetAttrs("Width2,ColorDarkGreen");
			var __PL_1	= REF(__PL,1); __PL_1.Name = "DD1"; __PL_1.SetAttrs("Width2,ColorDarkGreen");
			var _WPLT	= (REF((MA((H+L+C)/3, 15)),1)); _WPLT.Name = "WD"; _WPLT.SetAttrs("Width3,ColorRed");
			
			var __PLmx  = MAX(__PL, __PL_1); __PLmx.Name = "PLmx";
			var __PLmn  = MIN(__PL, __PL_1); __PLmn.Name = "PLmn";
			SETTEXTVISIBLE(__PL, false); SETTEXTVISIBLE(__PL_1, false); SETTEXTVISIBLE(_WPLT, false);
			var DDgreen = FILLRGN(__PL > __PL_1, __PL, __PL_1); DDgreen.SetAttrs("Brush#5000FF00");
			var DDteal = FILLRGN(__PL < __PL_1, __PL, __PL_1); DDteal.SetAttrs("Brush#80008000");
			// An unchanged close counts as up because of >=. That makes Closeup and CloseDn
			// complementary, so each colour rule splits into exactly one hollow and one filled
			// variant.
			var Closeup = (CLOSE >= REF(CLOSE,1)); Closeup.Name = "Closeup";
			var CloseDn = (CLOSE < REF(CLOSE,1)); CloseDn.Name = "CloseDn";
			
			// Long and Short are 0/1 series, so "Long < Short" holds only when Short is true and
			// Long is false. Closeup and CloseDn are complementary, so with DALDARA 1 every bar
			// matches exactly one of AA1 to AA4.
			var AA1 = IF(DALDARA==1 &  Long < Short & Closeup, STOCK , double.NaN); AA1.Name ="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA2 = IF( DALDARA == 1 & Long < Short & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA3 = IF(DALDARA == 1 & Long >= Short & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4 = IF(DALDARA == 1 & Long >= Short & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			// In mode 2 the tests are strict on the low side and inclusive on the high side. A
			// close exactly on PLmn, below PLmx, is gold.
			var AA5 = IF(DALDARA == 2 & CLOSE < __PLmn & Closeup , STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6 = IF(DALDARA == 2 & CLOSE < __PLmn & CloseDn , STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7 = IF(DALDARA == 2 & CLOSE >= __PLmx & Closeup, STOCK , double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF(DALDARA == 2 & CLOSE >= __PLmx & CloseDn , STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9 = IF(DALDARA == 2 & CLOSE >= __PLmn & CLOSE < __PLmx & Closeup, STOCK , double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF(DALDARA == 2 & CLOSE >= __PLmn & CLOSE < __PLmx & CloseDn, STOCK , double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Mode 3 applies the mode 2 layout to the Tenkan–Kijun span. When Tenkan equals Kijun,
			// MnTK equals MxTK, so no close can be gold and each bar is red or blue.
			var AA11 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Hides the text values of the sixteen bar series.
			SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); 
			SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); 
   
		// This array sets which series are plotted. Long, Short, MID, Base, A, TR and the min/max
		// helpers are left out and serve only as inputs.
		return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1, Cen, LB1,LB2,LB3,LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Tkgreen, Skorange, Sblue, Sred, Tcyan, Tmagenta, __PL,__PL_1,_WPLT,DDgreen,DDteal,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 }, "");
		}
		
		/// <summary>
		/// Name shown for the formula. Description is empty.
		/// </summary>
		public override string LongName {
			get {
				return "Bands";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
		
  }
}
