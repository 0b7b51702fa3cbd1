/*
 * Computes the ten-lookback stochastic RSI score shared with its siblings: RSI of the close at
 * periods 3 to 30 in steps of 3, each placed within its own low–high range over that period. The
 * result is cut at 0.5 into a 1/0 flag, and the flags are summed and scaled to 0–100. Run returns
 * one Event series, styled red, that marks bars where the score falls through the fixed level 50.
 * The smoothed TotalA series is built as well but plays no part in Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_3_Thru_30_XB50 : FormulaBase
    {

        public HK_Oracle_Bands_StochRSI_3_Thru_30_XB50() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP) 
        {

            // Assigned before any series is built, so CLOSE and the indicator functions work on
            // the bars given to this call.
            DataProvider = DP;
            FormulaData WRSI5 = RSI(CLOSE, 3); WRSI5.Name="WRSI5";
            // Where RSI is unchanged across the whole window, HHV equals LLV and this denominator
            // is zero.
            FormulaData STOCHRSI5 = (WRSI5 - LLV(WRSI5, 3)) / (HHV(WRSI5, 3) - LLV(WRSI5, 3)); STOCHRSI5.Name="STOCHRSI5";
            FormulaData WRSI10 = RSI(CLOSE, 6); WRSI10.Name="WRSI10";
            FormulaData STOCHRSI10 = (WRSI10 - LLV(WRSI10, 6)) / (HHV(WRSI10, 6) - LLV(WRSI10, 6)); STOCHRSI10.Name="STOCHRSI10";
            FormulaData WRSI15 = RSI(CLOSE, 9); WRSI15.Name="WRSI15";
            FormulaData STOCHRSI15 = (WRSI15 - LLV(WRSI15, 9)) / (HHV(WRSI15, 9) - LLV(WRSI15, 9)); STOCHRSI15.Name="STOCHRSI15";
            FormulaData WRSI20 = RSI(CLOSE, 12); WRSI20.Name="WRSI20";
            FormulaData STOCHRSI20 = (WRSI20 - LLV(WRSI20, 12)) / (HHV(WRSI20, 12) - LLV(WRSI20, 12)); STOCHRSI20.Name="STOCHRSI20";
            FormulaData WRSI25 = RSI(CLOSE, 15); WRSI25.Name="WRSI25";
            FormulaData STOCHRSI25 = (WRSI25 - LLV(WRSI25, 15)) / (HHV(WRSI25, 15) - LLV(WRSI25, 15)); STOCHRSI25.Name="STOCHRSI25";
            FormulaData WRSI30 = RSI(CLOSE, 18); WRSI30.Name="WRSI30";
            FormulaData STOCHRSI30 = (WRSI30 - LLV(WRSI30, 18)) / (HHV(WRSI30, 18) - LLV(WRSI30, 18)); STOCHRSI30.Name="STOCHRSI30";
            FormulaData WRSI35 = RSI(CLOSE, 21); WRSI35.Name="WRSI35";
            FormulaData STOCHRSI35 = (WRSI35 - LLV(WRSI35, 21)) / (HHV(WRSI35, 21) - LLV(WRSI35, 21)); STOCHRSI35.Name="STOCHRSI35";
            FormulaData WRSI40 = RSI(CLOSE, 24); WRSI40.Name="WRSI40";
            FormulaData STOCHRSI40 = (WRSI40 - LLV(WRSI40, 24)) / (HHV(WRSI40, 24) - LLV(WRSI40, 24)); STOCHRSI40.Name="STOCHRSI40";
            FormulaData WRSI45 = RSI(CLOSE, 27); WRSI45.Name="WRSI45";
            FormulaData STOCHRSI45 = (WRSI45 - LLV(WRSI45, 27)) / (HHV(WRSI45, 27) - LLV(WRSI45, 27)); STOCHRSI45.Name="STOCHRSI45";
            FormulaData WRSI50 = RSI(CLOSE, 30); WRSI50.Name="WRSI50";
            FormulaData STOCHRSI50 = (WRSI50 - LLV(WRSI50, 30)) / (HHV(WRSI50, 30) - LLV(WRSI50, 30)); STOCHRSI50.Name="STOCHRSI50";
            // Flag is 1 for a stochastic RSI of 0.5 or more, 0 below it.
            FormulaData A5 = IF(STOCHRSI5 >= 0.5, 1, 0); A5.Name="A5";
            FormulaData A10 = IF(STOCHRSI10 >= 0.5, 1, 0); A10.Name="A10";
            FormulaData A15 = IF(STOCHRSI15 >= 0.5, 1, 0); A15.Name="A15";
            FormulaData A20 = IF(STOCHRSI20 >= 0.5, 1, 0); A20.Name="A20";
            FormulaData A25 = IF(STOCHRSI25 >= 0.5, 1, 0); A25.Name="A25";
            FormulaData A30 = IF(STOCHRSI30 >= 0.5, 1, 0); A30.Name="A30";
            FormulaData A35 = IF(STOCHRSI35 >= 0.5, 1, 0); A35.Name="A35";
            FormulaData A40 = IF(STOCHRSI40 >= 0.5, 1, 0); A40.Name="A40";
            FormulaData A45 = IF(STOCHRSI45 >= 0.5, 1, 0); A45.Name="A45";
            FormulaData A50 = IF(STOCHRSI50 >= 0.5, 1, 0); A50.Name="A50";
            // Scaling by 10 maps the flag count 0–10 onto 0–100, so six flags set gives 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Mirror of the cross-above variant: a Total that drops from 60 on one bar to 40 on
            // the next passes below 50, and that bar is marked.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name="Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return @"Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }
    }
}
