/*
 * Two LANDERA formulas build the same score from ten RWI_H/RWI_L pairs and differ only in the
 * Event they return. Run stores the data provider, derives ten RWI_H and RWI_L series, compares
 * each pair with >=, passes each comparison to IF with 1 and 0, sums the ten results times 10 into
 * Total, and takes MA(Total, 3) as TotalA. The XB50 class returns CROSSBELOW of Total against the
 * constant 50, and the XBS class returns CROSSBELOW of Total against TotalA. Each run returns a
 * package holding Event as its only series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	namespace LANDERA
	{
		/// <summary>
		/// The Event here depends on Total and the constant 50. The class declares no fields, so
		/// each Run rebuilds every series from scratch.
		/// </summary>
		[UserCategory("LANDERA")]
		public class HK_Oracle_Bands_RWI_3_Thru_30_XB50 : FormulaBase
		{
			
			public HK_Oracle_Bands_RWI_3_Thru_30_XB50()
			{

			}

			public override FormulaPackage Run(IDataProvider DP)
			{
				// Assigned before any series is built, so every RWI_H, RWI_L, IF, MA and
				// CROSSBELOW call below runs with this run's provider already in place.
				DataProvider = DP;
				//Script
				FormulaData RWIH5 = RWI_H(2, 3);
				// RWI_H and RWI_L in a pair get the same arguments; the second steps by 3 from 3
				// to 30 and the first is about half of it. The suffix in each name counts 5 to 50
				// and equals neither argument, so RWIH30 is built from (9, 18).
				RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
				FormulaData RWIL5 = RWI_L(2, 3);
				RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");
				FormulaData RWIH10 = RWI_H(3, 6);
				RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
				FormulaData RWIL10 = RWI_L(3, 6);
				RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");
				FormulaData RWIH15 = RWI_H(4, 9);
				RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
				FormulaData RWIL15 = RWI_L(4, 9);
				RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");
				FormulaData RWIH20 = RWI_H(6, 12);
				RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
				FormulaData RWIL20 = RWI_L(6, 12);
				RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");
				FormulaData RWIH25 = RWI_H(7, 15);
				RWIH25.Name = "RWIH25"; RWIH25.SetAttrs("colorblue");
				FormulaData RWIL25 = RWI_L(7, 15);
				RWIL25.Name = "RWIL25"; RWIL25.SetAttrs("colorred");
				FormulaData RWIH30 = RWI_H(9, 18);
				RWIH30.Name = "RWIH30"; RWIH30.SetAttrs("colorblue");
				FormulaData RWIL30 = RWI_L(9, 18);
				RWIL30.Name = "RWIL30"; RWIL30.SetAttrs("colorred");
				FormulaData RWIH35 = RWI_H(10, 21);
				RWIH35.Name = "RWIH35"; RWIH35.SetAttrs("colorblue");
				FormulaData RWIL35 = RWI_L(10, 21);
				RWIL35.Name = "RWIL35"; RWIL35.SetAttrs("colorred");
				FormulaData RWIH40 = RWI_H(12, 24);
				RWIH40.Name = "RWIH40"; RWIH40.SetAttrs("colorblue");
				FormulaData RWIL40 = RWI_L(12, 24);
				RWIL40.Name = "RWIL40"; RWIL40.SetAttrs("colorred");
				FormulaData RWIH45 = RWI_H(13, 27);
				RWIH45.Name = "RWIH45"; RWIH45.SetAttrs("colorblue");
				FormulaData RWIL45 = RWI_L(13, 27);
				RWIL45.Name = "RWIL45"; RWIL45.SetAttrs("colorred");
				FormulaData RWIH50 = RWI_H(15, 30);
				RWIH50.Name = "RWIH50"; RWIH50.SetAttrs("colorblue");
				FormulaData RWIL50 = RWI_L(15, 30);
				RWIL50.Name = "RWIL50"; RWIL50.SetAttrs("colorred");
				// With >=, a bar where RWI_H equals RWI_L meets the condition just as one with
				// RWI_H higher does.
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
				// Ten terms are summed and multiplied by 10, so terms summing to 7 give Total 70
				// and terms summing to 4 give 40. Adding or dropping a pair changes this sum, and
				// with it how Total relates to the constant 50 below.
				FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
				FormulaData TotalA = MA(Total, 3);
				TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
				FormulaData Event = CROSSBELOW(Total, 50);
				Event.Name = "Event"; Event.SetAttrs("ColorRed");
				// Only Event goes into the returned array; the names and attributes set on the
				// other series stay on series outside the package.
				return new FormulaPackage(new FormulaData[] { Event }, "");
			}

			/// <summary>
			/// Both classes in this file return "Event" here, so this property does not tell them
			/// apart.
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
		/// Builds Total exactly as the XB50 class does, with the same ten argument pairs, but
		/// compares it with its own MA(Total, 3) series instead of 50. A change to the pairs or the
		/// scaling has to be made in both classes to keep them in step.
		/// </summary>
		[UserCategory("LANDERA")]
		public class HK_Oracle_Bands_RWI_3_Thru_30_XBS : FormulaBase
		{
			
			public HK_Oracle_Bands_RWI_3_Thru_30_XBS()
			{

			}

			public override FormulaPackage Run(IDataProvider DP)
			{
				DataProvider = DP;
				//Script
				FormulaData RWIH5 = RWI_H(2, 3);
				RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
				FormulaData RWIL5 = RWI_L(2, 3);
				RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");
				FormulaData RWIH10 = RWI_H(3, 6);
				RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
				FormulaData RWIL10 = RWI_L(3, 6);
				RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");
				FormulaData RWIH15 = RWI_H(4, 9);
				RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
				FormulaData RWIL15 = RWI_L(4, 9);
				RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");
				FormulaData RWIH20 = RWI_H(6, 12);
				RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
				FormulaData RWIL20 = RWI_L(6, 12);
				RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");
				FormulaData RWIH25 = RWI_H(7, 15);
				RWIH25.Name = "RWIH25"; RWIH25.SetAttrs("colorblue");
				FormulaData RWIL25 = RWI_L(7, 15);
				RWIL25.Name = "RWIL25"; RWIL25.SetAttrs("colorred");
				FormulaData RWIH30 = RWI_H(9, 18);
				RWIH30.Name = "RWIH30"; RWIH30.SetAttrs("colorblue");
				FormulaData RWIL30 = RWI_L(9, 18);
				RWIL30.Name = "RWIL30"; RWIL30.SetAttrs("colorred");
				FormulaData RWIH35 = RWI_H(10, 21);
				RWIH35.Name = "RWIH35"; RWIH35.SetAttrs("colorblue");
				FormulaData RWIL35 = RWI_L(10, 21);
				RWIL35.Name = "RWIL35"; RWIL35.SetAttrs("colorred");
				FormulaData RWIH40 = RWI_H(12, 24);
				RWIH40.Name = "RWIH40"; RWIH40.SetAttrs("colorblue");
				FormulaData RWIL40 = RWI_L(12, 24);
				RWIL40.Name = "RWIL40"; RWIL40.SetAttrs("colorred");
				FormulaData RWIH45 = RWI_H(13, 27);
				RWIH45.Name = "RWIH45"; RWIH45.SetAttrs("colorblue");
				FormulaData RWIL45 = RWI_L(13, 27);
				RWIL45.Name = "RWIL45"; RWIL45.SetAttrs("colorred");
				FormulaData RWIH50 = RWI_H(15, 30);
				RWIH50.Name = "RWIH50"; RWIH50.SetAttrs("colorblue");
				FormulaData RWIL50 = RWI_L(15, 30);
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
				FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
				// TotalA is derived from the finished Total and feeds Event below, so it has to
				// stay after Total and before CROSSBELOW.
				FormulaData TotalA = MA(Total, 3);
				TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
				FormulaData Event = CROSSBELOW(Total, TotalA);
				Event.Name = "Event"; Event.SetAttrs("ColorRed");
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
