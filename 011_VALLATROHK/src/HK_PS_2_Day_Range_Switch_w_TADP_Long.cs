/*
 * Computes the same long/short state from moving-average regimes and a two-bar breakout channel.
 * It returns only the shaded long and short regions and an Event series that marks the bar where
 * the long state begins. The name reported is Event.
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
    public class HK_PS_2_Day_Range_Switch_w_TADP_Long : FormulaBase
    {
        // constructor
        public HK_PS_2_Day_Range_Switch_w_TADP_Long()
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
			FormulaData BearP= IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3,0); BearP.Name="BearP"; BearP.SetAttrs("ColorDarkRed"); ;
			FormulaData TD= RecP+WarnP+AcumP+DispP+BullP+BearP; TD.Name="TD";
			FormulaData D1= IF(C > REF(MAX(H,REF(H,1)),1),MIN(L,REF(L,1)),MAX(H,REF(H,1))); D1.Name="D1";
			// D2 mirrors D1. It tracks the two-bar low until close drops under the low of the two
			// bars before, then switches to the two-bar high.
			FormulaData D2= IF(C < REF(MIN(L,REF(L,1)),1),MAX(H,REF(H,1)),MIN(L,REF(L,1))); D2.Name="D2";
			FormulaData a= CROSS(C,D1); a.Name="a";
			FormulaData b= CROSS(D2,C); b.Name="b";
			// Long needs the latest upward cross of D1 to be more recent than the latest downward
			// cross of D2, and TD must be positive. With a 2 bars back and b 5 bars back, Long
			// holds whenever TD is above 0.
			FormulaData Long= BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name="Long"; Long.SetAttrs("ColorGreen"); ;
			FormulaData Short= BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name="Short"; Short.SetAttrs("ColorRed"); ;
			FormulaData p1= FILLRGN((Long>0),0,Long); p1.SetAttrs("Brush#50008000"); ;
			FormulaData p2= FILLRGN((Short>0),0,Short); p2.SetAttrs("Brush#50800000"); ;
			// Long is a 0/1 comparison, so crossing 0.5 is true only on the bar where Long turns
			// on after being off.
			FormulaData Event= CROSS(Long,0.5); Event.Name="Event";
			// Long and Short themselves are not returned; only their regions and the entry marker
			// are.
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
