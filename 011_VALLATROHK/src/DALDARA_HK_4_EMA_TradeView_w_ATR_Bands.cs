/*
 * Draws four close-price EMAs with fills marking which line of each neighbouring pair is higher.
 * It also draws ATR-scaled bands centred on the slowest EMA, and recolours bars by the close's
 * position and direction. Run builds every series in one pass from the provider set at its start.
 * The bands reuse MA4, so changing P4 also moves the band centre and all eight band lines. DALDARA
 * chooses which of two six-series colourings can draw bars, and helpers such as Mx2 or TR are
 * inputs only.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_4_EMA_TradeView_w_ATR_Bands : FormulaBase
    {
	    /// <summary>
	    /// P1 to P4 are read in Run as the EMA periods of MA1 to MA4, and P4 also sets the band
	    /// centre through Base.
	    /// </summary>
	    public double P1;		
	    public double P2;   
	    public double P3;		
	    public double P4;	
	    public double DALDARA;		

		public DALDARA_HK_4_EMA_TradeView_w_ATR_Bands()
		{
            AddParam("P1", "8", "2", "100");
	        AddParam("P2", "9", "3", "100");
	        AddParam("P3", "24", "10", "100");
	        AddParam("P4", "50", "30", "200");
            // DALDARA 1 colours bars against MA1/MA2, DALDARA 2 against MA1/MA3, and 0 leaves them
            // uncoloured.
            AddParam("DALDARA", "1", "0", "2");
		}

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that CLOSE and the functions below read the supplied provider's
            // bars.
            DataProvider = DP;
		    
		    FormulaData  MA1  = EMA(CLOSE,P1);MA1.Name="MA1"; MA1.SetAttrs("width3,ColorBlue");
		    FormulaData  MA2  = EMA(CLOSE,P2);MA2.Name="MA2"; MA2.SetAttrs("width3,ColorRed");
		    FormulaData  MA3  = EMA(CLOSE,P3);MA3.Name="MA3"; MA3.SetAttrs("width3,ColorRed");
		    FormulaData  MA4  = EMA(CLOSE,P4);MA4.Name="MA4"; MA4.SetAttrs("width4,ColorBlack");
		    SETTEXTVISIBLE(MA1,false);SETTEXTVISIBLE(MA2,false);SETTEXTVISIBLE(MA3,false);SETTEXTVISIBLE(MA4,false);

		    // MA1C and MA2C fill the MA1–MA2 gap with opposite brushes, depending on which line is
		    // higher, and equal values pass neither test. MA3C writes its test as MA2<MA3, which
		    // selects the same bars as MA3>MA2. MA3C2 and MA4C apply the same pairing to MA3
		    // against MA4.
		    FormulaData  MA1C  = FILLRGN(MA1>MA2,MA1,MA2);MA1C.SetAttrs("ExtendLR,Brush#FF0000FF");
		    FormulaData  MA2C  = FILLRGN(MA2>MA1,MA2,MA1);MA2C.SetAttrs("ExtendLR,Brush#FFFF0000");
		    FormulaData  MA2C2  = FILLRGN(MA2>MA3,MA2,MA3);MA2C2.SetAttrs("ExtendLR,Brush#400000FF");
		    FormulaData  MA3C  = FILLRGN(MA2<MA3,MA3,MA2);MA3C.SetAttrs("ExtendLR,Brush#25FF0000");
		    FormulaData  MA3C2  = FILLRGN(MA3>MA4,MA3,MA4);MA3C2.SetAttrs("ExtendLR,Brush#200000FF");
		    FormulaData  MA4C  = FILLRGN(MA3<MA4,MA4,MA3);MA4C.SetAttrs("ExtendLR,Brush#159932CC");

		    FormulaData  Mx = MAX(MA1,MA2);Mx.Name="Mx1";
		    FormulaData  Mn = MIN(MA1,MA2);Mn.Name="Mn1";
		    // Mode 2 compares MA1 with MA3, not MA2 with MA3, so the DALDARA=2 buckets differ from the
		    // three-average study.
		    FormulaData  Mx2 = MAX(MA1,MA3);Mx2.Name="Mx2";
		    FormulaData  Mn2 = MIN(MA1,MA3);Mn2.Name="Mn2";

		    // The centre is the current bar's MA4, not a value lagged by one bar. A change in the
		    // close therefore shifts every band on that same bar.
		    FormulaData  Base = MA4.Clone();Base.Name="Base";
		    // TR averages the 25-bar ATR over 50 bars. With MA4 at 50 and TR 1.5, UB1 is 52.427
		    // and LB4 is 39.725.
		    FormulaData  A  = 1*ATR(25);A.Name = "A";
		    FormulaData  TR  = MA(A,50);TR.Name="TR";
		    
		    FormulaData  UB4  = Base+6.85*TR;UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
		    FormulaData  UB3  = Base+4.25*TR;UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
		    FormulaData  UB2  = Base+2.618*TR;UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
		    FormulaData  UB1  = Base+1.618*TR;UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
		    // Cen copies Base with the same width and colour as MA4, so it lies on the MA4 line.
		    FormulaData  Cen  = Base.Clone();Cen.Name="Cen"; Cen.SetAttrs("Width4,ColorBlack");SETTEXTVISIBLE(Cen,false);
		    FormulaData  LB1  = Base-1.618*TR;LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
		    FormulaData  LB2  = Base-2.618*TR;LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
		    FormulaData  LB3  = Base-4.25*TR;LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
		    FormulaData  LB4  = Base-6.85*TR;LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);
		    // Each shade spans two adjacent bands, with the inner line itself as the first
		    // argument. Top and bottom rings at the same distance from Cen share a brush.
		    FormulaData  ShadeT1  = FILLRGN(Cen,Cen,UB1);ShadeT1.SetAttrs("ExtendLR,Brush#1598FB98");
		    FormulaData  ShadeT2  = FILLRGN(UB1,UB1,UB2);ShadeT2.SetAttrs("ExtendLR,Brush#20FA8072");
		    FormulaData  ShadeT3  = FILLRGN(UB2,UB2,UB3);ShadeT3.SetAttrs("ExtendLR,Brush#15EEE8AA");
		    FormulaData  ShadeT4  = FILLRGN(UB3,UB3,UB4);ShadeT4.SetAttrs("ExtendLR,Brush#2587CEFA");
		    FormulaData  ShadeB1  = FILLRGN(Cen,Cen,LB1);ShadeB1.SetAttrs("ExtendLR,Brush#1598FB98");
		    FormulaData  ShadeB2  = FILLRGN(LB1,LB1,LB2);ShadeB2.SetAttrs("ExtendLR,Brush#20FA8072");
		    FormulaData  ShadeB3  = FILLRGN(LB2,LB2,LB3);ShadeB3.SetAttrs("ExtendLR,Brush#15EEE8AA");
		    FormulaData  ShadeB4  = FILLRGN(LB3,LB3,LB4);ShadeB4.SetAttrs("ExtendLR,Brush#2587CEFA");
		    // An unchanged close counts as up, and the two flags never both hold on one bar.
		    FormulaData  Closeup = CLOSE >= REF(CLOSE,1);Closeup.Name="Closeup";
		    FormulaData  CloseDn = CLOSE < REF(CLOSE,1);CloseDn.Name="CloseDn";
		    
		    // Buckets split by mode, by position against Mn/Mx and by close direction; a close
		    // exactly on Mn or Mn2, below the upper line, is gold.
		    FormulaData  AA1 = IF(DALDARA==1 & CLOSE<Mn & Closeup,STOCK,double.NaN);AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		    FormulaData  AA2 = IF(DALDARA==1 & CLOSE<Mn & CloseDn,STOCK,double.NaN);AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		    // A close at or above Mx is blue whichever way it moved; the body, white or filled,
		    // shows the direction.
		    FormulaData  AA3 = IF(DALDARA==1 & CLOSE>=Mx & Closeup,STOCK,double.NaN);AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
		    FormulaData  AA4 = IF(DALDARA==1 & CLOSE>=Mx & CloseDn,STOCK,double.NaN);AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
		    FormulaData  AA5 = IF(DALDARA==1 & CLOSE<Mx & CLOSE>=Mn & Closeup,STOCK,double.NaN);AA5.Name="AA5";  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		    FormulaData  AA6 = IF(DALDARA==1 & CLOSE<Mx & CLOSE>=Mn & CloseDn,STOCK,double.NaN);AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
		    // Example: MA1 20, MA3 18 and a close of 19 that fell give Mn2 18 and Mx2 20, so the
		    // bar lands in AA12.
		    FormulaData  AA7 = IF(DALDARA==2 & CLOSE<Mn2 & Closeup,STOCK,double.NaN);AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		    FormulaData  AA8 = IF(DALDARA==2 & CLOSE<Mn2 & CloseDn,STOCK,double.NaN);AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		    FormulaData  AA9 = IF(DALDARA==2 & CLOSE>=Mx2 & Closeup,STOCK,double.NaN);AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
		    FormulaData  AA10 = IF(DALDARA==2 & CLOSE>=Mx2 & CloseDn,STOCK,double.NaN);AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");  
		    FormulaData  AA11 = IF(DALDARA==2 & CLOSE<Mx2 & CLOSE>=Mn2 & Closeup,STOCK,double.NaN);AA11.Name="AA11";  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
		    FormulaData  AA12 = IF(DALDARA==2 & CLOSE<Mx2 & CLOSE>=Mn2 & CloseDn,STOCK,double.NaN);AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		    SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);
		    SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);
		    SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);

            // The returned array includes all six EMA fills and the twelve AA series. Mx, Mn, Mx2,
            // Mn2, Base, A, TR, Closeup and CloseDn are computed only as inputs and are not
            // returned.
            return new FormulaPackage(
                new FormulaData[] { MA1,MA2,MA3,MA4,MA1C,MA2C,MA2C2,MA3C,MA3C2,MA4C
                    ,UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,ShadeT1,ShadeT2,ShadeT3,ShadeT4,ShadeB1,ShadeB2,ShadeB3,ShadeB4
                    ,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12}, 
                "");
                        }

        public override string LongName
        {
            get
            {
                return "MAs";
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
