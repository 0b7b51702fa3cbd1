/*
 * Builds a buy signal from six yes/no checks on indicator series and returns one Event series that
 * marks the first bar of each qualifying run. Run fetches five series by expression string through
 * FML and turns each into a comparison flag. It then adds the six flags and tests the sum against
 * 4. The constructor registers no parameters, so every threshold here is fixed inside Run.
 */
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Timers;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_WC_Buy_Welvalio_WC_Chart_Scan_Buy : FormulaBase
    {
        public HK_WC_Buy_Welvalio_WC_Chart_Scan_Buy()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // WC chart scan buy: Event
            // Variables BongoWkG = Bongo( )[BongoUp]#WEEK1, BongoDayG = Bongo( )[BongoUp], F13G = ForceIndex(13)[FI], F2G = ForceIndex(2)[FI], PctB = PercentB(20,2)[B], PctBG = PctB > 0.7, BW = BandWidth(20,2)[BandWidth], BWG = PctB > BW
            // BongoWGreen = BongoWkG > 0
            // BongoDGreen = BongoDayG > 0
            // F13Green = F13G > 0
            // F2Green = F2G > 0
            // PctB
            // PctBGreen = PctBG > 0
            // BW
            // BWGreen = BWG > 0
            // CondSum = BongoWGreen + BongoDGreen + F13Green + F2Green + PctBGreen + BWGreen
            // long = CondSum >= 4
            // Event = long = 1 AND NOT(REF(long, 1))
            FormulaData BongoWkG_ = FML(DP, "Bongo()[BongoUp]#WEEK1");
            FormulaData BongoWGreen_ = (BongoWkG_ > 0);
            BongoWGreen_.Name = "BongoWGreen";
            FormulaData BongoDayG_ = FML(DP, "Bongo()[BongoUp]");
            FormulaData BongoDGreen_ = (BongoDayG_ > 0);
            BongoDGreen_.Name = "BongoDGreen";
            FormulaData F13G_ = FML(DP, "ForceIndex(13)[FI]");
            FormulaData F13Green_ = (F13G_ > 0);
            F13Green_.Name = "F13Green";
            FormulaData F2G_ = FML(DP, "ForceIndex(2)[FI]");
            FormulaData F2Green_ = (F2G_ > 0);
            F2Green_.Name = "F2Green";
            FormulaData PctB_ = FML(DP, "PercentB(20,2)[B]");
            PctB_.Name = "PctB";
            FormulaData PctBG_ = (PctB_ > 0.7);
            PctBG_.Name = "PctBGreen";
            FormulaData BW_ = FML(DP, "BandWidth(20,2)[BandWidth]");
            BW_.Name = "BW";
            // Compares %B against the bandwidth series itself, not against a constant, and reuses
            // PctB_, so the PctBGreen and BWGreen flags both depend on the same %B fetch.
            FormulaData BWG_ = (PctB_ > BW_);
            BWG_.Name = "BWGreen";
            // The flags are added as numbers, so CondSum counts how many of the six checks hold,
            // from 0 to 6; for example, flags 1,1,0,1,1,0 give 4, which meets the threshold on the
            // next line.
            FormulaData CondSum_ = (((((BongoWGreen_ + BongoDGreen_) + F13Green_) + F2Green_) + PctBG_) + BWG_);
            CondSum_.Name = "CondSum";
            FormulaData long_ = (CondSum_ >= 4);
            long_.Name = "long";
            // Requires long on this bar and not on the previous one, so a run of qualifying bars
            // yields one signal: long 0,1,1,0,1 gives Event 0,1,0,0,1.
            FormulaData Event_ = ((long_ == 1) & NOT(REF(long_, 1)));
            Event_.Name = "Event";            
            return new FormulaPackage(new [] { Event_}, "");
        }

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
