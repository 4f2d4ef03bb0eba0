/*
 * Converts a pointer x on the zoom slider into ZoomValue, rounded to two decimals.
 */
using System;

namespace Controls
{
    public partial class ZoomingStrip
    {
        /// <summary>
        /// スライダ上の位置から倍率を求めて設定する（DrawTrackbar の逆変換）。
        /// fromCenter のときは中央の目盛りに近い位置を 1 に合わせる
        /// </summary>
        private void UpdateValueFromPosition(int x, bool fromCenter)
        {
            int half = this.Width / 2 - ThumbWidth / 2;
            if (fromCenter && Math.Abs(x - this.Width / 2) <= ThumbWidth / 2)
            {
                this.ZoomValue = 1f;
            }
            else if (x < this.Width / 2)
            {
                // For example, with Width 220 and ThumbWidth 20, half is 100. An x of 10 gives
                // 0.1, x 110 snaps to 1 when fromCenter, and x 210 gives 4.
                this.ZoomValue = (float)Math.Round((x - ThumbWidth / 2) * 0.9f / half + 0.1f, 2);
            }
            else
            {
                this.ZoomValue = (float)Math.Round((x - this.Width / 2) * 3f / half + 1f, 2);
            }
        }
    }
}
