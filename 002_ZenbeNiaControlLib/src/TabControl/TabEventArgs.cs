/*
 * A read-only pair of the tab's header button and its page, passed to tab event handlers; only
 * code in the same assembly can create one.
 */
using System;

namespace ZenbeNia.ControlLib.TabControl
{
	/// <summary>
	/// 页签事件
	/// </summary>
	public sealed class TabEventArgs:System.EventArgs
	{
		private TabButtonEx _tabbtn;
		private TabPageEx _tabpg;
		internal TabEventArgs(TabButtonEx tabbtn,TabPageEx tabpage)
		{
			_tabbtn=tabbtn;
			_tabpg=tabpage;
		}
		/// <summary>
		/// 当前页签顶部按钮
		/// </summary>
		public TabButtonEx TabButton
		{
			get
			{
				return _tabbtn;
			}
		}
		/// <summary>
		/// 当前页签
		/// </summary>
		public TabPageEx TabPage
		{
			get
			{
				return _tabpg;
			}
		}

	}

}
