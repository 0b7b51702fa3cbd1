/*
 * Replaces the 105-bar trend filter with a ranking score built from four moving averages of the
 * bar's mean price. Each strict ordering of SMA1 to SMA4 is tested by its own IF and given a score
 * from 5 to -5. Reversing an ordering flips the sign of its score. Because strict orderings
 * exclude one another, at most one term is nonzero, so Total equals the matched score. Total then
 * stands in for TD when the LRC crossover flags are turned into Long and Short states.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// N sets the regression and average length for the crossover. N1 to N4 set the four
        /// moving-average lengths.
        /// </summary>
        public double N;
        public double N1; 
		public double N2;
		public double N3; 
		public double N4;

        public HK_PS_Linear_Regression_Crossover_w_4MA_Rank()
        {
            // The defaults rise from 5 to 120, so with them SMA1 is the fastest average and SMA4
            // the slowest.
            AddParam("N", "21", "2", "100", "", FormulaParamType.Interval);
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Interval);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Interval);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Interval);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Interval);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Price is the mean of open, high, low and close. For example, 10, 12, 9 and 11 give
            // 42 / 4 = 10.5.
            FormulaData Price = (O + H + L + C) / 4;			
			Price.Name = "Price";
			
			FormulaData SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";			
			FormulaData SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";
						
			// P5 scores the fully stacked order SMA1 > SMA2 > SMA3 > SMA4. The Con4 terms score
			// three near-stacked orders at 4 each, and each of them can be nonzero only on its own
			// ordering.
			FormulaData P5 = IF( 						SMA1 > SMA2 	& SMA2 >  SMA3    &   SMA3 >  SMA4 ,  5            , 0);						P5.Name = "P5";							P5.SetAttrs("Width2,PointDot,ColorGreen");																FormulaData Con4A = IF( 						SMA1 > SMA2 	& SMA2 >  SMA4    &   SMA4 >  SMA3  , 4            , 0);						Con4A.Name = "Con4A";										FormulaData Con4B = IF( 						SMA1 >  SMA3     & SMA3 > SMA2    &  SMA2 >  SMA4      ,  4   , 0);						Con4B.Name = "Con4B";										FormulaData Con4C = IF( 						SMA2 > SMA1 	& SMA1 >  SMA3    &   SMA3 >  SMA4    ,  4   , 0);						Con4C.Name = "Con4C";										
			// P4 sums the three mutually exclusive Con4 terms, so it is 4 or 0. P3 scores SMA2 >
			// SMA1 > SMA4 > SMA3 at 3. The Con2 terms cover four further orderings at 2 each.
			FormulaData P4 = Con4A + Con4B+ Con4C;			P4.Name = "P4";			P4.SetAttrs("Width2,PointDot,ColorGreen");						FormulaData P3 = IF( 						SMA2 > SMA1 	& SMA1 >  SMA4    &   SMA4 >  SMA3    ,  3    , 0);						P3.Name = "P3";							P3.SetAttrs("Width2,PointDot,ColorGreen");			FormulaData Con2A = IF( 						SMA1 >  SMA3     & SMA3 >  SMA4   &   SMA4 >  SMA2      ,  2          , 0);									Con2A.Name = "Con2A";							FormulaData Con2B = IF( 						SMA1 >  SMA4     & SMA4 >  SMA2   &   SMA2 >  SMA3    ,  2         , 0);									Con2B.Name = "Con2B";										FormulaData Con2C = IF( 						SMA2 >  SMA3     & SMA3 >  SMA1   &   SMA1 >  SMA4    ,  2          , 0);									Con2C.Name = "Con2C";										FormulaData Con2D = IF( 						SMA3 >  SMA1     & SMA1 >  SMA2   &   SMA2 >  SMA4  ,  2         , 0);									Con2D.Name = "Con2D";										
			// P1 adds two orderings scored at 1. From M5 on, each bearish term is the reverse of a
			// bullish ordering with the opposite sign. For example, SMA4 > SMA3 > SMA2 > SMA1
			// gives -5.
			FormulaData P2 = Con2A + Con2B+ Con2C+ Con2D;			P2.Name = "P2";			P2.SetAttrs("Width2,PointDot,ColorGreen");			FormulaData Con1A = IF( 						SMA1 >SMA4 & SMA4 >SMA3 &   SMA3 >  SMA2    ,  1 , 0);										Con1A.Name = "Con1A";			FormulaData Con1B = IF( 						SMA3 >SMA2 & SMA2 >SMA1 &   SMA1 >  SMA4    ,  1 , 0);										Con1B.Name = "Con1B";					FormulaData P1 = Con1A + Con1B;			P1.Name = "P1";			P1.SetAttrs("Width2,PointDot,ColorGreen");			FormulaData M5 = IF( 						SMA4 > SMA3 	& SMA3 >  SMA2    &   SMA2 >  SMA1 ,  -5           , 0);					M5.Name = "M5";							M5.SetAttrs("Width2,PointDot,ColorRed");															FormulaData ConM4A = IF( 						SMA3 > SMA4 	& SMA4 >  SMA2    &   SMA2 >  SMA1  ,  -4           , 0);					ConM4A.Name = "ConM4A";						FormulaData ConM4B = IF( 						SMA4 > SMA2     & SMA2 >  SMA3    &   SMA3 >  SMA1    , -4          , 0);					ConM4B.Name = "ConM4B";										FormulaData ConM4C = IF( 						SMA4 > SMA3 	& SMA3 >  SMA1    &   SMA1 >  SMA2    ,  -4   , 0);					ConM4C.Name = "ConM4C";										
			// M4 and M3 mirror P4 and P3. For instance, ConM4A's SMA3 > SMA4 > SMA2 > SMA1 is the
			// reverse of Con4A's SMA1 > SMA2 > SMA4 > SMA3.
			FormulaData M4 = ConM4A + ConM4B+ ConM4C;			M4.Name = "M4";			M4.SetAttrs("Width2,PointDot,ColorRed");						FormulaData M3 = IF( 						SMA3 > SMA4 	& SMA4 >  SMA1    &    SMA1 >   SMA2    ,  -3    , 0);					M3.Name = "M3";							M3.SetAttrs("Width2,PointDot,ColorRed");			FormulaData ConM2A = IF( 						SMA2 >  SMA4     & SMA4 >  SMA3   &   SMA3 >  SMA1      , -2         , 0);					ConM2A.Name = "ConM2A";							FormulaData ConM2B = IF( 						SMA3 >  SMA2     & SMA2 >  SMA4   &   SMA4 >  SMA1      , -2         , 0);					ConM2B.Name = "ConM2B";										FormulaData ConM2C = IF( 						SMA4 >  SMA1     & SMA1 >  SMA3   &   SMA3 >  SMA2      , -2         , 0);					ConM2C.Name = "ConM2C";										FormulaData ConM2D = IF( 						SMA4 >  SMA2     & SMA2 >  SMA1   &   SMA1 >  SMA3      , -2        , 0);					ConM2D.Name = "ConM2D";										
			// Total adds all ten level series, so it lies between -5 and 5. Ties between averages,
			// and any ordering matched by none of the conditions, leave every term at 0 and make
			// Total 0.
			FormulaData M2 = ConM2A + ConM2B+ ConM2C+ ConM2D;			M2.Name = "M2";			M2.SetAttrs("Width2,PointDot,ColorRed");			FormulaData ConM1A = IF( 						SMA2 > SMA3 &SMA3 >SMA4 	&   SMA4 >  SMA1    ,  -1 , 0);					ConM1A.Name = "ConM1A";			FormulaData ConM1B = IF( 						SMA4 > SMA1 &SMA1 >SMA2 	&   SMA2 >  SMA3    ,  -1 , 0);					ConM1B.Name = "ConM1B";					FormulaData M1 = ConM1A + ConM1B;			M1.Name = "M1";			M1.SetAttrs("Width2,PointDot,ColorRed");			FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;			Total.Name = "Total";			Total.SetAttrs("ColorBlack");

            FormulaData a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            FormulaData b = LRC(C, N) < MA(C, N);
            b.Name = "b";

            // The crossover logic is the same as in the 105-bar formulas, except that any positive
            // rank allows Long. With a more recent than b and Total = 2, Long is 1.
            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // The fills are named P1Plot and M1Plot because P1 and M1 already hold rank terms in
            // this method.
            FormulaData P1Plot = FILLRGN(Long > 0, 0, Long);
            P1Plot.SetAttrs("Brush#50008000");
            FormulaData M1Plot = FILLRGN(Short > 0, 0, Short);
            M1Plot.SetAttrs("Brush#50800000");

            // Only the crossover states and their fills are returned. Total and the rank terms
            // feed Long and Short but are not plotted.
            return new FormulaPackage(new FormulaData[] { Long, Short, P1Plot, M1Plot }, "");
        }

        //Display name of this formula
        public override string LongName
        {
            get { return @"System"; }
        }

        //Description of this formula
        public override string Description
        {
            get { return @""; }
        }
    }
}
