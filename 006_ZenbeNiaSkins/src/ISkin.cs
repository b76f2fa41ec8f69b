/*
 * Declares the read-only set of colours and images that a skin must provide. BlackSkin, BlueSkin
 * and SpringSkin implement it, and SkinsFactory returns it as the type of the current skin.
 */
using System.Drawing;

namespace ZenbeNia.Skins
{
    public interface ISkin
    {
        /// <summary>
        /// Five colour slots; implementations return them as values, so callers cannot alter a skin
        /// through them.
        /// </summary>
        Color BackColor { get; }
        Color FontColor { get; }
        Color TopBackColor { get; }
        Color ActiveFontColor { get; }
        Color SignalAndBartteryColor { get; }

        /// <summary>
        /// Image members are declared with get only. Most come in pairs whose names differ only by
        /// a Focus suffix, such as POS_Sales and POS_SalesFocus.
        /// </summary>
        Image SkinDemo { get; }
        Image Logo { get; }
        Image LoginBackground { get; }
        Image B_BackGround { get; }
        Image B_Top { get; }
        Image B_Bottom { get; }
        Image B_D_BackGround { get; }
        Image B_D_Top { get; }
        Image B_D_Bottom { get; }
        Image POS_Sales { get; }
        Image POS_SalesFocus { get; }
        Image POS_SalesReturn { get; }
        Image POS_SalesReturnFocus { get; }
        Image POS_Query { get; }
        Image POS_QueryFocus { get; }
        Image POS_InStore { get; }
        Image POS_InStoreFocus { get; }
        Image POS_OutStore { get; }
        Image POS_OutStoreFocus { get; }
        Image POS_Stock { get; }
        Image POS_StockFocus { get; }
        Image POS_Statistic { get; }
        Image POS_StatisticFocus { get; }
        Image POS_Setting { get; }
        Image POS_SettingFocus { get; }
        Image POS_UPLoad { get; }
        Image POS_UPLoadFocus { get; }
        Image POS_DownLoad { get; }
        Image POS_DownLoadFocus { get; }
        Image POS_Update { get; }
        Image POS_UpdateFocus { get; }
        Image Msgbox { get; }
    }
}
