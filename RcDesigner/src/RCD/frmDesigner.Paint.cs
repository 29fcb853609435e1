/*
 * Handles the drawing panel's object-selected event and paints a reinforcement overlay on top of
 * the panel. When objects are picked in move, copy, delete or stretch mode, the handler asks for a
 * confirmation, a distance or both. It then saves the drawing to the undo file and pushes that
 * file onto the undo stack while AvoidUndo is set, and applies the edit; its finally block resets
 * the panel on every path. The paint handler draws footing, wall, slab, beam and column bars for
 * the floor in cboFloor. Each Draw method looks up a section for an object through m_Rcd, places
 * the section's bars around that object, and converts them to screen coordinates with
 * dp.ConvertToUcs. Drawing errors are rewrapped as ApplicationException and shown by the paint
 * handler.
 */
#region using ディレクティブ
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Management;
using Microsoft.VisualBasic;
using SYRALIO;
#endregion

namespace RCD
{
	public partial class frmDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the edit chosen by dp.Mode on the current selection. Early returns still pass
        /// through the finally block, so the selection, stretch points and cursor are reset even
        /// when nothing was done.
        /// </summary>
        private void dp_ObjectSelected(object sender, ObjectSelectedEventArgs e)
        {
            frmDistance f=null;
            DialogResult ret=DialogResult.None;
            try
            {
                switch (this.dp.Mode)
                {
                    case ModeEnum.MoveEntities:

                        // Cancelling this confirmation returns without setting e.Cancel.
                        ret = MessageBox.Show("非表示のｵﾌﾞｼﾞｪｸﾄは移動されません。よろしいですか？", Application.ProductName,
                                              MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (ret == DialogResult.Cancel) return;

                        Cursor = Cursors.WaitCursor;

                        // 移動距離
                        f = new frmDistance();
                        f.Text = Application.ProductName + "－移動";
                        f.Prompt = "移動距離を入力して下さい。";
                        f.ShowDialog();
                        if (!f.Cancel)
                        {
                            float dx=f.X;
                            float dy=f.Y;
                            // A zero offset in both axes ends here before any undo snapshot is
                            // written, so it leaves no undo entry.
                            if (dx==0 && dy==0) return;

                            // The snapshot is taken before the move, so undoing restores the
                            // positions as they were before it; AvoidUndo is set first so that
                            // saving is not itself treated as an undoable change.
                            this.dp.AvoidUndo = true;
                            this.dp.Save(this.m_UndoFileName,false);
                            this.dp.UndoStack.Add(this.m_UndoFileName);

                            this.dp.MoveSelectedObjects(dx,dy);

                            this.dp.AvoidUndo = false;
                        }
                        else
                            e.Cancel = true;
                        break;

                    case ModeEnum.CopyEntities:

                        ret = MessageBox.Show("非表示のｵﾌﾞｼﾞｪｸﾄは複写されません。よろしいですか？", Application.ProductName,
                                              MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (ret == DialogResult.Cancel) return;

                        Cursor = Cursors.WaitCursor;

                        // 複写距離
                        f = new frmDistance();
                        f.Text = Application.ProductName + "－複写";
                        f.Prompt = "複写距離を入力して下さい。";
                        // The dialog starts with the values stored in m_PrevX and m_PrevY rather
                        // than empty fields.
                        f.X = this.m_PrevX;
                        f.Y = this.m_PrevY;
                        f.ShowDialog();
                        if (!f.Cancel)
                        {
                            float dx=f.X;
                            float dy=f.Y;
                            if (dx==0 && dy==0) return;

                            this.dp.AvoidUndo = true;
                            this.dp.Save(this.m_UndoFileName,false);
                            this.dp.UndoStack.Add(this.m_UndoFileName);

                            // The copies are returned so they can receive new ids below.
                            List<object> objList=this.dp.CopySelectedObjects(dx,dy);
                            for (int i=0;i<objList.Count;i++)
                            {
                                PointObject point=objList[i] as PointObject;
                                LineObject line=objList[i] as LineObject;
                                RectangleObject rect=objList[i] as RectangleObject;
                                PolygonObject poly=objList[i] as PolygonObject;
                                StringObject str=objList[i] as StringObject;

                                // GetMaxId is queried again for each copy after the previous one
                                // got its id, so copies are numbered one after another (max 10
                                // gives 11, then 12 if the new id is counted). Objects of types
                                // other than these five keep the id they came with.
                                if (point!=null) point.Id=this.dp.GetMaxId()+1;
                                else if (line!=null) line.Id=this.dp.GetMaxId()+1;
                                else if (rect!=null) rect.Id=this.dp.GetMaxId()+1;
                                else if (poly!=null) poly.Id=this.dp.GetMaxId()+1;
                                else if (str!=null) str.Id=this.dp.GetMaxId()+1;
                            }

                            this.dp.AvoidUndo = false;
                        }
                        break;

                    case ModeEnum.RemoveEntities:

                        ret = MessageBox.Show("選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？", Application.ProductName,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        // Delete needs only this confirmation; no distance is asked and the cursor
                        // is not changed.
                        if (ret == DialogResult.OK)
                        {
                            this.dp.AvoidUndo = true;
                            this.dp.Save(this.m_UndoFileName,false);
                            this.dp.UndoStack.Add(this.m_UndoFileName);

                            this.dp.RemoveSelectedObject();
                            
                            this.dp.AvoidUndo = false;
                        }

                        break;

                    // Stretch asks for no confirmation, and its dialog keeps its default title.
                    case ModeEnum.Stretch:
                        Cursor = Cursors.WaitCursor;

                        f = new frmDistance();
                        f.Prompt = "ｽﾄﾚｯﾁ距離を入力して下さい。";
                        f.ShowDialog();
                        if (!f.Cancel)
                        {
                            if (f.X == 0 && f.Y == 0) return;

                            this.dp.AvoidUndo = true;
                            this.dp.Save(this.m_UndoFileName,false);
                            this.dp.UndoStack.Add(this.m_UndoFileName);

                            // AvoidUndo is not cleared in this branch; the finally block clears
                            // it.
                            this.dp.Stretch(f.X, f.Y, true);
                        }
                        else e.Cancel=true;

                        break;
                }
            }
            catch (Exception ix)
            {
                // Any failure in the edit is shown as a message and does not propagate; the
                // finally block still runs afterwards.
                MessageBox.Show(ix.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // These resets run for every mode, including modes not handled by the switch.
                this.dp.AvoidUndo = false;
                this.dp.ClearSelectedObject();
                this.dp.ClearStretchPoints();
                this.SetLayerStatus();
                Cursor = Cursors.Default;
            }
        }

		/// <summary>
		/// Draws the bar overlay after the panel paints, so bars appear over the drawing. Later
		/// calls paint over earlier ones: footing, then wall, slab, beam and column.
		/// </summary>
		private void dp_Paint(object sender,PaintEventArgs e)
		{
			try
			{
				// With the overlay box unchecked, nothing beyond the panel's own drawing is
				// painted.
				if (!this.chkDrawRebar.Checked) return;

				//---------------------
				// 配筋図
				//---------------------
				if (!this.chkUpDown.Checked) this.DrawFootingBar(e.Graphics);

				// The footing call is skipped while chkUpDown is checked; the other four always
				// run and each checks its own box.
				this.DrawWallBar(e.Graphics);
				this.DrawSlabBar(e.Graphics);
				this.DrawBeamBar(e.Graphics);
				this.DrawColumnBar(e.Graphics);
			}
			catch (Exception ex)
			{
				// The Draw methods rethrow failures as ApplicationException, so they surface here
				// as a message during painting.
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Acts as a one-shot timer: it clears the panel's tooltip, resets the balloon style and
		/// stops itself.
		/// </summary>
		private void tm_Tick(object sender,EventArgs e)
		{
			this.tip.SetToolTip(this.dp,string.Empty);
			this.tip.IsBalloon=false;
			this.tm.Stop();
		}

		/// <summary>
		/// Sets the fill flag on every line in the wall layer of the floor named in cboFloor; lines
		/// in other layers are left unchanged.
		/// </summary>
		private void ChangeFill(bool isFill)
		{
			try
			{
				string st=this.cboFloor.Text;
				for (int i=0;i<this.dp.Lines.Count;i++)
				{
					if (this.dp.Lines[i].Layer == "Wall_" + st)
					{
						LineObject line=this.dp.Lines[i];
						line.IsFill=isFill;
					}
				}
			}
			catch (Exception ex)
			{
				// Only the message of the original exception is carried into the new one.
				throw new ApplicationException(ex.Message);
			}
		}

		#region 配筋図描画メソッド

		/// <summary>
		/// Draws column bars for each point in the Column layer of the current floor. The main
		/// bars, the hoop and the X and Y cross ties from the section are placed relative to the
		/// column point and rotated about it by the column's Rotate value.
		/// </summary>
		private void DrawColumnBar(Graphics g)
		{
			try
			{
				if (!this.chkColumn.Checked) return;

				Pen p=new Pen(Color.Black);
				SolidBrush b=new SolidBrush(Color.Black);
				string floor=this.cboFloor.Text;
				string layer="Column_" + floor;
				// The top or bottom bar set follows chkUpDown, not rdoTop as in the beam and slab
				// methods.
				bool isTop=(!this.chkUpDown.Checked);
				for (int i=0;i<this.dp.Points.Count;i++)
				{
					if (this.dp.Points[i].Layer == layer)
					{
						PointObject point=this.dp.Points[i];
						SecColumn sec=this.m_Rcd.GetSecColumn(point);
						if (sec!=null)
						{
							float r=0;
							// With no Rotate entry the angle stays 0, and every rotation step
							// below is skipped.
							if (point.Info.ContainsKey("Rotate")) r=Convert.ToSingle(point.Info["Rotate"]);

							// 主筋
							List<PointObject> pointlist=sec.GetMainBarList(isTop);
							for (int j=0;j<pointlist.Count;j++)
							{
								PointObject pc=pointlist[j];
								// Bar coordinates from the section are offsets from the column
								// point; they are turned into drawing coordinates before rotating.
								pc.Point=new PointF(point.X + pc.X,point.Y + pc.Y);
								if (r!=0) pc.Rotate(point.Point,r);

								// Each main bar is drawn as a filled dot of its own size and
								// colour in screen space.
								Rectangle rect=this.dp.ConvertToUcs(pc.Rectangle);
								b.Color=pc.Color;
								g.FillEllipse(b,rect);
							}

							// 帯筋
							ArrayList band=sec.GetBandSingle(isTop,"RightTop");
							for (int j=0;j<band.Count;j++)
							{
								LineObject line=band[j] as LineObject;
								if (line!=null)
								{
									line.Start=new PointF(point.X + line.Sx,point.Y + line.Sy);
									line.End=new PointF(point.X + line.Ex,point.Y + line.Ey);
									if (r!=0) line.Rotate(point.Point,r);

									Point pStart=this.dp.ConvertToUcs(line.Start);
									Point pEnd=this.dp.ConvertToUcs(line.End);
									p.Color=line.Color;
									// The pen is one pixel wider than the scaled real bar width.
									p.Width=this.dp.ConvertToUcs(line.RealWidth) + 1;
									g.DrawLine(p,pStart,pEnd);
								}
								else
								{
									ArcObject arc=band[j] as ArcObject;
									if (arc!=null)
									{
										arc.Center=new PointF(point.X + arc.Cx,point.Y + arc.Cy);
										if (r!=0) arc.Rotate(point.Point,r);

										RectangleF dr=arc.Rectangle;
										// Turns the arc's angles into a start and sweep for
										// DrawArc. Start 0 and End 90 give start 270 and sweep 90;
										// Start 300 and End 30 give start 330 and sweep -270,
										// which is wrapped to 90.
										float start=360 - arc.EndAngle;
										if (start==360) start=0;
										float sweep=arc.EndAngle - arc.StartAngle;
										if (sweep<0) sweep += 360;
										p.Color=arc.Color;
										p.Width=this.dp.ConvertToUcs(arc.RealWidth) + 1;
										g.DrawArc(p,this.dp.ConvertToUcs(dr),start,sweep);
									}
									else
									{
										// Hoop items that are neither lines nor arcs are treated
										// as circles; the center is offset but not rotated, since
										// a circle's outline does not change when rotated.
										CircleObject circle=band[j] as CircleObject;
										circle.Center=new PointF(point.X + circle.Cx,point.Y + circle.Cy);
										Rectangle rect=this.dp.ConvertToUcs(circle.Rectangle);
										p.Color=circle.Color;
										p.Width=this.dp.ConvertToUcs(circle.RealWidth) + 1;
										g.DrawEllipse(p,rect);
									}
								}
							}

							// 中子筋 X方向用
							List<ArrayList> arraylist=sec.GetCoreXSingle(false,true,isTop,0f,0f);
							// Each inner list is one cross tie made of lines and arcs; items that
							// are not lines are cast to arcs.
							for (int j=0;j<arraylist.Count;j++)
							{
								ArrayList al=arraylist[j];
								for (int k=0;k<al.Count;k++)
								{
									LineObject line=al[k] as LineObject;
									if (line!=null)
									{
										line.Start=new PointF(point.X + line.Sx,point.Y + line.Sy);
										line.End=new PointF(point.X + line.Ex,point.Y + line.Ey);
										if (r!=0) line.Rotate(point.Point,r);

										Point pStart=this.dp.ConvertToUcs(line.Start);
										Point pEnd=this.dp.ConvertToUcs(line.End);
										p.Color=line.Color;
										p.Width=this.dp.ConvertToUcs(line.RealWidth) + 1;
										g.DrawLine(p,pStart,pEnd);
									}
									else
									{
										ArcObject arc=al[k] as ArcObject;
										arc.Center=new PointF(point.X + arc.Cx,point.Y + arc.Cy);
										if (r!=0) arc.Rotate(point.Point,r);

										RectangleF dr=arc.Rectangle;
										float start=360 - arc.EndAngle;
										if (start==360) start=0;
										float sweep=arc.EndAngle - arc.StartAngle;
										if (sweep<0) sweep+=360;
										p.Color=arc.Color;
										p.Width=this.dp.ConvertToUcs(arc.RealWidth) + 1;
										g.DrawArc(p,this.dp.ConvertToUcs(dr),start,sweep);
									}
								}
							}

							// 中子筋 Y方向用
							List<ArrayList> arraylist2=sec.GetCoreYSingle(false,true,isTop,0f,0f);
							// The Y-direction ties are handled exactly like the X-direction ties
							// above.
							for (int j=0;j<arraylist2.Count;j++)
							{
								ArrayList al=arraylist2[j];
								for (int k=0;k<al.Count;k++)
								{
									LineObject line=al[k] as LineObject;
									if (line!=null)
									{
										line.Start=new PointF(point.X + line.Sx,point.Y + line.Sy);
										line.End=new PointF(point.X + line.Ex,point.Y + line.Ey);
										if (r!=0) line.Rotate(point.Point,r);

										Point pStart=this.dp.ConvertToUcs(line.Start);
										Point pEnd=this.dp.ConvertToUcs(line.End);
										p.Color=line.Color;
										p.Width=this.dp.ConvertToUcs(line.RealWidth) + 1;
										g.DrawLine(p,pStart,pEnd);
									}
									else
									{
										ArcObject arc=al[k] as ArcObject;
										arc.Center=new PointF(point.X + arc.Cx,point.Y + arc.Cy);
										if (r!=0) arc.Rotate(point.Point,r);

										RectangleF dr=arc.Rectangle;
										float start=360 - arc.EndAngle;
										if (start==360) start=0;
										float sweep=arc.EndAngle - arc.StartAngle;
										if (sweep<0) sweep+=360;
										p.Color=arc.Color;
										p.Width=this.dp.ConvertToUcs(arc.RealWidth) + 1;
										g.DrawArc(p,this.dp.ConvertToUcs(dr),start,sweep);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Draws beam plan bars for each line in the Beam layer. With chkUpDown checked, the layer
		/// of the floor above is used instead of the selected floor.
		/// </summary>
		private void DrawBeamBar(Graphics g)
		{
			try
			{
				if (!this.chkBeam.Checked) return;

				Pen p=new Pen(Color.Black);
				SolidBrush b=new SolidBrush(Color.Black);
				string floor=this.cboFloor.Text;
				if (this.chkUpDown.Checked) floor=this.GetUpperFloor();
				string layer="Beam_" + floor;
				bool isTop=this.rdoTop.Checked;
				// The combo index is shifted by one, so the first entry gives 1; with no selection
				// the index becomes 0.
				int topIndex=1;
				if (isTop)
					topIndex=this.cboTop.SelectedIndex + 1;
				else
					topIndex=this.cboBottom.SelectedIndex + 1;

				for (int i=0;i<this.dp.Lines.Count;i++)
				{
					if (this.dp.Lines[i].Layer == layer)
					{
						LineObject line=this.dp.Lines[i];
						SecBeam sec=this.m_Rcd.GetSecBeam(line);
						if (sec!=null)
						{
							float r=0;
							// Horizontal beams are turned by -90 degrees, and inclined ones by
							// their angle from Bottom minus 90. Any other beam is left unrotated.
							if (line.IsHorizontal)
								r=-90;
							else if (line.IsInclined)
							{
								r=line.GetAngle(line.Bottom);
								r-=90;
							}

							List<LineObject> lineList=sec.GetPlaneBars(line,isTop,topIndex);
							for (int j=0;j<lineList.Count;j++)
							{
								LineObject li=lineList[j];
								// Bar offsets are measured from the beam's Bottom point, and
								// rotation is also done about Bottom.
								PointF s=new PointF(line.Bottom.X + li.Sx,line.Bottom.Y + li.Sy);
								PointF e=new PointF(line.Bottom.X + li.Ex,line.Bottom.Y + li.Ey);
								li.Start=s;
								li.End=e;
								if (r!=0) li.Rotate(line.Bottom,r);

								s=this.dp.ConvertToUcs(li.Start);
								e=this.dp.ConvertToUcs(li.End);
								p.Color=li.Color;
								// Unlike the column bars, no extra pixel is added to the pen width
								// here.
								p.Width=this.dp.ConvertToUcs(li.RealWidth);
								g.DrawLine(p,s,e);
							}
						}
					}
				}

				return;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Draws wall bars for each line in the Wall layer of the current floor. Vertical bars
		/// appear as dots, and horizontal bars as bent chains drawn by DrawBar.
		/// </summary>
		private void DrawWallBar(Graphics g)
		{
			try
			{
				if (!this.chkWall.Checked) return;

				Pen p=new Pen(Color.Black);
				SolidBrush b=new SolidBrush(Color.Black);
				string floor=this.cboFloor.Text;
				string layer="Wall_" + floor;
				for (int i=0;i<this.dp.Lines.Count;i++)
				{
					if (this.dp.Lines[i].Layer == layer)
					{
						LineObject line=this.dp.Lines[i];
						SecWall sec=this.m_Rcd.GetSecWall(line);
						if (sec!=null)
						{
							float r=0;
							if (line.IsHorizontal)
								r=-90;
							else if (line.IsInclined)
							{
								r=line.GetAngle(line.Bottom);
								r-=90;
							}

							// 配筋情報
							PointF pBase=new PointF(50,50);
							// BasePoint is stored as "x,y"; without it the base defaults to
							// (50,50). Only its X value is passed on.
							if (line.Info.ContainsKey("BasePoint"))
							{
								string[] data=line.Info["BasePoint"].ToString().Split(',');
								pBase=new PointF(Convert.ToSingle(data[0]),Convert.ToSingle(data[1]));
							}

							// たて筋配筋情報
							List<PointObject> vbLineList=sec.GetVerticalBar(line,pBase.X,line.LeftTopMarker);
							// Vertical bars come as offsets from Bottom and are rotated about it
							// with the same angle rule as beams.
							for (int j=0;j<vbLineList.Count;j++)
							{
								PointObject point=vbLineList[j];
								point.Point=new PointF(line.Bottom.X + point.X,line.Bottom.Y + point.Y);
								if (r!=0) point.Rotate(line.Bottom,r);

								Rectangle rect=this.dp.ConvertToUcs(point.Rectangle);
								b.Color=point.Color;
								g.FillEllipse(b,rect);
							}

							// よこ筋配筋情報
							List<LineObject[]> hbLineList=sec.GetHorizontalBar(line,line.LeftTopMarker);
							string id=line.Info["Id"].ToString();
							// Each array is one horizontal bar made of connected segments; all of
							// its segments are placed and rotated before the chain is drawn.
							for (int j=0;j<hbLineList.Count;j++)
							{
								LineObject[] arrLines=hbLineList[j];
								for (int k=0;k<arrLines.Length;k++)
								{
									PointF s=new PointF(line.Bottom.X + arrLines[k].Sx,line.Bottom.Y + arrLines[k].Sy);
									PointF e=new PointF(line.Bottom.X + arrLines[k].Ex,line.Bottom.Y + arrLines[k].Ey);
									arrLines[k].Start=s;
									arrLines[k].End=e;
									if (r!=0) arrLines[k].Rotate(line.Bottom,r);
								}

								// The first segment's width is passed to DrawBar as the bend
								// radius for the whole chain.
								float width=arrLines[0].Width;
								this.DrawBar(g,arrLines,width);
							}
						}
					}
				}

				return;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawWallBar)");
			}
		}

		/// <summary>
		/// Draws a chain of segments with a rounded bend of radius r at each joint. Each segment is
		/// shortened by the tangent length at both ends, and the arc is drawn between them.
		/// </summary>
		private void DrawBar(Graphics g,LineObject[] lines,float r)
		{
			try
			{
				Pen p=new Pen(Color.Black);

				// A single segment has no joints and is drawn straight.
				if (lines.Length==1)
				{
					LineObject line1=lines[0];
					Point p1=this.dp.ConvertToUcs(line1.Start);
					Point p2=this.dp.ConvertToUcs(line1.End);
					p.Color=line1.Color;
					p.Width=this.dp.ConvertToUcs(line1.RealWidth);
					g.DrawLine(p,p1,p2);
				}
				else
				{
					// vs carries the trim from the previous joint, so the start of the next
					// segment is shortened by the same amount.
					float vs=0;
					for (int i=0;i<lines.Length - 1;i++)
					{
						LineObject line1=lines[i];
						LineObject line2=lines[i + 1];

						// The arc center, start angle and sweep are taken from the untrimmed pair
						// of segments.
						float[] data=this.m_Rcd.GetArcParameter(line1,line2,r,true);

						// The pen takes its colour and width from this clone of the untrimmed
						// segment.
						LineObject tmp=line1.Clone();
						if (vs != 0) line1 = line1.GetExtendedLine(-vs, 0, true);
						float deg = DrawingPanel.GetAngleOfLines(line1, line2);
						double rad = Math.PI * deg / 180.0;
						double th = Math.Tan(rad / 2.0);
						// The tangent length is r / tan(angle / 2); for a 90 degree joint with r
						// 10, tan 45 is 1, so vs is 10.
						vs = r / (float)(th);
						// This shortens the end of the current segment so that it stops where the
						// arc begins.
						line1 = line1.GetExtendedLine(0, -vs, true);

						// たて線分
						Point p1=this.dp.ConvertToUcs(line1.Start);
						Point p2=this.dp.ConvertToUcs(line1.End);
						p.Color=tmp.Color;
						p.Width=this.dp.ConvertToUcs(tmp.RealWidth);
						g.DrawLine(p,p1,p2);

						// 円弧
						PointF pArc=new PointF(data[0],data[1]);
						float startAngle=data[2];
						float sweepAngle=data[3];
						// The rectangle's corner uses center Y plus r, because ConvertToUcs
						// receives the top edge in drawing coordinates.
						RectangleF rect=new RectangleF(new PointF(pArc.X - r,pArc.Y + r),new SizeF(r * 2,r * 2));
						g.DrawArc(p,this.dp.ConvertToUcs(rect),startAngle,sweepAngle);

						// 最後
						if (i==lines.Length - 2)
						{
							// The last segment is shortened only at its start and is then drawn
							// with the same pen.
							line2 = line2.GetExtendedLine(-vs, 0, true);
							p1=this.dp.ConvertToUcs(line2.Start);
							p2=this.dp.ConvertToUcs(line2.End);
							g.DrawLine(p,p1,p2);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Draws slab bars for each polygon in the Slab layer; with chkUpDown checked, the floor
		/// above is used. The section returns bars already in drawing coordinates, so they are only
		/// converted to the screen, with no offset or rotation.
		/// </summary>
		private void DrawSlabBar(Graphics g)
		{
			try
			{
				if (!this.chkSlab.Checked) return;

				Pen p=new Pen(Color.Black);
				SolidBrush b=new SolidBrush(Color.Black);
				string floor=this.cboFloor.Text;
				if (this.chkUpDown.Checked) floor=this.GetUpperFloor();
				string layer="Slab_" + floor;
				bool isTop=this.rdoTop.Checked;
				for (int i=0;i<this.dp.Polygons.Count;i++)
				{
					if (this.dp.Polygons[i].Layer == layer)
					{
						PolygonObject po=this.dp.Polygons[i];
						SecSlab sec=this.m_Rcd.GetSecSlab(po);
						if (sec!=null)
						{
							// ひとつの床に複数配筋される可能性がある
							List<LineObject> hlines=sec.GetHorizontalBar(this.m_Rcd,this.dp,po,isTop);
							// A slab can hold more than one bar layout, so every returned line is
							// drawn, horizontal ones first and then vertical ones.
							for (int j=0;j<hlines.Count;j++)
							{
								LineObject line=hlines[j];
								PointF s=(PointF)this.dp.ConvertToUcs(line.Start);
								PointF e=(PointF)this.dp.ConvertToUcs(line.End);
								p.Color=line.Color;
								p.Width=this.dp.ConvertToUcs(line.RealWidth);
								g.DrawLine(p,s,e);
							}

							// ひとつの床に複数配筋される可能性がある
							List<LineObject> vlines=sec.GetVerticalBar(this.m_Rcd,this.dp,po,isTop);
							for (int j=0;j<vlines.Count;j++)
							{
								LineObject line=vlines[j];
								PointF s=(PointF)this.dp.ConvertToUcs(line.Start);
								PointF e=(PointF)this.dp.ConvertToUcs(line.End);
								p.Color=line.Color;
								p.Width=this.dp.ConvertToUcs(line.RealWidth);
								g.DrawLine(p,s,e);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawSlabBar)");
			}
		}

		/// <summary>
		/// Draws plan bars for footing polygons, but only while the selected floor equals the base
		/// floor. The Footing layer name has no floor suffix.
		/// </summary>
		private void DrawFootingBar(Graphics g)
		{
			try
			{
				if (!this.chkFooting.Checked) return;

				Pen p=new Pen(Color.Black);
				SolidBrush b=new SolidBrush(Color.Black);

				// On any other floor the method returns before looking at any polygons.
				if (cboFloor.Text != this.m_Rcd.BaseFloor) return;

				string layer="Footing";
				bool isTop=rdoTop.Checked;
				for (int i=0;i<this.dp.Polygons.Count;i++)
				{
					if (this.dp.Polygons[i].Layer == layer)
					{
						PolygonObject po=this.dp.Polygons[i];
						SecFooting sec=this.m_Rcd.GetSecFooting(po);
						if (sec!=null)
						{
							// ひとつの床に複数配筋される可能性がある
							List<LineObject> plane=sec.GetGetPlaneBars(po,isTop);
							for (int j=0;j<plane.Count;j++)
							{
								LineObject line=plane[j];
								// Bar offsets are measured from the polygon's C point, or from its
								// G point when the section shape name contains 三角形 (triangle). No
								// rotation is applied.
								float px=po.Cx;
								float py=po.Cy;
								if (sec.Shape.IndexOf("三角形") != -1)
								{
									px = po.Gx;
									py = po.Gy;
								}
								PointF s=new PointF(px + line.Sx,py + line.Sy);
								PointF e=new PointF(px + line.Ex,py + line.Ey);
								s=(PointF)this.dp.ConvertToUcs(s);
								e=(PointF)this.dp.ConvertToUcs(e);
								p.Color=line.Color;
								p.Width=this.dp.ConvertToUcs(line.RealWidth);
								g.DrawLine(p,s,e);
							}
						}
					}
				}

				return;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawFootingBar)");
			}
		}

		#endregion 配筋図描画メソッド
    }
}
