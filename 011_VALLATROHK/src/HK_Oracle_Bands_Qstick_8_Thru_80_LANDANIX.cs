/*
 * Builds one output series, Event, from ten MA values of C - O taken over periods 8, 16, …, 80.
 * Each result is tested against zero through IF with the arms 1 and 0. The ten outcomes are summed
 * and multiplied by 10 to give Total. Event comes from CROSSABOVE of Total against a 3-bar MA of
 * Total. Eleven fixed band levels are also computed and styled, yet the returned package carries
 * only Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Nothing is kept between calls, because every series is a local of Run built from the
    /// provider it receives.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_8_Thru_80_LANDANIX : FormulaBase
    {

        public HK_Oracle_Bands_Qstick_8_Thru_80_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, ahead of every series expression that follows.
            DataProvider = DP;
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 gives a band spacing of 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // The ladder runs 100, 90, 80 and so on down to band11 = 0, each band drawn
            // Width2,ColorBlack.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // The periods are the multiples of 8 up to 80. A value of exactly zero passes the >= 0
            // test and takes the 1 arm.
            FormulaData A5 = IF(MA(C - O, 8) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(MA(C - O, 16) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(MA(C - O, 24) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(MA(C - O, 32) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(MA(C - O, 40) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(MA(C - O, 48) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(MA(C - O, 56) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(MA(C - O, 64) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(MA(C - O, 72) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(MA(C - O, 80) >= 0, 1, 0); A50.Name = "A50";
            // If each A term is 1 or 0, Total is a multiple of ten between 0 and 100. For example,
            // three terms at 1 make 30.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // The arguments to CROSSABOVE are Total and then TotalA, its 3-bar MA. Event is drawn
            // green.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

           // Only Event is returned, and the other series end with this call.
           return new FormulaPackage(new FormulaData[] { Event}, "");
  
        }

        public override string LongName
        {
            // This text matches Event.Name on the returned series.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

 

}
