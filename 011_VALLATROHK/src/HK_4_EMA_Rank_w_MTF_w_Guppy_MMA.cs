/*
 * Classifies each bar as long, short or neutral by combining how two groups of four EMAs of the
 * bar midpoint (O+C)/2 are ordered with the slope of a smoothed, weighted oscillator. Run computes
 * every series in one pass from the attached data provider. The four shorter EMAs give a rank from
 * -5 to 5, and the four longer ones give the same rank scaled by ten. The two ranks are summed,
 * and only the sign of the shorter-group rank plus the oscillator's bar-to-bar slope decide the
 * signal. Three filled bands are drawn from the result.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_Guppy_MMA : FormulaBase
    {
        /// <summary>
        /// Registers the eight lookback parameters with the same names as the N1–N8 fields, and
        /// default values equal to the numbers in the field comments. N1–N4 set the D1–D4 periods
        /// and N5–N8 set the W1–W4 periods.
        /// </summary>
        public HK_4_EMA_Rank_w_MTF_w_Guppy_MMA()	
		{ 
			AddParam("N1"       ,"3"          ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
			AddParam("N2"       ,"6"          ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
			AddParam("N3"       ,"9"          ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
			AddParam("N4"       ,"12"          ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
			AddParam("N5"       ,"15"         ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
			AddParam("N6"       ,"30"         ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
            AddParam("N7"       ,"45"         ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
            AddParam("N8"       ,"60"         ,"0"     ,"100"     ,""  ,FormulaParamType.Looback);
		}
		
         //Daily Rank//
		public double N1;		//3
		public double N2;		//6
		public double N3;		//9
		public double N4;		//12
		public double N5;		//15
		public double N6;		//30
        public double N7;       //45
        public double N8;       //60
		
		/// <summary>
		/// Builds every series in declaration order, and later series depend on earlier ones. Only
		/// the six signal and band series are returned. The ranks and oscillators stay internal.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Attach Data Provider
            DataProvider = DP;		
            
            //////////////// Daily Direction Values //////////////////
            	FormulaData Price = (O + C)/2;
				Price.Name = "Price"; 
            	FormulaData D1 = EMA(Price,N1);
				D1.Name = "D1"; 
				FormulaData D2 = EMA(Price,N2);
				D2.Name = "D2"; 
				FormulaData D3 = EMA(Price,N3);
				D3.Name = "D3"; 
				FormulaData D4 = EMA(Price,N4);
				D4.Name = "D4"; 
				
				// Uses the same Price series and bars as D1–D4, with longer periods (15, 30, 45,
				// 60 by default).
				FormulaData W1= EMA(Price,N5);
				W1.Name = "W1"; 
				FormulaData W2= EMA(Price,N6);
				W2.Name = "W2"; 
				FormulaData W3= EMA(Price,N7);
				W3.Name = "W3"; 
				FormulaData W4= EMA(Price,N8);
				W4.Name = "W4";
            ////////////////////////////////////////////////////////////
            //////////////// Daily Direction Values - Positive Example: D1>ANY D2>AND N3>N4 //////////////////
				FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
				DP5.Name = "DP5";
				
				FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
				DP4C1.Name = "DP4C1";
				
				FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
				DP4C2.Name = "DP4C2";
				
				FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
				DP4C3.Name = "DP4C3";
				
				// Only one part can be nonzero on a bar, so the sum is either 4 or 0.
				FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
				DP4.Name = "DP4"; 
				
				FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
				DP3.Name = "DP3";
				
				FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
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
				
			//////////////// Daily Direction Values - Negative Example: D1>ANY D2>AND N3>N4 //////////////////
				FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
				DM5.Name = "DM5";
				
				FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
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
				
				FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
				DM2C4.Name = "DM2C4";
				
				FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
				DM2.Name = "DM2"; 
				
				FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
				DM1C1.Name = "DM1C1";
				
				FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
				DM1C2.Name = "DM1C2";
				
				FormulaData DM1 = DM1C1 + DM1C2;
				DM1.Name = "DM1"; 
				
				// The twenty-two tables cover twenty-two of the twenty-four orderings, so DRank
				// lies in -5..5. The orderings D2>D4>D1>D3 and D3>D1>D4>D2 match no table and
				// score 0. Example: D4>D3>D2>D1 matches DM5 only, so DRank = -5.
				FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
				DRank.Name = "DRank";
            ////////////////////////////////////////////////////////////    
			//////////////// Weekly Direction Values - Positive Example: W1>ANY W2>AND N3>N4 //////////////////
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
				
			//////////////// Weekly Direction Values - Negative Example: W1>ANY W2>AND N3>N4 //////////////////
				FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
				WM5.Name = "WM5";
				
				FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
				WM4C1.Name = "WM4C1";
				
				FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
				WM4C2.Name = "WM4C2";
				
				FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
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
				
				FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
				WRank.Name = "WRank";
            ////////////////////////////////////////////////////////////       
			//////////////// Total Direction Values - Positive Example //////////////////
              FormulaData TRank = DRank + WRank;
				TRank.Name = "TRank"; TRank.SetAttrs("width2,ColorBlack");
			
		//////////////// IG V106 LF   Oscillator //////////////////
		FormulaData OS1 = EMA(CLOSE,3) - EMA(CLOSE,30);
		OS1.Name="OS1";

		FormulaData OS2 = EMA(Price,5) - EMA(Price,35);
		OS2.Name="OS2";

		FormulaData OS3 = EMA(Price,8) - EMA(Price,40);
		OS3.Name="OS3";

		FormulaData OS4 = EMA(Price,10) - EMA(Price,45);
		OS4.Name="OS4";

		FormulaData OS5 = EMA(Price,12) - EMA(Price,50);
		OS5.Name="OS5";

		FormulaData OS6 = EMA(Price,15) - EMA(Price,60);
		OS6.Name="OS6";

		// Weights 1 to 6 sum to 21, so the division gives a weighted mean. For example, all six
		// oscillators equal to 2 give (2×21)/21 = 2. The result is then smoothed by a 2-bar MA
		// applied twice.
		FormulaData OST = MA(MA(((OS1+(OS2*2)+(OS3*3)+(OS4*4)+(OS5*5)+(OS6*6))/21),2),2);
		OST.Name="OST";	
		
		// Con1 and Con2 split on sign and cover every value. Con3 and Con4 compare with the prior
		// bar, and a flat OST satisfies neither.
		FormulaData Con1 = OST >= 0;
		Con1.Name="Con1";
		
		FormulaData Con2 = OST < 0;
		Con2.Name="Con2";
		
		FormulaData Con3 = OST > REF(OST,1);
		Con3.Name="Con3";
		
		FormulaData Con4 = OST < REF(OST,1);
		Con4.Name="Con4";	
		
		// These four flags split OST by sign and slope. On a bar at most one is 1, and all are 0
		// when OST equals its prior value.
		FormulaData BullRise = IF(Con1&Con3,1,0);
		BullRise.Name="BullRise";
		BullRise.SetAttrs("Width2,ColorLime");
		
		FormulaData BullFall = IF(Con1&Con4,1,0);
		BullFall.Name="BullFall";
		BullFall.SetAttrs("Width2,ColorGreen");
		
		FormulaData BearFall = IF(Con2&Con4,1,0);
		BearFall.Name="BearFall";
		BearFall.SetAttrs("Width2,ColorRed");
		
		FormulaData BearRise = IF(Con2&Con3,1,0);
		BearRise.Name="BearRise";
		BearRise.SetAttrs("Width2,ColorDarkRed");
				
		////////////////////////////////////////////////////////////
		//////////////// Pattern Condition - Positive Example //////////////////
			
			FormulaData Long = TRank > WRank & BullRise == 1 | TRank > WRank & BearRise == 1;
				Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
			
		//////////////// Pattern Condition - Negative Example //////////////////
			
			FormulaData Short = TRank < WRank & BullFall == 1 | TRank < WRank & BearFall == 1;
				Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
			
            // Covers every remaining bar, including bars where DRank is 0, bars where OST is flat,
            // and bars where the rank sign and the slope disagree.
            FormulaData Neutral = NOT(Long) & NOT(Short);
                Neutral.Name = "Neutral"; Neutral.SetAttrs("Width2,ColorBlack");
			
		////////////////////////////////////////////////////////////			
     //////// Bars Output ////////
          	FormulaData PlotUp = FILLRGN(Long >0,0,1);
				PlotUp.Name = "PlotUp"; PlotUp.SetAttrs("ExtendLR,Brush#80006400");

			FormulaData PlotDn = FILLRGN(Short >0,1,0);
				PlotDn.Name = "PlotDn"; PlotDn.SetAttrs("ExtendLR,Brush#908B008B");
				
            FormulaData PlotNeut = FILLRGN(Neutral == 1, 1, 0);
				PlotNeut.Name = "PlotNeut"; PlotNeut.SetAttrs("ExtendLR,Brush#504169E1");
			
			// The second argument to FormulaPackage is passed as an empty string.
			return new FormulaPackage(new FormulaData[] { Long, Short, Neutral, PlotUp, PlotDn, PlotNeut}, ""); 
		}
		
		 public override string LongName { get { return "Binary"; } }
   	 	 public override string Description { get { return ""; } }
	}
}
