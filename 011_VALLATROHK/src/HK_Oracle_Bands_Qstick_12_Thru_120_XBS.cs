/*
 * Computes a 0–100 score from ten moving averages of close minus open, over 12, 24, … 120 bars,
 * and returns a single series, Event, tied to where that score crosses below its own 3-bar
 * average. Run builds eleven fixed levels first, then the ten up/down flags, then their scaled sum
 * Total, its smoothing TotalA and finally the cross. Each step uses only series made earlier in
 * the same call. Everything is rebuilt from the provider passed to each Run call.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_12_Thru_120_XBS: FormulaBase
    {
        public HK_Oracle_Bands_Qstick_12_Thru_120_XBS() {         
        }
        
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored before any series is built, so C and O below are taken from
            // this call's data.
            DataProvider = DP;
            FormulaData namedAs1a = 11;
            namedAs1a.Name="width";
            FormulaData namedAs0a = 0;
            namedAs0a.Name="lowest";
            FormulaData namedAs110 = 110;
            namedAs110.Name="highest";
            // BandWidth = (110 - 0) / 11 = 10, so the eleven levels below step down from the top
            // value of 110.
            FormulaData namedAs0 = ((namedAs110-namedAs0a)/namedAs1a);
            namedAs0.Name="BandWidth";
            // Each band is the previous one minus BandWidth: band1 = 100, band2 = 90, and so on
            // down to band11 = 0.
            FormulaData namedAs1 = (namedAs110-namedAs0);
            namedAs1.Name="band1";
            namedAs1.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs2 = (namedAs1-namedAs0);
            namedAs2.Name="band2";
            namedAs2.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs3 = (namedAs2-namedAs0);
            namedAs3.Name="band3";
            namedAs3.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs4 = (namedAs3-namedAs0);
            namedAs4.Name="band4";
            namedAs4.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs5 = (namedAs4-namedAs0);
            namedAs5.Name="band5";
            namedAs5.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs6 = (namedAs5-namedAs0);
            namedAs6.Name="band6";
            namedAs6.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs7 = (namedAs6-namedAs0);
            namedAs7.Name="band7";
            namedAs7.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs8 = (namedAs7-namedAs0);
            namedAs8.Name="band8";
            namedAs8.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs9 = (namedAs8-namedAs0);
            namedAs9.Name="band9";
            namedAs9.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs10 = (namedAs9-namedAs0);
            namedAs10.Name="band10";
            namedAs10.SetAttrs("Width2,ColorBlack");
            FormulaData namedAs11 = (namedAs10-namedAs0);
            namedAs11.Name="band11";
            namedAs11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when the average of C - O over its period is zero or positive, and 0
            // when it is negative, so a flat average counts as up. The periods grow by 12, from 12
            // up to 120.
            FormulaData namedAs12 = IF((MA((C-O),12)>=0),1,0);
            namedAs12.Name="A5";
            FormulaData namedAs13 = IF((MA((C-O),24)>=0),1,0);
            namedAs13.Name="A10";
            FormulaData namedAs14 = IF((MA((C-O),36)>=0),1,0);
            namedAs14.Name="A15";
            FormulaData namedAs15 = IF((MA((C-O),48)>=0),1,0);
            namedAs15.Name="A20";
            FormulaData namedAs16 = IF((MA((C-O),60)>=0),1,0);
            namedAs16.Name="A25";
            FormulaData namedAs17 = IF((MA((C-O),72)>=0),1,0);
            namedAs17.Name="A30";
            FormulaData namedAs18 = IF((MA((C-O),84)>=0),1,0);
            namedAs18.Name="A35";
            FormulaData namedAs19 = IF((MA((C-O),96)>=0),1,0);
            namedAs19.Name="A40";
            FormulaData namedAs20 = IF((MA((C-O),108)>=0),1,0);
            namedAs20.Name="A45";
            FormulaData namedAs21 = IF((MA((C-O),120)>=0),1,0);
            namedAs21.Name="A50";
            // Ten flags times 10 keeps Total between 0 and 100 in steps of 10. For example, seven
            // non-negative averages give 70.
            FormulaData namedAs22 = ((((namedAs12+namedAs13+namedAs14+namedAs15+namedAs16+namedAs17+namedAs18+namedAs19+namedAs20)+namedAs21)*10));
            namedAs22.Name="Total";
            namedAs22.SetAttrs("Width2,ColorBlack");
            // Three-bar average of Total. For example, Totals of 90, 60 and 60 give 70.
            FormulaData namedAs23 = MA(namedAs22 , 3);
            namedAs23.Name="TotalA";
            namedAs23.SetAttrs("Width2,ColorRed");
            // Event is the only series put into the returned package. It marks Total passing under
            // TotalA, as when Total falls to 60 while TotalA is 70.
            FormulaData namedAs24 = CROSSBELOW(namedAs22, namedAs23);
            namedAs24.Name="Event";
            namedAs24.SetAttrs("Width2,ColorRed");
            
            // Result
            return new FormulaPackage(new FormulaData[] {namedAs24}, "");
        }
        
        // Book settings
        public override String LongName { get { return "Event"; } }
        /// <summary>
        /// LongName "Event" matches the name of the single returned series, and the description is
        /// left empty.
        /// </summary>
        public override String Description { get { return ""; } }
    }
    
}
