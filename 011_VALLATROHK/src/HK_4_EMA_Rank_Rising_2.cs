/*
 * Builds four EMA series of one price series, scores each bar by the order those four stand in,
 * and returns one series, Event, marking bars where that score has just climbed to exactly 2.
 * Twenty-two strict orderings carry fixed scores, from 5 for SMA1 > SMA2 > SMA3 > SMA4 down to -5
 * for the exact reverse. The orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2,
 * and any tie, score 0. No two orderings can hold at once, so on each bar at most one term is
 * nonzero and Total stays within -5..5.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using ISignal = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_Rising_2 : FormulaBase
    {
        /// <summary>
        /// Run passes these as the EMA lengths; the constructor registers a parameter under each of
        /// these names.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_4_EMA_Rank_Rising_2():base()
        {
            AddParam(	"N1" , "5" , "2", "200" , "" , FormulaParamType.FPT_Default );
            AddParam(	"N2" , "20" , "4", "250" , "" , FormulaParamType.FPT_Default );
            AddParam(	"N3" , "60" , "8", "300" , "" , FormulaParamType.FPT_Default );
            AddParam(	"N4" , "120" , "10", "350" , "" , FormulaParamType.FPT_Default );
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Price is the plain mean of O, H, L and C, and all four averages are built from it.
            ISignal Price					= (O+H+L+C)/4; Price.Name		= "Price";
            ISignal SMA1					= EMA(Price,N1); SMA1.Name		= "SMA1";
            ISignal SMA2					= EMA(Price,N2); SMA2.Name		= "SMA2";
            ISignal SMA3					= EMA(Price,N3); SMA3.Name		= "SMA3";
            ISignal SMA4					= EMA(Price,N4); SMA4.Name		= "SMA4";
        
            // Every test uses strict >, so any two equal averages make all conditions false and
            // the bar scores 0.
            ISignal Con				= IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 , 5,0);			Con.Name			= "P5";     Con.SetAttrs( "Width2,PointDot,ColorGreen");
            ISignal Con1			= IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 , 4,0);			Con1.Name			= "Con4A";
            ISignal Con2			= IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 , 4,0);			Con2.Name			= "Con4B";
            ISignal Con3			= IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 , 4,0);			Con3.Name			= "Con4C";
            // Each score-4 ordering is the top ordering with one neighbouring pair swapped; adding
            // the three is safe because at most one can be true.
            ISignal Cond1 = Con1+Con2+Con3;													                    Cond1.Name			= "P4";  Cond1.SetAttrs( "Width2,PointDot,ColorGreen");

            ISignal Con5			= IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3 , 0);			Con5.Name			= "P3";  Con5.SetAttrs( "Width2,PointDot,ColorGreen");

            ISignal Con6			= IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2 , 0);			Con6.Name			= "Con2A";
            ISignal Con7			= IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2 , 0);			Con7.Name			= "Con2B";
            ISignal Con8			= IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2 , 0);			Con8.Name			= "Con2C";
            ISignal Con9			= IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2 , 0);			Con9.Name			= "Con2D";
            ISignal Cond2 = Con6+Con7+Con8+Con9;												                Cond2.Name			= "P2";  Cond2.SetAttrs( "Width2,PointDot,ColorGreen");

            ISignal Con10			= IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1 , 0);			Con10.Name			= "Con1A";
            ISignal Con11			= IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1 , 0);			Con11.Name			= "Con1B";
            ISignal Cond3 = Con10+Con11;														                Cond3.Name			= "P1";  Cond3.SetAttrs( "Width2,PointDot,ColorGreen");

            // Each negative condition reverses one positive ordering and negates its score, so
            // SMA1 > SMA2 > SMA4 > SMA3 gives 4 and SMA3 > SMA4 > SMA2 > SMA1 gives -4.
            ISignal ConM			= IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5 , 0);		    ConM.Name			= "M5";		ConM.SetAttrs( "Width2,PointDot,ColorRed");

            ISignal ConM1			= IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4 , 0);			ConM1.Name			= "ConM4A";
            ISignal ConM2			= IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4 , 0);			ConM2.Name			= "ConM4B";
            ISignal ConM3			= IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4 , 0);			ConM3.Name			= "ConM4C";
            ISignal CondM1 = ConM1+ConM2+ConM3;												                    CondM1.Name			= "M4";  CondM1.SetAttrs( "Width2,PointDot,ColorRed");

            ISignal ConM4			= IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3 , 0);			ConM4.Name			= "M3";  ConM4.SetAttrs( "Width2,PointDot,ColorRed");

            ISignal ConM5			= IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2 , 0);			ConM5.Name			= "ConM2A";
            ISignal ConM6			= IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2 , 0);			ConM6.Name			= "ConM2B";
            ISignal ConM7			= IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2 , 0);			ConM7.Name			= "ConM2C";
            ISignal ConM8			= IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2 , 0);			ConM8.Name			= "ConM2D";
            ISignal CondM2 = ConM5+ConM6+ConM7+ConM8;											                CondM2.Name			= "M2";   CondM2.SetAttrs( "Width2,PointDot,ColorRed");

            ISignal ConM9			= IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1 , 0);		    ConM9.Name			= "ConM1A";
            ISignal ConM10			= IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 , -1 , 0);		ConM10.Name			= "ConM1B";
            ISignal CondM3 = ConM9+ConM10;														                CondM3.Name			= "M1";  CondM3.SetAttrs( "Width2,PointDot,ColorRed");

            // Example: SMA1 > SMA3 > SMA4 > SMA2 makes only Con6 true, so Cond2 is 2 and Total is
            // 2.
            ISignal Total = Con+Cond1+Con5+Cond2+Cond3+ConM+CondM1+ConM4+CondM2+CondM3;			Total.Name			= "Total"; Total.SetAttrs( "ColorBlack");
            
            // True only when Total is 2 now and REF(Total,1), the previous bar's Total, is below
            // 2: a step from 1 to 2 fires, but a drop from 4 to 2 or a second bar at 2 does not.
            ISignal Event				= Total == 2 & REF(Total,1)<2; Event.Name			= "Event";
            
            // Only Event is returned; the named intermediate series stay inside Run.
            return new FormulaPackage(new ISignal[] { Event}, "");
        }
    };
}
