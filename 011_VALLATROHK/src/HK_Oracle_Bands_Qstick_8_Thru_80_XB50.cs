/*
 * Builds a single output series, Event, from ten 0/1 flags whose periods run from 8 to 80 in steps
 * of 8. Run stores the data provider, computes eleven fixed levels, sums the flags into a score
 * scaled by 10 named Total, and returns CROSSBELOW of Total against the constant 50 as the sole
 * entry of the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
//---------------------------------

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Qstick_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Qstick_8_Thru_80_XB50() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the base class before any series below is computed; Run takes no other
            // input.
            base.DataProvider = DP;
            
FormulaData width=11; width.Name="width";
FormulaData lowest=0; lowest.Name="lowest";
FormulaData highest=110; highest.Name="highest";
// (110 - 0) / 11 gives 10, so band1 through band11 step down 100, 90, 80 ... 0, and band11 lands
// exactly on lowest.
FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
FormulaData band1 = highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
FormulaData band9 = band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
FormulaData band10 = band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
FormulaData band11 = band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
// Each flag's period is eight times its position: A5 uses 8, A10 uses 16, up to A50 at 80, so the
// numeric suffixes do not equal the periods.
FormulaData A5 = IF(MA((C-O),8)>=0,1,0); A5.Name="A5";
FormulaData A10 = IF(MA((C-O),16)>=0,1,0); A10.Name="A10";
FormulaData A15 = IF(MA((C-O),24)>=0,1,0); A15.Name="A15";
FormulaData A20 = IF(MA((C-O),32)>=0,1,0); A20.Name="A20";
FormulaData A25 = IF(MA((C-O),40)>=0,1,0); A25.Name="A25";
FormulaData A30 = IF(MA((C-O),48)>=0,1,0); A30.Name="A30";
FormulaData A35 = IF(MA((C-O),56)>=0,1,0); A35.Name="A35";
FormulaData A40 = IF(MA((C-O),64)>=0,1,0); A40.Name="A40";
FormulaData A45 = IF(MA((C-O),72)>=0,1,0); A45.Name="A45";
FormulaData A50 = IF(MA((C-O),80)>=0,1,0); A50.Name="A50";
// With ten flags of 0 or 1, Total runs 0 to 100 in steps of 10; for example four flags set gives
// 40, and 50 means exactly five are set.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Event is the only series placed in the package, so the band, flag, Total and TotalA values reach
// the caller only through it; it compares Total with the fixed level 50 rather than with TotalA.
FormulaData Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("Width2,ColorRed");return new FormulaPackage(new FormulaData[] {Event},"");
        }

        public override string LongName
        {
            // Matches the Name given to the returned series; Description is empty.
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
