/*
 * Computes ten percentage gaps between CLOSE and MA(CLOSE, n) for n = 7, 14, …, 70. It reduces
 * each gap to an IF(..., 1, 0) result, adds the ten results and multiplies by 10 to get Total, and
 * passes Total and MA(Total, 3) to CROSSABOVE. Only that Event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Runtime.CompilerServices;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_7_Thru_70_LANDANIX : FormulaBase
    { 
        public HK_Oracle_Bands_Bias_7_Thru_70_LANDANIX()
        { 

        }

    
        public override  FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored on the formula before any series below is built from CLOSE.
            DataProvider = DP;

            // The suffix in each BIAS name is not its period: the period is the suffix times 7/5,
            // so BIAS5 uses 7 and BIAS50 uses 70.
            var BIAS5 = ((CLOSE - MA(CLOSE, 7)) / MA(CLOSE, 7)) * 100;
            BIAS5.Name = @"BIAS5";
            var BIAS10 = ((CLOSE - MA(CLOSE, 14)) / MA(CLOSE, 14)) * 100;
            BIAS10.Name = @"BIAS10";
            var BIAS15 = ((CLOSE - MA(CLOSE, 21)) / MA(CLOSE, 21)) * 100;
            BIAS15.Name = @"BIAS15";
            var BIAS20 = ((CLOSE - MA(CLOSE, 28)) / MA(CLOSE, 28)) * 100;
            BIAS20.Name = @"BIAS20";
            var BIAS25 = ((CLOSE - MA(CLOSE, 35)) / MA(CLOSE, 35)) * 100;
            BIAS25.Name = @"BIAS25";
            var BIAS30 = ((CLOSE - MA(CLOSE, 42)) / MA(CLOSE, 42)) * 100;
            BIAS30.Name = @"BIAS30";
            var BIAS35 = ((CLOSE - MA(CLOSE, 49)) / MA(CLOSE, 49)) * 100;
            BIAS35.Name = @"BIAS35";
            var BIAS40 = ((CLOSE - MA(CLOSE, 56)) / MA(CLOSE, 56)) * 100;
            BIAS40.Name = @"BIAS40";
            var BIAS45 = ((CLOSE - MA(CLOSE, 63)) / MA(CLOSE, 63)) * 100;
            BIAS45.Name = @"BIAS45";
            var BIAS50 = ((CLOSE - MA(CLOSE, 70)) / MA(CLOSE, 70)) * 100;
            BIAS50.Name = @"BIAS50";
            // The test is >= 0, so a close exactly equal to its MA(CLOSE, n) is counted the same
            // as one above it.
            var A5 = IF(BIAS5 >= 0, 1, 0);
            A5.Name = @"A5";
            var A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = @"A10";
            var A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = @"A15";
            var A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = @"A20";
            var A25 = IF(BIAS25 >= 0, 1, 0);
            A25.Name = @"A25";
            var A30 = IF(BIAS30 >= 0, 1, 0);
            A30.Name = @"A30";
            var A35 = IF(BIAS35 >= 0, 1, 0);
            A35.Name = @"A35";
            var A40 = IF(BIAS40 >= 0, 1, 0);
            A40.Name = @"A40";
            var A45 = IF(BIAS45 >= 0, 1, 0);
            A45.Name = @"A45";
            var A50 = IF(BIAS50 >= 0, 1, 0);
            A50.Name = @"A50";
            // If each A term is 1 or 0, Total moves in steps of ten from 0 to 100; for example,
            // six terms at 1 give 60.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = @"Total";
            Total.SetAttrs(@"width2,ColorBlack");
            // TotalA is the MA of Total over 3, and it is the second input of CROSSABOVE below.
            var TotalA = MA(Total, 3);
            TotalA.Name = @"TotalA";
            TotalA.SetAttrs(@"Width2,ColorRed");
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = @"Event";
            Event.SetAttrs(@"ColorGreen");
            // The package holds only Event, so Total and TotalA reach the output only through it.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return @"Event"; } }

        public override string Description { get { return @""; } }

    }
}
