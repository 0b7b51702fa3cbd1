/*
 * Builds three chart formulas that score how many of ten volume oscillators are at or above zero,
 * on a 0 to 100 scale, and return one event series each. Each Run signs every bar's volume by
 * whether the close rose over the prior bar and divides smoothed signed volume by smoothed volume
 * at ten growing EMA periods. It then flags each oscillator that is zero or positive and
 * multiplies the count of flags by 10 into Total. The classes differ only in the EMA periods and
 * in the cross that fires the event: Total falling below 50, Total falling below its three-bar
 * average, or Total rising above 50. The package each Run returns holds only the event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Fires when Total drops below 50, that is, when fewer than half of the oscillators at periods
    /// 5 to 50 are zero or positive.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_5_Thru_50_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_VZO_5_Thru_50_XB50()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since C, V, REF and EMA below read the
            // provider's data.
            DataProvider = DP;

            // Signed volume: a bar that closes above the prior close counts +V, and any other bar
            // counts -V, including one with an unchanged close. For example, closes of 10 then 11
            // on volume 500 give 500, while 11 then 11 give -500.
            var _R = IF(C > REF(C, 1), V, -V); _R.Name = "R";
            // Smoothed signed volume over smoothed volume, scaled by 100, so with nonnegative
            // volume it lies between -100 and 100. The nine lines after repeat it at periods 10 to
            // 50 in steps of 5.
            var _VZO5 = 100 * (EMA(_R, 5) / EMA(V, 5)); _VZO5.Name = "VZO5";
            var _VZO10 = 100 * (EMA(_R, 10) / EMA(V, 10)); _VZO10.Name = "VZO10";
            var _VZO15 = 100 * (EMA(_R, 15) / EMA(V, 15)); _VZO15.Name = "VZO15";
            var _VZO20 = 100 * (EMA(_R, 20) / EMA(V, 20)); _VZO20.Name = "VZO20";
            var _VZO25 = 100 * (EMA(_R, 25) / EMA(V, 25)); _VZO25.Name = "VZO25";
            var _VZO30 = 100 * (EMA(_R, 30) / EMA(V, 30)); _VZO30.Name = "VZO30";
            var _VZO35 = 100 * (EMA(_R, 35) / EMA(V, 35)); _VZO35.Name = "VZO35";
            var _VZO40 = 100 * (EMA(_R, 40) / EMA(V, 40)); _VZO40.Name = "VZO40";
            var _VZO45 = 100 * (EMA(_R, 45) / EMA(V, 45)); _VZO45.Name = "VZO45";
            var _VZO50 = 100 * (EMA(_R, 50) / EMA(V, 50)); _VZO50.Name = "VZO50";

            // Each flag is 1 when its oscillator is zero or positive, so a reading of exactly zero
            // counts the same as a positive one.
            var _A5 = IF(_VZO5 >= 0, 1, 0); _A5.Name = "A5";
            var _A10 = IF(_VZO10 >= 0, 1, 0); _A10.Name = "A10";
            var _A15 = IF(_VZO15 >= 0, 1, 0); _A15.Name = "A15";
            var _A20 = IF(_VZO20 >= 0, 1, 0); _A20.Name = "A20";
            var _A25 = IF(_VZO25 >= 0, 1, 0); _A25.Name = "A25";
            var _A30 = IF(_VZO30 >= 0, 1, 0); _A30.Name = "A30";
            var _A35 = IF(_VZO35 >= 0, 1, 0); _A35.Name = "A35";
            var _A40 = IF(_VZO40 >= 0, 1, 0); _A40.Name = "A40";
            var _A45 = IF(_VZO45 >= 0, 1, 0); _A45.Name = "A45";
            var _A50 = IF(_VZO50 >= 0, 1, 0); _A50.Name = "A50";

            // This is the sum of ten 0/1 flags times 10, so Total only takes the values 0, 10, …,
            // 100. For example, seven nonnegative oscillators give 70.
            var _Total = (_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10; _Total.Name = "Total";
            _Total.SetAttrs("Width2,ColorBlack");

            // Three-bar average of Total: for example, 70, 60 and 50 average to 60.
            var _TotalA = MA(_Total, 3); _TotalA.Name = "TotalA";
            _TotalA.SetAttrs("Width2,ColorRed");
            
            // Total moves in steps of 10, so a move from 60 on one bar to 40 on the next crosses
            // this level.
            var _e = CROSSBELOW(_Total, 50); _e.Name = "Event";
            _e.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[1] { _e }, "");
        }

        /// <summary>
        /// All three classes report the same long name and an empty description.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
      
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Same pipeline as the class above, except for the event condition.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_VZO_5_Thru_50_XBS()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var _R = IF(C > REF(C, 1), V, -V); _R.Name = "R";
            var _VZO5 = 100 * (EMA(_R, 5) / EMA(V, 5)); _VZO5.Name = "VZO5";
            var _VZO10 = 100 * (EMA(_R, 10) / EMA(V, 10)); _VZO10.Name = "VZO10";
            var _VZO15 = 100 * (EMA(_R, 15) / EMA(V, 15)); _VZO15.Name = "VZO15";
            var _VZO20 = 100 * (EMA(_R, 20) / EMA(V, 20)); _VZO20.Name = "VZO20";
            var _VZO25 = 100 * (EMA(_R, 25) / EMA(V, 25)); _VZO25.Name = "VZO25";
            var _VZO30 = 100 * (EMA(_R, 30) / EMA(V, 30)); _VZO30.Name = "VZO30";
            var _VZO35 = 100 * (EMA(_R, 35) / EMA(V, 35)); _VZO35.Name = "VZO35";
            var _VZO40 = 100 * (EMA(_R, 40) / EMA(V, 40)); _VZO40.Name = "VZO40";
            var _VZO45 = 100 * (EMA(_R, 45) / EMA(V, 45)); _VZO45.Name = "VZO45";
            var _VZO50 = 100 * (EMA(_R, 50) / EMA(V, 50)); _VZO50.Name = "VZO50";

            var _A5 = IF(_VZO5 >= 0, 1, 0); _A5.Name = "A5";
            var _A10 = IF(_VZO10 >= 0, 1, 0); _A10.Name = "A10";
            var _A15 = IF(_VZO15 >= 0, 1, 0); _A15.Name = "A15";
            var _A20 = IF(_VZO20 >= 0, 1, 0); _A20.Name = "A20";
            var _A25 = IF(_VZO25 >= 0, 1, 0); _A25.Name = "A25";
            var _A30 = IF(_VZO30 >= 0, 1, 0); _A30.Name = "A30";
            var _A35 = IF(_VZO35 >= 0, 1, 0); _A35.Name = "A35";
            var _A40 = IF(_VZO40 >= 0, 1, 0); _A40.Name = "A40";
            var _A45 = IF(_VZO45 >= 0, 1, 0); _A45.Name = "A45";
            var _A50 = IF(_VZO50 >= 0, 1, 0); _A50.Name = "A50";

            var _Total = (_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10; _Total.Name = "Total";
            _Total.SetAttrs("Width2,ColorBlack");

            var _TotalA = MA(_Total, 3); _TotalA.Name = "TotalA";
            _TotalA.SetAttrs("Width2,ColorRed");
            
            // Fires against Total's own three-bar average rather than a fixed level. For example,
            // Totals of 90, 90, 100 then 70 move TotalA from about 93.3 to about 86.7 as Total
            // drops from 100 to 70, which crosses below it.
            var _e = CROSSBELOW(_Total, _TotalA); _e.Name = "Event";
            _e.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[1] { _e }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
      
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Variant with EMA periods 6 to 60 in steps of 6 and an upward event at 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_6_Thru_60_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_VZO_6_Thru_60_XA50()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var _R = IF(C > REF(C, 1), V, -V); _R.Name = "R";
            // The variables keep the names used in the classes above, but the periods here are 6,
            // 12, …, 60. So VZO5 is a 6-bar oscillator and VZO50 a 60-bar one.
            var _VZO5 = 100 * (EMA(_R, 6) / EMA(V, 6)); _VZO5.Name = "VZO5";
            var _VZO10 = 100 * (EMA(_R, 12) / EMA(V, 12)); _VZO10.Name = "VZO10";
            var _VZO15 = 100 * (EMA(_R, 18) / EMA(V, 18)); _VZO15.Name = "VZO15";
            var _VZO20 = 100 * (EMA(_R, 24) / EMA(V, 24)); _VZO20.Name = "VZO20";
            var _VZO25 = 100 * (EMA(_R, 30) / EMA(V, 30)); _VZO25.Name = "VZO25";
            var _VZO30 = 100 * (EMA(_R, 36) / EMA(V, 36)); _VZO30.Name = "VZO30";
            var _VZO35 = 100 * (EMA(_R, 42) / EMA(V, 42)); _VZO35.Name = "VZO35";
            var _VZO40 = 100 * (EMA(_R, 48) / EMA(V, 48)); _VZO40.Name = "VZO40";
            var _VZO45 = 100 * (EMA(_R, 54) / EMA(V, 54)); _VZO45.Name = "VZO45";
            var _VZO50 = 100 * (EMA(_R, 60) / EMA(V, 60)); _VZO50.Name = "VZO50";

            var _A5 = IF(_VZO5 >= 0, 1, 0); _A5.Name = "A5";
            var _A10 = IF(_VZO10 >= 0, 1, 0); _A10.Name = "A10";
            var _A15 = IF(_VZO15 >= 0, 1, 0); _A15.Name = "A15";
            var _A20 = IF(_VZO20 >= 0, 1, 0); _A20.Name = "A20";
            var _A25 = IF(_VZO25 >= 0, 1, 0); _A25.Name = "A25";
            var _A30 = IF(_VZO30 >= 0, 1, 0); _A30.Name = "A30";
            var _A35 = IF(_VZO35 >= 0, 1, 0); _A35.Name = "A35";
            var _A40 = IF(_VZO40 >= 0, 1, 0); _A40.Name = "A40";
            var _A45 = IF(_VZO45 >= 0, 1, 0); _A45.Name = "A45";
            var _A50 = IF(_VZO50 >= 0, 1, 0); _A50.Name = "A50";

            var _Total = (_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10; _Total.Name = "Total";
            _Total.SetAttrs("Width2,ColorBlack");

            var _TotalA = MA(_Total, 3); _TotalA.Name = "TotalA";
            _TotalA.SetAttrs("Width2,ColorRed");
            
            // Fires when Total rises through 50, for example from 40 on one bar to 60 on the next.
            // It is styled green, while the two falling events are red.
            var _e = CROSSABOVE(_Total, 50); _e.Name = "Event";
            _e.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[1] { _e }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
       
    }
}
