/*
 * Draws a footing cross-section for the selected grid row, assembles column reinforcement data
 * from the selected row and its child rows, and sets up the grid as a column list.
 * DrawFootingSection reads the sizes from fg's current row and draws onto dp2 for the X direction
 * or dp3 for Y. It adds an outline polygon, dimension lines and a title, and uses GetCorner to
 * place dimensions on shapes that are not tapered. ShowColumn binds m_Table to fg with two fixed
 * header rows. Both row readers skip rows 0 and 1 for that reason.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using SYRALIO;

namespace RCD
{
	public partial class frmSectionList : System.Windows.Forms.Form
	{
		#region フットング
		/// <summary>
		/// Every Convert.ToSingle below throws on an empty or non-numeric cell, and the catch at
		/// the end turns that into an ApplicationException, so one bad cell stops the whole
		/// drawing.
		/// </summary>
		private void DrawFootingSection(bool isX)
		{
			//******************************************************
			// フーティング断面を描く
			//******************************************************
			try{
				//指定した方向で断面描く指定
				SYRALIO.DrawingPanel dttmp = dp2;
				// dp2 holds the X-X section and dp3 the Y-Y section, so every later call on dttmp
				// goes to the panel for the chosen direction.
				if(isX==false) dttmp = dp3;
				//既存ポリゴンを削除
				dttmp.ClearAll(false);

				int nRow=fg.Row;
				// Rows 0 and 1 are fixed header rows and carry no footing data.
				if(nRow < 2)return;
				
				string strShape = fg[nRow,"Shape"].ToString();	//形状
				float fDim_x,fDim_y,fDbase,fDepth,fH1,fH2;		//寸法
				fDim_x = Convert.ToSingle(fg[nRow,"Dx"]);		//フーティングのx
				fDim_y = Convert.ToSingle(fg[nRow,"Dy"]);		//フーティングのy
				fDbase = Convert.ToSingle(fg[nRow,"Dbase"]);	//基礎せいD					
				fDepth = Convert.ToSingle(fg[nRow,"Depth"]);	//フーティングせいFD
				fH1    = Convert.ToSingle(fg[nRow,"H1"]);		//テーパーせい1
				fH2    = Convert.ToSingle(fg[nRow,"H2"]);		//テーパーせい2
				float fTx,fTy,fCt,fCx1,fCy1,fCx2,fCy2,fCx3,fCy3,fCx4,fCy4;
				fTx    = Convert.ToSingle(fg[nRow,"Tx"]);		//上端の長さx
				fTy    = Convert.ToSingle(fg[nRow,"Ty"]);		//上端の長さy
				fCt    = Convert.ToSingle(fg[nRow,"C"]);		//底辺角度
				fCx1   = Convert.ToSingle(fg[nRow,"Cx1"]);		//X1寸法x
				fCy1   = Convert.ToSingle(fg[nRow,"Cy1"]);		//X1寸法y
				fCx2   = Convert.ToSingle(fg[nRow,"Cx2"]);		//X2寸法x
				fCy2   = Convert.ToSingle(fg[nRow,"Cy2"]);		//X2寸法y
				fCx3   = Convert.ToSingle(fg[nRow,"Cx3"]);		//X3寸法x
				fCy3   = Convert.ToSingle(fg[nRow,"Cy3"]);		//X3寸法y
				fCx4   = Convert.ToSingle(fg[nRow,"Cx4"]);		//X4寸法x
				fCy4   = Convert.ToSingle(fg[nRow,"Cy4"]);		//X4寸法y
	
				//フーティングの水平方向、垂直方向の寸法を方向により選択
				float fDim_wk  = fDim_x;							//水平方向
				float fTx_wk  = fTx;								//上端の水平方向の長さ
				// For the Y section, the horizontal width and the top length come from Dy and Ty,
				// so the dimension labels below show the Y values.
				if(isX==false){
					fDim_wk = fDim_y;
					fTx_wk = fTy;
				}
				
				// For a tapered footing the drawn height is the sum of the two taper heights, for
				// example H1=300 and H2=200 give 500, and this value replaces the Depth cell.
				if(strShape=="矩形(ﾃｰﾊﾟｰ)"){
					//テーパーの場合（高さ＝テーパーせいの合計
					fDepth = fH1 + fH2;
				}
				// For the triangle shape only the width label changes, to Dbase + C. The polygon
				// is still built from Dx and Dy.
				if(strShape=="正三角形"){
					//選択方向をX1＋X2＋X3にする
					fDim_wk = fDbase + fCt;
				}

				//描画エリアを設定
				float fXpitch=100;
				float fYpitch=100;
				// The grid count uses Dx in both directions. For example Dx=2400 and depth 800
				// give 24 and 8, so nGrid becomes 24 + 15 = 39.
				int nGridH=(int)(fDim_x/fXpitch);	//水平方向グリッド数
				int nGridV=(int)(fDepth/fYpitch);	//垂直方向グリッド数
				int nGrid=nGridH;
				if(nGridV>nGridH)nGrid=nGridV;		//一番大きい方に合わせる
				nGrid += 15;						//上下左右50mm+寸法線空間5*2
				dttmp.XPitch = fXpitch;
				dttmp.YPitch = fYpitch;
				dttmp.XGrid = nGrid;
				dttmp.YGrid = nGrid;
				// With 39 cells of 100 the X offset is -1950, which centres a footing drawn around
				// the origin horizontally. The Y offset is -780.
				dttmp.OffsetX = -0.5f * dttmp.XPitch * dttmp.XGrid;
				dttmp.OffsetY = -0.2f * dttmp.YPitch * dttmp.YGrid;
				
				//----------
				// 断面形状
				//----------
				string tag = string.Empty;
				Color color = Color.DarkGray;
				float lineW = 2.0f;
				System.Drawing.Drawing2D.DashStyle lineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				string layer = "Outline";

				// The plain rectangle points are the default. The tapered shape replaces them, and
				// its point order (indices 0 to 5) is what the taper dimension lines below rely
				// on.
				PointF[] ppt = SecFooting.GetRectPoints(PointF.Empty,fDim_x,fDim_y,fDepth,isX);
				//テーパーの場合
				if(strShape=="矩形(ﾃｰﾊﾟｰ)") ppt = SecFooting.GetTaperedRectPoints(PointF.Empty,fDim_x,fDim_y,fTx,fTy,fH1,fH2,isX);

				//ポリゴン要素を作成
				PolygonObject p = new PolygonObject(ppt, tag, color, lineW, lineStyle, layer);
				dttmp.Polygons.Add(p);
				
				#region 寸法値追加
				//----------
				// 寸法値
				//----------
				float lineWidth = 2 * nGrid;				// 寸法記入線長さ（ドローイングとの比率で記入）
				float cornerOffset = 10 * nGrid;			// 寸法線と図形間隔
				DimLayoutEnum layout;
				DimTextLocationEnum loc=DimTextLocationEnum.Above;
				string strDim;
				DimensionObject dimension;
				//フォント指定
				dttmp.Dimensions.Font = new Font("ＭＳ ゴシック",9);
				// The start and end marks of the dimension lines are 50 by 50 in drawing units.
				dttmp.Dimensions.StartSize = new SizeF(50,50);
				dttmp.Dimensions.EndSize = new SizeF(50,50);
				
				// Shapes without a taper are dimensioned on their bounding box. Corner 0 to 1 is
				// the min-Y edge and carries the width, and corner 1 to 2 is the max-X edge and
				// carries the height.
				if(strShape!="矩形(ﾃｰﾊﾟｰ)"){
					//外形の４隅で寸法を記入
					PointF[] ppt2 = GetCorner(ppt);
					//横方向寸法
					layout = DimLayoutEnum.Above;
					strDim=fDim_wk.ToString();
					dimension = new DimensionObject(ppt2[0], ppt2[1], strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);
					//縦方向寸法
					layout = DimLayoutEnum.Right;
					strDim=fDepth.ToString();
					dimension = new DimensionObject(ppt2[1], ppt2[2], strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);
				}else{
					//テーパーの場合
					//横方向寸法（全幅）
					layout = DimLayoutEnum.Above;
					strDim=fDim_wk.ToString();
					dimension = new DimensionObject(ppt[0], ppt[1], strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);

					//横方向寸法（上端）
					layout = DimLayoutEnum.Below;
					// Each side overhang is half of the width minus the top length. For example
					// 2400 and 800 give 800, and that label is placed on both sides.
					strDim=((fDim_wk-fTx_wk)/2).ToString();
					dimension = new DimensionObject(new PointF(ppt[5].X,ppt[4].Y), ppt[4], strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);

					// The right-hand overhang runs from ppt[3] to the X of ppt[2], kept at the
					// height of ppt[3] so the line stays horizontal.
					dimension = new DimensionObject(ppt[3], new PointF(ppt[2].X,ppt[3].Y), strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);
					strDim=fTx_wk.ToString();
					dimension = new DimensionObject(ppt[4], ppt[3], strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);

					//縦方向寸法
					layout = DimLayoutEnum.Right;
					strDim=fH1.ToString();
					dimension = new DimensionObject(ppt[1], ppt[2], strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);
					strDim=fH2.ToString();
					// H2 is measured straight down from ppt[2] to the height of ppt[3], so the two
					// vertical labels stack to H1 + H2.
					dimension = new DimensionObject(ppt[2], new PointF(ppt[2].X,ppt[3].Y), strDim, layout, loc, lineWidth, cornerOffset, layer);
					dttmp.Dimensions.Add(dimension);
				}
				#endregion

				//断面ラベル
				string stitle="X-X断面";
				if(isX==false)stitle="Y-Y断面";
				// The title's X equals OffsetX, so it sits at the panel's left edge. Its Y is 0.75
				// of the grid height.
				PointF title = new PointF(-0.5f * dttmp.XPitch * dttmp.XGrid,
											0.75f * dttmp.YPitch * dttmp.YGrid);//タイトル部
				Font font = new Font("ＭＳ ゴシック", 9);
				StringObject s = new StringObject(stitle, title, 0, font, Color.Black);
				dttmp.Strings.Add(s);


			}catch(Exception ex){
				// The message is extended with the form name and the method name so the caller can
				// tell which drawing failed.
				throw new ApplicationException(ex.Message + "(" +this.Name+".DrawFootingSection" + ")");
			}
		}
		#endregion
		//gridから柱の配筋情報を取得
		private BarColumn GetColumnBar(bool isBottom)
		{
			//gridから柱の配筋情報を取得
			try{
				// The method returns null on a header row, so callers must check for null before
				// using the result.
				int nRow=fg.Row;
				if(nRow < 2)return null;
				
				int nId			= Convert.ToInt32(this.fg[nRow,"Id"]);
				string strShape = this.fg[nRow,"Shape"].ToString();
				string strMain = this.fg[nRow,"MainBar"].ToString();			//主筋径
				string strMainStg = this.fg[nRow,"MainStrength"].ToString();	//主筋鋼種
				string strBand = this.fg[nRow,"BandBar"].ToString();			//帯筋径
				string strBandStg = this.fg[nRow,"BandStrength"].ToString();	//帯筋鋼種
				string strBandShape = this.fg[nRow,"BandShape"].ToString();		//帯筋形状
				string strCoreShape = this.fg[nRow,"CoreShape"].ToString();		//中子形状
				string strSpac = this.fg[nRow,"SpacingBar"].ToString();			//巾止筋径
				string strSpacStg = this.fg[nRow,"SpacingStrength"].ToString();	//巾止筋鋼種
				string strSpacShape = this.fg[nRow,"SpacingShape"].ToString();	//巾止筋鋼種形状
				
				//柱の鉄筋情報をセット
				BarColumn tmp=new BarColumn();
				// Each Rebar is built from a diameter string and a steel-grade string read from
				// the same row.
				tmp.MainBar			= new Rebar(strMain, strMainStg);
				tmp.BandBar			= new Rebar(strBand, strBandStg);
				tmp.BandShape		= strBandShape;
				tmp.CoreShape		= strCoreShape;
				tmp.SpacingBar		= new Rebar(strSpac, strSpacStg);
				tmp.SpacingShape	= strSpacShape;
				
				//柱の本数・ピッチをセット
				string strChildCondition="Id = " + nId.ToString() + " AND (Pos = '全断面' OR Pos = '柱脚')";
				// Bottom reads rows marked whole section or column base; top reads rows marked
				// whole section or column head.
				if(isBottom==false) strChildCondition="Id = " + nId.ToString() + " AND (Pos = '全断面' OR Pos = '柱頭')";
				// Only the first matching row is used, and an empty sort string gives no defined
				// order among matches. If nothing matches, the counts and pitches keep the
				// defaults of a new BarColumn.
				DataRow[] childRows = m_ChildTable.Select(strChildCondition,string.Empty,DataViewRowState.CurrentRows);
				if(childRows.Length!=0){
					// Only the exact shape "矩形" fills the four X and Y main-bar counts. Every
					// other shape goes to the else branch.
					if(strShape=="矩形"){
						tmp.NofMainX1		= Convert.ToInt32(childRows[0]["NofMainX1"]);
						tmp.NofMainY1		= Convert.ToInt32(childRows[0]["NofMainY1"]);
						tmp.NofMainX2		= Convert.ToInt32(childRows[0]["NofMainX2"]);
						tmp.NofMainY2		= Convert.ToInt32(childRows[0]["NofMainY2"]);
						tmp.NofBandX		= Convert.ToInt32(childRows[0]["NofBandX"]);
						tmp.NofBandY		= Convert.ToInt32(childRows[0]["NofBandY"]);
						tmp.BandPitch		= Convert.ToSingle(childRows[0]["BandPitch"]);
						tmp.NofSpacingX		= Convert.ToInt32(childRows[0]["NofSpacingX"]);
						tmp.NofSpacingY		= Convert.ToInt32(childRows[0]["NofSpacingY"]);
						tmp.SpacingPitch		= Convert.ToSingle(childRows[0]["SpacingPitch"]);
					}else{
						//丸の場合、矩形とは変数名が異なる
						tmp.NofMain		= Convert.ToInt32(childRows[0]["NofMainX1"]);
						tmp.NofBand		= Convert.ToInt32(childRows[0]["NofBandX"]);
						tmp.BandPitch		= Convert.ToSingle(childRows[0]["BandPitch"]);
						tmp.NofSpacingX		= Convert.ToInt32(childRows[0]["NofSpacingX"]);
						tmp.NofSpacingY		= Convert.ToInt32(childRows[0]["NofSpacingY"]);
						tmp.SpacingPitch	= Convert.ToSingle(childRows[0]["SpacingPitch"]);
					}
				}
				return tmp;
			}catch(Exception ex){
				// Only the message is kept, so the rethrown error does not name this method.
				throw new ApplicationException(ex.Message);
			}
		}
		//ポリゴンの４隅を取得
		PointF[] GetCorner(PointF[] points)
		{
			//ポリゴンの４隅を取得
			float minX = float.MaxValue;
			// The starting extremes are replaced by the first point. An empty array therefore
			// returns corners made of float.MaxValue and float.MinValue.
			float maxX = float.MinValue;
			float minY = float.MaxValue;
			float maxY = float.MinValue;
			for(int i=0; i < points.Length; i++){
				if(points[i].X < minX) minX = points[i].X;
				if(points[i].X > maxX) maxX = points[i].X;
				if(points[i].Y < minY) minY = points[i].Y;
				if(points[i].Y > maxY) maxY = points[i].Y;
			}
			// The corners go round the box in order: (minX,minY), (maxX,minY), (maxX,maxY),
			// (minX,maxY). DrawFootingSection depends on this order for its width and height
			// dimensions.
			PointF[] ppt = new PointF[4];
			ppt[0] = new PointF(minX, minY); 
			ppt[1] = new PointF(maxX, minY); 
			ppt[2] = new PointF(maxX, maxY); 
			ppt[3] = new PointF(minX, maxY); 
			return ppt;
		}

		#region 柱
		public void ShowColumn()
		{
			//******************************************************
			// 柱リストを表示
			//******************************************************
			try{
				// Redraw is turned off while the grid is reconfigured. The finally block turns it
				// back on even if an index below throws.
				fg.Redraw = false;

				// An empty filter shows every current row of m_Table, sorted by Order and then by
				// Name.
				string strCondition =string.Empty;

				//フィルタで並び替え条件を指定
				string strSort="Order, Name";

				//フィルタセット
				DataView dv = new DataView(m_Table,
					strCondition,
					strSort, DataViewRowState.CurrentRows);
				//ビューをグリッドにセット
				fg.DataSource = dv;

				//動作指定
				fg.ShowCursor = false;					//セル位置を?マークで表示しない
				fg.ShowErrors = true;					//入力エラーをとりあえずTrue
				fg.HighLight = HighLightEnum.WithFocus;	//行の強調表示タイプ
				fg.AllowAddNew = false;					//行追加をとりあえず不可
				fg.AllowEditing = false;				//編集不可
				fg.AllowDelete = false;					//行削除不可
				fg.AllowSorting = AllowSortingEnum.None;//並び換えなし
				// With merging limited to fixed cells, columns 0 to 9 have the same text in both
				// header rows and merge vertically. The repeated group names in row 0, such as 主筋
				// across columns 14 to 17, merge horizontally.
				fg.AllowMerging = AllowMergingEnum.FixedOnly;//固定域のセルを連結
				fg.Rows.Fixed = 2;						//固定行
				fg.Rows[0].AllowMerging = true;
				fg.Cols[0].AllowMerging = true;
				fg.Cols[1].AllowMerging = true;
				fg.Cols[2].AllowMerging = true;
				fg.Cols[3].AllowMerging = true;
				fg.Cols[4].AllowMerging = true;
				fg.Cols[5].AllowMerging = true;
				fg.Cols[6].AllowMerging = true;
				fg.Cols[7].AllowMerging = true;
				fg.Cols[8].AllowMerging = true;
				fg.Cols[9].AllowMerging = true;
				//柱用に項目をセット
				//1行目
				fg[0,0] = " ";fg[0,1] = "ID";fg[0,2] = "階";fg[0,3] = "符号";
				fg[0,4] = "種別";fg[0,5] = "形状";fg[0,6] = "ｻｲｽﾞ";fg[0,7] = "Fc";
				fg[0,8] = "同断面";	fg[0,9] = "ｽﾊﾟｲﾗﾙ";
				fg[0,10] = "かぶり";fg[0,11] = "かぶり";fg[0,12] = "かぶり";fg[0,13] = "かぶり";
				fg[0,14] = "主筋";fg[0,15] = "主筋";fg[0,16] = "主筋";fg[0,17] = "主筋";
				fg[0,18] = "帯筋・中子筋";fg[0,19] = "帯筋・中子筋";fg[0,20] = "帯筋・中子筋";
				fg[0,21] = "帯筋・中子筋";fg[0,22] = "巾止筋";fg[0,23] = "巾止筋";
				fg[0,24] = "巾止筋";fg[0,25] = "表示順";
				//2行目
				fg[1,0] = " ";fg[1,1] = "ID";fg[1,2] = "階";fg[1,3] = "符号";
				fg[1,4] = "種別";fg[1,5] = "形状";fg[1,6] = "ｻｲｽﾞ";fg[1,7] = "Fc";
				fg[1,8] = "同断面";fg[1,9] = "ｽﾊﾟｲﾗﾙ";
				fg[1,10] = "北(上)";fg[1,11] = "南(下)";fg[1,12] = "西(左)";fg[1,13] = "東(右)";
				fg[1,14] = "径";fg[1,15] = "鋼種";fg[1,16] = "寄筋";fg[1,17] = "あき";
				fg[1,18] = "径";fg[1,19] = "鋼種";fg[1,20] = "帯筋形";fg[1,21] = "中子形";
				fg[1,22] = "径";fg[1,23] = "鋼種";fg[1,24] = "形状";fg[1,25] = "表示順";

				//列幅調整
				for (int i = 1;i<fg.Cols.Count;i++){
					fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
				}
				fg.Cols[0].Width = 20;
				// The Id column and the display-order column stay in the data but are hidden from
				// view.
				fg.Cols[1].Visible = false;
				fg.Cols[2].Width = 40;fg.Cols[3].Width = 40;fg.Cols[4].Width = 40;fg.Cols[5].Width = 40;
				fg.Cols[6].Width = 60;fg.Cols[7].Width = 40;fg.Cols[8].Width = 40;fg.Cols[9].Width = 40;
				fg.Cols[10].Width = 30;fg.Cols[11].Width = 30;fg.Cols[12].Width = 30;fg.Cols[13].Width = 30;
				fg.Cols[14].Width = 40;fg.Cols[15].Width = 45;fg.Cols[16].Width = 30;fg.Cols[17].Width = 30;
				fg.Cols[18].Width = 40;fg.Cols[19].Width = 45;fg.Cols[20].Width = 45;fg.Cols[21].Width = 50;
				fg.Cols[22].Width = 40;fg.Cols[23].Width = 45;fg.Cols[24].Width = 50;fg.Cols[25].Visible = false;
				fg.Rows.MinSize = 19;
			}catch(Exception e){
				throw new ApplicationException(e.Message + "(" +this.Name+".ShowColumn" + ")");
			}finally{
				fg.Redraw = true;
			}
		}
		#endregion

	}
}
