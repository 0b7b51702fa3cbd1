/*
 * Builds the same ten-flag score Total as the LANDANIX class: 0/1 tests of the close against
 * weighted averages on windows of 3 to 36 bars, summed and scaled to 0–100. It also builds the
 * fixed band levels and TotalA. The returned Event compares Total with the fixed level 50 rather
 * than with TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_3_Thru_30_XA50 : FormulaBase
    {
        public override string LongName{get {return "Event";}}
        public override string Description{get {return "";}}


        public HK_Oracle_Bands_DeTrended_Osc_Wilders_3_Thru_30_XA50()
        {
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // BandWidth works out to (110 - 0) / 11 = 10, so band1 to band11 run from 100 down to
            // 0.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            // Each band subtracts BandWidth from the band before it, which is why they are chained
            // in sequence.
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // The flag is 1 when (C - WMA3) + 2*(C - WMA6) + 3*(C - WMA9) is at least 0. Dividing
            // by 6 does not change the sign.
            FormulaData A5 = IF(((C - WMA(C, 3) + 2 * (C - WMA(C, 6)) + 3 * (C - WMA(C, 9))) / 6 >= 0), 1, 0);
            A5.Name = "A5";
            // Every following flag moves all three window lengths up by 3 bars. A50 uses 30, 33
            // and 36.
            FormulaData A10 = IF(((C - WMA(C, 6) + 2 * (C - WMA(C, 9)) + 3 * (C - WMA(C, 12))) / 6 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((C - WMA(C, 9) + 2 * (C - WMA(C, 12)) + 3 * (C - WMA(C, 15))) / 6 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((C - WMA(C, 12) + 2 * (C - WMA(C, 15)) + 3 * (C - WMA(C, 18))) / 6 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((C - WMA(C, 15) + 2 * (C - WMA(C, 18)) + 3 * (C - WMA(C, 21))) / 6 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((C - WMA(C, 18) + 2 * (C - WMA(C, 21)) + 3 * (C - WMA(C, 24))) / 6 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((C - WMA(C, 21) + 2 * (C - WMA(C, 24)) + 3 * (C - WMA(C, 27))) / 6 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((C - WMA(C, 24) + 2 * (C - WMA(C, 27)) + 3 * (C - WMA(C, 30))) / 6 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((C - WMA(C, 27) + 2 * (C - WMA(C, 30)) + 3 * (C - WMA(C, 33))) / 6 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(((C - WMA(C, 30) + 2 * (C - WMA(C, 33)) + 3 * (C - WMA(C, 36))) / 6 >= 0), 1, 0);
            A50.Name = "A50";
            // Total is ten times the number of flags set, so it takes only the values 0, 10, …,
            // 100. Five flags at 1 give exactly 50.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar MA of Total. For example, Totals of 30, 60 and 90 average to 60.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Total only takes multiples of 10, so it can sit exactly on 50. Whether such a bar
            // counts as a cross is decided inside CROSSABOVE.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new [] { Event }, "");
        }
	}
}
