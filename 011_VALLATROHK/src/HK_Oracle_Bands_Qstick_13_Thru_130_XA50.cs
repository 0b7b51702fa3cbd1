/*
 * Computes the same 0–100 score from ten moving averages of close minus open, over 13, 26, … 130
 * bars, and reports where that score crosses above the fixed level 50. Run builds the fixed levels
 * 110 down to 0, then the ten non-negative flags, then Total and its 3-bar average TotalA. The
 * Event series compares Total only with the constant 50, not with TotalA. Every series is derived
 * from the provider given to that Run call, and only Event is returned.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_13_Thru_130_XA50: FormulaBase
    {
        public HK_Oracle_Bands_Qstick_13_Thru_130_XA50() {         
        }
        
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is assigned before C and O are used, so the series below reflect the
            // current data.
            DataProvider = DP;
            FormulaData namedAs1a = 11;
            namedAs1a.Name="width";
            FormulaData namedAs0a = 0;
            namedAs0a.Name="lowest";
            FormulaData namedAs110 = 110;
            namedAs110.Name="highest";
            // With width 11, lowest 0 and highest 110, BandWidth comes to 10.
            FormulaData namedAs0 = ((namedAs110-namedAs0a)/namedAs1a);
            namedAs0.Name="BandWidth";
            // The bands descend by BandWidth from 110: band1 is 100, band5 is 60 and band11 is 0.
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
            // A flag is 1 when the average of C - O over the period is at or above zero, and 0
            // otherwise. The periods run in steps of 13, from 13 to 130.
            FormulaData namedAs12 = IF((MA((C-O),13)>=0),1,0);
            namedAs12.Name="A5";
            FormulaData namedAs13 = IF((MA((C-O),26)>=0),1,0);
            namedAs13.Name="A10";
            FormulaData namedAs14 = IF((MA((C-O),39)>=0),1,0);
            namedAs14.Name="A15";
            FormulaData namedAs15 = IF((MA((C-O),52)>=0),1,0);
            namedAs15.Name="A20";
            FormulaData namedAs16 = IF((MA((C-O),65)>=0),1,0);
            namedAs16.Name="A25";
            FormulaData namedAs17 = IF((MA((C-O),78)>=0),1,0);
            namedAs17.Name="A30";
            FormulaData namedAs18 = IF((MA((C-O),91)>=0),1,0);
            namedAs18.Name="A35";
            FormulaData namedAs19 = IF((MA((C-O),104)>=0),1,0);
            namedAs19.Name="A40";
            FormulaData namedAs20 = IF((MA((C-O),117)>=0),1,0);
            namedAs20.Name="A45";
            FormulaData namedAs21 = IF((MA((C-O),130)>=0),1,0);
            namedAs21.Name="A50";
            // Total counts the up flags and multiplies by 10, so it only takes the values 0, 10, …
            // 100. Six up flags give 60.
            FormulaData namedAs22 = ((((namedAs12+namedAs13+namedAs14+namedAs15+namedAs16+namedAs17+namedAs18+namedAs19+namedAs20)+namedAs21)*10));
            namedAs22.Name="Total";
            namedAs22.SetAttrs("Width2,ColorBlack");
            // The 3-bar average of Total is still computed and styled red, although Event below
            // does not use it.
            FormulaData namedAs23 = MA(namedAs22 , 3);
            namedAs23.Name="TotalA";
            namedAs23.SetAttrs("Width2,ColorRed");
            // Because Total moves in steps of 10, passing 50 means a move such as from 40 to 60. A
            // bar that sits exactly at 50 is a boundary case left to CROSSABOVE.
            FormulaData namedAs24 = CROSSABOVE(namedAs22, 50);
            namedAs24.Name="Event";
            namedAs24.SetAttrs("Width2,ColorGreen");
            
            // Result
            return new FormulaPackage(new FormulaData[] {namedAs24}, "");
        }
        
        // Book settings
        public override String LongName { get { return "Event"; } }
        /// <summary>
        /// The description is empty, and LongName matches the Event series that is returned.
        /// </summary>
        public override String Description { get { return ""; } }
    }
    
}
