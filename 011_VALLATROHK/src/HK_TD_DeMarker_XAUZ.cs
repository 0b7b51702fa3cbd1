/*
 * Builds a DeMarker-style oscillator D from bar highs and lows. It smooths D into A1 over 30 bars
 * and puts bands 1.3185 standard deviations either side of A1's 34-bar average. The output is D
 * plus an Event series from CROSS(A1, UZ), which tests A1 against the upper band.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TD_DeMarker_XAUZ : FormulaBase
    {
        /// <summary>
        /// PER1 is the averaging window of the up and down moves inside D.
        /// </summary>
        public double PER1 = 0.0;
        public double PER2 = 0.0;


        public HK_TD_DeMarker_XAUZ () 
            : base()
        {
            	base.AddParam("Per1","15","2","100","");
	base.AddParam("Per2","3","2","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	// A is the rise of each high over the previous high, or 0 when the high did not rise.
	FormulaData A = IF((H > REF(H,1)),(H-REF(H,1)),0); A.Name="A";
	// B is the fall of each low below the previous low, or 0 when the low rose; an unchanged low
	// also gives 0, so B is never negative.
	FormulaData B = IF((L > REF(L,1)),0,(REF(L,1)-L)); B.Name="B";
	// A and B are never negative, so D stays between 0 and 100; for example, averages of 3 for A
	// and 1 for B give 100*3/4 = 75.
	FormulaData D = 100*(MA(A,PER1)/(MA(A,PER1)+MA(B,PER1))); D.Name="D"; D.SetAttrs("ColorGreen");
	STD(D,30 ).Name="SD";
	FormulaData A1 = MA(D,30 ); A1.Name="A1";
	FormulaData Sig = MA(D,PER2); Sig.Name="Sig"; Sig.SetAttrs("ColorRed");
	// For example, a 34-bar mean of 50 with a deviation of 4 gives UZ = 50 + 1.3185*4 = 55.274,
	// and LZ = 44.726 on the next line.
	FormulaData UZ = MA(A1,34)+1.3185*STD(A1,34); UZ.Name="UZ"; UZ.SetAttrs("width2,colorViolet");
	FormulaData LZ = MA(A1,34)-1.3185*STD(A1,34); LZ.Name="LZ"; LZ.SetAttrs("width2,colorViolet");
	// A1 comes first and UZ second; the sibling variants reverse this order or use another band.
	FormulaData Event = CROSS(A1,UZ); Event.Name="Event";
	
	return new  FormulaPackage(new FormulaData[] { D,Event});
            // END_YOUR_CODE
        }
        
        //======================================================================
        // Format
        //======================================================================
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
        	
        //======================================================================
    }
  
}
