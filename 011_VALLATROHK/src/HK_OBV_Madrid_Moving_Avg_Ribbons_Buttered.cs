/*
 * Draws a ribbon of twenty smoothed on-balance-volume lines, colours each line by its own slope
 * and by the fastest line's position against the slowest, and shades the gap between neighbouring
 * lines. Run builds a signed-volume running series, passes it through twenty two-pole Butterworth
 * filters with evenly spaced lengths BL, BL+INC, ... BL+19*INC, and shifts each result back LB
 * bars. Each line gets a five-state code, and the line is split into five NaN-gapped series, one
 * per state. Adjacent lines are paired into two complementary fills. Only the split series and the
 * fills are packaged for display.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class whose constructor declares three numeric inputs and whose Run turns one data
    /// provider into a package of coloured line pieces and fills.
    /// </summary>
    [UserCategory("HK")]
    public class HK_OBV_Madrid_Moving_Avg_Ribbons_Buttered: FormulaBase
    {
        /// <summary>
        /// Base length of the fastest filter. Run reads it in all twenty filter calls, and nothing
        /// in this class assigns it.
        /// </summary>
        public  double BL;
        /// <summary>
        /// Step between consecutive filter lengths. Line k uses BL + (k-1)*INC, so INC times 19 is
        /// the spread between the fastest and slowest lines.
        /// </summary>
        public  double INC;
        /// <summary>
        /// Bar offset applied to every filtered line through REF. With 0, each line is read on the
        /// current bar; with 2, each line is drawn with its value from two bars earlier.
        /// </summary>
        public  double LB;
        
        /// <summary>
        /// Declares the inputs only and computes nothing, so every series is rebuilt on each Run
        /// call.
        /// </summary>
        public HK_OBV_Madrid_Moving_Avg_Ribbons_Buttered()
        {
            // Registers the float input that Run uses as the length of B1 and as the base of every
            // later length.
            AddParam("BL","3","2","100","", FormulaParamType.Float);
            // Registers the float input read as the length step. It is registered under the name
            // Inc, while the field is INC.
            AddParam("Inc","3","2","100","", FormulaParamType.Float);
            // Registers the float input for the bar shift. Its first value string is 0, which
            // would leave the lines unshifted.
            AddParam("LB","0","0","100","", FormulaParamType.Float);
        }
        
        /// <summary>
        /// Builds everything in one pass of series expressions: first the signed-volume series,
        /// then twenty filtered and shifted lines, then five state series per line, then
        /// thirty-eight fills. It returns only the pieces meant to be drawn. No value is carried
        /// between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {  
            // Stored before any series is built from CLOSE or VOL, because every expression below
            // reads bars through the inherited DataProvider.
            DataProvider =  DP;
            // Each bar contributes +VOL when the close is above the previous close, -VOL when it
            // is below, and 0 when they are equal. For example, a bar closing 10.5 after 10.0 on
            // volume 500 adds 500. SUM then folds these terms with a period argument of 0.
            var OBV = SUM(IF(CLOSE > REF(CLOSE,1),VOL,IF(CLOSE < REF(CLOSE,1),-VOL,0)),0);  OBV.Name = "OBV";
            // Sets drawing attributes on the signed-volume series, which every filter below uses
            // as its input.
            OBV.SetAttrs("Width2,ColorBlue"); 
            // The fastest line has a filter length of exactly BL. It is shifted by LB bars like
            // every other line, so all twenty stay aligned in time.
            var B1 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL), LB);  B1.Name = "B1";
            // The second line uses length BL+INC. With BL 3 and INC 3, the lengths run 3, 6, 9 and
            // onward, one step per line.
            var B2 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 1 * INC), LB);  B2.Name = "B2";
            var B3 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 2 * INC), LB);  B3.Name = "B3";
            var B4 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 3 * INC), LB);  B4.Name = "B4";
            var B5 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 4 * INC), LB);  B5.Name = "B5";
            var B6 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 5 * INC), LB);  B6.Name = "B6";
            var B7 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 6 * INC), LB);  B7.Name = "B7";
            var B8 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 7 * INC), LB);  B8.Name = "B8";
            var B9 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 8 * INC), LB);  B9.Name = "B9";
            // The tenth line is the middle of the ribbon, with length BL+9*INC. With BL 3 and INC
            // 3 that is 30.
            var B10 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 9 * INC), LB);  B10.Name = "B10";
            var B11 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 10 * INC), LB);  B11.Name = "B11";
            var B12 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 11 * INC), LB);  B12.Name = "B12";
            var B13 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 12 * INC), LB);  B13.Name = "B13";
            var B14 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 13 * INC), LB);  B14.Name = "B14";
            var B15 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 14 * INC), LB);  B15.Name = "B15";
            var B16 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 15 * INC), LB);  B16.Name = "B16";
            var B17 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 16 * INC), LB);  B17.Name = "B17";
            var B18 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 17 * INC), LB);  B18.Name = "B18";
            var B19 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 18 * INC), LB);  B19.Name = "B19";
            // The slowest line has length BL+19*INC, which is 60 with BL 3 and INC 3. Together
            // with B1 it sets the sign of every state code below.
            var B20 = REF(BUTTERWORTHFILTER_2POLE(OBV,BL + 19 * INC), LB);  B20.Name = "B20";
            var C1 = IF(B1 >= REF(B1,1) & B1 >= B20,2,IF(B1 >= REF(B1,1) & B1 < B20,1,IF(B1 < REF(B1,1) & B1 >= B20,-1,IF(B1 < REF(B1,1) & B1 < B20,-2,0)))); C1.Name = "C1";
            var C1P2 = IF(C1 == 2,B1,NaN); C1P2.Name = "C1P2"; C1P2.SetAttrs("ColorGreen,PartLine,Width3"); 
            // Same split for code -2, falling with B1 below B20. In the trace above, with code 1,
            // this piece would hold NaN.
            var C1M2 = IF(C1 == -2,B1,NaN); C1M2.Name = "C1M2"; C1M2.SetAttrs("ColorRed,PartLine,Width3"); 
            // Piece for code 1, rising while B1 is under B20. In the trace above this is the piece
            // that carries 105.
            var C1P1 = IF(C1 == 1,B1,NaN); C1P1.Name = "C1P1"; C1P1.SetAttrs("ColorDarkGreen,PartLine,Width3"); 
            // Piece for code -1, falling while B1 is still at or above B20.
            var C1M1 = IF(C1 == -1,B1,NaN); C1M1.Name = "C1M1"; C1M1.SetAttrs("ColorDarkRed,PartLine,Width3"); 
            // Piece for the fallback code 0. It is drawn only on bars where none of the four
            // comparison cases held.
            var C1Z = IF(C1 == 0,B1,NaN); C1Z.Name = "C1Z"; C1Z.SetAttrs("ColorDarkGray,partline,Width3"); 
            // Turns off the value text for each of the five pieces, so the hundred pieces do not
            // each print a label.
            SETTEXTVISIBLE(C1Z,false); 
            SETTEXTVISIBLE(C1P2,false); 
            SETTEXTVISIBLE(C1P1,false); 
            SETTEXTVISIBLE(C1M1,false); 
            SETTEXTVISIBLE(C1M2,false); 
             
            var C2 = IF(B2 >= REF(B2,1) & B1 >= B20,2,IF(B2 >= REF(B2,1) & B1 < B20,1,IF(B2 < REF(B2,1) & B1 >= B20,-1,IF(B2 < REF(B2,1) & B1 < B20,-2,0)))); C2.Name = "C2";
            // Inner lines use width 1, so the thick outer lines stand out.
            var C2P2 = IF(C2 == 2,B2,NaN); C2P2.Name = "C2P2"; C2P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C2M2 = IF(C2 == -2,B2,NaN); C2M2.Name = "C2M2"; C2M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C2P1 = IF(C2 == 1,B2,NaN); C2P1.Name = "C2P1"; C2P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C2M1 = IF(C2 == -1,B2,NaN); C2M1.Name = "C2M1"; C2M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C2Z = IF(C2 == 0,B2,NaN); C2Z.Name = "C2Z"; C2Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C2Z,false); 
            SETTEXTVISIBLE(C2P2,false); 
            SETTEXTVISIBLE(C2P1,false); 
            SETTEXTVISIBLE(C2M1,false); 
            SETTEXTVISIBLE(C2M2,false); 
             
            var C3 = IF(B3 >= REF(B3,1) & B1 >= B20,2,IF(B3 >= REF(B3,1) & B1 < B20,1,IF(B3 < REF(B3,1) & B1 >= B20,-1,IF(B3 < REF(B3,1) & B1 < B20,-2,0)))); C3.Name = "C3";
            var C3P2 = IF(C3 == 2,B3,NaN); C3P2.Name = "C3P2"; C3P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C3M2 = IF(C3 == -2,B3,NaN); C3M2.Name = "C3M2"; C3M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C3P1 = IF(C3 == 1,B3,NaN); C3P1.Name = "C3P1"; C3P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C3M1 = IF(C3 == -1,B3,NaN); C3M1.Name = "C3M1"; C3M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C3Z = IF(C3 == 0,B3,NaN); C3Z.Name = "C3Z"; C3Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C3Z,false); 
            SETTEXTVISIBLE(C3P2,false); 
            SETTEXTVISIBLE(C3P1,false); 
            SETTEXTVISIBLE(C3M1,false); 
            SETTEXTVISIBLE(C3M2,false); 
             
            var C4 = IF(B4 >= REF(B4,1) & B1 >= B20,2,IF(B4 >= REF(B4,1) & B1 < B20,1,IF(B4 < REF(B4,1) & B1 >= B20,-1,IF(B4 < REF(B4,1) & B1 < B20,-2,0)))); C4.Name = "C4";
            var C4P2 = IF(C4 == 2,B4,NaN); C4P2.Name = "C4P2"; C4P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C4M2 = IF(C4 == -2,B4,NaN); C4M2.Name = "C4M2"; C4M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C4P1 = IF(C4 == 1,B4,NaN); C4P1.Name = "C4P1"; C4P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C4M1 = IF(C4 == -1,B4,NaN); C4M1.Name = "C4M1"; C4M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C4Z = IF(C4 == 0,B4,NaN); C4Z.Name = "C4Z"; C4Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C4Z,false); 
            SETTEXTVISIBLE(C4P2,false); 
            SETTEXTVISIBLE(C4P1,false); 
            SETTEXTVISIBLE(C4M1,false); 
            SETTEXTVISIBLE(C4M2,false); 
             
            var C5 = IF(B5 >= REF(B5,1) & B1 >= B20,2,IF(B5 >= REF(B5,1) & B1 < B20,1,IF(B5 < REF(B5,1) & B1 >= B20,-1,IF(B5 < REF(B5,1) & B1 < B20,-2,0)))); C5.Name = "C5";
            var C5P2 = IF(C5 == 2,B5,NaN); C5P2.Name = "C5P2"; C5P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C5M2 = IF(C5 == -2,B5,NaN); C5M2.Name = "C5M2"; C5M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C5P1 = IF(C5 == 1,B5,NaN); C5P1.Name = "C5P1"; C5P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C5M1 = IF(C5 == -1,B5,NaN); C5M1.Name = "C5M1"; C5M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C5Z = IF(C5 == 0,B5,NaN); C5Z.Name = "C5Z"; C5Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C5Z,false); 
            SETTEXTVISIBLE(C5P2,false); 
            SETTEXTVISIBLE(C5P1,false); 
            SETTEXTVISIBLE(C5M1,false); 
            SETTEXTVISIBLE(C5M2,false); 
             
            var C6 = IF(B6 >= REF(B6,1) & B1 >= B20,2,IF(B6 >= REF(B6,1) & B1 < B20,1,IF(B6 < REF(B6,1) & B1 >= B20,-1,IF(B6 < REF(B6,1) & B1 < B20,-2,0)))); C6.Name = "C6";
            var C6P2 = IF(C6 == 2,B6,NaN); C6P2.Name = "C6P2"; C6P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C6M2 = IF(C6 == -2,B6,NaN); C6M2.Name = "C6M2"; C6M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C6P1 = IF(C6 == 1,B6,NaN); C6P1.Name = "C6P1"; C6P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C6M1 = IF(C6 == -1,B6,NaN); C6M1.Name = "C6M1"; C6M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C6Z = IF(C6 == 0,B6,NaN); C6Z.Name = "C6Z"; C6Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C6Z,false); 
            SETTEXTVISIBLE(C6P2,false); 
            SETTEXTVISIBLE(C6P1,false); 
            SETTEXTVISIBLE(C6M1,false); 
            SETTEXTVISIBLE(C6M2,false); 
             
            var C7 = IF(B7 >= REF(B7,1) & B1 >= B20,2,IF(B7 >= REF(B7,1) & B1 < B20,1,IF(B7 < REF(B7,1) & B1 >= B20,-1,IF(B7 < REF(B7,1) & B1 < B20,-2,0)))); C7.Name = "C7";
            var C7P2 = IF(C7 == 2,B7,NaN); C7P2.Name = "C7P2"; C7P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C7M2 = IF(C7 == -2,B7,NaN); C7M2.Name = "C7M2"; C7M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C7P1 = IF(C7 == 1,B7,NaN); C7P1.Name = "C7P1"; C7P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C7M1 = IF(C7 == -1,B7,NaN); C7M1.Name = "C7M1"; C7M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C7Z = IF(C7 == 0,B7,NaN); C7Z.Name = "C7Z"; C7Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C7Z,false); 
            SETTEXTVISIBLE(C7P2,false); 
            SETTEXTVISIBLE(C7P1,false); 
            SETTEXTVISIBLE(C7M1,false); 
            SETTEXTVISIBLE(C7M2,false); 
             
            var C8 = IF(B8 >= REF(B8,1) & B1 >= B20,2,IF(B8 >= REF(B8,1) & B1 < B20,1,IF(B8 < REF(B8,1) & B1 >= B20,-1,IF(B8 < REF(B8,1) & B1 < B20,-2,0)))); C8.Name = "C8";
            var C8P2 = IF(C8 == 2,B8,NaN); C8P2.Name = "C8P2"; C8P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C8M2 = IF(C8 == -2,B8,NaN); C8M2.Name = "C8M2"; C8M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C8P1 = IF(C8 == 1,B8,NaN); C8P1.Name = "C8P1"; C8P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C8M1 = IF(C8 == -1,B8,NaN); C8M1.Name = "C8M1"; C8M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C8Z = IF(C8 == 0,B8,NaN); C8Z.Name = "C8Z"; C8Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C8Z,false); 
            SETTEXTVISIBLE(C8P2,false); 
            SETTEXTVISIBLE(C8P1,false); 
            SETTEXTVISIBLE(C8M1,false); 
            SETTEXTVISIBLE(C8M2,false); 
             
            var C9 = IF(B9 >= REF(B9,1) & B1 >= B20,2,IF(B9 >= REF(B9,1) & B1 < B20,1,IF(B9 < REF(B9,1) & B1 >= B20,-1,IF(B9 < REF(B9,1) & B1 < B20,-2,0)))); C9.Name = "C9";
            var C9P2 = IF(C9 == 2,B9,NaN); C9P2.Name = "C9P2"; C9P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C9M2 = IF(C9 == -2,B9,NaN); C9M2.Name = "C9M2"; C9M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C9P1 = IF(C9 == 1,B9,NaN); C9P1.Name = "C9P1"; C9P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C9M1 = IF(C9 == -1,B9,NaN); C9M1.Name = "C9M1"; C9M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C9Z = IF(C9 == 0,B9,NaN); C9Z.Name = "C9Z"; C9Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C9Z,false); 
            SETTEXTVISIBLE(C9P2,false); 
            SETTEXTVISIBLE(C9P1,false); 
            SETTEXTVISIBLE(C9M1,false); 
            SETTEXTVISIBLE(C9M2,false); 
             
            // Middle line of the ribbon, coded the same way. Its pieces below are drawn at width 2
            // to set it apart from the width-1 lines.
            var C10 = IF(B10 >= REF(B10,1) & B1 >= B20,2,IF(B10 >= REF(B10,1) & B1 < B20,1,IF(B10 < REF(B10,1) & B1 >= B20,-1,IF(B10 < REF(B10,1) & B1 < B20,-2,0)))); C10.Name = "C10";
            var C10P2 = IF(C10 == 2,B10,NaN); C10P2.Name = "C10P2"; C10P2.SetAttrs("ColorGreen,PartLine,Width2"); 
            var C10M2 = IF(C10 == -2,B10,NaN); C10M2.Name = "C10M2"; C10M2.SetAttrs("ColorRed,PartLine,Width2"); 
            var C10P1 = IF(C10 == 1,B10,NaN); C10P1.Name = "C10P1"; C10P1.SetAttrs("ColorDarkGreen,PartLine,Width2"); 
            var C10M1 = IF(C10 == -1,B10,NaN); C10M1.Name = "C10M1"; C10M1.SetAttrs("ColorDarkRed,PartLine,Width2"); 
            var C10Z = IF(C10 == 0,B10,NaN); C10Z.Name = "C10Z"; C10Z.SetAttrs("ColorDarkGray,partline,Width2"); 
            SETTEXTVISIBLE(C10Z,false); 
            SETTEXTVISIBLE(C10P2,false); 
            SETTEXTVISIBLE(C10P1,false); 
            SETTEXTVISIBLE(C10M1,false); 
            SETTEXTVISIBLE(C10M2,false); 
             
            var C11 = IF(B11 >= REF(B11,1) & B1 >= B20,2,IF(B11 >= REF(B11,1) & B1 < B20,1,IF(B11 < REF(B11,1) & B1 >= B20,-1,IF(B11 < REF(B11,1) & B1 < B20,-2,0)))); C11.Name = "C11";
            var C11P2 = IF(C11 == 2,B11,NaN); C11P2.Name = "C11P2"; C11P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C11M2 = IF(C11 == -2,B11,NaN); C11M2.Name = "C11M2"; C11M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C11P1 = IF(C11 == 1,B11,NaN); C11P1.Name = "C11P1"; C11P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C11M1 = IF(C11 == -1,B11,NaN); C11M1.Name = "C11M1"; C11M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C11Z = IF(C11 == 0,B11,NaN); C11Z.Name = "C11Z"; C11Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C11Z,false); 
            SETTEXTVISIBLE(C11P2,false); 
            SETTEXTVISIBLE(C11P1,false); 
            SETTEXTVISIBLE(C11M1,false); 
            SETTEXTVISIBLE(C11M2,false); 
             
            var C12 = IF(B12 >= REF(B12,1) & B1 >= B20,2,IF(B12 >= REF(B12,1) & B1 < B20,1,IF(B12 < REF(B12,1) & B1 >= B20,-1,IF(B12 < REF(B12,1) & B1 < B20,-2,0)))); C12.Name = "C12";
            var C12P2 = IF(C12 == 2,B12,NaN); C12P2.Name = "C12P2"; C12P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C12M2 = IF(C12 == -2,B12,NaN); C12M2.Name = "C12M2"; C12M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C12P1 = IF(C12 == 1,B12,NaN); C12P1.Name = "C12P1"; C12P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C12M1 = IF(C12 == -1,B12,NaN); C12M1.Name = "C12M1"; C12M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C12Z = IF(C12 == 0,B12,NaN); C12Z.Name = "C12Z"; C12Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C12Z,false); 
            SETTEXTVISIBLE(C12P2,false); 
            SETTEXTVISIBLE(C12P1,false); 
            SETTEXTVISIBLE(C12M1,false); 
            SETTEXTVISIBLE(C12M2,false); 
             
            var C13 = IF(B13 >= REF(B13,1) & B1 >= B20,2,IF(B13 >= REF(B13,1) & B1 < B20,1,IF(B13 < REF(B13,1) & B1 >= B20,-1,IF(B13 < REF(B13,1) & B1 < B20,-2,0)))); C13.Name = "C13";
            var C13P2 = IF(C13 == 2,B13,NaN); C13P2.Name = "C13P2"; C13P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C13M2 = IF(C13 == -2,B13,NaN); C13M2.Name = "C13M2"; C13M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C13P1 = IF(C13 == 1,B13,NaN); C13P1.Name = "C13P1"; C13P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C13M1 = IF(C13 == -1,B13,NaN); C13M1.Name = "C13M1"; C13M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C13Z = IF(C13 == 0,B13,NaN); C13Z.Name = "C13Z"; C13Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C13Z,false); 
            SETTEXTVISIBLE(C13P2,false); 
            SETTEXTVISIBLE(C13P1,false); 
            SETTEXTVISIBLE(C13M1,false); 
            SETTEXTVISIBLE(C13M2,false); 
             
            var C14 = IF(B14 >= REF(B14,1) & B1 >= B20,2,IF(B14 >= REF(B14,1) & B1 < B20,1,IF(B14 < REF(B14,1) & B1 >= B20,-1,IF(B14 < REF(B14,1) & B1 < B20,-2,0)))); C14.Name = "C14";
            var C14P2 = IF(C14 == 2,B14,NaN); C14P2.Name = "C14P2"; C14P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C14M2 = IF(C14 == -2,B14,NaN); C14M2.Name = "C14M2"; C14M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C14P1 = IF(C14 == 1,B14,NaN); C14P1.Name = "C14P1"; C14P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C14M1 = IF(C14 == -1,B14,NaN); C14M1.Name = "C14M1"; C14M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C14Z = IF(C14 == 0,B14,NaN); C14Z.Name = "C14Z"; C14Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C14Z,false); 
            SETTEXTVISIBLE(C14P2,false); 
            SETTEXTVISIBLE(C14P1,false); 
            SETTEXTVISIBLE(C14M1,false); 
            SETTEXTVISIBLE(C14M2,false); 
             
            var C15 = IF(B15 >= REF(B15,1) & B1 >= B20,2,IF(B15 >= REF(B15,1) & B1 < B20,1,IF(B15 < REF(B15,1) & B1 >= B20,-1,IF(B15 < REF(B15,1) & B1 < B20,-2,0)))); C15.Name = "C15";
            var C15P2 = IF(C15 == 2,B15,NaN); C15P2.Name = "C15P2"; C15P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C15M2 = IF(C15 == -2,B15,NaN); C15M2.Name = "C15M2"; C15M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C15P1 = IF(C15 == 1,B15,NaN); C15P1.Name = "C15P1"; C15P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C15M1 = IF(C15 == -1,B15,NaN); C15M1.Name = "C15M1"; C15M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C15Z = IF(C15 == 0,B15,NaN); C15Z.Name = "C15Z"; C15Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C15Z,false); 
            SETTEXTVISIBLE(C15P2,false); 
            SETTEXTVISIBLE(C15P1,false); 
            SETTEXTVISIBLE(C15M1,false); 
            SETTEXTVISIBLE(C15M2,false); 
             
            var C16 = IF(B16 >= REF(B16,1) & B1 >= B20,2,IF(B16 >= REF(B16,1) & B1 < B20,1,IF(B16 < REF(B16,1) & B1 >= B20,-1,IF(B16 < REF(B16,1) & B1 < B20,-2,0)))); C16.Name = "C16";
            var C16P2 = IF(C16 == 2,B16,NaN); C16P2.Name = "C16P2"; C16P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C16M2 = IF(C16 == -2,B16,NaN); C16M2.Name = "C16M2"; C16M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C16P1 = IF(C16 == 1,B16,NaN); C16P1.Name = "C16P1"; C16P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C16M1 = IF(C16 == -1,B16,NaN); C16M1.Name = "C16M1"; C16M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C16Z = IF(C16 == 0,B16,NaN); C16Z.Name = "C16Z"; C16Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C16Z,false); 
            SETTEXTVISIBLE(C16P2,false); 
            SETTEXTVISIBLE(C16P1,false); 
            SETTEXTVISIBLE(C16M1,false); 
            SETTEXTVISIBLE(C16M2,false); 
             
            var C17 = IF(B17 >= REF(B17,1) & B1 >= B20,2,IF(B17 >= REF(B17,1) & B1 < B20,1,IF(B17 < REF(B17,1) & B1 >= B20,-1,IF(B17 < REF(B17,1) & B1 < B20,-2,0)))); C17.Name = "C17";
            var C17P2 = IF(C17 == 2,B17,NaN); C17P2.Name = "C17P2"; C17P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C17M2 = IF(C17 == -2,B17,NaN); C17M2.Name = "C17M2"; C17M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C17P1 = IF(C17 == 1,B17,NaN); C17P1.Name = "C17P1"; C17P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C17M1 = IF(C17 == -1,B17,NaN); C17M1.Name = "C17M1"; C17M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C17Z = IF(C17 == 0,B17,NaN); C17Z.Name = "C17Z"; C17Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C17Z,false); 
            SETTEXTVISIBLE(C17P2,false); 
            SETTEXTVISIBLE(C17P1,false); 
            SETTEXTVISIBLE(C17M1,false); 
            SETTEXTVISIBLE(C17M2,false); 
             
            var C18 = IF(B18 >= REF(B18,1) & B1 >= B20,2,IF(B18 >= REF(B18,1) & B1 < B20,1,IF(B18 < REF(B18,1) & B1 >= B20,-1,IF(B18 < REF(B18,1) & B1 < B20,-2,0)))); C18.Name = "C18";
            var C18P2 = IF(C18 == 2,B18,NaN); C18P2.Name = "C18P2"; C18P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C18M2 = IF(C18 == -2,B18,NaN); C18M2.Name = "C18M2"; C18M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C18P1 = IF(C18 == 1,B18,NaN); C18P1.Name = "C18P1"; C18P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C18M1 = IF(C18 == -1,B18,NaN); C18M1.Name = "C18M1"; C18M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C18Z = IF(C18 == 0,B18,NaN); C18Z.Name = "C18Z"; C18Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C18Z,false); 
            SETTEXTVISIBLE(C18P2,false); 
            SETTEXTVISIBLE(C18P1,false); 
            SETTEXTVISIBLE(C18M1,false); 
            SETTEXTVISIBLE(C18M2,false); 
             
            // Last inner line, with length BL+18*INC, coded like the rest.
            var C19 = IF(B19 >= REF(B19,1) & B1 >= B20,2,IF(B19 >= REF(B19,1) & B1 < B20,1,IF(B19 < REF(B19,1) & B1 >= B20,-1,IF(B19 < REF(B19,1) & B1 < B20,-2,0)))); C19.Name = "C19";
            var C19P2 = IF(C19 == 2,B19,NaN); C19P2.Name = "C19P2"; C19P2.SetAttrs("ColorGreen,PartLine,Width1"); 
            var C19M2 = IF(C19 == -2,B19,NaN); C19M2.Name = "C19M2"; C19M2.SetAttrs("ColorRed,PartLine,Width1"); 
            var C19P1 = IF(C19 == 1,B19,NaN); C19P1.Name = "C19P1"; C19P1.SetAttrs("ColorDarkGreen,PartLine,Width1"); 
            var C19M1 = IF(C19 == -1,B19,NaN); C19M1.Name = "C19M1"; C19M1.SetAttrs("ColorDarkRed,PartLine,Width1"); 
            var C19Z = IF(C19 == 0,B19,NaN); C19Z.Name = "C19Z"; C19Z.SetAttrs("ColorDarkGray,partline,Width1"); 
            SETTEXTVISIBLE(C19Z,false); 
            SETTEXTVISIBLE(C19P2,false); 
            SETTEXTVISIBLE(C19P1,false); 
            SETTEXTVISIBLE(C19M1,false); 
            SETTEXTVISIBLE(C19M2,false); 
             
            var C20 = IF(B20 >= REF(B20,1) & B1 >= B20,2,IF(B20 >= REF(B20,1) & B1 < B20,1,IF(B20 < REF(B20,1) & B1 >= B20,-1,IF(B20 < REF(B20,1) & B1 < B20,-2,0)))); C20.Name = "C20";
            // The slowest line is drawn at width 3 like B1, so both lines that set every code's
            // sign are the thickest.
            var C20P2 = IF(C20 == 2,B20,NaN); C20P2.Name = "C20P2"; C20P2.SetAttrs("ColorGreen,PartLine,Width3"); 
            var C20M2 = IF(C20 == -2,B20,NaN); C20M2.Name = "C20M2"; C20M2.SetAttrs("ColorRed,PartLine,Width3"); 
            var C20P1 = IF(C20 == 1,B20,NaN); C20P1.Name = "C20P1"; C20P1.SetAttrs("ColorDarkGreen,PartLine,Width3"); 
            var C20M1 = IF(C20 == -1,B20,NaN); C20M1.Name = "C20M1"; C20M1.SetAttrs("ColorDarkRed,PartLine,Width3"); 
            var C20Z = IF(C20 == 0,B20,NaN); C20Z.Name = "C20Z"; C20Z.SetAttrs("ColorDarkGray,partline,Width3"); 
            SETTEXTVISIBLE(C20Z,false); 
            SETTEXTVISIBLE(C20P2,false); 
            SETTEXTVISIBLE(C20P1,false); 
            SETTEXTVISIBLE(C20M1,false); 
            SETTEXTVISIBLE(C20M2,false); 
             
            // Shades the band between B1 and B2 on bars where B1 >= B2, using this brush. The
            // ExtendLR flag is passed for this fill.
            var FR1 =FILLRGN((B1 >= B2),B1,B2); FR1.SetAttrs("ExtendLR,Brush#307FFF00"); 
            // Complementary fill for bars where B1 < B2, with a different brush. Because the two
            // conditions cover opposite cases, each bar gets at most one of the two fills for this
            // band.
            var FR1L =FILLRGN((B1 < B2),B1,B2); FR1L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            // Same pair of fills for the B2 to B3 band. Each of the nineteen adjacent bands gets a
            // >= fill and a < fill.
            var FR2 =FILLRGN((B2 >= B3),B2,B3); FR2.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR2L =FILLRGN((B2 < B3),B2,B3); FR2L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR3 =FILLRGN((B3 >= B4),B3,B4); FR3.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR3L =FILLRGN((B3 < B4),B3,B4); FR3L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR4 =FILLRGN((B4 >= B5),B4,B5); FR4.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR4L =FILLRGN((B4 < B5),B4,B5); FR4L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR5 =FILLRGN((B5 >= B6),B5,B6); FR5.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR5L =FILLRGN((B5 < B6),B5,B6); FR5L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR6 =FILLRGN((B6 >= B7),B6,B7); FR6.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR6L =FILLRGN((B6 < B7),B6,B7); FR6L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR7 =FILLRGN((B7 >= B8),B7,B8); FR7.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR7L =FILLRGN((B7 < B8),B7,B8); FR7L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR8 =FILLRGN((B8 >= B9),B8,B9); FR8.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR8L =FILLRGN((B8 < B9),B8,B9); FR8L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR9 =FILLRGN((B9 >= B10),B9,B10); FR9.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR9L =FILLRGN((B9 < B10),B9,B10); FR9L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            // Fills for the band between the middle line B10 and B11, built the same way as every
            // other band.
            var FR10 =FILLRGN((B10 >= B11),B10,B11); FR10.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR10L =FILLRGN((B10 < B11),B10,B11); FR10L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR11 =FILLRGN((B11 >= B12),B11,B12); FR11.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR11L =FILLRGN((B11 < B12),B11,B12); FR11L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR12 =FILLRGN((B12 >= B13),B12,B13); FR12.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR12L =FILLRGN((B12 < B13),B12,B13); FR12L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR13 =FILLRGN((B13 >= B14),B13,B14); FR13.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR13L =FILLRGN((B13 < B14),B13,B14); FR13L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR14 =FILLRGN((B14 >= B15),B14,B15); FR14.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR14L =FILLRGN((B14 < B15),B14,B15); FR14L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR15 =FILLRGN((B15 >= B16),B15,B16); FR15.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR15L =FILLRGN((B15 < B16),B15,B16); FR15L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR16 =FILLRGN((B16 >= B17),B16,B17); FR16.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR16L =FILLRGN((B16 < B17),B16,B17); FR16L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR17 =FILLRGN((B17 >= B18),B17,B18); FR17.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR17L =FILLRGN((B17 < B18),B17,B18); FR17L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            var FR18 =FILLRGN((B18 >= B19),B18,B19); FR18.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR18L =FILLRGN((B18 < B19),B18,B19); FR18L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            // Fills for the last band, B19 to B20. Together with the bands above, this shades the
            // full range from B1 to B20 bar by bar.
            var FR19 =FILLRGN((B19 >= B20),B19,B20); FR19.SetAttrs("ExtendLR,Brush#307FFF00"); 
            var FR19L =FILLRGN((B19 < B20),B19,B20); FR19L.SetAttrs("ExtendLR,Brush#20FF0000"); 
            // The package lists the 100 line pieces first, grouped five per line in the order P2,
            // M2, P1, M1, Z, and then the 38 fills in pairs. The B, C and signed-volume series are
            // intermediates and are not included.
            return new FormulaPackage(new [] {C1P2,C1M2,C1P1,C1M1,C1Z,C2P2,C2M2,C2P1,C2M1,C2Z,C3P2,C3M2,C3P1,C3M1,C3Z,C4P2,C4M2,C4P1,C4M1,C4Z,C5P2,C5M2,C5P1,C5M1,C5Z,C6P2,C6M2,C6P1,C6M1,C6Z,C7P2,C7M2,C7P1,C7M1,C7Z,C8P2,C8M2,C8P1,C8M1,C8Z,C9P2,C9M2,C9P1,C9M1,C9Z,C10P2,C10M2,C10P1,C10M1,C10Z,C11P2,C11M2,C11P1,C11M1,C11Z,C12P2,C12M2,C12P1,C12M1,C12Z,C13P2,C13M2,C13P1,C13M1,C13Z,C14P2,C14M2,C14P1,C14M1,C14Z,C15P2,C15M2,C15P1,C15M1,C15Z,C16P2,C16M2,C16P1,C16M1,C16Z,C17P2,C17M2,C17P1,C17M1,C17Z,C18P2,C18M2,C18P1,C18M1,C18Z,C19P2,C19M2,C19P1,C19M1,C19Z,C20P2,C20M2,C20P1,C20M1,C20Z,FR1,FR1L,FR2,FR2L,FR3,FR3L,FR4,FR4L,FR5,FR5L,FR6,FR6L,FR7,FR7L,FR8,FR8L,FR9,FR9L,FR10,FR10L,FR11,FR11L,FR12,FR12L,FR13,FR13L,FR14,FR14L,FR15,FR15L,FR16,FR16L,FR17,FR17L,FR18,FR18L,FR19,FR19L }, "");
        }
        /// <summary>
        /// Fixed display name returned for this formula.
        /// </summary>
        public override string LongName => "Ma's Plot by itself";
        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description => "" ;
    }
}
