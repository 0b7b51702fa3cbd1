/*
 * Builds a chart indicator from closing prices. It measures momentum over ten lookbacks, 3 to 30
 * bars in steps of 3, and reduces each one to a flag that is 1 when the close is not below the
 * close that many bars back. The flags are summed into a 0–100 score, which is drawn along with
 * its 3-bar average. Each flag also gets its own 10-unit horizontal strip, stacked between 0 and
 * 100 and filled with one of two brushes depending on the flag. Everything is computed in Run as
 * whole series and returned as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// An indicator class whose only logic is the Run override and the two name properties; the
    /// constructor does nothing.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Momentum_3_Thru_30:FormulaBase
    {
        public HK_Oracle_Bands_Momentum_3_Thru_30()
        {
            
        }

        /// <summary>
        /// Builds every series in dependency order (momentum, then flags, score, band levels, strip
        /// edges and fills) and returns the drawable ones; the intermediate MTM, A and band series
        /// are used only as inputs and are not in the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the provider is in place when CLOSE and the
            // other inherited series helpers below are used.
            this.DataProvider=DP;
            
          // Each MTM series is the close minus the close a fixed number of bars earlier; the
          // suffixes do not equal the lookbacks, e.g. MTM5 looks back 3 bars and MTM50 looks back
          // 30.
          FormulaData MTM5 =(CLOSE - REF(CLOSE,3.0));MTM5.Name="MTM5"; 
          FormulaData MTM10 =(CLOSE - REF(CLOSE,6.0));MTM10.Name="MTM10"; 
          FormulaData MTM15 =(CLOSE - REF(CLOSE,9.0));MTM15.Name="MTM15"; 
          FormulaData MTM20 =(CLOSE - REF(CLOSE,12.0));MTM20.Name="MTM20"; 
          FormulaData MTM25 =(CLOSE - REF(CLOSE,15.0));MTM25.Name="MTM25"; 
          FormulaData MTM30 =(CLOSE - REF(CLOSE,18.0));MTM30.Name="MTM30"; 
          FormulaData MTM35 =(CLOSE - REF(CLOSE,21.0));MTM35.Name="MTM35"; 
          FormulaData MTM40 =(CLOSE - REF(CLOSE,24.0));MTM40.Name="MTM40"; 
          FormulaData MTM45 =(CLOSE - REF(CLOSE,27.0));MTM45.Name="MTM45"; 
          FormulaData MTM50 =(CLOSE - REF(CLOSE,30.0));MTM50.Name="MTM50"; 
          // Each A flag is 1.0 when its momentum is zero or positive and 0.0 when negative, so a
          // flat close counts as rising; these 0/1 values are compared with == below and must stay
          // exactly 0 or 1.
          FormulaData A5 =IF((MTM5 >= 0.0),1.0,0.0);A5.Name="A5"; 
          FormulaData A10 =IF((MTM10 >= 0.0),1.0,0.0);A10.Name="A10"; 
          FormulaData A15 =IF((MTM15 >= 0.0),1.0,0.0);A15.Name="A15"; 
          FormulaData A20 =IF((MTM20 >= 0.0),1.0,0.0);A20.Name="A20"; 
          FormulaData A25 =IF((MTM25 >= 0.0),1.0,0.0);A25.Name="A25"; 
          FormulaData A30 =IF((MTM30 >= 0.0),1.0,0.0);A30.Name="A30"; 
          FormulaData A35 =IF((MTM35 >= 0.0),1.0,0.0);A35.Name="A35"; 
          FormulaData A40 =IF((MTM40 >= 0.0),1.0,0.0);A40.Name="A40"; 
          FormulaData A45 =IF((MTM45 >= 0.0),1.0,0.0);A45.Name="A45"; 
          FormulaData A50 =IF((MTM50 >= 0.0),1.0,0.0);A50.Name="A50"; 
          // Sum of the ten flags scaled by 10, so the score ranges from 0 to 100 in steps of 10;
          // for example 7 rising lookbacks give 70.
          FormulaData Total =(((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10.0;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack"); 
          // Three-bar simple average of the score; for example scores of 70, 80 and 90 average to
          // 80.
          FormulaData TotalA =MA(Total,3.0);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed"); 
          // Band layout constants: (110 − 0) / 11 gives a BandWidth of 10, which matches the score
          // step of 10.
          FormulaData width =11.0;width.Name="width"; 
          FormulaData lowest =0.0;lowest.Name="lowest"; 
          FormulaData highest =110.0;highest.Name="highest"; 
          FormulaData BandWidth =(highest - lowest) / width;BandWidth.Name="BandWidth"; 
          // Each band is 10 below the previous one, so band1 through band11 sit at 100, 90, … 10,
          // 0, giving ten strips of height 10.
          FormulaData band1 =highest - BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack"); 
          FormulaData band2 =band1 - BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack"); 
          FormulaData band3 =band2 - BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack"); 
          FormulaData band4 =band3 - BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack"); 
          FormulaData band5 =band4 - BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack"); 
          FormulaData band6 =band5 - BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack"); 
          FormulaData band7 =band6 - BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack"); 
          FormulaData band8 =band7 - BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack"); 
          FormulaData band9 =band8 - BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack"); 
          FormulaData band10 =band9 - BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack"); 
          FormulaData band11 =band10 - BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack"); 
          // The two edges of a strip swap places with the flag: when A50 is 1, track1 is the upper
          // edge (band1 = 100) and track2 the lower (band2 = 90); when it is 0 they are reversed.
          // The strip covers the same area either way.
          FormulaData track1_AR50 =IF(A50 == 1.0,band1,band2);track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR50 =IF(A50 == 1.0,band2,band1);track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack"); 
          // Exactly one of the two fills is active on each bar because A50 is either 1 or 0, so
          // the strip takes the first brush on rising bars and the second on falling ones.
          FormulaData Color1_AR50 =FILLRGN(A50 == 1.0,track1_AR50,track2_AR50);Color1_AR50.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR50 =FILLRGN(A50 == 0.0,track1_AR50,track2_AR50);Color2_AR50.SetAttrs("Brush#70800000"); 
          // Same pattern repeated one strip lower for each shorter lookback: A45 fills 80–90, A40
          // 70–80 and so on, down to A5 at 0–10.
          FormulaData track1_AR45 =IF(A45 == 1.0,band2,band3);track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR45 =IF(A45 == 1.0,band3,band2);track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR45 =FILLRGN(A45 == 1.0,track1_AR45,track2_AR45);Color1_AR45.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR45 =FILLRGN(A45 == 0.0,track1_AR45,track2_AR45);Color2_AR45.SetAttrs("Brush#70800000"); 
          FormulaData track1_AR40 =IF(A40 == 1.0,band3,band4);track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR40 =IF(A40 == 1.0,band4,band3);track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR40 =FILLRGN(A40 == 1.0,track1_AR40,track2_AR40);Color1_AR40.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR40 =FILLRGN(A40 == 0.0,track1_AR40,track2_AR40);Color2_AR40.SetAttrs("Brush#70800000"); 
          FormulaData track1_AR35 =IF(A35 == 1.0,band4,band5);track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR35 =IF(A35 == 1.0,band5,band4);track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR35 =FILLRGN(A35 == 1.0,track1_AR35,track2_AR35);Color1_AR35.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR35 =FILLRGN(A35 == 0.0,track1_AR35,track2_AR35);Color2_AR35.SetAttrs("Brush#70800000"); 
          FormulaData track1_AR30 =IF(A30 == 1.0,band5,band6);track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR30 =IF(A30 == 1.0,band6,band5);track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR30 =FILLRGN(A30 == 1.0,track1_AR30,track2_AR30);Color1_AR30.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR30 =FILLRGN(A30 == 0.0,track1_AR30,track2_AR30);Color2_AR30.SetAttrs("Brush#70800000"); 
          FormulaData track1_AR25 =IF(A25 == 1.0,band6,band7);track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR25 =IF(A25 == 1.0,band7,band6);track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR25 =FILLRGN(A25 == 1.0,track1_AR25,track2_AR25);Color1_AR25.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR25 =FILLRGN(A25 == 0.0,track1_AR25,track2_AR25);Color2_AR25.SetAttrs("Brush#70800000"); 
          FormulaData track1_AR20 =IF(A20 == 1.0,band7,band8);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR20 =IF(A20 == 1.0,band8,band7);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR20 =FILLRGN(A20 == 1.0,track1_AR20,track2_AR20);Color1_AR20.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR20 =FILLRGN(A20 == 0.0,track1_AR20,track2_AR20);Color2_AR20.SetAttrs("Brush#70800000"); 
          FormulaData track1_AR15 =IF(A15 == 1.0,band8,band9);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR15 =IF(A15 == 1.0,band9,band8);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR15 =FILLRGN(A15 == 1.0,track1_AR15,track2_AR15);Color1_AR15.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR15 =FILLRGN(A15 == 0.0,track1_AR15,track2_AR15);Color2_AR15.SetAttrs("Brush#70800000"); 
          FormulaData track1_AR10 =IF(A10 == 1.0,band9,band10);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR10 =IF(A10 == 1.0,band10,band9);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR10 =FILLRGN(A10 == 1.0,track1_AR10,track2_AR10);Color1_AR10.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR10 =FILLRGN(A10 == 0.0,track1_AR10,track2_AR10);Color2_AR10.SetAttrs("Brush#70800000"); 
          // Bottom strip, between band10 (10) and band11 (0), driven by the 3-bar lookback flag.
          FormulaData track1_AR5 =IF(A5 == 1.0,band10,band11);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack"); 
          FormulaData track2_AR5 =IF(A5 == 1.0,band11,band10);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack"); 
          FormulaData Color1_AR5 =FILLRGN(A5 == 1.0,track1_AR5,track2_AR5);Color1_AR5.SetAttrs("Brush#70008000"); 
          FormulaData Color2_AR5 =FILLRGN(A5 == 0.0,track1_AR5,track2_AR5);Color2_AR5.SetAttrs("Brush#70800000"); 
                    // Hides the text of all twenty edge series so only the fills, the score and
                    // its average carry visible text; this is applied after the series exist
                    // because it acts on the objects created above.
                    SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR10,false);
SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR15,false);
SETTEXTVISIBLE(track2_AR15,false);
SETTEXTVISIBLE(track1_AR20,false);
SETTEXTVISIBLE(track2_AR20,false);
SETTEXTVISIBLE(track1_AR25,false);
SETTEXTVISIBLE(track2_AR25,false);
SETTEXTVISIBLE(track1_AR30,false);
SETTEXTVISIBLE(track2_AR30,false);
SETTEXTVISIBLE(track1_AR35,false);
SETTEXTVISIBLE(track2_AR35,false);
SETTEXTVISIBLE(track1_AR40,false);
SETTEXTVISIBLE(track2_AR40,false);
SETTEXTVISIBLE(track1_AR45,false);
SETTEXTVISIBLE(track2_AR45,false);
SETTEXTVISIBLE(track1_AR50,false);
SETTEXTVISIBLE(track2_AR50,false);
// Package order: the score and its average first, then four series per strip from the top strip
// (30-bar lookback) down to the bottom one (3-bar). Each group is the two edges followed by the
// two fills.
return new FormulaPackage(new FormulaData[] {Total,
TotalA,
track1_AR50,
track2_AR50,
Color1_AR50,
Color2_AR50,
track1_AR45,
track2_AR45,
Color1_AR45,
Color2_AR45,
track1_AR40,
track2_AR40,
Color1_AR40,
Color2_AR40,
track1_AR35,
track2_AR35,
Color1_AR35,
Color2_AR35,
track1_AR30,
track2_AR30,
Color1_AR30,
Color2_AR30,
track1_AR25,
track2_AR25,
Color1_AR25,
Color2_AR25,
track1_AR20,
track2_AR20,
Color1_AR20,
Color2_AR20,
track1_AR15,
track2_AR15,
Color1_AR15,
Color2_AR15,
track1_AR10,
track2_AR10,
Color1_AR10,
Color2_AR10,
track1_AR5,
track2_AR5,
Color1_AR5,
Color2_AR5}, "");
            
        }
              
        /// <summary>
        /// Display name of the indicator.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        
        /// <summary>
        /// The indicator supplies an empty description.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
