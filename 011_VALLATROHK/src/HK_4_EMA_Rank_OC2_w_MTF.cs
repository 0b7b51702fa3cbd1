/*
 * Builds a chart indicator that ranks how two groups of four exponential moving averages of the
 * open-close midpoint are ordered. Each strict ordering of a group is scored by summing one IF
 * series per ordering: the short group scores from -5 to 5 and the long group from -50 to 50. The
 * two scores are added into a combined line. Fill regions then shade the gap between that line and
 * the long score, and the band from zero to whichever of the two lines is nearer zero. Run must
 * receive the data provider before any series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_4_EMA_Rank_OC2_w_MTF: FormulaBase
	{
        /// <summary>
        /// Periods for the short-group averages EMA1 to EMA4; N5 to N8 feed the long group EMA5 to
        /// EMA8. Each field name matches a parameter registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;



        /// <summary>
        /// The long-group values 45, 60, 75 and 90 are five times the short-group values 9, 12, 15
        /// and 18. Each long average therefore runs five times slower than its short partner.
        /// </summary>
        public HK_4_EMA_Rank_OC2_w_MTF()
		{
            AddParam("N1", "9",  "0", "100", "");
            AddParam("N2", "12", "0", "120", "");
            AddParam("N3", "15", "0", "150", "");
            AddParam("N4", "18", "0", "180", "");
            AddParam("N5", "45", "0", "450", "");
            AddParam("N6", "60", "0", "600", "");
            AddParam("N7", "75", "0", "750", "");
            AddParam("N8", "90", "0", "900", "");
        }

        /// <summary>
        /// Every step works on whole series at once rather than looping over bars. Each result is
        /// an expression built from the eight averages.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before O and C are read, so the price series below comes
            // from the provider passed in.
            DataProvider = DP;
            // Price is the midpoint of open and close, not of high and low. All eight averages
            // read this one series.
            FormulaData price = (O + C) / 2;
            price.Name = "Price";
            //-------------- Short Group--------------------
            FormulaData EMA1 = EMA(price, N1);
            EMA1.Name = "D1";
            FormulaData EMA2 = EMA(price, N2);
            EMA2.Name = "D2";
            FormulaData EMA3 = EMA(price, N3);
            EMA3.Name = "D3";
            FormulaData EMA4 = EMA(price, N4);
            EMA4.Name = "D4";
            //----------Long Group----------------------
            FormulaData EMA5 = EMA(price, N5);
            EMA5.Name = "W1";
            FormulaData EMA6 = EMA(price, N6);
            EMA6.Name = "W2";
            FormulaData EMA7 = EMA(price, N7);
            EMA7.Name = "W3";
            FormulaData EMA8 = EMA(price, N8);
            EMA8.Name = "W4";
            
            // All tests use strict >, so on a bar where any two short averages are equal no
            // ordering matches and every score is 0. Each negative series tests the reverse of a
            // positive one, so reversing an order negates its score. For example, DP5 checks
            // 1>2>3>4 and DM5 checks 4>3>2>1.
            FormulaData DP5 = IF(EMA1 > EMA2 & EMA2 > EMA3 & EMA3 > EMA4, 5, 0);
            DP5.Name = "DP5"; DP5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData DCon4A = IF(EMA1 > EMA2 & EMA2 > EMA4 & EMA4 > EMA3, 4, 0);
            DCon4A.Name = "DCon4A";
            FormulaData DCon4B = IF(EMA1 > EMA3 & EMA3 > EMA2 & EMA2 > EMA4, 4, 0);
            DCon4B.Name = "DCon4B";
            FormulaData DCon4C = IF(EMA2 > EMA1 & EMA1 > EMA3 & EMA3 > EMA4, 4, 0);
            DCon4C.Name = "DCon4C";
            // Only one of the three alternatives can hold on a bar, so the sum is 4 or 0, never 8
            // or 12. The same holds for the other summed groups.
            FormulaData Dcon4= DCon4A + DCon4B + DCon4C;
            FormulaData DP4 = Dcon4;
            DP4.Name = "DP4"; DP4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData DP3 = IF(EMA2 > EMA1 & EMA1 > EMA4 & EMA4 > EMA3, 3, 0);
            DP3.Name = "DP3"; DP3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData DCon2A = IF(EMA1 > EMA3 & EMA3 > EMA4 & EMA4 > EMA2, 2, 0);
            DCon2A.Name = "DCon2A";
            FormulaData DCon2B = IF(EMA1 > EMA4 & EMA4 > EMA2 & EMA2 > EMA3, 2, 0);
            DCon2B.Name = "DCon2B";
            FormulaData DCon2C = IF(EMA2 > EMA3 & EMA3 > EMA1 & EMA1 > EMA4, 2, 0);
            DCon2C.Name = "DCon2C";
            FormulaData DCon2D = IF(EMA3 > EMA1 & EMA1 > EMA2 & EMA2 > EMA4, 2, 0);
            DCon2D.Name = "DCon2D";
            FormulaData DCon2 = DCon2A + DCon2B + DCon2C + DCon2D;
            FormulaData DP2 =  DCon2 ;
            DP2.Name = "DP2"; DP2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData DCon1A = IF(EMA1 > EMA4 & EMA4 > EMA3 & EMA3 > EMA2, 1, 0);
            DCon1A.Name = "DCon1A";
            FormulaData DCon1B = IF(EMA3 > EMA2 & EMA2 > EMA1 & EMA1 > EMA4, 1, 0);
            DCon1B.Name = "DCon1B";
            FormulaData DP1 = DCon1A + DCon1B;
            DP1.Name = "DP1"; DP1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData DM5 = IF(EMA4 > EMA3 & EMA3 > EMA2 & EMA2 > EMA1, -5, 0);
            DM5.Name = "DM5"; DM5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DConM4A = IF(EMA3 > EMA4 & EMA4 > EMA2 & EMA2 > EMA1, -4, 0);
            DConM4A.Name = "DConM4A";
            FormulaData DConM4B = IF(EMA4 > EMA2 & EMA2 > EMA3 & EMA3 > EMA1, -4, 0);
            DConM4B.Name = "DConM4B";
            FormulaData DConM4C = IF(EMA4 > EMA3 & EMA3 > EMA1 & EMA1 > EMA2, -4, 0);
            DConM4C.Name = "DConM4C";
            FormulaData DConM4  = DConM4A + DConM4B + DConM4C ;
            FormulaData DM4 = DConM4;
            DM4.Name = "DM4"; DM4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DM3 = IF(EMA3 > EMA4 & EMA4 > EMA1 & EMA1 > EMA2, -3, 0);
            DM3.Name = "DM3"; DM3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DConM2A = IF(EMA2 > EMA4 & EMA4 > EMA3 & EMA3 > EMA1, -2, 0);
            DConM2A.Name = "DConM2A";
            FormulaData DConM2B = IF(EMA3 > EMA2 & EMA2 > EMA4 & EMA4 > EMA1, -2, 0);
            DConM2B.Name = "DConM2B";
            FormulaData DConM2C = IF(EMA4 > EMA1 & EMA1 > EMA3 & EMA3 > EMA2, -2, 0);
            DConM2C.Name = "DConM2C";
            FormulaData DConM2D = IF(EMA4 > EMA2 & EMA2 > EMA1 & EMA1 > EMA3, -2, 0);
            DConM2D.Name = "DConM2D";
            FormulaData DConM2  = DConM2A + DConM2B + DConM2C + DConM2D;
            FormulaData DM2 = DConM2;
            DM2.Name = "DM2"; DM2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData DConM1A = IF(EMA2 > EMA3 & EMA3 > EMA4 & EMA4 > EMA1, -1, 0);
            DConM1A.Name = "DConM1A";
            FormulaData DConM1B = IF(EMA4 > EMA1 & EMA1 > EMA2 & EMA2 > EMA3, -1, 0);
            DConM1B.Name = "DConM1B";
            FormulaData DM1 = DConM1A + DConM1B;
            DM1.Name = "DM1"; DM1.SetAttrs("Width2,PointDot,ColorRed");
            // With no ties exactly one ordering holds, so at most one term is non-zero and DTotal
            // lies in -5..5. Example: EMA2 > EMA1 > EMA4 > EMA3 sets DP3 to 3 and everything else
            // to 0, giving DTotal = 3. The orders 2>4>1>3 and 3>1>4>2 match no condition here and
            // give 0.
            FormulaData DTotal = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DTotal.Name = "DTotal"; DTotal.SetAttrs("ColorBlack");

            // Applies the same ordering table to EMA5..EMA8, with every score multiplied by ten.
            // WTotal therefore lies in -50..50 and is always a multiple of 10. The matching orders
            // 6>8>5>7 and 7>5>8>6 score 0.
            FormulaData WP5 = IF(EMA5 > EMA6 & EMA6 > EMA7 & EMA7 > EMA8, 50, 0);
            WP5.Name = "WP5"; WP5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WCon4A = IF(EMA5 > EMA6 & EMA6 > EMA8 & EMA8 > EMA7, 40, 0);
            WCon4A.Name = "WCon4A";
            FormulaData WCon4B = IF(EMA5 > EMA7 & EMA7 > EMA6 & EMA6 > EMA8, 40, 0);
            WCon4B.Name = "WCon4B";
            FormulaData WCon4C = IF(EMA6 > EMA5 & EMA5 > EMA7 & EMA7 > EMA8, 40, 0);
            WCon4C.Name = "WCon4C";
            FormulaData Wcon4 = WCon4A + WCon4B + WCon4C ;
            FormulaData WP4 = Wcon4;
            WP4.Name = "WP4"; WP4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WP3 = IF(EMA6 > EMA5 & EMA5 > EMA8 & EMA8 > EMA7, 30, 0);
            WP3.Name = "WP3"; WP3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WCon2A = IF(EMA5 > EMA7 & EMA7 > EMA8 & EMA8 > EMA6, 20, 0);
            WCon2A.Name = "WCon2A";
            FormulaData WCon2B = IF(EMA5 > EMA8 & EMA8 > EMA6 & EMA6 > EMA7, 20, 0);
            WCon2B.Name = "WCon2B";
            FormulaData WCon2C = IF(EMA6 > EMA7 & EMA7 > EMA5 & EMA5 > EMA8, 20, 0);
            WCon2C.Name = "WCon2C";
            FormulaData WCon2D = IF(EMA7 > EMA5 & EMA5 > EMA6 & EMA6 > EMA8, 20, 0);
            WCon2D.Name = "WCon2D";
            FormulaData WCon2 = WCon2A + WCon2B + WCon2C + WCon2D ;
            FormulaData WP2 = WCon2;
            WP2.Name = "WP2"; WP2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData WCon1A = IF(EMA5 > EMA8 & EMA8 > EMA7 & EMA7 > EMA6, 10, 0);
            WCon1A.Name = "WCon1A";
            FormulaData WCon1B = IF(EMA7 > EMA6 & EMA6 > EMA5 & EMA5 > EMA8, 10, 0);
            WCon1B.Name = "WCon1B";
            FormulaData WP1 = WCon1A + WCon1B ;
            WP1.Name = "WP1"; WP1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData WM5 = IF(EMA8 > EMA7 & EMA7 > EMA6 & EMA6 > EMA5, -50, 0);
            WM5.Name = "WM5"; WM5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData WConM4A = IF(EMA7 > EMA8 & EMA8 > EMA6 & EMA6 > EMA5, -40, 0);
            WConM4A.Name = "WConM4A";
            FormulaData WConM4B = IF(EMA8 > EMA6 & EMA6 > EMA7 & EMA7 > EMA5, -40, 0);
            WConM4B.Name = "WConM4B";
            FormulaData WConM4C = IF(EMA8 > EMA7 & EMA7 > EMA5 & EMA5 > EMA6, -40, 0);
            WConM4C.Name = "WConM4C";
            FormulaData WConM4 = WConM4A + WConM4B + WConM4C;

            FormulaData WM4 = WConM4;
            WM4.Name = "WM4"; WM4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData WM3 = IF(EMA7 > EMA8 & EMA8 > EMA5 & EMA5 > EMA6, -30, 0);
            WM3.Name = "WM3"; WM3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData WConM2A = IF(EMA6 > EMA8 & EMA8 > EMA7 & EMA7 > EMA5, -20, 0);
            WConM2A.Name = "WConM2A";
            FormulaData WConM2B = IF(EMA7 > EMA6 & EMA6 > EMA8 & EMA8 > EMA5, -20, 0);
            WConM2B.Name = "WConM2B";
            FormulaData WConM2C = IF(EMA8 > EMA5 & EMA5 > EMA7 & EMA7 > EMA6, -20, 0);
            WConM2C.Name = "WConM2C";
            FormulaData WConM2D = IF(EMA8 > EMA6 & EMA6 > EMA5 & EMA5 > EMA7, -20, 0);
            WConM2D.Name = "WConM2D";
            FormulaData WConM2 = WConM2A + WConM2B + WConM2C + WConM2D;

            FormulaData WM2 = WConM2;
            WM2.Name = "WM2"; WM2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData WConM1A = IF(EMA6 > EMA7 & EMA7 > EMA8 & EMA8 > EMA5, -10, 0);
            WConM1A.Name = "WConM1A";
            FormulaData WConM1B = IF(EMA8 > EMA5 & EMA5 > EMA6 & EMA6 > EMA7, -10, 0);
            WConM1B.Name = "WConM1B";
            FormulaData WM1 = WConM1A + WConM1B;
            WM1.Name = "WM1"; WM1.SetAttrs("Width2,PointDot,ColorRed");
            
            FormulaData WTotal = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 +WM3 + WM2 + WM1;
            WTotal.Name = "WTotal"; WTotal.SetAttrs("ColorBlack");
            
            // WTotal moves in steps of 10 while DTotal stays within 5, so the long rank sets the
            // level and the short rank shifts it within that step. Example: long order 5>6>8>7
            // gives 40 and short order 1>2>3>4 gives 5, so CombT = 45.
            FormulaData CombT = DTotal + WTotal;
            CombT.Name = "CombT";CombT.SetAttrs("width2,ColorBlue");
            
            
            // This fill shades between CombT and WTotal while the short score is positive, which
            // puts CombT above WTotal. The next fill uses the opposite test with its own brush.
            // When DTotal is 0 the lines coincide and neither fill applies.
            FormulaData CombtG = FILLRGN(CombT > WTotal, CombT, WTotal);
            CombtG.SetAttrs("Brush#80" + "0000FF");
            FormulaData CombLR = FILLRGN(CombT < WTotal, CombT, WTotal);
            CombLR.SetAttrs("Brush#80" + "FF0000");
            
            // Rmin and RMax give the lower and upper of the two lines for the band fills below.
            FormulaData Rmin = MIN(WTotal, CombT);
            Rmin.Name = "Rmin";
            FormulaData RMax = MAX(WTotal, CombT);
            RMax.Name = "RMax"; 

            // Each up fill is tied to one long score class, so at most one of the five shades any
            // bar. WTotal is at least 10 whenever a WP series is positive, and DTotal is at least
            // -5, so Rmin is at least 5. The band therefore runs from 0 up to the lower line and
            // never crosses below zero. Example: WTotal = 10 and DTotal = -5 give CombT = 5 and
            // Rmin = 5, so the band spans 0..5.
            FormulaData PlotUp1 = FILLRGN(WP1 > 0, 0, Rmin);
            PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
            FormulaData PlotUp2 = FILLRGN(WP2 > 0, 0, Rmin);
            PlotUp2.Name = "PlotUp2"; PlotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");
            FormulaData PlotUp3 = FILLRGN(WP3 > 0, 0, Rmin);
            PlotUp3.Name = "PlotUp3"; PlotUp3.SetAttrs("ExtendLR,Brush#8000FF00");
            FormulaData PlotUp4 = FILLRGN(WP4 > 0, 0, Rmin);
            PlotUp4.Name = "PlotUp4"; PlotUp4.SetAttrs("ExtendLR,Brush#803CB371");
            FormulaData PlotUp5 = FILLRGN(WP5 > 0, 0, Rmin);
            PlotUp5.Name = "PlotUp5"; PlotUp5.SetAttrs("ExtendLR,Brush#80006400");
            // Mirrors the up fills for negative long scores. WTotal is at most -10 and CombT at
            // most -5, so RMax is at most -5. The band runs from the upper line down to 0.
            FormulaData PlotDn1 = FILLRGN(WM1 < 0 , RMax , 0);
            PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
            FormulaData PlotDn2 = FILLRGN(WM2 < 0 , RMax , 0);
            PlotDn2.Name = "PlotDn2"; PlotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");
            FormulaData PlotDn3 = FILLRGN(WM3 < 0 , RMax , 0);
            PlotDn3.Name = "PlotDn3"; PlotDn3.SetAttrs("ExtendLR,Brush#80FA8072");
            FormulaData PlotDn4 = FILLRGN(WM4 < 0 , RMax , 0);
            PlotDn4.Name = "PlotDn4"; PlotDn4.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn5 = FILLRGN(WM5 < 0 , RMax , 0);
            PlotDn5.Name = "PlotDn5"; PlotDn5.SetAttrs("ExtendLR,Brush#90" + "8B008B");
            // Only these series go into the package, in this order: the long score line, the
            // combined line, the two gap fills, then the five up and five down band fills.
            var P = new[] {WTotal, CombT, CombtG, CombLR, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotUp5, PlotDn1, PlotDn2, PlotDn3, PlotDn4, PlotDn5  };
            return new FormulaPackage(P, "");
        }

        #region Public properties
        /// <summary>
        /// Display name of the indicator; the description is left empty.
        /// </summary>
        public override string LongName => "Rank";
        public override string Description => "";
        #endregion
	}
}
