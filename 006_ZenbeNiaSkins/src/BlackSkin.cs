/*
 * Supplies a fixed dark-grey-and-white colour scheme and a top banner image through the ISkin
 * contract, so UI code can read colours and images from whichever skin SkinsFactory handed out.
 * Each colour getter builds its value from constant RGB components on every read. B_Top hands back
 * an image from the Resource class and B_Bottom returns null. The class holds no fields, so
 * repeated reads return equal results and any number of instances behave the same.
 */
using System;
using System.Drawing;

namespace ZenbeNia.Skins
{
    /// <summary>
    /// Public, so code outside the assembly can name it; SkinsFactory builds it through
    /// CreateBlackSkin and keeps that instance as the shared current skin.
    /// </summary>
    public class BlackSkin : ISkin
    {
        #region ISkin 成员

        /// <summary>
        /// Light grey, 241 on each channel. The three-argument FromArgb sets alpha to 255, so this
        /// colour and every other colour in the class is fully opaque.
        /// </summary>
        public Color BackColor
        {
            get
            {
                // Color is a value type, so each read gives a separate copy that compares equal to
                // the last one; callers may keep or change it without affecting the skin.
                return System.Drawing.Color.FromArgb(241, 241, 241);
            }
        }

        /// <summary>
        /// Pure white (255, 255, 255) for ordinary text.
        /// </summary>
        public Color FontColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        /// Same white as FontColor, so in this skin active and normal text are not told apart by
        /// colour.
        /// </summary>
        public Color ActiveFontColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        /// Dark slate grey (55, 59, 65), the darkest colour this skin returns and far darker than
        /// the 241 grey of BackColor.
        /// </summary>
        public Color TopBackColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(55, 59, 65);
            }
        }

        /// <summary>
        /// White, like both font colours. The property name must keep exactly the spelling declared
        /// in ISkin, or the class no longer implements the interface.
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
        /// Reads the topBlack entry of the Resource class on every access; the skin stores no image
        /// of its own.
        /// </summary>
        public Image B_Top
        {
            get { return Resource.topBlack; }
        }

        /// <summary>
        /// This skin has no bottom image: the getter returns null, so code that draws B_Bottom must
        /// check for null first.
        /// </summary>
        public Image B_Bottom
        {
            get { return null; }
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
