/*
 * Manages two lists of Connector objects. Lines in outgoing are handled only through their end
 * anchor's controller, which is asked to update and draw. The lines list is drawn, hit-tested,
 * selected, rescaled, deleted, written to XML and cloned directly. DrawAll calls the outgoing
 * controllers first and then draws the own lines on top. Selection and deletion work through each
 * Connector's IsSelected and IsLocked flags. CreateCopy clones both lists into a fresh instance
 * through the write-only properties.
 */
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Globalization;
using Rendering;

namespace Connectors
{
    #region クラス LineCollection
    /// <summary>
    /// 図形クラスを管理するクラス
    /// </summary>
    public class LineCollection
    {

        #region         プロパティ
        /// <summary>
        /// Write-only. The setter keeps the caller's list object itself as storage, so later
        /// changes through either reference affect both. Assigning null makes the later loops
        /// throw.
        /// </summary>
        public List<Connector> OutgoingList
        {
            set { outgoing = value; }
        }

        public List<Connector> LineList
        {
            set { lines = value; }
        }
        #endregion

        #region         変数宣言
        /// <summary>
        /// Lines whose end anchor's controller is told to update and draw in UpdateAll and DrawAll.
        /// This class never draws these lines itself.
        /// </summary>
        private List<Connector> outgoing = new List<Connector>();
        /// <summary>
        /// The lines this collection draws, hit-tests, selects, serializes and removes itself.
        /// </summary>
        private List<Connector> lines = new List<Connector>();
        #endregion

        #region         コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LineCollection()
        {
        }
        #endregion

        #region         図形追加メソッド
        /// <summary>
        /// 境界図形リストに図形を追加するメソッド
        /// </summary>
        public void AddOutgoing(Connector connector)
        {
            // Duplicates are not checked. Adding the same connector twice makes DrawAll and
            // UpdateAll visit its controller twice.
            outgoing.Add(connector);
        }

        /// <summary>
        /// 図形リストに図形を追加するメソッド
        /// </summary>
        public void AddLine(Connector connector)
        {
            lines.Add(connector);
        }
        #endregion

        #region         選択判定フラグクリア
        /// <summary>
        /// Clears the selection on every line.
        /// </summary>
        public void ClearSelection()
        {
            foreach (Connector line in lines)
            {
                line.IsSelected = false;
            }
        }
        #endregion

        #region         選択フラグクリア
        /// <summary>
        /// Clears the cached points of the own lines only. Outgoing lines are left alone.
        /// </summary>
        public void UpdateLines()
        {
            foreach (Connector line in lines)
            {
                line.ClearPoints();
            }
        }
        #endregion

        #region         handleTableクリアメソッド
        /// <summary>
        /// すべての境界線分のhandleTableをクリアするメソッド
        /// </summary>
        public void UpdateAll()
        {
            //線分に接続する図形のhandleTableをクリア
            if (lines != null && lines.Count != 0)
            {
                // Clears each line's cached points, then has each outgoing line's end controller
                // rebuild its own lines.
                foreach (Connector line in lines)
                {
                    line.ClearPoints();
                }
            }
            // This loop runs even when lines is empty, because the guard above covers only the own
            // lines.
            foreach (Connector connector in outgoing)
            {
                connector.EndAnchor.Controller.UpdateLines();
            }
        }
        #endregion

        #region         並進移動メソッド
        /// <summary>
        /// 並進移動先座標をフローチャート上の座標に抽象化するメソッド
        /// </summary>
        public void ApplyZoom()
        {
            // For each line, this clears its points, rescales both anchors, and multiplies both
            // offsets by LayoutConstants.DefaultScale. Example: with a factor of 2, an offset of
            // (3,4) becomes (6,8). A second call multiplies again.
            foreach (Connector line in lines)
            {
                //移動量まで並進移動された線の座標の抽象化
                line.ClearPoints();
                // The anchors are rescaled once per line. A shape used as an anchor by several
                // lines receives ApplyScale once for each of those lines.
                line.StartAnchor.ApplyScale(); line.EndAnchor.ApplyScale();
                line.StartOffset = new PointF(line.StartOffset.X * Preferences.LayoutConstants.DefaultScale, line.StartOffset.Y * Preferences.LayoutConstants.DefaultScale);
                line.EndOffset = new PointF(line.EndOffset.X * Preferences.LayoutConstants.DefaultScale, line.EndOffset.Y * Preferences.LayoutConstants.DefaultScale);
            }
        }
        #endregion

        #region         図形描画メソッド
        /// <summary>
        /// 図形を描画するメソッド
        /// </summary>
        public void DrawAll(Graphics graphics)
        {
            // The outgoing controllers draw first, so the own lines painted afterwards appear on
            // top where they overlap.
            foreach (Connector connector in outgoing)
            {
                connector.EndAnchor.Controller.DrawLines(graphics);
            }
            DrawLines(graphics);
        }

        public void DrawLines(Graphics graphics)
        {
            foreach (Connector line in lines)
            {
                // The line is drawn before its end shape. Filled ends such as the diamond or
                // triangle therefore cover the line's tip.
                line.DrawConnector(graphics);
                line.DrawBody(graphics);
            }
        }
        #endregion

        #region         境界図形拡大率反映メソッド
        /// <summary>
        /// 境界図形の拡大率を更新するメソッド
        /// </summary>
        public void DetachConnector(Comments.ShapeBase shape)
        {
            // Walks backward by index, so the list is not enumerated while RemoveLinesFrom runs.
            for (int index = outgoing.Count - 1; 0 <= index; index--)
            {
                // Each outgoing line's end anchor is asked to remove the lines that start at
                // shape.
                outgoing[index].EndAnchor.RemoveLinesFrom(shape);
            }
        }
        #endregion

        #region         接続線クリアメソッド
        /// <summary>
        /// 接続線リストをクリアするメソッド
        /// </summary>
        public void ClearLines()
        {
            // Only the own lines are emptied. outgoing is kept.
            lines.Clear();
        }
        #endregion

        #region         接続線削除メソッド
        /// <summary>
        /// 接続線リスト中の指定図形から始まる接続線を削除するメソッド
        /// </summary>
        public void RemoveLinesFrom(Comments.ShapeBase shape)
        {
            // Example: for [a, b, c], where a and c start at shape, index 2 removes c, index 1
            // keeps b, and index 0 removes a, leaving [b].
            for (int index = lines.Count - 1; 0 <= index; index--)
            {
                if (lines[index].StartAnchor == shape)
                {
                    lines.RemoveAt(index);
                }
            }
        }
        #endregion

        #region         図形リスト取得メソッド
        /// <summary>
        /// 範囲指定によって選択された図形を返すメソッド
        /// </summary>
        public List<Connector> SelectInRectangle(Rectangle rectangle)
        {
            // Every line is deselected first, so lines outside the rectangle lose any earlier
            // selection. The result holds only the intersecting lines in list order, and is empty
            // when none intersect.
            List<Connector> selected = new List<Connector>();
            foreach (Connector line in lines)
            {
                line.IsSelected = false;
                if (line.IntersectsRectangle(rectangle))
                {
                    line.IsSelected = true;
                    selected.Add(line);
                }
            }
            return selected;
        }
        #endregion

        #region         クラス番目参照メソッド
        /// <summary>
        /// Returns the first non-null result of HitTestSegment in list order, so earlier lines win
        /// where lines overlap. Returns null when nothing is hit.
        /// </summary>
        public Connector HitTestItem(int x, int y)
        {
            foreach (Connector line in lines)
            {
                Connector hit = line.HitTestSegment(x, y);
                if (hit != null)
                {
                    return hit;
                }
            }
            return null;
        }
        #endregion

        #region         境界図形判定メソッド
        /// <summary>
        /// Uses the same first-match order as HitTestItem but reports which part was hit. Returns
        /// None when no line reacts.
        /// </summary>
        public DiagramEnums.HitKind HitTestPart(int x, int y)
        {
            foreach (Connector line in lines)
            {
                DiagramEnums.HitKind hit = line.HitTestHandle(x, y);
                if (hit != DiagramEnums.HitKind.None)
                {
                    return hit;
                }
            }
            return DiagramEnums.HitKind.None;

        }
        #endregion

        #region         図形移動拡大率反映メソッド
        /// <summary>
        /// 図形の拡大率を更新するメソッド
        /// </summary>
        public void SetScale(float scale)
        {
            // The scale is passed to the own lines only. Outgoing lines are not rescaled here.
            foreach (Connector line in lines)
            {
                line.ApplyScale(scale);
            }
        }
        #endregion

        #region           伏せる接続線図形削除
        /// <summary>
        /// 裏返し時に伏せる接続線の削除を予約するメソッド
        /// </summary>
        public void DeleteSelected()
        {
            // Marks selected lines locked, then removes the locked ones.
            foreach (Connector line in lines)
            {
                if (line.IsSelected)
                {
                    line.IsLocked = true;
                }
            }
            // The loop runs backward so RemoveAt does not shift unvisited items. It removes every
            // locked line, including lines locked before this call that were never selected.
            for (int index = lines.Count - 1; 0 <= index; index--)
            {
                if (lines[index].IsLocked)
                {
                    lines.RemoveAt(index);
                }
            }
        }
        #endregion

        #region         XML出力メソッド
        /// <summary>
        /// 接続線をXMLに出力するメソッド
        /// </summary>
        public void WriteXml(XmlTextWriter writer)
        {
            // Writes one LineInfo element per own line, and nothing for outgoing lines or an empty
            // list. Anchors are written as their ZOrder values, enums as integers, and booleans as
            // True or False.
            if (lines != null && lines.Count != 0)
            {
                // The attributes Start and End must be written before any child element. The
                // children follow in the order StartMoved, EndMoved, LineType, StartBorder,
                // EndBorder, StartPoint, EndPoint, IsDashLine. Offsets use the invariant culture,
                // so (1.5, -2) is always written as 1.5,-2.
                foreach (Connector line in lines)
                {

                    //s線要素の開始要素の書き込み
                    writer.WriteStartElement("LineInfo");

                    //属性「Start」の書き込み(属性値：StartAnchor)
                    writer.WriteStartAttribute("Start", "");
                    //s属性値の書き込み
                    writer.WriteString(line.StartAnchor.ZOrder.ToString());
                    //s終了属性要素の書き込み
                    writer.WriteEndAttribute();

                    //属性「End」の書き込み(属性値：EndAnchor)
                    writer.WriteStartAttribute("End", "");
                    //属性値の書き込み
                    writer.WriteString(line.EndAnchor.ZOrder.ToString());
                    //終了属性要素の書き込み
                    writer.WriteEndAttribute();

                    //開始要素「StartMoved」の書き込み
                    writer.WriteStartElement("StartMoved");
                    //文字列の書き込み(文字列：IsStartMoved)
                    writer.WriteString(line.IsStartMoved.ToString());
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //開始要素「EndMoved」の書き込み
                    writer.WriteStartElement("EndMoved");
                    //文字列の書き込み(文字列：IsEndMoved)
                    writer.WriteString(line.IsEndMoved.ToString());
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //開始要素「LineType」の書き込み
                    writer.WriteStartElement("LineType");
                    //文字列の書き込み(文字列：ConnectorType)
                    writer.WriteString(((int)line.ConnectorType).ToString());
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //開始要素「StartBorder」の書き込み
                    writer.WriteStartElement("StartBorder");
                    //文字列の書き込み(文字列：StartSide)
                    writer.WriteString(((int)line.StartSide).ToString());
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //開始要素「EndBorder」の書き込み
                    writer.WriteStartElement("EndBorder");
                    //文字列の書き込み(文字列：EndSide)
                    writer.WriteString(((int)line.EndSide).ToString());
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //開始要素「StartPoint」の書き込み
                    writer.WriteStartElement("StartPoint");
                    //文字列の書き込み(文字列：StartOffset.X,StartOffset.Y)　小数点はカルチャによらず「.」
                    writer.WriteString(line.StartOffset.X.ToString(CultureInfo.InvariantCulture) + "," + line.StartOffset.Y.ToString(CultureInfo.InvariantCulture));
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //開始要素「EndPoint」の書き込み
                    writer.WriteStartElement("EndPoint");
                    //文字列の書き込み(文字列：EndOffset.X, EndOffset.Y)
                    writer.WriteString(line.EndOffset.X.ToString(CultureInfo.InvariantCulture) + "," + line.EndOffset.Y.ToString(CultureInfo.InvariantCulture));
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //開始要素「IsDashLine」の書き込み
                    writer.WriteStartElement("IsDashLine");
                    //文字列の書き込み(文字列：IsCustomDashed)
                    writer.WriteString(line.IsCustomDashed.ToString());
                    //終了要素の書き込み
                    writer.WriteEndElement();

                    //終了要素「LineInfo」の書き込み
                    writer.WriteEndElement();
                }
            }
        }
        #endregion

        #region         図形切り取りメソッド
        /// <summary>
        /// 図形切り取りを行うメソッド
        /// </summary>
        /// <param name="settings">切り取る画面</param>
        public LineCollection CreateCopy(RenderSettings settings)
        {
            // Every outgoing and incoming line is cloned against the given settings, so the copy
            // shares no Connector objects with this collection.
            List<Connector> copiedOutgoing = new List<Connector>();
            foreach (Connector connector in outgoing)
            {
                Connector copy = connector.CloneConnector(settings);
                copiedOutgoing.Add(copy);
            }

            {
                List<Connector> copiedLines = new List<Connector>();
                foreach (Connector line in lines)
                {
                    copiedLines.Add(line.CloneConnector(settings));
                }
                // The object initializer runs after the constructor, so the default empty lists
                // are replaced by the copied ones.
                return new LineCollection() { OutgoingList = copiedOutgoing, LineList = copiedLines };
            }
        }
        #endregion

    }
    #endregion
}
