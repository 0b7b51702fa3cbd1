/*
 * Builds a single output series, Event, from ten 0/1 flags whose periods run from 9 to 90 in steps
 * of 9. Run stores the data provider, computes eleven fixed levels, adds the flags into a score
 * scaled by 10 named Total, and returns CROSSABOVE of Total against 50, styled green, as the only
 * entry of the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
//---------------------------------

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Qstick_9_Thru_90_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Qstick_9_Thru_90_XA50() : base() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first, before any series is built; Run has no other input.
            base.DataProvider = DP;
            
FormulaData width=11; width.Name="width";
FormulaData lowest=0; lowest.Name="lowest";
FormulaData highest=110; highest.Name="highest";
// BandWidth is 110 / 11 = 10, giving band1 = 100 down to band11 = 0 in steps of 10.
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
// Periods here are nine times the position: A5 uses 9, A10 18, up to A50 at 90, so the suffixes do
// not match the periods.
FormulaData A5 = IF(MA((C-O),9)>=0,1,0); A5.Name="A5";
FormulaData A10 = IF(MA((C-O),18)>=0,1,0); A10.Name="A10";
FormulaData A15 = IF(MA((C-O),27)>=0,1,0); A15.Name="A15";
FormulaData A20 = IF(MA((C-O),36)>=0,1,0); A20.Name="A20";
FormulaData A25 = IF(MA((C-O),45)>=0,1,0); A25.Name="A25";
FormulaData A30 = IF(MA((C-O),54)>=0,1,0); A30.Name="A30";
FormulaData A35 = IF(MA((C-O),63)>=0,1,0); A35.Name="A35";
FormulaData A40 = IF(MA((C-O),72)>=0,1,0); A40.Name="A40";
FormulaData A45 = IF(MA((C-O),81)>=0,1,0); A45.Name="A45";
FormulaData A50 = IF(MA((C-O),90)>=0,1,0); A50.Name="A50";
// Total is the count of flags equal to 1, times 10, so it spans 0 to 100; six flags set gives 60.
FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Event tests Total against the constant 50 with CROSSABOVE rather than against TotalA; it is the
// only series in the package and is styled green.
FormulaData Event = CROSSABOVE(Total,50); Event.Name="Event"; Event.SetAttrs("Width2,ColorGreen");return new FormulaPackage(new FormulaData[] {Event},"");
        }

        public override string LongName
        {
            // Equals the Name of the returned series; Description is left empty.
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
