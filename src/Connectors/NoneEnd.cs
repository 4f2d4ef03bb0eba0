using System.Drawing;
using Rendering;

namespace Connectors
{
    #region クラス NoneEnd
    /// <summary>
    /// 繰り返し前判定分岐型図形クラス
    /// </summary>
    public class NoneEnd : Connector
    {
        #region コンストラクタ
        //コンストラクタ
        public NoneEnd()
        {
            //線分の色
            isCustomDashed = true;
            //図形の種類
            connectorType = DiagramEnums.EndKind.Nothing;
        }
        #endregion

        #region 図形描画メソッド
        //図形描画メソッド
        public override void DrawBody(Graphics graphics)
        {
        }
        #endregion
    }
    #endregion

}
