/*
 * Scores each bar from 0 to 100 by how many of ten smoothed percentage distances between C and its
 * EMA (periods 8 to 80) are at or above zero, then marks bars where that score crosses above its
 * own 3-bar average. Run stores the data provider and builds fixed levels, the ten 0/1 flags,
 * their scaled sum Total and its average TotalA. The package it returns holds only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_8_thru_80_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_8_thru_80_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP) {
            // Set before any series is built, so the provider passed in is in place for every
            // expression below.
            DataProvider = DP;

            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0.0d;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 gives a spacing of 10, so band1 through band11 sit at 100, 90, and so
            // on down to 0.
            FormulaData bandwidth = (highest - lowest)/width;
            bandwidth.Name = "BandWidth";

            FormulaData band1 = (highest - bandwidth*1);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = (highest - bandwidth*2);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (highest - bandwidth*3);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = (highest - bandwidth*4);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (highest - bandwidth*5);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (highest - bandwidth*6);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (highest - bandwidth*7);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (highest - bandwidth*8);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (highest - bandwidth*9);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = (highest - bandwidth*10);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = (highest - bandwidth*11);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Each flag takes (C - EMA(C, p)) * 100 / C, the percentage distance of C from its
            // p-period EMA. It smooths that with a 3-period EMA and yields 1.0 when the result is
            // zero or above, else 0.0. The period p runs from 8 to 80 in steps of 8, while the
            // names run from A5 to A50.
            FormulaData A5 = IF((EMA((C - EMA(C,8.0))*100/C,3) >= 0),1.0,0.0);
            A5.Name = "A5";
            FormulaData A10 = IF((EMA((C - EMA(C,16.0))*100/C,3) >= 0),1.0,0.0);
            A10.Name = "A10";
            FormulaData A15 = IF((EMA((C - EMA(C,24.0))*100/C,3) >= 0),1.0,0.0);
            A15.Name = "A15";
            FormulaData A20 = IF((EMA((C - EMA(C,32.0))*100/C,3) >= 0),1.0,0.0);
            A20.Name = "A20";
            FormulaData A25 = IF((EMA((C - EMA(C,40.0))*100/C,3) >= 0),1.0,0.0);
            A25.Name = "A25";
            FormulaData A30 = IF((EMA((C - EMA(C,48.0))*100/C,3) >= 0),1.0,0.0);
            A30.Name = "A30";
            FormulaData A35 = IF((EMA((C - EMA(C,56.0))*100/C,3) >= 0),1.0,0.0);
            A35.Name = "A35";
            FormulaData A40 = IF((EMA((C - EMA(C,64.0))*100/C,3) >= 0),1.0,0.0);
            A40.Name = "A40";
            FormulaData A45 = IF((EMA((C - EMA(C,72.0))*100/C,3) >= 0),1.0,0.0);
            A45.Name = "A45";
            FormulaData A50 = IF((EMA((C - EMA(C,80.0))*100/C,3) >= 0),1.0,0.0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; for example, seven
            // flags at 1 give 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Simple 3-bar average of Total; for example, scores of 60, 70 and 80 give 70.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Signals the bars where Total crosses above its own average TotalA.
            FormulaData Event = CROSSABOVE(Total,TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");

            // The package carries just Event, so the band levels, Total and TotalA reach a
            // consumer only through the crossing signal.
            return new FormulaPackage(new FormulaData[] { Event }, "");

        }
        /// <summary>
        /// Name reported for the formula, matching the name of its single returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
       
        public override string Description
        {
            get { return "";  }
        }
    }
}
