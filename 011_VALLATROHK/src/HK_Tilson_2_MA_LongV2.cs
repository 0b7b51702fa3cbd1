using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK {
	/// <summary>
	/// Flags bars where the bar midpoint (open+close)/2 rises above the lower of the two averages.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Tilson_2_MA_LongV2 : FormulaBase {
																	// N1 and N2 convert to strings in the Constructor below
		public double        N1;    /// Length of First Tilson  (i.e. Fast Length)
		public double        N2;    /// Length of Second Tilson (i.e. Slow Length)

		// --------------------- Formula Constructor ---------------------
		public HK_Tilson_2_MA_LongV2() {
			// --- Add N for the Tilson1 ---
			AddParam("n1","3","0","200",""); /// Length of First Tilson  (i.e. Fast Length)
			AddParam("n2","4","0","300",""); /// Length of Second Tilson (i.e. Slow Length)
		}
					
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
		
		//--- Begin Inserted Tilson Function ----
		FormulaData A1 = (O + C)/2;
		A1.Name = "A1";
		// Each chained EMA adds lag, so T1 and T2 need several bars before they settle. Early
		// crosses may be unreliable.
		FormulaData e1 = EMA(A1, N1);
		e1.Name = "e1";
		FormulaData e2 = EMA(e1, N1);
		e2.Name = "e2";
		FormulaData e3 = EMA(e2, N1);
		e3.Name = "e3";
		FormulaData e4 = EMA(e3, N1);
		e4.Name = "e4";
		FormulaData e5 = EMA(e4, N1);
		e5.Name = "e5";
		FormulaData e6 = EMA(e5, N1);
		e6.Name = "e6";
		
		FormulaData e1a = EMA(A1, N2);
		e1a.Name = "e1a";
		FormulaData e2a = EMA(e1a, N2);
		e2a.Name = "e2a";
		FormulaData e3a = EMA(e2a, N2);
		e3a.Name = "e3a";
		FormulaData e4a = EMA(e3a, N2);
		e4a.Name = "e4a";
		FormulaData e5a = EMA(e4a, N2);
		e5a.Name = "e5a";
		FormulaData e6a = EMA(e5a, N2);
		e6a.Name = "e6a";
		
		// --- Begin Insert of Tilson Defaults
		FormulaData c1 = -0.236029032; 
		c1.Name = "c1";
		FormulaData c2=	1.853859096;
		c2.Name = "c2";
		FormulaData c3=	-4.853631096;
		c3.Name = "c3";
		FormulaData c4=	4.235801032;
		c4.Name = "c4";
		// --- End Insert Tilson Defaults
		
		FormulaData T2=	c1*e6a+c2*e5a+c3*e4a+c4*e3a;
		T2.Name = "T2";
		T2.SetAttrs("Width2,ColorDARKBLUE");
		
		FormulaData T1=	c1*e6+c2*e5+c3*e4+c4*e3;
		T1.Name = "T1";
		T1.SetAttrs("Width2,ColorTEAL");
		
		// MIN picks whichever average is lower on each bar. The event can fire while the midpoint
		// is still under the other average. A1 here is the midpoint series, not a band.
		FormulaData Event = CROSSABOVE(A1,MIN(T1,T2));
		Event.Name = "Event";
		Event.SetAttrs("width2,ColorTeal");
		
		return new FormulaPackage(new FormulaData [] {Event},"");
		}
		
		public override string LongName {
			get { return "Event"; }
		}
		
		public override string Description {
			get { return ""; }
		}						
	}
}
