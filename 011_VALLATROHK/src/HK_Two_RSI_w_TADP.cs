using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Grades trend from the 50- and 200-bar close averages, then marks bars long, short or neutral
    /// using the fast/slow RSI ratio.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Two_RSI_w_TADP : FormulaBase
    {

        public HK_Two_RSI_w_TADP() { }

        #region FormulaBaseimplementation


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must be set before any series such as OPEN or CLOSE is read, since they come from
            // this provider.
            this.DataProvider = DP;
            //VAR A := (OPEN + CLOSE) / 2, NAME=Price

            FormulaData A = (OPEN + CLOSE) / 2; A.Name = "Price";

            //RSIA := RSI(A, 3), NAME=RSIA
            FormulaData RSIA =RSI(A,3);RSIA.Name ="RSIA";
            //RSIE := RSI(A, 12), NAME=RSIE
            FormulaData RSIE = RSI(A, 12); RSIE.Name = "RSIE";

            //Diff1 := IF ( RSIA/RSIE > 1 , 1 ,0), NAME=Diff1
            FormulaData Diff1 = IF(RSIA / RSIE > 1, 1, 0); Diff1.Name = "Diff1";
            //ML1 := MA(CLOSE, 50 ), NAME=ML1
            FormulaData ML1 = MA(CLOSE, 50); ML1.Name = "ML1";
            //ML2 := MA(CLOSE, 200 ), NAME=ML2
            FormulaData ML2 = MA(CLOSE, 200); ML2.Name = "ML2";

            //RecP := IF ( ML1<ML2 AND close<ML2 and close>ML1 , 1, 0), NAME=RecP, ATTR=ColorLightGreen
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");

            //WarnP := IF ( ML1>ML2 AND close>ML2 AND close<ML1 , -1 , 0 ), NAME=WarnP, ATTR=ColorOrange
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");

            //AcumP := IF ( ML1<ML2 AND close>ML2 AND close>ML1 , 2, 0 ), NAME=AcumP, ATTR=ColorGreen
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");

            //DispP := IF ( ML1>ML2 AND close<ML2 AND close<ML1 , -2, 0), NAME=DispP, ATTR=ColorRed
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");

            //BullP := IF ( ML1>ML2 AND close>ML2 AND close>ML1 , 3, 0), NAME=BullP, ATTR=ColorDarkGreen
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");

            //BearP := IF ( ML1<ML2 AND close<ML2 AND close<ML1 , -3, 0), NAME=BearP, ATTR=ColorDarkRed
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");

            //Total := RecP + WarnP + AcumP + DispP + BullP + BearP, NAME=Total , ATTR="Width2,ColorBlack"
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");


            //B1 := BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 3), NAME=B1
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); B1.Name = "B1";



            //BitNot := Diff1 = 1 AND Total > 0, NAME=Lng, ATTR="width2,ColorCyan"
            FormulaData BitNot = (Diff1 == 1) & (Total > 0); BitNot.Name = "Lng"; BitNot.SetAttrs("width2,ColorCyan");
            //BitBear := Diff1 = 0 AND Total < 0, NAME=Sht,ATTR=" width2,ColorMagenta"
            FormulaData BitBear = (Diff1 == 0) & (Total < 0); BitBear.Name = "Sht"; BitBear.SetAttrs(" width2,ColorMagenta");

            //ZONE := BitNot = 0 AND BitBear = 0, NAME=Ntrl,ATTR = "width2,ColorGray"
            FormulaData ZONE = (BitNot == 0) & (BitBear == 0); ZONE.Name = "Ntrl"; ZONE.SetAttrs("width2,ColorGray");

            //fr1 := FILLRGN(BitNot=1,0.5**,-0.5**), ATTR="ExtendLR,Brush#FF00FFFF"
            FormulaData fr1 = FILLRGN(BitNot == 1, 0.5, -0.5); fr1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fr2 = FILLRGN(BitBear == 1, 0.5, -0.5); fr2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData fr3 = FILLRGN(ZONE == 1, 0.5, -0.5); fr3.SetAttrs("ExtendLR,Brush#FFA9A9A9");
            // Each zone fill spans from 0.5 up to its own grade (1, 2, 3), so higher grades draw
            // taller bands.
            FormulaData PlotUp1 = FILLRGN(RecP, 0.5, 1); PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
            FormulaData PlotUp2 = FILLRGN(AcumP, 0.5, 2); PlotUp2.Name = "PlotUp2"; PlotUp2.SetAttrs("ExtendLR,Brush#8000FF00");
            FormulaData PlotUp3 = FILLRGN(BullP, 0.5, 3); PlotUp3.Name = "PlotUp3"; PlotUp3.SetAttrs("ExtendLR,Brush#80008000");
            // Down fills mirror the up ones, running from -0.5 to the negative grade (-1, -2, -3).
            FormulaData PlotDn1 = FILLRGN(WarnP, -1, -0.5); PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
            FormulaData PlotDn2 = FILLRGN(DispP, -2, -0.5); PlotDn2.Name = "PlotDn2"; PlotDn2.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData PlotDn3 = FILLRGN(BearP, -3, -0.5); PlotDn3.Name = "PlotDn3"; PlotDn3.SetAttrs("ExtendLR,Brush#808B008B");
            
            // Only Total and the fills are plotted; the RSI lines, averages, B1 and the
            // Lng/Sht/Ntrl flags feed these but are not returned.
            return new FormulaPackage(new FormulaData[] { Total, fr1, fr2, fr3, PlotUp1, PlotUp2, PlotUp3, PlotDn1, PlotDn2, PlotDn3 }, "");
        }


        /// <summary>
        /// This display name is shared with HK_Ult_Osc_System.
        /// </summary>
        public override string LongName { get { return "System"; } }

        public override string Description { get { return ""; } }
        #endregion
    }
}
