/*
 * Keeps a drawing's text entities in a CollectionBase list and writes them out as TEXT entities.
 * The Add overloads mirror DxfText's constructors. Each first increments the Handle counter on the
 * shared Dxf and gives the new value to the text, so successive texts get consecutive handles.
 * Write emits each text in a fixed order, skips optional pairs whose value is empty, and returns
 * the number of lines written.
 */
using System;
using System.Collections.Generic;

using System.Drawing;		//PointF
using System.IO;			//StreamWriter

namespace SYRALIO
{
	//ﾃｷｽﾄｺﾚｸｼｮﾝｸﾗｽの宣言
	public class DxfTextCollection: System.Collections.CollectionBase
	{
		private string m_ClassName= "DxfTextCollection";	//ｸﾗｽ名

		//保護変数の宣言
		private Dxf m_Dxf= null;

		//非保護ｺﾝｽﾄﾗｸﾀの宣言
		public DxfTextCollection(Dxf dxf)
		{
			// The Dxf is kept for its Handle counter and for the Scale that DxfText's constructors
			// apply to height.
			m_Dxf= dxf;
		}

		//既定のﾌﾟﾛﾊﾟﾃｨの宣言
		public DxfText this[int index]
		{
			get{return((DxfText)List[index]);}
			set{List[index]= value;}
		}

		/// <summary>
		/// Adds a text built elsewhere as it is. Unlike the other overloads, no handle is assigned
		/// here.
		/// </summary>
		public void Add(DxfText text)
		{
			List.Add(text);
		}

		/// <summary>
		/// Handle is incremented before use: if it was 9, the new text gets 10, stored as "A".
		/// </summary>
		public void Add(string layer, string text, float height, PointF point)
		{
			//文字の登録
			m_Dxf.Handle++;
			int handle= m_Dxf.Handle;
			DxfText mtext= new DxfText(m_Dxf, handle, layer, text, height, point);
			List.Add(mtext);
		}

		public void Add(string layer, string text, float height, PointF point, string style)
		{
			//文字の登録
			m_Dxf.Handle++;
			int handle= m_Dxf.Handle;
			DxfText mtext= new DxfText(m_Dxf, handle, layer, text, height, point, style);
			List.Add(mtext);
		}

		public void Add(string layer, string text, float height, PointF point, string style, float rotateAngle)
		{
			//文字の登録
			m_Dxf.Handle++;
			int handle= m_Dxf.Handle;
			DxfText mtext= new DxfText(m_Dxf, handle, layer, text, height, point, style, rotateAngle);
			List.Add(mtext);
		}

		public void Add(string layer, string text, float height, float widthRatio,
			PointF point, string style)
		{
			//文字の登録
			m_Dxf.Handle++;
			int handle= m_Dxf.Handle;
			DxfText mtext= new DxfText(m_Dxf, handle, layer, text, height, widthRatio, point, style);
			List.Add(mtext);
		}

		public void Add(string layer, string text, float height, float widthRatio,
			PointF point, string style, float rotateAngle)
		{
			//文字の登録
			m_Dxf.Handle++;
			int handle= m_Dxf.Handle;
			DxfText mtext= new DxfText(m_Dxf, handle, layer,
				text, height, widthRatio, point, style, rotateAngle);
			List.Add(mtext);
		}

		public void Add(string layer, int color, string text, float height, float widthRatio,
			PointF point, string style, float rotateAngle)
		{
			//文字の登録
			m_Dxf.Handle++;
			int handle= m_Dxf.Handle;
			DxfText mtext= new DxfText(m_Dxf, handle, layer, color,
				text, height, widthRatio, point, style, rotateAngle);
			List.Add(mtext);
		}

		public void Remove(int index)
		{
			// Valid indexes are 0 to Count-1. Anything else, including -1 or Count, throws
			// InvalidIndexException instead of the list's own exception.
			if(index> -1 && index< Count)
			{
				//ｺﾚｸｼｮﾝから削除
				List.RemoveAt(index);
			}
			else
			{
				throw(new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName));
			}
		}

		public int Write(StreamWriter sw)
		{
			int noflines= 0;

			try
			{
				//ﾚｺｰﾄﾞのﾃﾞｰﾀ
				for(int lp1= 0; lp1< this.Count; ++lp1)
				{
					//文字ｴﾝﾃｨﾃｨのｲﾝｽﾀﾝｽ
					DxfText mtext= (DxfText)List[lp1];

					//出力
					//ｴﾝﾃｨﾃｨのﾍｯﾀﾞｰ部
					sw.WriteLine("0");
					// The type, handle, entity subclass marker and layer are always written,
					// giving 8 lines.
					sw.WriteLine("TEXT");
					sw.WriteLine(mtext.Handle.GCode);
					sw.WriteLine(mtext.Handle.Data);
					sw.WriteLine(mtext.AcDbEntity.GCode);
					sw.WriteLine(mtext.AcDbEntity.Data);
					sw.WriteLine(mtext.Layer.GCode);
					sw.WriteLine(mtext.Layer.Data);
					noflines+= 8;
					// LineType and Color are optional and written only when non-empty.
					if(mtext.LineType.Data!= string.Empty)
					{
						sw.WriteLine(mtext.LineType.GCode);
						sw.WriteLine(mtext.LineType.Data);
						noflines+= 2;
					}
					if(mtext.Color.Data!= string.Empty)
					{
						sw.WriteLine(mtext.Color.GCode);
						sw.WriteLine(mtext.Color.Data);
						noflines+= 2;
					}
					//文字のﾃﾞｰﾀ
					sw.WriteLine(mtext.AcDbText.GCode);
					sw.WriteLine(mtext.AcDbText.Data);
					sw.WriteLine(mtext.X1.GCode);
					sw.WriteLine(mtext.X1.Data);
					sw.WriteLine(mtext.Y1.GCode);
					sw.WriteLine(mtext.Y1.Data);
					sw.WriteLine(mtext.Z1.GCode);
					sw.WriteLine(mtext.Z1.Data);
					sw.WriteLine(mtext.Height.GCode);
					sw.WriteLine(mtext.Height.Data);
					sw.WriteLine(mtext.Text.GCode);
					sw.WriteLine(mtext.Text.Data);
					// The AcDbText marker, insertion point, height and text value are always
					// written, giving 12 lines.
					noflines+= 12;

					//	幅比率
					if(mtext.WidthRatio.Data!= string.Empty)
					{
						sw.WriteLine(mtext.WidthRatio.GCode);
						sw.WriteLine(mtext.WidthRatio.Data);
						noflines+= 2;
					}

					//	回転角
					if(mtext.RotateAngle.Data!= string.Empty)
					{
						sw.WriteLine(mtext.RotateAngle.GCode);
						sw.WriteLine(mtext.RotateAngle.Data);
						noflines+= 2;
					}

					//	斜体角
					if(mtext.ItalicAngle.Data!= string.Empty)
					{
						sw.WriteLine(mtext.ItalicAngle.GCode);
						sw.WriteLine(mtext.ItalicAngle.Data);
						noflines+= 2;
					}

					//	文字ｽﾀｲﾙ
					if(mtext.Style.Data!= string.Empty)
					{
						sw.WriteLine(mtext.Style.GCode);
						sw.WriteLine(mtext.Style.Data);
						noflines+= 2;
					}

					//	水平位置合せ
					if(mtext.Horizontal.Data!= string.Empty)
					{
						sw.WriteLine(mtext.Horizontal.GCode);
						sw.WriteLine(mtext.Horizontal.Data);
						noflines+= 2;
					}

					//	位置合せ点
					if(mtext.X2.Data!= string.Empty)
					{
						// X2 alone decides whether the second point is written. Y2 and Z2 are
						// emitted with it even if they are empty.
						sw.WriteLine(mtext.X2.GCode);
						sw.WriteLine(mtext.X2.Data);
						sw.WriteLine(mtext.Y2.GCode);
						sw.WriteLine(mtext.Y2.Data);
						sw.WriteLine(mtext.Z2.GCode);
						sw.WriteLine(mtext.Z2.Data);
						noflines+= 6;
					}

					sw.WriteLine(mtext.AcDbText.GCode);
					sw.WriteLine(mtext.AcDbText.Data);
					// Example: a text with every optional field empty gives 8 + 12 + 2 = 22 lines.
					noflines+= 2;

					//	垂直位置合せ(2つ目のｻﾌﾞｸﾗｽﾏｰｶの後)
					if(mtext.Vertical.Data!= string.Empty)
					{
						// Vertical is written after the second AcDbText marker, unlike Horizontal,
						// which comes before it.
						sw.WriteLine(mtext.Vertical.GCode);
						sw.WriteLine(mtext.Vertical.Data);
						noflines+= 2;
					}
				}

				//戻り値
				return(noflines);
			}
			catch(System.Exception exc)
			{
				// Any failure is rethrown as ApplicationException tagged with this method's name
				// and wrapping the original. Lines already written stay in the stream.
				throw(new ApplicationException(exc.Message + "\n(DxfTextCollection.Write)", exc));
			}
		}
	}
}
