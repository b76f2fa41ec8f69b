/*
 * A tab header label that switches pages together with its TabEx parent. When it gains focus, it
 * hides the parent's current page, shows its own TabPage, records itself as CurrentButton, calls
 * ChangeIndex and then passes focus to the page. It paints FocusImage while it is the current
 * button and Background otherwise. Left and Right move focus among the buttons, and Up and Down
 * move it through the current page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZenbeNia.ControlLib;


namespace ZenbeNia.ControlLib.TabControl
{
	/// <summary>
	/// 用于标签选择定义
	/// </summary>
	[DesignTimeVisible(false)]
	public class TabButtonEx : CusLabel
	{
		/// <summary>
		/// 构造函数，初始化基本信息
		/// </summary>
		public TabButtonEx()
		{
			// Docking to the left lines the buttons up in a row from the left edge of their
			// container.
			this.Dock = DockStyle.Left;
			this.Size = new System.Drawing.Size(30, 30);
		}

		/// <summary>
		/// Inside this class, Parent means this field rather than the control's container. OnPaint,
		/// OnGotFocus and OnKeyDown all dereference it, so it must be assigned before the button
		/// paints or takes focus.
		/// </summary>
		private TabEx parent;
		/// <summary>
		/// 标签父容器
		/// </summary>
		internal TabEx Parent
		{
			set
			{
				this.parent = value;
			}
			get
			{
				return this.parent;
			}
		}

		private TabPageEx tabPage;
		/// <summary>
		/// 获取数据关联的TabPageEx 控件
		/// </summary>
		public TabPageEx TabPage
		{
			set
			{
				this.tabPage = value;
			}
			get
			{
				return this.tabPage;
			}
		}



		private Image focusimage;
		/// <summary>
		/// 获取控件状态为获取输入焦点时的显示图像
		/// </summary>
		public Image FocusImage
		{
			set
			{
                focusimage = value;
			}
			get
			{
                return focusimage;
			}
		}

		#region 函数：OnPaint(PaintEventArgs e)
		/// <summary>
		/// 在获得焦点时绘制控件，背景色，当获取失去焦点时会自动再执行该函数，不需用户绘制背景色
		/// </summary>
		/// <param name="e">The event to be handled.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Image img = null;

			// The current button shows FocusImage and every other button shows Background.
			img = ((this.Parent.CurrentButton == this) ? FocusImage : Background);
			// The source rectangle takes its size from Background, so nothing is drawn without a
			// Background, and FocusImage is expected to have the same dimensions.
			if (img != null && Background != null)
			{
				e.Graphics.DrawImage(img,
					ImageRect,
					new Rectangle(0, 0, this.Background.Width, this.Background.Height),
					System.Drawing.GraphicsUnit.Pixel);
			}

			// The text is drawn 3 pixels in from the top-left corner, on top of the image.
			e.Graphics.DrawString(Text, this.Font, new SolidBrush(ForeColor), 3, 3);
			if (Focused)
			{
				//绘制Focus框
				DrawFocus();
			}
		}
		#endregion 函数 OnPaint

		#region 函数 OnGotFocus
		/// <summary>
		/// 当获得焦点时，进行处理
		/// </summary>
		/// <param name="e">The event to be handled.</param>
		protected override void OnGotFocus(EventArgs e)
		{
			//失去当前按钮焦点
			if (this.Parent.CurrentButton != null)
				this.Parent.CurrentButton.Invalidate();

			base.OnGotFocus(e);
			// Focusing the button that is already current skips the page swap and ChangeIndex, but
			// still passes focus to its page.
			if (this.TabPage != this.Parent.CurPage)
			{
				if (this.Parent.CurPage != null)
					this.Parent.CurPage.Visible = false;
				if (this.TabPage != null && this.TabPage.Visible == false)
					this.TabPage.Visible = true;
				this.Parent.CurPage = TabPage;
				this.Parent.CurrentButton = this;
				// Invalidate is called only when there is a focus image to show.
				if (this.FocusImage != null)
				{
					this.Invalidate();
				}
				this.Parent.ChangeIndex();
			}
			if (TabPage != null)
				TabPage.Focus();
		}
		#endregion  OnGotFocus

		#region 函数：OnKeyDown(KeyEventArgs e)
		/// <summary>
		/// 按键事件的处理函数
		/// </summary>
		/// <param name="e">触发事件的属性数据.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyValue)
			{
				case (int)Keys.Left:
					// Left moves focus backward among the button panel's tab stops, without
					// entering nested controls, and wraps from the first button to the last.
					Parent.CurButtonPanel.SelectNextControl(this, false, true, false, true);
					break;
				case (int)Keys.Right:
					Parent.CurButtonPanel.SelectNextControl(this, true, true, false, true);
					break;
				case (int)Keys.Up:
					// Up and Down select within CurPage, which must be non-null at this point.
					Parent.CurPage.SelectNextControl(this, false, true, false, true);
					break;
				case (int)Keys.Down:
					Parent.CurPage.SelectNextControl(this, true, true, false, true);
					break;
			}
			// Every key is marked handled, including keys that no case above acted on.
			e.Handled = true;
			//We did nt handle any other key so just pass it up to the Owner.
			base.OnKeyDown(e);


		}
		#endregion 函数：OnKeyDown
	}
}
