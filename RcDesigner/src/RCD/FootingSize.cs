/*
 * FootingSize holds one footing's dimensions in centimetres: input sizes, width, heights, riser
 * thicknesses, per-corner chamfers and a continuous-footing type string. Most members are plain
 * get/set properties over private fields. H1 and H2 are read-only values derived from DepthTip and
 * DepthBase. CopyStb fills the object from an SYRALIO.StbSizeFoundationRc record, leaves Tx and Ty
 * untouched, and sets the shared ChamferX/ChamferY only when all four corner chamfers agree.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RCD
{
    //------------------------------
    // 基礎の符号
    //------------------------------
    public class FootingSize
    {
        /// <summary>
        /// Every float field starts at 0, so a fresh object describes a zero-size footing until its
        /// setters or CopyStb are called.
        /// </summary>
        private float	m_Dx		= 0;							// フーチング入力寸法[cm] X方向
		private float	m_Dy		= 0;							// フーチング入力寸法[cm] Y方向
		private float	m_Width		= 0;							// フーチング幅[cm]
		private float	m_Dbase		= 0;							// 基礎有効寸法[cm] 超高層ADEPT
		private float	m_Depth		= 0;							// フーチング高さ[cm]	m_Depth == DepthBase
		private float	m_DepthBase	= 0;							// フーチング高さ[cm]	下面より上端
		private float   m_DepthTip	= 0;							// フーチング高さ[cm]	下面より立上り下端	m_DepthTip <= m_Depth
		private float	m_Tx		= 0;							// 立上り厚さ X[cm]		0のとき出隅フーチングとして処理する
		private float	m_Ty		= 0;							// 立上り厚さ Y[cm]

		private	float	m_Chamfer	= 0;							// 隅切り寸法[cm]（出幅）
		private	float	m_ChamferX	= 0;							// X方向隅切り寸法[cm]（隅1以外0の時は無視）
		private float	m_ChamferY	= 0;							// Y方向隅切り寸法[cm]（隅1以外0の時は無視）
		/// <summary>
		/// The four X/Y pairs are corners 1 to 4, numbered counterclockwise. CopyStb loads them
		/// from Chamfer1X/Chamfer1Y through Chamfer4X/Chamfer4Y in the same order.
		/// </summary>
		private	float	m_ChamferX1	= 0;							// 四角形表示用 反時計回り
		private	float	m_ChamferY1 = 0;
		private float	m_ChamferX2 = 0;
		private float	m_ChamferY2 = 0;
		private float	m_ChamferX3 = 0;
		private float	m_ChamferY3 = 0;
		private float	m_ChamferX4 = 0;
		private float	m_ChamferY4 = 0;
		
		/// <summary>
		/// Starts as an empty string rather than null, so reading it before any assignment never
		/// yields null.
		/// </summary>
		private string m_ContinuousType = string.Empty;				// 連続フーチング 柱位置関係タイプ

        //--------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------
        public FootingSize()
        {}

        //--------------------------------------------------
        // プロパティ
        //--------------------------------------------------
        /// <summary>
        /// フーチング入力寸法[cm] X方向
        /// </summary>
        public float Dx
        {
            get { return m_Dx; }
            set { m_Dx = value; }
        }

        /// <summary>
        /// フーチング入力寸法[cm] Y方向
        /// </summary>
        public float Dy
        {
            get { return m_Dy; }
            set { m_Dy = value; }
        }
        
        /// <summary>
	    /// フーチング幅[cm]
	    /// </summary>
        public float Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        /// <summary>
	    /// 基礎有効寸法[cm] 超高層ADEPT
	    /// </summary>
        public float Dbase
        {
            get { return m_Dbase; }
            set { m_Dbase = value; }
        }

        /// <summary>
	    /// フーチング高さ[cm]	m_Depth == DepthBase
	    /// </summary>
        public float Depth
        {
            get { return m_Depth; }
            set { m_Depth = value; }
        }

        /// <summary>
	    /// フーチング高さ[cm]	下面より上端
	    /// </summary>
        public float DepthBase
        {
            get { return m_DepthBase; }
            set { m_DepthBase = value; }
        }
        
        /// <summary>
	    /// フーチング高さ[cm]	下面より立上り下端	m_DepthTip <= m_Depth
	    /// </summary>
        public float DepthTip
        {
            get { return m_DepthTip; }
            set { m_DepthTip = value; }
        }

        /// <summary>
	    /// 立上り厚さ X[cm]		0のとき出隅フーチングとして処理する
	    /// </summary>
        public float Tx
        {
            get { return m_Tx; }
            set { m_Tx = value; }
        }

        /// <summary>
	    /// 立上り厚さ Y[cm]
	    /// </summary>
        public float Ty
        {
            get { return m_Ty; }
            set { m_Ty = value; }
        }

        /// <summary>
        /// 上端からの指標
        /// </summary>
        public float H1
        {
            // Returns DepthTip unchanged: the height from the footing bottom to the lower end of
            // the riser.
            get { return m_DepthTip; }
        }

        /// <summary>
        /// 上端からの指標
        /// </summary>
        public float H2
        {
            // This is the span from the riser's lower end up to the footing top. It is not
            // clamped, so it goes negative if DepthTip exceeds DepthBase. For example, DepthBase
            // 100 and DepthTip 30 give H2 = 70.
            get { return m_DepthBase - m_DepthTip; }
        }

        /// <summary>
        /// 隅切り寸法[cm]（出幅）
        /// </summary>
        public float Chamfer
        {
            get { return m_Chamfer; }
            set { m_Chamfer = value; }
        }

        /// <summary>
        /// Ⅹ方向隅切り寸法[cm]（隅1以外0の時は無視）
        /// </summary>
        public float ChamferX
        {
            get { return m_ChamferX; }
            set { m_ChamferX = value; }
        }

        /// <summary>
        /// Ｙ方向隅切り寸法[cm]（隅1以外0の時は無視）
        /// </summary>
        public float ChamferY
        {
            get { return m_ChamferY; }
            set { m_ChamferY = value; }
        }
        /// <summary>
        /// 隅切り寸法[cm]（出幅）
        /// </summary>
        public float ChamferX1
        {
            get { return m_ChamferX1; }
            set { m_ChamferX1 = value; }
        }

        /// <summary>
        /// Ｙ方向隅切り寸法[cm]（隅1以外0の時は無視）
        /// </summary>
        public float ChamferY1
        {
            get { return m_ChamferY1; }
            set { m_ChamferY1 = value; }
        }
        /// <summary>
        /// 隅切り寸法[cm]（出幅）
        /// </summary>
        public float ChamferX2
        {
            get { return m_ChamferX2; }
            set { m_ChamferX2 = value; }
        }

        /// <summary>
        /// Ｙ方向隅切り寸法[cm]（隅1以外0の時は無視）
        /// </summary>
        public float ChamferY2
        {
            get { return m_ChamferY2; }
            set { m_ChamferY2 = value; }
        }
        /// <summary>
        /// 隅切り寸法[cm]（出幅）
        /// </summary>
        public float ChamferX3
        {
            get { return m_ChamferX3; }
            set { m_ChamferX3 = value; }
        }

        /// <summary>
        /// Ｙ方向隅切り寸法[cm]（隅1以外0の時は無視）
        /// </summary>
        public float ChamferY3
        {
            get { return m_ChamferY3; }
            set { m_ChamferY3 = value; }
        }
        /// <summary>
        /// 隅切り寸法[cm]（出幅）
        /// </summary>
        public float ChamferX4
        {
            get { return m_ChamferX4; }
            set { m_ChamferX4 = value; }
        }

        /// <summary>
        /// Ｙ方向隅切り寸法[cm]（隅1以外0の時は無視）
        /// </summary>
        public float ChamferY4
        {
            get { return m_ChamferY4; }
            set { m_ChamferY4 = value; }
        }
		
		/// <summary>
        /// 連続フーチングでの柱基礎の位置関係
        /// </summary>
        public string ContinuousType
        {
            get { return m_ContinuousType; }
            set { m_ContinuousType = value; }
        }

        //--------------------------------------------------
        // メソッド
        //--------------------------------------------------
        /// <summary>
        /// Stb→RC-Designer
        /// </summary>
        /// <param name="s"></param>
        public void CopyStb(SYRALIO.StbSizeFoundationRc s)
        {
            // Each source value is converted with an explicit float cast before being stored.
            this.m_Dx = (float)s.Dx;
            this.m_Dy = (float)s.Dy;
            this.m_Width = (float)s.Width;
            this.m_Dbase = (float)s.Dbase;
            this.m_Depth = (float)s.Depth;
            this.m_DepthBase= (float)s.DepthBase;
            this.m_DepthTip = (float)s.DepthTip;
            // Chamfer is copied directly. ChamferX and ChamferY are not read from the source; they
            // are decided by the comparison below.
            this.m_Chamfer = (float)s.Chamfer;
            // Corner n of the source maps to m_ChamferXn/m_ChamferYn, so the counterclockwise
            // numbering must match the source's corner numbering.
            this.m_ChamferX1= (float)s.Chamfer1X;
            this.m_ChamferY1= (float)s.Chamfer1Y;
            this.m_ChamferX2= (float)s.Chamfer2X;
            this.m_ChamferY2= (float)s.Chamfer2Y;
            this.m_ChamferX3= (float)s.Chamfer3X;
            this.m_ChamferY3= (float)s.Chamfer3Y;
            this.m_ChamferX4= (float)s.Chamfer4X;
            this.m_ChamferY4= (float)s.Chamfer4Y;

            // This uses exact float equality across all four corners for both X and Y. If every
            // corner is (10, 5), ChamferX becomes 10 and ChamferY becomes 5. If any single corner
            // differs, for example corner 3 has X = 0, the block is skipped. ChamferX and ChamferY
            // then keep their previous values, which is 0 on a new object.
            if (this.m_ChamferX2 == this.m_ChamferX1 && this.m_ChamferX3 == this.m_ChamferX1 && this.m_ChamferX4 == this.m_ChamferX1 &&
                this.m_ChamferY2 == this.m_ChamferY1 && this.m_ChamferY3 == this.m_ChamferY1 && this.m_ChamferY4 == this.m_ChamferY1)
            {
                this.m_ChamferX = this.m_ChamferX1;
                this.m_ChamferY = this.m_ChamferY1;
            }
            // Assigned directly from the source, replacing the empty-string default with whatever
            // the record holds.
            this.m_ContinuousType = s.ContinuousType;
        }
    }
}
