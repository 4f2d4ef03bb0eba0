/*
 * Draws an open arrowhead at a connector's end as two black strokes from the end point, with
 * nothing filled. The tip sits on the point, and the barbs reach 2 sizes back and 1 size to each
 * side along the direction chosen by endLocation.Side. The constructor sets isCustomDashed and
 * records the kind as OpenArrow.
 */
using System.Drawing;
using Rendering;

namespace Connectors
{
    #region クラス OpenArrowEnd
    /// <summary>
    /// 入出力型図形クラス
    /// </summary>

    public class OpenArrowEnd : Connector
    {

        #region コンストラクタ
        //コンストラクタ
        public OpenArrowEnd()
        {
            //線分の色
            isCustomDashed = true;
            //図形の種類
            connectorType = DiagramEnums.EndKind.OpenArrow;
        }
        #endregion

        #region 図形描画メソッド
        //図形描画メソッド
        public override void DrawBody(Graphics graphics)
        {
            // At scale 1, size is 8, so each barb reaches 16 back and 8 sideways, about 17.9 long.
            float size = (float)(8 * scale);
            PointF[] points = new PointF[3];

            // Example for Up: end (100,50) with size 8 puts the barb ends at (92,66) and (108,66).
            if (endLocation.Side == DiagramEnums.ArrowDirection.Up)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - size;
                points[1].Y = endLocation.Point.Y + 2 * size;
                points[2].X = endLocation.Point.X + size;
                points[2].Y = endLocation.Point.Y + 2 * size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Down)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - size;
                points[1].Y = endLocation.Point.Y - 2 * size;
                points[2].X = endLocation.Point.X + size;
                points[2].Y = endLocation.Point.Y - 2 * size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Right)
            {
                // Right extends the barbs toward larger X, while the tip stays on the end point.
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X + 2 * size;
                points[1].Y = endLocation.Point.Y - size;
                points[2].X = endLocation.Point.X + 2 * size;
                points[2].Y = endLocation.Point.Y + size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Left)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - 2 * size;
                points[1].Y = endLocation.Point.Y - size;
                points[2].X = endLocation.Point.X - 2 * size;
                points[2].Y = endLocation.Point.Y + size;
            }

            // If Side matches none of the four cases, all points stay at (0,0) and both strokes
            // collapse to a dot at the origin.
            graphics.DrawLine(Pens.Black, points[0].X, points[0].Y, points[1].X, points[1].Y);
            graphics.DrawLine(Pens.Black, points[0].X, points[0].Y, points[2].X, points[2].Y);
        }
        #endregion
    }
    #endregion

}
