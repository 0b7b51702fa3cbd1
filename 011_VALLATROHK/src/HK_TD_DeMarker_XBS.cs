/*
 * Computes the DeMarker oscillator D, its 30-bar average A1 and a PER2-bar signal average Sig. The
 * output is D plus an Event series from CROSS(Sig, A1), which compares the short and long averages
 * of the same oscillator. The deviation bands are still built but play no part in the Event.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;


    [UserCategory("HK")]
    public class  HK_TD_DeMarker_XBS : FormulaBase
    {
        public double PER1 = 0.0;
        public double PER2 = 0.0;


        public HK_TD_DeMarker_XBS () 
            : base()
        {
            	// Per2 sets the length of the signal average Sig that drives the Event here.
            	base.AddParam("Per1","15","2","100","");
	base.AddParam("Per2","3","2","100","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // BEGIN_YOUR_CODE
            DataProvider = DP;

	FormulaData A = IF((H > REF(H,1)),(H-REF(H,1)),0); A.Name="A";
	FormulaData B = IF((L > REF(L,1)),0,(REF(L,1)-L)); B.Name="B";
	// For example, averages of 2 for the up moves and 2 for the down moves give 100*2/4 = 50.
	FormulaData D = 100*(MA(A,PER1)/(MA(A,PER1)+MA(B,PER1))); D.Name="D"; D.SetAttrs("ColorGreen");
	STD(D,30 ).Name="SD";
	FormulaData A1 = MA(D,30 ); A1.Name="A1";
	// With PER2 below 30, Sig follows D faster than A1 does; for example, a PER2 of 3 averages
	// only the last three D values.
	FormulaData Sig = MA(D,PER2); Sig.Name="Sig"; Sig.SetAttrs("ColorRed");
	FormulaData UZ = MA(A1,34)+1.3185*STD(A1,34); UZ.Name="UZ"; UZ.SetAttrs("width2,colorViolet");
	FormulaData LZ = MA(A1,34)-1.3185*STD(A1,34); LZ.Name="LZ"; LZ.SetAttrs("width2,colorViolet");
	// Sig is the first argument and A1 the second, so the Event compares the fast average of D
	// with the slow one.
	FormulaData Event = CROSS(Sig,A1); Event.Name="Event";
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
