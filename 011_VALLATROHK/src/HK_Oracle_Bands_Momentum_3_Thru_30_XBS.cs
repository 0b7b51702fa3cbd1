/*
 * Builds a momentum score from the close series and returns one Event series, produced by
 * CROSSBELOW of that score against TotalA. Run first stores the data provider. It then forms ten
 * close-minus-lagged-close differences and turns each into a 1/0 flag. The flags are summed and
 * scaled into Total, and TotalA is MA of Total over 3.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// All four formula classes here carry the same "HK" category string.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Momentum_3_Thru_30_XBS() : base()
        {
        }

		public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before CLOSE is read, so every series below draws on DP.
            base.DataProvider = DP;
			// The suffix in each name is not the lag: MTM5 uses 3 and MTM50 uses 30, rising by 3
			// each step.
			FormulaData MTM5 = CLOSE - REF(CLOSE, 3); MTM5.Name = "MTM5";
			FormulaData MTM10 = CLOSE - REF(CLOSE, 6); MTM10.Name = "MTM10";
			FormulaData MTM15 = CLOSE - REF(CLOSE, 9); MTM15.Name = "MTM15";
			FormulaData MTM20 = CLOSE - REF(CLOSE, 12); MTM20.Name = "MTM20";
			FormulaData MTM25 = CLOSE - REF(CLOSE, 15); MTM25.Name = "MTM25";
			FormulaData MTM30 = CLOSE - REF(CLOSE, 18); MTM30.Name = "MTM30";
			FormulaData MTM35 = CLOSE - REF(CLOSE, 21); MTM35.Name = "MTM35";
			FormulaData MTM40 = CLOSE - REF(CLOSE, 24); MTM40.Name = "MTM40";
			FormulaData MTM45 = CLOSE - REF(CLOSE, 27); MTM45.Name = "MTM45";
			FormulaData MTM50 = CLOSE - REF(CLOSE, 30); MTM50.Name = "MTM50";
			// A zero difference also yields 1.0, so an unchanged close over the lag counts toward
			// the score.
			FormulaData A5 = IF(MTM5 >= 0, 1.0, 0.0); A5.Name = "A5";
			FormulaData A10 = IF(MTM10 >= 0, 1.0, 0.0); A10.Name = "A10";
			FormulaData A15 = IF(MTM15 >= 0, 1.0, 0.0); A15.Name = "A15";
			FormulaData A20 = IF(MTM20 >= 0, 1.0, 0.0); A20.Name = "A20";
			FormulaData A25 = IF(MTM25 >= 0, 1.0, 0.0); A25.Name = "A25";
			FormulaData A30 = IF(MTM30 >= 0, 1.0, 0.0); A30.Name = "A30";
			FormulaData A35 = IF(MTM35 >= 0, 1.0, 0.0); A35.Name = "A35";
			FormulaData A40 = IF(MTM40 >= 0, 1.0, 0.0); A40.Name = "A40";
			FormulaData A45 = IF(MTM45 >= 0, 1.0, 0.0); A45.Name = "A45";
			FormulaData A50 = IF(MTM50 >= 0, 1.0, 0.0); A50.Name = "A50";
			// Ten flags times 10 puts Total between 0 and 100 in steps of 10; seven non-negative
			// differences, for example, give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");
			return new FormulaPackage(Event, "");
		}
        /// <summary>
        /// Same string as the name given to the returned Event series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";
    }
}
