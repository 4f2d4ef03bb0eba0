namespace GraphicsHelpers {
    using System;

    /// <summary>
    /// 2点を結ぶ線の角度を求める
    /// </summary>
    public static class AngleCalculator {

        /// <summary>
        /// (x1, y1) から (x2, y2) への向きを、画面の真下を 0 度、右回りを負、左回りを正として返す。
        /// 右下は 0～90、右上は 90～180、左下は 0～-90、左上は -90～-180。
        /// </summary>
        public static double CalculateAngle(float x1, float y1, float x2, float y2) {
            return Math.Atan2(x2 - x1, y2 - y1) * 180.0 / Math.PI;
        }
    }
}
