/*
 * Builds a trend display from price bars and returns two on/off series, Long and Short, plus three
 * shaded regions. A regime score is built from the 50- and 200-bar moving averages of the close. A
 * breakout switch is built from two-bar high and low channels. A bar counts as long or short only
 * when the score and the switch agree.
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
    public class HK_PS_2_Day_Range_Switch_w_TADP : FormulaBase
    {
        // constructor
        public HK_PS_2_Day_Range_Switch_w_TADP()
        {
        }

        /// <summary>
        /// DP is stored before any series is built, so every function below works on this
        /// provider's bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			FormulaData ML1= MA(CLOSE,50); ML1.Name="ML1";
			FormulaData ML2= MA(CLOSE,200); ML2.Name="ML2";
			// Each of the six flags is nonzero for exactly one ordering of ML1, ML2 and close, so
			// TD lies between -3 and 3. With ML1 90, ML2 100 and close 95, only RecP fires and TD
			// is 1; any tie leaves TD at 0.
			FormulaData RecP= IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1,1,0); RecP.Name="RecP"; RecP.SetAttrs("ColorLightGreen"); ;
			FormulaData WarnP= IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1,0); WarnP.Name="WarnP"; WarnP.SetAttrs("ColorOrange"); ;
			FormulaData AcumP= IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1,2,0); AcumP.Name="AcumP"; AcumP.SetAttrs("ColorGreen"); ;
			FormulaData DispP= IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2,0); DispP.Name="DispP"; DispP.SetAttrs("ColorRed"); ;
			FormulaData BullP= IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1,3,0); BullP.Name="BullP"; BullP.SetAttrs("ColorDarkGreen"); ;
			FormulaData BearP= IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3,0); BearP.Name="BearP"; BearP.SetAttrs("ColorDarkRed"); ;
			FormulaData TD= RecP+WarnP+AcumP+DispP+BullP+BearP; TD.Name="TD";
			// D1 tracks the high of this and the previous bar until close beats the two-bar high
			// ending one bar back. It then drops to the two-bar low. With highs of 11 and 12 on
			// the two prior bars, a close of 13 makes D1 the lower of this and the previous low.
			FormulaData D1= IF(C > REF(MAX(H,REF(H,1)),1),MIN(L,REF(L,1)),MAX(H,REF(H,1))); D1.Name="D1";
			FormulaData D2= IF(C < REF(MIN(L,REF(L,1)),1),MAX(H,REF(H,1)),MIN(L,REF(L,1))); D2.Name="D2";
			FormulaData a= CROSS(C,D1); a.Name="a";
			FormulaData b= CROSS(D2,C); b.Name="b";
			// When the bar counts since a and b are equal, or TD is 0, both Long and Short stay
			// false.
			FormulaData Long= BARSSINCE(a) < BARSSINCE(b) & TD > 0; Long.Name="Long"; Long.SetAttrs("ColorGreen"); ;
			FormulaData Short= BARSSINCE(a) > BARSSINCE(b) & TD < 0; Short.Name="Short"; Short.SetAttrs("ColorRed"); ;
			FormulaData p1= FILLRGN((Long>0),0,Long); p1.SetAttrs("Brush#50008000"); ;
			FormulaData p2= FILLRGN((Short>0),0,Short); p2.SetAttrs("Brush#50800000"); ;
			// This third region covers bars that are neither long nor short.
			FormulaData p3= FILLRGN(Long==0 & Short==0,0,1); p3.SetAttrs("Brush#501E90FF"); ;
			return new FormulaPackage( new FormulaData[]{Long,Short,p1,p2,p3},"");
        }

        // Representation for this custom study function
        public override string LongName
        {
            get { return "System"; }
        }

        // Information for this custom study function should be described here,
        // such as parameter description.
        public override string Description
        {
             get { return ""; }
        }

    }// class end
}// namespace end
