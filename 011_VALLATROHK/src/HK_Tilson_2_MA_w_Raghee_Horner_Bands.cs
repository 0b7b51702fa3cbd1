/*
 * Draws the same pair of six-EMA smoothed lines of the open–close midpoint as the channel script,
 * shaded by which line is higher, and adds 34-bar EMAs of high, close and low as bands. It shades
 * the gap between the lines and the high band only while both lines are above that band, and the
 * gap to the low band only while both are below it. Run reads its two periods from the fields,
 * sets the data provider first, and returns lines, bands and fills together.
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
	/// </summary>
    [UserCategory("HK")]
    public class HK_Tilson_2_MA_w_Raghee_Horner_Bands : FormulaBase
    {

        // script parameters
        public double N1;
        public double N2;

		/// <summary>
		/// Registers only the two EMA periods; the band length of 34 is written into Run and is not
		/// an input.
		/// </summary>
		public HK_Tilson_2_MA_w_Raghee_Horner_Bands()
		{

			// add parameters
			AddParam("n1", "3", "0", "200", "", FormulaParamType.Default);
			AddParam("n2", "4", "0", "300", "", FormulaParamType.Default);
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
            // These weights add up to 1, so a constant price leaves each smoothed line at that
            // price once the EMAs settle.
            FormulaData c1 = (FormulaData)(-.236029032);
            c1.Name = "c1";
            FormulaData c2 = (FormulaData)1.8538590959999999;
            c2.Name = "c2";
            FormulaData c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            FormulaData c4 = (FormulaData)4.2358010319999995;
            c4.Name = "c4";
            FormulaData T2 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T2.Name = "T2";
            T2.SetAttrs("Width2,ColorRed");
            FormulaData T1 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T1.Name = "T1";
            T1.SetAttrs("Width2,ColorBlue");
            FormulaData g1 = FILLRGN((T1 > T2),T1,T2);
            g1.SetAttrs("ExtendLR,Brush#800000FF");
            FormulaData g2 = FILLRGN((T1 < T2),T2,T1);
            g2.SetAttrs("ExtendLR,Brush#80FF0000");
            // The period 34 is a literal here and in the two bands below, so all three must be
            // edited together to keep them matched.
            FormulaData HB = EMA(this.HIGH,34);
            HB.Name = "HB";
            HB.SetAttrs("width2,ColorGreen");
            FormulaData CB = EMA(this.CLOSE,34);
            CB.Name = "CB";
            CB.SetAttrs("width2,ColorBlue");
            FormulaData LB = EMA(this.LOW,34);
            LB.Name = "LB";
            LB.SetAttrs("width2,ColorRed");
            // MIN of the two lines must clear HB, so both lines have to be above the band. With T1
            // at 105, T2 at 103 and HB at 102, the fill spans 103 down to 102; with T2 at 101,
            // nothing is filled.
            FormulaData g3 = FILLRGN((MIN(T1,T2) > HB),MIN(T1,T2),HB);
            g3.SetAttrs("ExtendLR,Brush#25008000");
            // This mirrors g3: the larger line must be under LB, so the fill runs from the upper
            // of the two lines to LB only while both lines are below the band.
            FormulaData g5 = FILLRGN((MAX(T1,T2) < LB),MAX(T1,T2),LB);
            g5.SetAttrs("ExtendLR,Brush#25800000");
            return new FormulaPackage(
            	new [] { T2
            	, T1
            	, g1
            	, g2
            	, HB
            	, CB
            	, LB
            	, g3
            	, g5
            	}, "");
        }

        #region Properties
        /// <summary>
        /// Long name of the script
        /// </summary>
        public override string LongName
        {
            // This is the same long name as the channel script, so the two cannot be told apart by
            // this text.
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
