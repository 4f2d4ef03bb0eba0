/*
 * Base for option page models. Subclasses implement loading, saving and change detection, and call
 * RaiseChanged from their setters to fire the parameterless Changed event. IDataErrorInfo reports
 * no errors: Error is null and the indexer gives "" for every property name.
 */
using System.ComponentModel;

namespace TextDemo.option
{
    public abstract class OptionViewModelBase : IDataErrorInfo
    {
        #region ■抽象メソッド
        public abstract void SaveSettings();
        public abstract void LoadSettings();
        public abstract bool HasChanges();
        #endregion

        #region ■イベント
        public event ChangedHandler Changed;
        public void RaiseChanged()
        {
            // Changed is null while nothing is subscribed, so the check avoids a
            // NullReferenceException.
            if (this.Changed != null)
            {
                this.Changed();
            }
        }
        #endregion

        #region ■IDataErrorInfoプロパティ
        /// <summary>
        /// エラーを返す
        /// </summary>
        [Browsable(false)]
        public string Error
        {
            get
            {
                return null;
            }
        }

        public string this[string propertyName]
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region ■デリゲート
        public delegate void ChangedHandler();
        #endregion
    }
}
