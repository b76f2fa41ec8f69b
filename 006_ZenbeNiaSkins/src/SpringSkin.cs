/*
 * Supplies the same colour values as BlackSkin, light grey, white and dark slate grey, but
 * different banner images: both B_Top and B_Bottom return entries from the Resource class. Each
 * colour getter builds its value from constant RGB components on every read, and the class keeps
 * no fields, so repeated reads return equal results. Of the three skins here, it is the only one
 * whose bottom image is not null.
 */
using System;
using System.Drawing;

namespace ZenbeNia.Skins
{
    /// <summary>
    /// No access modifier, so the class is internal: code outside this assembly cannot construct it
    /// and reaches it only as an ISkin returned by SkinsFactory.CreateSpringSkin.
    /// </summary>
    class SpringSkin : ISkin
    {
        #region ISkin 成员

        /// <summary>
        /// Light grey, 241 on each channel, the same as BlackSkin. The three-argument FromArgb sets
        /// alpha to 255, so this colour and every other colour in the class is fully opaque.
        /// </summary>
        public Color BackColor
        {
            get
            {
                // Color is a value type, so each caller gets its own copy, and changing it never
                // affects the skin.
                return System.Drawing.Color.FromArgb(241,241,241);
            }
        }

        /// <summary>
        /// Pure white (255, 255, 255) for ordinary text.
        /// </summary>
        public Color FontColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(255,255,255);
            }
        }

        /// <summary>
        /// Same white as FontColor, so active text gets no separate colour in this skin.
        /// </summary>
        public Color ActiveFontColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        /// Dark slate grey (55, 59, 65), matching BlackSkin; the two skins differ only in the
        /// images they return.
        /// </summary>
        public Color TopBackColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(55,59,65);
            }
        }

        /// <summary>
        /// White, like the font colours. The spelling must match ISkin exactly for the interface
        /// member to be implemented.
        /// </summary>
        public Color SignalAndBartteryColor
        {
            get { return System.Drawing.Color.FromArgb(255, 255, 255); }
        }


        public Image SkinDemo
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        public Image Logo
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image LoginBackground
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image B_BackGround
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Reads the Springtop entry of the Resource class on every access; nothing is cached in
        /// the skin.
        /// </summary>
        public Image B_Top
        {
            get { return Resource.Springtop; }
        }

        /// <summary>
        /// Reads the SpringBottom entry of the Resource class on every access, so unlike the other
        /// two skins this one returns a bottom image instead of null.
        /// </summary>
        public Image B_Bottom
        {
            get { return Resource.SpringBottom; }
        }

        public Image B_D_BackGround
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image B_D_Top
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image B_D_Bottom
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_Sales
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_SalesFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_SalesReturn
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_SalesReturnFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_Query
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_QueryFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_InStore
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_InStoreFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_OutStore
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_OutStoreFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_Stock
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_StockFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_Statistic
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_StatisticFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_Setting
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_SettingFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_UPLoad
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_UPLoadFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_DownLoad
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_DownLoadFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_Update
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image POS_UpdateFocus
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        public Image Msgbox
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }
        #endregion
    }
}
