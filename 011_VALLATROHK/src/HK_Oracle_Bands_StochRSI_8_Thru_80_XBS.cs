/*
 * Builds the same ten-window stochastic-RSI tally as its sibling classes, over periods 8 to 80
 * bars. Each RSI is placed between its own LLV and HHV, tested against 0.5, and the ten IF results
 * are summed and multiplied by 10 into Total. TotalA is MA(Total, 3). Run returns
 * CROSSBELOW(Total, TotalA), which differs from the sibling class only in the direction of the
 * cross and in the colour.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI_8_Thru_80_XBS()
            : base()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that CLOSE and the series functions that follow are based on the bars
            // from this provider.
            this.DataProvider = DP;
            FormulaData WRSI5 = RSI(CLOSE, 8);
            WRSI5.Name = "WRSI5";
            // For RSI 55 with LLV 50 and HHV 60, the value is (55-50)/(60-50) = 0.5, which is just
            // enough to pass the test below.
            FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 8)) / (HHV(WRSI5, 8) - LLV(WRSI5, 8));
            STOCHRSI5.Name = "STOCHRSI5";
            // The nine later blocks keep the RSI, LLV and HHV periods equal within each pair,
            // stepping by 8 bars each time.
            FormulaData WRSI10 = RSI(CLOSE, 16);
            WRSI10.Name = "WRSI10";
            FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 16)) / (HHV(WRSI10, 16) - LLV(WRSI10, 16));
            STOCHRSI10.Name = "STOCHRSI10";
            FormulaData WRSI15 = RSI(CLOSE, 24);
            WRSI15.Name = "WRSI15";
            FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 24)) / (HHV(WRSI15, 24) - LLV(WRSI15, 24));
            STOCHRSI15.Name = "STOCHRSI15";
            FormulaData WRSI20 = RSI(CLOSE, 32);
            WRSI20.Name = "WRSI20";
            FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 32)) / (HHV(WRSI20, 32) - LLV(WRSI20, 32));
            STOCHRSI20.Name = "STOCHRSI20";
            FormulaData WRSI25 = RSI(CLOSE, 40);
            WRSI25.Name = "WRSI25";
            FormulaData STOCHRSI25 = (WRSI25 - LLV(WRSI25, 40)) / (HHV(WRSI25, 40) - LLV(WRSI25, 40));
            STOCHRSI25.Name = "STOCHRSI25";
            FormulaData WRSI30 = RSI(CLOSE, 48);
            WRSI30.Name = "WRSI30";
            FormulaData STOCHRSI30 = (WRSI30 - LLV(WRSI30, 48)) / (HHV(WRSI30, 48) - LLV(WRSI30, 48));
            STOCHRSI30.Name = "STOCHRSI30";
            FormulaData WRSI35 = RSI(CLOSE, 56);
            WRSI35.Name = "WRSI35";
            FormulaData STOCHRSI35 = (WRSI35 - LLV(WRSI35, 56)) / (HHV(WRSI35, 56) - LLV(WRSI35, 56));
            STOCHRSI35.Name = "STOCHRSI35";
            FormulaData WRSI40 = RSI(CLOSE, 64);
            WRSI40.Name = "WRSI40";
            FormulaData STOCHRSI40 = (WRSI40 - LLV(WRSI40, 64)) / (HHV(WRSI40, 64) - LLV(WRSI40, 64));
            STOCHRSI40.Name = "STOCHRSI40";
            FormulaData WRSI45 = RSI(CLOSE, 72);
            WRSI45.Name = "WRSI45";
            FormulaData STOCHRSI45 = (WRSI45 - LLV(WRSI45, 72)) / (HHV(WRSI45, 72) - LLV(WRSI45, 72));
            STOCHRSI45.Name = "STOCHRSI45";
            FormulaData WRSI50 = RSI(CLOSE, 80);
            WRSI50.Name = "WRSI50";
            FormulaData STOCHRSI50 = (WRSI50 - LLV(WRSI50, 80)) / (HHV(WRSI50, 80) - LLV(WRSI50, 80));
            STOCHRSI50.Name = "STOCHRSI50";

            // The comparison uses >=, so a value sitting exactly at the midpoint counts toward
            // Total.
            FormulaData A5 = IF(STOCHRSI5 >= 0.5, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(STOCHRSI10 >= 0.5, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(STOCHRSI15 >= 0.5, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(STOCHRSI20 >= 0.5, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(STOCHRSI25 >= 0.5, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(STOCHRSI30 >= 0.5, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(STOCHRSI35 >= 0.5, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(STOCHRSI40 >= 0.5, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(STOCHRSI45 >= 0.5, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(STOCHRSI50 >= 0.5, 1, 0);
            A50.Name = "A50";

            // Ten windows, each worth 10, give a range of 0 to 100. For example, three windows at
            // the first outcome give 30.
            FormulaData Total = (A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 + A5) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA follows Total over 3 bars. Total is compared against it on the next lines.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The arguments are the same as in the CROSSABOVE variant, but the cross runs the
            // other way. So the two classes flag opposite crossings of the same pair of lines.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Only Event is packaged. Total and TotalA are computed as inputs to it.
            return new FormulaPackage(new FormulaData[] {
                Event
            }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
