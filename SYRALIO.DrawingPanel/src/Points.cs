/*
 * Keeps an ordered list of PointObject items and the default shape, size, colour, line width, dash
 * style, fill and layer that several Add overloads and Clone give new points. Most structural
 * changes (indexer set, Add, Remove) raise BeforeChange, change the list, then raise Changed. Each
 * stored point's BeforeDataChange and DataChanged are subscribed to the collection's relay
 * handlers, so edits to a member reach the same two events. Visibility changes raise
 * LayerStatusChanged. The remaining methods filter by layer, sub-layer, exact coordinates, name,
 * tag or Info entry, copy or move points, and flatten the collection into DataTables.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SYRALIO
{
    public class Points : CollectionBase
	{
		/// <summary>
		/// Passed as the class identifier to every InvalidIndexException and
		/// ConvertDataTableException thrown here, and returned by ClassName.
		/// </summary>
		private const string m_ClassName = "Points";

        /// <summary>
        /// Raised before a structural change, and also relayed whenever a member point raises its
        /// own BeforeDataChange.
        /// </summary>
        public event System.EventHandler BeforeChange;
        /// <summary>
        /// Raised after a structural change, or relayed from a member point's DataChanged.
        /// </summary>
        public event System.EventHandler Changed;
        /// <summary>
        /// Raised by the Visible setter, and by the Show and Hide methods only when at least one
        /// point was actually touched.
        /// </summary>
        public event System.EventHandler LayerStatusChanged;

        /// <summary>
        /// Collection-wide defaults. Add(PointF) and Add(PointF, string) take every attribute from
        /// these fields, the two Add overloads without an isFill parameter take only m_IsFill, and
        /// Clone copies all seven into the new collection.
        /// </summary>
        private PointShapeEnum m_Shape = PointShapeEnum.Circle;
        /// <summary>
        /// An empty SizeF, so points built from the defaults have zero width and height unless a
        /// constructor or the Size property sets one.
        /// </summary>
        private System.Drawing.SizeF m_Size = new SizeF();
        private System.Drawing.Color m_Color = Color.Black;
        private float m_Width = 1;
        private System.Drawing.Drawing2D.DashStyle m_Style = System.Drawing.Drawing2D.DashStyle.Solid;
        private bool m_IsFill = false;
        private string m_Layer = string.Empty;
        private bool m_Visible = true;
        private bool m_Enabled = true;

        /// <summary>
        /// Consulted only by Add(PointF); when true, that overload adds without raising
        /// BeforeChange or Changed. The point is still hooked, so its own later events are relayed.
        /// </summary>
        private bool m_RestrainChange = false;
        /// <summary>
        /// Read only by GetProperties, where a point whose Layer equals any entry is left out of
        /// the table; null means nothing is excluded.
        /// </summary>
        private string[] m_ExcludedLayers = null;


        #region "Constructors"

        /// <summary>
        /// Keeps every field default: Circle, empty size, black, width 1, solid, unfilled, empty
        /// layer.
        /// </summary>
        public Points() : base() { }

        public Points(PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style,
            bool isFill, string layer) : base()
        {
            m_Shape = shape;
            m_Size = size;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_IsFill = isFill;
            m_Layer = layer;
        }

        /// <summary>
        /// Same as the full constructor except that m_IsFill stays false.
        /// </summary>
        public Points(PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style, 
            string layer) : base()
        {
            m_Shape = shape;
            m_Size = size;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        /// <summary>
        /// The layer default stays an empty string and m_IsFill stays false.
        /// </summary>
        public Points(PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style) : base()
        {
            m_Shape = shape;
            m_Size = size;
            m_Color = color;
            m_Width = width;
            m_Style = style;
        }


        #endregion

        #region "Properties"

        /// <summary>
        /// The getter casts the stored item, and an index outside 0..Count-1 throws from the
        /// underlying list, not InvalidIndexException. The setter moves the relay subscriptions
        /// from the outgoing item to the incoming one, inside a BeforeChange/Changed pair.
        /// </summary>
        public PointObject this[int index]
        {
            get
            {
                return (PointObject)this.List[index];
            }
            set
            {
                this.OnBeforeChange();
                if (this.List[index] != null)
                {
                    // Has to run before the assignment below, because this[index] is read back to
                    // find the outgoing item. Removal works with a fresh delegate because
                    // delegates to the same target and method compare equal.
                    this[index].BeforeDataChange -= new EventHandler(this.BeforeDataChange);
                    this[index].DataChanged -= new EventHandler(this.DataChanged);
                }
                this.List[index] = value;
                if (value != null)
                {
                    value.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                    value.DataChanged += new EventHandler(this.DataChanged);
                }
                this.OnChanged();
            }
        }

        /// <summary>
        /// The getter returns the first item whose Name equals name exactly, ordinal and
        /// case-sensitive, or null when none does. The setter replaces every match. For each
        /// replacement it raises BeforeChange, BeforeChange, Changed, Changed, because the int
        /// indexer it calls raises its own pair. No match means no events.
        /// </summary>
        public PointObject this[string name]
        {
            get
            {
                for(int i=0;i<this.Count;i++)
                {
                    if(this[i].Name == name) return this[i];
                }
                return null;
            }
            set
            {
                for(int i=0;i<this.Count;i++)
                {
                    if(this[i].Name == name)
                    {
                        this.OnBeforeChange();
                        this[i] = value;
                        this.OnChanged();
                    }
                }
            }
        }

        public string ClassName
        {
            get { return m_ClassName; }
        }

        public PointShapeEnum Shape
        {
            get { return m_Shape; }
            set { m_Shape = value; }
        }

        public System.Drawing.SizeF Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public System.Drawing.Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public float Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public System.Drawing.Drawing2D.DashStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        public bool IsFill
        {
            get { return m_IsFill; }
            set { m_IsFill = value; }
        }

        public string Layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        /// <summary>
        /// Changes only the collection's own flag and raises LayerStatusChanged; the member points'
        /// Visible values are left as they are.
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set 
            { 
                m_Visible = value;
                this.OnLayerStatusChanged();
            }
        }

        /// <summary>
        /// Only stores the flag; no event is raised and the points are untouched. SetEnabled is
        /// what changes the points.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// Stores the caller's array reference, so later edits to that array affect the next
        /// GetProperties call.
        /// </summary>
        public string[] ExcludedLayers
        {
            get { return m_ExcludedLayers; }
            set { m_ExcludedLayers = value; }
        }

        public bool RestrainChange
        {
            get { return m_RestrainChange; }
            set { m_RestrainChange = value; }
        }

        #endregion


        #region "Events"

        /// <summary>
        /// Each raiser checks for subscribers first, so with no handlers attached it does nothing.
        /// </summary>
        protected virtual void OnBeforeChange()
        {
            if (this.BeforeChange != null)
                this.BeforeChange(this, System.EventArgs.Empty);
        }

        protected virtual void OnChanged()
        {
            if (this.Changed != null)
                this.Changed(this, System.EventArgs.Empty);
        }

        protected virtual void OnLayerStatusChanged()
        {
            if (this.LayerStatusChanged != null)
                this.LayerStatusChanged(this, System.EventArgs.Empty);
        }


        #endregion

        #region "Public methods"

        #region "Add"
        public void Add(PointObject point)
        {
            // Each point is hooked to this collection's relay handlers until Remove unhooks it. A
            // point added to two collections, for example by AddPoints, raises change events on
            // both; the searches fill their results without hooking.
            this.OnBeforeChange();
            this.List.Add(point);
            this.OnChanged();
            // The point is hooked only after Changed has fired, so a Changed handler that edits
            // this new point is not relayed back through the collection.
            if (point != null)
            {
                point.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                point.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        /// <summary>
        /// This and the following overloads build a new PointObject and then follow the same order
        /// as Add(PointObject). They differ only in which PointObject constructor receives the
        /// arguments.
        /// </summary>
        public void Add(PointF point, float angle, string name, PointLocationEnum location, PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style, bool isFill, string layer)
        {
            PointObject pointObj = new PointObject(point, angle, name, location, shape, size, color, width, style, isFill, layer);
            this.OnBeforeChange();
            this.List.Add(pointObj);
            this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        public void Add(PointF point, float angle, string name, PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style, bool isFill, string layer)
        {
            PointObject pointObj = new PointObject(point, angle, name, shape, size, color, width, style, isFill, layer);
            this.OnBeforeChange();
            this.List.Add(pointObj);
            this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        public void Add(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style, bool isFill, string layer)
        {
            PointObject pointObj = new PointObject(point, name, shape, size, color, width, style, isFill, layer);
            this.OnBeforeChange();
            this.List.Add(pointObj);
            this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        /// <summary>
        /// The fill flag comes from the collection default m_IsFill; every other attribute comes
        /// from the arguments.
        /// </summary>
        public void Add(PointF point, float angle, string name, PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style, string layer)
        {
            PointObject pointObj = new PointObject(point, angle, name, shape, size, color, width, style, this.m_IsFill, layer);
            this.OnBeforeChange();
            this.List.Add(pointObj);
            this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        public void Add(PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, System.Drawing.Drawing2D.DashStyle style, string layer)
        {
            PointObject pointObj = new PointObject(point, name, shape, size, color, width, style, this.m_IsFill, layer);
            this.OnBeforeChange();
            this.List.Add(pointObj);
            this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        /// <summary>
        /// Colour, width, style, layer and fill are left to this PointObject constructor, not taken
        /// from the collection defaults.
        /// </summary>
        public void Add(PointF point, PointShapeEnum shape, SizeF size)
        {
            PointObject pointObj = new PointObject(point, shape, size);
            this.OnBeforeChange();
            this.List.Add(pointObj);
            this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        /// <summary>
        /// Every attribute except position and name comes from the collection defaults.
        /// </summary>
        public void Add(PointF point, string name)
        {
            PointObject pointObj = new PointObject(point, name, this.m_Shape, this.m_Size, 
                this.m_Color, this.m_Width, this.m_Style, this.m_IsFill, this.m_Layer);
            this.OnBeforeChange();
            this.List.Add(pointObj);
            this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        /// <summary>
        /// The only Add that honours RestrainChange. The point gets an empty name and the
        /// collection defaults.
        /// </summary>
        public void Add(PointF point)
        {
            PointObject pointObj = new PointObject(point, string.Empty, this.m_Shape, this.m_Size, this.m_Color, this.m_Width, this.m_Style, this.m_IsFill, this.m_Layer);
            if(!this.m_RestrainChange) this.OnBeforeChange();
            this.List.Add(pointObj);
            if (!this.m_RestrainChange) this.OnChanged();
            if (pointObj != null)
            {
                pointObj.BeforeDataChange += new EventHandler(this.BeforeDataChange);
                pointObj.DataChanged += new EventHandler(this.DataChanged);
            }
        }

        /// <summary>
        /// Adds the same PointObject instances, not copies, so afterwards a point belongs to both
        /// collections. Each point raises its own BeforeChange/Changed pair here.
        /// </summary>
        public void AddPoints(Points points)
        {
            for(int i=0;i<points.Count;i++)
            {
                PointObject pointObj = points[i];
                this.Add(pointObj);
            }
        }

        public void AddPoints(List<PointObject> points)
        {
            for (int i = 0; i < points.Count; i++)
            {
                PointObject pointObj = points[i];
                this.Add(pointObj);
            }
        }


        #endregion Add

        #region "Copy"

        /// <summary>
        /// Appends an offset copy of the item at index. For example, an item at (10, 5) with x = 3
        /// and y = -1 yields a new point at (13, 4) at the end of the list. The cloned Info is not
        /// passed to DrawingPanel.ShiftInfo here, unlike the PointObject overload. Visible and
        /// Enabled are not passed either, so the copy takes whatever the constructor sets.
        /// </summary>
        public void Copy(int index, float x, float y)
        {
            if (0 <= index && index < this.Count)
            {
                PointObject temp = (PointObject)this.List[index];

                PointF pt = new PointF(temp.X + x, temp.Y + y);

				PointObject newPt = new PointObject(pt, temp.Angle, temp.Name, temp.Location, temp.Shape, temp.Size, temp.Color, temp.Width, temp.Style, temp.IsFill, temp.Layer);
                newPt.Tag = temp.Tag;
				newPt.SubLayer = temp.SubLayer;
                newPt.Locked = temp.Locked;
                // Hashtable.Clone gives the copy its own table; the values inside are the same
                // references.
                newPt.Info = temp.Info.Clone();

                this.Add(newPt);
            }
            else
            {
                // Thrown for any index outside 0..Count-1, tagged with the class name.
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }


        /// <summary>
        /// Source does not have to belong to this collection. The offset is applied to X and Y, and
        /// the cloned Info plus the same offset go to DrawingPanel.ShiftInfo, so the source's own
        /// table is not the one handed over.
        /// </summary>
        public void Copy(PointObject source, float x, float y)
        {
            PointF pt = new PointF(source.X + x, source.Y + y);
            PointObject newPt = new PointObject(pt, 
                    source.Angle, source.Name, source.Location, source.Shape, source.Size, source.Color, source.Width, source.Style, source.IsFill, source.Layer);
            newPt.Tag = source.Tag;
            newPt.SubLayer = source.SubLayer;
            newPt.Locked = source.Locked;
            newPt.Info = source.Info.Clone();
            DrawingPanel.ShiftInfo(newPt.Info, x, y);

            this.Add(newPt);
        }


        #endregion Copy

        #region "Move"
        /// <summary>
        /// Shifts the stored point in place. This method raises no event of its own, and unlike
        /// Move(PointObject) it does not pass Info to DrawingPanel.ShiftInfo.
        /// </summary>
        public void Move(int index, float x, float y)
        {
            if (0 <= index && index < this.Count)
            {
                PointObject temp = (PointObject)this.List[index];
                temp.X += x;
                temp.Y += y;
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

		/// <summary>
		/// There is no membership check, so any PointObject can be moved through this method, and a
		/// null point throws when X is read.
		/// </summary>
		public void Move(PointObject point, float x, float y)
		{
			point.X += x;
			point.Y += y;
			DrawingPanel.ShiftInfo(point.Info, x, y);
		}

        /// <summary>
        /// A zero angle returns at once. Otherwise each point's own Rotate is called with the same
        /// centre and angle.
        /// </summary>
        public void Rotate(PointF center, float angle)
        {
            if (angle == 0) return;

            for (int i = 0; i < this.Count; i++)
            {
                this[i].Rotate(center, angle);
            }
        }


        #endregion Move

        #region "Remove"

        /// <summary>
        /// Removes each listed point through Remove(PointObject), so points that are not present
        /// are skipped silently.
        /// </summary>
        public void RemoveRange(Points points)
        {
            for(int i=0;i<points.Count;i++)
            {
                this.Remove(points[i]);
            }
        }

        public void RemoveRange(List<PointObject> points)
        {
            for (int i = 0; i < points.Count; i++)
            {
                this.Remove(points[i]);
            }
        }

        /// <summary>
        /// Unhooks the item before RemoveAt, because afterwards this[index] would refer to the next
        /// item.
        /// </summary>
        public void Remove(int index)
        {
            if (0 <= index && index < this.Count)
            {
                this.OnBeforeChange();
                if (this[index] != null)
                {
                    this[index].BeforeDataChange -= new EventHandler(this.BeforeDataChange);
                    this[index].DataChanged -= new EventHandler(this.DataChanged);
                }
                this.List.RemoveAt(index);
                this.OnChanged();
            }
            else
            {
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }

        /// <summary>
        /// A point not in the list is ignored and raises no events. If the same instance was added
        /// twice, only one occurrence and one pair of subscriptions are removed, so the other
        /// occurrence stays hooked.
        /// </summary>
        public void Remove(PointObject point)
        {
            if (this.List.Contains(point))
            {
                this.OnBeforeChange();
                if (point != null)
                {
                    point.BeforeDataChange -= new EventHandler(this.BeforeDataChange);
                    point.DataChanged -= new EventHandler(this.DataChanged);
                }
                this.List.Remove(point);
                this.OnChanged();
            }
        }

        /// <summary>
        /// Walks backwards so removing item i does not shift items that have not been visited yet.
        /// Layer comparison is exact and case-sensitive. For example, with layers {"A"} and items
        /// [A, B, A], i = 2 removes one A, i = 1 is skipped and i = 0 removes the other, leaving
        /// [B]. A duplicate entry in layer just calls Remove again, which does nothing.
        /// </summary>
        public void Clear(string[] layer)
        {
            for (int i = this.List.Count - 1; i >= 0; i--)
            {
                PointObject point = (PointObject)this.List[i];
                for (int j = 0; j < layer.Length; j++)
                {
                    if (point.Layer == layer[j]) this.Remove(point);
                }
            }
        }

        #endregion Remove

        public bool Contains(PointObject point)
        {
            return this.List.Contains(point);
        }

        /// <summary>
        /// Compares coordinates only, with exact float equality and no tolerance; name, layer and
        /// identity are ignored.
        /// </summary>
        public bool ContainsPoint(PointObject point)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Point.Equals(point.Point)) return true;
            }
            return false;
        }


        /// <summary>
        /// Returns the first position whose item Equals point, or -1.
        /// </summary>
        public int IndexOf(PointObject point)
        {
            for (int i = 0; i < this.Count; i++)
            {
                PointObject temp = (PointObject)this.List[i];
                if (temp.Equals(point))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Builds a new collection with the same defaults and a new PointObject for each item,
        /// including Visible and Enabled, with Info cloned and Tag copied. The collection's own
        /// Visible, Enabled, ExcludedLayers, RestrainChange and event subscribers are not carried
        /// over. The copies are hooked to the clone only.
        /// </summary>
        public Points Clone()
        {
            Points clone = new Points(this.m_Shape, this.m_Size, this.m_Color, this.m_Width, this.m_Style, 
                this.m_IsFill, this.m_Layer);
            for(int i=0;i<this.Count;i++)
            {
                PointObject temp = (PointObject)this.List[i];

                PointObject newPt = new PointObject(temp.Point, temp.Angle, temp.Name, temp.Location, temp.Shape, temp.Size,
                    temp.Color, temp.Width, temp.Style, temp.IsFill, temp.Layer, temp.Visible, temp.Enabled);
                newPt.Tag = temp.Tag;
                newPt.SubLayer = temp.SubLayer;
                newPt.Locked = temp.Locked;
                newPt.Info = temp.Info.Clone();

                clone.Add(newPt);
            }
            return clone;
        }

        /// <summary>
        /// isChange becomes true as soon as there is any item, so an empty collection raises no
        /// event.
        /// </summary>
        public void ShowLayer()
        {
            bool isChange = false;
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                pt.Visible = true;
                isChange = true;
            }
            if (isChange) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// Matching ignores case through ToUpper. With partialMatch, layer may appear anywhere in
        /// the point's layer: "wall" matches "OUTERWALL", while an exact match accepts only "Wall",
        /// "WALL" and so on. An empty layer with partialMatch matches every point, since IndexOf of
        /// an empty string is 0.
        /// </summary>
        public void ShowLayer(string layer, bool partialMatch = false)
        {
            bool isChange = false;
            if (partialMatch == false)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PointObject pt = (PointObject)this.List[i];
                    if (pt.Layer.ToUpper() == layer.ToUpper())
                    {
                        pt.Visible = true;
                        isChange = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PointObject pt = (PointObject)this.List[i];
                    if (pt.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        pt.Visible = true;
                        isChange = true;
                    }
                }
            }
            if (isChange) this.OnLayerStatusChanged();
        }

        public void HideLayer()
        {
            bool isChange = false;
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                pt.Visible = false;
                isChange = true;
            }
            if (isChange) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// The same matching rules as ShowLayer, but setting Visible to false.
        /// </summary>
        public void HideLayer(string layer, bool partialMatch = false)
        {
            bool isChange = false;
            if (partialMatch == false)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PointObject pt = (PointObject)this.List[i];
                    if (pt.Layer.ToUpper() == layer.ToUpper())
                    {
                        pt.Visible = false;
                        isChange = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.Count; i++)
                {
                    PointObject pt = (PointObject)this.List[i];
                    if (pt.Layer.ToUpper().IndexOf(layer.ToUpper()) != -1)
                    {
                        pt.Visible = false;
                        isChange = true;
                    }
                }
            }
            if (isChange) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// SubLayer is treated as a comma-separated list and compared token by token,
        /// case-sensitive and untrimmed. For "a, b" the tokens are "a" and " b", so "b" does not
        /// match.
        /// </summary>
        public void ShowSubLayer(string subLayer)
        {
            bool isChange = false;
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                string[] layers = pt.SubLayer.Split(',');
                if(layers.Contains(subLayer) == true)
                {
                    pt.Visible = true;
                    isChange = true;
                }
            }
            if (isChange) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// Uses the same token matching as ShowSubLayer.
        /// </summary>
        public void HideSubLayer(string subLayer)
        {
            bool isChange = false;
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                string[] layers = pt.SubLayer.Split(',');
                if (layers.Contains(subLayer) == true)
                {
                    pt.Visible = false;
                    isChange = true;
                }
            }
            if (isChange) this.OnLayerStatusChanged();
        }

        /// <summary>
        /// Sets every point's flag; no event is raised.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                pt.Enabled = enabled;
            }
        }

        /// <summary>
        /// An empty layer enables or disables every point. Otherwise a point matches when its Layer
        /// equals layer ignoring case, or when one of its comma-separated SubLayer tokens equals
        /// layer exactly.
        /// </summary>
        public void SetEnabled(string layer, bool enabled)
        {
            for(int i=0;i<this.Count;i++)
            {
                PointObject pt = (PointObject)this.List[i];
                string[] layers = pt.SubLayer.Split(',');
                if((layer == string.Empty) || (pt.Layer.ToUpper() == layer.ToUpper()) || (layers.Contains(layer) == true)) pt.Enabled = enabled;
            }
        }

        /// <summary>
        /// Lock and UnLock only set each point's Locked flag and raise no events. The layer
        /// overloads compare ignoring case.
        /// </summary>
        public void Lock()
        {
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                pt.Locked = true;
            }
        }

        public void Lock(string layer)
        {
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                if(pt.Layer.ToUpper() == layer.ToUpper()) pt.Locked = true;
            }
        }

        public void UnLock()
        {
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                pt.Locked = false;
            }
        }

        public void UnLock(string layer)
        {
            for (int i = 0; i < this.Count; i++)
            {
                PointObject pt = (PointObject)this.List[i];
                if (pt.Layer.ToUpper() == layer.ToUpper()) pt.Locked = false;
            }
        }


        /// <summary>
        /// Returns a new list holding the same instances. Changing the list does not change the
        /// collection, but changing a point does.
        /// </summary>
        public List<PointObject> ToList()
        {
            List<PointObject> getPts = new List<PointObject>();
            for (int i = 0; i < this.Count; i++)
            {
                getPts.Add((PointObject)this.List[i]);
            }
            return getPts;
        }


        public List<PointF> ToPointFList()
        {
            List<PointF> getPts = new List<PointF>();
            for (int i = 0; i < this.Count; i++)
            {
                getPts.Add(this[i].Point);
            }
            return getPts;
        }

        /// <summary>
        /// Gives the same result as GetPointArray. PointF is a struct, so the array holds copies of
        /// the coordinates.
        /// </summary>
        public PointF[] ToPointFArray()
        {
            PointF[] pts = new PointF[this.Count];
            for(int i=0;i<this.Count;i++)
            {
                pts[i] = this[i].Point;
            }
            return pts;
        }

        public PointF[] GetPointArray()
        {
            PointF[] pts = new PointF[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                pts[i] = this[i].Point;
            }

            return pts;
        }

        /// <summary>
        /// Returns the first index with exactly equal coordinates, or -1.
        /// </summary>
        public int SearchIndex(PointF point)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if(this[i].Point.Equals(point))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// A point must be on one of the listed layers (exact, case-sensitive) and sit at exactly
        /// the same coordinates; the first such index is returned.
        /// </summary>
        public int SearchIndex(string[] layer, PointF point)
        {
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && this[i].Point.Equals(point)) return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects every point on a listed layer at exactly these coordinates, skipping any point
        /// that Equals excluded. Because membership is tested with Contains, duplicate layer
        /// entries cannot add a point twice.
        /// </summary>
        public Points Search(string[] layer, PointF point, PointObject excluded)
        {
            Points pts = new Points();
            for(int i=0;i<this.Count;i++)
            {
                if(layer.Contains<string>(this[i].Layer))
                {
                    if (!this[i].Equals(excluded) && this[i].Point.Equals(point)) pts.InnerList.Add(this[i]);
                }
            }
            return pts;
        }


        public PointObject Search(PointF point)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Point.Equals(point)) return this[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the first point, in collection order, that is on a listed layer and at these
        /// exact coordinates, or null.
        /// </summary>
        public PointObject Search(string[] layer, PointF point)
        {
            for (int i = 0; i < this.Count; i++)
            {
                for(int j=0;j<layer.Length;j++)
                {
                    if (this[i].Layer == layer[j] && this[i].Point.Equals(point)) return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first point whose name matches exactly, the same as the string indexer's
        /// getter.
        /// </summary>
        public PointObject SearchByName(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Name == name) return this[i];
            }
            return null;
        }

        public PointObject SearchByName(string[] layer, string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && this[i].Name == name) return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Concatenates the per-layer results in the order of the layer array, so the order can
        /// differ from collection order, and a layer listed twice contributes its points twice.
        /// </summary>
        public Points SearchByLayer(string[] layers)
        {
            Points getPts = new Points();
            for (int i = 0; i < layers.Length; i++)
            {
                getPts.InnerList.AddRange(SearchByLayer(layers[i]));
            }
            return getPts;
        }

        public Points SearchByLayer(string layer)
        {
            Points getPts = new Points();
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Layer == layer) getPts.InnerList.Add(this[i]);
            }
            return getPts;
        }

        public Points SearchByTag(string tag)
        {
            Points getPts = new Points();
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Tag == tag) getPts.InnerList.Add(this[i]);
            }
            return getPts;
        }

        /// <summary>
        /// The layer loop has no break, so a layer named twice in the array adds each matching
        /// point twice.
        /// </summary>
        public Points SearchByTag(string[] layer, string tag)
        {
            Points getPts = new Points();
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && this[i].Tag == tag) getPts.InnerList.Add(this[i]);
                }
            }
            return getPts;
        }

        /// <summary>
        /// Compares the ToString form of the stored value, so an Info value of 12 matches the
        /// string "12". The first match in collection order wins.
        /// </summary>
        public PointObject SearchByInfo(string key, string value)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Info.ContainsKey(key))
                {
                    if (this[i].Info[key].ToString() == value) return this[i];
                }
            }
            return null;
        }

        public PointObject SearchByInfo(string[] layer, string key, string value)
        {
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j] && this[i].Info.ContainsKey(key))
                    {
                        if (this[i].Info[key].ToString() == value) return this[i];
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Among points on a listed layer with exactly the same Y and a smaller X, returns the one
        /// with the smallest gap. For point (10, 5) and candidates (2, 5), (7, 5) and (12, 5), the
        /// result is (7, 5) with gap 3. On a tie the earlier point is kept, because the comparison
        /// is strict. The break stops checking further layer entries once the point's layer has
        /// matched.
        /// </summary>
        public PointObject SearchLeft(string[] layer, PointF point)
        {
            PointObject findPoint = null;
            float len = float.MaxValue;

            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Y == point.Y && this[i].X < point.X)
                        {
                            if (point.X - this[i].X < len)
                            {
                                findPoint = this[i];
                                len = point.X - this[i].X;
                            }
                        }
                        break;
                    }
                }
            }
            return findPoint;
        }

        /// <summary>
        /// Same as SearchLeft, but looks for the nearest larger X on the same Y.
        /// </summary>
        public PointObject SearchRight(string[] layer, PointF point)
        {
            PointObject findPoint = null;
            float len = float.MaxValue;

            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Y == point.Y && this[i].X > point.X)
                        {
                            if (this[i].X - point.X < len)
                            {
                                findPoint = this[i];
                                len = this[i].X - point.X;
                            }
                        }
                        break;
                    }
                }
            }
            return findPoint;
        }

        /// <summary>
        /// Same pattern as SearchLeft, along Y: same X, nearest smaller Y.
        /// </summary>
        public PointObject SearchBottom(string[] layer, PointF point)
        {
            PointObject findPoint = null;
            float len = float.MaxValue;

            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].X == point.X && this[i].Y < point.Y)
                        {
                            if (point.Y - this[i].Y < len)
                            {
                                findPoint = this[i];
                                len = point.Y - this[i].Y;
                            }
                        }
                        break;
                    }
                }
            }
            return findPoint;
        }

        /// <summary>
        /// Same pattern along Y: same X, nearest larger Y.
        /// </summary>
        public PointObject SearchTop(string[] layer, PointF point)
        {
            PointObject findPoint = null;
            float len = float.MaxValue;
            for (int i = 0; i < this.Count; i++)
            {
                for (int j = 0; j < layer.Length; j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].X == point.X && this[i].Y > point.Y)
                        {
                            if (this[i].Y - point.Y < len)
                            {
                                findPoint = this[i];
                                len = this[i].Y - point.Y;
                            }
                        }
                        break;
                    }
                }
            }
            return findPoint;
        }

		/// <summary>
		/// Passes true as the second argument to LineObject.Contains. A layer listed twice adds a
		/// matching point twice.
		/// </summary>
		public Points SearchOnLine(string[] layer, LineObject line)
		{
			Points findPoints = new Points();
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = 0; j < layer.Length; j++)
				{
					if (this[i].Layer == layer[j])
					{
						if (line.Contains(this[i].Point, true)) findPoints.InnerList.Add(this[i]);
					}
				}
			}
			return findPoints;
		}

		/// <summary>
		/// The same as the overload above, but the caller chooses the second argument to
		/// LineObject.Contains.
		/// </summary>
		public Points SearchOnLine(string[] layer, LineObject line, bool includeEnd)
		{
			Points findPoints = new Points();
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = 0; j < layer.Length; j++)
				{
					if (this[i].Layer == layer[j])
					{
						if (line.Contains(this[i].Point, includeEnd)) findPoints.InnerList.Add(this[i]);
					}
				}
			}
			return findPoints;
		}

		/// <summary>
		/// Keeps points whose slope from the line's start equals the line's slope exactly, so
		/// points beyond either end also count. For a line (0,0)-(2,4) and a point (5,10), both
		/// slopes are 2. A point equal to the start gives 0/0, which is NaN and never equal. The
		/// result holds new points made by Add(PointF) with the result collection's defaults, not
		/// the originals.
		/// </summary>
		public Points GetOnLinePoints(string[] layer, LineObject line)
		{
			Points calcPts = new Points();
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = 0; j < layer.Length; j++)
				{
					if (this[i].Layer == layer[j])
					{
						PointObject pt = this[i];
						float m1 = (pt.Y - line.Sy) / (pt.X - line.Sx);
						float m2 = (line.Ey - line.Sy) / (line.Ex - line.Sx);
						if (m1 == m2)
						{
							calcPts.Add(pt.Point);
							break;
						}
					}
				}
			}
			return calcPts;
		}


		/// <summary>
		/// Skips points that LineObject.Contains reports with its second argument false. It also
		/// accepts both slopes being infinite, so for a vertical line any point directly above or
		/// below the start qualifies. A point is kept if it lies past both ends on the low side:
		/// lower X, or lower Y when IsVertical. For line (0,0)-(4,2) and point (-2,-1), both slopes
		/// are 0.5 and -2 is below 0 and 4, so it is kept. New default-styled points are added.
		/// </summary>
		public Points GetLeftOnLinePoints(string[] layer, LineObject line)
		{
			Points calcPts = new Points();
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = 0; j < layer.Length; j++)
				{
					if (this[i].Layer == layer[j] && line.Contains(this[i].Point, false) == false)
					{
						PointObject pt = this[i];
						float m1 = (pt.Y - line.Sy) / (pt.X - line.Sx);
						float m2 = (line.Ey - line.Sy) / (line.Ex - line.Sx);
						if (m1 == m2 || (float.IsInfinity(m1) && float.IsInfinity(m2)))
						{
							if (line.IsVertical == false)
							{
								if (pt.X < line.Sx && pt.X < line.Ex)
								{
									calcPts.Add(pt.Point);
									break;
								}
							}
							else
							{
								if (pt.Y < line.Sy && pt.Y < line.Ey)
								{
									calcPts.Add(pt.Point);
									break;
								}
							}
						}
					}
				}
			}
			return calcPts;
		}

		/// <summary>
		/// Mirror of GetLeftOnLinePoints: keeps points whose X, or Y when IsVertical, is greater
		/// than both endpoints.
		/// </summary>
		public Points GetRightOnLinePoints(string[] layer, LineObject line)
		{
			Points calcPts = new Points();
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = 0; j < layer.Length; j++)
				{
					if (this[i].Layer == layer[j] && line.Contains(this[i].Point, false) == false)
					{
						PointObject pt = this[i];
						float m1 = (pt.Y - line.Sy) / (pt.X - line.Sx);
						float m2 = (line.Ey - line.Sy) / (line.Ex - line.Sx);
						if (m1 == m2 || (float.IsInfinity(m1) && float.IsInfinity(m2)))
						{
							if (line.IsVertical == false)
							{
								if (pt.X > line.Sx && pt.X > line.Ex)
								{
									calcPts.Add(pt.Point);
									break;
								}
							}
							else
							{
								if (pt.Y > line.Sy && pt.Y > line.Ey)
								{
									calcPts.Add(pt.Point);
									break;
								}
							}
						}
					}
				}
			}
			return calcPts;
		}

        /// <summary>
        /// Collects the original instances, by exact layer and name. A layer listed twice adds each
        /// match twice.
        /// </summary>
        public Points GetSameNamePoints(string[] layer, string name)
        {
            Points getPts = new Points();
            for (int i = 0; i < this.Count; i++)
            {
                for(int j=0;j<layer.Length;j++)
                {
                    if (this[i].Layer == layer[j])
                    {
                        if (this[i].Name == name) getPts.InnerList.Add(this[i]);
                    }
                }
            }
            return getPts;
        }

        public Points GetSameNamePoints(string name)
        {
            Points getPts = new Points();
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Name == name) getPts.InnerList.Add(this[i]);
            }
            return getPts;
        }

		/// <summary>
		/// Compares every pair i &lt; j where both points are on listed layers, and returns j, the
		/// later index, for the first pair with identical coordinates. For [A(0,0), A(1,1), A(0,0)]
		/// it returns 2. It returns -1 when there is no such pair, including when Count is below 2.
		/// </summary>
		public int OverlappedIndex(string[] layer)
		{
			for(int i= 0;i<this.Count - 1;i++)
			{
				bool acquire = false;
				for (int j = 0; j < layer.Length; j++)
				{
					if (this[i].Layer == layer[j])
					{
						acquire = true;
						break;
					}
				}

				if (acquire)
				{
					for (int j = i + 1; j < this.Count; j++)
					{
						acquire = false;
						for (int k = 0; k < layer.Length; k++)
						{
							if (this[j].Layer == layer[k])
							{
								acquire = true;
								break;
							}
						}
						if (acquire)
						{
							if (this[j].Point.Equals(this[i].Point)) return j;
						}
					}
				}
			}
			return -1;
		}

        /// <summary>
        /// Returns one row per point that is not on an excluded layer. Index keeps the position in
        /// the collection, so excluded points leave gaps in it. Colour is stored as an ARGB int,
        /// and Location and Shape as their enum names. Any failure is rethrown as
        /// ConvertDataTableException with only the message kept.
        /// </summary>
        public DataTable GetProperties()
        {
            DataTable dt = new DataTable("Point");

            DataColumn col = null;

            try
            {
                col = new DataColumn("Index", typeof(int));
                dt.Columns.Add(col);
                col = new DataColumn("Id", typeof(int));
                dt.Columns.Add(col);
                col = new DataColumn("X", typeof(float));
                dt.Columns.Add(col);
                col = new DataColumn("Y", typeof(float));
                dt.Columns.Add(col);
                col = new DataColumn("Angle", typeof(float));
                dt.Columns.Add(col);
                col = new DataColumn("Name", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("Location", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("Shape", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("Width", typeof(float));
                dt.Columns.Add(col);
                col = new DataColumn("Height", typeof(float));
                dt.Columns.Add(col);
                col = new DataColumn("Color", typeof(int));
                dt.Columns.Add(col);
                col = new DataColumn("LineWidth", typeof(float));
                dt.Columns.Add(col);
                col = new DataColumn("LineStyle", typeof(System.Drawing.Drawing2D.DashStyle));
                dt.Columns.Add(col);
                col = new DataColumn("IsFill", typeof(bool));
                dt.Columns.Add(col);
                col = new DataColumn("Layer", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("SubLayer", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("Tag", typeof(string));
                dt.Columns.Add(col);
                col = new DataColumn("Locked", typeof(bool));
                dt.Columns.Add(col);

                for (int i = 0; i < this.Count; i++)
                {
                    PointObject pt = this[i];
                    // A side effect: every point's HighLight is cleared, including points on
                    // excluded layers that get no row.
                    if (pt.HighLight) pt.HighLight = false;

                    bool exclude = false;
                    if (this.m_ExcludedLayers != null)
                    {
                        for (int j = 0; j < this.m_ExcludedLayers.Length; j++)
                        {
                            if (pt.Layer == this.m_ExcludedLayers[j])
                            {
                                exclude = true;
                                break;
                            }
                        }
                    }

                    if (!exclude)
                    {
                        DataRow row = dt.NewRow();
                        row["Index"] = i;
                        row["Id"] = pt.Id;
                        row["X"] = pt.X;
                        row["Y"] = pt.Y;
                        row["Angle"] = pt.Angle;
                        row["Name"] = pt.Name;
                        row["Location"] = pt.Location.ToString();
                        row["Shape"] = pt.Shape.ToString();
                        row["Width"] = pt.Size.Width;
                        row["Height"] = pt.Size.Height;
                        row["Color"] = pt.Color.ToArgb();
                        row["LineWidth"] = pt.Width;
                        row["LineStyle"] = pt.Style;
                        row["IsFill"] = pt.IsFill;
                        row["Layer"] = pt.Layer;
                        row["SubLayer"] = pt.SubLayer;
                        row["Tag"] = pt.Tag;
                        row["Locked"] = pt.Locked;
                        dt.Rows.Add(row);
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }
            finally
            {
                if (col != null) col.Dispose();
            }
        }

        /// <summary>
        /// Returns one row per Info entry. Index links back to the point's position, the same
        /// numbering as GetProperties. ExcludedLayers is not consulted here. Rows for one point
        /// follow Hashtable enumeration order, which is unspecified.
        /// </summary>
        public DataTable GetInfo()
        {
            DataTable dt = new DataTable("PointInfo");

            DataColumn col = null;

            try
            {
                col = new DataColumn("Index", typeof(int));
                dt.Columns.Add(col);
                col = new DataColumn("Key", typeof(object));
                dt.Columns.Add(col);
                col = new DataColumn("Value", typeof(object));
                dt.Columns.Add(col);

                for (int i = 0; i < this.Count; i++)
                {
                    Hashtable ht = this[i].Info;
                    foreach (DictionaryEntry entry in ht)
                    {
                        DataRow row = dt.NewRow();
                        row["Index"] = i;
                        row["Key"] = entry.Key;
                        row["Value"] = entry.Value;
                        dt.Rows.Add(row);
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ConvertDataTableException(ex.Message, m_ClassName);
            }
            finally
            {
                if (col != null) col.Dispose();
            }
        }
        #endregion "Public methods"

        #region "Event handlers"
        /// <summary>
        /// Relays a member point's notification as the collection's own. The original sender is
        /// dropped, so listeners receive the collection, and RestrainChange has no effect on
        /// relayed events.
        /// </summary>
        private void BeforeDataChange(object sender, EventArgs e)
        {
            this.OnBeforeChange();
        }

        private void DataChanged(object sender, EventArgs e)
        {
            this.OnChanged();
        }

        #endregion

    }
}
