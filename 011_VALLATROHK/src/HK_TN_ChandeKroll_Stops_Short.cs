/*
 * Builds a chart formula that scores the ordering of four short and four long exponential averages
 * of the open-close midpoint, builds two ATR-offset channel lines, and flags bars where the close
 * crosses below whichever line the short-term score selects. The constructor registers the eight
 * period fields as parameters. Run reads those fields and the price series from the provider it is
 * given, builds every series in one pass, and returns only the crossing series.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_TN_ChandeKroll_Stops_Short : FormulaBase
	{
		/// <summary>
		/// N1 to N4 are the periods of the short averages D1 to D4, and N5 to N8 the periods of the
		/// long averages W1 to W4; Run reads them directly.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		
		public HK_TN_ChandeKroll_Stops_Short()
		{
			// Each call registers one public field under its exact name as a Double parameter, so
			// a name here must match its field.
			AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
			AddParam("N2", "6", "4", "125", "", FormulaParamType.Double);
			AddParam("N3", "9", "6", "150", "", FormulaParamType.Double);
			AddParam("N4", "12", "8", "175", "", FormulaParamType.Double);
			AddParam("N5", "15", "10", "225", "", FormulaParamType.Double);
			AddParam("N6", "30", "12", "275", "", FormulaParamType.Double);
			AddParam("N7", "45", "14", "325", "", FormulaParamType.Double);
			AddParam("N8", "60", "16", "375", "", FormulaParamType.Double);
		}

		//=========================================================
		//|					MAIN FORMULA						|
		//=========================================================
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so O, C, HIGH, LOW and the indicator calls
			// below work on this provider's data.
			DataProvider = DP;
			
			// Midpoint of open and close, e.g. open 10 and close 12 give 11; every average is
			// taken of this series.
			FormulaData Price = (O + C) /2; 
			Price.Name = "Price";
			
			FormulaData D1 = EMA(Price, N1); 
			D1.Name = "D1";
			FormulaData D2 = EMA(Price, N2); 
			D2.Name = "D2";
			FormulaData D3 = EMA(Price, N3); 
			D3.Name = "D3";
			FormulaData D4 = EMA(Price, N4);
			D4.Name = "D4";
			FormulaData W1 = EMA(Price, N5); 
			W1.Name = "W1";
			FormulaData W2 = EMA(Price, N6); 
			W2.Name = "W2";
			FormulaData W3 = EMA(Price, N7); 
			W3.Name = "W3";
			FormulaData W4 = EMA(Price, N8);
			W4.Name = "W4";
			
			// Each IF tests one strict descending ordering of D1 to D4 and scores it from 5 (D1
			// largest down to D4) to 1. The orderings are distinct, so at most one fires per bar.
			FormulaData DP5 = IF(D1>D2 & D2>D3 & D3>D4, 5, 0); DP5.Name = "DP5";
			FormulaData DP4C1 = IF(D1>D2 & D2>D4 & D4>D3, 4, 0); DP4C1.Name = "DP4C1";
			FormulaData DP4C2 = IF(D1>D3 & D3>D2 & D2>D4, 4, 0); DP4C2.Name = "DP4C2";
			FormulaData DP4C3 = IF(D2>D1 & D1>D3 & D3>D4, 4, 0); DP4C3.Name = "DP4C3";
			FormulaData DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name = "DP4";
			FormulaData DP3 = IF(D2>D1 & D1>D4 & D4>D3, 3, 0); DP3.Name = "DP3";
			FormulaData DP2C1 = IF(D1>D3 & D3>D4 & D4>D2, 2, 0); DP2C1.Name = "DP2C1";
			FormulaData DP2C2 = IF(D1>D4 & D4>D2 & D2>D3, 2, 0); DP2C2.Name = "DP2C2";
			FormulaData DP2C3 = IF(D2>D3 & D3>D1 & D1>D4, 2, 0); DP2C3.Name = "DP2C3";
			FormulaData DP2C4 = IF(D3>D1 & D1>D2 & D2>D4, 2, 0); DP2C4.Name = "DP2C4";
			FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name = "DP2";
			FormulaData DP1C1 = IF(D1>D4 & D4>D3 & D3>D2, 1, 0); DP1C1.Name = "DP1C1";
			FormulaData DP1C2 = IF(D3>D2 & D2>D1 & D1>D4, 1, 0); DP1C2.Name = "DP1C2";
			FormulaData DP1 = DP1C1 + DP1C2; DP1.Name = "DP1";
			
			// Mirror of the positive block: the fully reversed order D4>D3>D2>D1 scores -5.
			// Orderings 2>4>1>3 and 3>1>4>2 appear in neither block, so they score 0, and so does
			// any bar with two equal averages, because every comparison is strict.
			FormulaData DM5 = IF(D4>D3 & D3>D2 & D2>D1, -5, 0); DM5.Name = "DM5";
			FormulaData DM4C1 = IF(D3>D4 & D4>D2 & D2>D1, -4, 0); DM4C1.Name = "DM4C1";
			FormulaData DM4C2 = IF(D4>D2 & D2>D3 & D3>D1, -4, 0); DM4C2.Name = "DM4C2";
			FormulaData DM4C3 = IF(D4>D3 & D3>D1 & D1>D2, -4, 0); DM4C3.Name = "DM4C3";
			FormulaData DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name = "DM4";
			FormulaData DM3 = IF(D3>D4 & D4>D1 & D1>D2, -3, 0); DM3.Name = "DM3";
			FormulaData DM2C1 = IF(D2>D4 & D4>D3 & D3>D1, -2, 0); DM2C1.Name = "DM2C1";
			FormulaData DM2C2 = IF(D3>D2 & D2>D4 & D4>D1, -2, 0); DM2C2.Name = "DM2C2";
			FormulaData DM2C3 = IF(D4>D1 & D1>D3 & D3>D2, -2, 0); DM2C3.Name = "DM2C3";
			FormulaData DM2C4 = IF(D4>D2 & D2>D1 & D1>D3, -2, 0); DM2C4.Name = "DM2C4";
			FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name = "DM2";
			FormulaData DM1C1 = IF(D2>D3 & D3>D4 & D4>D1, -1, 0); DM1C1.Name = "DM1C1";
			FormulaData DM1C2 = IF(D4>D1 & D1>D2 & D2>D3, -1, 0); DM1C2.Name = "DM1C2";
			FormulaData DM1 = DM1C1 + DM1C2; DM1.Name = "DM1";
			
			// At most one term is nonzero, so DRank stays between -5 and 5.
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";
			
			// Same scheme for W1 to W4 scaled by ten, so WRank is a multiple of 10 between -50 and
			// 50 and its digit never mixes with DRank's.
			FormulaData WP5 = IF(W1>W2 & W2>W3 & W3>W4, 50, 0); WP5.Name = "WP5";
			FormulaData WP4C1 = IF(W1>W2 & W2>W4 & W4>W3, 40, 0); WP4C1.Name = "WP4C1";
			FormulaData WP4C2 = IF(W1>W3 & W3>W2 & W2>W4, 40, 0); WP4C2.Name = "WP4C2";
			FormulaData WP4C3 = IF(W2>W1 & W1>W3 & W3>W4, 40, 0); WP4C3.Name = "WP4C3";
			FormulaData WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name = "WP4";
			FormulaData WP3 = IF(W2>W1 & W1>W4 & W4>W3, 30, 0); WP3.Name = "WP3";
			FormulaData WP2C1 = IF(W1>W3 & W3>W4 & W4>W2, 20, 0); WP2C1.Name = "WP2C1";
			FormulaData WP2C2 = IF(W1>W4 & W4>W2 & W2>W3, 20, 0); WP2C2.Name = "WP2C2";
			FormulaData WP2C3 = IF(W2>W3 & W3>W1 & W1>W4, 20, 0); WP2C3.Name = "WP2C3";
			FormulaData WP2C4 = IF(W3>W1 & W1>W2 & W2>W4, 20, 0); WP2C4.Name = "WP2C4";
			FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name = "WP2";
			FormulaData WP1C1 = IF(W1>W4 & W4>W3 & W3>W2, 10, 0); WP1C1.Name = "WP1C1";
			FormulaData WP1C2 = IF(W3>W2 & W2>W1 & W1>W4, 10, 0); WP1C2.Name = "WP1C2";
			FormulaData WP1 = WP1C1 + WP1C2; WP1.Name = "WP1";
			
			FormulaData WM5 = IF(W4>W3 & W3>W2 & W2>W1, -50, 0); WM5.Name = "WM5";
			FormulaData WM4C1 = IF(W3>W4 & W4>W2 & W2>W1, -40, 0); WM4C1.Name = "WM4C1";
			FormulaData WM4C2 = IF(W4>W2 & W2>W3 & W3>W1, -40, 0); WM4C2.Name = "WM4C2";
			FormulaData WM4C3 = IF(W4>W3 & W3>W1 & W1>W2, -40, 0); WM4C3.Name = "WM4C3";
			FormulaData WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name = "WM4";
			FormulaData WM3 = IF(W3>W4 & W4>W1 & W1>W2, -30, 0); WM3.Name = "WM3";
			FormulaData WM2C1 = IF(W2>W4 & W4>W3 & W3>W1, -20, 0); WM2C1.Name = "WM2C1";
			FormulaData WM2C2 = IF(W3>W2 & W2>W4 & W4>W1, -20, 0); WM2C2.Name = "WM2C2";
			FormulaData WM2C3 = IF(W4>W1 & W1>W3 & W3>W2, -20, 0); WM2C3.Name = "WM2C3";
			FormulaData WM2C4 = IF(W4>W2 & W2>W1 & W1>W3, -20, 0); WM2C4.Name = "WM2C4";
			FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name = "WM2";
			FormulaData WM1C1 = IF(W2>W3 & W3>W4 & W4>W1, -10, 0); WM1C1.Name = "WM1C1";
			FormulaData WM1C2 = IF(W4>W1 & W1>W2 & W2>W3, -10, 0); WM1C2.Name = "WM1C2";
			FormulaData WM1 = WM1C1 + WM1C2; WM1.Name = "WM1";
			FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name = "WRank";
			// Both scores combined in one value, e.g. DRank 4 and WRank -20 give TRank -16.
			FormulaData TRank = DRank + WRank; TRank.Name = "TRank";
			TRank.SetAttrs("width2,ColorBlack");
			
			
			// Lowest high of 10 bars plus one ATR(10), then the lowest such value over 9 bars.
			FormulaData LS1 = LLV(HIGH, 10) + 1*ATR(10);  LS1.Name = "LS1";
			FormulaData CKL = LLV(LS1, 9); CKL.Name = "CKL";
			CKL.SetAttrs("Width2,ColorGreen");
			// Highest low of 10 bars minus one ATR(10), then the highest such value over 9 bars.
			FormulaData SS1 = HHV(LOW, 10)- 1*ATR(10); SS1.Name = "SS1";
			FormulaData CKS = HHV(SS1, 9); CKS.Name = "CKS";
			CKS.SetAttrs("Width2,ColorRed");
			// Per-bar upper and lower of the two channel lines.
			FormulaData MXS = MAX(CKL, CKS); MXS.Name = "MXS";	
			FormulaData MNS = MIN(CKL, CKS); MNS.Name = "MNS";	
			
			// TRank > WRank reduces to DRank > 0, so STP1 follows CKL only while the short
			// ordering scores positive, and otherwise CKS. For example, DRank 0 with WRank 30
			// gives TRank 30, which is not greater than 30, so CKS is used.
			FormulaData STP1 = IF(TRank > WRank, CKL, CKS);
			STP1.Name = "STP1";
			STP1.SetAttrs("Width2,ColorRed");
			// Opposite test: CKL only while DRank < 0, so on a zero score both stop series use
			// CKS.
			FormulaData STP2 = IF(TRank < WRank, CKL, CKS); STP2.Name = "STP2";
			STP2.SetAttrs("Width2,ColorGreen");
			
			// Fires on the bar where CLOSE moves from at or above STP1 to below it.
			FormulaData Event = CROSSBELOW(CLOSE, STP1);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorRed");
			
			// Only Event is packaged for output.
			return new FormulaPackage(
													Event
													,"");
		}	
		
		//=========================================================
		//|								PROPERTIES 						|
		//=========================================================
		public override string LongName
		{
			get 
			{
				// Name reported to the host for this formula.
				return "Event"; 
			}
		}
		public override string Description
		{
			get 
			{	// description
				return ""; 
			}
		}
	}
}
