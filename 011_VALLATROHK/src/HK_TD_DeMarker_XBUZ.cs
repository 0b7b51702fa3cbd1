/*
 * Computes the DeMarker oscillator D, its 30-bar average A1 and A1's 34-bar deviation bands. The
 * output is D plus an Event series from CROSS(UZ, A1), which puts the upper band first and A1
 * second, the reverse of the upper-band variant.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TD_DeMarker_XBUZ : FormulaBase
    {
        public double PER1 = 0.0;
        public double PER2 = 0.0;


        public HK_TD_DeMarker_XBUZ () 
            : base()
        {
            	// Per1 sets the window of the up and down move averages that make up D.
            	base.AddParam("Per1","15","2","100","");
	base.AddParam("Per2","3","2","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	FormulaData A = IF((H > REF(H,1)),(H-REF(H,1)),0); A.Name="A";
	FormulaData B = IF((L > REF(L,1)),0,(REF(L,1)-L)); B.Name="B";
	// When the highs keep rising and the lows never fall across the window, the down average is 0
	// and D reaches 100.
	FormulaData D = 100*(MA(A,PER1)/(MA(A,PER1)+MA(B,PER1))); D.Name="D"; D.SetAttrs("ColorGreen");
	STD(D,30 ).Name="SD";
	FormulaData A1 = MA(D,30 ); A1.Name="A1";
	FormulaData Sig = MA(D,PER2); Sig.Name="Sig"; Sig.SetAttrs("ColorRed");
	// For example, a 34-bar mean of 60 with a deviation of 2 gives UZ = 60 + 2.637 = 62.637.
	FormulaData UZ = MA(A1,34)+1.3185*STD(A1,34); UZ.Name="UZ"; UZ.SetAttrs("width2,colorViolet");
	FormulaData LZ = MA(A1,34)-1.3185*STD(A1,34); LZ.Name="LZ"; LZ.SetAttrs("width2,colorViolet");
	// UZ is the first argument and A1 the second, so the same two lines as the A1-first variant
	// are tested in the opposite order.
	FormulaData Event = CROSS(UZ,A1); Event.Name="Event";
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
