/*
 * Option model for the code folder setting. LoadSettings copies the stored value into both the
 * edited field and a backup. The setter raises Changed on every assignment. HasChanges compares
 * the edited value with the backup. SaveSettings writes the edited value back to
 * Preferences.AppSettings.
 */
namespace TextDemo.option
{
    public class OptionFolderViewModel : OptionViewModelBase
    {
        #region ■コンストラクタ
        public OptionFolderViewModel()
        {
        }
        #endregion

        #region ■プロパティ

        /// <summary>
        /// コードフォルダ
        /// </summary>
        public string CodeFolder
        {
            get
            {
                return m_CodeFolder;
            }
            set
            {
                // Changed fires even when the new value equals the old one.
                m_CodeFolder = value;

                // 値が変更されたら変更イベントを通知をする。
                RaiseChanged();
            }
        }
        #endregion

        #region ■オーバーライドメソッド
        /// <summary>
        /// オプション値を読み込む
        /// </summary>
        public override void LoadSettings()
        {
            // コードフォルダ
            m_CodeFolder = Preferences.AppSettings.CodeFolder;

            // Assigned to the fields directly, so loading raises no Changed event. SaveSettings
            // does not refresh this backup, so HasChanges stays true after a save until
            // LoadSettings runs again.
            m_backupCodeFolder = Preferences.AppSettings.CodeFolder;

        }

        /// <summary>
        /// オプション値を保存する
        /// </summary>
        public override void SaveSettings()
        {
            // コードフォルダ
            Preferences.AppSettings.CodeFolder = m_CodeFolder;
        }

        /// <summary>
        /// 値が変更されたか確認する
        /// </summary>
        /// <returns>値を変更したか(TRUE:変更あり、FALSE:変更なし)</returns>
        public override bool HasChanges()
        {
            // バックアップのコードフォルダと現在のコードフォルダの値が違ったら、
            // 変更している
            if (m_CodeFolder != m_backupCodeFolder)
            {
                // Ordinal string comparison. Before LoadSettings the backup is null and the edited
                // value is "", so the result is true.
                return true;
            }

            return false;
        }
        #endregion

        #region ■メンバ変数
        /// <summary>
        /// コードフォルダ
        /// </summary>
        private string m_CodeFolder = "";

        /// <summary>
        /// コードフォルダ バックアップ
        /// </summary>
        private string m_backupCodeFolder;

        #endregion
    }
}
