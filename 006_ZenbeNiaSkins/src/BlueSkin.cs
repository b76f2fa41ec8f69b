/*
 * Supplies a blue colour scheme with white text and a top banner image through the ISkin contract,
 * for UI code that takes its look from the skin SkinsFactory handed out. Each colour getter builds
 * its value from constant RGB components on every read. B_Top fetches an image from the Resource
 * class and B_Bottom returns null. No fields are kept, so every read of a property gives equal
 * results.
 */
using System;
using System.Drawing;

namespace ZenbeNia.Skins
{
    /// <summary>
    /// Public, so other assemblies can name it; SkinsFactory builds it through CreateBlueSkin and
    /// keeps that instance as the shared current skin.
    /// </summary>
    public class BlueSkin : ISkin
    {
        #region ISkin 成员

        /// <summary>
        /// Muted blue: red and green are both 109 and blue is 186. The three-argument FromArgb
        /// gives alpha 255, so this colour and every other colour here is fully opaque.
        /// </summary>
        public Color BackColor
        {
            get
            {
                // Color is a struct, so callers get their own copy on each read, and changing it
                // does not touch the skin.
                return System.Drawing.Color.FromArgb(109, 109, 186);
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
        /// Same white as FontColor, so this skin does not mark active text by colour.
        /// </summary>
        public Color ActiveFontColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(255, 255, 255);
            }
        }

        /// <summary>
        /// Deep blue (10, 10, 175): red and green are 99 lower than in BackColor and blue is 11
        /// lower, so the top area is darker than the main background.
        /// </summary>
        public Color TopBackColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(10, 10, 175);
            }
        }

        /// <summary>
        /// White, matching both font colours. The name must match the spelling in ISkin exactly, or
        /// the interface is no longer implemented.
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
        /// The getter has a block body, unlike its siblings, but only reads a value.
        /// </summary>
        public Image B_Top
        {
            get
            {
                // Reads the top entry of the Resource class on every access. The global:: prefix
                // resolves the name from the root namespace, so no nearer type or namespace named
                // ZenbeNia or Resource can hide it.
                return global::ZenbeNia.Skins.Resource.top;
            }
        }

        /// <summary>
        /// No bottom image for this skin: the getter returns null, so code drawing B_Bottom must
        /// check for null before use.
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
