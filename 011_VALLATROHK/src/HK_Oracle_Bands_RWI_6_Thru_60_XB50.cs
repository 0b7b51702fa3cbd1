/*
 * Builds ten pairs of RWI_H and RWI_L series over widening period pairs. Each pair becomes a 1 or
 * 0 flag, and the ten flags are summed into a score scaled by 10. The score is averaged by MA with
 * a length of 3 into TotalA. The raw score is passed with the fixed level 50 to CROSSBELOW, and
 * only that result, named Event, goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RWI_6_Thru_60_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_RWI_6_Thru_60_XB50() : base()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stores the given provider in the inherited DataProvider property before any series
			// is built.
			DataProvider = DP;
			// Each pair passes the same two arguments to RWI_H and RWI_L, and the second is always
			// twice the first: (3, 6), (6, 12) up to (30, 60), in steps of 3 and 6.
			var rWIH5 = RWI_H(3, 6);
			rWIH5.Name = "RWIH5";
			rWIH5.SetAttrs("colorblue");
			var rWIL5 = RWI_L(3, 6);
			rWIL5.Name = "RWIL5";
			rWIL5.SetAttrs("colorred");
			var rWIH10 = RWI_H(6, 12);
			rWIH10.Name = "RWIH10";
			rWIH10.SetAttrs("colorblue");
			var rWIL10 = RWI_L(6, 12);
			rWIL10.Name = "RWIL10";
			rWIL10.SetAttrs("colorred");
			var rWIH15 = RWI_H(9, 18);
			rWIH15.Name = "RWIH15";
			rWIH15.SetAttrs("colorblue");
			var rWIL15 = RWI_L(9, 18);
			rWIL15.Name = "RWIL15";
			rWIL15.SetAttrs("colorred");
			var rWIH20 = RWI_H(12, 24);
			rWIH20.Name = "RWIH20";
			rWIH20.SetAttrs("colorblue");
			var rWIL20 = RWI_L(12, 24);
			rWIL20.Name = "RWIL20";
			rWIL20.SetAttrs("colorred");
			var rWIH25 = RWI_H(15, 30);
			rWIH25.Name = "RWIH25";
			rWIH25.SetAttrs("colorblue");
			var rWIL25 = RWI_L(15, 30);
			rWIL25.Name = "RWIL25";
			rWIL25.SetAttrs("colorred");
			var rWIH30 = RWI_H(18, 36);
			rWIH30.Name = "RWIH30";
			rWIH30.SetAttrs("colorblue");
			var rWIL30 = RWI_L(18, 36);
			rWIL30.Name = "RWIL30";
			rWIL30.SetAttrs("colorred");
			var rWIH35 = RWI_H(21, 42);
			rWIH35.Name = "RWIH35";
			rWIH35.SetAttrs("colorblue");
			var rWIL35 = RWI_L(21, 42);
			rWIL35.Name = "RWIL35";
			rWIL35.SetAttrs("colorred");
			var rWIH40 = RWI_H(24, 48);
			rWIH40.Name = "RWIH40";
			rWIH40.SetAttrs("colorblue");
			var rWIL40 = RWI_L(24, 48);
			rWIL40.Name = "RWIL40";
			rWIL40.SetAttrs("colorred");
			var rWIH45 = RWI_H(27, 54);
			rWIH45.Name = "RWIH45";
			rWIH45.SetAttrs("colorblue");
			var rWIL45 = RWI_L(27, 54);
			rWIL45.Name = "RWIL45";
			rWIL45.SetAttrs("colorred");
			var rWIH50 = RWI_H(30, 60);
			rWIH50.Name = "RWIH50";
			rWIH50.SetAttrs("colorblue");
			var rWIL50 = RWI_L(30, 60);
			rWIL50.Name = "RWIL50";
			rWIL50.SetAttrs("colorred");
			// A flag is 1 where the RWI_H series is greater than or equal to its RWI_L partner and
			// 0 otherwise, so a tie counts as 1.
			var a5 = IF(rWIH5 >= rWIL5, 1, 0);
			a5.Name = "A5";
			var a10 = IF(rWIH10 >= rWIL10, 1, 0);
			a10.Name = "A10";
			var a15 = IF(rWIH15 >= rWIL15, 1, 0);
			a15.Name = "A15";
			var a20 = IF(rWIH20 >= rWIL20, 1, 0);
			a20.Name = "A20";
			var a25 = IF(rWIH25 >= rWIL25, 1, 0);
			a25.Name = "A25";
			var a30 = IF(rWIH30 >= rWIL30, 1, 0);
			a30.Name = "A30";
			var a35 = IF(rWIH35 >= rWIL35, 1, 0);
			a35.Name = "A35";
			var a40 = IF(rWIH40 >= rWIL40, 1, 0);
			a40.Name = "A40";
			var a45 = IF(rWIH45 >= rWIL45, 1, 0);
			a45.Name = "A45";
			var a50 = IF(rWIH50 >= rWIL50, 1, 0);
			a50.Name = "A50";
			// Ten flags of 0 or 1, summed and multiplied by 10, give a score from 0 to 100 in
			// steps of 10; for example, 6 flags at 1 give 60.
			var total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * 10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			var totalA = MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
			// The raw score is compared with 50 here, not TotalA; since the score moves in steps
			// of 10, it can sit exactly on 50.
			var Event = CROSSBELOW(total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			// Only Event is returned; the other series get names and attributes but are not put in
			// the package.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		/// <summary>
		/// Matches the name that Run gives the returned series.
		/// </summary>
		public override string LongName => "Event";

		public override string Description => "";
	}
}
