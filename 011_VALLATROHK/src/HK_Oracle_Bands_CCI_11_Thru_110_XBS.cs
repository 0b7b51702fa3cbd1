/*
 * Scores price strength from ten CCI-style readings of the typical price and marks the bars where
 * that score falls beneath its own three-bar average. Run keeps each reading's sign as a 0/1 flag,
 * with lookbacks from 11 to 110 in steps of 11. It sums and scales the flags to a 0–100 score,
 * smooths it, and returns the crossing series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/*///////////////////////////////////////////////////
Oracle Bands
1-11-11
*///////////////////////////////////////////////////
namespace VALLATRO.HK // DO NOT change namespace
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_11_Thru_110_XBS : FormulaBase
    {
        public HK_Oracle_Bands_CCI_11_Thru_110_XBS() { }

        #region Overridden Methods

        public override FormulaPackage Run(IDataProvider DP) {
            // Stored on the base class first, because Run gets its bars only through DP and every
            // series below is derived from price data.
            base.DataProvider = DP;
            
            FormulaData width=11; width.Name="width";
            FormulaData lowest=0; lowest.Name="lowest";
            FormulaData highest=110; highest.Name="highest";
            FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";
            FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-BandWidth; band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-BandWidth; band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");

            // Typical price of each bar is the mean of high, low and close; high 12, low 9 and
            // close 10.5 give 10.5.
            FormulaData TYP = (HIGH+LOW+CLOSE)/3; TYP.Name="TYP";
            // CCI form over 11 bars: typical price minus its 11-bar average, divided by 0.015
            // times its average deviation. Only the sign is kept, so with a deviation above zero
            // the flag is 1 when typical price is at or above its average.
            FormulaData A5 = IF((((TYP-MA(TYP,11))/(.015*AVEDEV(TYP,11)))>=0),1,0);A5.Name="A5";
            FormulaData A10 = IF((((TYP-MA(TYP,22))/(.015*AVEDEV(TYP,22)))>=0),1,0);A10.Name="A10";
            FormulaData A15 = IF((((TYP-MA(TYP,33))/(.015*AVEDEV(TYP,33)))>=0),1,0);A15.Name="A15";
            FormulaData A20 = IF((((TYP-MA(TYP,44))/(.015*AVEDEV(TYP,44)))>=0),1,0);A20.Name="A20";
            FormulaData A25 = IF((((TYP-MA(TYP,55))/(.015*AVEDEV(TYP,55)))>=0),1,0);A25.Name="A25";
            FormulaData A30 = IF((((TYP-MA(TYP,66))/(.015*AVEDEV(TYP,66)))>=0),1,0);A30.Name="A30";
            FormulaData A35 = IF((((TYP-MA(TYP,77))/(.015*AVEDEV(TYP,77)))>=0),1,0);A35.Name="A35";
            FormulaData A40 = IF((((TYP-MA(TYP,88))/(.015*AVEDEV(TYP,88)))>=0),1,0);A40.Name="A40";
            FormulaData A45 = IF((((TYP-MA(TYP,99))/(.015*AVEDEV(TYP,99)))>=0),1,0);A45.Name="A45";
            // Ten flags in all, each window 11 bars longer than the one before.
            FormulaData A50 = IF((((TYP-MA(TYP,110))/(.015*AVEDEV(TYP,110)))>=0),1,0);A50.Name="A50";

            // Counts the set flags and multiplies by 10, giving 0 to 100 in steps of 10; seven set
            // flags give 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
            // Scores of 70, 70 and 40 average to 60.
            FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where Total drops under TotalA, such as a score falling to 40 while the
            // average stands at 60.
            FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name="Event"; Event.SetAttrs("width2,colorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Matches the name given to the returned series.
        /// </summary>
        public override string LongName {
            get { return "Event"; }
        }

        public override string Description {
            get { return ""; }
        }

        #endregion
    }
}
