/*
 * Builds one event series from the closing prices. The close is signed by bar direction and
 * smoothed into ten PZO ratios over periods 9 to 90. Each ratio that is zero or above adds 10 to a
 * 0–100 breadth score. The event is CROSSBELOW of that score against the fixed level 50. Run
 * assigns the provider first, then derives every series from C.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_9_Thru_90_XB50 : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }  //populate the LongName so that the NameAttribute can be omitted
        }

        public override string Description
        {
            get { return ""; }
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Up closes keep their value, while flat or down closes flip sign; closes 50 then 49
            // give R = -49.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";

            // Every ratio uses one period for both EMAs, 9 times 1 through 10. The names end 5 to
            // 50, but the periods run 9 to 90. With EMA(C) above zero, a negative PZO means EMA(R)
            // is negative.
            FormulaData PZO5 = 100 * (EMA(R, 9) / EMA(C, 9));
            PZO5.Name = "PZO5";

            FormulaData PZO10 = 100 * (EMA(R, 18) / EMA(C, 18));
            PZO10.Name = "PZO10";

            FormulaData PZO15 = 100 * (EMA(R, 27) / EMA(C, 27));
            PZO15.Name = "PZO15";

            FormulaData PZO20 = 100 * (EMA(R, 36) / EMA(C, 36));
            PZO20.Name = "PZO20";

            FormulaData PZO25 = 100 * (EMA(R, 45) / EMA(C, 45));
            PZO25.Name = "PZO25";

            FormulaData PZO30 = 100 * (EMA(R, 54) / EMA(C, 54));
            PZO30.Name = "PZO30";

            FormulaData PZO35 = 100 * (EMA(R, 63) / EMA(C, 63));
            PZO35.Name = "PZO35";

            FormulaData PZO40 = 100 * (EMA(R, 72) / EMA(C, 72));
            PZO40.Name = "PZO40";

            FormulaData PZO45 = 100 * (EMA(R, 81) / EMA(C, 81));
            PZO45.Name = "PZO45";

            FormulaData PZO50 = 100 * (EMA(R, 90) / EMA(C, 90));
            PZO50.Name = "PZO50";


            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // BandWidth is 110 / 11 = 10, so band1 is 100 and each later band is 10 lower, ending
            // at band11 = 0.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");


            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // A flag is 1 for a PZO of 0 or more and 0 otherwise.
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // The score has eleven possible values, 0 through 100; four flags set give 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The threshold is the constant 50. Because the score moves in tens, any value below
            // 50 means four or fewer of the ten horizons are non-negative.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");





            // Only Event is returned to the host.
            return new FormulaPackage(new FormulaData[] {Event }, "");
        }
    }
}
