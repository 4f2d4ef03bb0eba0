/*
 * Option model for a main font and a title font, shown in a PropertyGrid. The TypeConverter
 * attribute makes the grid label each property with its PropertyDisplayName text. LoadSettings
 * builds two separate Font objects per setting from the stored name, size and style: one backup
 * and one to edit. HasChanges compares each pair by value, and SaveSettings splits the edited
 * fonts back into name, size and style.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace TextDemo.option
{
    /// <summary>
    /// The grid asks this converter for the property list, which is how the PropertyDisplayName
    /// texts replace the property names.
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class OptionFontViewModel : OptionViewModelBase
    {
        #region ■プロパティ
        /// <summary>
        /// メインフォント
        /// </summary>
        [PropertyDisplayName("    \tメインフォント")]
        [Category("フォント")]
        public Font MainFont
        {
            get
            {
                return m_MainFont;
            }
            set
            {
                // The grid's font editor sets a whole new Font here, and the change event follows.
                m_MainFont = value;

                // 値が変更されたら変更イベントを通知をする。
                RaiseChanged();
            }
        }
        /// <summary>
        /// タイトルフォント
        /// </summary>
        [PropertyDisplayName("    \t\tタイトルフォント")]
        [Category("フォント")]
        public Font TitleFont
        {
            get
            {
                return m_TitleFont;
            }
            set
            {
                m_TitleFont = value;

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
            // メインフォント設定
            this.bkMainFont = new Font(Preferences.AppSettings.MainFontName, Preferences.AppSettings.MainFontSize, (FontStyle)Preferences.AppSettings.MainFontStyle); // バックアップ
            // Font equality compares family, size, style, unit and character set, so this pair is
            // equal right after loading and HasChanges returns false.
            this.m_MainFont = new Font(Preferences.AppSettings.MainFontName, Preferences.AppSettings.MainFontSize, (FontStyle)Preferences.AppSettings.MainFontStyle);

            // タイトルフォント設定
            this.bkTitleFont = new Font(Preferences.AppSettings.TitleFontName, Preferences.AppSettings.TitleFontSize, (FontStyle)Preferences.AppSettings.TitleFontStyle); // バックアップ
            this.m_TitleFont = new Font(Preferences.AppSettings.TitleFontName, Preferences.AppSettings.TitleFontSize, (FontStyle)Preferences.AppSettings.TitleFontStyle);
        }

        /// <summary>
        /// オプション値を保存する
        /// </summary>
        public override void SaveSettings()
        {
            // メインフォント設定
            Preferences.AppSettings.MainFontName = this.m_MainFont.Name;
            Preferences.AppSettings.MainFontSize = this.m_MainFont.Size;
            // Style is stored as its integer flag value, so Bold plus Italic is 3, and
            // LoadSettings casts it back to FontStyle.
            Preferences.AppSettings.MainFontStyle = (int)this.m_MainFont.Style; 

            // タイトルフォント設定
            Preferences.AppSettings.TitleFontName = this.m_TitleFont.Name;
            Preferences.AppSettings.TitleFontSize = this.m_TitleFont.Size;
            Preferences.AppSettings.TitleFontStyle = (int)this.m_TitleFont.Style;
        }

        /// <summary>
        /// 値が変更されたか確認する
        /// </summary>
        /// <returns>値を変更したか(TRUE:変更あり、FALSE:変更なし)</returns>
        public override bool HasChanges()
        {
            // メインフォントが変更されている場合、変更している
            if (!object.Equals(bkMainFont, m_MainFont))
            {
                // object.Equals also handles null on either side; before LoadSettings both fonts
                // are null and count as unchanged.
                return true;
            }
            // タイトルフォントが変更されている場合、変更している
            if (!object.Equals(bkTitleFont, m_TitleFont))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region ■メンバ変数
        /// <summary>
        /// メインフォント
        /// </summary>
        private Font m_MainFont;
        /// <summary>
        /// メインフォント バックアップ
        /// </summary>
        private Font bkMainFont;

        /// <summary>
        /// タイトルフォント
        /// </summary>
        private Font m_TitleFont;
        /// <summary>
        /// タイトルフォント バックアップ
        /// </summary>
        private Font bkTitleFont;
        #endregion
    }
}
