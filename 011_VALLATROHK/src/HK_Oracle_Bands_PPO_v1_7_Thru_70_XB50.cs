//STUDY=HK_Oracle_Bands_PPO_v1_7_Thru_70_XB50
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
    public class HK_Oracle_Bands_PPO_v1_7_Thru_70_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_7_Thru_70_XB50() : base() { }
        /// <summary>
        /// Runs the same gap, flag and score pipeline as the other two studies. The only difference
        /// is that the output marks a downward cross of the score through 50.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            #region Init variables
            // Assigned first so that CLOSE and the EMA, IF and MA calls below work on this run's
            // provider.
            DataProvider = DP;
            #endregion

            #region Normal Script
            #region PPOs
            // Positive when the 3-period EMA is above the 7-period EMA. An EMA3 of 50.5 against an
            // EMA7 of 50 gives 0.5 / 50 * 100 = 1.
            var PPO5 = (EMA(CLOSE,3) - EMA(CLOSE,7))/EMA(CLOSE,7) * 100; PPO5.Name = "PPO5";
            // The following pairs shift by 7 periods at a time, through 63/70, and each is scaled
            // by its slower EMA in the same way.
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
            // The >= 0 test puts a zero gap on the up side, so an exactly flat pair adds to the
            // score.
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
			// Breadth score with steps of 10 from 0 to 100. Three non-negative gaps give 30, and
			// all ten give 100.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

			// Fires when the score drops below the fixed level of 50. Scores are multiples of 10,
			// so being below 50 means 40 or less, which is at most four non-negative gaps. For
			// example, a move from 50 to 40 qualifies.
			var Event = CROSSBELOW(Total,50);	Event.Name="Event";	Event.SetAttrs("ColorRed");
            #endregion
            #endregion

            #region Outputs
            // Only the red Event series is handed back to the caller.
            return new FormulaPackage(new[] { Event }, "");
            #endregion
        }

        #region Metadata
        public override string LongName => "Event"; //Make this unique within your scripts
        public override string Description => "";
        #endregion
    }
}
