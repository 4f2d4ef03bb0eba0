/*
 * Reads and writes a class diagram as XML. ReadDiagram finds child nodes by position, not by
 * element name: 0 name, 1 scale, 2 kind, 3 class boxes, 4 comment boxes, 5 connectors.
 * WriteDiagram writes Name, DisplayRate, Language, ClassList, CommentList and LineList in that
 * same order, so the two must change together. Shapes are rebuilt into one list, classes first and
 * then comments. Connectors are built only after that list is complete, because their Start and
 * End attributes are indexes into it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Serialization
{
    public class DiagramSerializer
    {
        // ============================================================
        //  properties
        // ============================================================
        public string Content        // 読み込み元ファイルのパス
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
            }
        }

        private string content = "";

        
        // ============================================================
        //  methods
        // ============================================================        
        public global::ClassItems.ClassItem ReadDiagram(XmlNode xmlNode)
        {
            // Index order here is all class boxes, then all comment boxes. With 2 classes and 1
            // comment, index 2 is the comment.
            List<global::Comments.ShapeBase> objectList = new List<global::Comments.ShapeBase>();
            global::ClassItems.ClassItem diagramData = new global::ClassItems.ClassItem();
            global::Rendering.RenderSettings renderSettings = new global::Rendering.RenderSettings();
            renderSettings.CreateResources();

            //// =============================================================
            //// 使う情報使う形で、取り出す。
            ////     （ロードダイアログとか ゴリゴリの UI はここでは出来ないので）
            //// =============================================================
            
            // タイトルを設定する
            XmlNode infoNode = xmlNode.ChildNodes[0];
            // Positional: the first child must be the name, whatever its element name.
            diagramData.Name = infoNode.InnerText;
            
            // 表示倍率
            XmlNode rateNode = xmlNode.ChildNodes[1];
            // An empty or non-numeric value throws FormatException, and the whole load stops.
            diagramData.Scale = Convert.ToSingle(rateNode.InnerText, CultureInfo.InvariantCulture);

            // xml読み込みプロパティセットする
            renderSettings.ApplyScale(diagramData.Scale);

            // 繋がりのあるコードの言語設定
            XmlNode languageNode = xmlNode.ChildNodes[2];
            // Any integer is accepted by the cast, including one that no ElementType member
            // defines.
            diagramData.Kind = (global::Preferences.UmlTypes.ElementType)Convert.ToInt32(languageNode.InnerText);


            // クラス情報等の図を設定する
            foreach (XmlNode objInfoNode in xmlNode.ChildNodes[3].ChildNodes)
            {
                // オブジェクトの付加情報を取得して、クラス情報設定する
                //     座標(x,y)
                float x = Convert.ToSingle(objInfoNode.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                // Numbers are read with a dot as the decimal mark, as they are written, whatever
                // the culture.
                float y = Convert.ToSingle(objInfoNode.ChildNodes[2].InnerText, CultureInfo.InvariantCulture);
                
                // Class node layout: child 1 x, 2 y, 3 width, 4 height, 5 tab, 6 to 8 column
                // widths, 9 colour. Child 0 is not read in this loop.
                float width = Convert.ToSingle(objInfoNode.ChildNodes[3].InnerText, CultureInfo.InvariantCulture);
                float height = Convert.ToSingle(objInfoNode.ChildNodes[4].InnerText, CultureInfo.InvariantCulture);
                
                global::Comments.BoxShape classInfo = new global::Comments.BoxShape(x, y, width, height, 1);

                //     編集画面のタブ
                int selectedTab = Convert.ToInt32(objInfoNode.ChildNodes[5].InnerText);
                //     列幅
                string memberColumnWidths = objInfoNode.ChildNodes[6].InnerText;
                string propertyColumnWidths = objInfoNode.ChildNodes[7].InnerText;
                string methodColumnWidths = objInfoNode.ChildNodes[8].InnerText;
                //     色(ARGBの表現で保存)
                string argbColor = objInfoNode.ChildNodes[9].InnerText;
                
                // These values are assigned before ReadXml runs below.
                classInfo.SelectedMode = selectedTab;
                classInfo.MemberColumnLength = memberColumnWidths;
                classInfo.PropertyColumnLength = propertyColumnWidths;
                classInfo.MethodColumnLength = methodColumnWidths;

                // An empty colour element gives white instead of going to ParseColor.
                if (string.IsNullOrEmpty(argbColor))
                {
                    // 項目がなく、Nullだったら白
                    classInfo.FillColor = Color.White;
                }
                else
                {
                    classInfo.FillColor = this.ParseColor(argbColor);
                }

                // Called last, so anything it sets from the node replaces the values assigned
                // above.
                classInfo.ReadXml(objInfoNode);

                // クラス情報をリストに登録する。
                objectList.Add(classInfo);
            }

            foreach (XmlNode commentNode in xmlNode.ChildNodes[4].ChildNodes)
            {
                // Comment node layout differs from class nodes: children 0 to 3 are x, y, width
                // and height, 4 is the text, and 5 is the colour.
                float x = Convert.ToSingle(commentNode.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                float y = Convert.ToSingle(commentNode.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                float width = Convert.ToSingle(commentNode.ChildNodes[2].InnerText, CultureInfo.InvariantCulture);
                float height = Convert.ToSingle(commentNode.ChildNodes[3].InnerText, CultureInfo.InvariantCulture);
                // コメント
                string commentTxt = commentNode.ChildNodes[4].InnerText;
                // 色(ARGBの表現で保存)
                string argbColor = commentNode.ChildNodes[5].InnerText;

                global::Comments.CommentItem commentInfo = new global::Comments.CommentItem(x, y, width, height, 1);
                commentInfo.CommentString = commentTxt;

                if (string.IsNullOrEmpty(argbColor))
                {
                    // 項目がなく、Nullだったら白
                    commentInfo.FillColor = Color.White;
                }
                else
                {
                    commentInfo.FillColor = this.ParseColor(argbColor);
                }

                // Appended after every class, which keeps comment indexes above all class indexes.
                objectList.Add(commentInfo);
            }


            foreach (XmlNode relInfoNode in xmlNode.ChildNodes[5].ChildNodes)
            {
                // A missing Start or End attribute throws on .Value. An index past the list end
                // throws ArgumentOutOfRangeException from the list.
                int startIndex = Convert.ToInt32(relInfoNode.Attributes["Start"].Value);
                int endIndex = Convert.ToInt32(relInfoNode.Attributes["End"].Value);

                global::Comments.ShapeBase source = objectList[startIndex];
                global::Comments.ShapeBase target = objectList[endIndex];

                // 表示倍率、指定で、コネクタ登録する。

                this.CreateConnector(relInfoNode, source, target);

                // Runs once per connector, so a shape with several connectors has SetScale called
                // several times.
                source.Controller.SetScale(diagramData.Scale);
                target.Controller.SetScale(diagramData.Scale);
            }

            diagramData.Shapes = objectList;

            return diagramData;
        }
        /// <summary>
        /// Reads the first three comma-separated integers as red, green and blue; any further part
        /// is ignored. FromArgb with three arguments gives full alpha, so "255,128,0" is an opaque
        /// colour. Fewer than three parts throws IndexOutOfRangeException, and a value outside 0 to
        /// 255 throws ArgumentException.
        /// </summary>
        private Color ParseColor(string argbColor)
        {
            string[] strColor = argbColor.Split(',');

            return Color.FromArgb(Convert.ToInt32(strColor[0]), // red
                Convert.ToInt32(strColor[1]),  // green
                Convert.ToInt32(strColor[2])); // blue
        }

        /// <summary>
        /// コネクタ情報生成
        /// 後からこの処理引用しやすいように、個々で実装
        /// </summary>
        /// <param name="relInfoNode">コネクト情報のXMLNode</param>
        /// <param name="source">コネクタ起動元情報</param>
        /// <param name="target">コネクタ終点情報</param>
        private void CreateConnector(XmlNode relInfoNode, global::Comments.ShapeBase source, global::Comments.ShapeBase target)
        {
            // The stored type picks the class that draws its end, as DiagramPanel.CreateConnection does.
            global::Connectors.Connector connectLine = this.CreateLine((global::Rendering.DiagramEnums.EndKind)Convert.ToInt32(relInfoNode.ChildNodes[2].InnerText));
            // Connector node layout: 0 and 1 start and end flags, 2 type, 3 and 4 side values, 5
            // and 6 "x,y" offsets, 7 dashed flag. Child 2 is read twice, once to choose the class
            // and once for ConnectorType.
            connectLine.StartAnchor = source;
            connectLine.EndAnchor = target;

            //    始点矢印
            connectLine.IsStartMoved = Convert.ToBoolean(relInfoNode.ChildNodes[0].InnerText);
            //    終点矢印
            connectLine.IsEndMoved = Convert.ToBoolean(relInfoNode.ChildNodes[1].InnerText);
            //    線パターン
            connectLine.ConnectorType = (global::Rendering.DiagramEnums.EndKind)Convert.ToInt32(relInfoNode.ChildNodes[2].InnerText);
            //    終点矢印パターン
            connectLine.StartSide = (global::Rendering.DiagramEnums.Layering)Convert.ToInt32(relInfoNode.ChildNodes[3].InnerText);
            //    始点の矢印パターン
            connectLine.EndSide = (global::Rendering.DiagramEnums.Layering)Convert.ToInt32(relInfoNode.ChildNodes[4].InnerText);
            //    直線のみ？
            connectLine.IsCustomDashed = Convert.ToBoolean(relInfoNode.ChildNodes[7].InnerText);
            //    始点座標
            string[] beforePts = relInfoNode.ChildNodes[5].InnerText.Split(',');
            float[] befores = new float[2];
            // "12.5,3" becomes PointF(12.5, 3). A value without a comma throws
            // IndexOutOfRangeException on the second part.
            befores[0] =  Convert.ToSingle(beforePts[0], CultureInfo.InvariantCulture);
            befores[1] = Convert.ToSingle(beforePts[1], CultureInfo.InvariantCulture);
            connectLine.StartOffset = new PointF(befores[0], befores[1]);
            //    終点座標
            string[] afterPts = relInfoNode.ChildNodes[6].InnerText.Split(',');
            float[] afters = new float[2];
            afters[0] = Convert.ToSingle(afterPts[0], CultureInfo.InvariantCulture);
            afters[1] = Convert.ToSingle(afterPts[1], CultureInfo.InvariantCulture);

            connectLine.EndOffset = new PointF(afters[0], afters[1]);

            connectLine.IsLocked = false; // ロード直後は方向性ベクトル指定はやめておく

            // The same connector object is registered on both shapes: as outgoing on the source
            // and through AddLine on the target.
            source.Controller.AddOutgoing(connectLine);
            target.Controller.AddLine(connectLine);
        }


        /// <summary>
        /// Maps the stored kind to the connector class that draws it. Any value not listed,
        /// including an integer outside the enum, produces ArrowHead.
        /// </summary>
        private global::Connectors.Connector CreateLine(global::Rendering.DiagramEnums.EndKind kind)
        {
            switch (kind)
            {
                case global::Rendering.DiagramEnums.EndKind.Custom: return new global::Connectors.FilledArrow();
                case global::Rendering.DiagramEnums.EndKind.Plain: return new global::Connectors.OpenArrow();
                case global::Rendering.DiagramEnums.EndKind.Diamond: return new global::Connectors.DiamondEnd();
                case global::Rendering.DiagramEnums.EndKind.Triangle: return new global::Connectors.TriangleEnd();
                case global::Rendering.DiagramEnums.EndKind.Arrow: return new global::Connectors.WhiteArrowEnd();
                case global::Rendering.DiagramEnums.EndKind.OpenArrow: return new global::Connectors.OpenArrowEnd();
                case global::Rendering.DiagramEnums.EndKind.Nothing: return new global::Connectors.NoneEnd();
                default: return new global::Connectors.ArrowHead();
            }
        }

        /// <summary>
        /// Writes one DiagramData element with type="Class". The caller owns the writer and any
        /// document start or end around it.
        /// </summary>
        public void WriteDiagram(XmlTextWriter writer, global::ClassItems.ClassItem data)
        {
            writer.WriteStartElement("DiagramData");
            writer.WriteStartAttribute("type");
            writer.WriteString("Class");
            writer.WriteEndAttribute();

            // =============================================================
            // 保存情報
            // =============================================================
            writer.WriteStartElement("Name");
            writer.WriteString(data.Name);
            writer.WriteEndElement();
            
            writer.WriteStartElement("DisplayRate");
            // Written with a dot as the decimal mark whatever the culture, as ReadDiagram reads it.
            writer.WriteString(data.Scale.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();

            writer.WriteStartElement("Language");
            // Written as the enum's integer value, which ReadDiagram converts back with
            // Convert.ToInt32.
            writer.WriteString(((int)data.Kind).ToString());
            writer.WriteEndElement();


            List<global::Comments.ShapeBase> source = data.Shapes;
            List<global::Comments.BoxShape> classes = new List<global::Comments.BoxShape>();
            List<global::Comments.CommentItem> comments = new List<global::Comments.CommentItem>();

            // クラスとコメントを２つに分ける
            foreach (global::Comments.ShapeBase obj in source)
            {
                // Anything that is not a BoxShape is cast to CommentItem, so any other ShapeBase
                // kind throws InvalidCastException here.
                if (obj is global::Comments.BoxShape)
                {
                    classes.Add((global::Comments.BoxShape)obj);
                }
                else
                {
                    comments.Add((global::Comments.CommentItem)obj);
                }
            }

            writer.WriteStartElement("ClassList");

            {
                // Starts at -1 so the first box gets 0, and the count continues from classes into
                // comments. With 2 classes and 1 comment the ZOrder values are 0, 1 and 2, the
                // same order ReadDiagram rebuilds its list in.
                int order = -1;
                foreach (global::Comments.BoxShape box in classes)
                {
                    order++;
                    box.ZOrder = order;
                    box.WriteXml(writer);
                }

                // Closes ClassList; the braces above only add a scope.
                writer.WriteEndElement();

                writer.WriteStartElement("CommentList");

                foreach (global::Comments.CommentItem comment in comments)
                {
                    order++;
                    comment.ZOrder = order;
                    comment.WriteXml(writer);
                }

                writer.WriteEndElement();
            
                writer.WriteStartElement("LineList");

                if (source != null)
                {
                    foreach (global::Comments.ShapeBase obj in source)
                    {
                        // Each shape's controller writes its own lines into the single LineList.
                        obj.Controller.WriteXml(writer);
                    }
                }

                writer.WriteEndElement();

                // Closes the DiagramData element opened at the start.
                writer.WriteEndElement();
            }
        }
    }
}
