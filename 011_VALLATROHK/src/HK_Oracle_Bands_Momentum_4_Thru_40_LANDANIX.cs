/*
 * Scores momentum from the close series and returns an Event series, produced by CROSSABOVE of
 * that score against TotalA, its MA over 3. The class follows the same pipeline as the 3-to-30
 * variant. It stores the provider first, then builds ten close-minus-lagged-close differences with
 * lags from 4 to 40 and reduces each to a 1/0 flag. The flags are summed and scaled to give Total.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_4_Thru_40_LANDANIX() : base()
        {
        }

		public override FormulaPackage Run(IDataProvider DP)
        {
            // Must precede the first use of CLOSE, since the series are read through the provider
            // held by the base.
            base.DataProvider = DP;
			// Lags run 4, 8, … 40, so MTM5 uses 4 and MTM50 uses 40; the suffixes do not give the
			// lag.
			FormulaData MTM5 = CLOSE - REF(CLOSE, 4); MTM5.Name = "MTM5";
			FormulaData MTM10 = CLOSE - REF(CLOSE, 8); MTM10.Name = "MTM10";
			FormulaData MTM15 = CLOSE - REF(CLOSE, 12); MTM15.Name = "MTM15";
			FormulaData MTM20 = CLOSE - REF(CLOSE, 16); MTM20.Name = "MTM20";
			FormulaData MTM25 = CLOSE - REF(CLOSE, 20); MTM25.Name = "MTM25";
			FormulaData MTM30 = CLOSE - REF(CLOSE, 24); MTM30.Name = "MTM30";
			FormulaData MTM35 = CLOSE - REF(CLOSE, 28); MTM35.Name = "MTM35";
			FormulaData MTM40 = CLOSE - REF(CLOSE, 32); MTM40.Name = "MTM40";
			FormulaData MTM45 = CLOSE - REF(CLOSE, 36); MTM45.Name = "MTM45";
			FormulaData MTM50 = CLOSE - REF(CLOSE, 40); MTM50.Name = "MTM50";
			// The integer 0 and the 0.0 of the other variants give the same flag values; a
			// difference of exactly zero still scores 1.0.
			FormulaData A5 = IF(MTM5 >= 0, 1.0, 0); A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1.0, 0); A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1.0, 0); A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1.0, 0); A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1.0, 0); A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1.0, 0); A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1.0, 0); A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1.0, 0); A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1.0, 0); A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1.0, 0); A50.Name = "A50";
			// With ten flags scaled by 10, Total only takes 0, 10, … 100; for example, four
			// non-negative differences give 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Compares Total against TotalA, so the signal depends on the score's recent movement
			// and not on a fixed level.
			FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
			return new FormulaPackage(Event, "");
		}
        public override string LongName => "Event";
        public override string Description => "";
    }
}
