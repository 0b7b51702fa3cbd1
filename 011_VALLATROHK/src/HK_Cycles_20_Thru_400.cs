/*
 * Builds an oscillator named OSTa from twenty lookback windows of 20 to 400 bars, in steps of 20,
 * and returns it with derived series for charting. Run sets the data provider first, then works in
 * stages. Each window gets a smoothed range ratio P, and each P is rescaled over its own window
 * into A. The twenty A series are merged into one weighted value, from which the code builds trend
 * segments, shaded regions, a band around a 34-bar center and five levels from the previous 233
 * bars.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Cycles_20_Thru_400 : FormulaBase {

        /// <summary>
        /// Only the series in the returned package are output; P, A, the Con flags, MaxX, MinX,
        /// dist, hf, cfh, cfl and lf exist only as inputs to them.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            this.DataProvider = DP;
            // Window n equals 20 times (index plus 1). The IF divides by 1 instead of the range
            // whenever HHV is not above LLV, so a flat window does not divide by zero.
            FormulaData P0  = EMA((C-LLV(L,20))/IF(HHV(H,20)>LLV(L,20),HHV(H,20)-LLV(L,20),(FormulaData)1),3) ; P0.Name = "P0" ;
            FormulaData P1  = EMA((C-LLV(L,40))/IF(HHV(H,40)>LLV(L,40),HHV(H,40)-LLV(L,40),(FormulaData)1),3) ; P1.Name = "P1" ;
            FormulaData P2  = EMA((C-LLV(L,60))/IF(HHV(H,60)>LLV(L,60),HHV(H,60)-LLV(L,60),(FormulaData)1),3) ; P2.Name = "P2" ;
            FormulaData P3  = EMA((C-LLV(L,80))/IF(HHV(H,80)>LLV(L,80),HHV(H,80)-LLV(L,80),(FormulaData)1),3) ; P3.Name = "P3" ;
            FormulaData P4  = EMA((C-LLV(L,100))/IF(HHV(H,100)>LLV(L,100),HHV(H,100)-LLV(L,100),(FormulaData)1),3) ; P4.Name = "P4" ;
            FormulaData P5  = EMA((C-LLV(L,120))/IF(HHV(H,120)>LLV(L,120),HHV(H,120)-LLV(L,120),(FormulaData)1),3) ; P5.Name = "P5" ;
            FormulaData P6  = EMA((C-LLV(L,140))/IF(HHV(H,140)>LLV(L,140),HHV(H,140)-LLV(L,140),(FormulaData)1),3) ; P6.Name = "P6" ;
            FormulaData P7  = EMA((C-LLV(L,160))/IF(HHV(H,160)>LLV(L,160),HHV(H,160)-LLV(L,160),(FormulaData)1),3) ; P7.Name = "P7" ;
            FormulaData P8  = EMA((C-LLV(L,180))/IF(HHV(H,180)>LLV(L,180),HHV(H,180)-LLV(L,180),(FormulaData)1),3) ; P8.Name = "P8" ;
            FormulaData P9  = EMA((C-LLV(L,200))/IF(HHV(H,200)>LLV(L,200),HHV(H,200)-LLV(L,200),(FormulaData)1),3) ; P9.Name = "P9" ;
            FormulaData P10  = EMA((C-LLV(L,220))/IF(HHV(H,220)>LLV(L,220),HHV(H,220)-LLV(L,220),(FormulaData)1),3) ; P10.Name = "P10" ;
            FormulaData P11  = EMA((C-LLV(L,240))/IF(HHV(H,240)>LLV(L,240),HHV(H,240)-LLV(L,240),(FormulaData)1),3) ; P11.Name = "P11" ;
            FormulaData P12  = EMA((C-LLV(L,260))/IF(HHV(H,260)>LLV(L,260),HHV(H,260)-LLV(L,260),(FormulaData)1),3) ; P12.Name = "P12" ;
            FormulaData P13  = EMA((C-LLV(L,280))/IF(HHV(H,280)>LLV(L,280),HHV(H,280)-LLV(L,280),(FormulaData)1),3) ; P13.Name = "P13" ;
            FormulaData P14  = EMA((C-LLV(L,300))/IF(HHV(H,300)>LLV(L,300),HHV(H,300)-LLV(L,300),(FormulaData)1),3) ; P14.Name = "P14" ; 
            FormulaData P15  = EMA((C-LLV(L,320))/IF(HHV(H,320)>LLV(L,320),HHV(H,320)-LLV(L,320),(FormulaData)1),3) ; P15.Name = "P15" ; 
            FormulaData P16  = EMA((C-LLV(L,340))/IF(HHV(H,340)>LLV(L,340),HHV(H,340)-LLV(L,340),(FormulaData)1),3) ; P16.Name = "P16" ;
            FormulaData P17  = EMA((C-LLV(L,360))/IF(HHV(H,360)>LLV(L,360),HHV(H,360)-LLV(L,360),(FormulaData)1),3) ; P17.Name = "P17" ;
            FormulaData P18  = EMA((C-LLV(L,380))/IF(HHV(H,380)>LLV(L,380),HHV(H,380)-LLV(L,380),(FormulaData)1),3) ; P18.Name = "P18" ;
            FormulaData P19  = EMA((C-LLV(L,400))/IF(HHV(H,400)>LLV(L,400),HHV(H,400)-LLV(L,400),(FormulaData)1),3) ; P19.Name = "P19" ;
            // Each A rescales its P against LLV and HHV of that same P over the same window length
            // used to build it, then smooths with EMA over 3.
            FormulaData A0  = EMA((P0-LLV(P0,20))/(HHV(P0,20)-LLV(P0,20)),3) ; A0.Name = "A0" ;
            FormulaData A1  = EMA((P1-LLV(P1,40))/(HHV(P1,40)-LLV(P1,40)),3) ; A1.Name = "A1" ;
            FormulaData A2  = EMA((P2-LLV(P2,60))/(HHV(P2,60)-LLV(P2,60)),3) ; A2.Name = "A2" ;
            FormulaData A3  = EMA((P3-LLV(P3,80))/(HHV(P3,80)-LLV(P3,80)),3) ; A3.Name = "A3" ;
            FormulaData A4  = EMA((P4-LLV(P4,100))/(HHV(P4,100)-LLV(P4,100)),3) ; A4.Name = "A4" ;
            FormulaData A5  = EMA((P5-LLV(P5,120))/(HHV(P5,120)-LLV(P5,120)),3) ; A5.Name = "A5" ;
            FormulaData A6  = EMA((P6-LLV(P6,140))/(HHV(P6,140)-LLV(P6,140)),3) ; A6.Name = "A6" ;
            FormulaData A7  = EMA((P7-LLV(P7,160))/(HHV(P7,160)-LLV(P7,160)),3) ; A7.Name = "A7" ;
            FormulaData A8  = EMA((P8-LLV(P8,180))/(HHV(P8,180)-LLV(P8,180)),3) ; A8.Name = "A8" ;
            FormulaData A9  = EMA((P9-LLV(P9,200))/(HHV(P9,200)-LLV(P9,200)),3) ; A9.Name = "A9" ;
            FormulaData A10  = EMA((P10-LLV(P10,220))/(HHV(P10,220)-LLV(P10,220)),3) ; A10.Name = "A10" ;
            FormulaData A11  = EMA((P11-LLV(P11,240))/(HHV(P11,240)-LLV(P11,240)),3) ; A11.Name = "A11" ;
            FormulaData A12  = EMA((P12-LLV(P12,260))/(HHV(P12,260)-LLV(P12,260)),3) ; A12.Name = "A12" ;
            FormulaData A13  = EMA((P13-LLV(P13,280))/(HHV(P13,280)-LLV(P13,280)),3) ; A13.Name = "A13" ;
            FormulaData A14  = EMA((P14-LLV(P14,300))/(HHV(P14,300)-LLV(P14,300)),3) ; A14.Name = "A14" ;
            FormulaData A15  = EMA((P15-LLV(P15,320))/(HHV(P15,320)-LLV(P15,320)),3) ; A15.Name = "A15" ;
            FormulaData A16  = EMA((P16-LLV(P16,340))/(HHV(P16,340)-LLV(P16,340)),3) ; A16.Name = "A16" ;
            FormulaData A17  = EMA((P17-LLV(P17,360))/(HHV(P17,360)-LLV(P17,360)),3) ; A17.Name = "A17" ;
            FormulaData A18  = EMA((P18-LLV(P18,380))/(HHV(P18,380)-LLV(P18,380)),3) ; A18.Name = "A18" ;
            FormulaData A19  = EMA((P19-LLV(P19,400))/(HHV(P19,400)-LLV(P19,400)),3) ; A19.Name = "A19" ;
            
            // Weight k+1 goes on A_k, so longer windows count more. Weights 1 through 20 sum to
            // 210, so dividing by 210 gives a weighted average, which two MA passes of 2 smooth
            // and 100 scales.
            FormulaData OSTa = MA(MA((A0+A1*2+A2*3+A3*4+A4*5+A5*6+A6*7+A7*8+A8*9+A9*10+A10*11+A11*12+A12*13+A13*14+A14*15+A15*16+A16*17+A17*18+A18*19+A19*20)/210,2),2)*100 ; OSTa.Name = "OSTa" ; OSTa.SetAttrs ("Width2,ColorBlue");
            FormulaData OAvga  = MA(OSTa,2) ; OAvga.Name = "OAvga" ; OAvga.SetAttrs ("Width2,ColorRed");
            // The 50 level splits each bar into Con1a or Con2a, and the comparison with the
            // previous bar gives Con3a or Con4a. A bar where OSTa equals its previous value meets
            // neither Con3a nor Con4a.
            FormulaData Con1a  = OSTa >= 50 ; Con1a.Name = "Con1a";
            FormulaData Con2a  = OSTa < 50 ; Con2a.Name = "Con2a" ;
            FormulaData Con3a  = OSTa > REF(OSTa,1) ; Con3a.Name = "Con3a" ;
            FormulaData Con4a  = OSTa < REF(OSTa,1) ; Con4a.Name = "Con4a" ;
            FormulaData MaxX   = MAX (OSTa,OAvga) ; MaxX.Name = "MaxX" ;
            FormulaData MinX   = MIN (OSTa,OAvga) ; MinX.Name = "MinX" ;
            // At most one of these four series has a value on a bar, because each pairs one side
            // of 50 with one direction; the rest are NaN. Bull cases take the lower of OSTa and
            // OAvga, bear cases the higher.
            FormulaData BullRisea  = IF(Con1a & Con3a,MinX,double.NaN) ; BullRisea.Name = "BullRisea" ; BullRisea.SetAttrs("partline");
            FormulaData BullFalla  = IF(Con1a & Con4a,MinX,double.NaN) ; BullFalla.Name = "BullFalla" ; BullFalla.SetAttrs("partline");
            FormulaData BearFalla  = IF(Con2a & Con4a,MaxX,double.NaN) ; BearFalla.Name = "BearFalla" ; BearFalla.SetAttrs("partline");
            FormulaData BearRisea  = IF(Con2a & Con3a,MaxX,double.NaN) ; BearRisea.Name = "BearRisea" ; BearRisea.SetAttrs("partline");
            // Each fill spans its segment series and the constant 50 under condition 1, so only
            // bars where that segment is not NaN get shaded.
            FormulaData FILL0  = FILLRGN (1,BullRisea,50) ; FILL0.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData FILL1  = FILLRGN (1,BullFalla,50) ; FILL1.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData FILL2  = FILLRGN (1,BearRisea,50) ; FILL2.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData FILL3  = FILLRGN (1,BearFalla,50) ; FILL3.SetAttrs("ExtendLR,Brush#60FF0000");
            // These two fills are complementary: the first covers bars where OSTa is above OAvga,
            // the second bars where it is below. Equal bars get neither.
            FormulaData FILL4  = FILLRGN (OSTa > OAvga,OSTa,OAvga) ; FILL4.SetAttrs("Brush#FF0000FF");
            FormulaData FILL5  = FILLRGN (OSTa < OAvga,OSTa,OAvga) ; FILL5.SetAttrs("Brush#FFFF0000");
            // UZ and LZ share the same center, MA over 34, and both sit 1.3185 times STD over 34
            // from it, so the band is symmetric.
            FormulaData UZ  = MA(OSTa,34)+1.3185*STD(OSTa,34) ; UZ.Name = "UZ" ; UZ.SetAttrs ("width2,ColorViolet");
            FormulaData LZ  = MA(OSTa,34)-1.3185*STD(OSTa,34) ; LZ.Name = "LZ" ; LZ.SetAttrs ("width2,ColorViolet");
            // NF and F are fixed series at 95 and 5.
            FormulaData NF  = 95 ; NF.Name = "NF" ; NF.SetAttrs("width2,ColorBlack");
            FormulaData F  = 5 ; F.Name = "F" ; F.SetAttrs("width2,ColorBlack");
            // REF by 1 leaves the current bar out of the 233-bar high and low. A new extreme
            // therefore only moves hl or ll on the following bar.
            FormulaData hl  = HHV(REF(OSTa,1),233) ; hl.Name = "hl" ; hl.SetAttrs ("Width2,ColorBlue");
            FormulaData ll  = LLV(REF(OSTa,1),233) ; ll.Name = "ll" ; ll.SetAttrs ("Width2,ColorBlue");
            FormulaData dist  = hl-ll ; dist.Name = "dist" ;
            // The ratios pair up as 0.236 with 0.764 and 0.382 with 0.618, so lf lies as far above
            // ll as hf lies below hl. For example, with hl 80 and ll 20, dist is 60 and the levels
            // come out at 65.84, 57.08, 50, 42.92 and 34.16.
            FormulaData hf  = hl-dist*0.236 ; hf.Name = "hf" ;
            FormulaData cfh  = hl-dist*0.382 ; cfh.Name = "cfh" ;
            FormulaData Mid  = hl-dist*0.5 ; Mid.Name = "Mid" ; Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl  = hl-dist*0.618 ; cfl.Name = "cfl" ;
            FormulaData lf  = hl-dist*0.764 ; lf.Name = "lf" ;
            // DBJ and DBJ3 shade the outer bands next to hl and ll and share one brush. DBJ2
            // shades the middle band between cfh and cfl.
            FormulaData DBJ  = FILLRGN(1, hl, hf); DBJ.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData DBJ2  = FILLRGN(1, cfh, cfl); DBJ2.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData DBJ3  = FILLRGN(1, ll, lf); DBJ3.SetAttrs("ExtendLR,Brush#30FFA500");
            // These series are passed false through SETTEXTVISIBLE, as are hl, ll, Mid, UZ and LZ
            // below; all of them still appear in the returned package.
            SETTEXTVISIBLE(NF,false); SETTEXTVISIBLE(F,false); 
            
            SETTEXTVISIBLE(hl,false); SETTEXTVISIBLE(ll,false); SETTEXTVISIBLE(Mid,false);
            SETTEXTVISIBLE(UZ,false); SETTEXTVISIBLE(LZ,false);
            // The package holds 22 series in this order, together with an empty string.
            return new FormulaPackage(new FormulaData[] { OSTa, OAvga, BullRisea, BullFalla, BearFalla, BearRisea, FILL0,FILL1,FILL2,FILL3,FILL4,FILL5, UZ,LZ, NF, F, hl,ll, Mid, DBJ, DBJ2, DBJ3},"");
        }

        /// <summary>
        /// LongName returns "Osc" and Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
