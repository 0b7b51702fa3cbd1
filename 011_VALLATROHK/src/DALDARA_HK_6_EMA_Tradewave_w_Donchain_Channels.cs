/*
 * Builds a price-chart overlay from bar history in one pass of Run. It draws four channel lines
 * over the previous PER bars, with five fractional levels between the lowest high and the highest
 * low. It also draws three pairs of closing-price EMAs, each split into rising and falling
 * segments, with shading between the two lines of a pair, and recoloured price bars. DALDARA
 * selects which EMA pair decides the bar colours. Helper series (height, pair max/min, direction
 * flags, close direction) feed the drawn series but are not returned themselves.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_6_EMA_Tradewave_w_Donchain_Channels : FormulaBase
    {
        /// <summary>
        /// Lookback length for the four channel lines (hh, hl, lh, ll); it sets how many prior bars
        /// the highest and lowest values cover.
        /// </summary>
        public double PER;
        /// <summary>
        /// Selects the EMA pair used for bar colouring; it is compared with ==, so only exactly 1,
        /// 2 or 3 turns on a block.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Declares the two numeric inputs "per" and "DALDARA", each with a default and two further
        /// bounds as strings.
        /// </summary>
        public DALDARA_HK_6_EMA_Tradewave_w_Donchain_Channels()
        {
            AddParam("per", "64", "32", "200", "", FormulaParamType.Number);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Number);
        }
        
        /// <summary>
        /// Builds and returns every drawn series; nothing is kept between calls apart from
        /// DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, ahead of every series built from HIGH, LOW, CLOSE and STOCK below.
            DataProvider = DP;
            // REF(..., 1) shifts by one bar, so the current bar never counts toward its own
            // channel; hh is the highest prior high over PER bars.
            FormulaData hh= HHV(REF(HIGH, 1), PER);
            hh.Name="hh";
            hh.SetAttrs("Width3,ColorBlack");
            
            // Highest prior low: the inner upper line, which sits at or below hh.
            FormulaData hl= HHV(REF(LOW, 1), PER);
            hl.Name="hl";
            hl.SetAttrs("Width2,ColorBlack");
            
            // Lowest prior high: the inner lower line and the base for the A1–A5 levels.
            FormulaData lh= LLV(REF(HIGH, 1), PER);
            lh.Name="lh";
            lh.SetAttrs("Width2,ColorBlack");
            
            // Lowest prior low: the outer lower line, at or below lh.
            FormulaData ll= LLV(REF(LOW, 1), PER);
            ll.Name="ll";
            ll.SetAttrs("Width3,ColorBlack");
            
            // Distance from lh up to hl; if the highest low is below the lowest high, it is
            // negative and A1–A5 fall below lh.
            FormulaData h= hl-lh; h.Name="Height";
            
            // Levels are lh plus a fraction of Height; e.g. lh=100, hl=110 gives A1=102.36,
            // A2=103.82, A3=105, A4=106.18, A5=107.86.
            FormulaData a1= lh+h*0.236; a1.Name="A1"; a1.SetAttrs("Width1,ColorBlack");
            FormulaData a2= lh+h*0.382; a2.Name="A2"; a2.SetAttrs("Width1,ColorBlack");
            // The midpoint level is drawn wider and in blue, apart from the other four.
            FormulaData a3= lh+h*0.500; a3.Name="A3"; a3.SetAttrs("Width3,ColorBlue");
            FormulaData a4= lh+h*0.618; a4.Name="A4"; a4.SetAttrs("Width1,ColorBlack");
            FormulaData a5= lh+h*0.786; a5.Name="A5"; a5.SetAttrs("Width1,ColorBlack");
            
            
            // A constant condition of 1 fills every bar; the eight fills tile the span from hh
            // down to ll band by band, and the colours mirror each other about A3.
            FormulaData a6=FILLRGN(1, hh, hl); a6.SetAttrs("Brush#10FF0000"); 
            FormulaData a7=FILLRGN(1, hl, a5); a7.SetAttrs("Brush#20FFD700");
            FormulaData a8=FILLRGN(1, a5, a4); a8.SetAttrs("Brush#2098FB98");
            FormulaData a9=FILLRGN(1, a4, a3); a9.SetAttrs("Brush#2000FFFF");
            FormulaData a10=FILLRGN(1, a3, a2); a10.SetAttrs("Brush#2000FFFF");
            FormulaData a11=FILLRGN(1, a2, a1); a11.SetAttrs("Brush#2098FB98");
            FormulaData a12=FILLRGN(1, a1, lh); a12.SetAttrs("Brush#20FFD700");
            FormulaData a13=FILLRGN(1, lh, ll); a13.SetAttrs("Brush#10FF0000");
            
            // Turns off the text display of the channel lines and levels; the lines themselves are
            // still returned and drawn.
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            
            SETTEXTVISIBLE(a1, false);
            SETTEXTVISIBLE(a2, false);
            SETTEXTVISIBLE(a3, false);
            SETTEXTVISIBLE(a4, false);
            SETTEXTVISIBLE(a5, false);
            
            // The periods are not in rising order: the pairs are (5,12), (8,9) and (34,50),
            // matching the Mx/Mn pairs below and the DALDARA values 1, 2 and 3.
            FormulaData em1= EMA(CLOSE, 5); em1.Name="EM1";  em1.SetAttrs("width2,ColorGray");
            FormulaData em2= EMA(CLOSE, 12); em2.Name="EM2"; em2.SetAttrs("width2,ColorGray");
            FormulaData em3= EMA(CLOSE, 8); em3.Name="EM3";  em3.SetAttrs("width2,ColorGray");
            FormulaData em4= EMA(CLOSE, 9); em4.Name="EM4";  em4.SetAttrs("width2,ColorGray");
            FormulaData em5= EMA(CLOSE, 34); em5.Name="EM5"; em5.SetAttrs("width2,ColorGray");
            FormulaData em6= EMA(CLOSE, 50); em6.Name="EM6"; em6.SetAttrs("width2,ColorGray");
            
            // Upper and lower of the fast pair on each bar; they bound the gold zone used by the
            // DALDARA 1 bar colours.
            FormulaData mx1= MAX(em1, em2); mx1.Name="Mx1";
            FormulaData mn1= MIN(em1, em2); mn1.Name="Mn1";
                                           
            FormulaData mx2= MAX(em3, em4); mx2.Name="Mx2";
            FormulaData mn2= MIN(em3, em4); mn2.Name="Mn2";
            
            FormulaData mx3= MAX(em5, em6); mx3.Name="Mx3";
            FormulaData mn3= MIN(em5, em6); mn3.Name="Mn3";
            
            // Flag 1 when the EMA is equal to or above its previous value, so a flat EMA counts as
            // rising.
            FormulaData em1r= IF(REF(em1, 1)<= em1, 1, 0); em1r.Name="EM1R";
            FormulaData em2r= IF(REF(em2, 1)<= em2, 1, 0); em2r.Name="EM2R";
            FormulaData em3r= IF(REF(em3, 1)<= em3, 1, 0); em3r.Name="EM3R";
            FormulaData em4r= IF(REF(em4, 1)<= em4, 1, 0); em4r.Name="EM4R";
            FormulaData em5r= IF(REF(em5, 1)<= em5, 1, 0); em5r.Name="EM5R";
            FormulaData em6r= IF(REF(em6, 1)<= em6, 1, 0); em6r.Name="EM6R";
            
            // Strict fall flag, the complement of the rise flag above for numeric values.
            FormulaData em1f= IF(REF(em1, 1)> em1, 1, 0); em1f.Name="EM1F";
            FormulaData em2f= IF(REF(em2, 1)> em2, 1, 0); em2f.Name="EM2F";
            FormulaData em3f= IF(REF(em3, 1)> em3, 1, 0); em3f.Name="EM3F";
            FormulaData em4f= IF(REF(em4, 1)> em4, 1, 0); em4f.Name="EM4F";
            FormulaData em5f= IF(REF(em5, 1)> em5, 1, 0); em5f.Name="EM5F";
            FormulaData em6f= IF(REF(em6, 1)> em6, 1, 0); em6f.Name="EM6F";

            // Copies the EMA only on rising bars and leaves NaN elsewhere, so the green series
            // shows just the rising stretches and the red one fills in the falling ones.
            FormulaData em1u= IF(em1r==1, em1, double.NaN); em1u.Name="EM1U"; em1u.SetAttrs("ColorGreen,Partline,Width2");
            FormulaData em1d= IF(em1f==1, em1, double.NaN); em1d.Name="EM1D"; em1d.SetAttrs("ColorRed,Partline,Width2");
            FormulaData em2u= IF(em2r==1, em2, double.NaN); em2u.Name="EM2U"; em2u.SetAttrs("ColorGreen,Partline,Width2");
            FormulaData em2d= IF(em2f==1, em2, double.NaN); em2d.Name="EM2D"; em2d.SetAttrs("ColorRed,Partline,Width2");
            
            FormulaData em3u= IF(em3r==1, em3, double.NaN); em3u.Name="EM3U"; em3u.SetAttrs("ColorDarkGreen,Partline,Width2");
            FormulaData em3d= IF(em3f==1, em3, double.NaN); em3d.Name="EM3D"; em3d.SetAttrs("ColorDarkRed,Partline,Width2");
            FormulaData em4u= IF(em4r==1, em4, double.NaN); em4u.Name="EM4U"; em4u.SetAttrs("ColorDarkGreen,Partline,Width2");
            FormulaData em4d= IF(em4f==1, em4, double.NaN); em4d.Name="EM4D"; em4d.SetAttrs("ColorDarkRed,Partline,Width2");
            
            // The slow pair uses blue for rising and dark orange for falling, in place of green
            // and red.
            FormulaData em5u= IF(em5r==1, em5, double.NaN); em5u.Name="EM5U"; em5u.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData em5d= IF(em5f==1, em5, double.NaN); em5d.Name="EM5D"; em5d.SetAttrs("ColorDarkOrange,Partline,Width2");
            FormulaData em6u= IF(em6r==1, em6, double.NaN); em6u.Name="EM6U"; em6u.SetAttrs("ColorBlue,Partline,Width2");
            FormulaData em6d= IF(em6f==1, em6, double.NaN); em6d.Name="EM6D"; em6d.SetAttrs("ColorDarkOrange,Partline,Width2");

            // Each pair gets two conditional fills, one for each ordering; on a bar where both
            // EMAs are equal, neither condition holds and nothing is shaded.
            FormulaData zzz1= FILLRGN(em1>em2, em1, em2); zzz1.SetAttrs(",Brush#30008000");
            FormulaData zzz2= FILLRGN(em2>em1, em2, em1); zzz2.SetAttrs(",Brush#30FF0000");
            // The middle pair uses a larger leading alpha byte (70) than the others (30), so its
            // shading is more opaque.
            FormulaData zzz3= FILLRGN(em3>em4, em3, em4); zzz3.SetAttrs(",Brush#70008000");
            FormulaData zzz4= FILLRGN(em4>em3, em4, em3); zzz4.SetAttrs(",Brush#70FF0000");
            FormulaData zzz5= FILLRGN(em5>em6, em5, em6); zzz5.SetAttrs(",Brush#300000FF");
            FormulaData zzz6= FILLRGN(em6>em5, em6, em5); zzz6.SetAttrs(",Brush#30FF8C00");
            
            // Hides the text display of all six EMAs and their rising/falling segments.
            SETTEXTVISIBLE(em1, false);
            SETTEXTVISIBLE(em2, false);
            SETTEXTVISIBLE(em3, false);
            SETTEXTVISIBLE(em4, false);
            SETTEXTVISIBLE(em5, false);
            SETTEXTVISIBLE(em6, false);
            
            SETTEXTVISIBLE(em1u, false);
            SETTEXTVISIBLE(em2u, false);
            SETTEXTVISIBLE(em3u, false);
            SETTEXTVISIBLE(em4u, false);
            SETTEXTVISIBLE(em5u, false);
            SETTEXTVISIBLE(em6u, false);
            
            SETTEXTVISIBLE(em1d, false);
            SETTEXTVISIBLE(em2d, false);
            SETTEXTVISIBLE(em3d, false);
            SETTEXTVISIBLE(em4d, false);
            SETTEXTVISIBLE(em5d, false);
            SETTEXTVISIBLE(em6d, false);
            
            // An unchanged close counts as up, because the down test is strict.
            FormulaData closeup= CLOSE>=REF(CLOSE, 1); closeup.Name="Closeup";
            FormulaData closeDn= CLOSE<REF(CLOSE,1); closeDn.Name="CloseDn";

            // Each DALDARA block draws price bars only when DALDARA equals its number, so DALDARA = 0 or any
            // other value draws no recoloured bars. A close exactly on mn, below mx, is gold; a close equal
            // to the upper average (mx) falls in the blue zone.
            FormulaData aa1= IF(DALDARA==1 & CLOSE<mn1 & closeup, STOCK, double.NaN); aa1.Name="AA1"; aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Within one block the six conditions split every bar into exactly one of three zones
            // (below mn, from mn up to mx, at or above mx) times up/down; e.g. mn1=100, mx1=102:
            // close 99 up gives AA1, 101 down gives AA6, 102 up gives AA3.
            FormulaData aa2= IF(DALDARA==1 & CLOSE<mn1 & closeDn, STOCK, double.NaN); aa2.Name="AA2"; aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Up closes use a white brush and down closes a brush in the zone colour, so rising
            // bars are drawn open and falling bars solid.
            FormulaData aa3= IF(DALDARA==1 & CLOSE>=mx1 & closeup, STOCK, double.NaN); aa3.Name="AA3";aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa4= IF(DALDARA==1 & CLOSE>=mx1 & closeDn, STOCK, double.NaN); aa4.Name="AA4";aa4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData aa5= IF(DALDARA==1 & CLOSE<mx1 & CLOSE>=mn1 & closeup, STOCK, double.NaN); aa5.Name="AA5";aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa6= IF(DALDARA==1 & CLOSE<mx1 & CLOSE>=mn1 & closeDn, STOCK, double.NaN); aa6.Name="AA6";aa6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // Same six-way split as block 1, driven by the 8/9 pair.
            FormulaData aa7= IF(DALDARA==2 & CLOSE<mn2 & closeup, STOCK, double.NaN); aa7.Name="AA7";aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa8= IF(DALDARA==2 & CLOSE<mn2 & closeDn, STOCK, double.NaN); aa8.Name="AA8";aa8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData aa9= IF(DALDARA==2 & CLOSE>=mx2 & closeup, STOCK, double.NaN); aa9.Name="AA9";aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa10= IF(DALDARA==2 & CLOSE>=mx2 & closeDn, STOCK, double.NaN); aa10.Name="AA10";aa10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData aa11= IF(DALDARA==2 & CLOSE<mx2 & CLOSE>=mn2 & closeup, STOCK, double.NaN); aa11.Name="AA11";aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa12= IF(DALDARA==2 & CLOSE<mx2 & CLOSE>=mn2 & closeDn, STOCK, double.NaN); aa12.Name="AA12";aa12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Same split again, driven by the 34/50 pair.
            FormulaData aa13= IF(DALDARA==3 & CLOSE<mn3 & closeup, STOCK, double.NaN); aa13.Name="AA13";aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa14= IF(DALDARA==3 & CLOSE<mn3 & closeDn, STOCK, double.NaN); aa14.Name="AA14";aa14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData aa15= IF(DALDARA==3 & CLOSE>=mx3 & closeup, STOCK, double.NaN); aa15.Name="AA15";aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa16= IF(DALDARA==3 & CLOSE>=mx3 & closeDn, STOCK, double.NaN); aa16.Name="AA16";aa16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            FormulaData aa17= IF(DALDARA==3 & CLOSE<mx3 & CLOSE>=mn3 & closeup, STOCK, double.NaN); aa17.Name="AA17";aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa18= IF(DALDARA==3 & CLOSE<mx3 & CLOSE>=mn3 & closeDn, STOCK, double.NaN); aa18.Name="AA18";aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the text display of all eighteen bar series.
            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);
            SETTEXTVISIBLE(aa17, false);
            SETTEXTVISIBLE(aa18, false);
            
            // Lists every drawn series; Height, Mx/Mn, the rise/fall flags and Closeup/CloseDn are
            // left out because they only feed the series built from them.
            return new FormulaPackage(new FormulaData[]{
                hh, hl, lh, ll, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, a13,
                em1, em2, em3, em4, em5, em6, em1u, em1d, em2u, em2d, em3u, em3d, em4u, em4d, em5u, em5d, em6u, em6d,
                zzz1, zzz2, zzz3, zzz4, zzz5, zzz6, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12,
                aa13, aa14, aa15, aa16, aa17, aa18
                }, "");
        }

        /// <summary>
        /// Name shown for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Plot on Price";}
        }
        // optional:
        public override string Description
        {
            // Empty description text.
            get{return "";}
        }
    }
}
