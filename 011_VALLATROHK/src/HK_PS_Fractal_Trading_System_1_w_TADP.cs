/*
 * Two chart formulas run the fractal breakout signal with a trend filter built from 50-bar and
 * 200-bar averages of the close. Six regime flags each compare the two averages with each other
 * and with the close, and TD is their sum. The System class returns Long, Short and their fills,
 * and the Long class returns the fills and an Event where Long switches on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_TADP : FormulaBase
    {


		public double N;
		public double N2;


        public HK_PS_Fractal_Trading_System_1_w_TADP()
        {
			AddParam("N", "63",  "2", "100", "" );
			AddParam("N2", "13",  "2", "100", "" );

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			FormulaData ML1 = MA(CLOSE,  50) ;ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE,  200) ;ML2.Name = "ML2";
			// The six tests use strict comparisons and no two can hold at once, so at most one
			// flag is nonzero. TD is therefore one of -3, -2, -1, 1, 2 or 3, or 0 when the close
			// equals an average or the two averages are equal.
			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1) , 1, 0); RecP.Name = "RecP" ;RecP.SetAttrs("ColorLightGreen" );
			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1) , -1, 0); WarnP.Name = "WarnP" ;WarnP.SetAttrs("ColorOrange" );
			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1) , 2, 0); AcumP.Name = "AcumP" ;AcumP.SetAttrs("ColorGreen" );
			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1) , -2, 0); DispP.Name = "DispP" ;DispP.SetAttrs("ColorRed" );
			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1) , 3, 0); BullP.Name = "BullP" ;BullP.SetAttrs("ColorDarkGreen" );
			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1) , -3, 0); BearP.Name = "BearP" ;BearP.SetAttrs("ColorDarkRed" );
			// Worked case: ML1 = 10, ML2 = 12 and close = 11 set only RecP, so TD = 1 and a long
			// state is allowed even though the close is below the 200-bar average.
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD" ;
			// The fractal high needs the bar two back to have a high above the two bars on each
			// side of it.
			FormulaData F1 = VALUEWHEN(REF(H,  2),   H < REF(H,  2)  & REF(H,  1) < REF(H,  2)  & REF(H,  3) < REF(H,  2)  & REF(H,  4) < REF(H,  2) ,  1); F1.Name = "F1"  ;
			FormulaData F2 = VALUEWHEN(REF(L,  2),   L > REF(L,  2)  & REF(L,  1) > REF(L,  2)  & REF(L,  3) > REF(L,  2)  & REF(L,  4) > REF(L,  2) ,  1); F2.Name = "F2"  ;
			FormulaData a = CROSS(H, F1) ;a.Name = "a";
			FormulaData b = CROSS(F2, L) ;b.Name = "b";
			// Long needs a more recent upside break than downside break and TD above zero, meaning
			// RecP, AcumP or BullP is active.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b)  & TD > 0 ;Long.Name = "Long"; Long.SetAttrs("ColorGreen" );
			// Short needs TD below zero, meaning WarnP, DispP or BearP is active.
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b)  & TD < 0 ;Short.Name = "Short"; Short.SetAttrs("ColorRed" );
			FormulaData Fill0 = FILLRGN((Long > 0) , 0, Long) ;Fill0.SetAttrs("Brush#50008000" );
			FormulaData Fill11 = FILLRGN((Short > 0) , 0, Short) ;Fill11.SetAttrs("Brush#50800000" );

			// ML1, ML2, the six flags and TD are used only inside Run, and only these four series
			// are returned.
			return new FormulaPackage( new FormulaData[] { Long, Short, Fill0, Fill11} );

        }
		
	    public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Fractal_Trading_System_1_w_TADP_Long : FormulaBase
    {


		public double N;
		public double N2;


        public HK_PS_Fractal_Trading_System_1_w_TADP_Long()
        {
			AddParam("N", "63",  "2", "100", "" );
			AddParam("N2", "13",  "2", "100", "" );

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			FormulaData ML1 = MA(CLOSE,  50) ;ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE,  200) ;ML2.Name = "ML2";
			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1) , 1, 0); RecP.Name = "RecP" ;RecP.SetAttrs("ColorLightGreen" );
			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1) , -1, 0); WarnP.Name = "WarnP" ;WarnP.SetAttrs("ColorOrange" );
			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1) , 2, 0); AcumP.Name = "AcumP" ;AcumP.SetAttrs("ColorGreen" );
			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1) , -2, 0); DispP.Name = "DispP" ;DispP.SetAttrs("ColorRed" );
			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1) , 3, 0); BullP.Name = "BullP" ;BullP.SetAttrs("ColorDarkGreen" );
			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1) , -3, 0); BearP.Name = "BearP" ;BearP.SetAttrs("ColorDarkRed" );
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP; TD.Name = "TD" ;
			FormulaData F1 = VALUEWHEN(REF(H,  2),   H < REF(H,  2)  & REF(H,  1) < REF(H,  2)  & REF(H,  3) < REF(H,  2)  & REF(H,  4) < REF(H,  2) ,  1); F1.Name = "F1"  ;
			FormulaData F2 = VALUEWHEN(REF(L,  2),   L > REF(L,  2)  & REF(L,  1) > REF(L,  2)  & REF(L,  3) > REF(L,  2)  & REF(L,  4) > REF(L,  2) ,  1); F2.Name = "F2"  ;
			FormulaData a = CROSS(H, F1) ;a.Name = "a";
			FormulaData b = CROSS(F2, L) ;b.Name = "b";
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b)  & TD > 0 ;Long.Name = "Long"; Long.SetAttrs("ColorGreen" );
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b)  & TD < 0 ;Short.Name = "Short"; Short.SetAttrs("ColorRed" );
			FormulaData Fill0 = FILLRGN((Long > 0) , 0, Long) ;Fill0.SetAttrs("Brush#50008000" );
			FormulaData Fill11 = FILLRGN((Short > 0) , 0, Short) ;Fill11.SetAttrs("Brush#50800000" );
			// Long is 0 or 1, so a cross of 0.5 marks the bar where it turns on.
			FormulaData Event = CROSS(Long, 0.5) ;Event.Name = "Event";

			// Long and Short are not returned here, only the two fills and Event.
			return new FormulaPackage( new FormulaData[] { Fill0, Fill11, Event} );

        }
		
	    public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
