using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Signals when the close crosses below the 38.2% fibonacci level of a Donchain channel
	/// </summary>
	[UserCategory("HK")]
	public class HK_Donchain_Channel_w_Fib_Zones_XBL3 : FormulaBase
	{
		/// <summary>
		/// Initialise the formula parameters
		/// </summary>
		public HK_Donchain_Channel_w_Fib_Zones_XBL3()
		{
			AddParam("Per", "21", "0", "100", "", FormulaParamType.Discrete);
		}

		public double PER;

		/// <summary>
		/// Run the function
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The channel is built from the previous PER bars, shifted one bar back, so the
			// current bar never sets its own band. The close is then compared against levels fixed
			// before that bar.
			FormulaData hl = HHV(REF(this.HIGH,1),PER); hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlue");
			FormulaData ll = LLV(REF(this.LOW,1),PER); ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");
			FormulaData dist = hl-ll; dist.Name = "dist";
			// Levels are measured down from the high. With hl=110 and ll=100, dist=10, so
			// hf=107.64, cfh=106.18, cfl=103.82 and lf=102.36.
			FormulaData hf = hl - dist*.236; hf.Name = "hf";
			FormulaData cfh = hl - dist*.382; cfh.Name = "cfh";
			FormulaData cfl = hl - dist*.618; cfl.Name = "cfl";
			FormulaData lf = hl - dist*.764; lf.Name = "lf";
			// This marks only bars where the close moves from above cfh to below it.
			FormulaData Event = CROSSBELOW(C,cfh); Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");
			return new FormulaPackage(new FormulaData[] {Event});
		}
		public override string LongName
		{
			get {return "Event";}
		}

		public override string Description
		{
			get {return "";}
		}
	}
}
