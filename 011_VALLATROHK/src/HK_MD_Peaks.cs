using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// HK_MD_Peaks
	/// </summary>
	[UserCategory("HK")]
	public class HK_MD_Peaks : FormulaBase
	{
		public double ZPCT1;
		public double ZPCT2;
		public double ZPCT3;

		/// <summary>
		/// Initializes a new instance of the <see cref="HK_MD_Peaks"/> class.
		/// </summary>
		public HK_MD_Peaks()
		{
			AddParam("ZPct1", "3", "2", "100", "", FormulaParamType.Int);
			AddParam("ZPct2", "6", "3", "100", "", FormulaParamType.Int);
			AddParam("ZPct3", "10", "6", "100", "", FormulaParamType.Int);
		}

		/// <summary>
		/// Runs the specified dp.
		/// </summary>
		/// <param name="DP">The dp.</param>
		/// <returns></returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Three zigzags of the close with rising reversal thresholds, so ZZ3 turns on the
			// fewest bars.
			var ZZ1= ZIG(C,ZPCT1); ZZ1.Name= "ZZ1";
			var ZZ2= ZIG(C,ZPCT2); ZZ2.Name= "ZZ2";
			var ZZ3= ZIG(C,ZPCT3); ZZ3.Name= "ZZ3";
			// A turn is a bar that rose into the prior bar and fell after it, so the prior bar is
			// a peak.
			var Turn1 = REF(ZZ1, 2) < REF(ZZ1, 1) & REF(ZZ1, 1) > ZZ1; Turn1.Name = "Turn1";
			var Turn2 = REF(ZZ2, 2) < REF(ZZ2, 1) & REF(ZZ2, 1) > ZZ2; Turn2.Name = "Turn2";
			var Turn3 = REF(ZZ3, 2) < REF(ZZ3, 1) & REF(ZZ3, 1) > ZZ3; Turn3.Name = "Turn3";
			// REF with -1 looks one bar ahead, marking the peak bar itself; the largest threshold
			// wins, so a peak seen by all three zigzags scores 3.
			var @event = IF(REF(Turn3, -1), 3,
								IF(REF(Turn2, -1), 2,
								IF(REF(Turn1, -1), 1, 0))); @event.Name = "event";
			return new FormulaPackage(new FormulaData[] {@event});
		}
		#region IFormulaDescription Members

		/// <summary>
		/// Gets the name of the long.
		/// </summary>
		/// <value>The name of the long.</value>
		public override string LongName
		{
			get { return ""; }
		}

		/// <summary>
		/// Gets the brief description.
		/// </summary>
		/// <value>The brief description.</value>
		public override string Description
		{
			get { return ""; }
		}
		#endregion
	}
}
