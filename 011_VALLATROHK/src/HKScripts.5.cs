/*
 * Computes, for each bar, a score from the order of four moving averages of the bar's average
 * price, and flags the bar where that score falls to a given level. Each class averages open,
 * high, low and close, takes moving averages of lengths N1 to N4, and gives each strict ordering
 * of the four averages a value from -5 to 5; the reverse of an ordering always gets the opposite
 * value. The two classes differ only in the level that raises Event: -1 in HK_4_MA_Rank_Falling_M1
 * and -2 in HK_4_MA_Rank_Falling_M2.
 */
using VALLATRO;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	#region Class: HK_4_MA_Rank_Falling_...
	
	// Call: HK_4_MA_Rank_Falling_M1(5, 20, 60, 120)
	// Call: HK_4_MA_Rank_Falling_M2(5, 20, 60, 120)

	[UserCategory("HK")]
    public class HK_4_MA_Rank_Falling_M1 : FormulaBase
    {			
	   /// <summary>
	   /// N1 to N4 are the lengths of the four moving averages built in Run, and they have the same
	   /// names as the parameters registered in the constructor.
	   /// </summary>
	   public double N1;
	   public double N2;
	   public double N3;
	   public double N4;
	   
		/// <summary>
		/// Registers the four average lengths with their defaults 5, 20, 60 and 120 and their
		/// allowed ranges, as the format note below describes.
		/// </summary>
		public HK_4_MA_Rank_Falling_M1()
        {
            // format: AddParam(Name, DefaultValue, Min, Max, Description, IsInt)
            // IsInt: 0 - double, 1 - parameter that limited in 1, 2, 3, ... N
            //	      2 - parameter that limited in 1, 2, 4, ... 2^n (for MA e.t.c)

            AddParam("N1", "5", "2", "200", "", FormulaParamType.DoubleType);
            // The ranges overlap, so nothing keeps N1 < N2 < N3 < N4. With N1 = 200 and N2 = 4, S1
            // becomes the slower average and the scores below change meaning.
            AddParam("N2", "20", "4", "250", "", FormulaParamType.DoubleType);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.DoubleType);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.DoubleType);		   
       }

        /// <summary>
        /// Builds every series in order: price, four averages, one partial score per ordering,
        /// their sum Total, and then Event from Total and its previous bar.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series below is built from the bar data.
            DataProvider = DP;
            
            // Per-bar mean of open, high, low and close. For example, O=10, H=12, L=9 and C=11
            // gives 10.5.
            FormulaData mA = (O + H + L + C) / 4;
            mA.Name = "Price";
            // S1 to S4 are moving averages of that mean with lengths N1 to N4, so by default S1 is
            // the fastest average and S4 the slowest.
            FormulaData S1 = MA(mA, N1);
            S1.Name = "SMA1";
            FormulaData S2 = MA(mA, N2);
            S2.Name = "SMA2";
            FormulaData S3 = MA(mA, N3);
            S3.Name = "SMA3";
            FormulaData S4 = MA(mA, N4);
            S4.Name = "SMA4";
            
            // Each IF yields its score on bars where the chain of strict comparisons holds, and 0
            // on other bars. S1 > S2 > S3 > S4 scores 5.
            FormulaData P5 = IF(S1 > S2 & S2 > S3 & S3 > S4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(S1 > S2 & S2 > S4 & S4 > S3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(S1 > S3 & S3 > S2 & S2 > S4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(S2 > S1 & S1 > S3 & S3 > S4, 4, 0);
            Con4C.Name = "Con4C";
            // Each chain fixes one full strict order of the four averages, so on any bar at most
            // one of Con4A, Con4B and Con4C is non-zero, and P4 is 4 or 0.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(S2 > S1 & S1 > S4 & S4 > S3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            
            // The four orderings scored 2 each; as with P4, their sum P2 is either 2 or 0.
            FormulaData Con2A = IF(S1 > S3 & S3 > S4 & S4 > S2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(S1 > S4 & S4 > S2 & S2 > S3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(S2 > S3 & S3 > S1 & S1 > S4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(S3 > S1 & S1 > S2 & S2 > S4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            
            // Only two orderings score 1. The orderings S2 > S4 > S1 > S3 and S3 > S1 > S4 > S2
            // have no entry and add 0.
            FormulaData Con1A = IF(S1 > S4 & S4 > S3 & S3 > S2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(S3 > S2 & S2 > S1 & S1 > S4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            
            // The negative scores use the reversed orderings of the positive ones. S4 > S3 > S2 >
            // S1, the reverse of P5, scores -5.
            FormulaData M5 = IF(S4 > S3 & S3 > S2 & S2 > S1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(S3 > S4 & S4 > S2 & S2 > S1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(S4 > S2 & S2 > S3 & S3 > S1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(S4 > S3 & S3 > S1 & S1 > S2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(S3 > S4 & S4 > S1 & S1 > S2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            
            // Each of these is the reverse of one Con2 ordering, so M2 is -2 or 0.
            FormulaData ConM2A = IF(S2 > S4 & S4 > S3 & S3 > S1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(S3 > S2 & S2 > S4 & S4 > S1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(S4 > S1 & S1 > S3 & S3 > S2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(S4 > S2 & S2 > S1 & S1 > S3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            
            // ConM1A reverses Con1A, and ConM1B reverses Con1B.
            FormulaData ConM1A = IF(S2 > S3 & S3 > S4 & S4 > S1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(S4 > S1 & S1 > S2 & S2 > S3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            
            // Only one of the 22 scored orderings can hold on a bar, so Total is a single value in
            // -5..5. It is 0 on the two unscored orderings and on any bar where two averages are
            // equal, because every comparison is strict.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");   
            
            // REF(Total, 1) is Total one bar back, so Event is true only when Total reaches -1
            // from a higher value. Previous 0 and current -1 sets it; previous -1 or -2 does not.
            FormulaData Event = Total == -1 & REF(Total, 1) > -1;
            Event.Name = "Event";              
            // Only Event is packaged as output; the names and display attributes on the other
            // series do not change what is returned.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }
    #endregion
	
	#region Overload
	
        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// No description text is given.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    } 
    #endregion
    
	#region Class: HK_4_MA_Rank_Falling_...
	
	// Call: HK_4_MA_Rank_Falling_M1(5, 20, 60, 120)
	// Call: HK_4_MA_Rank_Falling_M2(5, 20, 60, 120)

	[UserCategory("HK")]
    public class HK_4_MA_Rank_Falling_M2 : FormulaBase
    {			
	   /// <summary>
	   /// Same average lengths as in HK_4_MA_Rank_Falling_M1.
	   /// </summary>
	   public double N1;
	   public double N2;
	   public double N3;
	   public double N4;
	   
		/// <summary>
		/// Registers the same parameters, defaults and ranges as the first class, so both use the
		/// same averages for equal settings.
		/// </summary>
		public HK_4_MA_Rank_Falling_M2()
        {
            // format: AddParam(Name, DefaultValue, Min, Max, Description, IsInt)
            // IsInt: 0 - double, 1 - parameter that limited in 1, 2, 3, ... N
            //	      2 - parameter that limited in 1, 2, 4, ... 2^n (for MA e.t.c)

            AddParam("N1", "5", "2", "200", "", FormulaParamType.DoubleType);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.DoubleType);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.DoubleType);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.DoubleType);		   
       }

        /// <summary>
        /// Follows the same steps and the same scoring table as the first class; only the Event
        /// level differs.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // Same average of open, high, low and close that feeds all four moving averages.
            FormulaData mA = (O + H + L + C) / 4;
            mA.Name = "Price";
            FormulaData S1 = MA(mA, N1);
            S1.Name = "SMA1";
            FormulaData S2 = MA(mA, N2);
            S2.Name = "SMA2";
            FormulaData S3 = MA(mA, N3);
            S3.Name = "SMA3";
            FormulaData S4 = MA(mA, N4);
            S4.Name = "SMA4";
            
            // Every ordering here scores exactly as in the first class, so the two Total series
            // are equal for the same data and parameters.
            FormulaData P5 = IF(S1 > S2 & S2 > S3 & S3 > S4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(S1 > S2 & S2 > S4 & S4 > S3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(S1 > S3 & S3 > S2 & S2 > S4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(S2 > S1 & S1 > S3 & S3 > S4, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(S2 > S1 & S1 > S4 & S4 > S3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con2A = IF(S1 > S3 & S3 > S4 & S4 > S2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(S1 > S4 & S4 > S2 & S2 > S3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(S2 > S3 & S3 > S1 & S1 > S4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(S3 > S1 & S1 > S2 & S2 > S4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            
            FormulaData Con1A = IF(S1 > S4 & S4 > S3 & S3 > S2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(S3 > S2 & S2 > S1 & S1 > S4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            
            // As before, the negative scores mirror the positive ones for the reversed ordering.
            FormulaData M5 = IF(S4 > S3 & S3 > S2 & S2 > S1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(S3 > S4 & S4 > S2 & S2 > S1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(S4 > S2 & S2 > S3 & S3 > S1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(S4 > S3 & S3 > S1 & S1 > S2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(S3 > S4 & S4 > S1 & S1 > S2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM2A = IF(S2 > S4 & S4 > S3 & S3 > S1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(S3 > S2 & S2 > S4 & S4 > S1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(S4 > S1 & S1 > S3 & S3 > S2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(S4 > S2 & S2 > S1 & S1 > S3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData ConM1A = IF(S2 > S3 & S3 > S4 & S4 > S1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(S4 > S1 & S1 > S2 & S2 > S3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            
            // Total is again the single score of the current ordering, or 0 on ties and on the two
            // unscored orderings.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");   
            
            // Fires when Total reaches -2 from a higher value. Previous 1 and current -2 sets it;
            // previous -3 and current -2 does not, since -3 > -2 is false.
            FormulaData Event = Total == -2 & REF(Total, 1) > -2;
            Event.Name = "Event";              
            // Event is again the only series returned.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }
    #endregion
	
	#region Overload
	
        /// <summary>
        /// Same display name as the first class.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        /// <summary>
        /// Empty, as in the first class.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    } 
    #endregion
}
