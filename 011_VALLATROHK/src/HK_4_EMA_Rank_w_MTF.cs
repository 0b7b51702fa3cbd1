/*
 * Scores how eight exponential moving averages of one chosen price series are ordered, and draws
 * the result as a rank line with stepped fill bands. Run builds the price series, four short
 * averages D1–D4 and four long averages W1–W4, and turns each group's order on every bar into a
 * score. It adds the two scores into TRank and returns WRank and TRank with fill regions built
 * from their maximum and minimum. The constructor registers parameters named after the period
 * fields and the price selector.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF : FormulaBase
    {
        /// <summary>
        /// Periods of the short averages D1–D4, with defaults of 3, 6, 9 and 12.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// N5–N8 are the periods of the long averages W1–W4, with defaults of 15, 30, 45 and 60.
        /// </summary>
        public double N5;
        public double N6;
        public double N7;
        public double N8;

        /// <summary>
        /// Chooses the price source in Run: 1 open, 2 high, 3 low, 4 close, 5 (O+C)/2, 6 (H+L)/2, 7
        /// (H+L+C)/3. Any other value, 8 included, gives (O+H+L+C)/4.
        /// </summary>
        public double TYPE1;           
     
        public HK_4_EMA_Rank_w_MTF()
        {
         
            AddParam("N1", "3", "0", "100", "", FormulaParamType.INT);
            AddParam("N2", "6", "0", "100", "", FormulaParamType.INT);
            AddParam("N3", "9", "0", "100", "", FormulaParamType.INT);
            AddParam("N4", "12", "0", "100", "", FormulaParamType.INT);
            AddParam("N5", "15", "0", "500", "", FormulaParamType.INT);
            AddParam("N6", "30", "0", "500", "", FormulaParamType.INT);
            AddParam("N7", "45", "0", "500", "", FormulaParamType.INT);
            AddParam("N8", "60", "0", "500", "", FormulaParamType.INT);
            // The default of 5 makes the open–close midpoint the price that all eight averages
            // smooth.
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.INT);
     
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series or average is read.
            DataProvider = DP;
        
				   
			// The nested IFs try TYPE1 from 1 upward and stop at the first match. For example,
			// TYPE1 = 6 fails the first five tests and yields (HIGH+LOW)/2.
			FormulaData Price = FormulaBase.IF(TYPE1 == 1, OPEN, FormulaBase.IF(TYPE1 == 2, HIGH, FormulaBase.IF(TYPE1 == 3, LOW, FormulaBase.IF(TYPE1 == 4, CLOSE, FormulaBase.IF(TYPE1 == 5, (OPEN + CLOSE) / 2, FormulaBase.IF(TYPE1 == 6, (HIGH + LOW) / 2, FormulaBase.IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));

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
			
			// Each IF tests one strict descending order of D1..D4. A bar can satisfy at most one
			// such order, so DRank always lies between -5 and 5. The orders D2>D4>D1>D3 and
			// D3>D1>D4>D2 match no test, and neither does any bar where two averages are equal, so
			// those bars score 0.
			FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
			DP5.Name = "DP5";
			
			FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
			DP4C1.Name = "DP4C1";
			
			FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
			DP4C2.Name = "DP4C2";
			
			FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
			DP4C3.Name = "DP4C3";
			
			// The three cases exclude one another, so DP4 is either 4 or 0 and never 8 or 12.
			FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
			DP4.Name = "DP4";
			
			FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
			DP3.Name = "DP3";
			
			FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2,0);
			DP2C1.Name = "DP2C1";
			
			FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
			DP2C2.Name = "DP2C2";
			
			FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
			DP2C3.Name = "DP2C3";

			FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
			DP2C4.Name = "DP2C4";

			FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
			DP2.Name = "DP2";

			FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
			DP1C1.Name = "DP1C1";
			
			FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
			DP1C2.Name = "DP1C2";

			FormulaData DP1 = DP1C1 + DP1C2;
			DP1.Name = "DP1";
			
			// The negative scores mirror the positive ones. D4>D3>D2>D1 is the exact reverse of
			// the +5 order.
			FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
			DM5.Name = "DM5";
			
			FormulaData DM4C1 = IF (D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
			DM4C1.Name = "DM4C1";
			
			FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
			DM4C2.Name = "DM4C2";
			
			FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
			DM4C3.Name = "DM4C3";
			
			FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
			DM4.Name = "DM4";
			
			FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
			DM3.Name = "DM3";
			
			FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
			DM2C1.Name = "DM2C1";
			
			FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
			DM2C2.Name = "DM2C2";
			
			FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
			DM2C3.Name = "DM2C3";
			
			FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3 , -2, 0);
			DM2C4.Name = "DM2C4";
			
			FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
			DM2.Name = "DM2";
			
			FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
			DM1C1.Name = "DM1C1";
			
			FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
			DM1C2.Name = "DM1C2";
			
			FormulaData DM1 = DM1C1 + DM1C2;
			DM1.Name = "DM1";
			
			// Example: on a bar with D1>D3>D2>D4, only DP4C2 fires, so DRank = 4.
			FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 +DM5 + DM4 + DM3 + DM2 + DM1;
			DRank.Name = "DRank";

			// The long group reuses the same 22 orders with every score multiplied by ten. WRank
			// therefore lies between -50 and 50 and outweighs DRank in TRank.
			FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
			WP5.Name = "WP5";
			
			FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
			WP4C1.Name = "WP4C1";
			
			FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
			WP4C2.Name = "WP4C2";
			
			FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
			WP4C3.Name = "WP4C3";
			
			FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
			WP4.Name = "WP4";
			
			FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
			WP3.Name = "WP3";
			
			FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
			WP2C1.Name = "WP2C1";
			
			FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
			WP2C2.Name = "WP2C2";
			
			FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
			WP2C3.Name = "WP2C3";
			
			FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
			WP2C4.Name = "WP2C4";

			FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
			WP2.Name = "WP2";
			
			FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
			WP1C1.Name = "WP1C1";
			
			FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
			WP1C2.Name = "WP1C2";

			FormulaData WP1 = WP1C1 + WP1C2;
			WP1.Name = "WP1";
			
			FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
			WM5.Name = "WM5";
			
			FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
			WM4C1.Name = "WM4C1";
			
			FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40,0);
			WM4C2.Name = "WM4C2";
			
			FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40,0);
			WM4C3.Name = "WM4C3";
			
			FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
			WM4.Name = "WM4";
			
			FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
			WM3.Name = "WM3";
			
			FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
			WM2C1.Name = "WM2C1";
			
			FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
			WM2C2.Name = "WM2C2";
			
			FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
			WM2C3.Name = "WM2C3";
			
			FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
			WM2C4.Name = "WM2C4";

			FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
			WM2.Name = "WM2";
			
			FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
			WM1C1.Name = "WM1C1";
			
			FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
			WM1C2.Name = "WM1C2";

			FormulaData WM1 = WM1C1 + WM1C2;
			WM1.Name = "WM1";
			
			FormulaData WRank = WP5 + WP4 +WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 +WM1;
			WRank.Name = "WRank";
			
			// TRank lies between -55 and 55. Example: WRank = 40 and DRank = -2 give TRank = 38.
			// The result is drawn as a thicker black line.
			FormulaData TRank = DRank + WRank;
			TRank.Name = "TRank";
			TRank.SetAttrs("width2,ColorBlack");
			
			// Since TRank = WRank + DRank, MXR is the larger of the two lines and MNR the smaller.
			// Which one is larger depends only on the sign of DRank.
			FormulaData MXR = MAX(WRank, TRank);
			MXR.Name = "MXR";
			
			FormulaData MNR = MIN(WRank, TRank);
			MNR.Name = "MNR";
			
			#region MTF DRanking
				// Each band fills from MNR down to its level while MNR is at or above that level,
				// so the bands stack. Example: WRank = 20 and DRank = 5 give TRank = 25 and MNR =
				// 20. Bands 20, 10 and 0 fill, and bands 40 and 30 stay empty.
				FormulaData DMTF1 = FILLRGN(MNR >= 40, MNR, 40);
				DMTF1.SetAttrs("Brush#30008000");
			
				FormulaData DMTF2 = FILLRGN(MNR >= 30, MNR, 30);
				DMTF2.SetAttrs("Brush#30008000");
			
				FormulaData DMTF3 = FILLRGN(MNR >= 20, MNR, 20);
				DMTF3.SetAttrs("Brush#30008000");
			
				FormulaData DMTF4 = FILLRGN(MNR >= 10, MNR, 10);
				DMTF4.SetAttrs("Brush#30008000");
			
				FormulaData DMTF5 = FILLRGN(MNR >= 0, MNR, 0);
				DMTF5.SetAttrs("Brush#30008000");
			
				// This is the mirror for falling ranks. Each band fills from MXR up to its level
				// while MXR is at or below it, so both lines must be down before the deeper bands
				// appear.
				FormulaData DMTF6 = FILLRGN(MXR <= 0, MXR, 0);
				DMTF6.SetAttrs("Brush#308B008B");
			
				FormulaData DMTF7 = FILLRGN(MXR <= -10, MXR, -10);
				DMTF7.SetAttrs("Brush#308B008B");
			
				FormulaData DMTF8 = FILLRGN(MXR <= -20, MXR, -20);
				DMTF8.SetAttrs("Brush#308B008B");
			
				FormulaData DMTF9 = FILLRGN(MXR <= -30, MXR, -30);
				DMTF9.SetAttrs("Brush#308B008B");
			
				FormulaData DMTF10 = FILLRGN(MXR <= -40, MXR, -40);
				DMTF10.SetAttrs("Brush#308B008B");
			#endregion
			
			// TY fills the gap between the lines where DRank is positive, and TX fills it where
			// DRank is negative. When DRank is 0 the lines meet and neither band fills.
			FormulaData TY = FILLRGN(TRank > WRank, TRank, WRank);
			TY.SetAttrs("Brush#FF0000FF");  
			
			FormulaData TX = FILLRGN(TRank < WRank, TRank, WRank);
			TX.SetAttrs("Brush#FFFF0000");  
      
            // Only WRank, TRank and the fill regions are returned. The averages, DRank and the
            // score parts are intermediate and are not returned.
            return new FormulaPackage
			(
				new FormulaData[] {  WRank, TRank, 
				DMTF1, DMTF2, DMTF3, DMTF4, DMTF5, DMTF6, DMTF7, DMTF8, DMTF9, DMTF10, TY, TX}, "");
        }
      
        
        /// <summary>
        /// The name shown for the formula is "Rank".
        /// </summary>
        public override string LongName
        {
            get
            {
                return ("Rank");

            }
        }

        public override string Description
        {
            get
            {
                // An empty string is returned as the description.
                return ("");
            }
        }
    }
}
