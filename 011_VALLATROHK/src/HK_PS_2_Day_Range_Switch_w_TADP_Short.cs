/*
 * Computes the same long/short state from the 50/200 moving-average regime and a two-bar breakout
 * channel. It returns the shaded long and short regions and an Event series that fires on the
 * first bar of each short run. It reports the name Event.
 */
using System.Xml.Serialization;
using System.Windows;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_2_Day_Range_Switch_w_TADP_Short : FormulaBase
    {
        // constructor
        public HK_PS_2_Day_Range_Switch_w_TADP_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			FormulaData ML1= MA(CLOSE,50); ML1.Name="ML1";
			FormulaData ML2= MA(CLOSE,200); ML2.Name="ML2";
			FormulaData RecP= IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1,1,0); RecP.Name="RecP"; RecP.SetAttrs("ColorLightGreen"); ;
			FormulaData WarnP= IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1,0); WarnP.Name="WarnP"; WarnP.SetAttrs("ColorOrange"); ;
			FormulaData AcumP= IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1,2,0); AcumP.Name="AcumP"; AcumP.SetAttrs("ColorGreen"); ;
			FormulaData DispP= IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2,0); DispP.Name="DispP"; DispP.SetAttrs("ColorRed"); ;
			FormulaData BullP= IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1,3,0); BullP.Name="BullP"; BullP.SetAttrs("ColorDarkGreen"); ;
			// Together with the other five flags this makes TD negative only when close is below
			// ML1 or ML2 in the matching regime. For example, with ML1 100, ML2 110 and close 95,
			// BearP alone fires and TD is -3.
			FormulaData BearP= IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3,0); BearP.Name="BearP"; BearP.SetAttrs("ColorDarkRed"); ;
			FormulaData TD= RecP+WarnP+AcumP+DispP+BullP+BearP; TD.Name="TD";
			FormulaData D1= IF(C > REF(MAX(H,REF(H,1)),1),MIN(L,REF(L,1)),MAX(H,REF(H,1))); D1.Name="D1";
			FormulaData D2= IF(C < REF(MIN(L,REF(L,1)),1),MAX(H,REF(H,1)),MIN(L,REF(L,1))); D2.Name="D2";
			FormulaData a= CROSS(C,D1); a.Name="a";
			// b fires when close falls through D2 from above, the downward counterpart of a.
			FormulaData b= CROSS(D2,C); b.Name="b";
			FormulaData Long= BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name="Long"; Long.SetAttrs("ColorGreen"); ;
			// Short needs the latest downward cross to be more recent than the latest upward one
			// and TD below 0. A tie in the counts leaves it false.
			FormulaData Short= BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name="Short"; Short.SetAttrs("ColorRed"); ;
			FormulaData p1= FILLRGN((Long>0),0,Long); p1.SetAttrs("Brush#50008000"); ;
			FormulaData p2= FILLRGN((Short>0),0,Short); p2.SetAttrs("Brush#50800000"); ;
			// Short is 0 or 1, so this cross of 0.5 marks only the bar where Short switches on.
			FormulaData Event= CROSS(Short,0.5); Event.Name="Event";
			return new FormulaPackage( new FormulaData[]{p1,p2,Event},"");
        }

        // Representation for this custom study function
        public override string LongName
        {
            get { return "Event"; }
        }

        // Information for this custom study function should be described here,
        // such as parameter description.
        public override string Description
        {
             get { return ""; }
        }

    }// class end
}// namespace end
