/*
 * Builds the 0 to 100 money-flow score from ten flags with periods 10 through 100. Event marks
 * where the score crosses below its own 3-bar MA, TotalA. Each flag tests whether a smoothed
 * AD-to-volume ratio is zero or above, Total counts the flags in tens, and only Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_10_Thru_100_XBS : FormulaBase
    {
        #region Methods
        public override FormulaPackage Run(IDataProvider DP)
        {
            #region VAR0001
            // The provider must be in place before the series below are built, since they are all
            // read from it.
            DataProvider = DP;
            #endregion
            #region VAR0002
            var _D = HIGH - LOW;
            _D.Name = "D";
            // Gives each bar's volume a weight by where the close sits in the high-low range. For
            // high 20, low 10, close 12 and volume 100 this gives (2 - 8) / 10 * 100 = -60. A zero
            // range gives 0.
            var _AD = IF(_D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / _D * VOL);
            _AD.Name = "AD";
            var _MV5 = MA(VOL,10);
            _MV5.Name = "MV5";
            var _MV10 = MA(VOL,20);
            _MV10.Name = "MV10";
            var _MV15 = MA(VOL,30);
            _MV15.Name = "MV15";
            var _MV20 = MA(VOL,40);
            _MV20.Name = "MV20";
            var _MV25 = MA(VOL,50);
            _MV25.Name = "MV25";
            var _MV30 = MA(VOL,60);
            _MV30.Name = "MV30";
            var _MV35 = MA(VOL,70);
            _MV35.Name = "MV35";
            var _MV40 = MA(VOL,80);
            _MV40.Name = "MV40";
            var _MV45 = MA(VOL,90);
            _MV45.Name = "MV45";
            var _MV50 = MA(VOL,100);
            _MV50.Name = "MV50";
            // A ratio of exactly 0, including the forced 0 when the volume average is 0, still
            // sets the flag to 1.
            var _A5 = IF((IF(_MV5 == 0, 0, MA(_AD, 10) / _MV5)>=0), 1, 0);
            _A5.Name = "A5";
            var _A10 = IF((IF(_MV10 == 0, 0, MA(_AD, 20) / _MV10)>=0), 1, 0);
            _A10.Name = "A10";
            var _A15 = IF((IF(_MV15 == 0, 0, MA(_AD, 30) / _MV15)>=0), 1, 0);
            _A15.Name = "A15";
            var _A20 = IF((IF(_MV20 == 0, 0, MA(_AD, 40) / _MV20)>=0), 1, 0);
            _A20.Name = "A20";
            var _A25 = IF((IF(_MV25 == 0, 0, MA(_AD, 50) / _MV25)>=0), 1, 0);
            _A25.Name = "A25";
            var _A30 = IF((IF(_MV30 == 0, 0, MA(_AD, 60) / _MV30)>=0), 1, 0);
            _A30.Name = "A30";
            var _A35 = IF((IF(_MV35 == 0, 0, MA(_AD, 70) / _MV35)>=0), 1, 0);
            _A35.Name = "A35";
            var _A40 = IF((IF(_MV40 == 0, 0, MA(_AD, 80) / _MV40)>=0), 1, 0);
            _A40.Name = "A40";
            var _A45 = IF((IF(_MV45 == 0, 0, MA(_AD, 90) / _MV45)>=0), 1, 0);
            _A45.Name = "A45";
            var _A50 = IF((IF(_MV50 == 0, 0, MA(_AD, 100) / _MV50)>=0), 1, 0);
            _A50.Name = "A50";
            var _Total = (_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10;
            _Total.Name = "Total";
            _Total.SetAttrs("width2,ColorBlack");
            // TotalA averages the last three Totals. For example, Totals of 70, 80 and 60 give 70.
            var _TotalA = MA(_Total,3);
            _TotalA.Name = "TotalA";
            _TotalA.SetAttrs("Width2,ColorRed");
            // The crossing is measured against the moving average TotalA, not a fixed level. For
            // example, Total dropping to 60 while TotalA sits at 70 puts Total below its average.
            var _Event = CROSSBELOW(_Total,_TotalA);
            _Event.Name = "Event";
            _Event.SetAttrs("width2,colorRed");
            #endregion
            #region VARRET
            return new FormulaPackage(new FormulaData[] {
			   _Event
            }, "");
            #endregion
        }
        #endregion
        #region Properties

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
