/*
 * Draws six speedlines, the typical price (high+low+close)/3 run through a two-pole Butterworth
 * filter at six lengths, and shades the gap inside each of three pairs in a colour that shows
 * which line of the pair is on top. The slowest line, SL6, is the centre for eight ATR bands, four
 * above it and four below. The DALDARA input picks one pair, and each bar is drawn in a colour set
 * by where its close sits against that pair's upper and lower edge and by whether it closed up or
 * down. Run builds every series from the DataProvider it is handed. Intermediate series such as
 * the pair edges, Base and the up/down flags are used only inside conditions and are left out of
 * the returned package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]

    /// <summary>
    /// DALDARA_LANDERA_Speedlines_With_ATR_Bands_w_NEW_193
    /// Input:     N1-N6, displace, DALDARA   
    /// Symbol:    
    /// Version:   1.0.0.0
    /// Mode:      Speedline, Filter, FunDeltATR, ATR Bands 
    /// Chart:     Price   
    /// Panes:     Price 
    /// Format:    Change these below 
    /// </summary>

    public class DALDARA_HK_Speedlines_w_ATR_Bands: FormulaBase
    {
        /// <summary>
        /// The six filter lengths, read in Run. The AddParam calls in the constructor register them
        /// by name with a default, a minimum and a maximum.
        /// </summary>
        public double N1; // input (Default,1,100,..)
        public double N2; // input (Default,2,100,..)
        public double N3; // input (Default,3,100,..)
        public double N4; // input (Default,4,100,..)
        public double N5; // input (Default,0,100,..)
        public double N6; // input (Default,0,200,..)
        /// <summary>
        /// Number of bars that every speedline is shifted by REF before it is plotted or compared
        /// with CLOSE. At the default of 2, the close of bar t is tested against filter values from
        /// bar t-2.
        /// </summary>
        public double DISPLACE; // input (Default,2,0,10,..)
        /// <summary>
        /// DALDARA picks which pair drives the bar colouring: 1, 2 or 3; 0 turns colouring off because
        /// no AA condition can then be true.
        /// </summary>
        public double DALDARA; // input (Default,1,0,3,..)


        /// <summary>
        /// Registers the inputs in the order name, default, minimum, maximum. The defaults of 3/5,
        /// 15/25 and 60/100 make up the three fast/slow pairs.
        /// </summary>
        public DALDARA_HK_Speedlines_w_ATR_Bands()
        {

            // INPUT USER FIELDS (fill in above too)
            // ------------------------------------
            AddParam("N1", "3", "1", "100", "", FormulaParamType.DEFAULT); // advanced use numbers optional
            AddParam("N2", "5", "2", "100", "", FormulaParamType.DEFAULT); // advanced use numbers optional
            AddParam("N3", "15", "3", "100", "", FormulaParamType.DEFAULT); // advanced use numbers optional
            AddParam("N4", "25", "4", "100", "", FormulaParamType.DEFAULT); // advanced use numbers optional
            AddParam("N5", "60", "0", "100", "", FormulaParamType.DEFAULT); // advanced use numbers optional
            AddParam("N6", "100", "0", "200", "", FormulaParamType.DEFAULT); // advanced use numbers optional
            AddParam("Displace", "2", "0", "10", "", FormulaParamType.DEFAULT); // advanced use numbers optional
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DEFAULT); // advanced use numbers optional


        }
        
        /// <summary>
        /// Builds the series in dependency order. Speedlines come first, then the fills and the
        /// pair edges. The ATR bands are built on SL6, and the bar-colour series come last, so each
        /// series is made after the ones it uses.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must be assigned before HIGH, LOW, CLOSE or ATR are read, because those series come
            // from this provider.
            DataProvider = DP;

            // Every speedline uses the same recipe and differs only in its length input. Changing
            // the source expression in one line and not the others makes the pair fills compare
            // unlike series.
            FormulaData wsl1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N1), DISPLACE);
            wsl1.Name = "SL1";
            wsl1.SetAttrs("width3,ColorCyan");


            FormulaData wsl2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N2), DISPLACE);
            wsl2.Name = "SL2";
            wsl2.SetAttrs("width3,ColorMagenta");


            FormulaData wsl3 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N3), DISPLACE);
            wsl3.Name = "SL3";
            wsl3.SetAttrs("width3,ColorBlue");


            FormulaData wsl4 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N4), DISPLACE);
            wsl4.Name = "SL4";
            wsl4.SetAttrs("width3,ColorRed");


            FormulaData wsl5 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N5), DISPLACE);
            wsl5.Name = "SL5";
            wsl5.SetAttrs("width3,ColorBlue");


            FormulaData wsl6 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N6), DISPLACE);
            wsl6.Name = "SL6";
            wsl6.SetAttrs("width3,ColorRed");


//FILL Zones for each pair of lines

//FILL the channel pair #1

            FormulaData f1big = FILLRGN(wsl1 > wsl2, wsl1, wsl2);
            // The two fills of a pair use opposite strict conditions. On a bar where the two lines
            // are exactly equal, neither fill is drawn.
            f1big.SetAttrs("Brush#8500FFFF");

            // Fills the same pair of lines when the slower line is on top, so the colour of the
            // band shows which line leads.
            FormulaData f1small = FILLRGN(wsl2 > wsl1, wsl1, wsl2);
            f1small.SetAttrs("Brush#85FF00FF");


//FILL the channel pair #2
            FormulaData f2big = FILLRGN(wsl3 > wsl4, wsl3, wsl4);
            f2big.SetAttrs("Brush#300000FF");

            FormulaData f2small = FILLRGN(wsl4 > wsl3, wsl3, wsl4);
            f2small.SetAttrs("Brush#30FF0000");

//FILL the channel pair #3
            FormulaData f3big = FILLRGN(wsl5 > wsl6, wsl5, wsl6);
            f3big.SetAttrs("Brush#600000FF");

            FormulaData f3small = FILLRGN(wsl6 > wsl5, wsl5, wsl6);
            f3small.SetAttrs("Brush#60FF0000");

// Upper and lower edge of pair 1, used only for the DALDARA==1 colouring tests.
FormulaData wslmax = MAX(wsl1, wsl2);
wslmax.Name = "SLMx";

FormulaData wslmin = MIN(wsl1, wsl2);
wslmin.Name = "SLMn";


// Edges of pair 2 (SL3/SL4), read only by the DALDARA==2 tests.
FormulaData wslmax2 = MAX(wsl3, wsl4);
wslmax2.Name = "SLMx2";

FormulaData wslmin2 = MIN(wsl3, wsl4);
wslmin2.Name = "SLMn2";


// Edges of pair 3 (SL5/SL6), read only by the DALDARA==3 tests.
FormulaData wslmax3 = MAX(wsl5, wsl6);
wslmax3.Name = "SLMx3";

FormulaData wslmin3 = MIN(wsl5, wsl6);
wslmin3.Name = "SLMn3";

// Hides the text labels of the speedlines; the lines themselves are still plotted from the
// package.
SETTEXTVISIBLE(wsl1, false);
SETTEXTVISIBLE(wsl2, false);
SETTEXTVISIBLE(wsl3, false);
SETTEXTVISIBLE(wsl4, false);
SETTEXTVISIBLE(wsl5, false);
SETTEXTVISIBLE(wsl6, false);
          
// ********************
// Base Line
// *******************
      
FormulaData BLx1 = wsl6.Clone();
// Base copies SL6 and is not returned. The bands are built on it, and Cen, a second copy, is the
// one that gets plotted.
BLx1.Name = "Base"; 

// ********************
// ATR CODE PROXY LINES  // 5/9/19 USING MA NOT EMA
// *******************

FormulaData ATRXX = 1 * ATR(10);
// Raw 10-bar ATR. ATR1 below smooths it with a 60-bar simple moving average, so the bands widen
// slowly.
ATRXX.Name = "A";


FormulaData ATR1 = MA(ATRXX, 60);
ATR1.Name = "TR";

// Each band is Base plus or minus a multiple of ATR1: 1.618, 2.618, 4.25 or 6.85. With Base 100
// and ATR1 2, UB1 is 103.236, LB1 is 96.764, UB4 is 113.7 and LB4 is 86.3.
FormulaData ATRUB13 = BLx1 + 6.85 * ATR1;
ATRUB13.Name = "UB4";
ATRUB13.SetAttrs("width2,colorGray");
SETTEXTVISIBLE(ATRUB13, false);


FormulaData ATRUB12 = BLx1 + 4.25 * ATR1;
ATRUB12.Name = "UB3";
ATRUB12.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(ATRUB12, false);


FormulaData ATRUB11 = BLx1 + 2.618 * ATR1;
ATRUB11.Name = "UB2";
ATRUB11.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(ATRUB11, false);


FormulaData ATRUB1 = BLx1 + 1.618 * ATR1;
ATRUB1.Name = "UB1";
ATRUB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(ATRUB1, false);


// Centre line drawn between the upper and lower bands; it is the same series as Base and SL6.
FormulaData BLx2 = BLx1.Clone();
BLx2.Name = "Cen";
BLx2.SetAttrs("Width3,ColorBlue");
SETTEXTVISIBLE(BLx2, false);


FormulaData ATRLB1 = BLx1 - 1.618 * ATR1;
ATRLB1.Name = "LB1";
ATRLB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(ATRLB1, false);

  
FormulaData ATRLB11 = BLx1 - 2.618 * ATR1;
ATRLB11.Name = "LB2";
ATRLB11.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(ATRLB11, false);

  
FormulaData ATRLB12 = BLx1 - 4.25 * ATR1;
ATRLB12.Name = "LB3";
ATRLB12.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(ATRLB12, false);

  
FormulaData ATRLB13 = BLx1 - 6.85 * ATR1;
ATRLB13.Name = "LB4";
ATRLB13.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(ATRLB13, false);

      
//  NEW LINE ADDITION  // 3/13/18
FormulaData Close_Up = CLOSE >= REF(CLOSE, 1);
// An unchanged close (CLOSE equal to the previous close) counts as up, because the test uses >=.
// Close_Dn is its exact complement.
Close_Up.Name = "Closeup";

FormulaData Close_Dn = CLOSE < REF(CLOSE, 1);
Close_Dn.Name = "CloseDn";
        
// Each AA series yields the whole bar (STOCK) where its condition holds and NaN elsewhere, so only
// the bars that match are drawn. DALDARA==1 limits AA1–AA6 to pair 1.
FormulaData AA1 = IF(DALDARA==1 & CLOSE >= wslmax & Close_Up, STOCK , double.NaN);
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

// Same position as AA1 (close at or above the upper edge), but for a down close, which is drawn
// with a filled body.
FormulaData AA2 = IF(DALDARA==1 & CLOSE >= wslmax & Close_Dn, STOCK , double.NaN);
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


// Strictly below the lower edge. Example: with edges 100/101, a close of 99.8 after 100.2 lands in
// AA4.
FormulaData AA3 = IF(DALDARA==1 & CLOSE < wslmin & Close_Up , STOCK , double.NaN);
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        
                
FormulaData AA4 = IF(DALDARA==1 & CLOSE < wslmin & Close_Dn, STOCK , double.NaN);
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
                
        
// A close exactly on wslmin, below wslmax, is gold.
FormulaData AA5 = IF(DALDARA==1 & CLOSE >= wslmin & CLOSE < wslmax & Close_Up, STOCK , double.NaN);
// Where the values exist, the three position tests (≥max, <min, between) split every close with no
// overlap, and the up/down flags split it again. Exactly one of AA1–AA6 is drawn per bar. Example:
// edges 100/101 and a close of 100.5 after 100.2 give AA5.
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                       
FormulaData AA6 = IF(DALDARA==1 & CLOSE >= wslmin & CLOSE < wslmax & Close_Dn, STOCK , double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");                
   
// 2nd PAIR ...
FormulaData AA7 = IF(DALDARA==2 & CLOSE >= wslmax2 & Close_Up, STOCK , double.NaN);
// Same six-way split as AA1–AA6, against the pair 2 edges, and active only when DALDARA is 2.
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA8 = IF(DALDARA==2 & CLOSE >= wslmax2 & Close_Dn, STOCK , double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


FormulaData AA9 = IF(DALDARA==2 & CLOSE < wslmin2 & Close_Up , STOCK , double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        
                
FormulaData AA10 = IF(DALDARA==2 & CLOSE < wslmin2 & Close_Dn, STOCK , double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
                
        
FormulaData AA11 = IF(DALDARA==2 & CLOSE >= wslmin2 & CLOSE < wslmax2 & Close_Up, STOCK , double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                       
FormulaData AA12 = IF(DALDARA==2 & CLOSE >= wslmin2 & CLOSE < wslmax2 & Close_Dn, STOCK , double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 

// 3rd PAIR...
FormulaData AA13 = IF(DALDARA==3 & CLOSE >= wslmax3 & Close_Up, STOCK , double.NaN);
// Same six-way split against the pair 3 edges (SL5/SL6), active only when DALDARA is 3.
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA14 = IF(DALDARA==3 & CLOSE >= wslmax3 & Close_Dn, STOCK , double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


FormulaData AA15 = IF(DALDARA==3 & CLOSE < wslmin3 & Close_Up , STOCK , double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
        
                
FormulaData AA16 = IF(DALDARA==3 & CLOSE < wslmin3 & Close_Dn, STOCK , double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
                
        
FormulaData AA17 = IF(DALDARA==3 & CLOSE >= wslmin3 & CLOSE < wslmax3 & Close_Up, STOCK , double.NaN);
AA17.Name = "AA17";
AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                       
FormulaData AA18 = IF(DALDARA==3 & CLOSE >= wslmin3 & CLOSE < wslmax3 & Close_Dn, STOCK , double.NaN);
AA18.Name = "AA18";
AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Hides the text labels of all eighteen bar-colour series; the coloured bars are still drawn.
SETTEXTVISIBLE(AA1, false);       
SETTEXTVISIBLE(AA2, false);
SETTEXTVISIBLE(AA3, false);
SETTEXTVISIBLE(AA4, false);
SETTEXTVISIBLE(AA5, false);
SETTEXTVISIBLE(AA6, false);
SETTEXTVISIBLE(AA7, false);
SETTEXTVISIBLE(AA8, false);
SETTEXTVISIBLE(AA9, false);
SETTEXTVISIBLE(AA10, false);
SETTEXTVISIBLE(AA11, false);
SETTEXTVISIBLE(AA12, false);
SETTEXTVISIBLE(AA13, false);
SETTEXTVISIBLE(AA14, false);
SETTEXTVISIBLE(AA15, false);
SETTEXTVISIBLE(AA16, false);
SETTEXTVISIBLE(AA17, false);
SETTEXTVISIBLE(AA18, false);

// Set formula package - the return value of Run()
            return new FormulaPackage(new[] { wsl1, wsl2, wsl3, wsl4, wsl5, wsl6, f1big, f1small, f2big, f2small, f3big, f3small,ATRUB13,ATRUB12,ATRUB11,ATRUB1,BLx2,ATRLB1,ATRLB11,ATRLB12,ATRLB13, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");
        }

       
        // Optional user information properties - shown in Custom Formulas window
        public override String LongName { get { return "Ma's" ; } }
        /// <summary>
        /// LongName and Description are shown in the Custom Formulas window; Description is left
        /// empty here.
        /// </summary>
        public override String Description { get { return ""; } }
    }
}
