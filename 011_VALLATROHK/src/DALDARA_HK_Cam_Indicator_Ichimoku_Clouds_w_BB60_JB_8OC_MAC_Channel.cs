/*
 * Builds a chart overlay that combines a channel around a shifted typical-price average, the
 * Ichimoku lines with shaded clouds, open and close moving averages with a shaded gap, and price
 * bars repainted by one of three rule sets. The constructor registers eight numeric parameters
 * whose names match the public fields, and Run reads those fields. Run derives every series from
 * the price data in one pass, shades regions with FILLRGN, hides value text with SETTEXTVISIBLE,
 * and returns the plotted series in one FormulaPackage. The DALDARA field picks which repaint
 * rules can fire.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider ;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Cam_Indicator_Ichimoku_Clouds_w_BB60_JB_8OC_MAC_Channel : FormulaBase
	{
		/// <summary>
		/// Run reads these fields but nothing in this class writes them; each name matches a
		/// parameter registered in the constructor.
		/// </summary>
		public double TENKANPERIOD , KIJUNPERIOD, CHIKOU_PLT, BBN, P1, P2, DALDARA, N;
		public DALDARA_HK_Cam_Indicator_Ichimoku_Clouds_w_BB60_JB_8OC_MAC_Channel()
		{
			AddParam ("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Numeric);
			AddParam ("KijunPeriod", "26", "0", "200", "", FormulaParamType.Numeric);
			AddParam ("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Numeric);
			AddParam ("BBN", "60", "20", "100", "", FormulaParamType.Numeric);
			AddParam ("P1", "1", ".8", "2", "", FormulaParamType.Numeric);
			AddParam ("P2", "2", "1.8", "3", "", FormulaParamType.Numeric);
			AddParam ("DALDARA", "1", "0", "3", "", FormulaParamType.Numeric);
			AddParam ("N", "8", "0", "100", "", FormulaParamType.Numeric);
		}

		/// <summary>
		/// All series are rebuilt on each call, and no field is written, so nothing carries over
		/// between calls.
		/// </summary>
		public override  FormulaPackage Run( IDataProvider DP)
		{
			// you must set DataProvider for run local fml.
			this.DataProvider = DP;

			// MID is the BBN-bar average of the typical price (H+L+C)/3, passed through REF with
			// 1, while the band width uses STDP of CLOSE, not of the typical price. Example: MID
			// 100, STDP 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
			FormulaData MID = REF(MA((H + L + C)/3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE (MID, false);  
			SETTEXTVISIBLE(HL, false);  
			SETTEXTVISIBLE(LL, false);  
			SETTEXTVISIBLE(HL2, false);  
			SETTEXTVISIBLE(LL2, false);  

			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// windows; a 9-bar high of 110 and low of 100 give a Tenkan of 105.
			FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2);
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2);
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// With CHIKOU_PLT at 0 the series is NaN on every bar, so it is still returned but
			// draws nothing; otherwise it is C passed to REF with the negated Kijun period.
			FormulaData Chikou = IF(CHIKOU_PLT==0 , double.NaN, REF(C, -1 * KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK bound the Tenkan/Kijun pair; the BC and BR fills and the mode 3 bar
			// rules compare against them.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK"; 

			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK"; 

			FormulaData BLTK = Tenkan >= Kijun ;
			BLTK.Name = "BLTK";

			FormulaData BRTK = Tenkan < Kijun ;
			BRTK.Name = "BRTK";

			FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// SenkouB takes its midpoint over twice the Kijun window, 52 bars at a Kijun period of
			// 26, then goes through REF with the same Kijun period as SenkouA.
			FormulaData SenkouB = REF((HHV(H, (2*KIJUNPERIOD)) + LLV(L, (2*KIJUNPERIOD)))/2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(SenkouA, SenkouB); 
			MnSAB.Name = "MnSAB"; 

			FormulaData MxSAB = MAX(SenkouA, SenkouB); 
			MxSAB.Name = "MxSAB"; 

			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB"; 

			FormulaData BRSAB = SenkouA < SenkouB ;
			BRSAB.Name = "BRSAB"; 

			// BC shades only when the lower of Tenkan and Kijun is above the higher Senkou line,
			// and BR only when the higher is below the lower Senkou line; while the pair overlaps
			// the cloud neither fills.
			FormulaData BC = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			BC.SetAttrs ("Brush#307FFF00"); 

			FormulaData BR = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			BR.SetAttrs ("Brush#30F4A460"); 

			// Each fill pair here splits on which line is higher, so bars where the two lines are
			// equal get neither fill.
			FormulaData BL = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); 
			BL.SetAttrs ("Brush#300000FF"); 

			FormulaData BCL = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); 
			BCL.SetAttrs ("Brush#30FF0000"); 

			FormulaData BTKL = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); 
			BTKL.SetAttrs ("Brush#3500FFFF"); 

			FormulaData BCTKL = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); 
			BCTKL.SetAttrs ("Brush#30FF00FF"); 

			SETTEXTVISIBLE(Tenkan, false) ; 
			SETTEXTVISIBLE(Kijun, false) ; 
			SETTEXTVISIBLE(Chikou, false) ; 
			SETTEXTVISIBLE(SenkouA, false) ; 
			SETTEXTVISIBLE(SenkouB, false) ; 

			// DDm is the three-bar typical-price average after REF 1, and DD1 applies REF 1 to it
			// again; PLmx and PLmn take the larger and smaller of the two on each bar.
			FormulaData DDm = REF(MA((H + L + C)/3, 3), 1);
			DDm.Name = "DD";
			DDm.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DDm, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");


			FormulaData WD = REF(MA((H + L + C)/3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DDm, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DDm, DD1);
			PLmn.Name = "PLmn";
			// M8A shades when the N-bar close average is above the open average and M8B when it is
			// below; equal averages leave no shade.
			FormulaData M8O = MA(OPEN, N);
			M8O.Name = "M8O";
			M8O.SetAttrs("Width2,ColorRed");
			FormulaData M8C = MA(CLOSE, N);
			M8C.Name = "M8C";
			M8C.SetAttrs("Width2,ColorGreen");		
			FormulaData M8A = FILLRGN((M8O < M8C), M8C, M8O);
			M8A.SetAttrs ("Brush#70008000"); 
			FormulaData M8B = FILLRGN((M8O > M8C), M8O, M8C);
			M8B.SetAttrs ("Brush#70800000"); 
			SETTEXTVISIBLE(M8O, false);
			SETTEXTVISIBLE(M8C, false);
			FormulaData MAH = MA(H, 10);
			MAH.Name = "MAH";
			MAH.SetAttrs("Width2,ColorGreen");		
			FormulaData MAL = MA(L, 8);
			MAL.Name = "MAL";
			MAL.SetAttrs("Width2,ColorRed");	
			SETTEXTVISIBLE(MAH, false);
			SETTEXTVISIBLE(MAL, false);
			// AC is ADX over ten bars, and B is the MACD line read through FML from a
			// MACD(12,26,9) formula on the provider passed to Run.
			FormulaData AC = ADX(HIGH, LOW, CLOSE, 10);
			AC.Name = "AC";
			FormulaData B = FML(DP,"MACD(12,26,9)[MACD]");
			B.Name = "B";
			// The four CAM states compare AC and B with their REF 1 values. When AC equals its REF
			// value, CAM_UP and CAM_CT can both be 1 on a rising B, and CAM_PB and CAM_DN both on
			// a falling B; when B equals its REF value none is 1.
			FormulaData CAM_UP = IF(AC>=REF(AC,1) & B>REF(B,1) , 1,NaN);
			CAM_UP.Name = "CAM_UP";
			CAM_UP.SetAttrs("Width2,ColorGreen");
			FormulaData CAM_PB = IF(AC<=REF(AC,1) & B<REF(B,1) , 1,NaN);
			CAM_PB.Name = "CAM_PB";
			CAM_PB.SetAttrs("Width2,ColorYellow");
			FormulaData CAM_DN = IF(AC>=REF(AC,1) & B<REF(B,1) , 1,NaN);
			CAM_DN.Name = "CAM_DN";
			CAM_DN.SetAttrs("Width2,ColorRed");
			FormulaData CAM_CT = IF(AC<=REF(AC,1) & B>REF(B,1) , 1,NaN);
			CAM_CT.Name = "CAM_CT";
			CAM_CT.SetAttrs("Width2,ColorBlue");

			// Closeup and CloseDn are complements wherever the comparison is defined, so within
			// each up/down pair of AA rules at most one paints a bar; up-close bars get a white
			// brush, down-close bars a brush in the outline colour.
			FormulaData Closeup = C>=REF(C,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = C<REF(C,1);
			CloseDn.Name = "CloseDn";
		
			// AA1 to AA8 paint bars only when DALDARA is 1, and AA9 to AA20 only when DALDARA is 2 or 3,
			// so any other DALDARA value paints no bars.
			FormulaData AA1 = IF ( DALDARA ==1 & CAM_DN == 1 & Closeup , STOCK, NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


			FormulaData AA2 = IF ( DALDARA ==1 & CAM_DN == 1 & CloseDn , STOCK, NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


			FormulaData AA3 = IF ( DALDARA ==1 & CAM_UP == 1 & Closeup , STOCK, NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

	
			FormulaData AA4 = IF ( DALDARA ==1 & CAM_UP == 1 & CloseDn , STOCK, NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

			FormulaData AA5 = IF ( DALDARA ==1 & CAM_PB == 1 & Closeup , STOCK, NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA6 = IF ( DALDARA ==1 & CAM_PB == 1 & CloseDn , STOCK, NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA7 = IF ( DALDARA ==1 & CAM_CT == 1 & Closeup , STOCK, NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF ( DALDARA ==1 & CAM_CT == 1 & CloseDn , STOCK, NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 2 classes the close against PLmn and PLmx: with PLmn 100 and PLmx 102, a close
			// of 99 is red (AA9, AA10), 100 or 101 is gold (AA13, AA14), and 102 or more is blue
			// (AA11, AA12).
			FormulaData AA9 = IF ( DALDARA ==2 & CLOSE < PLmn & Closeup , STOCK, NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA10 = IF ( DALDARA ==2 & CLOSE < PLmn & CloseDn , STOCK, NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	
			FormulaData AA11 = IF ( DALDARA ==2 & CLOSE >= PLmx & Closeup , STOCK, NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA12 = IF ( DALDARA ==2 & CLOSE >= PLmx & CloseDn , STOCK, NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on PLmn, below PLmx, is gold in mode 2; the same rule appears at
			// MnTK in mode 3.
			FormulaData AA13 = IF ( DALDARA ==2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA14 = IF ( DALDARA ==2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 3 uses the same red, gold and blue split with MnTK and MxTK in place of PLmn
			// and PLmx.
			FormulaData AA15 = IF ( DALDARA ==3 & CLOSE < MnTK & Closeup , STOCK, NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA16 = IF ( DALDARA ==3 & CLOSE < MnTK & CloseDn , STOCK, NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA17 = IF ( DALDARA ==3 & CLOSE >= MxTK & Closeup , STOCK, NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA18 = IF ( DALDARA ==3 & CLOSE >= MxTK & CloseDn , STOCK, NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA19 = IF ( DALDARA ==3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA20 = IF ( DALDARA ==3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
		
			// Only the listed series go into the package; AC, B, the CAM states, PLmx and PLmn
			// feed the bar rules but are not included.
			return new FormulaPackage ( 
				   MID, HL, LL, HL2, LL2, 
				   Tenkan, Kijun, Chikou, SenkouA, SenkouB,
				   BC,  BR,  BL,  BCL, BTKL, BCTKL,
					M8O, M8C, M8A, M8B,  
					MAH, MAL, 
					AA1, AA2, AA3, AA4, AA5, 
					AA6, AA7, AA8, AA9, AA10, 
					AA11, AA12,AA13, AA14, AA15, 
					AA16, AA17,AA18, AA19,AA20, 
					"" 
				     );
		}

		#region Description
		
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}

		/// <summary>
		/// Returns fixed background text about the Ichimoku method; it does not depend on any
		/// parameter.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
			}
		}
		#endregion
	}   
}
