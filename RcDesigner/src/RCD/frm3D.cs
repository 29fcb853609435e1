/*
 * Shows one floor's members, concrete bodies and rebar, in a rotatable OpenGL view. On load it
 * copies the base lines and that floor's points, lines and polygons into a temporary DrawingPanel.
 * Rcd then fills the body and bar buffer lists from that panel, and the camera is framed on the
 * bounds of all their vertices. Each paint sets up an orbit camera from yaw, pitch and distance
 * around the target. It draws the bars first, then the bodies, sorted far to near. Any GL
 * exception sets Rcd.AccessViolation, and closing deletes every buffer while this control's
 * context is current.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using SYRALIO;

namespace RCD
{
	/// <summary>
	/// 3D表示ﾌｫｰﾑ：階の部材（躯体と鉄筋）を Rcd の 3D ﾊﾞｯﾌｧ作成（Set*Body / Set*Bar）で BufferGLX にし、OpenGL で描きます。
	/// ﾄﾞﾗｯｸﾞで回転、ﾎｲｰﾙで拡大縮小、[注視点]の後に伏図をｸﾘｯｸするとその点を注視点にします（frmDesigner.dp_MouseClick）。
	/// </summary>
	public class frm3D : Form
	{
		private System.ComponentModel.IContainer components = null;
		private ToolStrip tls;
		private ToolStripButton tbtTarget;
		private GLControl glc = null;
		private Rcd m_Rcd = null;
		private DrawingPanel m_Dp = null;
		/// <summary>
		/// Floor name; it titles the window and, as the suffix "_" + floor, picks which layers
		/// belong to this floor.
		/// </summary>
		private string m_Floor = string.Empty;
		private List<BufferGLX> m_Bodies = new List<BufferGLX>();   // 躯体
		private List<BufferGLX> m_Bars = new List<BufferGLX>();     // 鉄筋
		private bool m_Pointed = false;                             // 伏図で注視点の指定待ち
		private Vector3 m_Target = Vector3.Zero;                    // 注視点
		/// <summary>
		/// Distance from eye to target in model units; the near and far planes scale with it in
		/// glc_Paint, and this default stays only when no vertex is found.
		/// </summary>
		private float m_Distance = 10000f;
		/// <summary>
		/// Horizontal orbit angle in degrees; each pixel of left-drag adds 0.5 and it is never
		/// wrapped.
		/// </summary>
		private float m_Yaw = -30f;
		/// <summary>
		/// Vertical orbit angle in degrees, kept within -89..89 so the eye never lines up with the
		/// Z up vector.
		/// </summary>
		private float m_Pitch = 30f;
		/// <summary>
		/// Last mouse position; it is reset on mouse down and after each drag step, so each move
		/// event rotates only by its own delta.
		/// </summary>
		private Point m_MousePoint = Point.Empty;

		public frm3D(Rcd rcd, DrawingPanel dp, string floor)
		{
			InitializeComponent();
			m_Rcd = rcd;
			m_Dp = dp;
			m_Floor = floor;
		}

		/// <summary>伏図のｸﾘｯｸで注視点を受け取る状態か</summary>
		public bool Pointed
		{
			get { return m_Pointed; }
		}

		/// <summary>注視点（伏図でｸﾘｯｸされた点）</summary>
		public Vector3 Target
		{
			// Receiving a point ends pick mode and unchecks the button; the repaint is skipped if
			// Load has not yet created the GL control.
			set
			{
				m_Target = value;
				m_Pointed = false;
				tbtTarget.Checked = false;
				if (glc != null) glc.Invalidate();
			}
		}

		/// <summary>躯体と鉄筋の全ﾊﾞｯﾌｧ</summary>
		private List<BufferGLX> Buffers
		{
			// Builds a new list on each read, bodies then bars, so adding to or removing from it
			// leaves the two fields unchanged.
			get { List<BufferGLX> all = new List<BufferGLX>(m_Bodies); all.AddRange(m_Bars); return all; }
		}

		private void frm3D_Load(object sender, EventArgs e)
		{
			try
			{
				this.Text = "3D表示:" + m_Floor;
				glc = new GLControl();
				glc.Dock = DockStyle.Fill;
				this.Controls.Add(glc);
				glc.BringToFront();
				// The context is made current before the Set* calls below, so any GL work they do
				// goes to this control.
				glc.MakeCurrent();

				//階の部材だけの描画ﾊﾟﾈﾙ
				DrawingPanel floorDp = new DrawingPanel();
				// For floor "2F" the suffix is "_2F", so only layers whose names end with "_2F"
				// are copied.
				string suffix = "_" + m_Floor;
				// Base lines are copied for every floor, with no layer filter.
				for (int i = 0; i < m_Dp.BaseLines.Count; i++) floorDp.BaseLines.Add(m_Dp.BaseLines[i]);
				for (int i = 0; i < m_Dp.Points.Count; i++) if (m_Dp.Points[i].Layer.EndsWith(suffix)) floorDp.Points.Add(m_Dp.Points[i]);
				for (int i = 0; i < m_Dp.Lines.Count; i++) if (m_Dp.Lines[i].Layer.EndsWith(suffix)) floorDp.Lines.Add(m_Dp.Lines[i]);
				//基礎は基準階のもの（frmDesigner.DrawFootingBar と同じ）
				for (int i = 0; i < m_Dp.Polygons.Count; i++) if (m_Dp.Polygons[i].Layer.EndsWith(suffix) || (m_Dp.Polygons[i].Layer == "Footing" && m_Floor == m_Rcd.BaseFloor)) floorDp.Polygons.Add(m_Dp.Polygons[i]);

				// Body buffers go to m_Bodies and bar buffers to m_Bars; bars are drawn in this
				// list order, while bodies are re-sorted on every paint.
				m_Rcd.SetColumnBody(floorDp, m_Bodies, true);
				m_Rcd.SetBeamBody(floorDp, m_Bodies, true);
				m_Rcd.SetWallBody(floorDp, m_Bodies, true);
				m_Rcd.SetSlabBody(floorDp, m_Bodies, true);
				m_Rcd.SetFootingBody(floorDp, m_Bodies, true);
				m_Rcd.SetColumnBar(floorDp, m_Bars, true);
				m_Rcd.SetBeamBar(floorDp, m_Bars, true);
				m_Rcd.SetWallBar(floorDp, m_Bars, true);
				m_Rcd.SetSlabBar(floorDp, m_Bars, true);
				m_Rcd.SetFootingBar(floorDp, m_Bars, true);
				// The temporary panel is only needed while the buffers are built.
				floorDp.Dispose();

				//注視点と距離は部材の範囲から
				Vector3 min = new Vector3(float.MaxValue), max = new Vector3(float.MinValue);
				// The loop reads the first three floats of each vertex as its position, stepping 6
				// when normals are interleaved and 3 otherwise; i + 2 < Length skips a partial
				// vertex at the end.
				foreach (BufferGLX b in Buffers)
				{
					int stride = b.HasNormal ? 6 : 3;
					for (int i = 0; i + 2 < b.Data.Length; i += stride)
					{
						Vector3 v = new Vector3(b.Data[i], b.Data[i + 1], b.Data[i + 2]);
						min = Vector3.ComponentMin(min, v);
						max = Vector3.ComponentMax(max, v);
					}
				}
				// With no vertices min stays at MaxValue and max at MinValue, so this test fails
				// and the defaults are kept. Example: bounds (0,0,0) to (6000,8000,0) give target
				// (3000,4000,0) and distance 2×10000+1000 = 21000.
				if (min.X <= max.X)
				{
					m_Target = (min + max) / 2f;
					m_Distance = 2f * (max - min).Length + 1000f;
				}

				glc.Paint += new PaintEventHandler(glc_Paint);
				// Mouse down only records the drag start point; rotation happens in glc_MouseMove.
				glc.MouseDown += delegate(object s, MouseEventArgs me) { m_MousePoint = me.Location; };
				glc.MouseMove += new MouseEventHandler(glc_MouseMove);
				// A forward notch multiplies the distance by 0.8 and a backward one by 1.25; the
				// two are reciprocal, so one of each restores the distance.
				glc.MouseWheel += delegate(object s, MouseEventArgs me) { m_Distance *= (me.Delta > 0) ? 0.8f : 1.25f; glc.Invalidate(); };
				// Toggles pick mode and the button's checked state together; the Target setter
				// clears both again.
				tbtTarget.Click += delegate { m_Pointed = tbtTarget.Checked = !m_Pointed; };
				this.FormClosed += new FormClosedEventHandler(frm3D_FormClosed);
			}
			catch (Exception ex)
			{
				// GL（OpenTK）の異常：同じﾌﾟﾛｾｽでは再び 3D を開かない
				m_Rcd.AccessViolation = true;
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Close is queued with BeginInvoke, so it runs after this Load handler has
				// returned.
				this.BeginInvoke(new MethodInvoker(Close));
			}
		}

		private void glc_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			// Example: dragging 40 px to the right adds 20 degrees of yaw.
			m_Yaw += 0.5f * (e.X - m_MousePoint.X);
			// Example: pitch 85 with a 20 px downward drag gives 95, which is clamped to 89.
			m_Pitch = Math.Max(-89f, Math.Min(89f, m_Pitch + 0.5f * (e.Y - m_MousePoint.Y)));
			m_MousePoint = e.Location;
			glc.Invalidate();
		}

		private void glc_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				glc.MakeCurrent();
				GL.Viewport(0, 0, glc.ClientSize.Width, glc.ClientSize.Height);
				GL.ClearColor(Color.White);
				GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

				GL.MatrixMode(MatrixMode.Projection);
				// Max(1, …) keeps the aspect finite when the control has zero width or height, for
				// example when minimized.
				float aspect = Math.Max(1, glc.ClientSize.Width) / (float)Math.Max(1, glc.ClientSize.Height);
				// The near and far planes follow the distance, with a fixed far/near ratio of
				// 1000. Example: distance 21000 gives near 210 and far 210000.
				Matrix4 projection = Matrix4.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspect, m_Distance / 100f, m_Distance * 10f);
				GL.LoadMatrix(ref projection);

				GL.MatrixMode(MatrixMode.Modelview);
				float yaw = MathHelper.DegreesToRadians(m_Yaw), pitch = MathHelper.DegreesToRadians(m_Pitch);
				// Places the eye on a sphere around the target: yaw 0 and pitch 0 put it at target
				// − distance·Y, and positive pitch raises it along Z.
				Vector3 eye = m_Target + m_Distance * new Vector3((float)(Math.Cos(pitch) * Math.Sin(yaw)), -(float)(Math.Cos(pitch) * Math.Cos(yaw)), (float)Math.Sin(pitch));
				Matrix4 view = Matrix4.LookAt(eye, m_Target, Vector3.UnitZ);
				GL.LoadMatrix(ref view);

				GL.Enable(EnableCap.DepthTest);
				GL.Enable(EnableCap.Blend);
				GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
				if (OpenGLX.UseLighting)
				{
					GL.Enable(EnableCap.Lighting);
					GL.Enable(EnableCap.Light0);
					// With w = 1 the light is positional and sits at the eye, so the lit faces
					// follow the view.
					GL.Light(LightName.Light0, LightParameter.Position, new Vector4(eye, 1f));
				}
				OpenGLX.DrawAxis();

				//鉄筋を先に、半透明の躯体を遠い順に
				foreach (BufferGLX b in m_Bars) b.Draw();
				// The comparison takes b before a, so bodies are sorted by descending eye distance
				// of DistPoint; the translucent bodies then blend over the ones farther away.
				m_Bodies.Sort((a, b) => (eye - ToVector(b.DistPoint)).Length.CompareTo((eye - ToVector(a.DistPoint)).Length));
				// Bodies are still depth-tested against the bars, but they write no depth, so
				// overlapping translucent bodies do not cut each other out.
				GL.DepthMask(false);
				foreach (BufferGLX b in m_Bodies) b.Draw();
				// Depth writes must be on again before the next frame, because GL.Clear leaves the
				// depth buffer alone while the depth mask is false.
				GL.DepthMask(true);
				GL.Disable(EnableCap.Lighting);

				glc.SwapBuffers();
			}
			catch (Exception ex)
			{
				m_Rcd.AccessViolation = true;
				// Unhooks the handler, so a failing GL call shows its message once instead of on
				// every repaint.
				glc.Paint -= new PaintEventHandler(glc_Paint);
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private static Vector3 ToVector(Point3D p)
		{
			return new Vector3(p.X, p.Y, p.Z);
		}

		private void frm3D_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Nothing to delete if Load never created the GL control or its context is gone.
			if (glc == null || glc.Context == null) return;
			glc.MakeCurrent();
			// The context is made current so the deletes act on this control's GL objects.
			foreach (BufferGLX b in Buffers) b.Delete();
			m_Bodies.Clear();
			m_Bars.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the toolbar is built here; the GL control is created in frm3D_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.tls = new System.Windows.Forms.ToolStrip();
			this.tbtTarget = new System.Windows.Forms.ToolStripButton();
			this.tls.SuspendLayout();
			this.SuspendLayout();
			this.tls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tbtTarget });
			this.tls.Name = "tls";
			this.tbtTarget.Name = "tbtTarget";
			this.tbtTarget.Text = "注視点";
			this.tbtTarget.ToolTipText = "伏図でｸﾘｯｸした点を注視点にします";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 500);
			this.Controls.Add(this.tls);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "frm3D";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frm3D_Load);
			this.tls.ResumeLayout(false);
			this.tls.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
