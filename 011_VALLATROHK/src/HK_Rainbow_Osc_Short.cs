/*
 * Returns a 0/1 event series marking bars where the rainbow oscillator B, built as in the Osc
 * indicator, crosses below zero, mirroring the Long variant.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Rainbow_Osc_Short : FormulaBase
    {
		public HK_Rainbow_Osc_Short() : base()
		{
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData B = 100 * (C - (MA(C, 2) + MA(MA(C, 2), 2) + MA(MA(MA(C, 2), 2), 2) + MA(MA(MA(MA(C, 2), 2), 2), 2) + MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2) + MA(MA(MA(MA(MA(MA(MA(MA(MA(MA(C, 2), 2), 2), 2), 2), 2), 2), 2), 2), 2)) / 10) / (HHV(C, 10) - LLV(C, 10));
			B.Name = "B";
			// Zero comes first, so this flags 0 overtaking B, meaning B falling through zero,
			// which is the reverse of CROSS(B, 0).
			FormulaData Event = CROSS(0, B);
			Event.Name = "Event";

			// Only Event is returned, so B serves as an intermediate and is not plotted.
			return new FormulaPackage(new FormulaData[]{
				Event
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";				
			}
		}
    }
}
