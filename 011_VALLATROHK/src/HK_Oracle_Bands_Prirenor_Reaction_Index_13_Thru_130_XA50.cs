/*
 * Marks bars where a 0-to-100 score crosses above 50. The score is built from ten lookbacks of 13
 * to 130 bars, each testing whether a range-and-volume-weighted close change is non-negative. Run
 * chains every series off the given data provider and returns only the crossing series. Band
 * levels and a 3-bar average of the score are also computed and styled along the way.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_13_Thru_130_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Prirenor_Reaction_Index_13_Thru_130_XA50() : base() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so the H, L, C and V series below, which come through the base class, read
			// from DP.
			base.DataProvider = DP;
			FormulaData Width          = 11      ; Width.Name          = "width";
			FormulaData Lowest         = 0       ; Lowest.Name         = "lowest";
			FormulaData Highest        = 110     ; Highest.Name        = "highest";
			// (110 - 0) / 11 gives a band step of 10, so the eleven bands sit at 100, 90, ..., 0.
			FormulaData BandWidth      =  (Highest - Lowest) / Width ; BandWidth.Name      = "BandWidth";
			FormulaData Band1          = Highest - BandWidth		 ; Band1.Name          = "band1";    Band1.SetAttrs("Width2,ColorBlack");
			FormulaData Band2          = Band1   - BandWidth		 ; Band2.Name          = "band2";    Band2.SetAttrs("Width2,ColorBlack");
			FormulaData Band3          = Band2   - BandWidth		 ; Band3.Name          = "band3";    Band3.SetAttrs("Width2,ColorBlack");
			FormulaData Band4          = Band3   - BandWidth		 ; Band4.Name          = "band4";    Band4.SetAttrs("Width2,ColorBlack");
			FormulaData Band5          = Band4   - BandWidth		 ; Band5.Name          = "band5";    Band5.SetAttrs("Width2,ColorBlack");
			FormulaData Band6          = Band5   - BandWidth		 ; Band6.Name          = "band6";    Band6.SetAttrs("Width2,ColorBlack");
			FormulaData Band7          = Band6   - BandWidth		 ; Band7.Name          = "band7";    Band7.SetAttrs("Width2,ColorBlack");
			FormulaData Band8          = Band7   - BandWidth		 ; Band8.Name          = "band8";    Band8.SetAttrs("Width2,ColorBlack");
			FormulaData Band9          = Band8   - BandWidth		 ; Band9.Name          = "band9";    Band9.SetAttrs("Width2,ColorBlack");
			FormulaData Band10         = Band9   - BandWidth		 ; Band10.Name         = "band10";   Band10.SetAttrs("Width2,ColorBlack");
			FormulaData Band11         = Band10  - BandWidth		 ; Band11.Name         = "band11";   Band11.SetAttrs("Width2,ColorBlack");
			// A flag is 1 when range over its N-bar EMA, divided by volume over its N-bar EMA,
			// times the N-bar close change is at least 0. With positive ratios this reduces to the
			// close not having fallen over N bars. N grows by 13 from 13 up to 130.
			FormulaData A5             = IF((((H - L) / EMA((H - L), 13) / (V / EMA(V, 13)) * (C - REF(C, 13))) >= 0), 1, 0) ; A5.Name             = "A5";
			FormulaData A10            = IF((((H - L) / EMA((H - L), 26) / (V / EMA(V, 26)) * (C - REF(C, 26))) >= 0), 1, 0) ; A10.Name            = "A10";
			FormulaData A15            = IF((((H - L) / EMA((H - L), 39) / (V / EMA(V, 39)) * (C - REF(C, 39))) >= 0), 1, 0) ; A15.Name            = "A15";
			FormulaData A20            = IF((((H - L) / EMA((H - L), 52) / (V / EMA(V, 52)) * (C - REF(C, 52))) >= 0), 1, 0) ; A20.Name            = "A20";
			FormulaData A25            = IF((((H - L) / EMA((H - L), 65) / (V / EMA(V, 65)) * (C - REF(C, 65))) >= 0), 1, 0) ; A25.Name            = "A25";
			FormulaData A30            = IF((((H - L) / EMA((H - L), 78) / (V / EMA(V, 78)) * (C - REF(C, 78))) >= 0), 1, 0) ; A30.Name            = "A30";
			FormulaData A35            = IF((((H - L) / EMA((H - L), 91) / (V / EMA(V, 91)) * (C - REF(C, 91))) >= 0), 1, 0) ; A35.Name            = "A35";
			FormulaData A40            = IF((((H - L) / EMA((H - L), 104) / (V / EMA(V, 104)) * (C - REF(C, 104))) >= 0), 1, 0) ; A40.Name            = "A40";
			FormulaData A45            = IF((((H - L) / EMA((H - L), 117) / (V / EMA(V, 117)) * (C - REF(C, 117))) >= 0), 1, 0) ; A45.Name            = "A45";
			FormulaData A50            = IF((((H - L) / EMA((H - L), 130) / (V / EMA(V, 130)) * (C - REF(C, 130))) >= 0), 1, 0) ; A50.Name            = "A50";
			// Counts the set flags and scales by 10, so TOTAL is one of 0, 10, ..., 100; for
			// example, four set flags give 40.
			FormulaData TOTAL          = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10   ; TOTAL.Name          = "Total";    TOTAL.SetAttrs("Width2,ColorBlack");
			// Simple 3-bar average of TOTAL; for example, 40, 50 and 60 give 50.
			FormulaData TotalA         = MA(TOTAL, 3); TotalA.Name         = "TotalA";   TotalA.SetAttrs("Width2,ColorRed");			
            // Fixed threshold of 50 means five of the ten flags. A bar where TOTAL goes from 40 to
            // 60 is marked.
            FormulaData Event = CROSSABOVE(TOTAL, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen"); 
    		// Only Event is returned to the host.
    		return new FormulaPackage(new FormulaData[] { Event }, "");
		} 
        /// <summary>
        /// Same display name as the returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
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
