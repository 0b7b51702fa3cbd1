/*
 * Counts how many of ten PDI-minus-MDI oscillators are non-negative and flags bars where that
 * count, scaled to 0–100, rises through the fixed midpoint of 50. The oscillators use periods 7,
 * 14 and so on up to 70, each reduced to 1 when at or above zero and 0 otherwise. Run binds the
 * data provider before any series is read and returns only the crossing series.
 */
namespace VALLATRO.HK
{

	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_DI_Osc_7_Thru_70_XA50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_DI_Osc_7_Thru_70_XA50()
		{

		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Comes first so that HIGH, LOW and CLOSE below refer to the data handed to this run.
			base.DataProvider = DP;
			// PDI minus MDI at one period. Later lines repeat this with periods 14 through 70 in
			// steps of 7, although the names run 5 through 50.
			JalveVel.Edge.Scripting.FormulaData DIOsc5 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 7) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 7);
			DIOsc5.Name = "DIOsc5";
			JalveVel.Edge.Scripting.FormulaData DIOsc10 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 14) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 14);
			DIOsc10.Name = "DIOsc10";
			JalveVel.Edge.Scripting.FormulaData DIOsc15 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 21) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 21);
			DIOsc15.Name = "DIOsc15";
			JalveVel.Edge.Scripting.FormulaData DIOsc20 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 28) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 28);
			DIOsc20.Name = "DIOsc20";
			JalveVel.Edge.Scripting.FormulaData DIOsc25 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 35) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 35);
			DIOsc25.Name = "DIOsc25";
			JalveVel.Edge.Scripting.FormulaData DIOsc30 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 42) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 42);
			DIOsc30.Name = "DIOsc30";
			JalveVel.Edge.Scripting.FormulaData DIOsc35 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 49) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 49);
			DIOsc35.Name = "DIOsc35";
			JalveVel.Edge.Scripting.FormulaData DIOsc40 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 56) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 56);
			DIOsc40.Name = "DIOsc40";
			JalveVel.Edge.Scripting.FormulaData DIOsc45 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 63) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 63);
			DIOsc45.Name = "DIOsc45";
			JalveVel.Edge.Scripting.FormulaData DIOsc50 = base.PDI(base.HIGH, base.LOW, base.CLOSE, 70) - base.MDI(base.HIGH, base.LOW, base.CLOSE, 70);
			DIOsc50.Name = "DIOsc50";
			// Non-negative maps to 1, so an oscillator of exactly zero still adds to the score.
			JalveVel.Edge.Scripting.FormulaData A5 = IF(DIOsc5 >= 0, 1, 0);
			A5.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData A10 = IF(DIOsc10 >= 0, 1, 0);
			A10.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData A15 = IF(DIOsc15 >= 0, 1, 0);
			A15.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData A20 = IF(DIOsc20 >= 0, 1, 0);
			A20.Name = "A20";
			JalveVel.Edge.Scripting.FormulaData A25 = IF(DIOsc25 >= 0, 1, 0);
			A25.Name = "A25";
			JalveVel.Edge.Scripting.FormulaData A30 = IF(DIOsc30 >= 0, 1, 0);
			A30.Name = "A30";
			JalveVel.Edge.Scripting.FormulaData A35 = IF(DIOsc35 >= 0, 1, 0);
			A35.Name = "A35";
			JalveVel.Edge.Scripting.FormulaData A40 = IF(DIOsc40 >= 0, 1, 0);
			A40.Name = "A40";
			JalveVel.Edge.Scripting.FormulaData A45 = IF(DIOsc45 >= 0, 1, 0);
			A45.Name = "A45";
			JalveVel.Edge.Scripting.FormulaData A50 = IF(DIOsc50 >= 0, 1, 0);
			A50.Name = "A50";
			// Flag sum scaled by ten: with six of ten oscillators at or above zero the score is
			// 60, and the range is 0 to 100.
			JalveVel.Edge.Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The score is compared with the constant 50, not with TotalA. Because the score moves
			// in steps of 10, a move from 40 (four flags set) to 60 (six set) crosses it.
			JalveVel.Edge.Scripting.FormulaData Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			// Green styling for the upward crossing.
			Event.SetAttrs("ColorGreen");
			// Event is the only series in the returned package, and the second argument is empty.
			return new JalveVel.Edge.Scripting.FormulaPackage( new JalveVel.Edge.Scripting.FormulaData[] {  Event  }, "");
		}



		/// <summary>
		/// Name shown for the indicator, the same text as the returned series name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		
		/// <summary>
		/// Empty description text.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

}
