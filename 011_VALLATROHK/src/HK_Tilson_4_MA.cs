/*
 * Draws four smoothed lines of each bar's average price. Each line passes the mean of open, high,
 * low and close through six EMAs in a row and takes a weighted sum of the last four. The lines
 * differ only in EMA period, fixed at 3, 5, 8 and 13, and each line's name carries its period.
 * There are no user inputs: Run sets the data provider, builds all four chains from the same A1
 * series and returns the four lines.
 */
namespace VALLATRO.HK {
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;



	/// <summary>
	/// JalveVel References: https://www.jalvevelsupport.com/index.php/es/functions
	/// </summary>
    [UserCategory("HK")]
    public class HK_Tilson_4_MA : FormulaBase
    {

		/// <summary>
		/// There are no AddParam calls, so the user sets nothing. Changing a period means editing
		/// the literals in the matching EMA chain.
		/// </summary>
		public HK_Tilson_4_MA()
		{
		}

		/// <summary>
		/// Callback function that is invoked by the JalveVel C++ when the formula/script is run
		/// </summary>
		/// <param name="DP">times series data provider</param>
		/// <returns>time series data and/or formatting</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Process time series
			this.DataProvider = DP;
            
            // The mean of all four prices: open 10, high 12, low 9 and close 11 give 10.5. The
            // two-line scripts use only open and close.
            FormulaData A1 = (this.O + this.H + this.L + this.C) / 4;
            A1.Name = "A1";
            FormulaData e1 = EMA(A1,3);
            e1.Name = "e1";
            FormulaData e2 = EMA(e1,3);
            e2.Name = "e2";
            FormulaData e3 = EMA(e2,3);
            e3.Name = "e3";
            FormulaData e4 = EMA(e3,3);
            e4.Name = "e4";
            FormulaData e5 = EMA(e4,3);
            e5.Name = "e5";
            FormulaData e6 = EMA(e5,3);
            e6.Name = "e6";
            FormulaData e1a = EMA(A1,5);
            e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a,5);
            e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a,5);
            e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a,5);
            e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a,5);
            e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a,5);
            e6a.Name = "e6a";
            FormulaData e1b = EMA(A1,8);
            e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b,8);
            e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b,8);
            e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b,8);
            e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b,8);
            e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b,8);
            e6b.Name = "e6b";
            FormulaData e1c = EMA(A1,13);
            e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c,13);
            e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c,13);
            e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c,13);
            e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c,13);
            e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c,13);
            e6c.Name = "e6c";
            // The weights add up to 1, so a constant price gives lines at that price once the EMAs
            // settle. The same four weights serve every line.
            FormulaData c1 = (FormulaData)(-.236029032);
            c1.Name = "c1";
            FormulaData c2 = (FormulaData)1.8538590959999999;
            c2.Name = "c2";
            FormulaData c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            FormulaData c4 = (FormulaData)4.2358010319999995;
            c4.Name = "c4";
            // T13 uses the 13-period chain (suffix c), T8 uses suffix b, T5 uses suffix a, and T3
            // uses the unsuffixed chain. In each chain, e1 and e2 only feed the next EMA.
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // The lines are returned from the longest period, T13, down to the shortest, T3.
            return new FormulaPackage(
            	new [] { T13
            	, T8
            	, T5
            	, T3
            	}, "");
        }

        #region Properties
        /// <summary>
        /// Long name of the script
        /// </summary>
        public override string LongName
        {
            // The long name lists the four lines by period.
            get { return "T3 T5 T8 T13"; }
        }

        /// <summary>
        /// Description of the script/indicator
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
