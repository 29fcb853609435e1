using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SYRALIO
{
    /// <summary>
    /// ST-Bridge - StbReader : STBファイル(XML)を読み込み、Stbクラスに格納する。
    /// 要素と属性の名前は ST-Bridge (ST_BRIDGE/StbModel) に従う。名前空間は問わない。
    /// </summary>
    public class StbReader
    {
        /// <summary>
        /// Read fills each list, and the properties below hand out these same instances, so callers
        /// see and can change them directly. Read never clears them, so calling it a second time
        /// appends to what is already there.
        /// </summary>
        private StbCommon m_Common = new StbCommon();
        private List<StbNode> m_Nodes = new List<StbNode>();
        private List<StbAxis> m_XAxes = new List<StbAxis>();
        private List<StbAxis> m_YAxes = new List<StbAxis>();
        private List<StbStory> m_Stories = new List<StbStory>();
        private List<StbColumn> m_Columns = new List<StbColumn>();
        private List<StbBeam> m_Beams = new List<StbBeam>();
        private List<StbWall> m_Walls = new List<StbWall>();
        private List<StbSlab> m_Slabs = new List<StbSlab>();
        private List<StbFooting> m_Footings = new List<StbFooting>();
        private List<StbSecColumnRc> m_SecColumns = new List<StbSecColumnRc>();
        private List<StbSecBeamRc> m_SecBeams = new List<StbSecBeamRc>();
        private List<StbSecWallRc> m_SecWalls = new List<StbSecWallRc>();
        private List<StbSecSlabRc> m_SecSlabs = new List<StbSecSlabRc>();
        private List<StbSecFoundationRc> m_SecFoundations = new List<StbSecFoundationRc>();
        /// <summary>
        /// Opening sections have no public property; they are collected here only so that
        /// ReadMembers can attach them to wall openings by id.
        /// </summary>
        private List<StbSecOpenRc> m_SecOpens = new List<StbSecOpenRc>();

        public StbReader()
        {
        }

        // ------------------------------------------------< プロパティ >
        public StbCommon Common { get { return m_Common; } }
        public List<StbNode> Nodes { get { return m_Nodes; } }
        public List<StbAxis> XAxes { get { return m_XAxes; } }
        public List<StbAxis> YAxes { get { return m_YAxes; } }
        public List<StbStory> Stories { get { return m_Stories; } }
        public List<StbColumn> Columns { get { return m_Columns; } }
        public List<StbBeam> Beams { get { return m_Beams; } }
        public List<StbWall> Walls { get { return m_Walls; } }
        public List<StbSlab> Slabs { get { return m_Slabs; } }
        public List<StbFooting> Footings { get { return m_Footings; } }
        public List<StbSecColumnRc> SecColumns { get { return m_SecColumns; } }
        public List<StbSecBeamRc> SecBeams { get { return m_SecBeams; } }
        public List<StbSecWallRc> SecWalls { get { return m_SecWalls; } }
        public List<StbSecSlabRc> SecSlabs { get { return m_SecSlabs; } }
        public List<StbSecFoundationRc> SecFoundations { get { return m_SecFoundations; } }

        /// <summary>
        /// 接点の取得 (無ければ null)
        /// </summary>
        public StbNode GetNode(int id)
        {
            return m_Nodes.Find(n => n.Id == id);
        }

        /// <summary>
        /// STBファイルの読み込み
        /// </summary>
        public void Read(string fileName)
        {
            // XDocument.Load throws if the file cannot be opened or is not well-formed XML; at
            // that point nothing has been added to any list.
            XDocument doc = XDocument.Load(fileName);
            XElement root = doc.Root;

            // 共通
            XElement common = Child(root, "StbCommon");
            // StbCommon is optional; without it the header fields keep their previous values, and
            // any missing attribute becomes an empty string.
            if (common != null)
            {
                m_Common.ProjectName = S(common, "project_name");
                m_Common.AppName = S(common, "app_name");
                m_Common.AppVersion = S(common, "app_version");
            }
            XElement model = Child(root, "StbModel");
            // The header has already been copied when this throws, so m_Common can be filled even
            // though no model data is read.
            if (model == null) throw new ApplicationException("StbModelがありません。");

            // Sections must be read first: ReadMembers resolves each member's id_section against
            // m_SecColumns, m_SecBeams and the other section lists. A member read before its
            // sections would find nothing and be dropped.
            ReadSections(Child(model, "StbSections"));
            ReadNodes(Child(model, "StbNodes"));
            ReadAxes(Child(model, "StbAxes"));
            ReadStories(Child(model, "StbStories"));
            ReadMembers(Child(model, "StbMembers"));
        }

        #region 節点・通芯・階
        private void ReadNodes(XElement nodes)
        {
            // Children returns an empty list for a null container, so a missing StbNodes element
            // just leaves m_Nodes unchanged without an explicit null check.
            foreach (XElement e in Children(nodes, "StbNode"))
            {
                // Coordinates are parsed with the invariant culture, so x="1500.5" reads as 1500.5
                // on any machine. An absent coordinate reads as 0, and non-numeric text makes
                // double.Parse throw.
                StbNode n = new StbNode(I(e, "id"), D(e, "x"), D(e, "y"), D(e, "z"), S(e, "kind"));
                n.Guid = S(e, "guid");
                // id_member is optional; without it the node gets 0.
                n.IdMember = I(e, "id_member");
                m_Nodes.Add(n);
            }
        }

        private void ReadAxes(XElement axes)
        {
            // X and Y axes go into separate lists in document order, and both kinds share the same
            // per-axis parsing.
            foreach (XElement e in Children(axes, "StbX_Axis"))
                m_XAxes.Add(ReadAxis(e));
            foreach (XElement e in Children(axes, "StbY_Axis"))
                m_YAxes.Add(ReadAxis(e));
        }

        private StbAxis ReadAxis(XElement e)
        {
            StbAxis a = new StbAxis(I(e, "id"), S(e, "name"), D(e, "distance"));
            a.Guid = S(e, "guid");
            // The axis keeps only the ids of its StbNodeid children, not StbNode objects; GetNode
            // resolves them.
            a.Nodes = NodeIds(e);
            return a;
        }

        private void ReadStories(XElement stories)
        {
            foreach (XElement e in Children(stories, "StbStory"))
            {
                StbStory s = new StbStory(I(e, "id"), S(e, "name"), D(e, "height"), S(e, "kind"));
                s.Guid = S(e, "guid");
                s.IdDependence = I(e, "id_dependence");
                // Stories hold the concrete grade as raw text taken from concrete_strength,
                // whereas sections read strength_concrete.
                s.Fc = S(e, "concrete_strength");
                s.Nodes = NodeIds(e);
                m_Stories.Add(s);
            }
        }
        #endregion

        #region 部材
        private void ReadMembers(XElement members)
        {
            // Children(Child(null, ...)) would already yield nothing, so this early return only
            // skips the work.
            if (members == null) return;
            foreach (XElement e in Children(Child(members, "StbColumns"), "StbColumn"))
            {
                // Column ends are stored as node ids only; their positions come from the node list
                // through GetNode.
                StbColumn c = new StbColumn(I(e, "id"), S(e, "name"), I(e, "idNode_bottom"), I(e, "idNode_top"), I(e, "id_section"), S(e, "kind_structure"));
                c.Guid = S(e, "guid");
                c.Rotate = D(e, "rotate");
                c.Fc = S(e, "concrete_strength");
                c.OffsetBottomX = D(e, "offset_bottom_X");
                c.OffsetBottomY = D(e, "offset_bottom_Y");
                c.OffsetBottomZ = D(e, "offset_bottom_Z");
                c.OffsetTopX = D(e, "offset_top_X");
                c.OffsetTopY = D(e, "offset_top_Y");
                c.OffsetTopZ = D(e, "offset_top_Z");
                c.AddStartX = D(e, "add_start_X");
                c.AddEndX = D(e, "add_end_X");
                c.AddStartY = D(e, "add_start_Y");
                c.AddEndY = D(e, "add_end_Y");
                // Finds the first StbSecColumn_RC entry with the column's section id. If no RC
                // column section has that id, the result is null and the next line drops the
                // column.
                c.SectionRc = m_SecColumns.Find(s => s.Id == c.IdSection);
                // RC断面のある柱だけ
                if (c.SectionRc != null) m_Columns.Add(c);
            }
            // 大梁と小梁
            List<XElement> beams = Children(Child(members, "StbGirders"), "StbGirder");
            // Girders are listed first and small beams after them; both go through the same loop
            // into m_Beams, so the list itself does not separate the two kinds.
            beams.AddRange(Children(Child(members, "StbBeams"), "StbBeam"));
            foreach (XElement e in beams)
            {
                // isFoundation is true only for the text "true" in any letter case; "1" or an
                // absent attribute gives false.
                StbBeam b = new StbBeam(I(e, "id"), S(e, "name"), I(e, "idNode_start"), I(e, "idNode_end"), I(e, "id_section"), S(e, "kind_structure"), B(e, "isFoundation"));
                b.Guid = S(e, "guid");
                b.Rotate = D(e, "rotate");
                b.Fc = S(e, "concrete_strength");
                b.OffsetStartX = D(e, "offset_start_X");
                b.OffsetStartY = D(e, "offset_start_Y");
                b.OffsetStartZ = D(e, "offset_start_Z");
                b.OffsetEndX = D(e, "offset_end_X");
                b.OffsetEndY = D(e, "offset_end_Y");
                b.OffsetEndZ = D(e, "offset_end_Z");
                b.AddTop = D(e, "add_top");
                b.AddBottom = D(e, "add_bottom");
                b.AddRight = D(e, "add_right");
                b.AddLeft = D(e, "add_left");
                b.HaunchStart = D(e, "haunch_start");
                b.HaunchEnd = D(e, "haunch_end");
                // Same RC filter as for columns, applied against m_SecBeams.
                b.SectionRc = m_SecBeams.Find(s => s.Id == b.IdSection);
                if (b.SectionRc != null) m_Beams.Add(b);
            }
            foreach (XElement e in Children(Child(members, "StbWalls"), "StbWall"))
            {
                StbWall w = new StbWall(I(e, "id"), S(e, "name"), I(e, "id_section"), S(e, "kind_structure"), S(e, "kind_layout"));
                w.Guid = S(e, "guid");
                w.Fc = S(e, "concrete_strength");
                w.AddLeft = D(e, "add_left");
                w.AddRight = D(e, "add_right");
                // The wall outline comes from its StbNodeid_List together with optional per-node
                // offsets; the node count is checked below.
                w.Nodes = NodeAndOffsets(e);
                foreach (XElement o in Children(e, "StbOpen"))
                {
                    // Openings are read from StbOpen elements that are direct children of the wall
                    // element.
                    StbOpen open = new StbOpen(I(o, "id"), D(o, "position_X"), D(o, "position_Y"), D(o, "length_X"), D(o, "length_Y"), D(o, "rotate"));
                    open.Name = S(o, "name");
                    open.IdSection = I(o, "id_section");
                    // If id_section matches no StbSecOpen_RC, the opening keeps a null Section but
                    // is still added to the wall.
                    open.Section = m_SecOpens.Find(s => s.Id == open.IdSection);
                    w.Opens.Add(open);
                }
                w.SectionRc = m_SecWalls.Find(s => s.Id == w.IdSection);
                // A wall is kept only when it has an RC section and exactly four nodes. For
                // example, four node ids plus a found section adds it; three or five do not, and a
                // dropped wall takes its openings with it.
                if (w.SectionRc != null && w.Nodes.Length == 4) m_Walls.Add(w);
            }
            foreach (XElement e in Children(Child(members, "StbSlabs"), "StbSlab"))
            {
                StbSlab s = new StbSlab(I(e, "id"), S(e, "name"), I(e, "id_section"), S(e, "kind_structure"), S(e, "kind_slab"), B(e, "isFoundation"));
                s.Guid = S(e, "guid");
                s.Fc = S(e, "concrete_strength");
                s.Nodes = NodeAndOffsets(e);
                s.SectionRc = m_SecSlabs.Find(c => c.Id == s.IdSection);
                // A slab needs an RC section and at least three nodes, the fewest that can outline
                // an area; any larger count is accepted.
                if (s.SectionRc != null && s.Nodes.Length >= 3) m_Slabs.Add(s);
            }
            foreach (XElement e in Children(Child(members, "StbFootings"), "StbFooting"))
            {
                // A footing refers to a single node through id_node instead of a node list.
                StbFooting f = new StbFooting(I(e, "id"), S(e, "name"), I(e, "id_node"), I(e, "id_section"));
                f.Guid = S(e, "guid");
                f.Rotate = D(e, "rotate");
                f.OffsetX = D(e, "offset_X");
                f.OffsetY = D(e, "offset_Y");
                f.LevelBottom = D(e, "level_bottom");
                // Resolved against m_SecFoundations; a footing with no matching
                // StbSecFoundation_RC is dropped.
                f.SectionRc = m_SecFoundations.Find(c => c.Id == f.IdSection);
                if (f.SectionRc != null) m_Footings.Add(f);
            }
        }
        #endregion

        #region 断面
        private void ReadSections(XElement sections)
        {
            // Without StbSections every section list stays empty, and ReadMembers will then drop
            // every member.
            if (sections == null) return;
            // Each section kind fills its own list in document order. Duplicate ids are all kept,
            // but member lookups use the first one.
            foreach (XElement e in Children(sections, "StbSecColumn_RC")) m_SecColumns.Add(ReadSecColumn(e));
            foreach (XElement e in Children(sections, "StbSecBeam_RC")) m_SecBeams.Add(ReadSecBeam(e));
            foreach (XElement e in Children(sections, "StbSecWall_RC")) m_SecWalls.Add(ReadSecWall(e));
            foreach (XElement e in Children(sections, "StbSecSlab_RC"))
            {
                StbSecSlabRc s = new StbSecSlabRc();
                s.Id = I(e, "id");
                s.Guid = S(e, "guid");
                s.Name = S(e, "name");
                s.Fc = S(e, "strength_concrete");
                // Child passes null through, so if StbSecFigure or StbSecStraight is missing, t
                // keeps the value the constructor gave it. Slab thickness is read from depth,
                // unlike walls, which read t.
                XElement st = Child(Child(e, "StbSecFigure"), "StbSecStraight");
                if (st != null) s.t = D(st, "depth");
                m_SecSlabs.Add(s);
            }
            foreach (XElement e in Children(sections, "StbSecFoundation_RC")) m_SecFoundations.Add(ReadSecFoundation(e));
            foreach (XElement e in Children(sections, "StbSecOpen_RC"))
            {
                // Opening sections carry only a name and a size; these become the Section of
                // matching wall openings.
                StbSecOpenRc o = new StbSecOpenRc();
                o.Id = I(e, "id");
                o.Guid = S(e, "guid");
                o.Name = S(e, "name");
                o.LengthX = D(e, "length_X");
                o.LengthY = D(e, "length_Y");
                m_SecOpens.Add(o);
            }
        }

        private StbSecColumnRc ReadSecColumn(XElement e)
        {
            StbSecColumnRc c = new StbSecColumnRc(I(e, "id"), S(e, "name"));
            c.Guid = S(e, "guid");
            c.Floor = S(e, "floor");
            // Has lets Kind keep the constructor's value when kind_column is absent, instead of
            // overwriting it with an empty string.
            if (Has(e, "kind_column")) c.Kind = S(e, "kind_column");
            c.Fc = S(e, "strength_concrete");
            // 形状
            XElement fig = Child(e, "StbSecFigure");
            XElement rect = Child(fig, "StbSecRect");
            XElement circle = Child(fig, "StbSecCircle");
            // A rectangle wins if both shapes are present. With neither, Shape, Dx, Dy and D keep
            // their constructor values.
            if (rect != null)
            {
                // ReadBarColumn copies this shape label into each bar arrangement, so it must be
                // set before the arrangement loop below.
                c.Shape = "矩形";
                c.Dx = D(rect, "DX");
                c.Dy = D(rect, "DY");
            }
            else if (circle != null)
            {
                c.Shape = "円形";
                c.D = D(circle, "D");
            }
            // 配筋
            XElement arr = Child(e, "StbSecBar_Arrangement");
            if (arr != null)
            {
                // Cover and centre values are read whether present or not, so absent ones become
                // 0.
                c.DepthCoverSx = D(arr, "depth_cover_start_X");
                c.DepthCoverEx = D(arr, "depth_cover_end_X");
                c.DepthCoverSy = D(arr, "depth_cover_start_Y");
                c.DepthCoverEy = D(arr, "depth_cover_end_Y");
                c.Interval = D(arr, "interval");
                c.KindCorner = S(arr, "kind_corner");
                c.IsSpiral = B(arr, "isSpiral");
                c.CSx = D(arr, "center_start_X");
                c.CEx = D(arr, "center_end_X");
                c.CSy = D(arr, "center_start_Y");
                c.CEy = D(arr, "center_end_Y");
                c.CenterInterval = D(arr, "center_interval");
                // Arrangement elements are recognised by name suffix, so any prefix before
                // _Column_Same or _Column_Not_Same is accepted, and all other children are
                // skipped.
                foreach (XElement b in arr.Elements())
                {
                    string name = b.Name.LocalName;
                    if (!name.EndsWith("_Column_Same") && !name.EndsWith("_Column_Not_Same")) continue;
                    StbSecBarArrangementColumn a = ReadBarColumn(b, c.Shape);
                    // A name ending in _Column_Not_Same never ends in _Column_Same, so the two
                    // cases cannot overlap. If several matching children appear, the last one sets
                    // IsSameBarArrangement, and a later element of the same role replaces an
                    // earlier one.
                    if (name.EndsWith("_Column_Same"))
                    {
                        c.IsSameBarArrangement = true;
                        c.BarArrangement = a;
                    }
                    else
                    {
                        c.IsSameBarArrangement = false;
                        // pos must be exactly TOP, in that case, to set the top arrangement; any
                        // other value, or no pos, goes to the base arrangement.
                        if (S(b, "pos") == "TOP") c.TopBarArrangement = a;
                        else c.BaseBarArrangement = a;
                    }
                }
            }
            return c;
        }

        private StbSecBarArrangementColumn ReadBarColumn(XElement b, string shape)
        {
            StbSecBarArrangementColumn a = new StbSecBarArrangementColumn();
            // The arrangement carries the same shape label that ReadSecColumn set from the
            // column's figure.
            a.Shape = shape;
            // Each Rebar pairs a diameter attribute with its strength attribute as raw text; if
            // both are absent it holds two empty strings.
            a.MainBar = Rebar(b, "D_main", "strength_main");
            a.Main2ndBar = Rebar(b, "D_2nd_main", "strength_2nd_main");
            a.AxialBar = Rebar(b, "D_axial", "strength_axial");
            a.BandBar = Rebar(b, "D_band", "strength_band");
            a.SpacingBar = Rebar(b, "D_bar_spacing", "strength_bar_spacing");
            // Counts are stored as given and nothing is derived; for example, N_main_total is not
            // checked against the per-side counts.
            a.NofMainX1 = I(b, "N_main_X_1st");
            a.NofMainX2 = I(b, "N_main_X_2nd");
            a.NofMainY1 = I(b, "N_main_Y_1st");
            a.NofMainY2 = I(b, "N_main_Y_2nd");
            a.Nof2ndMainX1 = I(b, "N_2nd_main_X_1st");
            a.Nof2ndMainX2 = I(b, "N_2nd_main_X_2nd");
            a.Nof2ndMainY1 = I(b, "N_2nd_main_Y_1st");
            a.Nof2ndMainY2 = I(b, "N_2nd_main_Y_2nd");
            a.NofMain = I(b, "N_main");
            a.TotalMain = I(b, "N_main_total");
            a.NofAxial = I(b, "N_axial");
            a.PitchBand = D(b, "pitch_band");
            a.NofBandX = I(b, "N_band_direction_X");
            a.NofBandY = I(b, "N_band_direction_Y");
            a.NofBand = I(b, "N_band");
            a.PitchSpacing = D(b, "pitch_bar_spacing");
            a.NofSpacingX = I(b, "N_bar_spacing_X");
            a.NofSpacingY = I(b, "N_bar_spacing_Y");
            return a;
        }

        private StbSecBeamRc ReadSecBeam(XElement e)
        {
            StbSecBeamRc b = new StbSecBeamRc(I(e, "id"), S(e, "name"));
            b.Guid = S(e, "guid");
            b.Floor = S(e, "floor");
            // As for columns, Kind is overwritten only when kind_beam is actually present.
            if (Has(e, "kind_beam")) b.Kind = S(e, "kind_beam");
            // These flags are true only for "true" in any letter case.
            b.IsFoundation = B(e, "isFoundation");
            b.IsCanti = B(e, "isCanti");
            b.IsOutin = B(e, "isOutin");
            b.Fc = S(e, "strength_concrete");
            // 形状 (同一 / ﾃｰﾊﾟｰ / ﾊﾝﾁ)
            XElement fig = Child(e, "StbSecFigure");
            XElement straight = Child(fig, "StbSecStraight");
            List<XElement> tapers = Children(fig, "StbSecTaper");
            List<XElement> haunches = Children(fig, "StbSecHaunch");
            // Figures are tried in the order straight, taper, haunch; only the first kind found is
            // read, and the others are ignored even if present.
            if (straight != null)
            {
                b.SectionType = "SAME";
                b.Size = new StbSizeBeamRc(D(straight, "width"), D(straight, "depth"));
            }
            else if (tapers.Count > 0)
            {
                b.SectionType = "TAPER";
                foreach (XElement t in tapers)
                {
                    // Only pos END counts as the end size. START, any other value or no pos sets
                    // the start size, and a later element with the same role overwrites an earlier
                    // one.
                    if (S(t, "pos") == "END") b.SizeEnd = new StbSizeBeamRc(D(t, "width"), D(t, "depth"));
                    else b.SizeStart = new StbSizeBeamRc(D(t, "width"), D(t, "depth"));
                }
            }
            else if (haunches.Count > 0)
            {
                b.SectionType = "HAUNCH";
                foreach (XElement t in haunches)
                {
                    // Haunched beams have three sizes: END and CENTER are exact matches, and every
                    // other position goes to the start size.
                    string pos = S(t, "pos");
                    StbSizeBeamRc size = new StbSizeBeamRc(D(t, "width"), D(t, "depth"));
                    if (pos == "END") b.SizeEnd = size;
                    else if (pos == "CENTER") b.SizeCenter = size;
                    else b.SizeStart = size;
                }
            }
            // 配筋 (同一 / 両端・中央 / 3種)
            XElement arr = Child(e, "StbSecBar_Arrangement");
            if (arr != null)
            {
                // Cover, interval and bar-length values are read whichever arrangement kind
                // follows, with absent ones as 0.
                b.DepthCoverLeft = D(arr, "depth_cover_left");
                b.DepthCoverRight = D(arr, "depth_cover_right");
                b.DepthCoverTop = D(arr, "depth_cover_top");
                b.DepthCoverBottom = D(arr, "depth_cover_bottom");
                b.Interval = D(arr, "interval");
                b.CenterTop = D(arr, "center_top");
                b.CenterBottom = D(arr, "center_bottom");
                b.CenterSide = D(arr, "center_side");
                b.CenterInterval = D(arr, "center_interval");
                b.LengthBarStart = D(arr, "length_bar_start");
                b.LengthBarEnd = D(arr, "length_bar_end");
                XElement same = Child(arr, "StbSecBeam_Same");
                List<XElement> startEnd = Children(arr, "StbSecBeam_Start_End");
                List<XElement> three = Children(arr, "StbSecBeam_Three_Types");
                // Arrangements are tried in the same kind of order as figures: one StbSecBeam_Same
                // wins over start/end pairs, which win over three-type sets. BarArrangementType
                // records which was used and keeps its constructor value when none is present.
                if (same != null)
                {
                    b.BarArrangementType = "SAME";
                    b.Bar = ReadBarBeam(same);
                }
                else if (startEnd.Count > 0)
                {
                    b.BarArrangementType = "STARTEND";
                    foreach (XElement x in startEnd)
                    {
                        // As with tapers, only END is matched, and every other pos becomes the
                        // start arrangement.
                        if (S(x, "pos") == "END") b.BarEnd = ReadBarBeam(x);
                        else b.BarStart = ReadBarBeam(x);
                    }
                }
                else if (three.Count > 0)
                {
                    b.BarArrangementType = "THREETYPES";
                    foreach (XElement x in three)
                    {
                        string pos = S(x, "pos");
                        if (pos == "END") b.BarEnd = ReadBarBeam(x);
                        else if (pos == "CENTER") b.BarCenter = ReadBarBeam(x);
                        else b.BarStart = ReadBarBeam(x);
                    }
                }
            }
            return b;
        }

        private StbSecBarArrangementBeam ReadBarBeam(XElement x)
        {
            StbSecBarArrangementBeam a = new StbSecBarArrangementBeam();
            a.MainBar = Rebar(x, "D_main", "strength_main");
            a.Main2ndBar = Rebar(x, "D_2nd_main", "strength_2nd_main");
            a.StirrupBar = Rebar(x, "D_stirrup", "strength_stirrup");
            a.WebBar = Rebar(x, "D_web", "strength_web");
            a.SpacingBar = Rebar(x, "D_bar_spacing", "strength_bar_spacing");
            // Top and bottom main bars are counted per layer, 1st to 3rd, and each absent count
            // reads as 0.
            a.NofMainTop1 = I(x, "N_main_top_1st");
            a.NofMainTop2 = I(x, "N_main_top_2nd");
            a.NofMainTop3 = I(x, "N_main_top_3rd");
            a.NofMainBottom1 = I(x, "N_main_bottom_1st");
            a.NofMainBottom2 = I(x, "N_main_bottom_2nd");
            a.NofMainBottom3 = I(x, "N_main_bottom_3rd");
            a.Nof2ndMainTop1 = I(x, "N_2nd_main_top_1st");
            a.Nof2ndMainTop2 = I(x, "N_2nd_main_top_2nd");
            a.Nof2ndMainTop3 = I(x, "N_2nd_main_top_3rd");
            a.Nof2ndMainBottom1 = I(x, "N_2nd_main_bottom_1st");
            a.Nof2ndMainBottom2 = I(x, "N_2nd_main_bottom_2nd");
            a.Nof2ndMainBottom3 = I(x, "N_2nd_main_bottom_3rd");
            a.NofStirrup = I(x, "N_stirrup");
            a.PitchStirrup = D(x, "pitch_stirrup");
            a.NofWeb = I(x, "N_web");
            a.NofSpacing = I(x, "N_bar_spacing");
            a.PitchSpacing = D(x, "pitch_bar_spacing");
            return a;
        }

        private StbSecWallRc ReadSecWall(XElement e)
        {
            StbSecWallRc w = new StbSecWallRc(I(e, "id"), S(e, "name"));
            w.Guid = S(e, "guid");
            w.Fc = S(e, "strength_concrete");
            XElement st = Child(Child(e, "StbSecFigure"), "StbSecStraight");
            // Wall thickness comes from attribute t, not depth as for slabs.
            if (st != null) w.t = D(st, "t");
            XElement arr = Child(e, "StbSecBar_Arrangement");
            if (arr != null)
            {
                w.DepthCoverOutside = D(arr, "depth_cover_outside");
                w.DepthCoverInside = D(arr, "depth_cover_inside");
                // kind_arrangement is kept as raw text, and the three lists below are filled
                // whatever its value.
                w.BarArrangementType = S(arr, "kind_arrangement");
                // Each matching element adds one entry in document order, so the same pos can
                // appear more than once in a list.
                foreach (XElement x in Children(arr, "StbSecBarWall")) w.BarArrangement.Add(ReadBarWall(x));
                foreach (XElement x in Children(arr, "StbSecBarWallEdge")) w.BarArrangementEdge.Add(ReadBarWall(x));
                foreach (XElement x in Children(arr, "StbSecBarWallOpen")) w.BarArrangementOpen.Add(ReadBarWall(x));
            }
            return w;
        }

        private StbSecBarArrangementWall ReadBarWall(XElement x)
        {
            // pos and pos2 are kept as text, and Rebar pairs attribute D with strength.
            StbSecBarArrangementWall b = new StbSecBarArrangementWall(S(x, "pos"), S(x, "pos2"), Rebar(x, "D", "strength"), D(x, "pitch"));
            b.N = I(x, "N");
            b.Length = D(x, "length");
            return b;
        }

        private StbSecFoundationRc ReadSecFoundation(XElement e)
        {
            StbSecFoundationRc f = new StbSecFoundationRc(I(e, "id"), S(e, "name"));
            f.Guid = S(e, "guid");
            f.Fc = S(e, "strength_concrete");
            // 形状は StbSecFigure の子要素 (StbSecRect, StbSecTaperedRect, StbSecTriangle, ...) の名前から
            XElement fig = Child(e, "StbSecFigure");
            // Only the first child element of StbSecFigure is read; any further shape elements are
            // ignored.
            XElement shape = (fig != null) ? fig.Elements().FirstOrDefault() : null;
            if (shape != null)
            {
                // Shape is the element's local name with every StbSec removed; for example,
                // StbSecRect becomes Rect and StbSecTaperedRect becomes TaperedRect.
                f.Shape = shape.Name.LocalName.Replace("StbSec", "");
                StbSizeFoundationRc s = f.Size;
                // Every dimension attribute is read for every shape, so the ones a given shape
                // does not use stay 0.
                s.Dx = D(shape, "width_X");
                s.Dy = D(shape, "width_Y");
                s.Width = D(shape, "width");
                s.Dbase = D(shape, "D_base");
                s.Depth = D(shape, "depth");
                s.DepthBase = D(shape, "depth_base");
                s.DepthTip = D(shape, "depth_tip");
                s.Chamfer = D(shape, "chamfer");
                s.Chamfer1X = D(shape, "chamfer_1_X");
                s.Chamfer1Y = D(shape, "chamfer_1_Y");
                s.Chamfer2X = D(shape, "chamfer_2_X");
                s.Chamfer2Y = D(shape, "chamfer_2_Y");
                s.Chamfer3X = D(shape, "chamfer_3_X");
                s.Chamfer3Y = D(shape, "chamfer_3_Y");
                s.Chamfer4X = D(shape, "chamfer_4_X");
                s.Chamfer4Y = D(shape, "chamfer_4_Y");
                s.ContinuousType = S(shape, "kind_continuous");
            }
            XElement arr = Child(e, "StbSecBar_Arrangement");
            if (arr != null)
            {
                f.DepthCoverTop = D(arr, "depth_cover_top");
                f.DepthCoverBottom = D(arr, "depth_cover_bottom");
                f.DepthCoverSide = D(arr, "depth_cover_side");
                foreach (XElement x in Children(arr, "StbSecBarFoundation"))
                {
                    StbSecBarArrangementFoundation b = new StbSecBarArrangementFoundation();
                    b.Rebar = Rebar(x, "D", "strength");
                    b.N = I(x, "N");
                    b.Pitch = D(x, "pitch");
                    string pos = S(x, "pos");
                    // pos must match exactly. An unrecognised or absent pos discards the
                    // arrangement, and a repeated pos keeps the last one.
                    if (pos == "TOP_X") f.TopBarX = b;
                    else if (pos == "TOP_Y") f.TopBarY = b;
                    else if (pos == "BOTTOM_X") f.BottomBarX = b;
                    else if (pos == "BOTTOM_Y") f.BottomBarY = b;
                    else if (pos == "MIDDLE") f.MidBar = b;
                }
            }
            return f;
        }
        #endregion

        #region XML
        /// <summary>
        /// Matching on LocalName ignores the namespace, so files with or without a namespace read
        /// the same. A null parent gives null, which lets calls chain as Child(Child(e, a), b).
        /// </summary>
        private static XElement Child(XElement e, string name)
        {
            if (e == null) return null;
            return e.Elements().FirstOrDefault(c => c.Name.LocalName == name);
        }

        /// <summary>
        /// Never returns null: a null parent yields a new empty list, which callers may extend, as
        /// the beam loop does with AddRange.
        /// </summary>
        private static List<XElement> Children(XElement e, string name)
        {
            if (e == null) return new List<XElement>();
            return e.Elements().Where(c => c.Name.LocalName == name).ToList();
        }

        /// <summary>
        /// Tells an absent attribute apart from one that is present but empty, which S alone cannot
        /// do.
        /// </summary>
        private static bool Has(XElement e, string name)
        {
            return e.Attribute(name) != null;
        }

        /// <summary>
        /// Attributes are looked up by plain name, so a namespaced attribute is not found.
        /// </summary>
        private static string S(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return (a != null) ? a.Value : string.Empty;
        }

        private static double D(XElement e, string name)
        {
            string s = S(e, name);
            // An absent attribute and an empty one both read as 0. Any other text must parse, or
            // double.Parse throws FormatException and leaves the lists partly filled.
            if (s == string.Empty) return 0;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        private static int I(XElement e, string name)
        {
            string s = S(e, name);
            if (s == string.Empty) return 0;
            // Same rules as D but with integer parsing, so text such as 3.0 throws instead of
            // reading as 3.
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        private static bool B(XElement e, string name)
        {
            // Only the text true in any letter case counts; 1, yes or an absent attribute all give
            // false.
            return S(e, name).ToLower() == "true";
        }

        private static StbRebar Rebar(XElement e, string bar, string strength)
        {
            // Both values stay as raw text, with empty strings for absent attributes.
            return new StbRebar(S(e, bar), S(e, strength));
        }

        /// <summary>
        /// StbNodeid_List の節点ID
        /// </summary>
        private static List<int> NodeIds(XElement e)
        {
            // Ids are returned in document order. A StbNodeid without id reads as 0, and an
            // element with no StbNodeid_List gives an empty list.
            return Children(Child(e, "StbNodeid_List"), "StbNodeid").Select(n => I(n, "id")).ToList();
        }

        /// <summary>
        /// StbNodeid_List の節点IDとオフセット (StbNodeid の offset_X/Y/Z)
        /// </summary>
        private static StbNodeAndOffset[] NodeAndOffsets(XElement e)
        {
            // Each StbNodeid becomes one entry in document order, and absent offsets read as 0.
            List<StbNodeAndOffset> list = new List<StbNodeAndOffset>();
            foreach (XElement n in Children(Child(e, "StbNodeid_List"), "StbNodeid"))
            {
                StbNodeAndOffset no = new StbNodeAndOffset(I(n, "id"));
                no.OffsetX = D(n, "offset_X");
                no.OffsetY = D(n, "offset_Y");
                no.OffsetZ = D(n, "offset_Z");
                list.Add(no);
            }
            // Returned as an array, whose Length is what the wall and slab filters in ReadMembers
            // check.
            return list.ToArray();
        }
        #endregion
    }
}
