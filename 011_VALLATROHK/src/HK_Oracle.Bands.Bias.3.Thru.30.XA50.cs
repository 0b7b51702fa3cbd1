/*
 * Counts how many of ten short-period close-to-average deviations are non-negative and reports
 * when that count crosses above 50. Run stores the provider, then forms biases over MA periods 3
 * to 30 in steps of 3. Each bias becomes a 0/1 flag, and Total sums the flags times 10, giving 0
 * to 100. Event is CROSSABOVE(Total, 50), and Event alone is returned; no band lines are built in
 * this variant.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK {
		/// <summary>
		/// HK_Oracle.Bands.Bias.3.Thru.30.XA50
		/// </summary>
		[JalveVel.Edge.UserCategory("HK")]
		public class HK_Oracle_Bands_Bias_3_Thru_30_XA50 : FormulaBase
		{
			public HK_Oracle_Bands_Bias_3_Thru_30_XA50 ()
			{
			}
		
			public override FormulaPackage Run (IDataProvider DP)
			{
				// The provider is assigned before the first CLOSE or MA term is built.
				this.DataProvider = DP;
        
        //Code Body From Here!
        FormulaData Bias5 = ((CLOSE - MA(CLOSE, 3)) / MA(CLOSE, 3)) * 100;
        // Bias5 uses MA(CLOSE, 3). For example, a close of 103 against an average of 100 gives a
        // bias of 3.
        Bias5.Name = "BIAS5";
        // The remaining periods are 6, 9 and so on up to 30, each a multiple of 3, while the names
        // step by 5.
        FormulaData Bias10 = ((CLOSE-MA(CLOSE,6))/MA(CLOSE,6))*100;
        Bias10.Name = "BIAS10";
        FormulaData Bias15 = ((CLOSE-MA(CLOSE,9))/MA(CLOSE,9))*100;
        Bias15.Name = "BIAS15";
        FormulaData Bias20 = ((CLOSE-MA(CLOSE,12))/MA(CLOSE,12))*100;
        Bias20.Name = "BIAS20";
        FormulaData Bias25 = ((CLOSE-MA(CLOSE,15))/MA(CLOSE,15))*100;
        Bias25.Name = "BIAS25";
        FormulaData Bias30 = ((CLOSE - MA(CLOSE, 18)) / MA(CLOSE, 18)) * 100;
        Bias30.Name = "BIAS30";
        FormulaData Bias35 = ((CLOSE-MA(CLOSE,21))/MA(CLOSE,21))*100;
        Bias35.Name = "BIAS35";
        FormulaData Bias40 = ((CLOSE-MA(CLOSE,24))/MA(CLOSE,24))*100;
        Bias40.Name = "BIAS40";
        FormulaData Bias45 = ((CLOSE-MA(CLOSE,27))/MA(CLOSE,27))*100;
        Bias45.Name = "BIAS45";
        FormulaData Bias50 = ((CLOSE-MA(CLOSE,30))/MA(CLOSE,30))*100;
        Bias50.Name = "BIAS50";
				// A flag is 1 when its bias is at least 0, so a close equal to its average counts
				// as set.
				FormulaData A5 = IF(Bias5 >= 0,1, 0);
        A5.Name = "A5";
				FormulaData A10 = IF(Bias10 >= 0,1, 0);
        A10.Name = "A10";
				FormulaData A15 = IF(Bias15 >= 0,1, 0);
        A15.Name = "A15";
				FormulaData A20 = IF(Bias20 >= 0,1, 0);
        A20.Name = "A20";
				FormulaData A25 = IF(Bias25 >= 0,1, 0);
        A25.Name = "A25";
				FormulaData A30 = IF(Bias30 >= 0,1, 0);
        A30.Name = "A30";
				FormulaData A35 = IF(Bias35 >= 0,1, 0);
        A35.Name = "A35";
				FormulaData A40 = IF(Bias40 >= 0,1, 0);
        A40.Name = "A40";
				FormulaData A45 = IF(Bias45 >= 0,1, 0);
        A45.Name = "A45";
				FormulaData A50 = IF(Bias50 >= 0,1, 0);
        A50.Name = "A50";
				// Total runs from 0 to 100 in tens. For example, six set flags give 60, and
				// exactly five give the level 50 used by Event.
				FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
        Total.Name = "Total";
        Total.SetAttrs("width2,ColorBlack");
				FormulaData TotalA = MA(Total,3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
				
				// Event uses the fixed level 50, not TotalA, as its reference.
				FormulaData Event = CROSSABOVE(Total,50);
        Event.Name = "Event";
        // Only a color attribute is set on Event here, with no width attribute.
        Event.SetAttrs("ColorGreen");
        
				
        // Event is the only series in the returned package.
        return new FormulaPackage (new FormulaData[] {
          Event
        }, "");
			}
			
			public override string LongName {
				get {
					return "Event";
				}
			}
 
			public override string Description {
				get {
					return "";
				}
			}
		}
}
