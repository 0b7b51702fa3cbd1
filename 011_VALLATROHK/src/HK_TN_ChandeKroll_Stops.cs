/*
 * Scores how two groups of four exponential averages of the open-close midpoint are ordered, then
 * uses the sign of the short-group score to choose between two stop lines offset by one ATR.
 * Periods N1–N4 drive the D averages and N5–N8 drive the W averages. Each group's exact strict
 * ordering is matched against fixed patterns, and for the same pattern the W score is ten times
 * the D score. The stop lines come from rolling lowest highs and highest lows. Run returns the two
 * chosen stops and two shaded fills between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_TN_ChandeKroll_Stops : FormulaBase
	{
		/// <summary>
		/// N1–N4 are the EMA periods of the D averages and N5–N8 those of the W averages; the
		/// constructor registers each one under the same name.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
	
		public HK_TN_ChandeKroll_Stops()
		{
			AddParam("N1","3","2","100","",FormulaParamType.INTEGER);
			AddParam("N2","6","4","125","",FormulaParamType.INTEGER);
			AddParam("N3","9","6","150","",FormulaParamType.INTEGER);
			AddParam("N4","12","8","175","",FormulaParamType.INTEGER);
			AddParam("N5","15","10","225","",FormulaParamType.INTEGER);
			AddParam("N6","30","12","275","",FormulaParamType.INTEGER);
			AddParam("N7","45","14","325","",FormulaParamType.INTEGER);
			AddParam("N8","60","16","375","",FormulaParamType.INTEGER);
		}

		override public FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
		
			// All eight averages smooth this one series, the midpoint of each bar's open and
			// close.
			FormulaData Price = (O + C) / 2;
			Price.Name = "Price";
		
			FormulaData D1 = EMA(Price,N1);
			D1.Name = "D1";
		
			FormulaData D2 = EMA(Price,N2);
			D2.Name = "D2";
		
			FormulaData D3 = EMA(Price,N3);
			D3.Name = "D3";
		
			FormulaData D4 = EMA(Price,N4);
			D4.Name = "D4";
		
			FormulaData W1 = EMA(Price,N5);
			W1.Name = "W1";
		
			FormulaData W2 = EMA(Price,N6);
			W2.Name = "W2";
		
			FormulaData W3 = EMA(Price,N7);
			W3.Name = "W3";
		
			FormulaData W4 = EMA(Price,N8);
			W4.Name = "W4";
		
		
			// Trend Following ranking
			FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4,5,0);
			DP5.Name = "DP5";
		
			// Each IF tests one strict ordering of the four D values and chains three comparisons
			// with &. Any tie fails every pattern, and two orderings can never hold together, so
			// on any bar at most one pattern is nonzero.
			FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3,4,0);
			DP4C1.Name = "DP4C1";
		
			FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4,4,0);
			DP4C2.Name = "DP4C2";
		
			FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4,4,0);
			DP4C3.Name = "DP4C3";
		
			// The three 4-point orderings exclude one another, so DP4 is either 4 or 0 and never 8
			// or 12.
			FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
			DP4.Name = "DP4";
		
			FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3,3,0);
			DP3.Name = "DP3";
		
			FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2,2,0);
			DP2C1.Name = "DP2C1";
		
			FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3,2,0);
			DP2C2.Name = "DP2C2";
		
			FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4,2,0);
			DP2C3.Name = "DP2C3";
		
			FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4,2,0);
			DP2C4.Name = "DP2C4";
		
			FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
			DP2.Name = "DP2";
		
			FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2,1,0);
			DP1C1.Name = "DP1C1";
		
			FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4,1,0);
			DP1C2.Name = "DP1C2";
		
			FormulaData DP1 = DP1C1 + DP1C2;
			DP1.Name = "DP1";
		
			// Each negative pattern is the exact reverse of the positive pattern of the same size;
			// for example DP5 is D1>D2>D3>D4 and DM5 is D4>D3>D2>D1.
			FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1,-5,0);
			DM5.Name = "DM5";
		
			FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1,-4,0);
			DM4C1.Name = "DM4C1";
		
			FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1,-4,0);
			DM4C2.Name = "DM4C2";
		
			FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2,-4,0);
			DM4C3.Name = "DM4C3";
		
			FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
			DM4.Name = "DM4";
		
			FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2,-3,0);
			DM3.Name = "DM3";
		
			FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1,-2,0);
			DM2C1.Name = "DM2C1";
		
			FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1,-2,0);
			DM2C2.Name = "DM2C2";
		
			FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2,-2,0);
			DM2C3.Name = "DM2C3";
		
			FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3,-2,0);
			DM2C4.Name = "DM2C4";
		
			FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
			DM2.Name = "DM2";
		
			FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1,-1,0);
			DM1C1.Name = "DM1C1";
		
			FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3,-1,0);
			DM1C2.Name = "DM1C2";
		
			FormulaData DM1 = DM1C1 + DM1C2;
			DM1.Name = "DM1";
		
			// The patterns cover 22 of the 24 orderings, so DRank is one value from -5 to 5. It is
			// 0 on ties and on the two unlisted orders D2>D4>D1>D3 and D3>D1>D4>D2.
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
			DRank.Name = "DRank";
		
		
			// The W patterns repeat the D orderings with scores scaled by ten, so WRank is a
			// multiple of 10 from -50 to 50.
			FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4,50,0);
			WP5.Name = "WP5";
		
			FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3,40,0);
			WP4C1.Name = "WP4C1";
		
			FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4,40,0);
			WP4C2.Name = "WP4C2";
		
			FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4,40,0);
			WP4C3.Name = "WP4C3";
		
			FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
			WP4.Name = "WP4";
		
			FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3,30,0);
			WP3.Name = "WP3";
		
			FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2,20,0);
			WP2C1.Name = "WP2C1";
		
			FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3,20,0);
			WP2C2.Name = "WP2C2";
		
			FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4,20,0);
			WP2C3.Name = "WP2C3";
		
			FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4,20,0);
			WP2C4.Name = "WP2C4";
		
			FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
			WP2.Name = "WP2";
		
			FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2,10,0);
			WP1C1.Name = "WP1C1";
		
			FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4,10,0);
			WP1C2.Name = "WP1C2";
		
			FormulaData WP1 = WP1C1 + WP1C2;
			WP1.Name = "WP1";
		
			FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1,-50,0);
			WM5.Name = "WM5";
		
			FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1,-40,0);
			WM4C1.Name = "WM4C1";
		
			FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1,-40,0);
			WM4C2.Name = "WM4C2";
		
			FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2,-40,0);
			WM4C3.Name = "WM4C3";
		
			FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
			WM4.Name = "WM4";
		
			FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2,-30,0);
			WM3.Name = "WM3";
		
			FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1,-20,0);
			WM2C1.Name = "WM2C1";
		
			FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1,-20,0);
			WM2C2.Name = "WM2C2";
		
			FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2,-20,0);
			WM2C3.Name = "WM2C3";
		
			FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3,-20,0);
			WM2C4.Name = "WM2C4";
		
			FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
			WM2.Name = "WM2";
		
			FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1,-10,0);
			WM1C1.Name = "WM1C1";
		
			FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3,-10,0);
			WM1C2.Name = "WM1C2";
		
			FormulaData WM1 = WM1C1 + WM1C2;
			WM1.Name = "WM1";
		
			FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
			WRank.Name = "WRank";
		
		
			// Because DRank lies from -5 to 5 and WRank is a multiple of 10, the two parts stay
			// apart inside TRank; for example DRank 4 and WRank -30 give -26.
			FormulaData TRank = DRank + WRank;
			TRank.Name = "TRank";
			TRank.SetAttrs("width2,ColorBlack");
		
		
			// LS1 is the lowest high of the last 10 bars plus one 10-bar ATR. For example, a
			// lowest high of 50 and an ATR of 2 give 52.
			FormulaData LS1 = LLV(HIGH, 10) + 1 * ATR(10);
			LS1.Name = "LS1";
		
			// CKL is the lowest LS1 over the last 9 bars, so it only rises after a low LS1 leaves
			// that window.
			FormulaData CKL = LLV(LS1, 9);
			CKL.Name = "CKL";
			CKL.SetAttrs("Width2,ColorGreen");
		
			// SS1 mirrors LS1: the highest low of the last 10 bars minus one 10-bar ATR.
			FormulaData SS1 = HHV(LOW, 10) - 1 * ATR(10);
			SS1.Name = "SS1";
		
			// CKS is the highest SS1 over the last 9 bars.
			FormulaData CKS = HHV(SS1, 9);
			CKS.Name = "CKS";
			CKS.SetAttrs("Width2,ColorRed");
		
			FormulaData MXS = MAX(CKL, CKS);
			MXS.Name = "MXS";
		
			FormulaData MNS = MIN(CKL, CKS);
			MNS.Name = "MNS";
		
			// TRank > WRank holds exactly when DRank > 0, so STP1 is CKL on bars where the D group
			// scores positive and CKS on all other bars.
			FormulaData STP1 = IF(TRank > WRank, CKL, CKS);
			STP1.Name = "STP1";
			STP1.SetAttrs("Width2,ColorRed");
		
			// TRank < WRank holds exactly when DRank < 0. When DRank is 0, STP1 and STP2 both take
			// CKS and coincide.
			FormulaData STP2 = IF(TRank < WRank, CKL, CKS);
			STP2.Name = "STP2";
			STP2.SetAttrs("Width2,ColorGreen");
		
			// The two fills have opposite strict conditions, so at most one is shaded on any bar,
			// and neither is shaded where STP1 equals STP2.
			FormulaData FillRegion_STP2_gt_STP1_STP2_STP1 = FILLRGN((STP2 > STP1), STP2, STP1);
			FillRegion_STP2_gt_STP1_STP2_STP1.SetAttrs("Brush#1500FF00");
		
			FormulaData FillRegion_STP2_lt_STP1_STP1_STP2 = FILLRGN((STP2 < STP1), STP1, STP2);
			FillRegion_STP2_lt_STP1_STP1_STP2.SetAttrs("Brush#15FF0000");
		
		
			// The package carries only the two stops and the two fills; none of the intermediate
			// series is returned.
			return new FormulaPackage(new FormulaData[] {
			STP1,
			STP2,
			FillRegion_STP2_gt_STP1_STP2_STP1,
			FillRegion_STP2_lt_STP1_STP1_STP2
			}, "" );
		}


		override public string LongName
		{
			get
			{
				return "Stops";
			}
		}

		override public string Description
		{
			get
			{ 
		 		return ""; 
		 	}
		}
	}
}
