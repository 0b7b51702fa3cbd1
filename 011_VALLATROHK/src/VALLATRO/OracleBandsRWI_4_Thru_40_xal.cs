/*
 * Two LANDERA formulas build a score from ten RWI_H/RWI_L pairs whose arguments run from (2, 4) to
 * (20, 40), and each returns an Event built with CROSSABOVE. Run stores the data provider, derives
 * the ten pairs, compares each with >=, passes each comparison to IF with 1 and 0, sums the ten
 * results times 10 into Total, and takes MA(Total, 3) as TotalA. The XA50 class returns CROSSABOVE
 * of Total against the constant 50, and the LANDANIX class returns CROSSABOVE of Total against
 * TotalA. Event is the only series in each returned package and is given ColorGreen.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	namespace LANDERA
	{
		/// <summary>
		/// Uses the same Total as the LANDANIX class below but tests it against the constant 50.
		/// The class has no fields, so each Run rebuilds every series.
		/// </summary>
		[UserCategory("LANDERA")]
		public class HK_Oracle_Bands_RWI_4_Thru_40_XA50 : FormulaBase
		{
			
			public HK_Oracle_Bands_RWI_4_Thru_40_XA50()
			{

			}

			public override FormulaPackage Run(IDataProvider DP)
			{
				// Must stay the first statement, so that every RWI_H, RWI_L, IF, MA and CROSSABOVE
				// call after it runs once this run's provider is assigned.
				DataProvider = DP;
				//Script
				FormulaData RWIH5 = RWI_H(2, 4);
				// Both members of a pair get the same arguments; the second steps by 4 from 4 to
				// 40 and the first is exactly half of it. The name suffix counts 5 to 50 and
				// matches neither argument, so RWIH30 comes from (12, 24) and RWIH50 from (20,
				// 40).
				RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
				FormulaData RWIL5 = RWI_L(2, 4);
				RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");
				FormulaData RWIH10 = RWI_H(4, 8);
				RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
				FormulaData RWIL10 = RWI_L(4, 8);
				RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");
				FormulaData RWIH15 = RWI_H(6, 12);
				RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
				FormulaData RWIL15 = RWI_L(6, 12);
				RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");
				FormulaData RWIH20 = RWI_H(8, 16);
				RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
				FormulaData RWIL20 = RWI_L(8, 16);
				RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");
				FormulaData RWIH25 = RWI_H(10, 20);
				RWIH25.Name = "RWIH25"; RWIH25.SetAttrs("colorblue");
				FormulaData RWIL25 = RWI_L(10, 20);
				RWIL25.Name = "RWIL25"; RWIL25.SetAttrs("colorred");
				FormulaData RWIH30 = RWI_H(12, 24);
				RWIH30.Name = "RWIH30"; RWIH30.SetAttrs("colorblue");
				FormulaData RWIL30 = RWI_L(12, 24);
				RWIL30.Name = "RWIL30"; RWIL30.SetAttrs("colorred");
				FormulaData RWIH35 = RWI_H(14, 28);
				RWIH35.Name = "RWIH35"; RWIH35.SetAttrs("colorblue");
				FormulaData RWIL35 = RWI_L(14, 28);
				RWIL35.Name = "RWIL35"; RWIL35.SetAttrs("colorred");
				FormulaData RWIH40 = RWI_H(16, 32);
				RWIH40.Name = "RWIH40"; RWIH40.SetAttrs("colorblue");
				FormulaData RWIL40 = RWI_L(16, 32);
				RWIL40.Name = "RWIL40"; RWIL40.SetAttrs("colorred");
				FormulaData RWIH45 = RWI_H(18, 36);
				RWIH45.Name = "RWIH45"; RWIH45.SetAttrs("colorblue");
				FormulaData RWIL45 = RWI_L(18, 36);
				RWIL45.Name = "RWIL45"; RWIL45.SetAttrs("colorred");
				FormulaData RWIH50 = RWI_H(20, 40);
				RWIH50.Name = "RWIH50"; RWIH50.SetAttrs("colorblue");
				FormulaData RWIL50 = RWI_L(20, 40);
				RWIL50.Name = "RWIL50"; RWIL50.SetAttrs("colorred");
				// The >= test lets ties between RWI_H and RWI_L meet the condition, the same as
				// RWI_H being higher.
				FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0);
				A5.Name = "A5";
				FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);
				A10.Name = "A10";
				FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);
				A15.Name = "A15";
				FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0);
				A20.Name = "A20";
				FormulaData A25 = IF(RWIH25 >= RWIL25, 1, 0);
				A25.Name = "A25";
				FormulaData A30 = IF(RWIH30 >= RWIL30, 1, 0);
				A30.Name = "A30";
				FormulaData A35 = IF(RWIH35 >= RWIL35, 1, 0);
				A35.Name = "A35";
				FormulaData A40 = IF(RWIH40 >= RWIL40, 1, 0);
				A40.Name = "A40";
				FormulaData A45 = IF(RWIH45 >= RWIL45, 1, 0);
				A45.Name = "A45";
				FormulaData A50 = IF(RWIH50 >= RWIL50, 1, 0);
				A50.Name = "A50";
				// This is a sum of ten terms scaled by 10. Terms summing to 3 give 30 and terms
				// summing to 6 give 60, so a step from 3 to 6 carries Total from below the
				// constant 50 to above it.
				FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
				// Not used by the 50-line event; kept to mirror the LANDANIX variant.
				FormulaData TotalA = MA(Total, 3);
				TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
				FormulaData Event = CROSSABOVE(Total, 50);
				Event.Name = "Event"; Event.SetAttrs("ColorGreen");
				// Only Event is placed in the array; the names and attributes set on the other
				// series remain on series outside the package.
				return new FormulaPackage(new FormulaData[] { Event }, "");
			}

			/// <summary>
			/// LongName is "Event" in all four classes across both files, so this property alone
			/// does not tell them apart.
			/// </summary>
			public override string LongName
			{
				get { return "Event"; }
			}

			public override string Description
			{
				get { return ""; }
			}
		}

		/// <summary>
		/// Mirrors the XA50 class line for line up to TotalA, then compares Total with TotalA
		/// instead of 50. The XBS class in the other file uses CROSSBELOW with a TotalA built the
		/// same way.
		/// </summary>
		[UserCategory("LANDERA")]
		public class HK_Oracle_Bands_RWI_4_Thru_40_LANDANIX : FormulaBase
		{
			
			public HK_Oracle_Bands_RWI_4_Thru_40_LANDANIX()
			{

			}

			public override FormulaPackage Run(IDataProvider DP)
			{
				// Assigned first for the same ordering reason as in the XA50 class.
				DataProvider = DP;
				//Script
				FormulaData RWIH5 = RWI_H(2, 4);
				RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
				FormulaData RWIL5 = RWI_L(2, 4);
				RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");
				FormulaData RWIH10 = RWI_H(4, 8);
				RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
				FormulaData RWIL10 = RWI_L(4, 8);
				RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");
				FormulaData RWIH15 = RWI_H(6, 12);
				RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
				FormulaData RWIL15 = RWI_L(6, 12);
				RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");
				FormulaData RWIH20 = RWI_H(8, 16);
				RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
				FormulaData RWIL20 = RWI_L(8, 16);
				RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");
				FormulaData RWIH25 = RWI_H(10, 20);
				RWIH25.Name = "RWIH25"; RWIH25.SetAttrs("colorblue");
				FormulaData RWIL25 = RWI_L(10, 20);
				RWIL25.Name = "RWIL25"; RWIL25.SetAttrs("colorred");
				FormulaData RWIH30 = RWI_H(12, 24);
				RWIH30.Name = "RWIH30"; RWIH30.SetAttrs("colorblue");
				FormulaData RWIL30 = RWI_L(12, 24);
				RWIL30.Name = "RWIL30"; RWIL30.SetAttrs("colorred");
				FormulaData RWIH35 = RWI_H(14, 28);
				RWIH35.Name = "RWIH35"; RWIH35.SetAttrs("colorblue");
				FormulaData RWIL35 = RWI_L(14, 28);
				RWIL35.Name = "RWIL35"; RWIL35.SetAttrs("colorred");
				FormulaData RWIH40 = RWI_H(16, 32);
				RWIH40.Name = "RWIH40"; RWIH40.SetAttrs("colorblue");
				FormulaData RWIL40 = RWI_L(16, 32);
				RWIL40.Name = "RWIL40"; RWIL40.SetAttrs("colorred");
				FormulaData RWIH45 = RWI_H(18, 36);
				RWIH45.Name = "RWIH45"; RWIH45.SetAttrs("colorblue");
				FormulaData RWIL45 = RWI_L(18, 36);
				RWIL45.Name = "RWIL45"; RWIL45.SetAttrs("colorred");
				FormulaData RWIH50 = RWI_H(20, 40);
				RWIH50.Name = "RWIH50"; RWIH50.SetAttrs("colorblue");
				FormulaData RWIL50 = RWI_L(20, 40);
				RWIL50.Name = "RWIL50"; RWIL50.SetAttrs("colorred");
				FormulaData A5 = IF(RWIH5 >= RWIL5, 1, 0);
				A5.Name = "A5";
				FormulaData A10 = IF(RWIH10 >= RWIL10, 1, 0);
				A10.Name = "A10";
				FormulaData A15 = IF(RWIH15 >= RWIL15, 1, 0);
				A15.Name = "A15";
				FormulaData A20 = IF(RWIH20 >= RWIL20, 1, 0);
				A20.Name = "A20";
				FormulaData A25 = IF(RWIH25 >= RWIL25, 1, 0);
				A25.Name = "A25";
				FormulaData A30 = IF(RWIH30 >= RWIL30, 1, 0);
				A30.Name = "A30";
				FormulaData A35 = IF(RWIH35 >= RWIL35, 1, 0);
				A35.Name = "A35";
				FormulaData A40 = IF(RWIH40 >= RWIL40, 1, 0);
				A40.Name = "A40";
				FormulaData A45 = IF(RWIH45 >= RWIL45, 1, 0);
				A45.Name = "A45";
				FormulaData A50 = IF(RWIH50 >= RWIL50, 1, 0);
				A50.Name = "A50";
				// Uses the same ten-term sum times 10 as XA50. A change to the argument pairs or
				// the scaling here must be matched there to keep both Events built from one Total.
				FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
				// TotalA comes from the finished Total and is the second input to CROSSABOVE, so
				// it must sit between Total and Event.
				FormulaData TotalA = MA(Total, 3);
				TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
				FormulaData Event = CROSSABOVE(Total, TotalA);
				Event.Name = "Event"; Event.SetAttrs("ColorGreen");
				return new FormulaPackage(new FormulaData[] { Event }, "");
			}

			public override string LongName
			{
				get { return "Event"; }
			}

			public override string Description
			{
				get { return ""; }
			}
		}
	}
}
