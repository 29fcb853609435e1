/*
 * Fills in the fix settings of every column, beam, wall and slab section in the drawing `dp`. Each
 * member's joined neighbours are looked up through `m_Rcd`, and `GetFixString` is asked for the
 * rule matching the member kind, end position, joined kind, bar, bar strength, concrete strength
 * and a size value. The result is written into the member's `Info` under a `Fix...` key as "joined
 * kind,start,end," followed by the returned text. Only `Info` values are changed; `lstFix` is
 * passed through unchanged. Columns are handled first, then beams and walls in one pass over the
 * lines, then slabs.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using SYRALIO;
using c1 = C1.Win.C1FlexGrid;
namespace RCD
{
	/// <summary>
	/// frmDesigner の概要の説明です。
	/// </summary>
	public partial class frmDesigner : System.Windows.Forms.Form
	{
		//=================================================================================== SetFix
		private void SetFix(List<Fix> lstFix)
		{
			// Any exception from the lookups or conversions is caught at the end and rethrown with
			// the form name and ".SetFix" appended, so a single bad member stops the rest of the
			// pass.
			try
			{
				//柱
				//====================
				for (int i = 0; i < this.dp.Points.Count; i++)
				{
					// Points whose layer name does not contain "Column_" are skipped. So are
					// columns with no section, which get no fix keys at all.
					if (this.dp.Points[i].Layer.IndexOf("Column_") == -1) continue;
					SYRALIO.PointObject p = this.dp.Points[i];
					SecColumn sec = this.m_Rcd.GetSecColumn(p);
					if (sec == null) continue;
					// The main bar taken here supplies the diameter and strength for both the top
					// and bottom lookups of this column.
					Rebar rb = sec.GetMainBar(true);
					string bar = rb.Bar;                                    //主筋径
					string str = rb.Strength;                               //鉄筋強度
					string fc = sec.Fc;                                     //コンクリート強度
					// With `false`, this neighbour is used for the top end ("上端"); the `true` call
					// further down serves the bottom end. If a column is found above, the beam
					// check for the top is never made, even when that column has no section.
					PointObject p1 = this.m_Rcd.GetColumnJointColumn(this.dp, p, false);
					PointObject p2;
					if (p1 != null)
					{//柱
						SecColumn sec2 = this.m_Rcd.GetSecColumn(p1);
						if (sec2 != null)
						{
							// When the column above has the same section, the bars run through
							// ("通し") and a fixed entry with zeros is written without calling
							// `GetFixString`. If the column above has no section, `FixTop` is not
							// touched.
							if (sec.IsSameSection(sec2, true))
							{//同一断面
								string str1 = "柱,Start,End,通し,0,0,0,";
								p.Info.Set("FixTop", str1);
							}
							else
							{
								string[] fixStr;
								// Column entries use only the first element of the returned array;
								// beam, wall and slab entries also use the second.
								fixStr = this.m_Rcd.GetFixString(lstFix, "柱", "上端", "柱", bar, str, fc, 0, false);
								string str1 = "柱,Start,End," + fixStr[0];
								p.Info.Set("FixTop", str1);
							}
						}
					}
					else
					{
						LineObject l1 = this.m_Rcd.GetColumnJointBeam(this.dp, p, false);
						if (l1 != null)
						{//梁
							// The beam size is read as "width x depth", and the part after 'x' is
							// taken as the depth. For example, "300x600" gives d = 600, so 500 is
							// passed on as the size value. A size with no 'x' makes `ss[1]` throw,
							// which ends the whole pass through the catch below.
							string[] ss = l1.Info["Size"].ToString().Split('x');
							float d = System.Convert.ToSingle(ss[1]);
							string[] fixStr = this.m_Rcd.GetFixString(lstFix, "柱", "上端", "梁", bar, str, fc, d - 100, true);
							string str1 = "梁,Start,End," + fixStr[0];
							p.Info.Set("FixTop", str1);
						}
						else
						{
							// A column top with nothing above uses the topmost ("最上部") rule with
							// size 0. The joined-kind field is left empty, so the entry starts
							// with ",Start,End,".
							string[] fixStr = this.m_Rcd.GetFixString(lstFix, "柱", "最上部", "無し", bar, str, fc, 0, false);
							string str1 = ",Start,End," + fixStr[0];
							p.Info.Set("FixTop", str1);
						}
					}
					// The bottom end mirrors the top, with `true` selecting the member below. It
					// has one extra fallback: a footing polygon.
					p2 = this.m_Rcd.GetColumnJointColumn(this.dp, p, true);
					if (p2 != null)
					{
						SecColumn sec2 = this.m_Rcd.GetSecColumn(p2);
						if (sec2 != null)
						{
							if (sec.IsSameSection(sec2, true))
							{//同一断面
								string str1 = "柱,Start,End,通し,0,0,0,";
								p.Info.Set("FixBottom", str1);
							}
							else
							{
								string[] fixStr;
								fixStr = this.m_Rcd.GetFixString(lstFix, "柱", "下端", "柱", bar, str, fc, 0, false);
								string str1 = "柱,Start,End," + fixStr[0];
								p.Info.Set("FixBottom", str1);
							}
						}
					}
					else
					{
						LineObject l1 = this.m_Rcd.GetColumnJointBeam(this.dp, p, true);
						if (l1 != null)
						{//梁
							string[] ss = l1.Info["Size"].ToString().Split('x');
							float d = System.Convert.ToSingle(ss[1]);
							string[] fixStr = this.m_Rcd.GetFixString(lstFix, "柱", "下端", "梁", bar, str, fc, d - 100, true);
							string str1 = "梁,Start,End," + fixStr[0];
							p.Info.Set("FixBottom", str1);
						}
						else
						{
							// A footing is checked only when neither a column nor a beam joins
							// below.
							PolygonObject pg = this.m_Rcd.GetColumnJointFooting(this.dp, p);
							if (pg != null)
							{//基礎
								// The footing's `Depth` minus 100 is passed on; for a depth of
								// 1500 the value is 1400. With no footing at all, -100 is passed,
								// which is the same formula with a depth of 0.
								float d = System.Convert.ToSingle(pg.Info["Depth"]);
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "柱", "最下部", "基礎", bar, str, fc, d - 100, true);
								string str1 = "基礎,Start,End," + fixStr[0];
								p.Info.Set("FixBottom", str1);
							}
							else
							{
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "柱", "最下部", "無し", bar, str, fc, -100, true);
								string str1 = ",Start,End," + fixStr[0];
								p.Info.Set("FixBottom", str1);
							}
						}
					}
				}
				//梁
				//====================
				for (int i = 0; i < this.dp.Lines.Count; i++)
				{
					// Each line is treated as a beam if its layer contains "Beam_", otherwise as a
					// wall if it contains "Wall_". Any other line is ignored.
					if (this.dp.Lines[i].Layer.IndexOf("Beam_") != -1)
					{
						LineObject l = this.dp.Lines[i];
						SecBeam sec = this.m_Rcd.GetSecBeam(l);
						if (sec != null)
						{
							// The main bar at the "START" position is used for both ends of the
							// beam.
							Rebar rb = sec.GetMainBar("START");
							string bar = rb.Bar;                                    //主筋径
							string str = rb.Strength;                               //鉄筋強度
							string fc = sec.Fc;                                     //コンクリート強度
							// `true` selects the neighbour written to the `FixLeft...` keys and
							// `false` the one written to the `FixRight...` keys. At each end the
							// first element of the result goes to the `...Top` key and the second
							// to the `...Bottom` key.
							PointObject p1 = this.m_Rcd.GetBeamJointColumn(this.dp, l, true);
							PointObject p2;
							if (p1 != null)
							{//柱
								// The column dimension used is the one along the beam: Width for a
								// non-vertical beam, and Height when `l.IsVertical`. For a 600 x
								// 800 column met by a vertical beam, 800 is passed.
								float side = p1.Size.Width;
								if (l.IsVertical) side = p1.Size.Height;
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "梁", "左右端", "柱", bar, str, fc, side, false);
								string left = "柱,Start,End," + fixStr[0];
								string right = "柱,Start,End," + fixStr[1];
								l.Info.Set("FixLeftTop", left);
								l.Info.Set("FixLeftBottom", right);
							}
							else
							{
								// A joined beam counts only if `IsBeamEndNothing` also reports
								// that this end is not free. The first beam in the list supplies
								// the thickness; any others are ignored.
								List<LineObject> lstL = this.m_Rcd.GetBeamJointBeam(this.dp, l, true);
								if (lstL.Count > 0 && !this.m_Rcd.IsBeamEndNothing(this.dp, l, true))
								{//梁
									LineObject l1 = lstL[0];
									float side = l1.Thickness;
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "梁", "左右端", "梁", bar, str, fc, side, false);
									string left = "梁,Start,End," + fixStr[0];
									string right = "梁,Start,End," + fixStr[1];
									l.Info.Set("FixLeftTop", left);
									l.Info.Set("FixLeftBottom", right);
								}
								else
								{
									// A free beam end uses the "無し" rule with size 0, yet its
									// entries still start with "梁".
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "梁", "左右端", "無し", bar, str, fc, 0, false);
									string left = "梁,Start,End," + fixStr[0];
									string right = "梁,Start,End," + fixStr[1];
									l.Info.Set("FixLeftTop", left);
									l.Info.Set("FixLeftBottom", right);
								}
							}
							// The right end repeats the left-end logic with `false`, writing the
							// `FixRight...` keys.
							p2 = this.m_Rcd.GetBeamJointColumn(this.dp, l, false);
							if (p2 != null)
							{//柱
								float side = p2.Size.Width;
								if (l.IsVertical) side = p2.Size.Height;
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "梁", "左右端", "柱", bar, str, fc, side, false);
								string left = "柱,Start,End," + fixStr[0];
								string right = "柱,Start,End," + fixStr[1];
								l.Info.Set("FixRightTop", left);
								l.Info.Set("FixRightBottom", right);
							}
							else
							{
								List<LineObject> lstL = this.m_Rcd.GetBeamJointBeam(this.dp, l, false);
								if (lstL.Count > 0 && !this.m_Rcd.IsBeamEndNothing(this.dp, l, false))
								{//梁
									LineObject l1 = lstL[0];
									float side = l1.Thickness;
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "梁", "左右端", "梁", bar, str, fc, side, false);
									string left = "梁,Start,End," + fixStr[0];
									string right = "梁,Start,End," + fixStr[1];
									l.Info.Set("FixRightTop", left);
									l.Info.Set("FixRightBottom", right);
								}
								else
								{
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "梁", "左右端", "無し", bar, str, fc, 0, false);
									string left = "梁,Start,End," + fixStr[0];
									string right = "梁,Start,End," + fixStr[1];
									l.Info.Set("FixRightTop", left);
									l.Info.Set("FixRightBottom", right);
								}
							}
						}
					}
					else if (this.dp.Lines[i].Layer.IndexOf("Wall_") != -1)
					{//壁
						LineObject l = this.dp.Lines[i];
						SecWall sec = this.m_Rcd.GetSecWall(l);
						if (sec != null)
						{
							// The first flag of GetRebar selects vertical or horizontal bars, and
							// the second selects outer or inner face. All four bars are taken at
							// the MIDDLE position. bar1 and bar2, the vertical bars, serve the top
							// and bottom ends; bar3 and bar4, the horizontal bars, the side edges.
							Rebar rb1 = sec.GetRebar(true, true, "MIDDLE");
							Rebar rb2 = sec.GetRebar(true, false, "MIDDLE");
							Rebar rb3 = sec.GetRebar(false, true, "MIDDLE");
							Rebar rb4 = sec.GetRebar(false, false, "MIDDLE");
							string bar1 = rb1.Bar;                                     //外面縦筋径
							string bar2 = rb2.Bar;                                     //内面縦筋径
							string bar3 = rb3.Bar;                                     //外面横筋径
							string bar4 = rb4.Bar;                                     //内面横筋径
							string str = sec.BarStrength;                              //鉄筋強度
							string fc = sec.Fc;                                        //コンクリート強度
							// The plan length of the wall line is the end value of the top and
							// bottom entries. The left and right entries use the height instead.
							float len = l.GetLength();
							// The height is Z3 minus Z0 from `Info`; for Z0 = 0 and Z3 = 3000 the
							// left and right entries read "0,3000". Missing or non-numeric Z
							// values throw and end the pass.
							float len2 = System.Convert.ToSingle(l.Info["Z3"]) - System.Convert.ToSingle(l.Info["Z0"]);
							string start = "0";
							string stop = len.ToString();
							string stop2 = len2.ToString();
							// `false` looks for beams at the top edge and `true` at the bottom
							// edge. The first beam's thickness is passed as the size value.
							List<LineObject> lstL = this.m_Rcd.GetWallJointBeams(this.dp, l, false);
							if (lstL.Count > 0)
							{//上端に梁がある
								float dia = lstL[0].Thickness;
								// The outer vertical bar, `bar1`, gives the outer entry from
								// element 0. Element 1 of the same result serves the inner face
								// unless `bar2` differs.
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "上端", "梁", bar1, str, fc, dia, false);
								string top  = "梁," + start + "," + stop + "," + fixStr[0];
								string down = "梁," + start + "," + stop + "," + fixStr[1];
								// When the inner vertical bar differs, the lookup is repeated with
								// `bar2`, and only its second element replaces the inner entry.
								if (bar2 != bar1)
								{//外面と内面で違う
									fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "上端", "梁", bar2, str, fc, dia, false);
									down = "梁," + start + "," + stop + "," + fixStr[1];
								}
								l.Info.Set("FixTopOut", top);
								// Single-layer walls get only the outer key, so no `...In` key is
								// written for them.
								if(!sec.IsSingle)l.Info.Set("FixTopIn", down);
							}
							else
							{
								// Slabs are checked only when no beam joins the top edge, and they
								// are passed with size 0. The meaning of the 10 is not shown here.
								// If neither a beam nor a slab is found, the top keys are not
								// touched.
								List<PolygonObject> lstp = this.m_Rcd.GetWallJointSlabs(this.dp, l, false, 10);
								if (lstp.Count > 0)
								{//スラブ
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "上端", "スラブ", bar1, str, fc, 0, false);
									string top  = "スラブ," + start + "," + stop + "," + fixStr[0];
									string down = "スラブ," + start + "," + stop + "," + fixStr[1];
									if (bar2 != bar1)
									{//外面と内面で違う
										fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "上端", "スラブ", bar2, str, fc, 0, false);
										down = "スラブ," + start + "," + stop + "," + fixStr[1];
									}
									l.Info.Set("FixTopOut", top);
									if(!sec.IsSingle)l.Info.Set("FixTopIn", down);
								}
							}
							// The bottom edge follows the same beam-then-slab order with `true`,
							// and again writes nothing when neither is found.
							List<LineObject> lstL2 = this.m_Rcd.GetWallJointBeams(this.dp, l, true);
							if (lstL2.Count > 0)
							{//下端に梁がある
								float dia = lstL2[0].Thickness;
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "下端", "梁", bar1, str, fc, dia, false);
								string top  = "梁," + start + "," + stop + "," + fixStr[0];
								string down = "梁," + start + "," + stop + "," + fixStr[1];
								if (bar2 != bar1)
								{//外面と内面で違う
									fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "下端", "梁", bar2, str, fc, dia, false);
									down = "梁," + start + "," + stop + "," + fixStr[1];
								}
								l.Info.Set("FixBottomOut", top);
								if(!sec.IsSingle)l.Info.Set("FixBottomIn", down);
							}
							else
							{
								List<PolygonObject> lstp = this.m_Rcd.GetWallJointSlabs(this.dp, l, true, 10);
								if (lstp.Count > 0)
								{//スラブ
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "下端", "スラブ", bar1, str, fc, 0, false);
									string top  = "スラブ," + start + "," + stop + "," + fixStr[0];
									string down = "スラブ," + start + "," + stop + "," + fixStr[1];
									if (bar2 != bar1)
									{//外面と内面で違う
										fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "下端", "スラブ", bar2, str, fc, 0, false);
										down = "スラブ," + start + "," + stop + "," + fixStr[1];
									}
									l.Info.Set("FixBottomOut", top);
									if(!sec.IsSingle)l.Info.Set("FixBottomIn", down);
								}
							}

							// `true` selects the column for the `FixLeft...` keys; the matching
							// block below uses `false` for `FixRight...`.
							PointObject p1 = this.m_Rcd.GetWallJointColumn(this.dp, l, true);
							if (p1 != null)
							{//柱
								float side = p1.Size.Width;
								if (l.IsVertical) side = p1.Size.Height;
								// Here both faces take `bar3`'s result. `bar4` is consulted only
								// in the wall-to-wall branch.
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "柱", bar3, str, fc, side, false);
								string top  = "柱," + start + "," + stop2 + "," + fixStr[0];
								string down = "柱," + start + "," + stop2 + "," + fixStr[1];
								l.Info.Set("FixLeftOut", top);
								if(!sec.IsSingle)l.Info.Set("FixLeftIn", down);
							}
							else
							{
								// A joined wall counts only when `IsWallEndNothing` also reports
								// that this edge is not free. Otherwise the edge falls to the "無し"
								// branch.
								List<LineObject> lstP = this.m_Rcd.GetWallJointWall(this.dp, l, true);
								if (lstP.Count > 0 && !this.m_Rcd.IsWallEndNothing(this.dp, l, true))
								{//壁
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "壁", bar3, str, fc, 0, false);
									string top  = "壁," + start + "," + stop2 + "," + fixStr[0];
									string down = "壁," + start + "," + stop2 + "," + fixStr[1];
									if (bar4 != bar3)
									{//外面と内面で違う
										fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "壁", bar4, str, fc, 0, false);
										down = "壁," + start + "," + stop2 + "," + fixStr[1];
									}
									l.Info.Set("FixLeftOut", top);
									if(!sec.IsSingle)l.Info.Set("FixLeftIn", down);
								}
								else
								{
									// A free wall edge uses the "無し" rule, but the joined-member
									// field is written as "柱". Its inner face also keeps the outer
									// bar's result, even when bar4 differs.
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "無し", bar3, str, fc, 0, false);
									string top  = "柱," + start + "," + stop2 + "," + fixStr[0];
									string down = "柱," + start + "," + stop2 + "," + fixStr[1];
									l.Info.Set("FixLeftOut", top);
									if(!sec.IsSingle)l.Info.Set("FixLeftIn", down);
								}
							}
							// The right edge repeats the left-edge logic with `false`, including
							// the "柱" label on a free edge.
							PointObject p2 = this.m_Rcd.GetWallJointColumn(this.dp, l, false);
							if (p2 != null)
							{//柱
								float side = p2.Size.Width;
								if (l.IsVertical) side = p2.Size.Height;
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "柱", bar3, str, fc, side, false);
								string top  = "柱," + start + "," + stop2 + "," + fixStr[0];
								string down = "柱," + start + "," + stop2 + "," + fixStr[1];
								l.Info.Set("FixRightOut", top);
								if(!sec.IsSingle)l.Info.Set("FixRightIn", down);
							}
							else
							{
								List<LineObject> lstP = this.m_Rcd.GetWallJointWall(this.dp, l, false);
								if (lstP.Count > 0 && !this.m_Rcd.IsWallEndNothing(this.dp, l, false))
								{//壁
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "壁", bar3, str, fc, 0, false);
									string top  = "壁," + start + "," + stop2 + "," + fixStr[0];
									string down = "壁," + start + "," + stop2 + "," + fixStr[1];
									if (bar4 != bar3)
									{//外面と内面で違う
										fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "壁", bar4, str, fc, 0, false);
										down = "壁," + start + "," + stop2 + "," + fixStr[1];
									}
									l.Info.Set("FixRightOut", top);
									if(!sec.IsSingle)l.Info.Set("FixRightIn", down);
								}
								else
								{
									string[] fixStr = this.m_Rcd.GetFixString(lstFix, "壁", "左右端", "無し", bar3, str, fc, 0, false);
									string top  = "柱," + start + "," + stop2 + "," + fixStr[0];
									string down = "柱," + start + "," + stop2 + "," + fixStr[1];
									l.Info.Set("FixRightOut", top);
									if(!sec.IsSingle)l.Info.Set("FixRightIn", down);
								}
							}
						}
					}
				}
				//スラブ
				//====================
				for (int i = 0; i < this.dp.Polygons.Count; i++)
				{
					// Only polygons whose layer contains "Slab_" are processed, and only when a
					// section is found for them.
					if (this.dp.Polygons[i].Layer.IndexOf("Slab_") != -1)
					{
						PolygonObject pg = this.dp.Polygons[i];
						SecSlab sec = this.m_Rcd.GetSecSlab(pg);
						if (sec != null)
						{
							// `Direction` decides which flag is true. For "水平", `bar1x` and
							// `bar1y` are read with `true` and `bar2x` and `bar2y` with `false`;
							// "垂直" swaps this. Any other value passes `false` to all four reads.
							bool isBarH = (pg.Info["Direction"].ToString() == "水平");
							bool isBarV = (pg.Info["Direction"].ToString() == "垂直");
							// All four bars are read at the column strip ("柱列帯"). North and south
							// use the `bar2` pair, and east and west use the `bar1` pair.
							Rebar rb1x = sec.GetRebar(isBarH, true, true, "柱列帯");
							Rebar rb1y = sec.GetRebar(isBarH, false, true, "柱列帯");
							Rebar rb2x = sec.GetRebar(isBarV, true, true, "柱列帯");
							Rebar rb2y = sec.GetRebar(isBarV, false, true, "柱列帯");
							string bar1x = rb1x.Bar;
							string bar1y = rb1y.Bar;
							string bar2x = rb2x.Bar;
							string bar2y = rb2y.Bar;
							string str = sec.BarStrength;               //鉄筋強度
							string fc = sec.Fc;                         //コンクリート強度
							
							//スラブ　北
							string stop;
							// From here, `start` and `stop2` hold the range written into each
							// side's entry. `stop` holds that side's joined kind.
							string start = "0";
							string stop2 = "0";
							// When another slab overlaps on this side, that edge's length is
							// rounded to a whole number with format "0", so 2499.6 becomes "2500".
							// Otherwise the range stays "0,0".
							if (pg.Top != null) stop2 = pg.Top.GetLength().ToString("0");//他のスラブと重なっている
							// The first joined beam's thickness is passed as the size value. Only
							// the first beam in the list is used.
							List<LineObject> lstL = this.m_Rcd.GetSlabJointBeams(this.dp, pg, "North");
							if (lstL.Count > 0)
							{//上端に梁がある
								float dia = lstL[0].Thickness;
								// A side with a beam but no neighbouring slab is an edge beam
								// ("端梁"). The kind written into the entry and the kind passed to
								// `GetFixString` are the same value.
								List<PolygonObject> lstP = this.m_Rcd.GetNeighborSlabs(this.dp, pg, "North", 10);
								stop = "梁";
								if (lstP.Count == 0) stop = "端梁";//隣のスラブがない
								// The upper entry comes from element 0 of the x bar's result. The
								// lower entry comes from element 1, taken from the y bar's own
								// lookup when the two bars differ.
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar2x, str, fc, dia, false);
								string top  = stop  + "," + start + "," + stop2 + "," + fixStr[0];
								string down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								if (bar2y != bar2x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar2y, str, fc, dia, false);
									down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixNorthUpper", top);
								// Single-layer slabs keep only the `...Upper` key.
								if(!sec.IsSingle)pg.Info.Set("FixNorthLower", down);
							}
							else
							{
								// A side with no beam uses the "無し" rule with size 0, whether or
								// not another slab adjoins.
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar2x, str, fc, 0, false);
								string top  = "無し," + start + "," + stop2 + "," + fixStr[0];
								string down = "無し," + start + "," + stop2 + "," + fixStr[1];
								if (bar2y != bar2x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar2y, str, fc, 0, false);
									down = "無し," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixNorthUpper", top);
								if(!sec.IsSingle)pg.Info.Set("FixNorthLower", down);
							}
							//スラブ　南
							start = "0";
							// `stop2` is reset so a length from the north side cannot carry over
							// when the south side has no overlapping slab. The same reset is
							// repeated before the east and west sides.
							stop2 = "0";
							if (pg.Bottom != null) stop2 = pg.Bottom.GetLength().ToString("0");//他のスラブと重なっている
							List<LineObject> lstL2 = this.m_Rcd.GetSlabJointBeams(this.dp, pg, "South");
							if (lstL2.Count > 0)
							{//梁がある
								float dia = lstL2[0].Thickness;
								List<PolygonObject> lstP = this.m_Rcd.GetNeighborSlabs(this.dp, pg, "South", 10);
								stop = "梁";
								if (lstP.Count == 0) stop = "端梁";//隣のスラブがない
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar2x, str, fc, dia, false);
								string top  = stop  + "," + start + "," + stop2 + "," + fixStr[0];
								string down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								if (bar2y != bar2x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar2y, str, fc, dia, false);
									down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixSouthUpper", top);
								if(!sec.IsSingle)pg.Info.Set("FixSouthLower", down);
							}
							else
							{
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar2x, str, fc, 0, false);
								string top  = "無し," + start + "," + stop2 + "," + fixStr[0];
								string down = "無し," + start + "," + stop2 + "," + fixStr[1];
								if (bar2y != bar2x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar2y, str, fc, 0, false);
									down = "無し," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixSouthUpper", top);
								if(!sec.IsSingle)pg.Info.Set("FixSouthLower", down);
							}
							//スラブ　東
							start = "0";
							stop2 = "0";
							// East and west follow the same steps as north and south, using the
							// right and left edges and the `bar1` pair.
							if (pg.Right != null) stop2 = pg.Right.GetLength().ToString("0");//他のスラブと重なっている
							List<LineObject> lstL3 = this.m_Rcd.GetSlabJointBeams(this.dp, pg, "East");
							if (lstL3.Count > 0)
							{//梁がある
								float dia = lstL3[0].Thickness;
								List<PolygonObject> lstP = this.m_Rcd.GetNeighborSlabs(this.dp, pg, "East", 10);
								stop = "梁";
								if (lstP.Count == 0) stop = "端梁";//隣のスラブがない
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar1x, str, fc, dia, false);
								string top  = stop  + "," + start + "," + stop2 + "," + fixStr[0];
								string down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								if (bar1y != bar1x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar1y, str, fc, dia, false);
									down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixEastUpper", top);
								if(!sec.IsSingle)pg.Info.Set("FixEastLower", down);
							}
							else
							{
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar1x, str, fc, 0, false);
								string top  = "無し," + start + "," + stop2 + "," + fixStr[0];
								string down = "無し," + start + "," + stop2 + "," + fixStr[1];
								if (bar1y != bar1x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar1y, str, fc, 0, false);
									down = "無し," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixEastUpper", top);
								if(!sec.IsSingle)pg.Info.Set("FixEastLower", down);
							}
							//スラブ　西
							start = "0";
							stop2 = "0";
							if (pg.Left != null) stop2 = pg.Left.GetLength().ToString("0");//他のスラブと重なっている
							List<LineObject> lstL4 = this.m_Rcd.GetSlabJointBeams(this.dp, pg, "West");
							if (lstL4.Count > 0)
							{//梁がある
								float dia = lstL4[0].Thickness;
								List<PolygonObject> lstP = this.m_Rcd.GetNeighborSlabs(this.dp, pg, "West", 10);
								stop = "梁";
								if (lstP.Count == 0) stop = "端梁";//隣のスラブがない
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar1x, str, fc, dia, false);
								string top  = stop  + "," + start + "," + stop2 + "," + fixStr[0];
								string down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								if (bar1y != bar1x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", stop, bar1y, str, fc, dia, false);
									down = stop  + "," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixWestUpper", top);
								if(!sec.IsSingle)pg.Info.Set("FixWestLower", down);
							}
							else
							{
								string[] fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar1x, str, fc, 0, false);
								string top  = "無し," + start + "," + stop2 + "," + fixStr[0];
								string down = "無し," + start + "," + stop2 + "," + fixStr[1];
								if (bar1y != bar1x)
								{
									fixStr = this.m_Rcd.GetFixString(lstFix, "スラブ", "端部", "無し", bar1y, str, fc, 0, false);
									down = "無し," + start + "," + stop2 + "," + fixStr[1];
								}
								pg.Info.Set("FixWestUpper", top);
								if(!sec.IsSingle)pg.Info.Set("FixWestLower", down);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Only the message is kept: the original exception is not attached as the inner
				// exception, so its type and stack trace are lost.
				throw new ApplicationException(e.Message + "(" + this.Name + ".SetFix" + ")");
			}
		}
	}
}
