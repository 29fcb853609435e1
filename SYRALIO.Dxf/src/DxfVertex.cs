/*
 * Models one DXF VERTEX entity as a set of group-code and value pairs, and a typed list of such
 * vertices. Each field is a DxfData holding a DXF group code with its text value, so coordinates
 * are stored as strings and only turned into numbers when Point is read. The constructor and the
 * Point setter write X and Y from a PointF and always force Z to "0.0", which gives a flat 2D
 * vertex. The collection's Add(handle, layer, point) goes through that same constructor, and
 * Handle and Layer come from DxfEntityBase.
 */
using System;
using System.Collections;
using System.Drawing;
using Microsoft.VisualBasic;

namespace SYRALIO
{
    /// <summary>
    /// Only the subclass markers and X, Y and Z have accessors here; the width, bulge, flag,
    /// direction and mesh-index fields are not read or written by this class's members.
    /// </summary>
    public class DxfVertex : DxfEntityBase
    {
        #region "メンバ変数"
        /// <summary>
        /// Passed as the source name to InvalidCoordinateException when Point cannot parse X or Y.
        /// </summary>
        private string m_ClassName = "DxfVertex";						//ｸﾗｽ名

        private DxfData m_AcDbVertex = new DxfData("100", "AcDbVertex");			//ｻﾌﾞｸﾗｽﾏｰｶ

        private DxfData m_AcDb2dVertex = new DxfData("100", "AcDb2dVertex");		//2次元ﾎﾟﾘﾗｲﾝの頂点ﾃﾞｰﾀを表す事を示すｻﾌﾞｸﾗｽﾏｰｶ

        /// <summary>
        /// Group codes 10, 20 and 30 are the DXF coordinate codes; the values start empty until the
        /// constructor, the Point setter or the X/Y/Z setters fill them.
        /// </summary>
        private DxfData m_X = new DxfData("10", string.Empty);				//X座標値
        private DxfData m_Y = new DxfData("20", string.Empty);				//Y座標値
        private DxfData m_Z = new DxfData("30", string.Empty);				//Z座標値
        private DxfData m_StartWidth = new DxfData("40", string.Empty);		//始点での線幅

        private DxfData m_EndWidth = new DxfData("41", string.Empty);		//終点での線幅

        private DxfData m_Bulge = new DxfData("42", string.Empty);			//始点ﾊﾞﾙｼﾞ

        private DxfData m_VertexFlag = new DxfData("70", string.Empty);		//頂点ﾌﾗｸﾞ

        private DxfData m_FitCurveDirection =								//曲面ﾌｨｯﾃｨﾝｸﾞまたは曲線ﾌｨｯﾃｨﾝｸﾞ方向
            new DxfData("50", string.Empty);

        /// <summary>
        /// Codes 71 to 74 carry the vertex indices of a polyface mesh face.
        /// </summary>
        private DxfData m_PolyMeshIndex1 = new DxfData("71", string.Empty);	//多角形のﾒｯｼｭの頂点のｲﾝﾃﾞｯｸｽ

        private DxfData m_PolyMeshIndex2 = new DxfData("72", string.Empty);	//多角形のﾒｯｼｭの頂点のｲﾝﾃﾞｯｸｽ

        private DxfData m_PolyMeshIndex3 = new DxfData("73", string.Empty);	//多角形のﾒｯｼｭの頂点のｲﾝﾃﾞｯｸｽ

        private DxfData m_PolyMeshIndex4 = new DxfData("74", string.Empty);	//多角形のﾒｯｼｭの頂点のｲﾝﾃﾞｯｸｽ
        #endregion

        #region "ｺﾝｽﾄﾗｸﾀ"
        /// <summary>
        ///規定ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        public DxfVertex() { }

        /// <summary>
        ///ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="handle">ﾊﾝﾄﾞﾙ</param>
        /// <param name="layer">ﾚｲﾔー名</param>
        /// <param name="point">座標ﾃﾞｰﾀ</param>
        public DxfVertex(string handle, string layer, PointF point)
        {
            //ﾊﾝﾄﾞﾙ
            this.Handle.Data = handle;

            //ﾚｲﾔ名
            this.Layer.Data = layer;

            //X座標
            this.m_X.Data = point.X.ToString();

            //Y座標
            this.m_Y.Data = point.Y.ToString();

            //Z座標
            this.m_Z.Data = "0.0";
        }
        #endregion

        #region "ﾌﾟﾛﾊﾟﾃｨ"
        /// <summary>
        ///ｻﾌﾞｸﾗｽﾏｰｶ(読取専用)
        /// </summary>
        public DxfData AcDbVertex
        {
            get { return m_AcDbVertex; }
        }

        /// <summary>
        ///2次元ﾎﾟﾘﾗｲﾝ頂点のｻﾌﾞｸﾗｽﾏｰｶ(読取専用)
        /// </summary>
        public DxfData AcDb2dVertex
        {
            get { return m_AcDb2dVertex; }
        }

        /// <summary>
        ///X座標
        /// </summary>
        /// <returns>座標ﾃﾞｰﾀ</returns>
        public DxfData X
        {
            get { return m_X; }
            // Replaces the whole DxfData object, so a later Point set writes into whatever object
            // was assigned here, including one shared with another entity.
            set { m_X = value; }
        }

        /// <summary>
        ///Y座標
        /// </summary>
        /// <returns>座標ﾃﾞｰﾀ</returns>
        public DxfData Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        /// <summary>
        ///Z座標
        /// </summary>
        /// <returns>座標ﾃﾞｰﾀ</returns>
        public DxfData Z
        {
            get { return m_Z; }
            set { m_Z = value; }
        }

        /// <summary>
        ///座標ﾃﾞｰﾀ
        /// </summary>
        /// <returns>座標ﾃﾞｰﾀ</returns>
        public PointF Point
        {
            get
            {
                // Both texts must pass IsNumeric, otherwise the getter throws rather than
                // returning a default point; Z is never read, so the result is 2D.
                if ((Information.IsNumeric(m_X.Data) == true) && (Information.IsNumeric(m_Y.Data) == true))
                {
                    //座標値
                    float pX = Convert.ToSingle(m_X.Data);
                    // Example: X "12.5" and Y "-3" give PointF(12.5, -3).
                    float pY = Convert.ToSingle(m_Y.Data);

                    return new PointF(pX, pY);
                }
                else
                {
                    throw new InvalidCoordinateException("座標設定が無効です。", m_ClassName);
                }
            }
            // Overwrites Z with "0.0" even if Z held another value, and writes X and Y as each
            // float's ToString text.
            set
            {
                //X座標
                this.m_X.Data = value.X.ToString();

                //Y座標
                this.m_Y.Data = value.Y.ToString();

                //Z座標
                this.m_Z.Data = "0.0";
            }
        }
        #endregion
    }

    /// <summary>
    ///頂点 CollectionBase から派生したｺﾚｸｼｮﾝｸﾗｽ
    /// </summary>
    public class DxfVertexCollection : CollectionBase
    {
        #region "メンバ変数"
        private string m_ClassName = "DxfVertexCollection";						//ｸﾗｽ名
        #endregion

        #region "ｺﾝｽﾄﾗｸﾀ"
        /// <summary>
        ///規定ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        public DxfVertexCollection() { }
        #endregion

        #region "ﾌﾟﾛﾊﾟﾃｨ"
        /// <summary>
        ///ﾘｽﾄを取得または設定
        /// </summary>
        /// <param name="index">ｲﾝﾃﾞｯｸｽ</param>
        /// <returns>DxfVertex型のﾘｽﾄを取得または設定</returns>
        public DxfVertex this[int index]
        {
            // The cast throws InvalidCastException if the stored item is not a DxfVertex.
            get { return ((DxfVertex)this.List[index]); }
            set { this.List[index] = value; }
        }
        #endregion

        #region "ﾒｿｯﾄﾞ"
        /// <summary>
        ///ﾘｽﾄを追加
        /// </summary>
        /// <param name="vertex">DxfVertex型のﾘｽﾄ</param>
        public void Add(DxfVertex vertex) { this.List.Add(vertex); }

        /// <summary>
        ///ﾘｽﾄを追加
        /// </summary>
        /// <param name="handle">ﾊﾝﾄﾞﾙ</param>
        /// <param name="layer">ﾚｲﾔー名</param>
        /// <param name="point">座標ﾃﾞｰﾀ</param>
        public void Add(string handle, string layer, PointF point)
        {
            // The new vertex gets Z "0.0" from the constructor, like a vertex set through Point.
            DxfVertex vertex = new DxfVertex(handle, layer, point);

            this.List.Add(vertex);
        }

        /// <summary>
        ///ﾘｽﾄを削除
        /// </summary>
        /// <param name="index">ｲﾝﾃﾞｯｸｽ</param>
        public void Remove(int index)
        {
            // The index must lie in 0..Count-1; for a list of 3, index 3 or -1 throws
            // InvalidIndexException instead of the ArgumentOutOfRangeException that RemoveAt would
            // give.
            if ((index >= 0) && (index < this.Count))
            {
                this.List.RemoveAt(index);
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }
        #endregion
    }
}
