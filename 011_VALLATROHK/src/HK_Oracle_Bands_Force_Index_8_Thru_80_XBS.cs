using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_8_Thru_80_XBS : JalveVel.Edge.Scripting.FormulaBase
    {
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Volume times the one-bar close change; the first bar has no earlier close, so every
            // average below starts from that gap.
            FormulaData RAW = V * (C - REF(C, 1)); //Create a raw calc using Volume and Close Price
            RAW.Name = "RAW";
            // Periods step by 8 from 8 to 80; a zero average still counts as 1 because the test is
            // >= 0.
            FormulaData A5 = IF(EMA(RAW, 8) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A5.Name = "A5";
            FormulaData A10 = IF(EMA(RAW, 16) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(RAW, 24) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(RAW, 32) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(RAW, 40) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(RAW, 48) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(RAW, 56) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(RAW, 64) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(RAW, 72) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A45.Name = "A45";
            FormulaData A50 = IF(EMA(RAW, 80) >= 0, 1, 0); //Convert the above calc to a Boolean indication
            A50.Name = "A50";
            // Ten 0/1 flags times 10 keep Total in steps of 10 from 0 to 100, e.g. three positive
            // averages give 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; //SUM the first 10 indications and multiply it by 10; add a width attribute
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar average of Total, e.g. 80, 70, 60 gives 70; it trails Total, which is what
            // lets the cross below occur.
            FormulaData TotalA = MA(Total, 3); //Add the simple moving average
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Only this series is returned, so the names and attributes set on the intermediate
            // series do not reach the output.
            FormulaData Event = CROSSBELOW(Total, TotalA); //Look for Crosses of Total down through TotalA; add a color scheme attribute
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
