/*
 * Draws six exponential moving averages of the close in three pairs (5/12, 8/9, 34/50), each
 * recoloured by its bar-to-bar direction and shaded between its pair. It also draws eight
 * ATR-scaled bands around the 50-period average and can recolour the price candles against one
 * pair's range. Run builds everything in one pass, in dependency order: averages, then their
 * per-bar max/min and slope flags, then fills, bands and band shading, then candle overlays. Later
 * groups read only series made earlier in the same call. The series placed in the returned array,
 * in the order listed there, form the package handed back to the platform.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_6_EMA_Tradewave_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Candle-colouring selector tested inside Run. It is compared with exactly 1, 2 and 3, so
        /// a fractional value such as 1.5 matches none of them and leaves every candle series NaN.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// Registers this formula's single parameter, named to match the DALDARA field that Run
        /// tests.
        /// </summary>
        public DALDARA_HK_6_EMA_Tradewave_ATR_Bands()
        {
            // The DALDARA parameter defaults to 1 with a range of 0 to 3; 0 turns off the recoloured
            // candles.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.NORMAL);
        }
        /// <summary>
        /// Returns a package of 59 series. Many helper series built along the way, such as
        /// mx1..mn3, the slope flags, aATR, trSMA, closeup and closedn, only feed the returned ones
        /// and are not returned themselves.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            // Set first, ahead of every CLOSE, ATR and STOCK reference below.
            DataProvider = DP;


            // Plot 6 EMA of Close 5, 12, 8, 9, 34, 50 Legend all (1)
            FormulaData em1 = EMA(CLOSE, 5);
            em1.Name = "EM1";
            // All six base averages share one gray style, so direction colour comes only from the
            // EM*U/EM*D series built later.
            em1.SetAttrs("width2,ColorGray");
            
            FormulaData em2 = EMA(CLOSE, 12);
            em2.Name = "EM2";
            em2.SetAttrs("width2,ColorGray");
            
            FormulaData em3 = EMA(CLOSE, 8);
            em3.Name = "EM3";
            em3.SetAttrs("width2,ColorGray");

            FormulaData em4 = EMA(CLOSE, 9);
            em4.Name = "EM4";
            em4.SetAttrs("width2,ColorGray");

            FormulaData em5 = EMA(CLOSE, 34);
            em5.Name = "EM5";
            em5.SetAttrs("width2,ColorGray");

            FormulaData em6 = EMA(CLOSE, 50);
            em6.Name = "EM6";
            em6.SetAttrs("width2,ColorGray");

            // Trading Cloud Upper Band
            FormulaData mx1 = MAX( new[] {em1, em2});
            mx1.Name = "Mx1";
            
            
            // Trading Cloud Lower Band
            FormulaData mn1 = MIN( new[] {em1, em2});
            mn1.Name = "Mn1";
            
            
            FormulaData mx2 = MAX( new[] {em3, em4});
            mx2.Name = "Mx2";
            
            
            FormulaData mn2 = MIN( new[] {em3, em4});
            mn2.Name = "Mn2";

            // The 34/50 edges serve both the DALDARA 3 candle zones and the inner edge of the
            // first band shading.
            FormulaData mx3 = MAX( new[] {em5, em6});
            mx3.Name = "Mx3";
            
            
            FormulaData mn3 = MIN( new[] {em5, em6});
            mn3.Name = "Mn3";

            // Right Pointing Arrow
            FormulaData em1r = IF(REF(em1, 1) <= em1, 1d, 0);
            em1r.Name = "EM1R";
            
            
            FormulaData em2r = IF(REF(em2, 1) <= em2, 1d, 0);
            em2r.Name = "EM2R";
            
            
            FormulaData em3r = IF(REF(em3, 1) <= em3, 1d, 0);
            em3r.Name = "EM3R";
            
            
            FormulaData em4r = IF(REF(em4, 1) <= em4, 1d, 0);
            em4r.Name = "EM4R";
            
            
            FormulaData em5r = IF(REF(em5, 1) <= em5, 1d, 0);
            em5r.Name = "EM5R";
            
            
            FormulaData em6r = IF(REF(em6, 1) <= em6, 1d, 0);
            em6r.Name = "EM6R";
            
            
            // Left Pointing Arrow
            FormulaData em1f = IF(REF(em1, 1) > em1, 1d, 0);
            em1f.Name = "EM1F";
            
            
            FormulaData em2f = IF(REF(em2, 1) > em2, 1d, 0);
            em2f.Name = "EM2F";
            
            
            FormulaData em3f = IF(REF(em3, 1) > em3, 1d, 0);
            em3f.Name = "EM3F";
            
            
            FormulaData em4f = IF(REF(em4, 1) > em4, 1d, 0);
            em4f.Name = "EM4F";
            
            
            FormulaData em5f = IF(REF(em5, 1) > em5, 1d, 0);
            em5f.Name = "EM5F";
            
            
            FormulaData em6f = IF(REF(em6, 1) > em6, 1d, 0);
            em6f.Name = "EM6F";

            // Up Arrow
            FormulaData em1u = IF(em1r == 1, em1, double.NaN);
            em1u.Name = "EM1U";
            em1u.SetAttrs("ColorGreen,Partline,Width2");
            
            
            
            FormulaData em1d = IF(em1f == 1, em1, double.NaN);
            em1d.Name = "EM1D";
            em1d.SetAttrs("ColorRed,Partline,Width2");

            FormulaData em2u = IF(em2r == 1, em2, double.NaN);
            em2u.Name = "EM2U";
            em2u.SetAttrs("ColorGreen,Partline,Width2");
            
            // Down Arrow
            FormulaData em2d = IF(em2f == 1, em2, double.NaN);
            em2d.Name = "EM2D";
            em2d.SetAttrs("ColorRed,Partline,Width2");

            // Pair two uses dark green/dark red and pair three blue/dark orange, so each pair's
            // direction colours differ from pair one's green/red.
            FormulaData em3u = IF(em3r == 1, em3, double.NaN);
            em3u.Name = "EM3U";
            em3u.SetAttrs("ColorDarkGreen,Partline,Width2");
            
            FormulaData em3d = IF(em3f == 1, em3, double.NaN);
            em3d.Name = "EM3D";
            em3d.SetAttrs("ColorDarkRed,Partline,Width2");

            FormulaData em4u = IF(em4r == 1, em4, double.NaN);
            em4u.Name = "EM4U";
            em4u.SetAttrs("ColorDarkGreen,Partline,Width2");
            
            // Down Arrow
            FormulaData em4d = IF(em4f == 1, em4, double.NaN);
            em4d.Name = "EM4D";
            em4d.SetAttrs("ColorDarkRed,Partline,Width2");

            FormulaData em5u = IF(em5r == 1, em5, double.NaN);
            em5u.Name = "EM5U";
            em5u.SetAttrs("ColorBlue,Partline,Width2");
            
            FormulaData em5d = IF(em5f == 1, em5, double.NaN);
            em5d.Name = "EM5D";
            em5d.SetAttrs("ColorDarkOrange,Partline,Width2");

            FormulaData em6u = IF(em6r == 1, em6, double.NaN);
            em6u.Name = "EM6U";
            em6u.SetAttrs("ColorBlue,Partline,Width2");
            
            FormulaData em6d = IF(em6f == 1, em6, double.NaN);
            em6d.Name = "EM6D";
            em6d.SetAttrs("ColorDarkOrange,Partline,Width2");

            // Cloud FILLRGN
            FormulaData fill1 = FILLRGN(em1 > em2, em1, em2);
            fill1.SetAttrs(",Brush#30008000");
            
            FormulaData fill2 = FILLRGN(em2 > em1, em2, em1);
            fill2.SetAttrs(",Brush#30FF0000");
            
            FormulaData fill3 = FILLRGN(em3 > em4,em3, em4);
            fill3.SetAttrs(",Brush#70008000");
            
            FormulaData fill4 = FILLRGN(em4 > em3, em4, em3);
            fill4.SetAttrs(",Brush#70FF0000");
            
            FormulaData fill5 = FILLRGN(em5 > em6, em5, em6);
            fill5.SetAttrs(",Brush#300000FF");
            
            FormulaData fill6 = FILLRGN(em6 > em5, em6, em5);
            fill6.SetAttrs(",Brush#30FF8C00");

            // Text Invisible
            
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

            // ========== Tradewave BVol (Base) ========== //
            FormulaData baseEMay = em6.Clone();
            baseEMay.Name = "Base";
            // The 1.00 factor leaves ATR(25) unchanged. TR then averages it over 50 bars, so band
            // widths change slowly compared with raw ATR.
            FormulaData aATR = 1.00 * ATR(25);
            aATR.Name = "A";
            FormulaData trSMA = MA(aATR, 50);
            trSMA.Name = "TR";
            
            // Upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 times TR. Example: Base=100
            // and TR=2 give UB4=113.7, UB3=108.5, UB2=105.236 and UB1=103.236.
            FormulaData up4 = baseEMay + 6.85 * trSMA;
            up4.Name = "UB4";
            up4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(up4, false);
            
            FormulaData up3 = baseEMay + 4.25 * trSMA;
            up3.Name = "UB3";
            up3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(up3, false);

            FormulaData up2 = baseEMay + 2.618 * trSMA;
            up2.Name = "UB2";
            up2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(up2, false);
            
            FormulaData up1 = baseEMay + 1.618 * trSMA;
            up1.Name = "UB1";
            up1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(up1, false);
            
            // A second clone of the base provides the thick black centre line without restyling
            // Base.
            FormulaData cen  = baseEMay.Clone();
            cen.Name = "Cen";
            cen.SetAttrs("Width4,ColorBlack");
            SETTEXTVISIBLE(cen, false);
            
            // The lower bands mirror the upper ones. With Base=100 and TR=2, LB1=96.764,
            // LB2=94.764, LB3=91.5 and LB4=86.3.
            FormulaData dn1 = baseEMay - 1.618 * trSMA;
            dn1.Name = "LB1";
            dn1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(dn1, false);
            
            FormulaData dn2 = baseEMay - 2.618 * trSMA;
            dn2.Name = "LB2";
            dn2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(dn2, false);

            FormulaData dn3 = baseEMay - 4.25 * trSMA;
            dn3.Name = "LB3";
            dn3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(dn3, false);
            
            FormulaData dn4 = baseEMay - 6.85 * trSMA;
            dn4.Name = "LB4";
            dn4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(dn4, false);

            

            // First Up Band
            FormulaData partU4 = this.FILLRGN(cen, mx3, up1);
            partU4.SetAttrs("ExtendLR,Brush#1098FB98");
            
            // For the outer zones the condition argument is the band series itself rather than a
            // comparison, and each zone spans two neighbouring bands.
            FormulaData partU3 = this.FILLRGN(up1, up1, up2);
            partU3.SetAttrs("ExtendLR,Brush#15FA8072");
            
            FormulaData partU2 = this.FILLRGN(up2, up2, up3);
            partU2.SetAttrs("ExtendLR,Brush#10EEE8AA");
            
            FormulaData partU1 = this.FILLRGN(up3, up3, up4);
            partU1.SetAttrs("ExtendLR,Brush#2087CEFA");

            // The lower shading mirrors the upper set, starting from Mn3 and reusing the same four
            // brushes in the same order.
            FormulaData partD4 = this.FILLRGN(cen, mn3, dn1);
            partD4.SetAttrs("ExtendLR,Brush#1098FB98");
            
            FormulaData partD3 = this.FILLRGN(dn1, dn1, dn2);
            partD3.SetAttrs("ExtendLR,Brush#15FA8072");
            
            FormulaData partD2 = this.FILLRGN(dn2, dn2, dn3);
            partD2.SetAttrs("ExtendLR,Brush#10EEE8AA");
            
            FormulaData partD1 = this.FILLRGN(dn3, dn3, dn4);
            partD1.SetAttrs("ExtendLR,Brush#2087CEFA");

            // ========== Alternative Priced Candles ==========
            //{ ====== Apply alternative price calculation for FY K-Chart =====================}

            FormulaData closeup = CLOSE >= REF(CLOSE, 1);
            closeup.Name = "Closeup";
            
            FormulaData closedn = CLOSE < REF(CLOSE, 1);
            closedn.Name = "CloseDn";

            // The DALDARA parameter picks which average pair drives candle colouring: 1 uses EM1/EM2
            // (periods 5 and 12), 2 uses EM3/EM4 (8 and 9), 3 uses EM5/EM6 (34 and 50). Any other
            // value, including the default of 0, leaves all eighteen candle series NaN, so only
            // the normal chart candles show.
            FormulaData candledn1 = IF(DALDARA == 1 & CLOSE < mn1 & closeup, STOCK, double.NaN);
            // Within each pair there are three zones (below Mn, from Mn up to but not including
            // Mx, and at or above Mx), each split by closeup/closedn. Up closes get a white brush
            // (hollow body) and down closes a filled one. Example: Mn1=99 and a close of 98 after
            // 99 selects AA2, dark red and filled.
            candledn1.Name = "AA1";
            candledn1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            FormulaData candledn2 = IF(DALDARA == 1 & CLOSE < mn1 & closedn, STOCK, double.NaN);
            candledn2.Name = "AA2";
            candledn2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Example: Mx1=101 and a close of 102 after 101.5 is an up close at or above the top
            // edge, so AA3 draws a hollow blue candle.
            FormulaData candleup1 = IF(DALDARA == 1 & CLOSE >= mx1 & closeup, STOCK, double.NaN);
            candleup1.Name = "AA3";
            candleup1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData candleup2 = IF(DALDARA == 1 & CLOSE >= mx1 & closedn, STOCK, double.NaN);
            candleup2.Name = "AA4";
            candleup2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // A close exactly on mn1, below mx1, is gold. A close equal to mx1 goes to the up
            // group because that test uses >=.
            FormulaData candlemid1 = IF(DALDARA == 1 & CLOSE < mx1 & CLOSE >= mn1 & closeup, STOCK, double.NaN);
            candlemid1.Name = "AA5";
            candlemid1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData candlemid2 = IF(DALDARA == 1 & CLOSE < mx1 & CLOSE >= mn1 & closedn, STOCK, double.NaN);
            candlemid2.Name = "AA6";
            candlemid2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The DALDARA 2 block repeats the same six tests against Mx2/Mn2, the 8/9 pair.
            FormulaData candle2dn1 = IF(DALDARA == 2 & CLOSE < mn2 & closeup, STOCK, double.NaN);
            candle2dn1.Name = "AA7";
            candle2dn1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            FormulaData candle2dn2 = IF(DALDARA == 2 & CLOSE < mn2 & closedn, STOCK, double.NaN);
            candle2dn2.Name = "AA8";
            candle2dn2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData candle2up1 = IF(DALDARA == 2 & CLOSE >= mx2 & closeup, STOCK, double.NaN);
            candle2up1.Name = "AA9";
            candle2up1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData candle2up2 = IF(DALDARA == 2 & CLOSE >= mx2 & closedn, STOCK, double.NaN);
            candle2up2.Name = "AA10";
            candle2up2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData candle2mid1 = IF(DALDARA == 2 & CLOSE < mx2 & CLOSE >= mn2 & closeup, STOCK, double.NaN);
            candle2mid1.Name = "AA11";
            candle2mid1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData candle2mid2 = IF(DALDARA == 2 & CLOSE < mx2 & CLOSE >= mn2 & closedn, STOCK, double.NaN);
            candle2mid2.Name = "AA12";
            candle2mid2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The DALDARA 3 block uses Mx3/Mn3 from the 34/50 pair, the same edges that bound the
            // innermost band shading.
            FormulaData candle3dn1 = IF(DALDARA == 3 & CLOSE < mn3 & closeup, STOCK, double.NaN);
            candle3dn1.Name = "AA13";
            candle3dn1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            FormulaData candle3dn2 = IF(DALDARA == 3 & CLOSE < mn3 & closedn, STOCK, double.NaN);
            candle3dn2.Name = "AA14";
            candle3dn2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData candle3up1 = IF(DALDARA == 3 & CLOSE >= mx3 & closeup, STOCK, double.NaN);
            candle3up1.Name = "AA15";
            candle3up1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData candle3up2 = IF(DALDARA == 3 & CLOSE >= mx3 & closedn, STOCK, double.NaN);
            candle3up2.Name = "AA16";
            candle3up2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData candle3mid1 = IF(DALDARA == 3 & CLOSE < mx3 & CLOSE >= mn3 & closeup, STOCK, double.NaN);
            candle3mid1.Name = "AA17";
            candle3mid1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData candle3mid2 = IF(DALDARA == 3 & CLOSE < mx3 & CLOSE >= mn3 & closedn, STOCK, double.NaN);
            candle3mid2.Name = "AA18";
            candle3mid2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // For any one bar and DALDARA value, at most one of the eighteen candle series is
            // non-NaN, because the zone tests and the closeup/closedn split do not overlap.
            SETTEXTVISIBLE(candledn1, false);
            SETTEXTVISIBLE(candledn2, false);
            SETTEXTVISIBLE(candleup1, false);
            SETTEXTVISIBLE(candleup2, false);
            SETTEXTVISIBLE(candlemid1, false);
            SETTEXTVISIBLE(candlemid2, false);
            
            SETTEXTVISIBLE(candle2dn1, false);
            SETTEXTVISIBLE(candle2dn2, false);
            SETTEXTVISIBLE(candle2up1, false);
            SETTEXTVISIBLE(candle2up2, false);
            SETTEXTVISIBLE(candle2mid1, false);
            SETTEXTVISIBLE(candle2mid2, false);
            
            SETTEXTVISIBLE(candle3dn1, false);
            SETTEXTVISIBLE(candle3dn2, false);
            SETTEXTVISIBLE(candle3up1, false);
            SETTEXTVISIBLE(candle3up2, false);
            SETTEXTVISIBLE(candle3mid1, false);
            SETTEXTVISIBLE(candle3mid2, false);

            // The index notes give each series' position in the package. The candle overlays come
            // last, after the lines, fills and band shading.
            FormulaData[] ret = new FormulaData[] {

                    em1, em2, em3, em4, em5, em6, // 0-5

                    em1u, em1d, em2u, em2d, em3u, em3d, em4u, em4d, em5u, em5d, em6u, em6d, // 6-17

                    fill1, fill2, fill3, fill4, fill5, fill6, // 18-23

                    up4, up3, up2, up1, cen, dn1, dn2, dn3, dn4, // 24-32

                    partU4, partU3, partU2, partU1, partD4, partD3, partD2, partD1, // 33-40

                    


                    candledn1, candledn2, candleup1, candleup2, candlemid1, candlemid2, // 41-46

                    candle2dn1, candle2dn2, candle2up1, candle2up2, candle2mid1, candle2mid2, // 47-52

                    candle3dn1, candle3dn2, candle3up1, candle3up2, candle3mid1, candle3mid2 // 53-58
                    

                    };

            return new FormulaPackage(ret, "");
        }

        /// <summary>
        /// The display name is the short label Bands rather than the class name.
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
}
