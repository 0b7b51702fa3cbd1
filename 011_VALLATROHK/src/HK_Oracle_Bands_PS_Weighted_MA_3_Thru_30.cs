using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Weighted_MA_3_Thru_30():base()
		{}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider= DP;
			FormulaData ll=(WEIGHTEDMA(C,3)>REF(WEIGHTEDMA(C,3),1));
			ll.Name="A5";
			FormulaData mm=(WEIGHTEDMA(C,3)<REF(WEIGHTEDMA(C,3),1));
			mm.Name="B5";
			// Long5 is 1 when the last rise of the 3-period average is more recent than its last
			// fall. A flat bar sets neither A5 nor B5, so the previous direction carries over.
			// When both counts are equal, Long5 and Short5 are both 0.
			FormulaData n=(BARSSINCE(ll)<BARSSINCE(mm));
			n.Name="Long5";
			n.SetAttrs("ColorGreen");
			FormulaData nn=(BARSSINCE(ll)>BARSSINCE(mm));
			nn.Name="Short5";
			nn.SetAttrs("ColorRed");
			FormulaData oo=(WEIGHTEDMA(C,6)>REF(WEIGHTEDMA(C,6),1));
			oo.Name="A10";
			FormulaData pp=(WEIGHTEDMA(C,6)<REF(WEIGHTEDMA(C,6),1));
			pp.Name="B10";
			FormulaData o=(BARSSINCE(oo)<BARSSINCE(pp));
			o.Name="Long10";
			o.SetAttrs("ColorGreen");
			FormulaData oo2=(BARSSINCE(oo)>BARSSINCE(pp));
			oo2.Name="Short10";
			oo2.SetAttrs("ColorRed");
			FormulaData qq=(WEIGHTEDMA(C,9)>REF(WEIGHTEDMA(C,9),1));
			qq.Name="A15";
			FormulaData rr=(WEIGHTEDMA(C,9)<REF(WEIGHTEDMA(C,9),1));
			rr.Name="B15";
			FormulaData p=(BARSSINCE(qq)<BARSSINCE(rr));
			p.Name="Long15";
			p.SetAttrs("ColorGreen");
			FormulaData qq2=(BARSSINCE(qq)>BARSSINCE(rr));
			qq2.Name="Short15";
			qq2.SetAttrs("ColorRed");
			FormulaData ss=(WEIGHTEDMA(C,12)>REF(WEIGHTEDMA(C,12),1));
			ss.Name="A20";
			FormulaData tt=(WEIGHTEDMA(C,12)<REF(WEIGHTEDMA(C,12),1));
			tt.Name="B20";
			FormulaData q=(BARSSINCE(ss)<BARSSINCE(tt));
			q.Name="Long20";
			q.SetAttrs("ColorGreen");
			FormulaData ss2=(BARSSINCE(ss)>BARSSINCE(tt));
			ss2.Name="Short20";
			ss2.SetAttrs("ColorRed");
			FormulaData uu=(WEIGHTEDMA(C,15)>REF(WEIGHTEDMA(C,15),1));
			uu.Name="A25";
			FormulaData vv=(WEIGHTEDMA(C,15)<REF(WEIGHTEDMA(C,15),1));
			vv.Name="B25";
			FormulaData r=(BARSSINCE(uu)<BARSSINCE(vv));
			r.Name="Long25";
			r.SetAttrs("ColorGreen");
			FormulaData uu2=(BARSSINCE(uu)>BARSSINCE(vv));
			uu2.Name="Short25";
			uu2.SetAttrs("ColorRed");
			FormulaData ww=(WEIGHTEDMA(C,18)>REF(WEIGHTEDMA(C,18),1));
			ww.Name="A30";
			FormulaData xx=(WEIGHTEDMA(C,18)<REF(WEIGHTEDMA(C,18),1));
			xx.Name="B30";
			FormulaData s=(BARSSINCE(ww)<BARSSINCE(xx));
			s.Name="Long30";
			s.SetAttrs("ColorGreen");
			FormulaData ww2=(BARSSINCE(ww)>BARSSINCE(xx));
			ww2.Name="Short30";
			ww2.SetAttrs("ColorRed");
			FormulaData yy=(WEIGHTEDMA(C,21)>REF(WEIGHTEDMA(C,21),1));
			yy.Name="A35";
			FormulaData zz=(WEIGHTEDMA(C,21)<REF(WEIGHTEDMA(C,21),1));
			zz.Name="B35";
			FormulaData t=(BARSSINCE(yy)<BARSSINCE(zz));
			t.Name="Long35";
			t.SetAttrs("ColorGreen");
			FormulaData yy2=(BARSSINCE(yy)>BARSSINCE(zz));
			yy2.Name="Short35";
			yy2.SetAttrs("ColorRed");
			FormulaData a1=(WEIGHTEDMA(C,24)>REF(WEIGHTEDMA(C,24),1));
			a1.Name="A40";
			FormulaData b1=(WEIGHTEDMA(C,24)<REF(WEIGHTEDMA(C,24),1));
			b1.Name="B40";
			FormulaData u=(BARSSINCE(a1)<BARSSINCE(b1));
			u.Name="Long40";
			u.SetAttrs("ColorGreen");
			FormulaData a12=(BARSSINCE(a1)>BARSSINCE(b1));
			a12.Name="Short40";
			a12.SetAttrs("ColorRed");
			FormulaData c1=(WEIGHTEDMA(C,27)>REF(WEIGHTEDMA(C,27),1));
			c1.Name="A45";
			FormulaData d1=(WEIGHTEDMA(C,27)<REF(WEIGHTEDMA(C,27),1));
			d1.Name="B45";
			FormulaData v=(BARSSINCE(c1)<BARSSINCE(d1));
			v.Name="Long45";
			v.SetAttrs("ColorGreen");
			FormulaData c12=(BARSSINCE(c1)>BARSSINCE(d1));
			c12.Name="Short45";
			c12.SetAttrs("ColorRed");
			FormulaData e1=(WEIGHTEDMA(C,30)>REF(WEIGHTEDMA(C,30),1));
			e1.Name="A50";
			FormulaData f1=(WEIGHTEDMA(C,30)<REF(WEIGHTEDMA(C,30),1));
			f1.Name="B50";
			FormulaData w=(BARSSINCE(e1)<BARSSINCE(f1));
			w.Name="Long50";
			w.SetAttrs("ColorGreen");
			FormulaData e12=(BARSSINCE(e1)>BARSSINCE(f1));
			e12.Name="Short50";
			e12.SetAttrs("ColorRed");
			// Each LongN is 0 or 1, so Total counts the rising averages and scales them to 0..100.
			// For example, seven rising averages give 70.
			FormulaData xx2=((n+o+p+q+r+s+t+u+v+w)*10);
			xx2.Name="Total";
			xx2.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar moving average of Total and is drawn in red over the black Total.
			FormulaData yy3=(MA(xx2,3));
			yy3.Name="TotalA";
			yy3.SetAttrs("Width2,ColorRed");
			FormulaData zz2=11;
			zz2.Name="width";
			FormulaData a11=0;
			a11.Name="lowest";
			FormulaData b11=110;
			b11.Name="highest";
			// BandWidth is (110 - 0) / 11 = 10. band1 is therefore 100 and each later band is 10
			// lower, down to band11 at 0. This gives ten stripes on the same 0..100 scale as
			// Total.
			FormulaData c11=((b11-a11)/zz2);
			c11.Name="BandWidth";
			FormulaData d12=(b11-c11);
			d12.Name="band1";
			d12.SetAttrs("Width2,ColorBlack");
			FormulaData e12b=(d12-c11);
			e12b.Name="band2";
			e12b.SetAttrs("Width2,ColorBlack");
			FormulaData f12=(e12b-c11);
			f12.Name="band3";
			f12.SetAttrs("Width2,ColorBlack");
			FormulaData g21=(f12-c11);
			g21.Name="band4";
			g21.SetAttrs("Width2,ColorBlack");
			FormulaData gg1=(g21-c11);
			gg1.Name="band5";
			gg1.SetAttrs("Width2,ColorBlack");
			FormulaData hh1=(gg1-c11);
			hh1.Name="band6";
			hh1.SetAttrs("Width2,ColorBlack");
			FormulaData ii1=(hh1-c11);
			ii1.Name="band7";
			ii1.SetAttrs("Width2,ColorBlack");
			FormulaData jj1=(ii1-c11);
			jj1.Name="band8";
			jj1.SetAttrs("Width2,ColorBlack");
			FormulaData kk1=(jj1-c11);
			kk1.Name="band9";
			kk1.SetAttrs("Width2,ColorBlack");
			FormulaData l1=(kk1-c11);
			l1.Name="band10";
			l1.SetAttrs("Width2,ColorBlack");
			FormulaData l12=(l1-c11);
			l12.Name="band11";
			l12.SetAttrs("Width2,ColorBlack");
			// The two track lines swap between band1 and band2 depending on Long5. The fills below
			// use this pair as the stripe for the 3-period average, which is the top stripe from
			// 100 to 90.
			FormulaData p12=(IF(n==1,d12,e12b));
			p12.Name="track1_Long5";
			p12.SetAttrs(" width2,ColorBlack");
			FormulaData q12=(IF(n==1,e12b,d12));
			q12.Name="track2_Long5";
			q12.SetAttrs(" width2,ColorBlack");
			// The green fill is drawn where Long5 is 1 and the red fill where it is 0. Red also
			// covers bars where Long5 and Short5 are both 0, not only falling bars.
			FormulaData qq3=(FILLRGN(n==1,p12,q12));
			// These are ARGB brushes with alpha 0x70, so the fills are partly transparent. Green
			// uses 008000 and red uses 800000.
			qq3.SetAttrs("Brush#70008000");
			FormulaData qq4=(FILLRGN(n==0,p12,q12));
			qq4.SetAttrs("Brush#70800000");
			// This is the 6-period stripe, from 90 down to 80. Each later block moves one band
			// lower as the period grows by 3.
			FormulaData r12=(IF(o==1,e12b,f12));
			r12.Name="track1_Long10";
			r12.SetAttrs(" width2,ColorBlack");
			FormulaData s12=(IF(o==1,f12,e12b));
			s12.Name="track2_Long10";
			s12.SetAttrs(" width2,ColorBlack");
			FormulaData t12=(FILLRGN(o==1,r12,s12));
			t12.SetAttrs("Brush#70008000");
			FormulaData u12=(FILLRGN(o==0,r12,s12));
			u12.SetAttrs("Brush#70800000");
			FormulaData v12=(IF(p==1,f12,g21));
			v12.Name="track1_Long15";
			v12.SetAttrs(" width2,ColorBlack");
			FormulaData w12=(IF(p==1,g21,f12));
			w12.Name="track2_Long15";
			w12.SetAttrs(" width2,ColorBlack");
			FormulaData x12=(FILLRGN(p==1,v12,w12));
			x12.SetAttrs("Brush#70008000");
			FormulaData y12=(FILLRGN(p==0,v12,w12));
			y12.SetAttrs("Brush#70800000");
			FormulaData z12=(IF(q==1,g21,gg1));
			z12.Name="track1_Long20";
			z12.SetAttrs(" width2,ColorBlack");
			FormulaData a13=(IF(q==1,gg1,g21));
			a13.Name="track2_Long20";
			a13.SetAttrs(" width2,ColorBlack");
			FormulaData b13=(FILLRGN(q==1,z12,a13));
			b13.SetAttrs("Brush#70008000");
			FormulaData c13=(FILLRGN(q==0,z12,a13));
			c13.SetAttrs("Brush#70800000");
			FormulaData d13=(IF(r==1,gg1,hh1));
			d13.Name="track1_Long25";
			d13.SetAttrs(" width2,ColorBlack");
			FormulaData e13=(IF(r==1,hh1,gg1));
			e13.Name="track2_Long25";
			e13.SetAttrs(" width2,ColorBlack");
			FormulaData f13=(FILLRGN(r==1,d13,e13));
			f13.SetAttrs("Brush#70008000");
			FormulaData g13=(FILLRGN(r==0,d13,e13));
			g13.SetAttrs("Brush#70800000");
			FormulaData h13=(IF(s==1,hh1,ii1));
			h13.Name="track1_Long30";
			h13.SetAttrs(" width2,ColorBlack");
			FormulaData i13=(IF(s==1,ii1,hh1));
			i13.Name="track2_Long30";
			i13.SetAttrs(" width2,ColorBlack");
			FormulaData j13=(FILLRGN(s==1,h13,i13));
			j13.SetAttrs("Brush#70008000");
			FormulaData k13=(FILLRGN(s==0,h13,i13));
			k13.SetAttrs("Brush#70800000");
			FormulaData l13=(IF(t==1,ii1,jj1));
			l13.Name="track1_Long35";
			l13.SetAttrs(" width2,ColorBlack");
			FormulaData m13=(IF(t==1,jj1,ii1));
			m13.Name="track2_Long35";
			m13.SetAttrs(" width2,ColorBlack");
			FormulaData n13=(FILLRGN(t==1,l13,m13));
			n13.SetAttrs("Brush#70008000");
			FormulaData o13=(FILLRGN(t==0,l13,m13));
			o13.SetAttrs("Brush#70800000");
			FormulaData p13=(IF(u==1,jj1,kk1));
			p13.Name="track1_Long40";
			p13.SetAttrs(" width2,ColorBlack");
			FormulaData q13=(IF(u==1,kk1,jj1));
			q13.Name="track2_Long40";
			q13.SetAttrs(" width2,ColorBlack");
			FormulaData r13=(FILLRGN(u==1,p13,q13));
			r13.SetAttrs("Brush#70008000");
			FormulaData s13=(FILLRGN(u==0,p13,q13));
			s13.SetAttrs("Brush#70800000");
			FormulaData t13=(IF(v==1,kk1,l1));
			t13.Name="track1_Long45";
			t13.SetAttrs(" width2,ColorBlack");
			FormulaData u13=(IF(v==1,l1,kk1));
			u13.Name="track2_Long45";
			u13.SetAttrs(" width2,ColorBlack");
			FormulaData v13=(FILLRGN(v==1,t13,u13));
			v13.SetAttrs("Brush#70008000");
			FormulaData w13=(FILLRGN(v==0,t13,u13));
			w13.SetAttrs("Brush#70800000");
			// The 30-period stripe is the lowest one, from 10 down to 0.
			FormulaData x13=(IF(w==1,l1,l12));
			x13.Name="track1_Long50";
			x13.SetAttrs(" width2,ColorBlack");
			FormulaData y13=(IF(w==1,l12,l1));
			y13.Name="track2_Long50";
			y13.SetAttrs(" width2,ColorBlack");
			FormulaData z13=(FILLRGN(w==1,x13,y13));
			z13.SetAttrs("Brush#70008000");
			FormulaData a14=(FILLRGN(w==0,x13,y13));
			a14.SetAttrs("Brush#70800000");
			// This hides the value labels of the twenty track lines so only Total and TotalA carry
			// labels.
			SETTEXTVISIBLE(p12,false);
			SETTEXTVISIBLE(q12,false);
			SETTEXTVISIBLE(r12,false);
			SETTEXTVISIBLE(s12,false);
			SETTEXTVISIBLE(v12,false);
			SETTEXTVISIBLE(w12,false);
			SETTEXTVISIBLE(z12,false);
			SETTEXTVISIBLE(a13,false);
			SETTEXTVISIBLE(d13,false);
			SETTEXTVISIBLE(e13,false);
			SETTEXTVISIBLE(h13,false);
			SETTEXTVISIBLE(i13,false);
			SETTEXTVISIBLE(l13,false);
			SETTEXTVISIBLE(m13,false);
			SETTEXTVISIBLE(p13,false);
			SETTEXTVISIBLE(q13,false);
			SETTEXTVISIBLE(t13,false);
			SETTEXTVISIBLE(u13,false);
			SETTEXTVISIBLE(x13,false);
			SETTEXTVISIBLE(y13,false);
			// Only the series listed here are plotted. Total and TotalA come first, followed by
			// the track pair and the green and red fills for each stripe in top-to-bottom order.
			// The A, B and Short series and the band lines are inputs to these and are not drawn
			// themselves.
			return new FormulaPackage(new FormulaData[]{xx2,yy3,p12,q12,qq3,qq4,r12,s12,t12,u12,v12,w12,x12,y12,z12,a13,b13,c13,d13,e13,f13,g13,h13,i13,j13,k13,l13,m13,n13,o13,p13,q13,r13,s13,t13,u13,v13,w13,x13,y13,z13,a14},"");}
		public override string LongName { get{ return "Bands";}}
		public override string Description { get{ return "";}}
	}
}
