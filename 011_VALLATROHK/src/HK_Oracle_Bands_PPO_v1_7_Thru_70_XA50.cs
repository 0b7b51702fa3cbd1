//STUDY=HK_Oracle_Bands_PPO_v1_7_Thru_70_XA50
//INDICATOR=NO
//PARAMATER_PrintDebug=false
//DATASERIES INSERT_POINT=Plot Studies............................END
using FormulaBase = JalveVel.Edge.Scripting.FormulaBase;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;
using UserCategory = JalveVel.Edge.UserCategoryAttribute;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_7_Thru_70_XA50() : base() { }
        /// <summary>
        /// Computes the same ten EMA gaps and breadth score as its sibling studies, but signals
        /// against a fixed level of 50 instead of against a moving average.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            #region Init variables
            // Must be assigned before CLOSE and the EMA calls below are used, since those
            // expressions read the provider's data.
            DataProvider = DP;
            #endregion

            #region Normal Script
            #region PPOs
            // Each line has the form (fast EMA - slow EMA) / slow EMA * 100. Closes that average
            // to 99 on the fast side and 100 on the slow side give -1.
            var PPO5 = (EMA(CLOSE,3) - EMA(CLOSE,7))/EMA(CLOSE,7) * 100; PPO5.Name = "PPO5";
            // Periods go up by 7 at each step up to the 63/70 pair, so the last gap needs the
            // longest history of the ten.
            var PPO10 = (EMA(CLOSE,7) - EMA(CLOSE,14))/EMA(CLOSE,14) * 100; PPO10.Name = "PPO10";
            var PPO15 = (EMA(CLOSE,14) - EMA(CLOSE,21))/EMA(CLOSE,21) * 100; PPO15.Name = "PPO15";
            var PPO20 = (EMA(CLOSE,21) - EMA(CLOSE,28))/EMA(CLOSE,28) * 100; PPO20.Name = "PPO20";
            var PPO25 = (EMA(CLOSE,28) - EMA(CLOSE,35))/EMA(CLOSE,35) * 100; PPO25.Name = "PPO25";
            var PPO30 = (EMA(CLOSE,35) - EMA(CLOSE,42))/EMA(CLOSE,42) * 100; PPO30.Name = "PPO30";
            var PPO35 = (EMA(CLOSE,42) - EMA(CLOSE,49))/EMA(CLOSE,49) * 100; PPO35.Name = "PPO35";
            var PPO40 = (EMA(CLOSE,49) - EMA(CLOSE,56))/EMA(CLOSE,56) * 100; PPO40.Name = "PPO40";
            var PPO45 = (EMA(CLOSE,56) - EMA(CLOSE,63))/EMA(CLOSE,63) * 100; PPO45.Name = "PPO45";
            var PPO50 = (EMA(CLOSE,63) - EMA(CLOSE,70))/EMA(CLOSE,70) * 100; PPO50.Name = "PPO50";
            #endregion

            #region bPPOs
            // Flag is 1 when the gap is zero or positive and 0 otherwise, so a PPO of -0.01 flags
            // 0 while 0.00 flags 1.
            var A5 = IF((PPO5 >= 0), 1, 0); A5.Name = "A5";
			var A10 = IF((PPO10 >= 0), 1, 0); A10.Name = "A10";
			var A15 = IF((PPO15 >= 0), 1, 0); A15.Name = "A15";
			var A20 = IF((PPO20 >= 0), 1, 0); A20.Name = "A20";
			var A25 = IF((PPO25 >= 0), 1, 0); A25.Name = "A25";
			var A30 = IF((PPO30 >= 0), 1, 0); A30.Name = "A30";
			var A35 = IF((PPO35 >= 0), 1, 0); A35.Name = "A35";
			var A40 = IF((PPO40 >= 0), 1, 0); A40.Name = "A40";
			var A45 = IF((PPO45 >= 0), 1, 0); A45.Name = "A45";
			var A50 = IF((PPO50 >= 0), 1, 0); A50.Name = "A50";
			// Sum of ten 0/1 flags times 10, so it is always a multiple of 10 between 0 and 100.
			// Four set flags give 40.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

			// Fires when the score moves above the fixed level of 50. Because the score only takes
			// multiples of 10, being above 50 means at least 60, so at least six of the ten gaps
			// are non-negative.
			var Event = CROSSABOVE(Total,50);	Event.Name="Event";	Event.SetAttrs("ColorGreen");
            #endregion
            #endregion

            #region Outputs
            // The package holds the single Event series. Total and TotalA are not part of it.
            return new FormulaPackage(new[] { Event }, "");
            #endregion
        }

        #region Metadata
        public override string LongName => "Event"; //Make this unique within your scripts
        public override string Description => "";
        #endregion
    }
}
