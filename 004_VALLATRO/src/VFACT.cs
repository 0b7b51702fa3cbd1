/*
 * Measures each bar's volume against its N-bar simple average of volume and returns the ratio as
 * the only series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Morales and Kacher")]
    public class VFACT : FormulaBase
    {
		public double N;


        public VFACT()
        {
            // N defaults to 50 bars and is bounded to 1 through 1000.
            this.AddParam("N", "50", "1", "1000", "", FormulaParamType.Generic);
           }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData MAV = MA(V, N);
            MAV.Name = "MAV";

            // Today's volume divided by the average; 300,000 shares against a 50-bar average of
            // 150,000 gives 2, and below-average volume gives a value under 1.
            FormulaData F = V / MAV;
            F.Name = "F";
    
            return new FormulaPackage(new FormulaData[] { F }, "");                
        }

        public override string LongName
        {
            get { return "Volume Factor "; }
        }

        public override string Description
        {
            get { return "Indicates how the current bar's volume compares to the N period moving average of volume. The output is expressed as a factor, for example a value of 2 indicates that current bar's volume is twice as high as the N-Period moving average of volume."; }
        }
    }
}
