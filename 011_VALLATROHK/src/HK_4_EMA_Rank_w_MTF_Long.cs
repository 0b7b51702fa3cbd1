/*
 * Scores the ordering of four shorter and four longer EMAs of each bar's open/close midpoint,
 * weights the longer set's score by ten, and emits one Event series where the combined score
 * crosses the longer set's score. The constructor registers the eight period parameters N1–N8. Run
 * first binds the data provider, then builds every series from the price upward, and returns only
 * Event.
 */
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_Long : JalveVel.Edge.Scripting.FormulaBase        
    {               
        /// <summary>
        /// N1–N4 set the lengths of D1–D4 and N5–N8 set W1–W4. The scoring treats index 1 as the
        /// first position in each ordering, so with the ascending defaults a top score means each
        /// shorter-period EMA sits above the next longer one.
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
        /// Registers N1–N8 by name with string values. The initial periods are 3, 6, 9, 12 for the
        /// D series and 15, 30, 45, 60 for the W series.
        /// </summary>
        public HK_4_EMA_Rank_w_MTF_Long()
        {
            //To add initial values for properties which are not derived from AIQ's builtin classes
            
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "6", "0", "100", "");
            AddParam("N3", "9", "0", "100", "");
            AddParam("N4", "12", "0", "100", "");
            AddParam("N5", "15", "0", "100", "");
            AddParam("N6", "30", "0", "100", "");
            AddParam("N7", "45", "0", "100", "");
            AddParam("N8", "60", "0", "100", "");
            

        }
        
        public override Scripting.FormulaPackage Run(Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before O, C and the EMA calls below are used.
            this.DataProvider = DP;

            // The midpoint of the bar's open and close is the input to all eight EMAs, e.g. O=10,
            // C=12 gives Price 11.
            Scripting.FormulaData Price = (O+C)/2;
            Price.Name = "Price";

            Scripting.FormulaData D1 = EMA(Price,N1);
            D1.Name = "D1";
            Scripting.FormulaData D2 = EMA(Price,N2);
            D2.Name = "D2";
            Scripting.FormulaData D3 = EMA(Price,N3);
            D3.Name = "D3";
            Scripting.FormulaData D4 = EMA(Price,N4);
            D4.Name = "D4";

            Scripting.FormulaData W1 = EMA(Price,N5);
            W1.Name = "W1";
            Scripting.FormulaData W2 = EMA(Price,N6);
            W2.Name = "W2";
            Scripting.FormulaData W3 = EMA(Price,N7);
            W3.Name = "W3";
            Scripting.FormulaData W4 = EMA(Price,N8);
            W4.Name = "W4";

            // Each IF tests one strict ordering of D1–D4, largest first. The orderings are all
            // distinct, so at most one term is nonzero on a bar. That covers 22 of the 24
            // orderings. D2>D4>D1>D3, D3>D1>D4>D2 and any tie between EMAs score 0. Reversing an
            // ordering negates its score, e.g. D1>D2>D4>D3 is +4 and D3>D4>D2>D1 is -4.
            Scripting.FormulaData DP5 = IF(D1>D2 & D2>D3 & D3>D4,5,0);
            DP5.Name = "DP5";
            Scripting.FormulaData DP4C1 = IF(D1>D2 & D2>D4 & D4>D3,4,0);
            DP4C1.Name = "DP4C1";
            Scripting.FormulaData DP4C2 = IF(D1>D3 & D3>D2 & D2>D4,4,0);
            DP4C2.Name = "DP4C2";
            Scripting.FormulaData DP4C3 = IF(D2>D1 & D1>D3 & D3>D4,4,0);
            DP4C3.Name = "DP4C3";
            // Only one of the three cases can hold, so this sum is either 4 or 0.
            Scripting.FormulaData DP4 = DP4C1+DP4C2+DP4C3;
            DP4.Name = "DP4";
            Scripting.FormulaData DP3 = IF(D2>D1 & D1>D4 & D4>D3,3,0);
            DP3.Name = "DP3";
            Scripting.FormulaData DP2C1 = IF(D1>D3 & D3>D4 & D4>D2,2,0);
            DP2C1.Name = "DP2C1";
            Scripting.FormulaData DP2C2 = IF(D1>D4 & D4>D2 & D2>D3,2,0);
            DP2C2.Name = "DP2C2";
            Scripting.FormulaData DP2C3 = IF(D2>D3 & D3>D1 & D1>D4,2,0);
            DP2C3.Name = "DP2C3";
            Scripting.FormulaData DP2C4 = IF(D3>D1 & D1>D2 & D2>D4,2,0);
            DP2C4.Name = "DP2C4";
            // The four cases are mutually exclusive, so DP2 is 2 or 0.
            Scripting.FormulaData DP2 = DP2C1+DP2C2+DP2C3+DP2C4;
            DP2.Name = "DP2";
            Scripting.FormulaData DP1C1 = IF(D1>D4 & D4>D3 & D3>D2,1,0);
            DP1C1.Name = "DP1C1";
            Scripting.FormulaData DP1C2 = IF(D3>D2 & D2>D1 & D1>D4,1,0);
            DP1C2.Name = "DP1C2";
            Scripting.FormulaData DP1 = DP1C1+DP1C2;
            DP1.Name = "DP1";
            // The negative side mirrors the positive side: each DM ordering is the reverse of the
            // DP ordering with the same magnitude.
            Scripting.FormulaData DM5 = IF(D4>D3 & D3>D2 & D2>D1,-5,0);
            DM5.Name = "DM5";
            Scripting.FormulaData DM4C1 = IF(D3>D4 & D4>D2 & D2>D1,-4,0);
            DM4C1.Name = "DM4C1";
            Scripting.FormulaData DM4C2 = IF(D4>D2 & D2>D3 & D3>D1,-4,0);
            DM4C2.Name = "DM4C2";
            Scripting.FormulaData DM4C3 = IF(D4>D3 & D3>D1 & D1>D2,-4,0);
            DM4C3.Name = "DM4C3";
            Scripting.FormulaData DM4 = DM4C1+DM4C2+DM4C3;
            DM4.Name = "DM4";
            Scripting.FormulaData DM3 = IF(D3>D4 & D4>D1 & D1>D2,-3,0);
            DM3.Name = "DM3";
            Scripting.FormulaData DM2C1 = IF(D2>D4 & D4>D3 & D3>D1,-2,0);
            DM2C1.Name = "DM2C1";
            Scripting.FormulaData DM2C2 = IF(D3>D2 & D2>D4 & D4>D1,-2,0);
            DM2C2.Name = "DM2C2";
            Scripting.FormulaData DM2C3 = IF(D4>D1 & D1>D3 & D3>D2,-2,0);
            DM2C3.Name = "DM2C3";
            Scripting.FormulaData DM2C4 = IF(D4>D2 & D2>D1 & D1>D3,-2,0);
            DM2C4.Name = "DM2C4";
            Scripting.FormulaData DM2 = DM2C1+DM2C2+DM2C3+DM2C4;
            DM2.Name = "DM2";
            Scripting.FormulaData DM1C1 = IF(D2>D3 & D3>D4 & D4>D1,-1,0);
            DM1C1.Name = "DM1C1";
            Scripting.FormulaData DM1C2 = IF(D4>D1 & D1>D2 & D2>D3,-1,0);
            DM1C2.Name = "DM1C2";
            Scripting.FormulaData DM1 = DM1C1+DM1C2;
            DM1.Name = "DM1";

            // Because at most one pattern matches, DRank is a single value in -5..5 rather than an
            // accumulation.
            Scripting.FormulaData DRank = DP5+DP4+DP3+DP2+DP1+DM5+DM4+DM3+DM2+DM1;
            DRank.Name = "DRank";

            // This is the same ordering table applied to W1–W4, with every score multiplied by
            // ten. WRank is therefore a multiple of 10 in -50..50, and any nonzero W score
            // outweighs any D score in TRank.
            Scripting.FormulaData WP5 = IF(W1>W2 & W2>W3 & W3>W4,50,0);
            WP5.Name = "WP5";
            Scripting.FormulaData WP4C1 = IF(W1>W2 & W2>W4 & W4>W3,40,0);
            WP4C1.Name = "WP4C1";
            Scripting.FormulaData WP4C2 = IF(W1>W3 & W3>W2 & W2>W4,40,0);
            WP4C2.Name = "WP4C2";
            Scripting.FormulaData WP4C3 = IF(W2>W1 & W1>W3 & W3>W4,40,0);
            WP4C3.Name = "WP4C3";
            Scripting.FormulaData WP4 = WP4C1+WP4C2+WP4C3;
            WP4.Name = "WP4";
            Scripting.FormulaData WP3 = IF(W2>W1 & W1>W4 & W4>W3,30,0);
            WP3.Name = "WP3";
            Scripting.FormulaData WP2C1 = IF(W1>W3 & W3>W4 & W4>W2,20,0);
            WP2C1.Name = "WP2C1";
            Scripting.FormulaData WP2C2 = IF(W1>W4 & W4>W2 & W2>W3,20,0);
            WP2C2.Name = "WP2C2";
            Scripting.FormulaData WP2C3 = IF(W2>W3 & W3>W1 & W1>W4,20,0);
            WP2C3.Name = "WP2C3";
            Scripting.FormulaData WP2C4 = IF(W3>W1 & W1>W2 & W2>W4,20,0);
            WP2C4.Name = "WP2C4";
            Scripting.FormulaData WP2 = WP2C1+WP2C2+WP2C3+WP2C4;
            WP2.Name = "WP2";
            Scripting.FormulaData WP1C1 = IF(W1>W4 & W4>W3 & W3>W2,10,0);
            WP1C1.Name = "WP1C1";
            Scripting.FormulaData WP1C2 = IF(W3>W2 & W2>W1 & W1>W4,10,0);
            WP1C2.Name = "WP1C2";
            Scripting.FormulaData WP1 = WP1C1+WP1C2;
            WP1.Name = "WP1";
            Scripting.FormulaData WM5 = IF(W4>W3 & W3>W2 & W2>W1,-50,0);
            WM5.Name = "WM5";
            Scripting.FormulaData WM4C1 = IF(W3>W4 & W4>W2 & W2>W1,-40,0);
            WM4C1.Name = "WM4C1";
            Scripting.FormulaData WM4C2 = IF(W4>W2 & W2>W3 & W3>W1,-40,0);
            WM4C2.Name = "WM4C2";
            Scripting.FormulaData WM4C3 = IF(W4>W3 & W3>W1 & W1>W2,-40,0);
            WM4C3.Name = "WM4C3";
            Scripting.FormulaData WM4 = WM4C1+WM4C2+WM4C3;
            WM4.Name = "WM4";
            Scripting.FormulaData WM3 = IF(W3>W4 & W4>W1 & W1>W2,-30,0);
            WM3.Name = "WM3";
            Scripting.FormulaData WM2C1 = IF(W2>W4 & W4>W3 & W3>W1,-20,0);
            WM2C1.Name = "WM2C1";
            Scripting.FormulaData WM2C2 = IF(W3>W2 & W2>W4 & W4>W1,-20,0);
            WM2C2.Name = "WM2C2";
            Scripting.FormulaData WM2C3 = IF(W4>W1 & W1>W3 & W3>W2,-20,0);
            WM2C3.Name = "WM2C3";
            Scripting.FormulaData WM2C4 = IF(W4>W2 & W2>W1 & W1>W3,-20,0);
            WM2C4.Name = "WM2C4";
            Scripting.FormulaData WM2 = WM2C1+WM2C2+WM2C3+WM2C4;
            WM2.Name = "WM2";
            Scripting.FormulaData WM1C1 = IF(W2>W3 & W3>W4 & W4>W1,-10,0);
            WM1C1.Name = "WM1C1";
            Scripting.FormulaData WM1C2 = IF(W4>W1 & W1>W2 & W2>W3,-10,0);
            WM1C2.Name = "WM1C2";
            Scripting.FormulaData WM1 = WM1C1+WM1C2;
            WM1.Name = "WM1";

            // For example, W1>W3>W2>W4 gives WRank 40, and W4>W3>W2>W1 gives -50.
            Scripting.FormulaData WRank = WP5+WP4+WP3+WP2+WP1+WM5+WM4+WM3+WM2+WM1;
            WRank.Name = "WRank";


            // The combined score lies in -55..55, e.g. DRank 3 plus WRank -20 gives TRank -17.
            Scripting.FormulaData TRank = DRank+WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");
            // TRank minus WRank equals DRank, so TRank is above WRank exactly when DRank is
            // positive. The cross is therefore driven by DRank moving above zero, while WRank
            // shifts both lines together. With DRank 0 and then 3, TRank moves from equal to WRank
            // to above it.
            Scripting.FormulaData Event = CROSSABOVE(TRank,WRank);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            // Event is the only series packaged. Every other series is an intermediate step toward
            // it.
            return new Scripting.FormulaPackage(new Scripting.FormulaData[]{Event},"");
        }
 
        /// <summary>
        /// This is the same text as the Name given to the single output series.
        /// </summary>
        public override string LongName { get { return "Event";} }                 
        public override string Description { get { return "";} }  
    } 
}
