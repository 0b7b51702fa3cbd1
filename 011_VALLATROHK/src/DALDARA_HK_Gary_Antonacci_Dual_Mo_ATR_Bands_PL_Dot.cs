/*
 * Draws a chart overlay of ATR-scaled bands around a smoothed typical-price base, plus short and
 * medium lagged averages, and recolors price bars in one of five modes picked by DALDARA. Run
 * builds every series in one pass: first the bands and their fills, then the DD/DD1/WD averages,
 * then the N-bar comparison of three external symbols' closes, and last the AA bar series. Each AA
 * series holds STOCK only on bars whose condition matches and NaN elsewhere, so only matching bars
 * take that row's colors. Only the series passed to FormulaPackage are output; the rest are
 * intermediate inputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Gary_Antonacci_Dual_Mo_ATR_Bands_PL_Dot : FormulaBase{

		/// <summary>
		/// Named the same as the numeric parameters registered in the constructor: BBN is the
		/// typical-price average length, N is the return lookback, and DALDARA selects the
		/// bar-coloring mode.
		/// </summary>
		public double BBN, N, DALDARA;
		
		/// <summary>
		/// Ticker symbols whose closes are compared in modes 1 to 3, matching the Symbol-type
		/// parameters of the same names.
		/// </summary>
		public string AGG = "", VEU = "", SPY = "";
		
		/// <summary>
		/// Defaults are BBN 60, N 40 and DALDARA 1, with symbols AGG, VEU and SPY. DALDARA's range
		/// of 0 to 5 lets 0 through, and with 0 no AA condition matches, so no bars are recolored.
		/// </summary>
		public DALDARA_HK_Gary_Antonacci_Dual_Mo_ATR_Bands_PL_Dot() : base() {
			AddParam("BBN", "60", "0", "100", "");
			AddParam("N", "40", "0", "100", "");
			AddParam("AGG", "AGG", "", "", "", FormulaParamType.Symbol);
			AddParam("VEU", "VEU", "", "", "", FormulaParamType.Symbol);
			AddParam("SPY", "SPY", "", "", "", FormulaParamType.Symbol);
			AddParam("DALDARA", "1", "0", "5", "");
		}

		/// <summary>
		/// DataProvider must be set first, because H, L, C, CLOSE, STOCK and the indicator helpers
		/// used below read from it.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP) {
	        	DataProvider = DP;
			
			// formulas
			FormulaData Mid = REF(MA((H + L + C) / 3, BBN), 1);	
			Mid.Name = "MID"; Mid.SetAttrs("Width3,ColorBlue");
	
      			// Base smooths Mid again over a fixed 60 bars, not BBN, so the band center lags by
      			// both averages plus the one-bar shift.
      			FormulaData Base = MA(Mid, 60);	
			Base.Name = "Base";	
	
			FormulaData A = 1*ATR(10);					
			A.Name = "A";	
	
			// TR is the 60-bar average of the 10-bar ATR and sets the width of every band below.
			FormulaData TR = MA(A, 60);					
			TR.Name = "TR";	
	
			// The upper and lower band sets use the same four multipliers around Base. For
			// example, with Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7,
			// and LB1 to LB4 are 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4= Base + (6.85 * TR);		
			UB4.Name = "UB4";	 	UB4.SetAttrs("width2,colorGray");	SETTEXTVISIBLE(UB4, false);						
	
	
			FormulaData UB3= Base + (4.25 * TR);		
			UB3.Name = "UB3";	 	UB3.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(UB3, false);			
	
			FormulaData UB2 = Base + (2.618 * TR);		
			UB2.Name = "UB2";	UB2.SetAttrs("width2,ColorGray");	SETTEXTVISIBLE(UB2, false);					
	
			FormulaData UB1 = Base + (1.618 * TR);		
			UB1.Name = "UB1";	UB1.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(UB1, false);				
	
			// Cen is a separate copy of Base, so its name and attributes can be set without
			// changing Base.
			FormulaData Cen = Base.Clone();	
			Cen.Name = "Cen";	Cen.SetAttrs("Width3,ColorBlue");	SETTEXTVISIBLE(Cen, false);				
	
			FormulaData LB1 = Base - (1.618 * TR);		
			LB1.Name = "LB1";	LB1.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(LB1, false);					
	
			FormulaData LB2= Base - (2.618 * TR);	  		
			LB2.Name = "LB2";	LB2.SetAttrs("width2,ColorGray");	SETTEXTVISIBLE(LB2, false);		
	
			FormulaData LB3= Base - (4.25 * TR);		
			LB3.Name = "LB3";	LB3.SetAttrs("width2,ColorOrange");	SETTEXTVISIBLE(LB3, false);						
	
			FormulaData LB4= Base - (6.85 * TR);		
			LB4.Name = "LB4";	LB4.SetAttrs("width2,ColorGray");	SETTEXTVISIBLE(LB4, false);					
	
	
			// Each fill covers the area between two adjacent bands, and each upper fill has a
			// lower counterpart at the same distance from Cen. Upper fills use one brush family
			// and lower fills use another.
			FormulaData BRD = FILLRGN(1, UB4, UB3);		
			BRD.SetAttrs("ExtendLR,Brush#407FFF00");
	
			FormulaData BRD1 = FILLRGN(1, LB3, LB4);
			BRD1.SetAttrs("ExtendLR,Brush#40FF0000");	
	
	
			FormulaData BRD2 = FILLRGN(1, UB3, UB2);					
			BRD2.SetAttrs("ExtendLR,Brush#107FFF00");
	
			FormulaData BRD3 = FILLRGN(1, LB2, LB3);		
			BRD3.SetAttrs("ExtendLR,Brush#10FF0000");
	
	
			FormulaData BRD4 = FILLRGN(1, UB2, UB1);		
			BRD4.SetAttrs("ExtendLR,Brush#407FFF00");
				
			FormulaData BRD5 = FILLRGN(1, LB1, LB2);		
			BRD5.SetAttrs("ExtendLR,Brush#40FF0000");
	
	
			FormulaData BRD6 = FILLRGN(1, UB1, Cen);		
			BRD6.SetAttrs("ExtendLR,Brush#107FFF00");
	
			FormulaData BRD7 = FILLRGN(1, Cen, LB1);		
			BRD7.SetAttrs("ExtendLR,Brush#10FF0000");
	
			// DD is a 3-bar typical-price average shifted back one bar, and DD1 is that same value
			// one bar earlier again.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);	
			DD.Name = "DD";	DD.SetAttrs	("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);	
			DD1.Name = "DD1";	DD1.SetAttrs	("Width2,ColorDarkGreen");

			// WD uses the same typical price over 15 bars, also lagged one bar. It is the only
			// threshold in mode 5.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);		
			WD.Name = "WD";		WD.SetAttrs	("Width3,ColorRed");	
	
			// PLmx and PLmn put DD and DD1 in order so mode 4 can test the close against the band
			// between them.
			FormulaData PLmx = MAX(DD, DD1);	
			PLmx.Name = "PLmx";	
	
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
	
			SETTEXTVISIBLE(DD, false);		SETTEXTVISIBLE(DD1, false);		SETTEXTVISIBLE(WD, false);	
	
			// When DD equals DD1, neither condition holds, so that bar gets no fill between the
			// two lines.
			FormulaData BRDXmx = FILLRGN((DD > DD1), DD, DD1);			
			BRDXmx.SetAttrs("Brush#5000FF00");
	
			FormulaData BRDXmn = FILLRGN((DD < DD1), DD, DD1);	
			BRDXmn.SetAttrs("Brush#80008000");
	
			// FML loads the close series of another symbol, so these three series come from the
			// symbols set in the parameters, not from the charted instrument.
			FormulaData SCA1 = FML(AGG, "C");	
			SCA1.Name = "SCA1";	
	
			FormulaData SCA2 = FML(VEU, "C");	
			SCA2.Name = "SCA2";	
	
			FormulaData SCA3 = FML(SPY, "C");	
			SCA3.Name = "SCA3";	
	
			// Each symbol's close is measured by RORPCT over the same N bars, so A1 to A3 can be
			// compared with each other directly.
			FormulaData A1 = RORPCT(SCA1, N);	
			A1.Name = "A1";	
			
			FormulaData A2 = RORPCT(SCA2, N);	
			A2.Name = "A2";		
	
			FormulaData A3 = RORPCT(SCA3, N);	
			A3.Name = "A3";	
	
			// Strict greater-than means a tie for the top leaves every Sys at 0. For example, A1
			// 5, A2 3 and A3 5 give 0 for all three, so mode 1 draws black bars.
			FormulaData Sys1 = IF(A1 > MAX(A2, A3), 1, 0);	
			Sys1.Name = "Sys1";
			Sys1.SetAttrs("Width2,ColorRED");
	
			FormulaData Sys2 = IF(A2 > MAX(A1, A3), 1, 0);	
			Sys2.Name = "Sys2";
			Sys2.SetAttrs("Width2,ColorBlue");
	
			FormulaData Sys3 = IF(A3 > MAX(A1, A2), 1, 0);	
			Sys3.Name = "Sys3";
			Sys3.SetAttrs("Width2,ColorGreen");
	
			// Closeup and CloseDn are exact complements, so each mode's rows split every bar into
			// hollow or filled.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);	
			Closeup.Name = "Closeup";
	
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);	
			CloseDn.Name = "CloseDn";
	
			// Exactly one of the first four rows matches a bar when DALDARA is 1: Sys1 decides the
			// color set and Closeup/CloseDn decide hollow (white brush) or filled. A flat close
			// counts as up because Closeup uses >=.
			FormulaData AA1 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, NaN);
			AA1.Name = "AA1";	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	
			FormulaData AA2 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, NaN);
			AA2.Name = "AA2";	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	
			FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, NaN);
			AA3.Name = "AA3";	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
	
			FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, NaN);
			AA4.Name = "AA4";	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
	
			// Modes 2 and 3 repeat mode 1's four-way split, using Sys2 or Sys3 in place of Sys1.
			FormulaData AA5 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, NaN);
			AA5.Name = "AA5";	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
			FormulaData AA6 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, NaN);
			AA6.Name = "AA6";	AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	
			FormulaData AA7 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, NaN);
			AA7.Name = "AA7";	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
	
			FormulaData AA8 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, NaN);
			AA8.Name = "AA8";	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
	
			FormulaData AA9 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, NaN);
			AA9.Name = "AA9";	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
	
			FormulaData AA10 = IF(DALDARA == 3 & Sys3 ==1  & CloseDn, STOCK, NaN);
			AA10.Name = "AA10";	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
	
			FormulaData AA11 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, NaN);
			AA11.Name = "AA11";	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
	
			FormulaData AA12 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, NaN);
			AA12.Name = "AA12";	AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
	
			// In mode 4, for example, DD 101 and DD1 99 give PLmx 101 and PLmn 99. A close of 98.5
			// is dark red, 100 is gold and 101 is blue.
			FormulaData AA13 = IF(DALDARA == 4 & CLOSE < PLmn & Closeup, STOCK, NaN);
			AA13.Name = "AA13";	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	
			FormulaData AA14 = IF(DALDARA == 4 & CLOSE < PLmn & CloseDn, STOCK, NaN);
			AA14.Name = "AA14";	AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	
			FormulaData AA15 = IF(DALDARA == 4 & CLOSE >= PLmx & Closeup, STOCK, NaN);
			AA15.Name = "AA15";	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	
			FormulaData AA16 = IF(DALDARA == 4 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
			AA16.Name = "AA16";	AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	
			// A close exactly on PLmn, below PLmx, is gold, while a close equal to PLmx goes to the
			// blue rows.
			FormulaData AA17 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
			AA17.Name = "AA17";	AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	
			FormulaData AA18 = IF(DALDARA == 4 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
			AA18.Name = "AA18";	AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	
			// Mode 5 splits bars at WD alone, and a close equal to WD counts as blue.
			FormulaData AA19 = IF(DALDARA == 5 & CLOSE < WD & Closeup, STOCK, NaN);
			AA19.Name = "AA19";	AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	
			FormulaData AA20 = IF(DALDARA == 5 & CLOSE < WD & CloseDn, STOCK, NaN);
			AA20.Name = "AA20";	AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	
			FormulaData AA21 = IF(DALDARA == 5 & CLOSE >= WD & Closeup, STOCK, NaN);
			AA21.Name = "AA21";	AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA22 = IF(DALDARA == 5 & CLOSE >= WD & CloseDn, STOCK, NaN);
			AA22.Name = "AA22";	AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	
			// Value labels for every AA series are turned off.
			SETTEXTVISIBLE(AA1, false);		SETTEXTVISIBLE(AA2, false);		SETTEXTVISIBLE(AA3, false);		SETTEXTVISIBLE(AA4, false);				
			SETTEXTVISIBLE(AA5, false);		SETTEXTVISIBLE(AA6, false);		SETTEXTVISIBLE(AA7, false);		SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);		SETTEXTVISIBLE(AA10, false);		SETTEXTVISIBLE(AA11, false);		SETTEXTVISIBLE(AA12, false);		
			SETTEXTVISIBLE(AA13, false);		SETTEXTVISIBLE(AA14, false);		SETTEXTVISIBLE(AA15, false);		SETTEXTVISIBLE(AA16, false);
			SETTEXTVISIBLE(AA17, false);		SETTEXTVISIBLE(AA18, false);		SETTEXTVISIBLE(AA19, false);		SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA21, false);		SETTEXTVISIBLE(AA22, false);	
			
			// The series order here is the output order. Mid, Base, PLmx, PLmn, the
			// external-symbol series and the Sys flags are left out, so they are used only in
			// calculation.
			return new FormulaPackage(new[] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, BRD, BRD1, BRD2, BRD3, BRD4, BRD5, BRD6, BRD7, 
							DD, DD1, WD, BRDXmx, BRDXmn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, 
							AA16, AA17, AA18, AA19, AA20, AA21, AA22}, "");        
		}

		/// <summary>
		/// Display name shown for this formula, with an empty description.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
	    }
	}
