/*
 * Scores trend breadth from closes and marks the bars where the score falls under the fixed
 * midpoint of 50. Ten percentage price oscillators come from pairs of close EMAs spaced seven bars
 * apart. Each one is compared with its own EMA signal, which lengthens from 3 up to 63 bars. Every
 * oscillator at or above its signal adds 10 to a 0–100 Total, and the crossing of Total below 50
 * is the only series returned.
 */
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_7_Thru_70_XB50 : FormulaBase
    {

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        
        public HK_Oracle_Bands_PPO_v3_7_Thru_70_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
                    // The provider is set first, so every later series has one to build from.
                    DataProvider = DP;
					// A reading of 1.5 means EMA7 sits 1.5% above EMA14.
					FormulaData PPO5=(EMA(CLOSE,7)-EMA(CLOSE,14))/EMA(CLOSE,14)*100;
					PPO5.Name = "PPO5";
					// This signal line uses 3 bars; the later ones use 7, 14 and on up to 63.
					FormulaData M5=EMA(PPO5,3);
					M5.Name = "M5";
					FormulaData PPO10=(EMA(CLOSE,14)-EMA(CLOSE,21))/EMA(CLOSE,21)*100;
					PPO10.Name = "PPO10";
					FormulaData M10=EMA(PPO10,7);
					M10.Name = "M10";
					FormulaData PPO15=(EMA(CLOSE,21)-EMA(CLOSE,28))/EMA(CLOSE,28)*100;
					PPO15.Name = "PPO15";
					FormulaData M15=EMA(PPO15,14);
					M15.Name = "M15";
					FormulaData PPO20=(EMA(CLOSE,28)-EMA(CLOSE,35))/EMA(CLOSE,35)*100;
					PPO20.Name = "PPO20";
					FormulaData M20=EMA(PPO20,21);
					M20.Name = "M20";
					FormulaData PPO25=(EMA(CLOSE,35)-EMA(CLOSE,42))/EMA(CLOSE,42)*100;
					PPO25.Name = "PPO25";
					FormulaData M25=EMA(PPO25,28);
					M25.Name = "M25";
					FormulaData PPO30=(EMA(CLOSE,42)-EMA(CLOSE,49))/EMA(CLOSE,49)*100;
					PPO30.Name = "PPO30";
					FormulaData M30=EMA(PPO30,35);
					M30.Name = "M30";
					FormulaData PPO35=(EMA(CLOSE,49)-EMA(CLOSE,56))/EMA(CLOSE,56)*100;
					PPO35.Name = "PPO35";
					FormulaData M35=EMA(PPO35,42);
					M35.Name = "M35";
					FormulaData PPO40=(EMA(CLOSE,56)-EMA(CLOSE,63))/EMA(CLOSE,63)*100;
					PPO40.Name = "PPO40";
					FormulaData M40=EMA(PPO40,49);
					M40.Name = "M40";
					FormulaData PPO45=(EMA(CLOSE,63)-EMA(CLOSE,70))/EMA(CLOSE,70)*100;
					PPO45.Name = "PPO45";
					FormulaData M45=EMA(PPO45,56);
					M45.Name = "M45";
					FormulaData PPO50=(EMA(CLOSE,70)-EMA(CLOSE,77))/EMA(CLOSE,77)*100;
					PPO50.Name = "PPO50";
					FormulaData M50=EMA(PPO50,63);
					M50.Name = "M50";
					// A tie scores 1, since >= counts equality.
					FormulaData A5 =IF(PPO5 >= M5,1,0);
					A5.Name = "A5";
					FormulaData A10=IF(PPO10>= M10,1,0);
					A10.Name = "A10";
					FormulaData A15=IF(PPO15>= M15,1,0);
					A15.Name = "A15";
					FormulaData A20=IF(PPO20>= M20,1,0);
					A20.Name = "A20";
					FormulaData A25=IF(PPO25>= M25,1,0);
					A25.Name = "A25";
					FormulaData A30=IF(PPO30>= M30,1,0);
					A30.Name = "A30";
					FormulaData A35=IF(PPO35>= M35,1,0);
					A35.Name = "A35";
					FormulaData A40=IF(PPO40>= M40,1,0);
					A40.Name = "A40";
					FormulaData A45=IF(PPO45>= M45,1,0);
					A45.Name = "A45";
					FormulaData A50=IF(PPO50>= M50,1,0);
					A50.Name = "A50";
					// Total is 50 when exactly five of the ten oscillators are at or above their
					// signals.
					FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
					Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
					// TotalA is built and styled, but the event below compares Total with a
					// constant instead.
					FormulaData TotalA=MA(Total,3);
					TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
					// The event triggers against the fixed level 50, not against TotalA; a move of
					// Total from 60 to 40 takes it below that line.
					FormulaData Event=CROSSBELOW(Total,50);
					Event.Name = "Event";Event.SetAttrs("ColorRed");
                    // Event is the only series placed in the package.
                    return new FormulaPackage(new FormulaData[]{Event}, "");
        }
    }
}
