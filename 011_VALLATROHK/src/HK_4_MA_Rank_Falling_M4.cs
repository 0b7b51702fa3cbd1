/*
 * Computes a trend-ordering score from four simple moving averages of the bar's average price and
 * turns it into a single event series. Run builds Price from O, H, L and C, then averages it over
 * the periods N1 to N4. It then tests 22 strict rankings of the four averages, each giving a fixed
 * score from 5 to -5, and sums them into Total. Event is true on a bar where Total becomes -4 and
 * the previous bar's Total was above -4. Event is the only series returned.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategoryAttribute("HK")]
    public class HK_4_MA_Rank_Falling_M4 : FormulaBase
    {
        /// <summary>
        /// Moving-average lengths read by Run; no code in this class assigns them.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_4_MA_Rank_Falling_M4()
        {
            // Registers each period under the same name as its field; the first value strings 5,
            // 20, 60 and 120 grow from N1 to N4, so with those values SMA1 is the fastest average
            // and SMA4 the slowest.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Default);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Default);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Default);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			// The data provider is used to pass OHLC down to you.
            DataProvider = DP;


        // --- User CODE ---
        FormulaData Price = (O+H+L+C)/4.0f; Price.Name = "Price"; 
        // All four averages share the same Price series, so their order reflects only the
        // different lengths.
        FormulaData SMA1 = MA(Price, N1); SMA1.Name = "SMA1";  
        FormulaData SMA2 = MA(Price, N2); SMA2.Name = "SMA2"; 
        FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3"; 
        FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4"; 
        // SMA長短排列(清倉5, 持有/移出4, 進入1)
        FormulaData con5sort = IF( (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0); 
        // Every condition chains all four averages with strict >, so it matches exactly one
        // ordering; a tie between any two averages fails every chain.
        con5sort.Name = "P5";
        con5sort.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData con4asort = IF( (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0); 
        con4asort.Name = "Con4A";
        FormulaData con4bsort = IF( (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0); 
        con4bsort.Name = "Con4B";
        FormulaData con4csort = IF( (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0); 
        con4csort.Name = "Con4C";
        // The three orders behind P4 cannot hold at once, so the sum is 0 or 4 and never 8 or 12;
        // P2 and P1 below sum the same way.
        FormulaData con4sort = con4asort+con4bsort+con4csort; 
        con4sort.Name = "P4";
        con4sort.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData con3sort = IF( (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0); 
        con3sort.Name = "P3";
        con3sort.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData con2asort = IF( (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0); 
        con2asort.Name = "Con2A";
        FormulaData con2bsort = IF( (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0); 
        con2bsort.Name = "Con2B";
        FormulaData con2csort = IF( (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0); 
        con2csort.Name = "Con2C";
        FormulaData con2dsort = IF( (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0); 
        con2dsort.Name = "Con2D";
        FormulaData con2sort = con2asort+con2bsort+con2csort+con2dsort; 
        con2sort.Name = "P2";
        con2sort.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData con1asort = IF( (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0); 
        con1asort.Name = "Con1A"; 
        FormulaData con1bsort = IF( (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0); 
        con1bsort.Name = "Con1B";
        FormulaData con1sort = con1asort+con1bsort; 
        con1sort.Name = "P1";
        con1sort.SetAttrs("Width2,PointDot,ColorGreen");

        // Each negative score goes to the reverse of an order with the same positive score; for
        // example 4>3>2>1 mirrors P5's 1>2>3>4.
        FormulaData Mcon5sort = IF( (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0); 
        Mcon5sort.Name = "M5";
        Mcon5sort.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData Mcon4asort = IF( (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0); 
        Mcon4asort.Name = "ConM4A";
        FormulaData Mcon4bsort = IF( (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0); 
        Mcon4bsort.Name = "ConM4B";
        FormulaData Mcon4csort = IF( (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0); 
        Mcon4csort.Name = "ConM4C";
        // Three orders score -4: SMA3>SMA4>SMA2>SMA1, SMA4>SMA2>SMA3>SMA1 and SMA4>SMA3>SMA1>SMA2.
        // Entering any of them from a higher score can trigger Event in this file.
        FormulaData Mcon4sort = Mcon4asort+Mcon4bsort+Mcon4csort; 
        Mcon4sort.Name = "M4";
        Mcon4sort.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData Mcon3sort = IF( (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0); 
        Mcon3sort.Name = "M3";
        Mcon3sort.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData Mcon2asort = IF( (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0); 
        Mcon2asort.Name = "ConM2A";
        FormulaData Mcon2bsort = IF( (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0); 
        Mcon2bsort.Name = "ConM2B";
        FormulaData Mcon2csort = IF( (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0); 
        Mcon2csort.Name = "ConM2C";
        FormulaData Mcon2dsort = IF( (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0); 
        Mcon2dsort.Name = "ConM2D";
        FormulaData Mcon2sort = Mcon2asort+Mcon2bsort+Mcon2csort+Mcon2dsort; 
        Mcon2sort.Name = "M2";
        Mcon2sort.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData Mcon1asort = IF( (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0); 
        Mcon1asort.Name = "ConM1A"; 
        FormulaData Mcon1bsort = IF( (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0); 
        Mcon1bsort.Name = "ConM1B";
        FormulaData Mcon1sort = Mcon1asort+Mcon1bsort; 
        Mcon1sort.Name = "M1";
        Mcon1sort.SetAttrs("Width2,PointDot,ColorRed");
        // The conditions are pairwise exclusive, so Total holds one score between -5 and 5. The
        // orders SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no condition and give 0, like
        // any tie.
        FormulaData con = con5sort+con4sort+con3sort+con2sort+con1sort+Mcon5sort+Mcon4sort+Mcon3sort+Mcon2sort+Mcon1sort; 
        con.Name = "Total";
        con.SetAttrs("ColorBlack"); 
        // REF(con,1) is the previous bar's Total, so only the first bar of a run at -4 fires. A
        // previous Total of -3 followed by -4 gives true. A previous Total of -5 followed by -4
        // gives false. Moving between two different -4 orders also gives false, because both bars
        // score -4.
        FormulaData Event = con == -4 & REF(con,1) > -4; 
        Event.Name = "Event";
// --- End of User Code ---

            FormulaData[] FL = {Event};
			// Only Event goes into the package; the other named and styled series are not part of
			// it.
			return new FormulaPackage(FL,"");
		}

		/// <summary>
		/// The display name is the same as the name of the returned series.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		/// <summary>
		/// No description text is provided.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
 	}
}
