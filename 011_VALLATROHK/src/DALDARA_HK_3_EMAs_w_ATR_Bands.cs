/*
 * Draws a price overlay with three parts. The first is a lagged 60-bar average of typical price,
 * with four ATR-scaled bands on each side and shading between them. The second is three
 * close-price EMAs, with fills showing which of each pair is on top. The third recolours bars by
 * where the close sits against two of those EMAs. Run builds every series in one pass from the
 * provider it receives, and the band block and the EMA block share only the price data. DALDARA
 * decides which of two six-series bar colourings can draw any bars.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_3_EMAs_w_ATR_Bands : FormulaBase
    {
	    /// <summary>
	    /// P1, P2 and P3 are read in Run as the EMA periods of MA1, MA2 and MA3.
	    /// </summary>
	    public double P1;			
	    public double P2;   
	    public double P3;		
	    public double DALDARA;	

		public DALDARA_HK_3_EMAs_w_ATR_Bands()
		{
            AddParam("P1", "5", "2", "100");
	        AddParam("P2", "8", "3", "100");
	        AddParam("P3", "24", "5", "200");
            // DALDARA picks the bar-colouring rule: 1 colours against MA1/MA2, 2 against MA2/MA3, and
            // 0 matches no AA series, so no bars are coloured.
            AddParam("DALDARA", "1", "0", "2");
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built so that H, L, CLOSE and the functions below read
            // the supplied provider's bars.
            DataProvider = DP;

		    // MID is the previous bar's 60-bar simple average of typical price, so a bar's own
		    // prices never move its band centre. For example, H 12, L 8 and C 10 give a typical
		    // price of 10, which enters MID one bar later.
		    FormulaData  MID  = REF(MA((H+L+C)/3,60),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
		    FormulaData  Base  = MID.Clone();Base.Name="Base";
		    // TR smooths the 30-bar ATR over 60 bars, giving one slowly moving width unit shared
		    // by all eight band lines.
		    FormulaData  A  = 1*ATR(30);A.Name="A";
		    FormulaData  TR  = MA(A,60);TR.Name="TR";
		    // Each band is Base plus or minus a fixed multiple of TR. With Base 100 and TR 2, UB1
		    // to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764,
		    // 94.764, 91.5 and 86.3.
		    FormulaData  UB4  = Base+6.85*TR;UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
		    FormulaData  UB3  = Base+4.25*TR;UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
		    FormulaData  UB2  = Base+2.618*TR;UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
		    FormulaData  UB1  = Base+1.618*TR;UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
		    FormulaData  Cen  = Base.Clone();Cen.Name="Cen"; Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false);
		    FormulaData  LB1  = Base-1.618*TR;LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
		    FormulaData  LB2  = Base-2.618*TR;LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
		    FormulaData  LB3  = Base-4.25*TR;LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
		    FormulaData  LB4  = Base-6.85*TR;LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);
		    
		    // Each fill spans two neighbouring band lines and passes the inner line as its first
		    // argument instead of a comparison. Top and bottom rings at the same distance from Cen
		    // share a brush.
		    FormulaData  ShadeT1  = FILLRGN(Cen,Cen,UB1);ShadeT1.SetAttrs("ExtendLR,Brush#1598FB98");
		    FormulaData  ShadeT2  = FILLRGN(UB1,UB1,UB2);ShadeT2.SetAttrs("ExtendLR,Brush#20FA8072");
		    FormulaData  ShadeT3  = FILLRGN(UB2,UB2,UB3);ShadeT3.SetAttrs("ExtendLR,Brush#15EEE8AA");
		    FormulaData  ShadeT4  = FILLRGN(UB3,UB3,UB4);ShadeT4.SetAttrs("ExtendLR,Brush#2587CEFA");
		    
		    FormulaData  ShadeB1  = FILLRGN(Cen,Cen,LB1);ShadeB1.SetAttrs("ExtendLR,Brush#1598FB98");
		    FormulaData  ShadeB2  = FILLRGN(LB1,LB1,LB2);ShadeB2.SetAttrs("ExtendLR,Brush#20FA8072");
		    FormulaData  ShadeB3  = FILLRGN(LB2,LB2,LB3);ShadeB3.SetAttrs("ExtendLR,Brush#15EEE8AA");
		    FormulaData  ShadeB4  = FILLRGN(LB3,LB3,LB4);ShadeB4.SetAttrs("ExtendLR,Brush#2587CEFA");

		    FormulaData  Price  = CLOSE; 
            Price.Name = "Price";		
		    FormulaData  MA1  = EMA(Price,P1); MA1.Name="MA1"; MA1.SetAttrs("width3,ColorCyan");
		    FormulaData  MA2  = EMA(Price,P2); MA2.Name="MA2"; MA2.SetAttrs("width3,ColorRed");
		    FormulaData  MA3  = EMA(Price,P3); MA3.Name="MA3"; MA3.SetAttrs("width3,ColorBlue");

		    // MA1C and MA2C fill the MA1–MA2 gap with opposite brushes, depending on which line is
		    // higher. On a bar where the two are equal, neither test holds and no fill is drawn.
		    // MA2C2 and MA3C do the same for MA2 against MA3.
		    FormulaData  MA1C  = FILLRGN(MA1>MA2,MA1,MA2);MA1C.SetAttrs(",Brush#3000FFFF");
		    FormulaData  MA2C  = FILLRGN(MA2>MA1,MA2,MA1);MA2C.SetAttrs(",Brush#30FF00FF");
		    FormulaData  MA2C2  = FILLRGN(MA2>MA3,MA2,MA3);MA2C2.SetAttrs(",Brush#200000FF");
		    FormulaData  MA3C  = FILLRGN(MA3>MA2,MA3,MA2);MA3C.SetAttrs(",Brush#20FF0000");

		    SETTEXTVISIBLE(MA1,false);
		    SETTEXTVISIBLE(MA2,false);
		    SETTEXTVISIBLE(MA3,false);

		    // Mx and Mn bound the MA1/MA2 gap; Mx2 and Mn2 do the same for MA2/MA3 and serve DALDARA
		    // mode 2.
		    FormulaData  Mx = MAX(MA1,MA2);Mx.Name="Mx";
		    FormulaData  Mn = MIN(MA1,MA2);Mn.Name="Mn";
		    FormulaData  Mx2 = MAX(MA2,MA3);Mx2.Name="Mx2";
		    FormulaData  Mn2 = MIN(MA2,MA3);Mn2.Name="Mn2";
		    // An unchanged close counts as up, so the two flags never hold on the same bar.
		    FormulaData  Closeup = CLOSE >= REF(CLOSE,1);Closeup.Name="Closeup";
		    FormulaData  CloseDn = CLOSE < REF(CLOSE,1);CloseDn.Name="CloseDn";
		    
		    // Each AA series keeps STOCK only on bars that pass its mode, position and direction
		    // tests, and holds NaN elsewhere. Up bars get a white body with a coloured outline,
		    // and down bars a solid body. Within one mode the position tests cannot overlap,
		    // because Mn never exceeds Mx.
		    FormulaData  AA1 = IF(DALDARA==1 & CLOSE<Mn & Closeup,STOCK,double.NaN);AA1.Name="AA1"; AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		    FormulaData  AA2 = IF(DALDARA==1 & CLOSE<Mn & CloseDn,STOCK,double.NaN);AA2.Name="AA2"; AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");		
		    // A close exactly on Mx counts as above. A close exactly on Mn, below Mx, is
		    // gold.
		    FormulaData  AA3 = IF(DALDARA==1 & CLOSE>=Mx & Closeup,STOCK,double.NaN);AA3.Name="AA3"; AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue"); 
		    FormulaData  AA4 = IF(DALDARA==1 & CLOSE>=Mx & CloseDn,STOCK,double.NaN);AA4.Name="AA4"; AA4.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");
		    // If MA1 equals MA2 on a bar, the gold range Mn ≤ close < Mx is empty. That bar is
		    // then blue when the close is at or above the shared value and dark red when it is
		    // below.
		    FormulaData  AA5 = IF(DALDARA==1 & CLOSE<Mx & CLOSE>=Mn & Closeup,STOCK,double.NaN);AA5.Name="AA5";  AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold"); 
		    FormulaData  AA6 = IF(DALDARA==1 & CLOSE<Mx & CLOSE>=Mn & CloseDn,STOCK,double.NaN);AA6.Name="AA6"; AA6.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");
		    // Example: MA2 10, MA3 12 and a close of 11 that rose from 10.5 give Mn2 10 and Mx2
		    // 12, so the bar lands in AA11.
		    FormulaData  AA7 = IF(DALDARA==2 & CLOSE<Mn2 & Closeup,STOCK,double.NaN);AA7.Name="AA7"; AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
		    FormulaData  AA8 = IF(DALDARA==2 & CLOSE<Mn2 & CloseDn,STOCK,double.NaN);AA8.Name="AA8"; AA8.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");		
		    FormulaData  AA9 = IF(DALDARA==2 & CLOSE>=Mx2 & Closeup,STOCK,double.NaN);AA9.Name="AA9"; AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue"); 
		    FormulaData  AA10 = IF(DALDARA==2 & CLOSE>=Mx2 & CloseDn,STOCK,double.NaN);AA10.Name="AA10"; AA10.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");  
		    FormulaData  AA11 = IF(DALDARA==2 & CLOSE<Mx2 & CLOSE>=Mn2 & Closeup,STOCK,double.NaN);AA11.Name="AA11";  AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold"); 
		    FormulaData  AA12 = IF(DALDARA==2 & CLOSE<Mx2 & CLOSE>=Mn2 & CloseDn,STOCK,double.NaN);AA12.Name="AA12"; AA12.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

		    SETTEXTVISIBLE(AA1,false);
		    SETTEXTVISIBLE(AA2,false);
		    SETTEXTVISIBLE(AA3,false);
		    SETTEXTVISIBLE(AA4,false);
		    SETTEXTVISIBLE(AA5,false);
		    SETTEXTVISIBLE(AA6,false);
		    SETTEXTVISIBLE(AA7,false);
		    SETTEXTVISIBLE(AA8,false);
		    SETTEXTVISIBLE(AA9,false);
		    SETTEXTVISIBLE(AA10,false);
		    SETTEXTVISIBLE(AA11,false);
		    SETTEXTVISIBLE(AA12,false);

            // The returned array holds the band lines, the shading, the EMAs with their fills and
            // the twelve AA series. MID, Base, A, TR, Price, Mx, Mn, Mx2, Mn2, Closeup and CloseDn
            // are computed only as inputs and are not returned.
            return new FormulaPackage(
                new FormulaData[] { UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4
                    ,ShadeT1,ShadeT2,ShadeT3,ShadeT4,ShadeB1,ShadeB2,ShadeB3,ShadeB4
                    ,MA1,MA2,MA3,MA1C,MA2C,MA2C2,MA3C,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12}, 
                "");
                        }

        public override string LongName
        {
            get
            {
                return "Price";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
