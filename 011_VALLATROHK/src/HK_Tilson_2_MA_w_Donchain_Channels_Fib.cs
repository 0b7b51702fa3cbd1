/*
 * Plots two smoothed lines of each bar's open–close midpoint and shades between them according to
 * which is on top. Each line comes from running the midpoint through six EMAs in a row and taking
 * a weighted sum of the last four, using the user periods n1 (blue) and n2 (red). It also draws a
 * channel from the highest high and lowest low of earlier bars, with shaded bands at fixed
 * fractions of the channel's width. Run sets the data provider before reading any price series and
 * returns the lines and fills in one package.
 */
namespace VALLATRO.HK {
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;



	/// <summary>
	/// JalveVel References: https://www.jalvevelsupport.com/index.php/es/functions
	/// HK Parameters:
	/// 1: n1: 3: 0: 200:
	/// 2: n2: 4: 0: 300:
	/// 3: Per: 21: 0: 500:
	/// </summary>
    [UserCategory("HK")]
    public class HK_Tilson_2_MA_w_Donchain_Channels_Fib : FormulaBase
    {

        // script parameters
        public double N1;
        public double N2;
        public double PER;

		/// <summary>
		/// Registers each input by name with its default, lower bound and upper bound. n1 and n2
		/// set the EMA periods of the blue and red lines, and Per sets how many bars the channel
		/// looks back over.
		/// </summary>
		public HK_Tilson_2_MA_w_Donchain_Channels_Fib()
		{

			// add parameters
			AddParam("n1", "3", "0", "200", "", FormulaParamType.Default);
			AddParam("n2", "4", "0", "300", "", FormulaParamType.Default);
			AddParam("Per", "21", "0", "500", "", FormulaParamType.Default);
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
            
            FormulaData A1 = (this.O + this.C) / 2;
            A1.Name = "A1";
            FormulaData e1 = EMA(A1,this.N1);
            e1.Name = "e1";
            FormulaData e2 = EMA(e1,this.N1);
            e2.Name = "e2";
            FormulaData e3 = EMA(e2,this.N1);
            e3.Name = "e3";
            FormulaData e4 = EMA(e3,this.N1);
            e4.Name = "e4";
            FormulaData e5 = EMA(e4,this.N1);
            e5.Name = "e5";
            FormulaData e6 = EMA(e5,this.N1);
            e6.Name = "e6";
            FormulaData e1a = EMA(A1,this.N2);
            e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a,this.N2);
            e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a,this.N2);
            e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a,this.N2);
            e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a,this.N2);
            e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a,this.N2);
            e6a.Name = "e6a";
            // The four weights add up to exactly 1 (−0.236029032 + 1.853859096 − 4.853631096 +
            // 4.235801032), so a flat price series gives lines at that same level once the EMAs
            // settle. Both lines use the same weights.
            FormulaData c1 = (FormulaData)(-.236029032);
            c1.Name = "c1";
            FormulaData c2 = (FormulaData)1.8538590959999999;
            c2.Name = "c2";
            FormulaData c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            FormulaData c4 = (FormulaData)4.2358010319999995;
            c4.Name = "c4";
            // Only the third to sixth EMAs are weighted; e1 and e2 matter only as links in the
            // chain.
            FormulaData T2 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T2.Name = "T2";
            T2.SetAttrs("Width2,ColorRed");
            FormulaData T1 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T1.Name = "T1";
            T1.SetAttrs("Width2,ColorBlue");
            // g1 fills only where the blue line is above the red and g2 only where it is below, so
            // bars where the two lines are equal get neither fill.
            FormulaData g1 = FILLRGN((T1 > T2),T1,T2);
            g1.SetAttrs("ExtendLR,Brush#800000FF");
            FormulaData g2 = FILLRGN((T1 < T2),T2,T1);
            g2.SetAttrs("ExtendLR,Brush#80FF0000");
            // REF shifts the high back one bar, so the upper edge covers the Per bars before the
            // current one and the current bar's own high cannot raise it. LL does the same with
            // lows.
            FormulaData HL = HHV(REF(this.HIGH,1),PER);
            HL.Name = "hl";
            HL.SetAttrs("Width2,ColorBlue");
            FormulaData LL = LLV(REF(this.LOW,1),PER);
            LL.Name = "ll";
            LL.SetAttrs("Width2,ColorBlue");
            FormulaData Dist = HL - LL;
            Dist.Name = "dist";
            // Each level is measured down from HL. With HL 110 and LL 100, Dist is 10, so hf is
            // 107.64, cfh is 106.18, Mid is 105, cfl is 103.82 and lf is 102.36.
            FormulaData hf = HL - Dist * 0.236;
            hf.Name = "hf";
            FormulaData cfh = HL - Dist * 0.382;
            cfh.Name = "cfh";
            FormulaData Mid = HL - Dist * 0.5;
            Mid.Name = "Mid";
            Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl = HL - Dist * 0.618;
            cfl.Name = "cfl";
            FormulaData  lf = HL - Dist * 0.764;
            lf.Name = "lf";
            // A condition of 1 fills on every bar. g3 shades from the top edge down to hf, g4
            // shades the middle band from cfh to cfl, and g5 shades from the bottom edge up to lf.
            FormulaData g3 = FILLRGN(1,HL,hf);
            g3.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData g4 = FILLRGN(1,cfh,cfl);
            g4.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData g5 = FILLRGN(1,LL,lf);
            g5.SetAttrs("ExtendLR,Brush#30FFA500");
            // Dist, hf, cfh, cfl and lf are not in this list, so they only bound the fills and are
            // not drawn as lines.
            return new FormulaPackage(
            	new [] { T2
            	, T1
            	, g1
            	, g2
            	, HL
            	, LL
            	, Mid
            	, g3
            	, g4
            	, g5
            	}, "");
        }

        #region Properties
        /// <summary>
        /// Long name of the script
        /// </summary>
        public override string LongName
        {
            get { return "MA's"; }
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
