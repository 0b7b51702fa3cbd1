/*
 * Builds one signal series from ten PDI minus MDI differences over periods 6 to 60 in steps of
 * six. Each difference goes through IF with the test >= 0 into an A series, and the ten A series
 * are summed and multiplied by 10 into Total. MA with length 3 turns Total into TotalA, and Event
 * marks where Total crosses below TotalA with CROSSBELOW. Only Event is returned in the package,
 * and Run sets the inherited DataProvider property before any series call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DI_Osc_6_Thru_60_XBS : FormulaBase
	{
		public HK_Oracle_Bands_DI_Osc_6_Thru_60_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// DIOsc5 takes period 6 and DIOsc50 takes period 60, so each suffix is five sixths of
			// its period.
			var DIOsc5 = PDI(HIGH, LOW, CLOSE, 6) - MDI(HIGH, LOW, CLOSE, 6); DIOsc5.Name ="DIOsc5";
			var DIOsc10 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12); DIOsc10.Name ="DIOsc10";
			var DIOsc15 = PDI(HIGH, LOW, CLOSE, 18) - MDI(HIGH, LOW, CLOSE, 18); DIOsc15.Name ="DIOsc15";
			var DIOsc20 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24); DIOsc20.Name ="DIOsc20";
			var DIOsc25 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30); DIOsc25.Name ="DIOsc25";
			var DIOsc30 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36); DIOsc30.Name ="DIOsc30";
			var DIOsc35 = PDI(HIGH, LOW, CLOSE, 42) - MDI(HIGH, LOW, CLOSE, 42); DIOsc35.Name ="DIOsc35";
			var DIOsc40 = PDI(HIGH, LOW, CLOSE, 48) - MDI(HIGH, LOW, CLOSE, 48); DIOsc40.Name ="DIOsc40";
			var DIOsc45 = PDI(HIGH, LOW, CLOSE, 54) - MDI(HIGH, LOW, CLOSE, 54); DIOsc45.Name ="DIOsc45";
			var DIOsc50 = PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60); DIOsc50.Name ="DIOsc50";
			var A5 = IF(DIOsc5 >= 0, 1, 0); A5.Name ="A5";
			var A10 = IF(DIOsc10 >= 0, 1, 0); A10.Name ="A10";
			var A15 = IF(DIOsc15 >= 0, 1, 0); A15.Name ="A15";
			var A20 = IF(DIOsc20 >= 0, 1, 0); A20.Name ="A20";
			var A25 = IF(DIOsc25 >= 0, 1, 0); A25.Name ="A25";
			var A30 = IF(DIOsc30 >= 0, 1, 0); A30.Name ="A30";
			var A35 = IF(DIOsc35 >= 0, 1, 0); A35.Name ="A35";
			var A40 = IF(DIOsc40 >= 0, 1, 0); A40.Name ="A40";
			var A45 = IF(DIOsc45 >= 0, 1, 0); A45.Name ="A45";
			var A50 = IF(DIOsc50 >= 0, 1, 0); A50.Name ="A50";
			// If four A series are 1 and six are 0 on a bar, the sum is 4 and Total is 40.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.SetAttrs("Width2,ColorBlack"); Total.Name ="Total";
			var TotalA = MA(Total, 3); TotalA.SetAttrs("Width2,ColorRed"); TotalA.Name ="TotalA";
			// TotalA comes from Total itself through MA, so Event depends on Total's recent values
			// and not on a fixed level.
			var Event = CROSSBELOW(Total, TotalA); Event.SetAttrs("ColorRed"); Event.Name ="Event";
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}
