/*
 * Counts how many of ten close-based ratios are non-negative, scales that count to 0–100, and
 * marks bars where the count drops below 50. Run binds the data provider, builds a signed close
 * series, ten EMA ratios over periods 10 to 100, a 0/1 flag per ratio, then Total and its
 * three-bar average. It returns Total, TotalA and the crossing series Event.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using VALLATRO.HK;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_10_Thru_100_XB50 : FormulaBase
    {
        #region Run method

        public HK_Oracle_Bands_PZO_10_Thru_100_XB50() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            ///You MUST include this line.
            DataProvider = DP;

            // R is the close with a sign: positive when the close rose from the previous bar,
            // negative otherwise, so an unchanged close counts as a down bar. Example: closes 10
            // then 11 give R = 11, while 11 then 11 give R = -11.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";
            // Each ratio is 100 times the EMA of R over the EMA of C for the same period. For
            // positive prices it stays between -100 and 100, and its sign shows whether up-closes
            // outweigh down-closes. The number in each name is half the period used, so PZO5 uses
            // 10 bars and PZO50 uses 100.
            FormulaData PZO5 = 100 * (EMA(R, 10) / EMA(C, 10));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 20) / EMA(C, 20));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 30) / EMA(C, 30));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 40) / EMA(C, 40));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 50) / EMA(C, 50));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 60) / EMA(C, 60));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 70) / EMA(C, 70));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 80) / EMA(C, 80));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 90) / EMA(C, 90));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 100) / EMA(C, 100));
            PZO50.Name = "PZO50";

            // With lowest 0, highest 110 and width 11, BandWidth comes to 110 / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band steps one BandWidth below the previous one: band1 = 100, band2 = 90, and
            // so on down to band11 = 0.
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

            // Each flag is 1 when its ratio is zero or positive, and 0 when it is negative.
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



            // Ten flags times 10 keeps Total between 0 and 100 in steps of 10; for example, 7
            // flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Totals of 70, 60 and 40 over three bars average to about 56.7.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event compares against the fixed level 50, so a Total of 60 followed by 40 marks a
            // crossing.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorRed");

            // The series come back in the order Total, TotalA, Event, with an empty string as the
            // second argument.
            return new FormulaPackage(new FormulaData[] {Total, TotalA, Event}, ""); ;


        }
        #endregion

        #region formula_property_definitions and documentation

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }




        //read only properties that define info about the formula
        #endregion
    }//class




}//namespace
