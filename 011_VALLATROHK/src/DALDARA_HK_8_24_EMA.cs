/*
 * Draws a price overlay from several parts: an 8 and 24 bar EMA pair, a typical-price band with
 * two standard-deviation widths, Ichimoku cloud lines, and short and long typical-price averages.
 * It then recolours bars by where the close sits against one of three of these references. The
 * constructor registers the tunable parameters, whose names match the public fields that Run
 * reads. Run builds every series from the data provider it is handed in one pass and returns the
 * drawable ones in a single package.
 */
namespace VALLATRO.HK;

using System.Drawing;

using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

[UserCategory("HK")]

 public class DALDARA_HK_8_24_EMA : FormulaBase
    {
      /// <summary>
      /// BBN is the bar count of both the band's typical-price average and its population standard
      /// deviation; PZ1 and PZ2 multiply that deviation for the inner and outer band pairs.
      /// </summary>
      public double BBN;
public double PZ1;
public double PZ2;

/// <summary>
/// Tenkan and Kijun lookbacks; KIJUNPERIOD also sets the REF offset of both Senkou lines and,
/// doubled, the Senkou B lookback.
/// </summary>
public double TENKANPERIOD;
public double KIJUNPERIOD;

/// <summary>
/// CHIKOU_PLT at 0 leaves Chikou as ND on every bar; DALDARA picks the bar colouring rule in Run.
/// </summary>
public double CHIKOU_PLT;
public double DALDARA;


        /// <summary>
        /// Registers the seven parameters that Run depends on, under the same names as the public
        /// fields it reads.
        /// </summary>
        public DALDARA_HK_8_24_EMA() 
        {
          this.AddParam("BBN", "60", "0", "100", "");
this.AddParam("Pz1", "1", ".8", "3", "");
this.AddParam("Pz2", "2", "1.8", "4", "");

this.AddParam("TenkanPeriod", "9", "0", "100", "");
this.AddParam("KijunPeriod", "26", "0", "100", "");

this.AddParam("Chikou_Plt", "0", "0", "1", "");
this.AddParam("DALDARA", "1", "0", "3", "");



        }

/*
NOTE
Pz1 - this value for Stdp (line HL and LL). Pz2 - for HL2 and LL2.
*/


        public override FormulaPackage Run(IDataProvider DP)
        {

            // Set first, ahead of every series built below from CLOSE, H, L and C.
            DataProvider = DP;


FormulaData M1 = EMA(CLOSE, 8); 			  
        M1.Name = "M1";
		M1.SetAttrs("width2,ColorBlue");
FormulaData M2 = EMA(CLOSE, 24);
           M2.Name = "M2";
		M2.SetAttrs("width2,ColorRed");

		
// mx and mn bound the zone between the two EMAs, whichever of them is on top.
FormulaData mx = MAX(M1,M2);
         mx.Name = "mx";
FormulaData mn = MIN(M1,M2);
         mn.Name = "mn";

// With M1 at 10 and M2 at 12, a close of 12.5 gives 1, a close of 9 gives -1 and a close of 11
// gives 0; when the EMAs are equal, a close on that value gives 1 because the upper test comes
// first.
FormulaData sys = IF(CLOSE >= mx,1,IF(CLOSE <= mn,-1,0));
         sys.Name= "Sys";



// One fill shades the EMA gap while the 8 EMA is above and the other while it is below; on bars
// where they are equal neither condition holds and nothing is filled.
FormulaData fillrgn1 = FILLRGN(M1>M2,M1,M2);
          fillrgn1.SetAttrs("Brush#300000FF");

FormulaData fillrgn2 = FILLRGN(M2>M1,M2,M1);
          fillrgn2.SetAttrs("Brush#30FF0000");
      


SETTEXTVISIBLE(M1,false);
SETTEXTVISIBLE(M2,false);
			
			
//Band logic: Midle line, Low, High		
		
FormulaData midle = REF(MA( ((H+ L+C)/3),BBN),1);
         // midle is the BBN-bar average of typical price taken one bar back, so the current bar's
         // own high, low and close do not move the centre line.
         midle.Name= "MID";
         midle.SetAttrs("Width3,ColorBlue");
		
// With midle at 100, STDP at 2, PZ1 at 1 and PZ2 at 2, HL and LL are 102 and 98 and HL2 and LL2
// are 104 and 96.
FormulaData HL = midle + (PZ1*STDP(CLOSE,BBN));
         HL.Name= "HL";
         HL.SetAttrs("Width2,ColorBlack");
FormulaData LL = midle - (PZ1*STDP(CLOSE,BBN));
         LL.Name= "LL";
         LL.SetAttrs("Width2,ColorBlack");

FormulaData HL2 = midle + (PZ2*STDP(CLOSE,BBN));
            HL2.Name= "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
FormulaData LL2 = midle - (PZ2*STDP(CLOSE,BBN));
            LL2.Name= "LL2";
            LL2.SetAttrs("Width2,ColorBlack");


SETTEXTVISIBLE(midle,false);
SETTEXTVISIBLE(HL,false);
SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HL2,false);
SETTEXTVISIBLE(LL2,false);




//Ichimoku indicator code 


FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a 9-bar high
// of 110 and low of 100 give 105; Kijun does the same over KIJUNPERIOD.
Tenkan.Name = "Tenkan";
Tenkan.SetAttrs("ColorCyan");
FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
Kijun.Name = "Kijun";
Kijun.SetAttrs("ColorMagenta");


// When CHIKOU_PLT is not 0, the close is taken at offset -KIJUNPERIOD, the opposite direction to
// the Senkou offset.
FormulaData Chikou = IF(  (CHIKOU_PLT==0),ND  ,(REF(  C,-(KIJUNPERIOD))) );
     Chikou.Name = "Chikou";
     Chikou.SetAttrs("ColorBlack");


// MnTK and MxTK bound the Tenkan-Kijun zone used by colouring rule 3.
FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK";
FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";

(Tenkan >= Kijun).Name = "BLTK";
(Tenkan < Kijun).Name = "BRTK";


// Both Senkou lines are built from current data and then offset KIJUNPERIOD bars with REF; Senkou
// B's high-low lookback is 52 bars when KIJUNPERIOD is 26.
FormulaData SenkouA = REF((Tenkan+Kijun)/2,(KIJUNPERIOD));
SenkouA.Name = "SenkouA";
SenkouA.SetAttrs("colorBlue");
FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
SenkouB.Name  = "SenkouB";
SenkouB.SetAttrs("Colorred");

FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name = "MnSAB";
FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name = "MxSAB";

(SenkouA >= SenkouB).Name = "BLSAB";
(SenkouA < SenkouB).Name = "BRSAB";



// DD is a 3-bar typical-price average one bar back and DD1 is DD one more bar back, so PLmx and
// PLmn bound the last step of that short average; WD is the same over 15 bars.
FormulaData DD = REF(MA((H+L+C)/3,3),1);
FormulaData DD1= REF(DD,1);
FormulaData WD = REF(MA((H+L+C)/3,15),1);

DD.Name  = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");
WD.Name  = "WD";
WD.SetAttrs("Width3,ColorDarkRed");

FormulaData PLmx = MAX(DD,DD1); PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD,DD1); PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD,false);
SETTEXTVISIBLE(DD1,false);
SETTEXTVISIBLE(WD,false);


// fillrgn3 shades the DD-DD1 gap while DD is rising and fillrgn4 while it is falling; equal values
// fill neither.
FormulaData fillrgn3 = FILLRGN(DD > DD1, DD, DD1);
          fillrgn3.SetAttrs("Brush#5000FF00");
FormulaData fillrgn4 = FILLRGN(DD < DD1, DD, DD1);
          fillrgn4.SetAttrs("Brush#80008000");




//CALC
 
FormulaData Closeup = (CLOSE >= REF(CLOSE,1));
     // Closeup counts an unchanged close as up and CloseDn is its complement, so each colour pair
     // below splits one zone into two series.
     Closeup.Name = "Closeup";
FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
     CloseDn.Name = "CloseDn";


// DALDARA picks the colouring rule. Only the six series of the chosen rule can hold bars, and every
// other series is ND. With DALDARA at 0, no bars are recoloured. Up closes get a white body and down
// closes a filled one, in the trend colour.
FormulaData aa1 = IF(DALDARA==1 & sys==-1 & Closeup,STOCK,ND);
          aa1.Name="AA1";
          aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData aa2 = IF(DALDARA==1 & sys==-1 & CloseDn,STOCK,ND);
          aa2.Name="AA2";
          aa2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData aa3 = IF(DALDARA==1 & sys==1 & Closeup,STOCK,ND);
          aa3.Name="AA3";
          aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData aa4 = IF(DALDARA==1 & sys==1 & CloseDn,STOCK,ND);
          aa4.Name="AA4";
          aa4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

FormulaData aa5 = IF(DALDARA==1 & sys==0 & Closeup,STOCK,ND);
          aa5.Name="AA5";
          aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData aa6 = IF(DALDARA==1 & sys==0 & CloseDn,STOCK,ND);
          aa6.Name="AA6";
          aa6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



// Rule 2 sorts the close against PLmn and PLmx: below PLmn is red, at or above PLmx is blue, and
// in between is gold; when DD equals DD1 the gold zone is empty.
FormulaData aa7 = IF(DALDARA==2 & CLOSE<PLmn & Closeup,STOCK,ND);
          aa7.Name="AA7";
          aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData aa8 = IF(DALDARA==2 & CLOSE<PLmn & CloseDn,STOCK,ND);
          aa8.Name="AA8";
          aa8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData aa9 = IF(DALDARA==2 & CLOSE>=PLmx & Closeup,STOCK,ND);
          aa9.Name="AA9";
          aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData aa10 = IF(DALDARA==2 & CLOSE>=PLmx & CloseDn,STOCK,ND);
          aa10.Name="AA10";
          aa10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

FormulaData aa11 = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,ND);
          aa11.Name="AA11";
          aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData aa12 = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,ND);
          aa12.Name="AA12";
          aa12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
          
// Rule 3 applies the same split against MnTK and MxTK, so the gold zone is empty when Tenkan
// equals Kijun.
FormulaData aa13 = IF(DALDARA==3 & CLOSE<MnTK & Closeup,STOCK,ND);
          aa13.Name="AA13";
          aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData aa14 = IF(DALDARA==3 & CLOSE<MnTK & CloseDn,STOCK,ND);
          aa14.Name="AA14";
          aa14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData aa15 = IF(DALDARA==3 & CLOSE>=MxTK & Closeup,STOCK,ND);
          aa15.Name="AA15";
          aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData aa16 = IF(DALDARA==3 & CLOSE>=MxTK & CloseDn,STOCK,ND);
          aa16.Name="AA16";
          aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


FormulaData aa17 = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,ND);
          aa17.Name="AA17";
          aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData aa18 = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,ND);
          aa18.Name="AA18";
          aa18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


SETTEXTVISIBLE(aa1,false);
SETTEXTVISIBLE(aa2,false);
SETTEXTVISIBLE(aa3,false);
SETTEXTVISIBLE(aa4,false);
SETTEXTVISIBLE(aa5,false);
SETTEXTVISIBLE(aa6,false);
SETTEXTVISIBLE(aa7,false);
SETTEXTVISIBLE(aa8,false);
SETTEXTVISIBLE(aa9,false);
SETTEXTVISIBLE(aa10,false);
SETTEXTVISIBLE(aa11,false);
SETTEXTVISIBLE(aa12,false);
SETTEXTVISIBLE(aa13,false);
SETTEXTVISIBLE(aa14,false);
SETTEXTVISIBLE(aa15,false);
SETTEXTVISIBLE(aa16,false);
SETTEXTVISIBLE(aa17,false);
SETTEXTVISIBLE(aa18,false);





// Only the series listed here are returned; mx, mn, sys, PLmx, PLmn, MnTK, MxTK and the close
// comparisons serve as inputs to the colouring conditions.
return new FormulaPackage(new FormulaData[] { 
                M1,M2,      fillrgn1,fillrgn2,      midle,HL,LL,HL2,LL2, 
                SenkouA,SenkouB,        DD,DD1,WD,      fillrgn3,fillrgn4,
                aa1,aa2,aa3,aa4,aa5,aa6,aa7,aa8,aa9,aa10,aa11,aa12,aa13,aa14,aa15,aa16,aa17,aa18}, "");
        }

 

        /// <summary>
        /// Returns a fixed label that does not depend on any parameter.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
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
