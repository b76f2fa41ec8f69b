namespace ZenbeNia.ControlLib
{
    /// <summary>
    /// 单元格里面显示内容的位置
    /// </summary>
    public enum TextAlign
    {
        /// <summary>
        /// 垂直居中靠左
        /// </summary>
        MidleLeft=0,
        /// <summary>
        /// 垂直居中靠右
        /// </summary>
        MidleRight=1,
        /// <summary>
        /// 垂直于水平都居中
        /// </summary>
        MidleCenter=2,
        /// <summary>
        /// 水平居中，垂直靠上
        /// </summary>
        MidleTop=3,
        /// <summary>
        /// 垂直靠上，水平靠左
        /// </summary>
        LeftTop=4,
        /// <summary>
        /// 垂直靠上，水平靠右
        /// </summary>
        RightTop=5,
        /// <summary>
        /// 水平居中，垂直靠下
        /// </summary>
        MidleBottom=6,
        /// <summary>
        /// 水平靠左，垂直靠下
        /// </summary>
        LeftBottom=7,
        /// <summary>
        /// 水平靠右，垂直靠下
        /// </summary>
        RightBottom=8,
    }
}
