/*
 * Computes the same DeMarker oscillator D, its 30-bar average A1 and A1's 34-bar deviation bands
 * as the upper-band variant. The output is D plus an Event series from CROSS(LZ, A1), which tests
 * the lower band against A1.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TD_DeMarker_XBLZ : FormulaBase
    {
        public double PER1 = 0.0;
        public double PER2 = 0.0;


        public HK_TD_DeMarker_XBLZ () 
            : base()
        {
            	// Per1 sets the window of the up and down move averages, and Per2 sets the short
            	// average of D; Run reads them through the fields PER1 and PER2.
            	base.AddParam("Per1","15","2","100","");
	base.AddParam("Per2","3","2","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	FormulaData A = IF((H > REF(H,1)),(H-REF(H,1)),0); A.Name="A";
	FormulaData B = IF((L > REF(L,1)),0,(REF(L,1)-L)); B.Name="B";
	// The down-move average sits in the denominator, so falling lows pull D toward 0 and rising
	// highs push it toward 100.
	FormulaData D = 100*(MA(A,PER1)/(MA(A,PER1)+MA(B,PER1))); D.Name="D"; D.SetAttrs("ColorGreen");
	STD(D,30 ).Name="SD";
	// A1 is D averaged over a fixed 30 bars, whatever PER1 and PER2 are.
	FormulaData A1 = MA(D,30 ); A1.Name="A1";
	FormulaData Sig = MA(D,PER2); Sig.Name="Sig"; Sig.SetAttrs("ColorRed");
	FormulaData UZ = MA(A1,34)+1.3185*STD(A1,34); UZ.Name="UZ"; UZ.SetAttrs("width2,colorViolet");
	// The lower band is 1.3185 deviations of A1 below its 34-bar mean.
	FormulaData LZ = MA(A1,34)-1.3185*STD(A1,34); LZ.Name="LZ"; LZ.SetAttrs("width2,colorViolet");
	// LZ is the first argument and A1 the second, the reverse of the A1-first order in the
	// upper-band variant.
	FormulaData Event = CROSS(LZ,A1); Event.Name="Event";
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
