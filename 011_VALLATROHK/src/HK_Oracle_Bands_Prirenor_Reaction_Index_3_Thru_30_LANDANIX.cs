/*
 * Builds one crossing series from price bars using short lookbacks from 3 to 30 bars. For each
 * lookback it sets a flag when a range-and-volume-weighted close change is zero or more. The ten
 * flags are summed into a 0 to 100 score, smoothed over three bars, and the result marks where the
 * score rises through that smoothed line. Run computes everything as series in one call and
 * returns just the crossing. Eleven levels spaced 10 apart are also computed with plot styling.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{	[JalveVel.Edge.UserCategory("HK")]

    public class HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30_LANDANIX : FormulaBase  
    {        
        /// <summary>
        /// The constructor does nothing, so every value is derived inside Run from the provider
        /// passed to it.
        /// </summary>
        public HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30_LANDANIX()
        {

        }

        public override  FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before the expressions below read the inherited H, L, C and V series.
            this.DataProvider = DP;
            
            FormulaData width=11;
            width.Name="width";
            FormulaData lowest=0;
            lowest.Name="lowest";
            FormulaData highest=110;
            highest.Name="highest";
            // 110 / 11 gives a step of 10, so band1 is 100 and each later band is 10 lower, ending
            // with band11 at 0.
            FormulaData BandWidth=(highest-lowest)/width;
            BandWidth.Name="BandWidth";
            FormulaData band1=highest-BandWidth;
            band1.Name="band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-BandWidth;
            band2.Name="band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-BandWidth;
            band3.Name="band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-BandWidth;
            band4.Name="band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-BandWidth;
            band5.Name="band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-BandWidth;
            band6.Name="band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-BandWidth;
            band7.Name="band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-BandWidth;
            band8.Name="band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-BandWidth;
            band9.Name="band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-BandWidth;
            band10.Name="band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-BandWidth;
            band11.Name="band11";
            band11.SetAttrs("Width2,ColorBlack");
            // A flag is 1 when range relative to its n-bar EMA, divided by volume relative to its
            // n-bar EMA, times the close change over n bars is not negative. With positive ranges
            // and volumes, only the close change decides, and a flat close counts as 1. The
            // lookback n rises by 3, from 3 to 30.
            FormulaData A5=IF(((((H-L)/EMA((H-L),3))/(V/EMA(V,3))*(C-REF(C,3)))>=0),1,0);
            A5.Name="A5";
            FormulaData A10=IF(((((H-L)/EMA((H-L),6))/(V/EMA(V,6))*(C-REF(C,6)))>=0),1,0);
            A10.Name="A10";
            FormulaData A15=IF(((((H-L)/EMA((H-L),9))/(V/EMA(V,9))*(C-REF(C,9)))>=0),1,0);
            A15.Name="A15";
            FormulaData A20=IF(((((H-L)/EMA((H-L),12))/(V/EMA(V,12))*(C-REF(C,12)))>=0),1,0);
            A20.Name="A20";
            FormulaData A25=IF(((((H-L)/EMA((H-L),15))/(V/EMA(V,15))*(C-REF(C,15)))>=0),1,0);
            A25.Name="A25";
            FormulaData A30=IF(((((H-L)/EMA((H-L),18))/(V/EMA(V,18))*(C-REF(C,18)))>=0),1,0);
            A30.Name="A30";
            FormulaData A35=IF(((((H-L)/EMA((H-L),21))/(V/EMA(V,21))*(C-REF(C,21)))>=0),1,0);
            A35.Name="A35";
            FormulaData A40=IF(((((H-L)/EMA((H-L),24))/(V/EMA(V,24))*(C-REF(C,24)))>=0),1,0);
            A40.Name="A40";
            FormulaData A45=IF(((((H-L)/EMA((H-L),27))/(V/EMA(V,27))*(C-REF(C,27)))>=0),1,0);
            A45.Name="A45";
            FormulaData A50=IF(((((H-L)/EMA((H-L),30))/(V/EMA(V,30))*(C-REF(C,30)))>=0),1,0);
            A50.Name="A50";
            // The count of passing flags times 10 gives a score of 0 to 100; four passing flags
            // give 40.
            FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averaged over three bars: scores of 40, 50 and 60 give 50.
            FormulaData TotalA=MA(Total,3);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where the score climbs through its three-bar average, for example Total
            // reaching 60 while TotalA is 50 after being at or under it before.
            FormulaData Event=CROSSABOVE(Total,TotalA);
            Event.Name="Event";
            Event.SetAttrs("Width2,ColorGreen");            
            // The returned package holds Event alone, so it is the only series this formula
            // exposes.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            get
            {
                // Same text as the Name set on the returned series.
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
